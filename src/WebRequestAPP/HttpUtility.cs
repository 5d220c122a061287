using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using SoldeMex;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Management;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Timers;



namespace WebRequestAPP
{
    public class HttpUtility
    {
        /// <summary>
        /// Server address and ports stay empty or 0 until InitServer runs. RequestGet and
        /// RequestMaker refuse to build a request while the IP is empty.
        /// </summary>
        private static string m_strServerIP = "";
        private static int m_nHttpsPort = 0;
        private static int m_nHttpPort = 0;
        /// <summary>
        /// Default timeout in milliseconds for RequestGet, PostStream, GetStream and GetListStream.
        /// Request's GET path uses cmd.timeout instead.
        /// </summary>
        private static int m_nTimeOut = 10000;

        private static string m_baseoneIP = "";
        private static int m_baseoneport = 0;
        /// <summary>
        /// HttpRequest also clears this flag when a login reply says the device is offline, which
        /// switches later calls back to the direct route.
        /// </summary>
        private static Boolean baseoneopen = false;

        //校验百兆开关
        private static Boolean nobasebreak = false;

        // http心跳 
        private static long m_nHttpRequest = 0;
        /// <summary>
        /// Last ping round trip in ms. Ping sets it to -1 after three failed attempts, which
        /// GetHttpException treats as a connection failure for a remote server.
        /// </summary>
        private static Int64 m_nPingReplyMs = 0;
        /// <summary>
        /// Timestamp from WinApi.GetTimeStamp of the last completed ping check. Ping compares the
        /// difference with 30 to throttle itself.
        /// </summary>
        private static Int64 m_nLastPingTick = 0;
        /// <summary>
        /// Elapsed Environment.TickCount milliseconds around the last heartbeat request, or -1
        /// after more than three empty heartbeat replies. Ping runs early when this value is -1 or
        /// above 2000.
        /// </summary>
        private static Int64 m_nHttpDelayMs = 0;
        /// <summary>
        /// Timestamp of the last heartbeat attempt, written whether the request succeeded or not.
        /// HttpDelay waits until more than 30 units have passed since it.
        /// </summary>
        private static Int64 m_nLastHttpTick = 0;
        /// <summary>
        /// Sticky flag: once GetHttpException sets it, only ClearHttpException resets it, even
        /// after requests succeed again.
        /// </summary>
        private static bool httpException = false;

        /// <summary>
        /// The six login fields below are filled by HttpRequest from the body of any response whose
        /// address contains action=login. Role "admin" becomes "1", "guest" becomes "2", and any
        /// other value is stored unchanged.
        /// </summary>
        public static string role = "";
        public static string user_id = "";
        public static string account_id = "";
        public static string telnumber="";
        public static string area_code="";
        public static string nickname="";
        /// <summary>
        /// Consecutive failed pings. It is reset to 0 only when it passes 2 and marks the ping as
        /// failed.
        /// </summary>
        private static int pingtimes = 0;  //ping次数
        /// <summary>
        /// Consecutive empty heartbeat replies from HttpDelay. A non-empty reply resets it to 0.
        /// </summary>
        private static int delaytimes = 0;  //delay次数

        // 存储长连接通道
        private static Dictionary<int, HttpWebRequest> m_liveRequest = new Dictionary<int, HttpWebRequest>();

        /// <summary>
        /// One request object shared by HttpDelay, GetQRCodeDesc and GetEthIp. Each of them
        /// rebuilds it through RequestMaker before setting its method and timeout, so no state
        /// carries over between calls.
        /// </summary>
        private static HttpWebRequest m_httpRequest;
        /// <summary>
        /// Set to 4000 by GetStream/GetListStream for get_list requests on the base-one route, and
        /// back to 5 by HttpStream when a get_list request fails.
        /// </summary>
        public static int Transsleeptime = 5;
        // 2.2 方法实现

        #region * * 获取role、nickname
        public static string getrole()
        {
            return role;
        }
        public static string getnickname()
        {
            return nickname;
        }
        public static string getuser_id()
        {
            return user_id;
        }
        public static string getaccount_id()
        {
            return account_id;
        }
        public static string gettelnumber()
        {
            return telnumber;
        }
        public static string getarea_code()
        {
            return area_code;
        }
        #endregion
        public static void  setbaseone(bool sta)
        {
            baseoneopen = sta;
        }

        public static Boolean GetBaseOneSta()
        {
            return baseoneopen;
        }

        public static Boolean GetbreakSta()
        {
            return nobasebreak;
        }

        /// <summary>
        /// HttpDelay sets this true after repeated heartbeat failures on a local server outside
        /// base-one mode, and false on the next non-empty heartbeat.
        /// </summary>
        public static void SetbreakSta(Boolean sta)
        {
            nobasebreak = sta;
        }

        public static string GetServerIP()
        {
            return m_strServerIP;
        }

        public static string GetBaseoneIP()
        {
            return m_baseoneIP;
        }

        /// <summary>
        /// Value is in milliseconds and applies only to requests built after the call.
        /// </summary>
        public static void SetHttpTimeOut(int nTimeOut)
        {
            m_nTimeOut = nTimeOut;
        }

        public static int GetHttpTimeOUt()
        {
            return m_nTimeOut;
        }

