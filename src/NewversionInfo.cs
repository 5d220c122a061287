using System;

namespace SoldeMex
{
    /// <summary>
    /// Latest client version as reported by the cloud (msgType 104).
    /// </summary>
    public class NewversionInfo
    {
        public string m_Version;
        public string m_versionDesc;
        public string m_MD5;
        public string m_Downurl;
        public double firmwareSize;
    }
}
