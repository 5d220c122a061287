/*
 * Builds and sends requests for a storage device's local HTTP interface and for a gateway at
 * ServerMsg.SERVER. Device actions pack an STR_URL and PARAMS into a WorkCmd for
 * ThreadManager.AddRequest, most of them only while DataInfoManager reports a login and with its
 * current token in the URL. The Make...Url helpers return the URL instead, and a few probes send
 * synchronously through the shared m_Request or m_TokenRequest. Gateway calls sign a JSON head and
 * body with BaseoneMsg and POST it directly, while ExceptionMsg log uploads are queued with
 * AddServeceRequest. RequestInit gives ThreadManager its host and starts it, and a signed message
 * needs Init, its setters, then MakeMD5Code before it is serialised.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using ParseManage;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Security.Cryptography;
using HtmlAgilityPack;
using Timer = System.Threading.Timer;

namespace SoldeMex
{
    /// <summary>
    /// 请求管理，负责构造请求参数
    /// </summary>
    public class RequestManager
    {
        /// <summary>
        /// Shared request slot that RequestMaker refills, through ref, in sendbackin_Innet,
        /// sendGetuseinfo and sendGetsharedownNuminfo. Each of them sets Method, write buffering
        /// and a 3000 ms timeout on it right afterwards, so its settings always come from whichever
        /// of these ran last.
        /// </summary>
        static public HttpWebRequest m_Request = null;
        /// <summary>
        /// Separate slot used only by IsTokenInvalid, so probing a candidate token does not replace
        /// the request object held in m_Request.
        /// </summary>
        static public HttpWebRequest m_TokenRequest = null;
        /// <summary>
        /// Points ThreadManager and HttpUtility at one host and port pair, then starts
        /// ThreadManager. In local mode the address comes from the login device; in remote mode a
        /// fixed loopback address with a different pair of ports is used. Start runs in both modes,
        /// even when local mode found no usable address and neither component was initialised.
        /// </summary>
        static public void RequestInit(bool bRemote = false)
        {
            if (!bRemote)
            {
                // GetLoginDevice is read again on each access below; a null device skips
                // initialisation entirely.
                if (DataInfoManager.GetLoginDevice() != null)
                {
                    string strIP = DataInfoManager.GetLoginDevice().m_strIPv4Address;
                    // An empty or loopback address is refused here, so the local servers stay
                    // uninitialised; the loopback address belongs to the remote branch.
                    if (!string.IsNullOrEmpty(strIP) && strIP != "127.0.0.1")
                    {
                        // ThreadManager and HttpUtility receive the same host and port, so queued
                        // commands and direct HttpUtility requests reach the same endpoint;
                        // InitServer also receives a second port.
                        ThreadManager.InitThreadManager(strIP, 20443);
                        WebRequestAPP.HttpUtility.InitServer(strIP, 20443, 80);
                    }
                }
            }
            else
            {
                // Remote mode ignores the login device altogether and uses the loopback address
                // with its own pair of ports.
                string strIP = "127.0.0.1";
                ThreadManager.InitThreadManager(strIP, 20444);
                WebRequestAPP.HttpUtility.InitServer(strIP, 20444, 18080);
            }
            // Reached in every branch; RequestClose is the counterpart that stops it.
            ThreadManager.Start();
        }

        /// <summary>
        /// Returns whole seconds since the Unix epoch as decimal text. DateTime.Parse yields
        /// midnight with an unspecified kind and subtraction ignores kind, so the difference is
        /// taken against UtcNow. Convert.ToInt64 rounds the fractional seconds to the nearest
        /// integer rather than truncating, e.g. 172799.6 seconds gives "172800". The nested
        /// BaseoneMsg.GetTimeStamp returns milliseconds as a long instead.
        /// </summary>
        static public string GetTimeStamp()
        {
            return (Convert.ToInt64(DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01")).TotalSeconds)).ToString();
        }

        /// <summary>
        /// Undoes the Start done by RequestInit by force-stopping ThreadManager.
        /// </summary>
        static public void RequestClose()
        {
            ThreadManager.ThreadForceStop();
        }

        /// <summary>
        /// Header and error-report fields for one log upload. As a mutable struct, every copy
        /// carries its own fields, so the setters must be called on the same variable that is later
        /// signed and serialised. Init must run first: default string fields are null, and GetParam
        /// and GetuploadParam call ToString on them.
        /// </summary>
        public struct ExceptionMsg
        {
            int sourceType;// 请求来源类型，1：web，2：windows，3：android，4：ios，5：vue
            string sourceModel; // 请求固件型号，1：E1，2：E2，3：E3
            string sourceVersion; // 请求终端APP的固件版本，例：1.0.1
            string sourceId; // 请求来源唯一识别码，E1：MAC,E2和E3：SN
            string sessionId; // 预留
            int msgType;
            string msgId; // 消息唯一标识，每次请求唯一，用于标识该请求的返回，避免串请求
            int secretVersion; // 加密方式，当前目前为1
            string accessToken; //鉴权，上述请求头部字段签名结果，签名算法如下
            string contact;// 联系方式
            string sourceOsVersion;// 终端操作系统版本
            string logType;  //问题日志大类
            string sysModel; // 操作系统类型
            string envInfo; //环境信息组合，包括：终端类型(手机、PC)、语言、本地化信息
            int errorCode; // 异常错误码
            string errorMsg;// 异常错误信息
            string checkId; // 问题标识码
            string deviceModel;  // 设备型号
            string deviceVersion; // 设备固件版本 
            /// <summary>
            /// Rebuilt on every GetParam call, so the returned PARAMS never mixes values from
            /// earlier calls.
            /// </summary>
            PARAMS p;
            /// <summary>
            /// Scratch for the last hex digest; both MD5 methods clear it before appending to it.
            /// </summary>
            string StrMD5;

            /// <summary>
            /// Recreated by every GetuploadParam call, so repeated calls do not accumulate entries.
            /// </summary>
            UploadParameterType sendparam;
            /// <summary>
            /// Loads the fixed Windows-client values from ServerMsg and empties the per-message
            /// fields. Only an empty MAC triggers the twelve-F fallback; a null MAC is copied as
            /// is. msgType is fixed here, and this struct has no setter for it.
            /// </summary>
            public void Init()
            {
                // ExceptionMsg reports DEVICEMODEL as sourceModel, whereas BaseoneMsg uses
                // SOURCEMODEL_WINDOWS for the same field.
                sourceType = ServerMsg.SOURCETYPE_WINDOWS;
                sourceModel = ServerMsg.DEVICEMODEL;
                sourceVersion = ServerMsg.SOURCEVERSION_WINDOWS;
                if (ServerMsg.MAC != "")
                {
                    sourceId = ServerMsg.MAC;
                }
                else
                {
                    sourceId = "FFFFFFFFFFFF";
                }
                sessionId = ServerMsg.SESSIONID_WINDOWS;
                msgType = ServerMsg.MSGTYPE_WINDOWS;
                secretVersion = ServerMsg.SECRETVERSION_WINDOWS;
                sourceOsVersion = ServerMsg.SOURCEOSSYSTEM_WINDOWS;
                // Per-message fields start as empty strings rather than null, so serialising
                // before every setter has been called does not throw.
                logType = "";
                sysModel = "";
                envInfo = ServerMsg.ENVINFO;
                errorCode = 0;
                errorMsg = "";
                checkId = "";
                deviceModel = ServerMsg.DEVICEMODEL;
                deviceVersion = ServerMsg.DEVICEVERSION;
                msgId = "";
                accessToken = "";
                contact = "";
                StrMD5 = "";
                // Fresh containers for this message; GetParam and GetuploadParam replace them
                // again on each call anyway.
                p = new PARAMS();
                sendparam = new UploadParameterType();
            }
            public void setContact(string m_contact)
            {
                contact = m_contact;
            }
            public void setlogtype(string m_Logtype)
            {
                logType = m_Logtype;
            }
            /// <summary>
            /// Holds the raw id only until signing: once MakeMD5Code runs on a non-empty id, the
            /// msgId that is sent is its digest, not this value.
            /// </summary>
            public void setmsgid(string m_msgid)
            {
                msgId = m_msgid;
            }
            public void setsystemmodel(string m_systemmodel)
            {
                sysModel = m_systemmodel;
            }
            public void seterrorcode(int m_errcode)
            {
                errorCode = m_errcode;
            }
            public void seterrmsg(string m_errmsg)
            {
                errorMsg = m_errmsg;
            }
            /// <summary>
            /// Normally left to MakeMD5Code, which overwrites it whenever all of its inputs are
            /// present.
            /// </summary>
            public void setaccesstoken(string m_accesstoken)
            {
                accessToken = m_accesstoken;
            }
            /// <summary>
            /// MakeMD5MsgID sets checkId to the same digest it writes into msgId.
            /// </summary>
            public void setcheckid(string m_checkid)
            {
                checkId = m_checkid;
            }
            /// <summary>
            /// Empty until MakeMD5MsgID runs on a non-empty msgId; SendMSGTOServer asks the device
            /// for its log only when this is non-empty.
            /// </summary>
            public string getcheckid()
            {
                return checkId;
            }
            /// <summary>
            /// Builds a new PARAMS holding all 19 fields, from sourceType through deviceVersion, as
            /// name and string-value pairs. Any field left null throws NullReferenceException from
            /// its ToString call, which is why Init must come first.
            /// </summary>
            public PARAMS GetParam()
            {
                p = new PARAMS();
                p.AddParam("sourceType", sourceType.ToString());
                p.AddParam("sourceModel", sourceModel.ToString());
                p.AddParam("sourceVersion", sourceVersion.ToString());
                p.AddParam("sourceId", sourceId.ToString());
                p.AddParam("sessionId", sessionId.ToString());
                p.AddParam("msgType", msgType.ToString());
                p.AddParam("msgId", msgId.ToString());
                p.AddParam("secretVersion", secretVersion.ToString());
                p.AddParam("accessToken", accessToken.ToString());
                p.AddParam("contact", contact.ToString());
                p.AddParam("sourceOsVersion", sourceOsVersion.ToString());
                p.AddParam("logType", logType.ToString());
                p.AddParam("sysModel", sysModel.ToString());
                p.AddParam("envInfo", envInfo.ToString());
                p.AddParam("errorCode", errorCode.ToString());
                p.AddParam("errorMsg", errorMsg.ToString());
                p.AddParam("checkId", checkId.ToString());
                p.AddParam("deviceModel", deviceModel.ToString());
                p.AddParam("deviceVersion", deviceVersion.ToString());
                return p;
            }

            /// <summary>
            /// Returns the same 19 fields as post parameters on a new UploadParameterType, in a
            /// different order that starts with accessToken. SendMSGTOServer attaches the log file
            /// and stream to this object afterwards.
            /// </summary>
            public UploadParameterType GetuploadParam()
            {
                sendparam = new UploadParameterType();
                sendparam.PostParameters.Add("accessToken", accessToken.ToString());
                sendparam.PostParameters.Add("msgId", msgId.ToString());
                sendparam.PostParameters.Add("msgType", msgType.ToString());
                sendparam.PostParameters.Add("secretVersion", secretVersion.ToString());
                sendparam.PostParameters.Add("sourceId", sourceId.ToString());
                sendparam.PostParameters.Add("sourceModel", sourceModel.ToString());
                sendparam.PostParameters.Add("sourceType", sourceType.ToString());
                sendparam.PostParameters.Add("sourceVersion", sourceVersion.ToString());
                sendparam.PostParameters.Add("sessionId", sessionId.ToString());
                sendparam.PostParameters.Add("contact", contact.ToString());
                sendparam.PostParameters.Add("sourceOsVersion", sourceOsVersion.ToString());
                sendparam.PostParameters.Add("logType", logType.ToString());
                sendparam.PostParameters.Add("sysModel", sysModel.ToString());
                sendparam.PostParameters.Add("envInfo", envInfo.ToString());
                sendparam.PostParameters.Add("errorCode", errorCode.ToString());
                sendparam.PostParameters.Add("errorMsg", errorMsg.ToString());
                sendparam.PostParameters.Add("checkId", checkId.ToString());
                sendparam.PostParameters.Add("deviceModel", deviceModel.ToString());
                // Only null is replaced, by the fixed "111"; an empty version passes through as an
                // empty value. BaseoneMsg instead treats empty like null and sends "000".
                if (deviceVersion == null)
                {
                    sendparam.PostParameters.Add("deviceVersion", "111");
                }
                else
                {
                    sendparam.PostParameters.Add("deviceVersion", deviceVersion.ToString());
                }
                return sendparam;
            }
            /// <summary>
            /// Replaces a non-empty msgId with the lowercase hex MD5 of msgId followed by
            /// ServerMsg.SECRET, and copies that digest to checkId. An empty msgId leaves both
            /// untouched. Calling it a second time would hash the digest again, so MakeMD5Code,
            /// which calls it, should run once per message.
            /// </summary>
            public void MakeMD5MsgID()
            {
                if (!string.IsNullOrEmpty(msgId))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    // Encoding.Default depends on the runtime and system settings, so non-ASCII
                    // characters in msgId may produce different bytes, and a different digest, on
                    // other machines; ASCII ids give the same bytes everywhere.
                    byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(msgId + ServerMsg.SECRET));
                    StrMD5 = "";
                    foreach (byte one in result)
                    {
                        // The x2 format writes each byte as two lowercase hex digits, e.g. 10
                        // becomes "0a", so the 16-byte digest yields 32 characters.
                        StrMD5 += string.Format("{0:x2}", one);
                    }
                    // From here on msgId and checkId hold the same 32-character digest.
                    this.setmsgid(StrMD5);
                    this.setcheckid(StrMD5);
                }
            }
            /// <summary>
            /// Hashes msgId first, then signs the header: MD5 over sourceType, sourceId, msgType,
            /// the hashed msgId and ServerMsg.SECRET joined as text. Because sourceType is an int
            /// added to a string, every + is string concatenation, e.g. sourceType 2, sourceId "AB"
            /// and msgType 5 begin the input as "2AB5". If any input is zero or empty, accessToken
            /// keeps its earlier value, which is empty after Init.
            /// </summary>
            public void MakeMD5Code()
            {
                MakeMD5MsgID();
                // msgId is tested after hashing, so an empty raw id also fails here. For
                // BaseoneMsg a missing setMSGType call leaves msgType at 0 and likewise skips the
                // signature.
                if (sourceType != 0 && !string.IsNullOrEmpty(sourceId) && msgType != 0 && !string.IsNullOrEmpty(msgId) && !string.IsNullOrEmpty(ServerMsg.SECRET))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(sourceType + sourceId + msgType + msgId + ServerMsg.SECRET));
                    StrMD5 = "";
                    foreach (byte one in result)
                    {
                        StrMD5 += string.Format("{0:x2}", one);
                    }
                    // The token is the hex digest of the concatenation; SECRET itself never goes
                    // into the message fields.
                    this.setaccesstoken(StrMD5);
                }
            }
        }

        /// <summary>
        /// Header fields for gateway calls, plus head and body parameter sets. Each Get...Param
        /// method builds a new nine-field head and a body, and returns the text
        /// {"head":...,"body":...}. Init leaves msgType at 0, so setMSGType must be called before
        /// MakeMD5Code or no accessToken is produced.
        /// </summary>
        public struct BaseoneMsg
        {
            int sourceType;// 请求来源类型，1：web，2：windows，3：android，4：ios，5：vue
            string sourceModel; // 请求固件型号，1：E1，2：E2，3：E3
            string sourceVersion; // 请求终端APP的固件版本，例：1.0.1
            string sourceId; // 请求来源唯一识别码，E1：MAC,E2和E3：SN
            string sessionId; // 预留
            int msgType;
            string msgId; // 消息唯一标识，每次请求唯一，用于标识该请求的返回，避免串请求
            int secretVersion; // 加密方式，当前目前为1
            string accessToken; //鉴权，上述请求头部字段签名结果，签名算法如下
            string contact;// 联系方式
            string sourceOsVersion;// 终端操作系统版本
            string logType;  //问题日志大类
            string sysModel; // 操作系统类型
            string envInfo; //环境信息组合，包括：终端类型(手机、PC)、语言、本地化信息
            int errorCode; // 异常错误码
            string errorMsg;// 异常错误信息
            string checkId; // 问题标识码
            string deviceModel;  // 设备型号
            string deviceVersion; // 设备固件版本 
            /// <summary>
            /// Rebuilt by every body-producing method, so its content always belongs to the last
            /// method called.
            /// </summary>
            PARAMS body;
            PARAMS head;
            string StrMD5;
            /// <summary>
            /// Used only by GetuploadParam, which recreates it on each call.
            /// </summary>
            UploadParameterType sendparam;
            /// <summary>
            /// Same defaults as ExceptionMsg.Init except for sourceModel, taken from
            /// SOURCEMODEL_WINDOWS, and msgType, which is not set here.
            /// </summary>
            public void Init()
            {
                sourceType = ServerMsg.SOURCETYPE_WINDOWS;
                sourceModel = ServerMsg.SOURCEMODEL_WINDOWS;
                sourceVersion = ServerMsg.SOURCEVERSION_WINDOWS;
                if (ServerMsg.MAC != "")
                {
                    sourceId = ServerMsg.MAC;
                }
                else
                {
                    sourceId = "FFFFFFFFFFFF";
                }
                sessionId = ServerMsg.SESSIONID_WINDOWS;
                secretVersion = ServerMsg.SECRETVERSION_WINDOWS;
                sourceOsVersion = ServerMsg.SOURCEOSSYSTEM_WINDOWS;

                logType = "";
                sysModel = "";
                envInfo = ServerMsg.ENVINFO;
                errorCode = 0;
                errorMsg = "";
                checkId = "";
                deviceModel = ServerMsg.DEVICEMODEL;
                deviceVersion = ServerMsg.DEVICEVERSION;
                msgId = "";
                accessToken = "";
                contact = "";
                StrMD5 = "";
                body = new PARAMS();
                head = new PARAMS();
                sendparam = new UploadParameterType();
            }
            /// <summary>
            /// Must be called before MakeMD5Code; each gateway sender below passes its own message
            /// type number here.
            /// </summary>
            public void setMSGType(int m_msgtype)
            {
                msgType = m_msgtype;
            }
            public void setContact(string m_contact)
            {
                contact = m_contact;
            }
            public void setlogtype(string m_Logtype)
            {
                logType = m_Logtype;
            }
            public void setmsgid(string m_msgid)
            {
                msgId = m_msgid;
            }
            public void setsystemmodel(string m_systemmodel)
            {
                sysModel = m_systemmodel;
            }
            public void seterrorcode(int m_errcode)
            {
                errorCode = m_errcode;
            }
            public void seterrmsg(string m_errmsg)
            {
                errorMsg = m_errmsg;
            }
            public void setaccesstoken(string m_accesstoken)
            {
                accessToken = m_accesstoken;
            }
            public void setcheckid(string m_checkid)
            {
                checkId = m_checkid;
            }
            public string getcheckid()
            {
                return checkId;
            }
            /// <summary>
            /// Builds the nine-field head with getStringBody_Getserver and a body holding only
            /// deviceSn with getStringBody, then wraps both as {"head":H,"body":B}. Head fields are
            /// read at call time, so MakeMD5Code must already have run for msgId and accessToken to
            /// carry the signed values.
            /// </summary>
            public string GetParam()
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionId.ToString());
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("deviceSn", ServerMsg.DEVICESN);
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody()+"}";
                return bodyparam;
            }
            /// <summary>
            /// Assembles the body text by hand: two index entries keyed pcOpenTimes and
            /// pcSharedSpaceClickTimes, each with today's local date and ServerMsg.DEVICESN. Both
            /// counts are inserted without quotes, so they must be non-empty numeric text; e.g.
            /// logintimes "3" gives "value":3.
            /// </summary>
            public string GethabitParam(string logintimes,string spacetiems)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionId.ToString());
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                // Local time, not UTC: date uses yyyy-MM-dd, and collectTime adds HH:mm:ss in
                // 24-hour form.
                string datetime = DateTime.Now.ToString("yyyy-MM-dd");
                string bodyparam = "\"body\":{\"collectTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"index\":[{\"key\":\"pcOpenTimes\",\"value\":" + logintimes + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"pcSharedSpaceClickTimes\",\"value\":" + spacetiems + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"}]}";
                // bodyparam already carries its own "body" key, so only the head wrapper and the
                // outer braces are added here.
                string bodyparam1 = "{\"head\":" + head.getStringBody_Getserver() + "," + bodyparam + "}";
                return bodyparam1;
            }
            /// <summary>
            /// Builds eighteen index entries dated yesterday. It reads arr indices 0 to 8 and
            /// failarr indices 0, 1, 2 and 5, so failarr needs at least six entries or
            /// IndexOutOfRangeException is thrown. Some values are reused: arr[0] appears twice,
            /// arr[2] three times and arr[3] twice. Every value and responstime go in unquoted, so
            /// each must be numeric text.
            /// </summary>
            public string GettotalParam(string[] arr, string[] failarr,string responstime)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionId.ToString());
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                string datetime;
                // Run just after midnight, the entries still carry the previous calendar day,
                // because the date is local Now minus one day.
                datetime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");//前一天日期
                string bodyparam = "";
                // Any other length leaves bodyparam empty, and no index entries are sent.
                if (arr.Length == 11)
                {
                    bodyparam = "\"body\":{\"collectTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"index\":[{\"key\":\"loginCount\",\"value\":" + arr[0] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"tutkCount\",\"value\":" + arr[1] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"orbwebCount\",\"value\":" + arr[2] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"baseoneCount\",\"value\":" + arr[3] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"localCount\",\"value\":" + arr[4] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"tutkSuccessCount\",\"value\":" + arr[5] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"orbwebSuccessCount\",\"value\":" + arr[6] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"baseoneSuccessCount\",\"value\":" + arr[7] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"localSuccessCount\",\"value\":" + arr[8] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"responseTime\",\"value\":" + responstime + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkBaseoneTotalNum\",\"value\":" + arr[3] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkBaseoneFailNum\",\"value\":" + failarr[0] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkOrbwebTotalNum\",\"value\":" + arr[2] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkOrbwebFailNum\",\"value\":" + failarr[1] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkTutkTotalNum\",\"value\":" + arr[2] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"linkTutkFailNum\",\"value\":" + failarr[2] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"bootupCollapseNumber\",\"value\":" + failarr[5] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"bootupTotalNumber\",\"value\":" + arr[0] + ",\"date\":\"" + datetime + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"}]}";
                }
                
                string bodyparam1 = "{\"head\":" + head.getStringBody_Getserver() + "," + bodyparam + "}";
                return bodyparam1;
            }
            /// <summary>
            /// Head only, with an empty body object; Getlocalinfo posts this to ask for the
            /// device's area.
            /// </summary>
            public string GetLocalParam()
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionId.ToString());
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                string bodyparam = "\"body\":{}";
                string bodyparam1 = "{\"head\":" + head.getStringBody_Getserver() + "," + bodyparam + "}";
                return bodyparam1;
            }

            /// <summary>
            /// Head plus a body naming a fixed firmwareCode; Getnewversioninfo posts this and reads
            /// versionCode and related keys from the reply.
            /// </summary>
            public string GetVersionParam()
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionId.ToString());
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS(); 
                body.AddParam("firmwareCode", "com.hikstor.windowsClient");
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody()+"}";
                return bodyparam;
            }
            /// <summary>
            /// Milliseconds since the Unix epoch as a long, rounded to the nearest millisecond;
            /// e.g. 1.5 seconds gives 1500. GetShareParam uses it for shareUpdateTime. The outer
            /// RequestManager.GetTimeStamp returns seconds as text instead.
            /// </summary>
            static public long GetTimeStamp()
            {
                return (Convert.ToInt64(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds));
            }
            /// <summary>
            /// The head takes sessionId from the argument, not the field. Share ids are joined into
            /// array text, e.g. ids a and b give ["a","b"] and an empty list gives []. The body is
            /// serialised with getStringBody2, as in GetShareParam and GetBindDeviceParam, rather
            /// than getStringBody. Ids are wrapped in quotes without escaping, so they must not
            /// contain quotes themselves.
            /// </summary>
            public string GetCancelShareParam(List<string> shareidList, string sessionid)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionid);
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                string bodyparams1 = "[";
                for (int n = 0; n < shareidList.Count; n++)
                {
                    bodyparams1 += "\"" + shareidList[n] + "\"";
                    if (n < shareidList.Count - 1)
                    {
                        bodyparams1 += ",";
                    }
                }
                bodyparams1 += "]";
                body.AddParam("shareIdList", bodyparams1);
                // Requires a login device: GetLoginDevice returning null throws
                // NullReferenceException here.
                body.AddParam("deviceSn",DataInfoManager.GetLoginDevice().m_strSerialNo);
                // The body carries a second token from GetShareMD5Code, separate from the signed
                // head accessToken.
                body.AddParam("accessToken", DataInfoManager.GetShareMD5Code());
                string bodyparams = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody2()+"}";
                return bodyparams;
            }
            /// <summary>
            /// Builds a create-share body. The caller supplies the file list (as built by
            /// getShareFileList), validity, title, first path, folder flag and size, while
            /// shareType is fixed at "4", livePhoto at "0" and shareUpdateTime is the current
            /// millisecond stamp. deviceSn and localAccount come from the login device and the
            /// current user.
            /// </summary>
            public string GetShareParam(string sharefilelist, string sessionid, string fileCount, string firstFile, string ShareIsDir, string shareValidity, string filename)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionid);
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("deviceSn", DataInfoManager.GetLoginDevice().m_strSerialNo);
                body.AddParam("localAccount", DataInfoManager.GetCurrentUserName());
                body.AddParam("shareType", "4");
                body.AddParam("shareValidity", shareValidity);
                body.AddParam("shareTitle", filename);
                body.AddParam("shareUrl", firstFile); //文件路径
                body.AddParam("shareFolder", ShareIsDir); // 文件还是文件夹
                body.AddParam("shareUpdateTime", GetTimeStamp().ToString());
                body.AddParam("shareSize", fileCount); // 大小
                body.AddParam("accessToken", DataInfoManager.GetShareMD5Code()); // 密钥  （特殊的）
                body.AddParam("livePhoto", "0");
                body.AddParam("shareFileList", sharefilelist);
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody2() + "}";
                return bodyparam;
            }
            /// <summary>
            /// Asks for the current user's shares on the login device; serialised with
            /// getStringBody, unlike the create and cancel bodies, which use getStringBody2.
            /// </summary>
            public string GetShareInfoParam(string sessionid)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionid);
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("deviceSn", DataInfoManager.GetLoginDevice().m_strSerialNo);
                body.AddParam("localAccount", DataInfoManager.GetCurrentUserName());
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody() + "}";
                return bodyparam;
            } 
            /// <summary>
            /// Sends an empty sessionId regardless of the field, alongside the area code and
            /// account number.
            /// </summary>
            public string GetSendVerificationParam(string tel,string arecode)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", "");
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("areaCode", arecode);
                body.AddParam("account", tel);
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody() + "}";
                return bodyparam;
            }
            /// <summary>
            /// Carries the area code, account and verification code, with the session id taken from
            /// the argument. The msgId logged below is already the digest if MakeMD5Code ran.
            /// </summary>
            public string GetRegistLoginParam(string areacode,string number,string Verifi,string sessionid)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionid);
                head.AddParam("msgType", msgType.ToString());
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "msgID" + msgId, false, "business");
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("areaCode", areacode);
                body.AddParam("account", number);
                body.AddParam("verifyCode", Verifi);
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody() + "}";
                return bodyparam;
            }
            /// <summary>
            /// Binds a device serial to a local account with the given role and account id,
            /// serialised with getStringBody2.
            /// </summary>
            public string GetBindDeviceParam(string role, string account, string localAccountid,string seri,string sessionid)
            {
                head = new PARAMS();
                head.AddParam("sourceType", sourceType.ToString());
                head.AddParam("sourceModel", sourceModel.ToString());
                head.AddParam("sourceVersion", sourceVersion.ToString());
                head.AddParam("sourceId", sourceId.ToString());
                head.AddParam("sessionId", sessionid);
                head.AddParam("msgType", msgType.ToString());
                head.AddParam("msgId", msgId.ToString());
                head.AddParam("secretVersion", secretVersion.ToString());
                head.AddParam("accessToken", accessToken.ToString());
                body = new PARAMS();
                body.AddParam("deviceSn", seri);
                body.AddParam("role", role);
                body.AddParam("localAccount", account);
                body.AddParam("localAccountId", localAccountid);
                string bodyparam = "{\"head\":" + head.getStringBody_Getserver() + ",\"body\":" + body.getStringBody2() + "}";
                return bodyparam;
            }
            /// <summary>
            /// Same 19 post parameters as ExceptionMsg.GetuploadParam, except that a null or empty
            /// deviceVersion becomes "000".
            /// </summary>
            public UploadParameterType GetuploadParam()
            {
                sendparam = new UploadParameterType();
                sendparam.PostParameters.Add("accessToken", accessToken.ToString());
                sendparam.PostParameters.Add("msgId", msgId.ToString());
                sendparam.PostParameters.Add("msgType", msgType.ToString());
                sendparam.PostParameters.Add("secretVersion", secretVersion.ToString());
                sendparam.PostParameters.Add("sourceId", sourceId.ToString());
                sendparam.PostParameters.Add("sourceModel", sourceModel.ToString());
                sendparam.PostParameters.Add("sourceType", sourceType.ToString());
                sendparam.PostParameters.Add("sourceVersion", sourceVersion.ToString());
                sendparam.PostParameters.Add("sessionId", sessionId.ToString());
                sendparam.PostParameters.Add("contact", contact.ToString());
                sendparam.PostParameters.Add("sourceOsVersion", sourceOsVersion.ToString());
                sendparam.PostParameters.Add("logType", logType.ToString());
                sendparam.PostParameters.Add("sysModel", sysModel.ToString());
                sendparam.PostParameters.Add("envInfo", envInfo.ToString());
                sendparam.PostParameters.Add("errorCode", errorCode.ToString());
                sendparam.PostParameters.Add("errorMsg", errorMsg.ToString());
                sendparam.PostParameters.Add("checkId", checkId.ToString());
                sendparam.PostParameters.Add("deviceModel", deviceModel.ToString());
                if (string.IsNullOrEmpty(deviceVersion))
                {
                    sendparam.PostParameters.Add("deviceVersion", "000");
                }
                else
                {
                    sendparam.PostParameters.Add("deviceVersion", deviceVersion.ToString());
                }
                return sendparam;
            }
            /// <summary>
            /// Same digest step as ExceptionMsg.MakeMD5MsgID: a non-empty msgId becomes the hex MD5
            /// of msgId plus SECRET and is copied to checkId.
            /// </summary>
            public void MakeMD5MsgID()
            {
                if (!string.IsNullOrEmpty(msgId))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(msgId + ServerMsg.SECRET));
                    StrMD5 = "";
                    foreach (byte one in result)
                    {
                        StrMD5 += string.Format("{0:x2}", one);
                    }
                    this.setmsgid(StrMD5);
                    this.setcheckid(StrMD5);
                }
            }
            /// <summary>
            /// Same signing as ExceptionMsg.MakeMD5Code; here msgType comes from setMSGType, so
            /// skipping that call leaves accessToken empty.
            /// </summary>
            public void MakeMD5Code()
            {
                MakeMD5MsgID();
                if (sourceType != 0 && !string.IsNullOrEmpty(sourceId) && msgType != 0 && !string.IsNullOrEmpty(msgId) && !string.IsNullOrEmpty(ServerMsg.SECRET))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(sourceType + sourceId + msgType + msgId + ServerMsg.SECRET));
                    StrMD5 = "";
                    foreach (byte one in result)
                    {
                        StrMD5 += string.Format("{0:x2}", one);
                    }
                    this.setaccesstoken(StrMD5);
                }
            }
        }

        /// <summary>
        /// Joins PARAMS entries, such as those from getShareJson, into [ ... ] using
        /// getStringBody1. The flag turns true at the last element, so only that element is
        /// serialised with true; separators between elements are left to getStringBody1. An empty
        /// list yields "[]".
        /// </summary>
        static public string getShareFileList(List<PARAMS> sharfile)
        {
            string strParams = "[";
            bool bFlag = false;
            for (int i = 0; i < sharfile.Count; i++)
            {
                if (i == sharfile.Count - 1)
                {
                    bFlag = true;
                }
                string strParam = sharfile[i].getStringBody1(bFlag);
                strParams += strParam;
            }
            return strParams + "]";
        }
        /// <summary>
        /// Quotes each id and separates them with commas, e.g. a and b give ["a","b"], and an empty
        /// list gives []. Ids are not escaped. GetCancelShareParam builds the same text inline.
        /// </summary>
        static public string getShareIdList(List<string> sharfile)
        {
            string strParams = "[";

            for (int i = 0; i < sharfile.Count; i++)
            {
                string strParam = "\"" + sharfile[i] + "\"";
                strParams += strParam;
                if (i < sharfile.Count - 1)
                {
                    strParams += ",";
                }

            }
            return strParams + "]";
        }
        /// <summary>
        /// One share entry holding path and isdir as strings; a list of these feeds
        /// getShareFileList.
        /// </summary>
        static public PARAMS getShareJson(string path, string isdir)
        {
            PARAMS param = new PARAMS();
            param.AddParam("path", path);
            param.AddParam("isdir", isdir);
            return param;

        }
        /// <summary>
        /// 创建管理员指令
        /// </summary>
        /// <param name="strAdminName">管理员名称</param>
        /// <param name="strPasswd">管理员密码</param>
        /// <returns>指令执行是否成功</returns>
        static public bool CreateAdmin(string strAdminName, string strPasswd)
        {
            // Sends set_account with the current second stamp and fixed UTC+8 zone and city values
            // in the URL, and the name and password in the body. No login-status check is made,
            // and neither value is escaped, unlike Login. The return value is AddRequest's result.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();
            url.strFile = "login";
            url.urlparams.AddParam("action", "set_account");
            url.urlparams.AddParam("time", RequestManager.GetTimeStamp());
            url.urlparams.AddParam("time_zone", "UTC+8");
            url.urlparams.AddParam("time_city", "BeiJing");
            param.AddParam("user_name", strAdminName);
            param.AddParam("password", strPasswd);

            // cmdType, paramType and actionType tag the command inside ThreadManager; errType
            // starts at OPERATION_FAILED.
            Cmd.nMethod = ReqType.POST;
            // GetUrl receives 1 here and 0 in some other builders; the choice is kept per action
            // and should be preserved when editing.
            Cmd.strParam = url.GetUrl(1);
            Cmd.strBody = param.getStringBody();
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.LOGIN;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.SET_ACCOUNT;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;

            bRet = ThreadManager.AddRequest(Cmd);
            return bRet;
        }

        /// <summary>
        /// 登录指令
        /// </summary>
        /// <param name="strAdminName">管理员名称</param>
        /// <param name="strPasswd">管理员密码</param>
        /// <returns>指令执行是否成功</returns>
        static public bool Login(string strAdminName, string strPasswd)
        {
            // Empty credentials are refused before anything is built, and false is returned.
            if (string.IsNullOrEmpty(strAdminName) || string.IsNullOrEmpty(strAdminName))
            {
                return false;
            }
            bool bRet = false;
            if (string.IsNullOrEmpty(strAdminName) || string.IsNullOrEmpty(strPasswd))
            {
                return bRet;
            }
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();
            url.strFile = "login";
            url.urlparams.AddParam("action", "login");
            string strDeviceDesp = DataInfoManager.GetLoginDevice().m_strDeviceDesc;
            // Time parameters are added only when the login device description contains one of the
            // seven listed model substrings; Loginbackin checks only five of them.
            if (DataInfoManager.GetLoginDevice() != null && !string.IsNullOrEmpty(DataInfoManager.GetLoginDevice().m_strDeviceDesc) && (DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H100") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H90") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H101") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H99") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H200") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE10") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("MAGE20")))
            {
                TimeZoneInfo cstZone = TimeZoneInfo.Local;
                // Uses WinApi.GetTimeStamp rather than this class's GetTimeStamp; the zone and
                // city are fixed strings.
                url.urlparams.AddParam("time", WinApi.GetTimeStamp());
                url.urlparams.AddParam("time_zone","UTC+8");
                url.urlparams.AddParam("time_city", "BeiJing");
            }
            param.AddParam("user_name", strAdminName);
            {
                // Backslashes are doubled before quotes are escaped; in the other order the
                // backslash just added before each quote would be doubled as well. Example: p"w\
                // becomes p"w\\ and then p\"w\\. The user name is not escaped.
                param.AddParam("password", strPasswd.Replace("\\", "\\\\").Replace("\"", "\\\""));
            }

            Cmd.nMethod = ReqType.POST;
            Cmd.strParam = url.GetUrl(1);
            Cmd.strBody = param.getStringBody();
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.LOGIN;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.LOGIN;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;
            bRet = ThreadManager.AddRequest(Cmd);
            return bRet;
        }

        /// <summary>
        /// 修改密匙
        /// </summary>
        /// <param name="strUser">当前用户名</param>
        /// <param name="strPasswd">当前密匙</param>
        /// <param name="strNewUser">新用户名</param>
        /// <param name="strNewPasswd">新密匙</param>
        /// <returns>指令执行是否成功</returns>
        static public bool LoginChange(string strUser, string strPasswd, string strNewUser, string strNewPasswd)
        {
            // Sends current and new credentials in the body with no login-status check and no
            // escaping, unlike Login.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();
            url.strFile = "login";
            url.urlparams.AddParam("action", "change_account");

            param.AddParam("user_name", strUser);
            param.AddParam("password", strPasswd);
            param.AddParam("new_user_name", strNewUser);
            param.AddParam("new_password", strNewPasswd);

            Cmd.nMethod = ReqType.POST;
            Cmd.strParam = url.GetUrl(1);
            Cmd.strBody = param.getStringBody();
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.LOGIN;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.CHANGE_ACCOUNT;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;
            bRet = ThreadManager.AddRequest(Cmd);
            return bRet;
        }

        /// <summary>
        /// 退出指令
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool LoginOut()
        {
            // A GET carrying the current token, also run without a login-status check; the body is
            // the text of an empty PARAMS.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();
            url.strFile = "login";
            url.urlparams.AddParam("action", "logout");
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());

            Cmd.nMethod = ReqType.GET;
            Cmd.strParam = url.GetUrl(1);
            Cmd.strBody = param.getStringBody();
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.LOGIN;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.LOGOUT;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;

            bRet = ThreadManager.AddRequest(Cmd);
            return bRet;
        }

        /// <summary>
        /// 获取磁盘列表
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool GetAllDiskList(ACTION_FROM from = ACTION_FROM.FROM_DEFAULT)
        {
            // Queues a get_space request with mode 1 only while logged in; otherwise nothing is
            // queued and false is returned. actionFrom records which caller asked, sendtype is 0
            // and timeout is 10000.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "quota";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_space");
                url.urlparams.AddParam("mode", "1");

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.QUOTA;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_SPACE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                Cmd.sendtype = 0;
                Cmd.timeout = 10000;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// Same get_sys_info command as Getsysinfo but with a caller-chosen sendtype, 1 by default;
        /// despite the name it asks config for system info rather than quota.
        /// </summary>
        static public bool GetAllDiskList_heart(ACTION_FROM from = ACTION_FROM.FROM_DEFAULT, int sendtype=1)
        {
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_sys_info");

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_SYS_INFO;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                Cmd.sendtype = sendtype;
                Cmd.timeout = 10000;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        static public bool Getsysinfo(ACTION_FROM from = ACTION_FROM.FROM_DEFAULT)
        {
            // Identical to GetAllDiskList_heart with sendtype fixed at 0.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_sys_info");

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_SYS_INFO;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                Cmd.sendtype = 0;
                Cmd.timeout = 10000;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取文件或文件夹信息
        /// </summary>
        /// <param name="strFileDirPath">文件或文件夹的名称</param>
        /// <returns>指令执行是否成功</returns>
        static public bool GetDirInfo(string strFileDirPath)
        {
            // Counts a directory under the current path. Names are joined with the encoded
            // separator %2f, e.g. current path %2fdata and name photos give %2fdata%2fphotos. No
            // timeout is set, unlike the disk queries above.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "count_dir");

                string strDir = DataInfoManager.GetCurrentPath() + "%2f" + strFileDirPath;
                url.urlparams.AddParam("path",strDir);

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.COUNT_DIR;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取盘空间
        /// </summary>
        /// <param name="strPath">当前总磁盘的路径</param>
        /// <returns>指令执行是否成功</returns>
        static public bool GetSingleDiskInfo(string strPath)
        {
            // Asks for the space of one path; unlike the other builders, it tags the command with
            // PARAM_TYPE.PATH and sends the empty-PARAMS body text.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "quota";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("path", strPath);
                url.urlparams.AddParam("action", "get_space");

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = param.getStringBody();
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.QUOTA;
                Cmd.paramType = PARAM_TYPE.PATH;
                Cmd.actionType = ACTION_TYPE.GET_SPACE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.timeout = 10000;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 执行设置指示灯的指令
        /// </summary>
        /// <param name="bOpen">打开还是关闭</param>
        /// <returns>指令执行是否成功</returns>
        static public bool SetLight(bool bOpen = true)
        {
            // Sent as a GET with the choice in light_mode and the empty-PARAMS body text; returns
            // false without queuing when not logged in.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "set_light");
                if (bOpen)
                {
                    url.urlparams.AddParam("light_mode", "1");//状态灯开
                }
                else
                    url.urlparams.AddParam("light_mode", "0");//状态灯关

                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = param.getStringBody();
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.SET_LIGHT;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取指示灯信息
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool GetLight()
        {
            // Reads the light state, with the same login gate and tagging pattern as SetLight.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_light");

                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_LIGHT;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 备份指令
        /// </summary>
        /// <param name="bAuto">是否自动备份</param>
        /// <returns>指令执行是否成功</returns>
        static public bool SetAutoBackUp(bool bAuto)
        {
            // status is 1 for automatic backup and 0 otherwise; the else-if matches every case the
            // first branch misses, so status is always added.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();


            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "set_auto_backup");
                if (bAuto)
                {
                    url.urlparams.AddParam("status", "1");
                }
                else if (!bAuto)
                {
                    url.urlparams.AddParam("status", "0");
                }
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.SET_AUTO_BACKUP;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 构造磁盘格式化指令(每次只格式化一个盘)
        /// </summary>
        /// <param name="strDiskType">指定磁盘类型</param>
        /// <param name="strDiskUUID">指定磁盘唯一标识符(磁盘UUID)</param>
        /// <returns>请求命令是否构造成功</returns>
        static public bool FormatDisk(string strDiskType, string strDiskUUID)
        {
            // The URL carries only disk_type; MakeFormatDiskUrl is the variant that sends
            // disk_uuid.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "format");
                url.urlparams.AddParam("disk_type", strDiskType);

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.FORMAT_DISK;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取磁盘格式化进度
        /// </summary>
        /// <returns>请求命令是否构造成功</returns>
        static public bool GetFormatProcess()
        {
            // Queues get_progress_of_format with mode 1 while logged in.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_progress_of_format");
                url.urlparams.AddParam("mode", "1");
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_FORMAT_PROCESS;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取磁盘管理信息
        /// </summary>
        /// <returns>请求命令是否构造成功</returns>
        static public bool DiskManage()
        {
            // Queues disk_manage; MakeSendLogDeviceUrl reuses the same DISK_MANAGE action tag.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "disk_manage");
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.DISK_MANAGE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="strPath">要进入哪个目录</param>
        /// <returns>指令执行是否成功</returns>
        static public bool GetFileList(string strPath, ACTION_FROM actFrom = ACTION_FROM.FROM_DEFAULT)
        {
            // Lists strPath with append set to no; strPath is used as given, so callers pass the
            // full encoded path. actFrom travels with the command.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_list");
                url.urlparams.AddParam("path", strPath);
                url.urlparams.AddParam("append", "no");

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_LIST;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;

                Cmd.actionFrom = actFrom;

                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 获取回收站文件列表
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool GetRecycleFileList(ACTION_FROM actFrom = ACTION_FROM.FROM_DEFAULT)
        {
            // Tagged with CmdType.RECYCLE, whereas RecyFileClear and RecoverFile use CmdType.FILE.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "recycle_get_list");
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.RECYCLE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_RECYCLE_LIST;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = actFrom;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="nID">传输线程编号</param>
        /// <param name="task">传输任务</param> 
        /// <returns>临时文件时间戳，失败时为空</returns>
        static public string FileUpLoad(int nID, DorderixTask task)
        {
            // The second stamp is made before the login check, so a logged-out call still returns
            // a non-empty stamp even though nothing is started. When FileUpLoadRequest refuses the
            // task the result is empty; otherwise transfer thread nID is started.
            string strTimeStamp = RequestManager.GetTimeStamp();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                if (!ThreadManager.FileUpLoadRequest(nID, task))
                {
                    strTimeStamp = "";
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输为false", false, "business");
                }
                else
                {
                    ThreadManager.StartThread(nID);
                }
            }

            return strTimeStamp;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="nID">传输线程编号</param>
        /// <param name="task">传输任务</param>
        /// <returns>临时文件时间戳，失败时为空</returns>
        static public string FileDownLoad(int nID, DorderixTask task)
        {
            // Goes through ThreadManager.FileUpLoadRequest like FileUpLoad and then starts thread
            // nID; unlike FileUpLoad it does not log a refusal.
            string strTimeStamp = RequestManager.GetTimeStamp();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                if (!ThreadManager.FileUpLoadRequest(nID, task))
                {
                    strTimeStamp = "";
                }
                else
                {
                    ThreadManager.StartThread(nID);
                }
            }

            return strTimeStamp;
        }

        /// <summary>
        /// 新建文件夹
        /// </summary>
        /// <param name="strPath">创建目录路径 按服务器格式传输</param>
        /// <returns>指令执行是否成功</returns>
        static public bool CreateDirectory(string strPath)
        {
            // Appends a localised default folder name, the newMsf and folderMsf resources joined,
            // to strPath with %2f. Sent as a POST with the path in the URL and an empty body.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());

                strPath = strPath + "%2f" + LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf");
                url.urlparams.AddParam("action", "mkdir");
                url.urlparams.AddParam("path", strPath);

                Cmd.nMethod = ReqType.POST;

                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.MKDIR;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 删除文件和文件夹
        /// </summary>
        /// <param name="strPath">要删除的文件路径</param>
        /// <param name="from">删除来源</param>
        /// <param name="deletetype">删除类型 1首页 2回收站 3临时删除</param>
        /// <returns>指令执行是否成功</returns>
        static public bool DeleteDirFile(string strPath, ACTION_FROM from = ACTION_FROM.FROM_DEFAULT, int deletetype = 1)
        {
            // deletetype goes out verbatim as the recycle parameter, e.g. 2 becomes recycle=2.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();
            
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "delete");
                url.urlparams.AddParam("path", strPath);
                url.urlparams.AddParam("recycle", deletetype.ToString());

                Cmd.nMethod = ReqType.GET;
                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.DELETE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 清空回收站
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool RecyFileClear(ACTION_FROM from = ACTION_FROM.FROM_DEFAULT)
        {
            // Clears the recycle bin in one request, tagged File_Clear under CmdType.FILE.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "recycle_clear");
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.File_Clear;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        ///  从回收站恢复文件
        /// </summary>
        /// <param name="strPath">要恢复的文件路径</param>
        /// <returns>指令执行是否成功</returns>
        static public bool RecoverFile(string strPath, ACTION_FROM from = ACTION_FROM.FROM_DEFAULT)
        {
            // The path is sent under recyclepath rather than path.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "file_recovery");
                url.urlparams.AddParam("recyclepath", strPath);
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.FILE_RECOVERY;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.actionFrom = from;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 获取文件信息
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns>指令执行是否成功</returns>
        static public bool GetDirFileInfo(string strPath)
        {
            // Reads one item's info by full path; the path is used as given.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_info");
                url.urlparams.AddParam("path", strPath);
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_INFO;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }
        /// <summary>
        /// 文件或文件夹重命名
        /// </summary>
        /// <param name="strOldFileName">旧名称</param>
        /// <param name="strNewFileName">新名称</param>
        /// <returns>指令执行是否成功</returns>
        static public bool DirFileRename(string strOldFileName, string strNewFileName, ACTION_FROM from = ACTION_FROM.FROM_DEFAULT)
        {
            // Names already containing lowercase %2f are treated as full paths; bare names are
            // placed under the current path, e.g. a.txt in %2fdata becomes %2fdata%2fa.txt. The
            // check is case-sensitive, so %2F does not count. strExParam keeps the old name
            // exactly as passed, not the expanded path.
            string strRenameOld = "";
            string strRenameNew = "";
            if (strOldFileName.Contains("%2f"))
            {
                strRenameOld = strOldFileName;
            }
            else
            {
                strRenameOld = DataInfoManager.GetCurrentPath() + "%2f" + strOldFileName;
            }

            if (strNewFileName.Contains("%2f"))
            {
                strRenameNew = strNewFileName;
            }
            else
            {
                strRenameNew = DataInfoManager.GetCurrentPath() + "%2f" + strNewFileName;
            }

            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "rename");
                url.urlparams.AddParam("old_name", strRenameOld);
                url.urlparams.AddParam("new_name", strRenameNew);

                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.RENAME;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.strExParam = strOldFileName;
                Cmd.actionFrom = from;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// Device文件夹拖拽至共享空间时移动文件夹接口
        /// </summary>
        /// <param name="strFromFileName">源路径</param>
        /// <param name="strToFileName">目标路径</param>
        /// <returns>指令执行是否成功</returns>
        static public bool DirFilemove(string strFromFileName, string strToFileName)
        {
            // Both paths go out as given; strExParam joins them with a pipe, e.g. %2fa|%2fb, so
            // the pair can be split apart again.
            string strFrom = strFromFileName;
            string strTo = strToFileName;
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "move");
                url.urlparams.AddParam("from", strFrom);
                url.urlparams.AddParam("to", strTo);
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.MOVE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                Cmd.strExParam = strFromFileName + "|" + strToFileName;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 文件或文件夹拷贝
        /// </summary>
        /// <param name="strFromFileName">源路径</param>
        /// <param name="strToFileName">目标路径</param>
        /// <returns>指令执行是否成功</returns>
        static public bool DirFileCopy(string strFromFileName, string strToFileName)
        {
            // Copies an item from the current directory into a folder under the same directory,
            // keeping its name: from a and to d under %2fx give from %2fx%2fa and to %2fx%2fd%2fa.
            string strFrom = DataInfoManager.GetCurrentPath() + "%2f" + strFromFileName;
            string strTo = DataInfoManager.GetCurrentPath() + "%2f" + strToFileName + "%2f" + strFromFileName;

            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "copy");
                url.urlparams.AddParam("from", strFrom);
                url.urlparams.AddParam("to", strTo);

                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(0);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.COPY;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        /// <summary>
        /// 自动备份
        /// </summary>
        /// <returns>指令执行是否成功</returns>
        static public bool GetAutoBackupPath()
        {
            // Both uuid and dir_name are the Windows user name plus -PC, e.g. user1-PC, so two
            // machines with the same user name send the same value.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_backup_upload_path");
                url.urlparams.AddParam("uuid", Environment.UserName + "-PC");
                url.urlparams.AddParam("dir_name", Environment.UserName + "-PC");
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.FILE;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.GET_BACKUP_UPLOAD_PATH;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }


        /// <summary>
        /// 构造心跳请求
        /// </summary>
        static public STR_URL MakeHeartBeatUrl()
        {
            // Builds the heartbeat URL without a login check; the token is read from
            // DataInfoManager at build time, so a URL built before a re-login carries the old
            // token.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();

            url.strFile = "event";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_heartbeat");
            return url;
        }
        /// <summary>
        /// 获取系统磁盘状态
        /// </summary>
        /// <returns>命令请求</returns>
        static public STR_URL MakeGetSysInfoUrl()
        {
            // System-info URL for direct sending; sendbackin_Innet sends it through m_Request.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();

            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_sys_info");
            return url;
        }

        /// <summary>
        /// QR-code info URL, with the same build-time token pattern as the builders around it.
        /// </summary>
        static public STR_URL MakeQRcodeInfoUrl()
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();

            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_qrcode_info");
            return url;
        }

        /// <summary>
        /// Ethernet info URL; like the other Make...Url helpers it performs no login check.
        /// </summary>
        static public STR_URL MakeEthIp()
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();

            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_eth_info");
            return url;
        }
        /// <summary>
        /// Capability info URL built the same way as the other config queries.
        /// </summary>
        static public STR_URL MakeDeviceCapInfoUrl()
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();

            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_cap_info");
            return url;
        }

        /// <summary>
        /// File info URL for an already encoded full path.
        /// </summary>
        static public STR_URL MakeGetFileInfoUrl(string strPath)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();
            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_info");
            url.urlparams.AddParam("path", strPath);
            return url;
        }
        /// <summary>
        /// Fills strTimeStamp only when it is null; an empty string is kept and sent as an empty
        /// temp_suffix. Because the variable is passed by ref, the caller keeps the generated stamp
        /// and can pass it again to reuse the same suffix. append is yes, enable_md5 no, mode 1.
        /// </summary>
        static public STR_URL MakeUpLoadUrl(string strPathDest, ref string strTimeStamp, string strMTime)
        {
            if (strTimeStamp == null)
            {
                strTimeStamp = RequestManager.GetTimeStamp();
            }

            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "upload");
            url.urlparams.AddParam("path", strPathDest);
            url.urlparams.AddParam("append", "yes");
            url.urlparams.AddParam("mtime", strMTime);
            url.urlparams.AddParam("enable_md5", "no");
            url.urlparams.AddParam("temp_suffix", strTimeStamp);
            url.urlparams.AddParam("mode", "1");

            return url;
        }

        /// <summary>
        /// Splits on %2f case-insensitively, replaces every % in each segment with %25 and rejoins
        /// with lowercase %2f. Example: %2Fa%b splits into an empty first segment and a%b, giving
        /// %2fa%25b. Null or empty input and any exception give an empty string.
        /// </summary>
        static public string translation(string source)
        {
            try
            {
                if (!string.IsNullOrEmpty(source))
                {
                    string result = "";
                    string[] arr = System.Text.RegularExpressions.Regex.Split(source, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (arr.Length > 0)
                    {
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (arr[i] != "")
                            {
                                // Every % is replaced, including one already escaped, so running
                                // this twice turns %25 into %2525; translation1 avoids that.
                                arr[i] = arr[i].Replace("%", "%25");
                            }

                        }

                        for (int n = 0; n < arr.Length; n++)
                        {
                            if (n < arr.Length - 1)
                            {
                                result = result + arr[n] + "%2f";
                            }
                            else
                            {
                                result += arr[n];
                            }
                        }
                        return result;
                    }
                    return source;

                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Same as translation, except that a segment already containing %25 is left whole.
        /// Example: a%b becomes a%25b, and a%25b stays a%25b; a mixed segment such as a%25b%c is
        /// also left untouched.
        /// </summary>
        static public string translation1(string source)
        {
            try
            {
                if (!string.IsNullOrEmpty(source))
                {
                    string result = "";
                    string[] arr = System.Text.RegularExpressions.Regex.Split(source, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (arr.Length > 0)
                    {
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (arr[i] != "")
                            {
                                if (!arr[i].Contains("%25"))
                                {
                                    arr[i] = arr[i].Replace("%", "%25");
                                }
                            }

                        }

                        for (int n = 0; n < arr.Length; n++)
                        {
                            if (n < arr.Length - 1)
                            {
                                result = result + arr[n] + "%2f";
                            }
                            else
                            {
                                result += arr[n];
                            }
                        }
                        return result;
                    }

                    return source;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// nOffset goes out as decimal text in the offset parameter, e.g. 1048576.
        /// </summary>
        static public STR_URL MakeDownLoadUrl(string strPath, long nOffset)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "download");
            url.urlparams.AddParam("path", strPath);
            url.urlparams.AddParam("offset", nOffset.ToString());

            return url;
        }
        /// <summary>
        /// Download URL without an offset; otherwise the same as MakeDownLoadUrl.
        /// </summary>
        static public STR_URL MakeDownLoadVideoUrl(string strPath)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "download");
            url.urlparams.AddParam("path", strPath);

            return url;
        }
        /// <summary>
        /// Returns through m_token the exact token placed in the URL, so the caller holds the same
        /// value even if DataInfoManager's token changes afterwards.
        /// </summary>
        static public STR_URL MakeDownLoadVideoUrl1(string strPath, ref string m_token)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            m_token = DataInfoManager.GetMD5Code();
            url.urlparams.AddParam("access_token", m_token);
            url.urlparams.AddParam("action", "download");
            url.urlparams.AddParam("path", strPath);

            return url;
        }

        /// <summary>
        /// 构造列出目录命令
        /// </summary>
        /// <param name="strPath">要列出的路径</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeGetFileListUrl(string strPath)
        {
            // When not logged in, the cleared STR_URL comes back with no strFile or parameters
            // set.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "file";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_list");
                url.urlparams.AddParam("path", strPath);
                url.urlparams.AddParam("append", "no");
            }

            return url;
        }
        /// <summary>
        /// 构造创建文件夹指令
        /// </summary>
        /// <param name="strDir">目录名</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeCreateDirUrl(string strDir)
        {
            // Mkdir URL for a full encoded path, without the default folder name that
            // CreateDirectory appends.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            WorkCmd Cmd = new WorkCmd();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "mkdir");
            url.urlparams.AddParam("path", strDir);

            return url;
        }

        /// <summary>
        /// count_dir URL for a full encoded path.
        /// </summary>
        static public STR_URL MakeGetDirInfoUrl(string strDir)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            WorkCmd Cmd = new WorkCmd();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "count_dir");
            url.urlparams.AddParam("path", strDir);

            return url;
        }

        static public STR_URL MakeAutoBackupUrl(string strDir)
        {
            // Despite its name, this builds the same count_dir request as MakeGetDirInfoUrl.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            WorkCmd Cmd = new WorkCmd();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code()); ;
            url.urlparams.AddParam("action", "count_dir");
            url.urlparams.AddParam("path", strDir);

            return url;
        }

        static public STR_URL MakeRenameFileUrl(string strOldFileName, string strNewFileName)
        {
            // Follows DirFileRename's path rule, but a bare new name also has % escaped to %25,
            // e.g. 50% under %2fx becomes %2fx%2f50%25. Full paths and the old name are used
            // unchanged.
            string strOld = "";
            string strNew = "";

            if (strOldFileName.Contains("%2f"))
            {
                strOld = strOldFileName;
            }
            else
            {
                strOld = DataInfoManager.GetCurrentPath() + "%2f" + strOldFileName;
            }

            if (strNewFileName.Contains("%2f"))
            {
                strNew = strNewFileName;
            }
            else
            {
                strNew = DataInfoManager.GetCurrentPath() + "%2f" + strNewFileName.Replace("%", "%25");
            }
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "rename");
            url.urlparams.AddParam("old_name", strOld);
            url.urlparams.AddParam("new_name", strNew);
            return url;
        }
        static public STR_URL MakeDeleteFileUrl(string strPath)
        {
            // Delete URL without a recycle parameter, unlike MakeMyspaceFileDelTaskUrl.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            WorkCmd Cmd = new WorkCmd();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "delete");
            url.urlparams.AddParam("path", strPath);
            return url;
        }

        /// <summary>
        /// 获取图片缩略图
        /// </summary>
        /// <param name="strPath">图片路径</param>
        /// <returns>请求命令格式</returns>
        static public STR_URL MakePicThumbnailUrl(string strPath,string qulity)
        {
            // quality is passed through as text, ahead of the path.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_thumbnail");
            url.urlparams.AddParam("quality", qulity);
            url.urlparams.AddParam("path", strPath);
            return url;
        }

        /// <summary>
        /// 上传图片缩略图
        /// </summary>
        /// <param name="strPath">图片路径</param>
        /// <param name="quality">缩略图质量</param>
        /// <returns>请求命令格式</returns>
        static public STR_URL MakeUploadPicThumbnailUrl(string strPath, int quality)
        {
            // The integer quality is converted to decimal text for the URL.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "upload_thumbnail");
            url.urlparams.AddParam("quality", quality.ToString());
            url.urlparams.AddParam("path",strPath);
            return url;
        }
        /// <summary>
        /// 获取视频帧
        /// </summary>
        /// <param name="strPath">视频保存路径</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeVideoThumbnailUrl(string strPath)
        {
            // Requests a video frame through moviethumb_download for the given path.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "moviethumb_download");
            url.urlparams.AddParam("path", strPath);
            return url;
        }

        /// <summary>
        /// 文件或文件夹移动拷贝指令
        /// </summary>
        static public STR_URL MakeDirFileMoveCopyUrl(string strFromPath, string strToPath, bool bMove = true)
        {
            // One builder for both actions: bMove chooses move, otherwise copy, with from and to
            // used as given.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            if (bMove)
            {
                url.urlparams.AddParam("action", "move");
            }
            else
            {
                url.urlparams.AddParam("action", "copy");
            }

            url.urlparams.AddParam("from", strFromPath);
            url.urlparams.AddParam("to", strToPath);
            return url;
        }
        // 多任务上传
        static public STR_URL MakeTaskUrl()
        {
            // Only the action and token go into the URL; the task list itself is supplied by the
            // caller.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "task";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "add_multi_task");
            return url;
        }

        /// <summary>
        /// 文件回收站
        /// </summary>
        /// <param name="path">文件名</param>
        /// <returns>文件构造指令</returns>
        static public STR_URL MakeFileRecoveryTaskUrl(string path)
        {
            // URL form of RecoverFile, again using the recyclepath key.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "file_recovery");
            url.urlparams.AddParam("recyclepath", path);
            return url;
        }
        /// <summary>
        ///  彻底删除
        /// </summary>
        /// <param name="path">文件名</param>
        /// <returns>文件构造指令</returns>
        static public STR_URL MakeFileRecoveryDelTaskUrl(string path)
        {
            // Permanent delete from the recycle bin, also keyed by recyclepath.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "recycle_file_delete");
            url.urlparams.AddParam("recyclepath", path);
            return url;
        }

        /// <summary>
        ///  删除
        /// </summary>
        /// <param name="path">文件名</param>
        /// <returns>文件构造指令</returns>
        static public STR_URL MakeMyspaceFileDelTaskUrl(string path)
        {
            // The recycle flag depends on the third segment of the path split on %2f: for
            // %2fmnt%2fusb1%2fa.txt the segments are empty, mnt, usb1 and a.txt, so arr[2] is usb1
            // and recycle is 0. A third segment containing sd also gives 0, as does
            // Getversionwith1_28 returning false; otherwise recycle is 1. Paths with fewer than
            // three segments throw IndexOutOfRangeException, and a null path adds no recycle
            // parameter.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "delete");
            url.urlparams.AddParam("path", path);
            if (path!=null)
            {
                string[] arr = System.Text.RegularExpressions.Regex.Split(path, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (arr[2].Contains("usb"))
                {
                    url.urlparams.AddParam("recycle", "0");
                }
                else if (arr[2].Contains("sd") )
                {
                    url.urlparams.AddParam("recycle", "0");
                }
                else if (DataInfoManager.Getversionwith1_28() == false)
                {
                    url.urlparams.AddParam("recycle", "0");
                }
                else
                {
                    url.urlparams.AddParam("recycle", "1");
                }
            }
            
            return url;
        }

        /// <summary>
        /// 构造多任务查询进度命令
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeTaskProcessUrl(int nTaskID)
        {
            // The task id is sent as decimal text under task_id.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "task";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_task_process");
            url.urlparams.AddParam("task_id", nTaskID.ToString());
            return url;
        }
        /// <summary>
        /// 构造获取多任务信息命令
        /// </summary>
        /// <param name="nCount">完成任务的数量</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeMultiTaskProcessUrl(int nCount)
        {
            // done_count tells the device how many finished tasks the caller already has.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "task";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_multi_task_list");
            url.urlparams.AddParam("done_count", nCount.ToString());
            return url;
        }
        /// <summary>
        /// 检查设备繁忙状态
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeTaskStatusUrl(string nTaskID)
        {
            // The id is already a string and is sent under atid.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "task";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_task_status");
            url.urlparams.AddParam("atid", nTaskID.ToString());
            return url;
        }

        /// <summary>
        /// 统计目录信息
        /// </summary>
        /// <param name="strDirectory">目录路径</param>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeDirCountUrl(string strDirectory)
        {
            // count_dir URL for the given directory, used as given.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "count_dir");
            string dir = strDirectory;
            url.urlparams.AddParam("path", dir);
            return url;
        }
        /// <summary>
        /// 构造磁盘格式化指令
        /// </summary>
        /// <param name="strDiskUUID">指定磁盘唯一标识符(磁盘UUID)</param>
        /// <returns>请求命令是否构造成功</returns>
        static public STR_URL MakeFormatDiskUrl(string strDiskUUID)
        {
            // Sends disk_uuid; when logged out, the cleared URL is returned unfilled.
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "format");
                url.urlparams.AddParam("disk_uuid", strDiskUUID);
            }

            return url;
        }
        /// <summary>
        /// 构造磁盘格式化指令
        /// </summary>
        /// <param name="strDiskType">指定磁盘类型</param>
        /// <returns>请求命令是否构造成功</returns>
        static public STR_URL MakeFormatDiskUrl1(string strDiskType)
        {
            // Sends disk_type instead of a UUID, with the same login gate as MakeFormatDiskUrl.
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "format");
                url.urlparams.AddParam("disk_type", strDiskType);
            }

            return url;
        }
        /// <summary>
        /// Compares the version on a web page with this application's version. Returns the newer
        /// five-character version text, old when the page version is not newer, empty when no V
        /// appears in the version line, or exception for an empty page, no paragraphs, no marker
        /// line or any error.
        /// </summary>
        static public string CheckVersion()
        {

            string result = "";
            try
            {
                string content = "";
                string urlstr = "https://www.vendor.example/cn/download_more_1768.html";
                string localversion = "";
                Version version = new Version(System.Windows.Forms.Application.ProductVersion);
                localversion = version.ToString();
                localversion=localversion.Substring(0,5);
                // The page is fetched twice and only the second content is kept; an empty read on
                // either pass returns exception at once.
                for (int n = 0; n < 2; n++)
                {
                    System.Net.WebClient WebClient = new System.Net.WebClient();
                    WebClient.BaseAddress = "http://ask.39.net/question/13741515.html";
                    // The Accept and User-Agent headers make the request look like a desktop
                    // browser request.
                    WebClient.Headers.Add("Accept", "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*");
                    WebClient.Headers.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)");
                    Stream Stream;
                    // OpenRead is given an absolute address, which takes precedence over
                    // BaseAddress.
                    Stream = WebClient.OpenRead(urlstr);
                    System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                    // 获取返回流
                    StreamReader readStream = new StreamReader(Stream, encoding);
                    content = readStream.ReadToEnd();
                    if (string.IsNullOrEmpty(content))
                    {
                        result = "exception";
                        return result;
                    }
                    readStream.Close();
                    Stream.Close();
                }


                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(content);
                // HtmlAgilityPack returns null, not an empty collection, when no p element exists.
                var nodes = doc.DocumentNode.SelectNodes("//p");
                if (null == nodes)
                {
                    result = "exception";
                    return result;
                }
                string vercontent = "";
                foreach (var item in nodes)
                {
                    // The first paragraph containing the marker text 软件版本 supplies the version
                    // line.
                    if (item.InnerText.Contains("软件版本"))
                    {
                        vercontent = item.InnerText;
                        break;
                    }
                }

                //处理文本
                if (!string.IsNullOrEmpty(vercontent))
                {
                    // Finds the first uppercase V; the five characters after it are taken as the
                    // version.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("V");
                    System.Text.RegularExpressions.Match match = reg.Match(vercontent);
                    if (match.Success)
                    {
                        // Example: V1.2.3 gives 1.2.3 and 123; local 1.2.0 gives 120, so 123 is
                        // greater and 1.2.3 is returned. Comparing digit strings this way assumes
                        // single-digit parts; fewer than five characters after V throws and is
                        // reported as exception.
                        result = vercontent.Substring(match.Index + 1, 5);
                        int newversion = int.Parse(result.Replace(".", ""));
                        int currentversion = int.Parse(localversion.Replace(".", ""));
                        // Equal or lower versions return old; a higher one keeps the
                        // five-character version text as the result.
                        if (newversion <= currentversion)
                        {
                            result = "old";
                        }
                    }
                }
                else
                {
                    result = "exception";
                }

            }
            catch (Exception e)
            {
                // Network and parse errors alike are logged and reported as exception.
                result = "exception";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "CheckVersion(): " + e.Message, false, "business");
            }
            return result;
        }

        /// <summary>
        /// 服务器接口 发送日志的
        /// </summary>
        /// <param name="MSG">报文</param>
        static public bool SendServerLog(UploadParameterType MSG)
        {
            // Points the upload at the /log/upload path on ServerMsg.SERVER and queues it with
            // AddServeceRequest; the result is that call's return value.
            bool bRet = false;
            MSG.Url = "https://" + ServerMsg.SERVER + "/log/upload";
            bRet = ThreadManager.AddServeceRequest(MSG);
            return bRet;
        }

        /// <summary>
        /// 请求日志上传地址
        /// </summary>
        /// <param name="MSG">请求报文</param>
        /// <param name="IP">返回的服务器地址</param>
        /// <param name="port">返回的端口</param>
        /// <returns>是否获取成功</returns>
        static public bool GetServerinfo(RequestManager.BaseoneMsg MSG, ref string IP, ref string port)
        {
            // Posts the BaseoneMsg GetParam JSON synchronously and extracts proxyServerHost and
            // proxyPort from the reply. Returns false on any exception or when the reply lacks a
            // code or either key.
            bool bRet = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetParam();
            Stream newStream;
            byte[] buf = new byte[1024];
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                // ContentLength must be set before GetRequestStream is called; Timeout is in
                // milliseconds.
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                // HttpUtility.HttpRequest reads the reply as text after the body has been written
                // to the request stream.
                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);

                // Any non-empty code is accepted; its value is not compared.
                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    if (HttpResult.Contains("proxyServerHost") && HttpResult.Contains("proxyPort"))
                    {
                        // Takes the text between the first { and the first } after data, so only a
                        // flat object is read. Example: data
                        // {"proxyServerHost":"host1","proxyPort":8080} is split on commas into two
                        // pieces, then each piece on its colon.
                        int n = HttpResult.IndexOf("data");
                        int d1 = HttpResult.IndexOf("{", n);
                        int d2 = HttpResult.IndexOf("}", n);
                        string data = HttpResult.Substring(d1, d2 - d1).Replace("{", "").Replace("}", "");

                        string[] datarr = data.Split(',');
                        for (int i = 0; i < datarr.Length; i++)
                        {
                            if (datarr[i].Contains("proxyServerHost"))
                            {
                                // Only a piece that splits into exactly two parts is used, so a
                                // value that itself contains a colon is skipped; quotes are
                                // stripped from the host.
                                string[] arr = datarr[i].Split(':');
                                if (arr.Length == 2)
                                {
                                    IP = arr[1].Replace("\"", "");
                                }
                                break;
                            }
                        }

                        for (int i = 0; i < datarr.Length; i++)
                        {
                            if (datarr[i].Contains("proxyPort"))
                            {
                                string[] arr = datarr[i].Split(':');
                                if (arr.Length == 2)
                                {
                                    // The port is taken as is, without the quote stripping applied
                                    // to the host; GetServerInfo parses it with int.Parse.
                                    port = arr[1];
                                }
                                break;
                            }
                        }
                        // Set once both keys appear anywhere in the reply, even if neither pair
                        // inside data yielded a value.
                        bRet = true;
                    }
                }
            }
            catch (Exception)
            {
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 发送微信统计信息
        /// </summary>
        static public bool Sendhabitinfo(RequestManager.BaseoneMsg MSG, string logintimes, string spactimes)
        {
            // Posts the usage counts and succeeds only when the code parses to 200; a non-numeric
            // code throws in int.Parse and is reported as false.
            bool bRet = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GethabitParam(logintimes, spactimes);
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;

                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送微信统计信息回复" + HttpResult, false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    int result = int.Parse(strResult);
                    if (result == 200)
                    {
                        bRet = true;
                    }
                }
            }
            catch (Exception)
            {
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 发送回连检测统计
        /// </summary>
        static public bool Sendtotalinfo(RequestManager.BaseoneMsg MSG, string[] arr, string[] failarr, string respontime)
        {
            // GettotalParam runs before the try, so its index errors reach the caller; otherwise
            // success requires code 200.
            bool bRet = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GettotalParam(arr, failarr, respontime);
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                HttpWebResponse httpResponse = null;

                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    int result = int.Parse(strResult);
                    if (result == 200)
                    {
                        bRet = true;
                    }
                }
            }
            catch (Exception)
            {
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 请求服务器设备所在区域
        /// </summary>
        static public bool Getlocalinfo(RequestManager.BaseoneMsg MSG, ref int pos)
        {
            // Posts the empty-body query and reads isInternal from the data object into pos, e.g.
            // "isInternal":1 gives 1; quotes are removed before int.Parse.
            bool bRet = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetLocalParam();
            Stream newStream;
            byte[] buf = new byte[1024];
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                HttpWebResponse httpResponse = null;

                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取设备所在区域", false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    if (HttpResult.Contains("isInternal"))
                    {
                        int n = HttpResult.IndexOf("data");
                        int d1 = HttpResult.IndexOf("{", n);
                        int d2 = HttpResult.IndexOf("}", n);
                        string data = HttpResult.Substring(d1, d2 - d1).Replace("{", "").Replace("}", "");

                        string[] datarr = data.Split(',');
                        for (int i = 0; i < datarr.Length; i++)
                        {
                            if (datarr[i].Contains("isInternal"))
                            {
                                string[] arr = datarr[i].Split(':');
                                if (arr.Length == 2)
                                {
                                    string isInt = arr[1].Replace("\"", "");
                                    pos = int.Parse(isInt);
                                    break;
                                }

                            }
                        }
                        // True whenever the reply contains isInternal, even if no pair parsed; pos
                        // then keeps its incoming value.
                        bRet = true;
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 发生错误后发送错误信息本地日志到服务器
        /// </summary>
        /// <param name="errcod">错误码</param>
        /// <param name="errmsg">错误描述</param>
        /// <param name="filepath">本地日志地址</param>
        /// <param name="filestream">日志流</param>
        static public void SendMSGTOServer(string contact, string logtype, string Systemmodel, int errcod, string errmsg, bool sendtodevice, string filepath = null, Stream filestream = null)
        {
            // Builds, signs and queues one log upload, optionally with a file, and can also ask
            // the device to upload its own log. Every exception is logged here and nothing is
            // thrown to the caller.
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;//合而为一msgID，摘要id过长不符合规范要求    
                ExceptionMsg exceptmsg = new ExceptionMsg();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "MSGID=" + msgid, false, "business");
                // Init runs after construction and before the setters; the struct is a local
                // variable, so each setter changes the same copy that is signed below.
                exceptmsg.Init();
                exceptmsg.setmsgid(msgid);
                exceptmsg.setContact(contact);
                exceptmsg.setlogtype(logtype);
                exceptmsg.setsystemmodel(Systemmodel);
                exceptmsg.seterrorcode(errcod);
                exceptmsg.seterrmsg(errmsg);
                // Signs last: msgId becomes its 32-character digest, checkId the same, and
                // accessToken covers that digest, so GetuploadParam below carries the hashed
                // values.
                exceptmsg.MakeMD5Code();
                // The new object is immediately replaced by the one GetuploadParam returns.
                UploadParameterType param = new UploadParameterType();
                param = exceptmsg.GetuploadParam();
                // The log is attached only when both path and stream are supplied. The stream is
                // rewound to 0, so a non-seekable stream throws here, the error is logged and
                // nothing is sent.
                if (!string.IsNullOrEmpty(filepath)&&filestream!=null)
                {
                    param.FileNameValue=filepath;
                    param.UploadStream = filestream;
                    param.UploadStream.Position = 0;
                }
                SendServerLog(param);
                // The device request carries the same checkId as the server upload, so both
                // uploads share one identifier.
                if (sendtodevice)
                {
                    if (exceptmsg.getcheckid() != "")
                    {
                        MakeSendLogDeviceUrl(exceptmsg.getcheckid());
                    }              
                } 
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }

        /// <summary>
        ///  向服务器请求代理地址和端口
        /// </summary>
        /// <param name="msgtype">消息类型</param>
        /// <param name="IP">返回的地址</param>
        /// <param name="port">返回的端口</param>
        static public bool GetServerInfo(int msgtype, ref string IP, ref int port)
        {
            // Signs with the device serial as msgId; an empty DEVICESN leaves msgId empty, so
            // MakeMD5Code skips the token and the request goes out with an empty accessToken.
            bool bRet = false;
            try
            {
                string serialno = "";
                if (!string.IsNullOrEmpty(ServerMsg.DEVICESN))
                {
                    serialno = ServerMsg.DEVICESN;
                }
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(serialno);
                msg.setMSGType(msgtype);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                string IP1 = "";
                string port1 = "";
                bRet = RequestManager.GetServerinfo(msg, ref IP1, ref port1);
                if (bRet)
                {
                    IP = IP1;
                    // IP is updated before the port is parsed; if int.Parse throws, the catch
                    // keeps bRet true while port keeps its old value.
                    port = int.Parse(port1);
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// 统计数据发到服务器
        /// </summary>
        static public bool SendhabitinfoMsg(int msgtype, string logintimes, string spactimes)
        {
            // Stamps msgId with the millisecond time and the MAC, signs it and, on success, calls
            // UpdateHabit_Date.
            string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
            RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
            msg.Init();
            msg.setmsgid(msgid);
            msg.setMSGType(msgtype);
            // =================== 摘要，发送前才做计算 ====================
            msg.MakeMD5Code();
            //发送数据              
            bool bRet = RequestManager.Sendhabitinfo(msg, logintimes, spactimes);
            if (bRet)
            {
                DataInfoManager.UpdateHabit_Date();
            }
            return bRet;
        }

        /// <summary>
        /// 发送统计信息
        /// </summary>
        static public bool SendtotalinfoMsg(int msgtype, string[] arr, string[] failarr, string respontime)
        {
            // Same signing sequence as SendhabitinfoMsg; nothing is recorded on success.
            string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
            RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
            msg.Init();
            msg.setmsgid(msgid);
            msg.setMSGType(msgtype);
            // =================== 摘要，发送前才做计算 ====================
            msg.MakeMD5Code();
            //发送数据
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "打包登录统计数据msgid" + msgid, false, "business");
            bool bRet = RequestManager.Sendtotalinfo(msg, arr, failarr, respontime);
            return bRet;
        }

        /// <summary>
        /// 获取设备所在区域
        /// </summary>
        static public bool GetDeviceLocal()
        {
            // Uses message type 321 with the serial as msgId and stores the returned pos in
            // DataInfoManager.Device_Area only on success.
            bool bRet = false;
            try
            {
                string msgid = ServerMsg.DEVICESN;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(321);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                int pos = 0;

                bRet = RequestManager.Getlocalinfo(msg, ref pos);

                if (bRet)
                {
                    DataInfoManager.Device_Area = pos;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return bRet;

        }

        /// <summary>
        /// 通知设备去上传日志
        /// </summary>
        static public STR_URL MakeSendLogUrl(string checkid)
        {
            // URL form of the device log request; MakeSendLogDeviceUrl queues the same action.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_yunlog");
            url.urlparams.AddParam("checkid", checkid);
            return url;
        }

        /// <summary>
        /// 构造通知设备上传日志url
        /// </summary>
        static public bool MakeSendLogDeviceUrl(string checkid)
        {
            // Queues get_yunlog with the given checkid, tagged with the DISK_MANAGE action like
            // DiskManage; nothing is queued when logged out.
            bool bRet = false;
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                url.strFile = "config";
                url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
                url.urlparams.AddParam("action", "get_yunlog");
                url.urlparams.AddParam("checkid", checkid);
                Cmd.nMethod = ReqType.GET;

                Cmd.strParam = url.GetUrl(1);
                Cmd.strBody = "";
                Cmd.strRet = "";

                Cmd.cmdType = CmdType.CONFIG;
                Cmd.paramType = PARAM_TYPE.ACTION;
                Cmd.actionType = ACTION_TYPE.DISK_MANAGE;
                Cmd.errType = ERR_CODE.OPERATION_FAILED;
                bRet = ThreadManager.AddRequest(Cmd);
            }

            return bRet;
        }

        static public WorkCmd Loginbackin(string strAdminName, string strPasswd)
        {
            // Builds the same login command as Login but returns it instead of queuing it, or null
            // for empty credentials; sendbackin sends it directly.
            if (string.IsNullOrEmpty(strAdminName) || string.IsNullOrEmpty(strPasswd))
            {
                return null;
            }
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear();
            param.Clear();

            url.strFile = "login";
            url.urlparams.AddParam("action", "login");
            {
                // Checks five model substrings where Login checks seven.
                if (DataInfoManager.GetLoginDevice() != null && !string.IsNullOrEmpty(DataInfoManager.GetLoginDevice().m_strDeviceDesc) && (DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H100") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H90") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H101") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H99") || DataInfoManager.GetLoginDevice().m_strDeviceDesc.Contains("H200")))
                {
                    url.urlparams.AddParam("time", WinApi.GetTimeStamp());
                    url.urlparams.AddParam("time_zone", "UTC+8");
                    url.urlparams.AddParam("time_city", "BeiJing");
                }
            }
            param.AddParam("user_name", strAdminName);
            param.AddParam("password", strPasswd.Replace("\\", "\\\\").Replace("\"", "\\\""));

            Cmd.nMethod = ReqType.POST;
            Cmd.strParam = url.GetUrl(1);
            Cmd.strBody = param.getStringBody();
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.LOGIN;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.LOGIN;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;
            return Cmd;
        }
        static public WorkCmd heartGetsysinfo()
        {
            // Builds the get_sys_info command with sendtype 1 and timeout 10000, without a login
            // check, for sendreconncetheart to send directly.
            WorkCmd Cmd = new WorkCmd();
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();
            url.Clear();
            param.Clear();
            url.strFile = "config";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_sys_info");
            Cmd.nMethod = ReqType.GET;

            Cmd.strParam = url.GetUrl(0);
            Cmd.strBody = "";
            Cmd.strRet = "";

            Cmd.cmdType = CmdType.CONFIG;
            Cmd.paramType = PARAM_TYPE.ACTION;
            Cmd.actionType = ACTION_TYPE.GET_SYS_INFO;
            Cmd.errType = ERR_CODE.OPERATION_FAILED;
            Cmd.sendtype = 1;
            Cmd.timeout = 10000;
            return Cmd;
        }
        //断线后request想获取当前是否断线，如果获取不通就设置断线和调用相关功能
        static public int sendbackin(string strAdminName, string strPasswd)
        {
            // Sends the re-login command synchronously. A non-empty reply is parsed into an
            // ERR_CODE whose integer value is returned; an empty reply, or a parse result of -1,
            // calls setexception and sets relogin. An exception is only logged, so -1 returns
            // without those flags.
            int nRet = -1;
            WorkCmd cmd = Loginbackin(strAdminName, strPasswd);
            if (cmd != null)
            {
                try
                {
                    cmd.strRet = WebRequestAPP.HttpUtility.Request("POST", cmd.strParam, cmd.strBody, cmd, null);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重连指令返回: " + cmd.strRet, false, "business");
                    if (!string.IsNullOrEmpty(cmd.strRet))
                    {
                        cmd.errType = (ERR_CODE)ParseManager.ParseLoginInfo(cmd);
                        nRet = (int)cmd.errType;
                    }
                    if (nRet == -1)
                    {
                        WebRequestAPP.HttpUtility.setexception();
                        DataInfoManager.relogin = true;
                    }
                }
                catch (Exception e)
                {

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"WebException Post: " + e.Message, false, "business");
                }
            }

            return nRet;
        }

        /// <summary>
        /// Returns 0 for any non-empty reply to the system-info request; the reply content itself
        /// is not checked.
        /// </summary>
        static public int sendreconncetheart()
        {
            int nRet = -1;
            WorkCmd cmd = heartGetsysinfo();
            if (cmd != null)
            {
                try
                {
                    cmd.strRet = WebRequestAPP.HttpUtility.Request("GET", cmd.strParam, cmd.strBody, cmd, null);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重连心跳指令返回: " + cmd.strRet, false, "business");
                    if (!string.IsNullOrEmpty(cmd.strRet))
                    {
                        nRet = 0;
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Post: " + e.Message, false, "business");
                }
            }
            return nRet;
        }

        /// <summary>
        /// Sends the system-info request synchronously through the shared m_Request with a 3000 ms
        /// timeout. Any non-empty reply updates device info through ParseNewDeviceInfo; a reply
        /// containing -1004 anywhere in its text then sets relogin and returns -1, otherwise 0. No
        /// reply returns -1 without setting relogin.
        /// </summary>
        static public int sendbackin_Innet()
        {
            STR_URL url;
            int nRet = -1; ;
            url = MakeGetSysInfoUrl();

            WebRequestAPP.HttpUtility.RequestMaker(ref m_Request, url.GetUrl(0), false, false);
            m_Request.Method = "GET";
            m_Request.AllowWriteStreamBuffering = false;
            m_Request.Timeout = 3000;

            string result = WebRequestAPP.HttpUtility.HttpRequest(m_Request, null);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"获取设备信息返回="+result, false, "business");
            if (!string.IsNullOrEmpty(result))
            {
                ParseManager.ParseNewDeviceInfo(result);
                if (result.Contains("-1004"))//token失效
                {
                    DataInfoManager.relogin = true;
                    return nRet;
                }
                nRet = 0;
            }
            return nRet;
        }
          //获取磁盘信息线程
        static public void getsysthread()
        {
              // Thread entry point; the result of sendbackin_Innet is discarded.
              sendbackin_Innet();
        }
        /// <summary>
        /// Tests a given token rather than the current one. True only for a non-empty reply
        /// containing -1004; no reply returns false, so an unreachable device reports the token as
        /// valid. ParseNewDeviceInfo runs on any reply, updating device info as a side effect.
        /// </summary>
        static public bool IsTokenInvalid(string Token)
        {
            STR_URL url;
            bool bRet = false;
            url = MakeGetSysInfoUrlToken(Token);

            WebRequestAPP.HttpUtility.RequestMaker(ref m_TokenRequest, url.GetUrl(0), false, false);
            m_TokenRequest.Method = "GET";
            m_TokenRequest.AllowWriteStreamBuffering = false;
            m_TokenRequest.Timeout = 3000;

            string result = WebRequestAPP.HttpUtility.HttpRequest(m_TokenRequest, null);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "判断token是否失效返回" + result, false, "business");
            if (!string.IsNullOrEmpty(result))
            {
                ParseManager.ParseNewDeviceInfo(result);
                if (result.Contains("-1004"))//token失效
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same as MakeGetSysInfoUrl but with the caller's token.
        /// </summary>
        static public STR_URL MakeGetSysInfoUrlToken(string token)
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();
            url.strFile = "config";
            url.urlparams.AddParam("access_token", token);
            url.urlparams.AddParam("action", "get_sys_info");
            return url;
        }
        /// <summary>
        /// 检测网络是否可用
        /// </summary>
        /// <param name="ipStr">ip</param>
        /// <returns>0 可用，-1 不可用</returns>
        static public int Ping(string ipStr)
        {
            // Pings with an empty payload, DontFragment and a 10000 ms timeout. Returns 0 only on
            // IPStatus.Success; an exception, a null reply or any other status returns -1 and sets
            // relogin.
            int ret = -1;
            Ping Pinger = new Ping();
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
            options.DontFragment = true;
            string strData = "";
            byte[] bBuf = System.Text.Encoding.ASCII.GetBytes(strData);
            int iTimeout = 10000;
            PingReply reply = null;
            try
            {
                reply = Pinger.Send(ipStr, iTimeout, bBuf, options);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "### Ping Exception1 : " + e.Message, false, "business");
                DataInfoManager.relogin = true;
            }
            if (reply == null)
            {
                DataInfoManager.relogin = true;
                return ret;
            }
            if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                ret = 0;
            }
            else
            {
                DataInfoManager.relogin = true;
                ret = -1;
            }
            return ret;
        }

        static public void GetNewVersionMsg()
        {
            // Signs a type 104 message and, when Getnewversioninfo succeeds, replaces
            // DataInfoManager.m_NewversionInfo with the result; errors are logged only.
            bool bRet = false;
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(104);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                NewversionInfo newversion = new NewversionInfo();
                bRet = RequestManager.Getnewversioninfo(msg, ref newversion);
                if (bRet)
                {
                    DataInfoManager.m_NewversionInfo = newversion;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }

        /// <summary>
        /// 请求服务器最新版本信息
        /// </summary>
        static public bool Getnewversioninfo(RequestManager.BaseoneMsg MSG, ref NewversionInfo newVersion)
        {
            // Requires code 200, then copies versionCode, versionDesc, firmwareMd5, firmwareUrl
            // and firmwareSize with quotes removed. firmwareSize goes through double.Parse; if
            // that throws, the string fields already set stay on newVersion and false is returned.
            // Version, description and MD5 are written to the updateinfo section, the MD5 under
            // the key file.
            bool bRet = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetVersionParam();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取最新版本发送到服务器指令数据：" + temp, false, "business");
            Stream newStream;
            byte[] buf = new byte[1024];
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;

            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;

                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "最新版本程序版本信息" + HttpResult.ToString(), false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    if (strResult == "200")
                    {
                        newVersion.m_Version = ParseManager.ParseKeyValue("versionCode", HttpResult, false).Replace("\"", "");
                        newVersion.m_versionDesc = ParseManager.ParseKeyValue("versionDesc", HttpResult, false).Replace("\"", "");
                        newVersion.m_MD5 = ParseManager.ParseKeyValue("firmwareMd5", HttpResult, false).Replace("\"", "");
                        newVersion.m_Downurl = ParseManager.ParseKeyValue("firmwareUrl", HttpResult, false).Replace("\"", "");
                        string n = ParseManager.ParseKeyValue("firmwareSize", HttpResult, false).Replace("\"", "");
                        newVersion.firmwareSize = double.Parse(n);

                        DataInfoManager.IniWriteValue("updateinfo", "version", newVersion.m_Version);
                        DataInfoManager.IniWriteValue("updateinfo", "desc", newVersion.m_versionDesc);
                        DataInfoManager.IniWriteValue("updateinfo", "file", newVersion.m_MD5);
                        bRet = true;
                    }
                }
            }
            catch (Exception)
            {
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// 向服务器发送获取验证码的请求
        /// </summary>
        static public string SendVerification(string account, string areaCode)
        {
            // Type 310 request; returns the raw code text from the reply, or empty on failure.
            string result = "";
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(310);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                result = RequestManager.GetSendResult(msg, account, areaCode);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return result;
        }
        /// <summary>
        /// 向服务器发送获取验证码的请求
        /// </summary>
        static public string GetSendResult(RequestManager.BaseoneMsg MSG, string number,string area_code)
        {
            // Returns the reply code as text without interpreting it; empty when there is no code
            // or an exception occurs.
            string bRet = "";
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetSendVerificationParam(number,area_code);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送验证码发送到服务器指令数据：" + temp, false, "business");
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用发送验证码接口返回结果" + HttpResult.ToString(), false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    bRet = strResult;
                }
            }
            catch (Exception)
            {
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 向服务器发送注册并登录的请求
        /// </summary>
        static public shareResultBack SendRegisterlogin(string areacode, string sessionid,string account,string Verifi)
        {
            // Type 311 request; the shareResultBack comes from GetSessionID, or stays default if
            // signing throws.
            shareResultBack result = new shareResultBack();
            string error = "";
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(311);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                result = RequestManager.GetSessionID(msg, areacode, account, Verifi, sessionid);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return result;
        }
        /// <summary>
        /// 向服务器发送获取sessionID的请求
        /// </summary>
        static public shareResultBack GetSessionID(RequestManager.BaseoneMsg MSG, string areacode, string number, string Verifi, string SessionId)
        {
            // Outcomes: code 200 keeps the reply's sessionId, code 300 keeps empty, an empty reply
            // keeps the passed SessionId, and any other code leaves bRet empty and sessionid
            // unset. In every case except an exception, bRet becomes
            // DataInfoManager.shareSessionId and is saved for the current user.
            string bRet = "";
            shareResultBack backsession = new shareResultBack();
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetRegistLoginParam(areacode, number, Verifi, SessionId);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取sessionID发送到服务器指令", false, "business");
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取sessionid返回结果" + HttpResult.ToString(), false, "business");

                if (!string.IsNullOrEmpty(HttpResult))
                {
                    string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        // code is set for any non-empty code, so callers can tell 300 from other
                        // codes.
                        backsession.code = strResult;
                        if (strResult == "200")
                        {
                            string data = ParseManager.ParseKeyValue("data", HttpResult, false);
                            string s = ParseManager.ParseKeyValue("sessionId", HttpResult, true);
                            bRet = s;
                            backsession.sessionid = s;  //返回 sessionid
                        }
                        else if (strResult == "300")
                        {
                            bRet = ""; //返回 ""
                            backsession.sessionid = "";
                        }
                    }
                }
                else
                {
                    backsession.sessionid = SessionId;
                    bRet = SessionId;    //构造的符合规范的sessionID发送
                }
                // Other codes also clear the shared session id, because bRet stays empty.
                DataInfoManager.shareSessionId = bRet;
                DataInfoManager.UpDateSessionId(DataInfoManager.shareSessionId, DataInfoManager.GetCurrentUserName());
            }
            catch (Exception e)
            {
                backsession.sessionid = "";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, e.ToString(), false, "business");
            }
            return backsession;
        }

        /// <summary>
        /// 向服务器发送绑定用户的请求
        /// </summary>
        static public shareResultBack BindDevice(string role, string account, string localAccountId, string seri, string sessionid)
        {
            // Type 340 request built from role, account, account id and serial; only the reply
            // code comes back.
            shareResultBack result = new shareResultBack();
            string error = "";
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(340);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                result = RequestManager.GetBindBack(msg, role, account, localAccountId, seri, sessionid);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return result;
        }
        /// <summary>
        /// 向服务器发送绑定用户的请求
        /// </summary>
        static public shareResultBack GetBindBack(RequestManager.BaseoneMsg MSG, string role, string account, string localAccountid, string seri, string sessionid)
        {
            // Returns only the reply code; link and session fields stay default, and any exception
            // yields a blank code.
            string bRet = "";
            shareResultBack backsession = new shareResultBack();
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetBindDeviceParam(role, account, localAccountid, seri, sessionid);
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取绑定设备的返回结果" + HttpResult.ToString(), false, "business");

                if (!string.IsNullOrEmpty(HttpResult))
                {
                    string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                    if (!string.IsNullOrEmpty(strResult))
                    {
                        backsession.code = strResult;
                    }
                }
            }
            catch (Exception)
            {
            }
            return backsession;
        }


        /// <summary>
        /// 从设备获取共享列表
        /// </summary>
        static public ShareBackData GetShareFileList(string sessionid, ref string code)
        {
            // Type 331 request; code receives the reply code even when no list is returned.
            ShareBackData datalist = null;
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(331);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                datalist = RequestManager.GetShareFileinfo(msg, sessionid, ref code);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return datalist;
        }
        /// <summary>
        /// Fetches the share list from the gateway, merges download counts from the device by
        /// shareId and posts one SHARE and GET_SHARE_LIST message to MessageManager in every
        /// outcome. errCode starts as OPERATION_FAILED and becomes OPERATION_SUCCESS only when
        /// records arrive; otherwise it is the numeric reply code, or OPERATION_NORETURN when no
        /// list and no code came back.
        /// </summary>
        static public void GetSharelistthread()
        {
            MSG msg = new MSG();
            msg.errCode = ERR_CODE.OPERATION_FAILED;
            msg.bFlag = false;
            string code = "";
            ShareBackData datalist = RequestManager.GetShareFileList(DataInfoManager.shareSessionId, ref code);
            if (datalist != null)
            {
                // The download counts come from a separate synchronous device request, made only
                // after the gateway returned a list.
                Dictionary<string, int> downnum = RequestManager.sendGetsharedownNuminfo();
                if (datalist.shareRecordList != null)
                {
                    int count = datalist.shareRecordList.Count;
                    try
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "从设备端获取分享次在次数条数=" + downnum.Count.ToString() + "    从服务器获取分享条数：" + count.ToString(), false, "business");
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                    }
                    for (int i = 0; i < count; i++)
                    {
                        // Every record takes the list-level currentTime, so all share the same
                        // reference time.
                        datalist.shareRecordList[i].currentTime = datalist.currentTime;

                        if (downnum != null && downnum.Count > 0)
                        {
                            // Records missing from downnum keep the downloadNumber they were
                            // deserialised with.
                            if (downnum.ContainsKey(datalist.shareRecordList[i].shareId))
                                datalist.shareRecordList[i].downloadNumber = downnum[datalist.shareRecordList[i].shareId];
                        }
                        DataInfoManager.AddShareFileItem(datalist.shareRecordList[i], ACTION_FROM.FROM_SHARE);
                    }
                    // The shared list is replaced by this list object after each item has been
                    // added through AddShareFileItem.
                    DataInfoManager.m_listShareFile = datalist.shareRecordList;
                    msg.bFlag = true;
                    msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                }
                else
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(code))
                        {
                            // A non-numeric code throws in int.Parse; the empty catch keeps
                            // OPERATION_FAILED.
                            msg.errCode = (ERR_CODE)int.Parse(code);
                        }
                    }
                    catch
                    {

                    }
                }
            }
            else
            {
                try
                {
                    if (!string.IsNullOrEmpty(code))
                    {
                        msg.errCode = (ERR_CODE)int.Parse(code);
                    }else
                    {
                         msg.errCode = ERR_CODE.OPERATION_NORETURN;
                    }
                }
                catch
                {

                }
            }
            msg.cmdType = CmdType.SHARE;
            msg.actionType = ACTION_TYPE.GET_SHARE_LIST;
            msg.from = ACTION_FROM.FROM_SHARE;
            MessageManager.AddMsg(msg);
        }

        /// <summary>
        /// Posts the share-info body and keeps code whenever the reply has one. Only code 200 with
        /// a non-empty data part, read with ParseKeyValue2 using the success key, is deserialised
        /// into ShareBackData; any other reply or an exception returns null.
        /// </summary>
        static public ShareBackData GetShareFileinfo(RequestManager.BaseoneMsg MSG, string sessionid,ref string code)
        {
            ShareBackData datalist = null;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetShareInfoParam(sessionid);
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分享列表的信息" + HttpResult.ToString(), false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);
                string data = ParseManager.ParseKeyValue2("data", "success", HttpResult, true);//获取回复结果集data(可能为空)
                if (!string.IsNullOrEmpty(strResult))
                {
                    if (strResult == "200")
                    {
                        if(!string.IsNullOrEmpty(data))
                        {
                            ShareBackData result = JsonConvert.DeserializeObject<ShareBackData>(data);
                            datalist = result;
                        }             
                    }
                    code = strResult;
                }
            }
            catch (Exception)
            {
                return datalist;
            }

            return datalist;
        }
        /// <summary>
        /// 创建分享
        /// </summary>
        static public shareResultBack GetShareMsg(string file, string sessionid, string filecount, string Firstfile, string ShareIsDir,string shareValidity,string FirstFileName)
        {
            // Type 330 request; on code 200 GetShareBackinfo fills link and linkPassword.
            shareResultBack result = new shareResultBack();
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(330);
                // =================== 摘要，发送前才做计算 ====================
                msg.MakeMD5Code();
                result = RequestManager.GetShareBackinfo(msg, file, sessionid, filecount, Firstfile,ShareIsDir,shareValidity,FirstFileName);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return result;
        }
        /// <summary>
        /// 请求分享的 相关信息
        /// </summary>
        static public shareResultBack GetShareBackinfo(RequestManager.BaseoneMsg MSG,string filelist, string sessionid,string Filecount,string FirstFile,string shareisdir,string shareValidity,string firstFileName)
        {
            // share.code is set for any code; link and linkPassword only for 200.
            shareResultBack share = new shareResultBack();
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetShareParam( filelist, sessionid, Filecount, FirstFile,shareisdir,shareValidity,firstFileName);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送创建分享", false, "business");
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "创建分享返回结果" + HttpResult.ToString(), false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    share.code = strResult;
                    if (strResult == "200")
                    {
                        string link = ParseManager.ParseKeyValue("linkUrl", HttpResult, true);
                        string password = ParseManager.ParseKeyValue("linkPassword", HttpResult, true);
                        share.link = link;
                        share.linkPassword = password;
                    }
                }
            }
            catch (Exception)
            {
                return share;
            }


            return share;
        }
        /// <summary>
        /// 取消分享
        /// </summary>
        static public bool CancelShareMsg(List<string> shareIdList,string sessionid)
        {
            // Type 332 request; true only when the gateway answers code 200.
            bool share = false;
            try
            {
                string msgid = WinApi.GetTimemsecStamp(DateTime.Now) + ServerMsg.MAC;
                RequestManager.BaseoneMsg msg = new RequestManager.BaseoneMsg();
                msg.Init();
                msg.setmsgid(msgid);
                msg.setMSGType(332);
                msg.MakeMD5Code();
                share = RequestManager.CancelShareFile(msg, shareIdList,sessionid);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return share;
        }

        /// <summary>
        /// 发送取消分享请求
        /// </summary>
        static public bool CancelShareFile(RequestManager.BaseoneMsg MSG, List<string> shareIdList, string sessionid)
        {
            bool result = false;
            string url = "https://" + ServerMsg.SERVER + "/gateway/api";
            string temp = MSG.GetCancelShareParam(shareIdList, sessionid);
            Stream newStream;
            byte[] reqPostData = System.Text.Encoding.UTF8.GetBytes(temp);
            HttpWebRequest httpRequest;
            string HttpResult = "";

            try
            {
                httpRequest = WebRequest.Create(url) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentLength = reqPostData.Length;
                httpRequest.Timeout = 10000;
                httpRequest.ContentType = "application/json";
                newStream = httpRequest.GetRequestStream();
                newStream.Write(reqPostData, 0, reqPostData.Length);

                HttpResult = WebRequestAPP.HttpUtility.HttpRequest(httpRequest, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "取消分享返回结果" + HttpResult.ToString(), false, "business");

                string strResult = ParseManager.ParseKeyValue("code", HttpResult, false);//获取回复码
                if (!string.IsNullOrEmpty(strResult))
                {
                    if (strResult == "200")
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                return result;
            }


            return result;
        }

        /// <summary>
        /// Builds look_single_user with the current token.
        /// </summary>
        static public STR_URL MakeGetUserInfoUrl()
        {
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();
            url.strFile = "login";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "look_single_user");
            return url;
        }

        /// <summary>
        /// Sends the user query synchronously through m_Request. Success here is code 0, not 200 as
        /// on the gateway; the nickname, user id, account id, phone number and area code then go
        /// into HttpUtility's static fields, and the share account is stored. Returns account_name,
        /// or empty when the reply is empty or the code differs.
        /// </summary>
        static public string sendGetuseinfo()
        {
            STR_URL url;
            string nickname = "";
            url = MakeGetUserInfoUrl();

            WebRequestAPP.HttpUtility.RequestMaker(ref m_Request, url.GetUrl(1), false, true);
            m_Request.Method = "GET";
            m_Request.AllowWriteStreamBuffering = false;
            m_Request.Timeout = 3000;

            string result = WebRequestAPP.HttpUtility.HttpRequest(m_Request, null);

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取用户信息返回=" + result, false, "business");
            if (!string.IsNullOrEmpty(result))
            {
                string code = ParseManager.ParseKeyValue("code", result, false);
                if (code == "0")
                {
                    string name = ParseManager.ParseKeyValue("account_name", result,false);
                    WebRequestAPP.HttpUtility.nickname = ParseManager.ParseKeyValue("nickname", result, true);
                    WebRequestAPP.HttpUtility.user_id = ParseManager.ParseKeyValue("user_id", result, false);
                    WebRequestAPP.HttpUtility.account_id = ParseManager.ParseKeyValue("account_id", result, true);
                    WebRequestAPP.HttpUtility.telnumber = ParseManager.ParseKeyValue("account_name", result, true);
                    WebRequestAPP.HttpUtility.area_code = ParseManager.ParseKeyValue("area_code", result, true);
                    // InsertShareAccount reads the values back through HttpUtility's getters just
                    // after they were set, along with the current shareSessionId; GetLoginDevice
                    // must not be null here.
                    DataInfoManager.InsertShareAccount(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo, WebRequestAPP.HttpUtility.gettelnumber(), WebRequestAPP.HttpUtility.getarea_code(), WebRequestAPP.HttpUtility.getuser_id(), WebRequestAPP.HttpUtility.getaccount_id(), DataInfoManager.shareSessionId, WebRequestAPP.HttpUtility.getrole());
                    nickname = name;
                }
            }
            return nickname;
        }

        /// <summary>
        /// 获取下载次数
        /// </summary>
        /// <returns>url构造格式</returns>
        static public STR_URL MakeGetshareDownloadnumUrl()
        {
            // Download-count URL for all share links, sent by sendGetsharedownNuminfo.
            STR_URL url = new STR_URL();
            PARAMS param = new PARAMS();

            url.Clear(); param.Clear();
            url.strFile = "file";
            url.urlparams.AddParam("access_token", DataInfoManager.GetMD5Code());
            url.urlparams.AddParam("action", "get_share_link_list_dl_count");
            return url;
        }

        /// <summary>
        /// Returns a dictionary from shareId to download count. Entries are added only when the
        /// reply deserialises with code 0, a positive shareLinkNumber and a non-null list; for
        /// duplicate ids the first count wins. Deserialisation errors are logged and leave the
        /// dictionary empty, while errors from building or sending the request are not caught here.
        /// </summary>
        static public Dictionary<string, int> sendGetsharedownNuminfo()
        {
            STR_URL url;
            Dictionary<string, int> shareDownList = new Dictionary<string, int>();
            url = MakeGetshareDownloadnumUrl();

            WebRequestAPP.HttpUtility.RequestMaker(ref m_Request, url.GetUrl(1), false, true);
            m_Request.Method = "GET";
            m_Request.AllowWriteStreamBuffering = false;
            m_Request.Timeout = 3000;

            string result = WebRequestAPP.HttpUtility.HttpRequest(m_Request, null);

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取分享下载次数返回=" + result, false, "business");
            if (!string.IsNullOrEmpty(result))
            {
                try
                {
                    sharedownloadnumlist shareList = JsonConvert.DeserializeObject<sharedownloadnumlist>(result);
                    if (shareList != null)
                    {
                        if (shareList.code == 0 && shareList.shareLinkNumber > 0 && shareList.shareLinkDownloadCountList != null)
                        {
                            for (int i = 0; i < shareList.shareLinkDownloadCountList.Count; i++)
                            {
                                if (!shareDownList.ContainsKey(shareList.shareLinkDownloadCountList[i].shareId))
                                {
                                    shareDownList.Add(shareList.shareLinkDownloadCountList[i].shareId, shareList.shareLinkDownloadCountList[i].downloadNumber);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                }

            }
            return shareDownList;
        }
    }
}
