/// <summary>
/// Callback type for any method that takes no arguments and returns nothing.
/// </summary>
public delegate void DorderixTask();

