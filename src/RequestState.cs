using System;
using System.IO;
using System.Net;

namespace SoldeMex
{
    /// <summary>
    /// State handed to the asynchronous HttpWebRequest callbacks.
    /// </summary>
    public class RequestState
    {
        public HttpWebRequest request;
        public HttpWebResponse response;
        public Stream streamResponse;
    }
}
