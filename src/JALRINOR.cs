public delegate void DorderixTask();

/// <summary>
/// A separate type from System.Threading.ThreadStart; instances don't convert between them.
/// </summary>
public delegate void ThreadStart();
