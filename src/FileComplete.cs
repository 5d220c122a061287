namespace SoldeMex
{
    /// <summary>
    /// Plain data holder. Its fields are public and not validated.
    /// </summary>
    public class FileComplete
    {
        public string m_strSrcPath;
        public string m_strDestPath;
        public long m_nLength;
        public string m_strTimeStamp;
    }
}
