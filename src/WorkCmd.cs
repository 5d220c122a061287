using System;
using System.IO;

namespace SoldeMex
{
    /// <summary>
    /// One queued device request (RequestManager fills it, ThreadManager sends it, ParseManager
    /// reads the reply). Its kind fields match MSG, the message posted to the UI once the reply
    /// is parsed: errType is copied to MSG.errCode and actionFrom to MSG.from.
    /// </summary>
    public class WorkCmd
    {
        public CmdType cmdType;
        public PARAM_TYPE paramType;
        public ACTION_TYPE actionType;
        public ERR_CODE errType;
        public ACTION_FROM actionFrom;
        public ReqType nMethod;
        public string strParam;             // URL path and query
        public string strBody;              // POST body
        public string strRet;               // reply text received so far
        public string strExParam;           // extra data kept for the reply handler
        public int nRetry = 0;
        public int sendtype = 0;            // 1 = heartbeat, 2 = not resent on an empty reply
        public int timeout = 10000;         // GET timeout in ms
        public Stream httpStream;           // open reply stream of list requests
        public int nParsePos = 0;           // part of strRet already parsed

        /// <summary>
        /// A list request is active while its reply stream is open.
        /// </summary>
        public bool IsActive()
        {
            return httpStream != null && httpStream.CanRead;
        }

        /// <summary>
        /// True when every received character has been parsed.
        /// </summary>
        public bool ParseComplete()
        {
            return string.IsNullOrEmpty(strRet) || nParsePos >= strRet.Length;
        }

        /// <summary>
        /// The part of the reply not parsed yet.
        /// </summary>
        public string GetActiveString()
        {
            if (string.IsNullOrEmpty(strRet) || nParsePos >= strRet.Length)
            {
                return string.Empty;
            }
            return strRet.Substring(nParsePos < 0 ? 0 : nParsePos);
        }

        public void Dispose()
        {
            if (httpStream != null)
            {
                try
                {
                    httpStream.Close();
                }
                catch (Exception)
                {
                }
                httpStream = null;
            }
        }
    }
}