        public static void InitBaseOne(string strIP, int nPort)
        {
            m_baseoneIP = strIP;
            m_baseoneport = nPort;
        }

        /// <summary>
        /// Stores the address, then derives a major version from Environment.OSVersion to decide
        /// whether DataInfoManager.TLSAction is set. When it is set, this method and each request
        /// helper enable TLS 1.0/1.1/1.2.
        /// </summary>
        public static void InitServer(string strIP, int nPort, int nHttpPort)
        {
            m_strServerIP = strIP;
            m_nHttpsPort = nPort;
            m_nHttpPort = nHttpPort;
             // 判断tls1.0
            string osVersionLong = Environment.OSVersion.ToString();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ".net版本号：" + osVersionLong, false, "business");
            if (!string.IsNullOrEmpty(osVersionLong))
            {
                //rep正则表达式捕获版本号
                string value = System.Text.RegularExpressions.Regex.Replace(osVersionLong, @"[^\d.\d]", ""); //保留数字和句号   
                if (!string.IsNullOrEmpty(value))
                {
                    string[] verlen = value.Split('.');
                    if (verlen.Length >= 2)
                    {
                        // A string starting with "." yields an empty first part, which is skipped
                        // so int.Parse cannot throw on it.
                        if (verlen[0] != "")
                        {
                            if (int.Parse(verlen[0]) > 4)
                            {
                                DataInfoManager.TLSAction = true;
                            }
                            else if (int.Parse(verlen[0]) == 4)
                            {
                                if (int.Parse(verlen[0]) >= 5)
                                {
                                    DataInfoManager.TLSAction = true;
                                }
                            }
                        }
                    }
                }
            }
            // ServicePointManager.SecurityProtocol is process-wide and applies to connections
            // opened after this assignment, which is why later request helpers repeat it.
            if(DataInfoManager.TLSAction)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;//调试后发现这个语句必须加不然无法TLS1.0
            }
        }

        /// <summary>
        /// After this, RequestGet, RequestGetVideo, RequestMaker and RequestMakerVideo return
        /// null/false until InitServer runs again. The base-one fields are left as they were.
        /// </summary>
        public static void ClearServer()
        {
            m_strServerIP = string.Empty;
            m_nHttpsPort = 0;
            m_nHttpPort = 0;
        }

        /// <summary>
        /// 读取流一行
        /// </summary>
        /// <returns></returns>
        public static string ReadStream(Stream httpStream, int nLen)
        {
            // Returns the first line of the stream, null when the stream is already at its end, or
            // null after logging any exception.
            string strRet = string.Empty;
            char[] readBuff = new char[128];

            try
            {
                StreamReader reader = new StreamReader(httpStream);

                if (httpStream != null)
                {
                    strRet = reader.ReadLine();

                }
            }
            catch (Exception e)
            {
                strRet = null;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            return strRet;
        }

        public static string ReadStreambase(Stream httpStream, int nLen)
        {
            // Returns everything remaining in the stream as one string, or null after logging an
            // exception.
            string strRet = string.Empty;
            char[] readBuff = new char[128];

            try
            {
                StreamReader reader = new StreamReader(httpStream);

                if (httpStream != null)
                {
                    strRet = reader.ReadToEnd();

                }
            }
            catch (Exception e)
            {
                strRet = null;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            return strRet;
        }

        /// <summary>
        /// Reads the reply line by line, appending each line to tempcmd.strRet and calling
        /// ParseHttpBody after every line. The parser therefore sees the growing text: lines "a"
        /// then "b" give calls with "a" and then "ab".
        /// </summary>
        public static void ReadStreambaseone(Stream httpStream, ref WorkCmd tempcmd)
        {
            string strRet = string.Empty;

            try
            {
                StreamReader reader = new StreamReader(httpStream);
                if (httpStream != null)
                {
                    // Cleared before reading so text from a previous use of the same WorkCmd is
                    // not parsed again.
                    tempcmd.strRet = "";
                    while ((strRet = reader.ReadLine())!=null)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "baseone getlist:"+ strRet, false, "business");
                        tempcmd.strRet += strRet;
                        ParseManage.ParseManager.ParseHttpBody(tempcmd);
                    }
                   
                }
            }
            catch (Exception e)
            {
                strRet = null;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
        }
        
        public static string Request(string method, string url, string param, WorkCmd cmd, Action<HttpStatusCode, string> onComplete = null)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException("URL");

            if ( GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
                // A system-info command with sendtype 1 stays on the local server even while the
                // base-one route is active.
                if (cmd.actionType == ACTION_TYPE.GET_SYS_INFO && cmd.sendtype == 1)
                {
                    url = m_strServerIP + ":" + m_nHttpsPort + "/" + url;
                }
                else
                {
                    url = m_baseoneIP + ":" + m_baseoneport + "/" + url + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                }
            }
            else
            {
                url = m_strServerIP + ":" + m_nHttpsPort + "/" + url;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送指令=" + url + "指令类型" + cmd.sendtype, false, "business");
            // Method matching is case-insensitive through ToUpper. Any verb other than POST or GET
            // throws EntryPointNotFoundException.
            switch (method.ToUpper())
            {
                case "POST":
                    return Post(url, param, onComplete);

                case "GET":
                    return Get(url, param, cmd.timeout, onComplete);

                default:
                    throw new EntryPointNotFoundException("method:" + method);
            }

        }
        //谷歌扫图请求
        public static string Requesttoserver(string method, string url, string param, Action<HttpStatusCode, string> onComplete = null)
        {
            // Targets ServerMsg.SERVER instead of the configured IP and replaces the caller's
            // param with a fixed JSON body before sending. The GET branch uses a 100000 ms
            // timeout.
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException("URL");
            url = ServerMsg.SERVER + "/" + url;
            param = "{\"sourceType\":3,\"sourceModel\":\"Default string\",\"sourceVersion\":\"1.0.7.1114\",\"sourceId\":\"YOUR_SOURCE_ID\",\"sessionId\":\"\",\"msgType\":101,\"msgId\":\"TEST\",\"secretVersion\":1,\"accessToken\":\"YOUR_ACCESS_TOKEN\"}";
            switch (method.ToUpper())
            {
                case "POST":
                    return PostServer(url, param, onComplete);

                case "GET":
                    return Get(url, param, 100000, onComplete);

                default:
                    throw new EntryPointNotFoundException("method:" + method);
            }

        }

        public static Stream RequestStream(string method, string url, string param, bool bHttps = true)
        {
            // Returns the raw response stream, which the caller must read and close. The base-one
            // route forces HTTPS; otherwise bHttps chooses between the HTTPS port and the HTTP
            // port.
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException("URL");

            if (GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
                url = m_baseoneIP +":"+ m_baseoneport + "/" + url + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                bHttps = true;
            }
            else
            {
                if (bHttps)
                {
                    url = m_strServerIP + ":" + m_nHttpsPort + "/" + url;
                }
                else
                {
                    url = m_strServerIP + ":" + m_nHttpPort + "/" + url;
                }
            }

            switch (method.ToUpper())
            {
                case "POST":
                    return PostStream(url, param, bHttps);

                case "GET":
                    return GetStream(url, param, bHttps);

                default:
                    throw new EntryPointNotFoundException("method:" + method);
            }
        }

        /// <summary>
        /// Http GET 请求
        /// </summary>
        public static string RequestGet(string strUrl, bool bHttps = false)
        {
            // Returns null before any request when the URL is empty or no server is set. By
            // default it uses plain HTTP on m_nHttpPort with m_nTimeOut, and the body comes back
            // through HttpRequest.
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(m_strServerIP))
            {
                return null;
            }

            if (GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
                strUrl = m_baseoneIP + ":" +m_baseoneport+ "/" + strUrl + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                bHttps = true;
            }
            else
            {
                if (bHttps)
                {
                    strUrl = m_strServerIP + ":" + m_nHttpsPort + "/" + strUrl;
                }
                else
                {
                    strUrl = m_strServerIP + ":" + m_nHttpPort + "/" + strUrl;
                }
            }

            UrlCheck(ref strUrl, bHttps);

            HttpWebRequest request = HttpWebRequest.Create(strUrl) as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = m_nTimeOut;

            return HttpRequest(request);
        }
        //直播视频获取
        public static string RequestGetVideo(string strUrl, bool bHttps = false,int timeOut=3000)
        {
            // Same routing as RequestGet, but with a caller-chosen timeout that defaults to 3000
            // ms.
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(m_strServerIP))
            {
                return null;
            }

            if (GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
                strUrl = m_baseoneIP + ":" + m_baseoneport + "/" + strUrl + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                bHttps = true;
            }
            else
            {
                if (bHttps)
                {
                    strUrl = m_strServerIP + ":" + m_nHttpsPort + "/" + strUrl;
                }
                else
                {
                    strUrl = m_strServerIP + ":" + m_nHttpPort + "/" + strUrl;
                }
            }

            UrlCheck(ref strUrl, bHttps);

            HttpWebRequest request = HttpWebRequest.Create(strUrl) as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = timeOut;

            return HttpRequest(request);
        }
        /// <summary>
        /// 构建Http请求
        /// </summary>
        public static bool RequestMaker(ref HttpWebRequest request, string strUrl, bool baseonesta = false, bool bHttps = false)
        {
            // Only creates the request; the caller sets method and timeout. It returns false and
            // leaves request untouched when the URL or server IP is empty.
            bool bSucc = true;
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(m_strServerIP))
            {
                return false;
            }

            // Passing baseonesta true, or a URL containing "download", bypasses the base-one route
            // and addresses the server directly.
            if (!baseonesta && GetBaseOneSta() && m_strServerIP == "127.0.0.1" && !strUrl.Contains("download"))
            {
                strUrl = m_baseoneIP + ":" + m_baseoneport + "/" + strUrl + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                bHttps = true;
            }
            else
            {
                if (bHttps)
                {
                    strUrl = m_strServerIP + ":" + m_nHttpsPort + "/" + strUrl;
                }
                else
                {
                    strUrl = m_strServerIP + ":" + m_nHttpPort + "/" + strUrl;
                }
            }

            UrlCheck(ref strUrl, bHttps);

            request = HttpWebRequest.Create(strUrl) as HttpWebRequest;

            return bSucc;
        }

        /// <summary>
        /// 构建Http视频请求
        /// </summary>
        public static bool RequestMakerVideo(ref string strUrl, bool baseonesta = false, bool bHttps = false)
        {
            // Computes the same final URL as RequestMaker and returns it through strUrl without
            // creating a request.
            bool bSucc = true;
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(m_strServerIP))
            {
                return false;
            }

            if (!baseonesta && GetBaseOneSta() && m_strServerIP == "127.0.0.1" && !strUrl.Contains("download"))
            {
                strUrl = m_baseoneIP + ":" + m_baseoneport + "/" + strUrl + "&PROXY_TARGET=" + ServerMsg.DEVICESN;
                bHttps = true;
            }
            else
            {
                if (bHttps)
                {
                    strUrl = m_strServerIP + ":" + m_nHttpsPort + "/" + strUrl;
                }
                else
                {
                    strUrl = m_strServerIP + ":" + m_nHttpPort + "/" + strUrl;
                }
            }

            UrlCheck(ref strUrl, bHttps);
            
            return bSucc;
        }

        #region Https Stream
        //0717 添加保持发送灯协议



        public static bool RequestAlive(int nID, string url, string param, long nLen)
        {
            // Registers a POST request under nID with the given ContentLength, multipart content
            // type and a 1500 ms timeout; nothing is sent yet. Returns false for an empty URL or
            // an ID that is already registered, in which case the existing request is kept.
            bool bRet = false;
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            if (!m_liveRequest.ContainsKey(nID))
            {
                // The URL gets no host prefix here, so callers pass a complete address; only a
                // missing scheme is filled in, as HTTPS.
                UrlCheck(ref url);
                byte[] postData = Encoding.UTF8.GetBytes(param);
                GC.Collect();
                HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
                request.Method = "POST";
                request.ContentLength = nLen;
                request.ContentType = "multipart/form-data;";
                request.Timeout = 1500;
                try
                {
                    // The ContainsKey check above prevents a duplicate-key exception, so the catch
                    // only covers other failures.
                    m_liveRequest.Add(nID, request);
                    bRet = true;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "RequestAlive Connect : "+nID, false, "business");
                }
                catch (System.Exception e)
                {
                    bRet = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "RequestAlive Filed : " + e.Message, false, "business");
                }
            }

            return bRet;
        }

        //得到HttpWWebRequest
        public static HttpWebRequest GetRequest(int nID)
        {
            // Returns null for an unknown ID.
            if (m_liveRequest.ContainsKey(nID))
            {
                return m_liveRequest[nID];
            }
            return null;
        }
        /// 针对一个已经建立的数据通道进行数据交互
        public static string GetHttpRequest(int nID)
        {
           
            // Returns "" for an unknown ID. For a known ID it returns HttpRequest's result, which
            // can be null when no response arrives.
            string strRet = "";
            if (m_liveRequest.ContainsKey(nID))
            {

                 strRet = HttpRequest(m_liveRequest[nID]);
                
            }
            return strRet;
        }

        public static Boolean ColseAlive(int nID)
        {
            Boolean bRet = false;
            // Only drops the dictionary entry. The request object itself is not aborted here.
            if (m_liveRequest.ContainsKey(nID))
            {
                m_liveRequest.Remove(nID);
            }
            return bRet; 

        }
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            //直接返回true
            return true;
        }
        /// <summary>
        /// Http Post 请求
        /// </summary>
        public static string Post(string url, string param, Action<HttpStatusCode, string> onComplete = null)
        {
            // Logs the URL and the full body.
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####url=" + url+ "####param=" + param, false, "business");
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            // Re-applied on every call because the protocol setting is global and may have been
            // changed elsewhere in the process.
            if (DataInfoManager.TLSAction)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;//调试后发现这个语句必须加不然无法TLS1.0
            }
            UrlCheck(ref url);
            byte[] postData = Encoding.UTF8.GetBytes(param);

            // 针对Https单次请求，判断回调函数
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            GC.Collect();
            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.ContentLength = postData.Length;
            // On the base-one route the body is sent as JSON, and Expect100Continue is turned off
            // so the body goes out without waiting for an interim 100 response.
            if (GetBaseOneSta()&&m_strServerIP=="127.0.0.1")
            {
                request.ContentType = "application/json";
                request.ServicePoint.Expect100Continue = false;
            }
            else
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Psstcontenlength" + request.ContentLength+ "byte="+param, false, "business");
            // A failed body write is only logged. HttpRequest is still called and returns null if
            // no response can be obtained.
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message+ "  发送指令 "+request.Address, false, "business");
            }
            return HttpRequest(request, onComplete);
            
        }
        //谷歌扫图
        public static string PostServer(string url, string param, Action<HttpStatusCode, string> onComplete = null)
        {

            // Sends the body with a multipart content type and a 30000 ms timeout. It does not
            // re-apply the TLS setting, so it relies on the current global value.
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####url" + url, false, "business");
            
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            UrlCheck(ref url);
            byte[] postData = Encoding.UTF8.GetBytes(param);

            // 针对Https单次请求，判断回调函数
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.ContentLength = postData.Length;
            request.ContentType = "multipart/form-data";
            request.Timeout = 30000;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "post" + request.Address, false, "business");
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }
            }
            catch (Exception e)
            {
               
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            return HttpRequest(request, onComplete);
        }
        /// <summary>
        /// Http Post 请求
        /// </summary>
        public static Stream PostStream(string url, string param, bool bHttps = true)
        {
            // Returns the response stream through HttpStream. Unlike Post, failures here do not
            // touch the request-failure counter and login replies are not parsed.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            UrlCheck(ref url, bHttps);
            if (DataInfoManager.TLSAction)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;//调试后发现这个语句必须加不然无法TLS1.0
             }
             byte[] postData = Encoding.UTF8.GetBytes(param);

            // 针对Https单次请求，判断回调函数
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;

            GC.Collect();
            request.Method = "POST";
            request.ContentLength = postData.Length;
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = m_nTimeOut;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "POST" + request.Address, false, "business");
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(postData, 0, postData.Length);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "POST异常", false, "business");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message+ "  指令"+url, false, "business");
            }

            return HttpStream(request);
        }

        /// <summary>
        /// Http Get 请求
        /// </summary>
        public static string Get(string url, string param, int timeout, Action<HttpStatusCode, string> onComplete = null)
        {
            // Returns null for an empty URL before creating any request.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            UrlCheck(ref url);

            if (!string.IsNullOrEmpty(param))
                if (!param.StartsWith("?"))
                    param = param + "?" + param;
                else
                    param += param;

            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";

            // Two actions override the caller's timeout. Example: timeout 5000 with a URL
            // containing action=get_sys_info ends up at 10000 ms, and action=get_yunlog ends up at
            // 2000 ms.
            request.Timeout = timeout; //增加自定义超时判断
            if (request.Address.ToString().Contains("action=get_yunlog"))
            {
                request.Timeout = 2000;
            }
            if (request.Address.ToString().Contains("action=get_sys_info"))
            {
                request.Timeout = 10000;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Get" + request.Address, false, "business");
            // The result, the failure counting and the onComplete callback all come from
            // HttpRequest.
            return HttpRequest(request, onComplete);
        }

        /// <summary>
        /// Http Get 请求
        /// </summary>
        public static Stream GetStream(string url, string param, bool bHttps = true)
        {
            // Like Get, but returns the response stream, and its timeout comes from m_nTimeOut
            // rather than a parameter.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            UrlCheck(ref url, bHttps);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "检测之后的url" + url, false, "business");
            if (!string.IsNullOrEmpty(param))
                if (!param.StartsWith("?"))
                    param = param + "?" + param;
                else
                    param += param;

            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";             
            request.Timeout = m_nTimeOut;
            // On the base-one route ContentType is left unset, and get_list requests raise
            // Transsleeptime to 4000.
            if ( GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
              if(request.Address.ToString().Contains("get_list"))
                {
                    Transsleeptime = 4000;
                }
            }
            else
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            // A "get_list" match also covers "recycle_get_list", so list requests of either kind
            // wait up to 10000 ms.
            if (request.Address.ToString().Contains("get_list")||request.Address.ToString().Contains("recycle_get_list"))
            {
                request.Timeout = 10000;
            }
            return HttpStream(request);
        }

        //刷新文件列表专用
        public static Stream GetListStream(string url, string param, bool bHttps = true)
        {
            // Builds the same request as GetStream and returns its stream through HttpStream.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            UrlCheck(ref url, bHttps);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "检测之后的url" + url, false, "business");
            if (!string.IsNullOrEmpty(param))
                if (!param.StartsWith("?"))
                    param = param + "?" + param;
                else
                    param += param;

            HttpWebRequest request = HttpWebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.Timeout = m_nTimeOut;
            if (GetBaseOneSta() && m_strServerIP == "127.0.0.1")
            {
                if (request.Address.ToString().Contains("get_list"))
                {
                    Transsleeptime = 4000;
                }
            }
            else
            {
                request.ContentType = "application/x-www-form-urlencoded";
            }
            if (request.Address.ToString().Contains("get_list") || request.Address.ToString().Contains("recycle_get_list"))
            {
                request.Timeout = 10000;
            }
            RequestState state = new RequestState();
            state.request = request; 
            return HttpStream(request);

        }

        // 常用公共部分
        /// <summary>
        /// 114内部PublicPostHttp
        /// </summary>
        public static String HttpRequest(HttpWebRequest request,Action<HttpStatusCode, string> onComplete = null)
        {
            // Returns null without touching the counters when no request was built.
            if (request == null)
            {
                return null;
            }

            if (DataInfoManager.TLSAction)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;//调试后发现这个语句必须加不然无法TLS1.0
            }

            HttpWebResponse response = null;

            try
            {
                // Base-one replies are requested as JSON. While logged in, KeepAlive is off, so
                // each call uses a fresh connection.
                if (GetBaseOneSta() && m_strServerIP == "127.0.0.1")
                {
                    request.ContentType = "application/json";
                    if (DataInfoManager.GetAccountStatus()==ACCOUNT_STATUS.LOGIN)
                    {
                        request.KeepAlive = false;
                    }
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送指令 : " + request.Address, false, "business");
                response = request.GetResponse() as HttpWebResponse;

                // Any response resets the consecutive-failure count that GetHttpException compares
                // with 3.
                m_nHttpRequest = 0;// 请求成功，重置请求失败计数

            }
            catch (Exception e)
            {
               
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "Http Exception : " + e.Message + "  指令"+request.Address, false, "business");
                // A failed recycle_clear sets isClear false, but while logged in the block below
                // sets it back to true, so the logged-in case ends with true.
                if (request.Address.ToString().Contains("recycle_clear"))
                {
                    DataInfoManager.isClear = false;
                }
                // Failures are counted only while logged in. Example: the fourth consecutive
                // failure brings the count to 4, and GetHttpException then reports an exception.
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    m_nHttpRequest++;// 累积计数  
                    DataInfoManager.isClear = true;//链路每次异常后result设置为空

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "尝试连接次数：" + m_nHttpRequest, false, "business");
                }
            }

            // No response: onComplete receives NotFound and the method returns null.
            if (response == null)
            {
                if (onComplete != null)
                    onComplete.Invoke(HttpStatusCode.NotFound, "请求远程返回为空");
                return null;
            }

            string strRet = string.Empty;
            StreamReader reader = null;

            // A failure to open the response stream returns "" rather than null, and onComplete is
            // not called on this path.
            try
            {
                reader = new StreamReader(response.GetResponseStream());
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message+ "  指令" + request.Address, false, "business");
                if (request.Address.ToString().Contains("action=login") && GetBaseOneSta())
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "登录未回复" + e.Message, true, "Login");
                }
                return strRet;
            }

            if (reader == null)
            {
                return null;
            }

            try
            {
                strRet = reader.ReadToEnd();
                if (request.Address.ToString().Contains("action=get_sys_info") && request.Address.ToString().Contains("127.0.0.1"))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到127.0.0.1的get_sys_info回复" + strRet, false, "business");
                    FileTransmit.IsHertOut = false;
                    FileTransmit.IsHertOutdown = false;
                }
                // For any server other than ServerMsg.SERVER, each '%' in the body becomes "%25".
                // Example: "50%" turns into "50%25".
                if (strRet.Contains("%"))
                {
                    if (!request.Address.ToString().Contains(ServerMsg.SERVER))
                    {
                        strRet = strRet.Replace("%", "%25");
                    }
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####请求结果123" + strRet, false, "business");
                // A login reply containing the device-offline text turns off base-one routing,
                // marks the alternate route in DataInfoManager and calls decbaseone(3).
                if (request.Address.ToString().Contains("action=login")&& strRet.Contains("设备不在线"))
                {
                    setbaseone(false);
                    SoldeMex.DataInfoManager.baseone_orbweb = true;
                    SoldeMex.DataInfoManager.isonline = "设备不在线";
                    SoldeMex.DataInfoManager.decbaseone(3);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, strRet, true,"Login");
                }
                if (request.Address.ToString().Contains("action=login"))
                {

                    // ParseKeyValue's last argument differs for user_id (false) and the other
                    // fields (true). The same flag is used for the "code" and "wifi" keys
                    // elsewhere in this class.
                    if (!string.IsNullOrEmpty(strRet))
                    {
                        role = ParseManage.ParseManager.ParseKeyValue("role", strRet, true);
                        if(role=="admin")
                        {
                            role = "1";
                        }
                        else if(role=="guest")
                        {
                            role = "2";
                        }
                        nickname = ParseManage.ParseManager.ParseKeyValue("nickname", strRet, true);
                        user_id = ParseManage.ParseManager.ParseKeyValue("user_id", strRet, false);
                        account_id = ParseManage.ParseManager.ParseKeyValue("account_id", strRet, true);
                        telnumber = ParseManage.ParseManager.ParseKeyValue("account_name", strRet, true);
                        area_code = ParseManage.ParseManager.ParseKeyValue("area_code", strRet, true);
                    }
                }
            }
            catch (Exception e)
            {
                // A read or parse failure yields "", and onComplete still receives the response
                // status code with that empty text.
                strRet = string.Empty;

                if (request.Address.ToString().Contains("recycle_clear"))
                {
                       DataInfoManager.isClear = false;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
            if (onComplete != null)
                onComplete.Invoke(response.StatusCode, strRet);

            // The response is closed only after the body has been read and handed to onComplete.
            response.Close();

            return strRet;
        }

        public static Stream HttpStream(HttpWebRequest request)
        {
            // Returns null for a missing request. Only WebException is caught below, so other
            // exceptions reach the caller.
            if (request == null)
            {
                return null;
            }
            if (DataInfoManager.TLSAction)
            {
               System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;  //调试后发现这个语句必须加不然无法TLS1.0
            }
            Stream stream = null;
            HttpWebResponse response = null;

            try
            {
                // The response is not closed here. Its connection stays in use until the caller
                // closes the returned stream.
                response = request.GetResponse() as HttpWebResponse;
                stream = response.GetResponseStream();
            }
            catch (WebException e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message+"   指令"+request.Address, false, "business");
                if (e.InnerException != null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.InnerException.ToString(), false, "business");
                }
                // A failed get_list resets Transsleeptime from 4000 to 5. The method then returns
                // null.
                if (request.Address.ToString().Contains("get_list"))
                {
                    Transsleeptime = 5;
                }
            }

            return stream;
        }

        // 用于钩子处理
        /// <summary>
        /// * 获取Http心跳延迟，包含本地状态过滤
        /// </summary>
        public static bool GetHttpException()
        {

            if (GetServerIP() != "127.0.0.1")
            {
                if (m_nPingReplyMs == -1 || m_nHttpRequest > 3)
                {
                    httpException = true;
                }
            }
            else
            {
                if (m_nHttpRequest > 3)
                {
                    httpException = true;
                }
            }
            return httpException;
        }
        //专用于退出页面
        public static void setexception()
        {
            // 4 is the first value above the threshold of 3, so the next GetHttpException call
            // reports an exception.
            m_nHttpRequest = 4;
        }

        public static void ClearHttpException()
        {
            // pingtimes and delaytimes are not reset here, so their partial counts carry over.
            httpException = false;
            m_nPingReplyMs = 0;
            m_nHttpRequest = 0;
            m_nHttpDelayMs = 0;
        }

        /// <summary>
        /// 2013-09-02修复ping状态误判原因
        /// * 发送ping失败多于两次，判定ping失败（外网外用） （三次机会）
        /// * 重置ping计数为0 
        /// </summary>
        public static void Ping()
        {
            // Runs when more than 30 timestamp units have passed since the last check, or when the
            // heartbeat delay is above 2000 ms or -1. For a local server no ping is sent, but the
            // timestamp is still updated.
            if (long.Parse(WinApi.GetTimeStamp()) - m_nLastPingTick > 30 || m_nHttpDelayMs > 2000 || m_nHttpDelayMs == -1)
            {
                string strServerIP = GetServerIP();
                if (strServerIP != "127.0.0.1")
                {
                    System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                    System.Net.NetworkInformation.PingOptions pingoption = new System.Net.NetworkInformation.PingOptions();
                    pingoption.DontFragment = true;
                    // An empty payload with DontFragment keeps the echo request minimal; the
                    // timeout is 10 s.
                    string data = "";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    int timeout = 10000;  // 超时10s
                    System.Net.NetworkInformation.PingReply reply = null;
                    try
                    {
                        reply = ping.Send(strServerIP, timeout, buffer, pingoption);
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "### Ping Exception1 : " + e.Message, false, "business");
                        // The third failure in a row, counting both exceptions and non-success
                        // replies, sets -1 and restarts the count. Three more failures are then
                        // needed to set -1 again.
                        pingtimes++;
                        if (pingtimes > 2)
                        {
                            m_nPingReplyMs = -1;
                            pingtimes = 0;
                        }
                    }

                    // After an exception the method returns before updating m_nLastPingTick, so
                    // the next call pings again right away.
                    if (reply == null)
                    {
                        return;
                    }

                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        m_nPingReplyMs = reply.RoundtripTime;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Ping replay : " + m_nPingReplyMs + "ms  IP :" + strServerIP, false, "business");

                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "### Ping Exception2 : IP : " + strServerIP + "  reply: " + reply.Status, false, "business");
                        pingtimes++;
                        if (pingtimes > 2)
                        {
                            m_nPingReplyMs = -1;
                            pingtimes = 0;
                        }
                    }
                }
                m_nLastPingTick = long.Parse(WinApi.GetTimeStamp());
            }
        }

        /// <summary>
        /// 获取系统信息内部包含http心跳延迟
        /// * 修复bug # 2013-08-27 心跳请求net延迟大于1000ms 处理机制
        /// * 心跳请求获取需远程设定延迟
        /// </summary>
        public static void HttpDelay()
        {
            // Heartbeat: while logged in and more than 30 timestamp units after the previous
            // attempt, requests system info and records how long it took. Any exception is only
            // logged.
            try
            {
                long test1 = long.Parse(WinApi.GetTimeStamp()) - m_nLastHttpTick;
                if ((long.Parse(WinApi.GetTimeStamp()) - m_nLastHttpTick > 30 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN) || (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN && string.IsNullOrEmpty(DataInfoManager.GetLoginDevice().m_strMAC) && test1 > 30))//登录后没有返回序列号的时候
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "DataInfoManager.GetLoginDevice().m_strMAC=" + DataInfoManager.GetLoginDevice().m_strMAC + "     time=        " + test1, false, "business");
                    // RequestMaker is called with its defaults, so the heartbeat goes to the
                    // base-one route when that route is active and otherwise over plain HTTP.
                    STR_URL URL = RequestManager.MakeGetSysInfoUrl();
                    RequestMaker(ref m_httpRequest, URL.GetUrl(0));
                    m_httpRequest.Method = "GET";
                    m_httpRequest.AllowWriteStreamBuffering = false;
                    m_httpRequest.Timeout = 10000;

                    // Environment.TickCount gives a millisecond duration for the blocking
                    // HttpRequest call.
                    long t1 = (long)Environment.TickCount;
                    string rcs = HttpRequest(m_httpRequest);
                    long t2 = (long)Environment.TickCount;
                    m_nHttpDelayMs = t2 - t1;
                    // A non-empty reply updates device info, asks for relogin when it contains
                    // "-1004", and clears both the break flag and the failure count.
                    if (!string.IsNullOrEmpty(rcs))
                    {
                        ParseManage.ParseManager.ParseNewDeviceInfo(rcs);
                        if (rcs.Contains("-1004"))
                        {
                            DataInfoManager.relogin = true;
                        }
                        nobasebreak = false;
                        delaytimes = 0;
                    }
                    else
                    {
                        delaytimes++;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "### Delay ParseException : " + "次数" + delaytimes.ToString(), false, "business");
                        // The fourth empty reply in a row sets the delay to -1, which makes the
                        // next Ping run. On a local server outside base-one mode it also sets
                        // nobasebreak and restarts the count.
                        if (delaytimes > 3)
                        {
                            m_nHttpDelayMs = -1;
                            if (!GetBaseOneSta() && GetServerIP() == "127.0.0.1")
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "### 非baseone状态下http心跳断开,设置重连", false, "business");
                                delaytimes = 0;
                                nobasebreak = true;
                            }
                        }

                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Http Delay : " + m_nHttpDelayMs + "ms", false, "business");
                    // Updated after success and failure alike, so a failing heartbeat is retried
                    // no sooner than a successful one.
                    m_nLastHttpTick = long.Parse(WinApi.GetTimeStamp());
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "delay异常" + e.ToString(), false, "business");
            }
        }

        /// <summary>
        /// 2013-12-20
        /// * 增加wifi波特率
        /// </summary>
        public static void GetQRCodeDesc()
        {
            // Runs only while DataInfoManager reports the QR code data as invalid. It makes two
            // requests: device capability information first, then QR-code information.
            if (!DataInfoManager.IsQRCodeVaild())
            {
                STR_URL URL = RequestManager.MakeDeviceCapInfoUrl();
                RequestMaker(ref m_httpRequest, URL.GetUrl(1));
                m_httpRequest.Method = "GET";
                m_httpRequest.AllowWriteStreamBuffering = false;
                m_httpRequest.Timeout = 10000;

                long t1 = (long)Environment.TickCount;
                string rcs = HttpRequest(m_httpRequest);
                long t2 = (long)Environment.TickCount;

                if (rcs != null)
                {
                    string code = ParseManage.ParseManager.ParseKeyValue("code", rcs, false);
                    // Only a reply with code "0" sets the connection type. Two recognised
                    // rconn_type values map to "o" and "t", and other values leave it unchanged.
                    if (code == "0")
                    {
                        string rctDesc = ParseManage.ParseManager.ParseKeyValue("rconn_type", rcs, true);
                        if (rctDesc == "ORBWEB")
                        {
                            DataInfoManager.SetQRCodeRct("o");
                        }
                        else if (rctDesc == "TUTK")
                        {
                            DataInfoManager.SetQRCodeRct("t");
                        }
                    }
                }

                // The "wifi" value from the first reply is passed along with the second reply to
                // ParseQRCodeInfo.
                string rctwifi = ParseManage.ParseManager.ParseKeyValue("wifi", rcs, false);

                URL = RequestManager.MakeQRcodeInfoUrl();
                RequestMaker(ref m_httpRequest, URL.GetUrl(1));
                m_httpRequest.Method = "GET";
                m_httpRequest.AllowWriteStreamBuffering = false;
                m_httpRequest.Timeout = 10000;

                t1 = (long)Environment.TickCount;
                rcs = HttpRequest(m_httpRequest);
                t2 = (long)Environment.TickCount;

                if (rcs != null)
                {
                    ParseManage.ParseManager.ParseQRCodeInfo(rcs, rctwifi);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "### QRCode ParseException : ", false, "business");
                    m_nHttpDelayMs = -1;
                }
                m_nHttpDelayMs = t2 - t1;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Http Delay : " + m_nHttpDelayMs + "ms", false, "business");
                // Shares the heartbeat timestamp, so calling this also delays the next HttpDelay
                // request.
                m_nLastHttpTick = long.Parse(WinApi.GetTimeStamp());
            }
        }




        /// <summary>
        /// 获取网口ip地址
        /// </summary>
        public static void GetEthIp()
        {

            // Runs only while DataInfoManager.networkIp is empty, and stores the "ip" field of the
            // reply there.
            if (string.IsNullOrEmpty(DataInfoManager.networkIp))
            {
                STR_URL URL = RequestManager.MakeEthIp();
                RequestMaker(ref m_httpRequest, URL.GetUrl(1));
                m_httpRequest.Method = "GET";
                m_httpRequest.AllowWriteStreamBuffering = false;
                m_httpRequest.Timeout = 10000;

                long t1 = (long)Environment.TickCount;
                long t2 = (long)Environment.TickCount;
                string rcs = HttpRequest(m_httpRequest);
                if (rcs != null)
                {
                    string ip = ParseManage.ParseManager.ParseKeyValue("ip", rcs, true);
                    DataInfoManager.networkIp = ip;


                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "### 获取ip地址Exception : ", false, "business");
                    m_nHttpDelayMs = -1;
                }
                m_nHttpDelayMs = t2 - t1;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取IP地址Http Delay : " + m_nHttpDelayMs + "ms", false, "business");
                // Shares the heartbeat timestamp with HttpDelay, so calling this delays the next
                // heartbeat request.
                m_nLastHttpTick = long.Parse(WinApi.GetTimeStamp());
            }
        }

        #region 内部方法 UrlCheck
        /// <summary>
        /// * 补全http/https协议头
        /// </summary>
        private static void UrlCheck(ref string url, bool bHttps = true)
        {
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                if (bHttps) { url = "https://" + url; }
                else { url = "http://" + url; }
            }
        }
        #endregion

        #endregion
    }
}
