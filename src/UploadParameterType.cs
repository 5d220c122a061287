using System;
using System.Collections.Generic;
using System.IO;

namespace SoldeMex
{
    /// <summary>
    /// One multipart upload to the cloud (log upload): form fields, an optional file and the
    /// target URL. HttpUploadClient.Execute sends it; ThreadManager retries it up to 3 times.
    /// </summary>
    public class UploadParameterType
    {
        public Dictionary<string, string> PostParameters = new Dictionary<string, string>();
        public string Url;
        /// <summary>
        /// File name of the attached part; the part is sent only when UploadStream is set.
        /// </summary>
        public string FileNameValue;
        public Stream UploadStream;
        public int nRetry = 0;
    }
}
