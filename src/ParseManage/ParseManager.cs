/*
 * Turns the text replies of the device's HTTP API into application state by scanning the JSON text
 * by hand with IndexOf, Split and Replace; Json.NET is used in only one place. ParseHttpBody is
 * the entry point for a finished WorkCmd. It switches on cmdType and actionType and calls the
 * matching Parse* helper, which reads cmd.strRet (or cmd.GetActiveString for lists), writes
 * results into DataInfoManager and builds file objects through FileFactory. For most actions
 * ParseHttpBody then queues an MSG with the command's types, origin and error code through
 * MessageManager.AddMsg. Helpers mark a reply as consumed by moving cmd.nParsePos forward, and
 * ParseHttpBody tests for nParsePos 0 before a list parse to decide whether to reset view state.
 * ParseKeyValue is the shared field reader, and the device, QR-code, move and server parsers take
 * a raw string instead of a WorkCmd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SoldeMex;
using System.Diagnostics;
using WebRequestAPP;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
namespace ParseManage
{
    /// <summary>
    /// All members are static, so the class is used without an instance; the state the parsers
    /// share lives in DataInfoManager, MessageManager and the WorkCmd passed in.
    /// </summary>
    public  class ParseManager
    {
        private static  diskInfo newDisk;
        public static List<int> testtt = new List<int>(); 
        /// <summary>
        /// Reads the value of the first occurrence of a quoted key without a JSON parser. With
        /// bString true it returns the text between the next two double quotes after the colon. If
        /// a '{' sits at most two characters after the colon, it returns the text between that '{'
        /// and the first following '}' instead. With bString false it returns the bare token up to
        /// the next ',', '}', space or end of text, with '}' and spaces removed. It returns null
        /// for empty arguments, a missing key or an index error.
        /// </summary>
        public static String ParseKeyValue(String strKey, String strHttpResult,bool bString=true)
        {
            // Stays null on every path that finds no usable value, so callers test the result with
            // string.IsNullOrEmpty or a null check.
            String strRet = null;
            if ((string.IsNullOrEmpty(strKey)) || (string.IsNullOrEmpty(strHttpResult)))
            {
                return strRet;
            }
            // The key is wrapped in quotes so it matches only a whole field name. Searching for
            // "code" finds {"code":0} but not {"errcode":0}, whose text contains code" with no
            // quote before it.
            String tempKey = '"' + strKey + '"';
            strKey = tempKey;
            // Only the first occurrence is used, so a key that also appears earlier, in a
            // preceding nested object or inside an earlier string value, is read from that earlier
            // place.
            if (strHttpResult.Contains(strKey))
            {
                int pos = strHttpResult.IndexOf(strKey);
                try
                {
                    if (pos > -1)
                    {
                        if (bString)
                        {
                            int value = 0;
                            int end = 0;
                            // From here pos is the colon after the key; for {"role":"admin"} the
                            // quoted key spans indexes 1 to 6, so the colon is found at 7.
                            pos = strHttpResult.IndexOf(':', pos + strKey.Length);
                            value = strHttpResult.IndexOf('{', pos);
                            // A '{' found further along belongs to some later field, so it is
                            // discarded; a distance of 1 or 2 accepts both {"data":{...}} and
                            // "data": {...}. When no '{' exists at all, value is -1, the
                            // difference is negative and the -1 stays.
                            if (value - pos > 2)
                            {
                                value = -1;
                            }
                            if (value == -1)
                            {
                                // String case: the value lies between the next two quotes after
                                // the colon. For {"role":"admin"} they sit at 8 and 14, and the
                                // substring below takes indexes 9 to 13, giving admin. A quote
                                // escaped inside the value ends it early.
                                value = strHttpResult.IndexOf('"', pos);
                                end = strHttpResult.IndexOf('"', value + 1);
                            }
                            else
                            {
                                // Object case: the result is the object's body without its braces,
                                // cut at the first '}'. {"data":{"time_period":"always"}} yields
                                // "time_period":"always", while an object holding a nested object
                                // is cut at the inner closing brace.
                                end = strHttpResult.IndexOf('}', value + 1);
                            }
                            if (end == -1)
                            {
                                // A value whose closing quote or brace is missing gives null
                                // rather than a partial string.
                                strRet = null;
                            }
                            else
                            {

                                strRet = strHttpResult.Substring(value + 1, end - value - 1);
                            }

                        }
                        else
                        {
                            //  "code":-???}
                            int value = strHttpResult.IndexOf(':', pos + strKey.Length) + 1;
                            // The end of a bare value is the first ',' after it, else the first
                            // '}', else the first space, else the end of the text. The search
                            // starts at value + 1, so the value's own first character is never
                            // taken as its end.
                            int end = strHttpResult.IndexOf(',', value + 1);
                            if (-1 == end)
                            {
                                end = strHttpResult.IndexOf('}', value + 1);
                                if (-1 == end)
                                {
                                    end = strHttpResult.IndexOf(' ', value + 1);
                                    if (-1 == end)
                                    {
                                        end = strHttpResult.Length;
                                    }
                                }
                            }

                            if (-1 == end)
                            {
                                strRet = null;
                            }
                            else
                            {
                                // For {"code":-1} the colon is at 7, value is 8, no ',' follows
                                // and '}' is at 10, so Substring(8, 2) gives -1. For "code": 0,
                                // the leading space is kept by the substring and removed by the
                                // replacements below, giving 0.
                                strRet = strHttpResult.Substring(value, end - value);
                                strRet = strRet.Replace("}", "");
                                strRet = strRet.Replace(" ", "");

                            }
                        }

                    }

                }
                catch (Exception e)
                {
                }
            }

            return strRet;
        }
        /// <summary>
        /// Returns the text lying between the value of strKey and the name strKey1, and assumes
        /// strKey1 is the field directly after strKey. Only strKey is searched with quotes; strKey1
        /// is looked up as plain text, so its first occurrence anywhere in the reply counts.
        /// </summary>
        public static String ParseKeyValue2(String strKey, String strKey1, String strHttpResult, bool bString = true)
        {
            String strRet = null;
            if ((string.IsNullOrEmpty(strKey)) || (string.IsNullOrEmpty(strHttpResult)))
            {
                return strRet;
            }
            String tempKey = '"' + strKey + '"';
            String tempKey1 = '"' + strKey1 + '"';
            strKey = tempKey;
            int strHttpResult_pos = strHttpResult.Length;
            if (strHttpResult.Contains(strKey) && strHttpResult.Contains(strKey1))
            {
                int pos = strHttpResult.IndexOf(strKey);
                int pos1 = strHttpResult.IndexOf(strKey1);
                try
                {
                    if (pos > -1)
                    {
                        // The start skips the quoted key and its colon, and the length also drops
                        // the ',"' in front of strKey1. For {"a":12,"b":1} with keys a and b: pos
                        // 1, pos1 9, start 5, length 9-1-3-3 = 2, giving 12. A string value keeps
                        // its quotes: {"a":"xy","b":1} gives "xy". If strKey1 comes first the
                        // length is negative, and the caught exception leaves null.
                        strRet = strHttpResult.Substring(pos + tempKey.Length  + 1, pos1 - pos - tempKey.Length -3);
                    }

                }
                catch (Exception e)
                {
                }
            }

            return strRet;
        }
        /// <summary>
        /// Performs the same steps as ParseKeyValue and returns the same result for the same
        /// arguments.
        /// </summary>
        public static String ParseKeyValue1(String strKey, String strHttpResult, bool bString = true)
        {
            String strRet = null;
            if ((string.IsNullOrEmpty(strKey)) || (string.IsNullOrEmpty(strHttpResult)))
            {
                return strRet;
            }
            String tempKey = '"' + strKey + '"';
            strKey = tempKey;
            if (strHttpResult.Contains(strKey))
            {
                int pos = strHttpResult.IndexOf(strKey);
                try
                {
                    if (pos > -1)
                    {
                        if (bString)
                        {
                            int value = 0;
                            int end = 0;
                            pos = strHttpResult.IndexOf(':', pos + strKey.Length);
                            value = strHttpResult.IndexOf('{', pos);
                            if (value - pos > 2)
                            {
                                value = -1;
                            }
                            if (value == -1)
                            {
                                value = strHttpResult.IndexOf('"', pos);
                                end = strHttpResult.IndexOf('"', value + 1);
                            }
                            else
                            {
                                end = strHttpResult.IndexOf('}', value + 1);
                            }
                            if (end == -1)
                            {
                                strRet = null;
                            }
                            else
                            {

                                strRet = strHttpResult.Substring(value + 1, end - value - 1);
                            }

                        }
                        else
                        {
                            //  "code":-???}
                            int value = strHttpResult.IndexOf(':', pos + strKey.Length) + 1;
                            int end = strHttpResult.IndexOf(',', value + 1);
                            if (-1 == end)
                            {
                                end = strHttpResult.IndexOf('}', value + 1);
                                if (-1 == end)
                                {
                                    end = strHttpResult.IndexOf(' ', value + 1);
                                    if (-1 == end)
                                    {
                                        end = strHttpResult.Length;
                                    }
                                }
                            }

                            if (-1 == end)
                            {
                                strRet = null;
                            }
                            else
                            {
                                strRet = strHttpResult.Substring(value, end - value);
                                strRet = strRet.Replace("}", "");
                                strRet = strRet.Replace(" ", "");

                            }
                        }

                    }

                }
                catch (Exception e)
                {
                }
            }

            return strRet;
        }
        /// <summary>
        /// Looks up one parameter in a query string of name=value pairs joined by '&amp;', such as
        /// path=%2fsd&amp;sort=name. The name must match exactly and case-sensitively, and the
        /// first match wins. The value comes back still URL-encoded, and an empty string is
        /// returned when strUrl is empty or the name is absent.
        /// </summary>
        public static String ParseGetHttpUrlParam(string strUrl, string strParam)
        {
            string strRet = "";
            if (!string.IsNullOrEmpty(strUrl))
            {
                string[] arrSplit = strUrl.Split('&');
                foreach (string param in arrSplit)
                {
                    string[] arr = param.Split('=');
                    if (arr.Length > 2)
                    {
                        // Values may themselves contain '=', so the parts split off after the
                        // first are glued back: token=a=b splits into token, a and b, and the
                        // value is rebuilt as a=b.
                        for (int i = 2; i < arr.Length; i++)
                        {
                            arr[1] += "=";
                            arr[1] += arr[i];
                        }
                    }
                    if (arr[0] == strParam)
                    {
                        strRet = arr[1];
                        break;
                    }
                }
            }
            return strRet;
        }

        // 解析HTTP请求返回解析处理
        public static void ParseHttpBody(WorkCmd cmd)
        {
            // Entry point for a finished HTTP command. The access-token test below runs for any
            // non-empty reply while DataInfoManager.m_bismodifypsw is false, whatever the command
            // type. The switch then picks the parser for the command's type and action. A null
            // command is ignored.
            if (null == cmd)
            {
                return;
            }

            if (!string.IsNullOrEmpty(cmd.strRet))
            {
                if (!DataInfoManager.m_bismodifypsw)
                {
                    // The test is a plain substring search over the whole reply. Both flags are
                    // only set to true by this method, never cleared.
                    if (cmd.strRet.Contains("Access_token invalid!"))//access_token再次改变？？？？
                    {
                        DataInfoManager.accesstokenErr = true;
                        DataInfoManager.relogin = true;
                    }
                }

                
            }

            // Most branches below copy cmdType, paramType, actionType, errType and actionFrom into
            // a new MSG and queue it with MessageManager.AddMsg. When the reply is empty the parse
            // step is skipped, and errType keeps whatever value the command already held.
            switch (cmd.cmdType)
            {
                // 登陆及账户相关消息
                case CmdType.LOGIN:
                    if (ACTION_TYPE.LOGIN == cmd.actionType)
                    { 
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {

                            // ParseLoginInfo returns the reply's code, or -1 if none is found, and
                            // the int is cast straight to ERR_CODE. On code 0 it has also stored
                            // the session values and marked the account as logged in.
                            cmd.errType = (ERR_CODE)ParseLoginInfo(cmd);   
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg);
                        
                    }
                    else if (ACTION_TYPE.LOGOUT == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // The logout reply is read with the login parser, which sets the
                            // status to LOGIN when the code is 0. The SetAccountStatus call below
                            // then overwrites it with LOGINOUT, so after a logout the status is
                            // LOGINOUT whatever the code was.
                            cmd.errType = (ERR_CODE)ParseLoginInfo(cmd);
                        }

                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;

                        // The status is changed before AddMsg, so it is already LOGINOUT when the
                        // message enters the queue.
                        DataInfoManager.SetAccountStatus(SoldeMex.ACCOUNT_STATUS.LOGINOUT);
                        MessageManager.AddMsg(msg);
                    }
                    else if (ACTION_TYPE.SET_ACCOUNT == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // Same sequence as logout: parse the code, then force the status to
                            // LOGINOUT regardless of it.
                            cmd.errType = (ERR_CODE)ParseLoginInfo(cmd);
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        DataInfoManager.SetAccountStatus(SoldeMex.ACCOUNT_STATUS.LOGINOUT);
                        MessageManager.AddMsg(msg);
                    }
                    else if (ACTION_TYPE.CHANGE_ACCOUNT == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // A password-change reply also goes through the login parser, which
                            // may pick up a new access_tokencode and user_id before the status is
                            // set to LOGIN_CNANGE below.
                            cmd.errType = (ERR_CODE)ParseLoginInfo(cmd);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改返回值", false, "business");
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        DataInfoManager.SetAccountStatus(SoldeMex.ACCOUNT_STATUS.LOGIN_CNANGE);
                        MessageManager.AddMsg(msg);
                    }
                    break;

                // 设备配置类型消息
                case CmdType.CONFIG:
                    if (ACTION_TYPE.GET_LIGHT == cmd.actionType)
                    {
                        // No message is queued for this action. A non-empty reply only raises the
                        // reachability flag, and its body is not read.
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            //{"status":"0","time":1490882980715,"code":0,"runtime":2921,"data":{"time_period":"always"}}
                            // 获取指示灯设置不在解析
                            DataInfoManager.baseone_orbweb = true;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getninghtbaseone环境下orbweb连通", false, "business");

                        }
                    }
                    else if (ACTION_TYPE.SET_LIGHT == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            //{"status":"0","time":1490882980715,"code":0,"runtime":2921,"data":{"time_period":"always"}}
                            // 使用同一个解析返回码比解析整个结构
                            cmd.errType = (ERR_CODE)ParseCodeInfo(cmd);
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg);

                    }
                    else if (ACTION_TYPE.FORMAT_DISK == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {

                            // code is read as a bare number, so {"code":-3} gives the string -3
                            // and errType becomes (ERR_CODE)(-3). A non-numeric value makes
                            // int.Parse throw out of this method.
                            string strErrCode = ParseKeyValue("code", cmd.strRet, false);
                            if (!string.IsNullOrEmpty(strErrCode))
                            {
                                cmd.errType = (ERR_CODE)int.Parse(strErrCode);
                            }
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg);
                    }

                    else if (ACTION_TYPE.GET_FORMAT_PROCESS == cmd.actionType)
                    {
                        // No reply parsing happens for this action; the message carries the
                        // command's existing errType.
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg);
                    }
                    else if (ACTION_TYPE.GET_SYS_INFO == cmd.actionType)
                    {
                        if (WebRequestAPP.HttpUtility.GetBaseOneSta() && cmd.sendtype == 1 && WebRequestAPP.HttpUtility.GetServerIP() == "127.0.0.1")
                        {
                            if (!string.IsNullOrEmpty(cmd.strRet))
                            {
                                //BaseOne环境下 orbweb与usb 连通
                                DataInfoManager.baseone_orbweb = true;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "baseone环境下orbweb连通", false, "business");

                            }               
                        }
                        DataInfoManager.SetAccountStatus(SoldeMex.ACCOUNT_STATUS.LOGIN);
                    }


                    break;

                // 磁盘相关数据信息
                case CmdType.QUOTA:
                    {
                        // ParseDiskInfo returns 0 when the reply contains disk_list and -1
                        // otherwise, so errType tells whether the listing was present, not how
                        // each disk is doing.
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            //{"disk_list":[{"status":"mounted","external_disk":0,"used":4613800,"total_space":123871000,"disk_type":"flash","disk_name":null,"major_disk":1,"disk_path":"null","disk_uuid":"FC6EACD-6EAD"}
                            cmd.errType = (ERR_CODE)ParseDiskInfo(cmd);
                        }
                        MSG msg = new MSG();
                        msg.cmdType = cmd.cmdType;
                        msg.paramType = cmd.paramType;
                        msg.actionType = cmd.actionType;
                        msg.errCode = cmd.errType;
                        msg.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg);
                    }
                    break;

                // 文件、文件夹相关操作
                case CmdType.FILE:
                    if (ACTION_TYPE.MKDIR == cmd.actionType)
                    {
                        // ParseCreateDirectory returns 0 once the reply has a path field. The new
                        // folder is added to the visible list only when its parent is the current
                        // folder.
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            cmd.errType = (ERR_CODE)ParseCreateDirectory(cmd,cmd.actionFrom);
                        }
                        MSG msg1 = new MSG();
                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.errCode = cmd.errType;
                        msg1.from = cmd.actionFrom;

                        MessageManager.AddMsg(msg1);
                    }
                    if (ACTION_TYPE.DELETE == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            cmd.errType = (ERR_CODE)ParseCodeInfo(cmd);
                        }
                        // The local removal is driven by the request's own path parameter, not by
                        // the reply, and runs even when the reply is empty or reports an error
                        // code.
                        ParseDelete(cmd.strParam);
                        string strPath = ParseGetHttpUrlParam(cmd.strParam, "path");
                        MSG msg1 = new MSG();
                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.errCode = cmd.errType;
                        msg1.from = cmd.actionFrom;
                        try
                        {
                            // The path is converted from %2f to backslashes for GetDirectoryName
                            // and back again, so the message carries the parent folder in the same
                            // encoded form as request paths. An exception here leaves
                            // msg1.strParam unset, and the message is still sent.
                            msg1.strParam = DataInfoManager.GetDirectoryName(strPath.Replace("%2f", "\\")).Replace("\\", "%2f");
                        }
                        catch (Exception e)
                        {
                        }

                        MessageManager.AddMsg(msg1);
                    }

                    else if (ACTION_TYPE.GET_INFO == cmd.actionType)
                    {
                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // The message uses the command's existing errType; ParseGetDirFileInfo
                            // does not change it.
                            ParseGetDirFileInfo(cmd);
                        }
                        
                        MSG msg1 = new MSG();
                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.errCode = cmd.errType;
                        msg1.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg1);

                    }
                    else if (ACTION_TYPE.File_Clear == cmd.actionType)
                    {
                        MSG msg1 = new MSG();                   
                        // The message starts as a failure with bFlag false; only a successful list
                        // parse or a parsed code replaces the error below.
                        msg1.errCode = ERR_CODE.OPERATION_FAILED;
                        msg1.bFlag = false;
                       


                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            //{"code":0,"time":1437027889,"list":[{"name":"src=\/sd28","deltime":1116,"size":0},
                            //{"name":"src=\/test","deltime":1116,"size":0}]}
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回收站清空回复" + cmd.strRet, false, "business");

                            // Percent signs are escaped to %25 before code is read, the same
                            // escaping ParseFileList applies to each entry. A bare number is
                            // unaffected, so {"code":-2} still gives -2, and a reply without code
                            // gives null.
                            string strErrCode = ParseKeyValue("code", cmd.strRet.Replace("%", "%25"), false);

                            // bFlag marks the first chunk of a reply for the file and public views
                            // that reported no code. nParsePos 0 means nothing of this reply has
                            // been consumed yet. For the path drop-down the old entries are
                            // cleared on that first chunk instead.
                            if ((ACTION_FROM.FROM_DEFAULT == cmd.actionFrom ||
                                ACTION_FROM.FROM_FILELIST == cmd.actionFrom ||
                                ACTION_FROM.FORM_PUBLICLIST == cmd.actionFrom)
                                && 0 == cmd.nParsePos && null == strErrCode)
                            {
                                msg1.bFlag = true;

                            }
                            else if (ACTION_FROM.FROM_PATHITEM == cmd.actionFrom && 0 == cmd.nParsePos)
                            {
                                DataInfoManager.ClearDropFileList();
                            }

                            // ParseFileList returns false for a negative code or when nothing
                            // list-like is found. Then a numeric code, if present, becomes the
                            // error, and an unparsable one leaves OPERATION_FAILED.
                            if (ParseFileList(cmd, cmd.actionFrom))
                            {
                                string strPath = ParseGetHttpUrlParam(cmd.strParam, "path");
                                msg1.errCode = ERR_CODE.OPERATION_SUCCESS;
                                msg1.strParam = strPath;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strErrCode))
                                {
                                    try
                                    {
                                        msg1.errCode = (ERR_CODE)int.Parse(strErrCode);

                                    }
                                    catch (Exception e)
                                    {
                                    }

                                }
                            }


                        }

                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.from = cmd.actionFrom;

                        MessageManager.AddMsg(msg1);

                    }
                    else if (ACTION_TYPE.GET_LIST == cmd.actionType)
                    {

                        // Same starting point as the recycle-clear branch: failure, bFlag false,
                        // and the checks below raise them only on a clean first chunk or a
                        // successful parse.
                        MSG msg1 = new MSG();
                        msg1.errCode = ERR_CODE.OPERATION_FAILED;
                        msg1.bFlag = false;


                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Get_List回复" + cmd.strRet, false, "business");

                            string strErrCode = ParseKeyValue("code", cmd.strRet.Replace("%", "%25"), false);

                            if ((ACTION_FROM.FROM_DEFAULT == cmd.actionFrom ||
                                 ACTION_FROM.FROM_FILELIST == cmd.actionFrom ||
                                 ACTION_FROM.FORM_PUBLICLIST == cmd.actionFrom)
                                && 0 == cmd.nParsePos && null == strErrCode)
                            {
                                msg1.bFlag = true;

                            }
                            else if (ACTION_FROM.FROM_PATHITEM == cmd.actionFrom && 0 == cmd.nParsePos)
                            {
                                DataInfoManager.ClearDropFileList();
                            }

                            if (ParseFileList(cmd, cmd.actionFrom))
                            {
                                string strPath = ParseGetHttpUrlParam(cmd.strParam, "path");
                                msg1.errCode = ERR_CODE.OPERATION_SUCCESS;
                                msg1.strParam = strPath;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strErrCode))
                                {
                                    try
                                    {
                                        msg1.errCode = (ERR_CODE)int.Parse(strErrCode);
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }
                                // Unlike the recycle-clear branch, the requested path is attached
                                // here on failure too, so a failure message also names the folder
                                // it concerns.
                                string strPath = ParseGetHttpUrlParam(cmd.strParam, "path");
                                msg1.strParam = strPath;
                            }
                            
                        }

                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.from = cmd.actionFrom;

                        MessageManager.AddMsg(msg1);
                    }
                    else if (ACTION_TYPE.RENAME == cmd.actionType)
                    {

                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // ParseRename rebuilds the item from the reply and hands it to
                            // DataInfoManager.RenameFileItem with cmd.strExParam. Its result
                            // becomes errType: 0 when the reply mentions path, -1 otherwise.
                            cmd.errType = (ERR_CODE)ParseRename(cmd, cmd.strRet);
                        }

                        MSG msg1 = new MSG();
                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.errCode = cmd.errType;
                        msg1.from = cmd.actionFrom;
                        MessageManager.AddMsg(msg1);
                    }
                    else if (ACTION_TYPE.COUNT_DIR == cmd.actionType)
                    {
                        {
                            if (!string.IsNullOrEmpty(cmd.strRet))
                            {
                                // The return value of ParseDirInfo is dropped, so the message
                                // carries the command's existing errType.
                                ParseDirInfo(cmd);
                            }
                            MSG msg1 = new MSG();
                            msg1.cmdType = cmd.cmdType;
                            msg1.paramType = cmd.paramType;
                            msg1.actionType = cmd.actionType;
                            msg1.errCode = cmd.errType;
                            msg1.from = cmd.actionFrom;
                            MessageManager.AddMsg(msg1);
                        }
                    }
                    else if (ACTION_TYPE.MOVE == cmd.actionType)
                    {
                        {
                            if (!string.IsNullOrEmpty(cmd.strRet))
                            {

                                // ParseFileMoveInfo maps a code of 0 to OPERATION_SUCCESS and
                                // anything else, including a missing code, to OPERATION_FAILED.
                                cmd.errType = ParseFileMoveInfo(cmd.strRet);

                            }
                            MSG msg1 = new MSG();
                            msg1.cmdType = cmd.cmdType;
                            msg1.paramType = cmd.paramType;
                            msg1.actionType = cmd.actionType;
                            msg1.errCode = cmd.errType;
                            msg1.from = cmd.actionFrom;
                           
                            // The message is queued before the local lists are updated below, and
                            // a malformed strExParam leaves the switch through the break below
                            // after the message has already gone out.
                            MessageManager.AddMsg(msg1);

                            if (ERR_CODE.OPERATION_SUCCESS == cmd.errType)
                            {
                                // strExParam holds source and destination joined by '|', both
                                // encoded with %2f, for example %2fsd%2fa.txt|%2fsd%2fdocs. Fewer
                                // than two parts ends handling here.
                                string[] pathKeys = cmd.strExParam.Split('|');
                                if (2 > pathKeys.Length)
                                {
                                    break;
                                }
                                //如果是本地移动，需要立刻在本地目录中删掉自身，自身的插入目标由通知功能完成
                                if (!string.IsNullOrEmpty(pathKeys[0]))
                                {
                                    // When the source sat in the current folder, its entry is
                                    // removed from the view. Its buffered copy under the old
                                    // folder is dropped in either case. If the directory part of
                                    // the destination equals the current folder, the item is added
                                    // back by name through AddFromClipboard.
                                    if (DataInfoManager.GetDirectoryName(pathKeys[0].Replace("%2f", "\\")) == DataInfoManager.GetCurrentPath().Replace("%2f", "\\"))
                                    {
                                        DataInfoManager.DeleteFileItem(System.IO.Path.GetFileName(pathKeys[0].Replace("%2f", "\\")), null, ActiveDataSource.DATA_NORMAL);
                                    }
                                    DataInfoManager.DeleteFileFromBuffer(System.IO.Path.GetFileName(pathKeys[0].Replace("%2f", "\\")), DataInfoManager.GetDirectoryName(pathKeys[0].Replace("%2f", "\\")).Replace("\\", "%2f"));
                                    //添加剪切板
                                    if (DataInfoManager.GetDirectoryName(pathKeys[1].Replace("%2f", "\\")) == DataInfoManager.GetCurrentPath().Replace("%2f", "\\"))
                                    {
                                        DataInfoManager.AddFromClipboard(System.IO.Path.GetFileName(pathKeys[0].Replace("%2f", "\\")));
                                    }
                                }
                            }
                        }
                    }
                    else if (ACTION_TYPE.COPY == cmd.actionType)
                    {
                        {
                            if (!string.IsNullOrEmpty(cmd.strRet))
                            {
                                // Copy replies go through ParseDirInfo like COUNT_DIR, so the
                                // message again carries the command's existing errType.
                                ParseDirInfo(cmd);
                            }
                            MSG msg1 = new MSG();
                            msg1.cmdType = cmd.cmdType;
                            msg1.paramType = cmd.paramType;
                            msg1.actionType = cmd.actionType;
                            msg1.errCode = cmd.errType;
                            msg1.from = cmd.actionFrom;
                            MessageManager.AddMsg(msg1);
                        }
                    }
                    else if (ACTION_TYPE.GET_BACKUP_UPLOAD_PATH == cmd.actionType)
                    {

                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            // No message is queued for this action; ParseBackupPath stores the
                            // parsed path itself.
                            ParseBackupPath(cmd);
                        }

                    }
                    break;

                case CmdType.RECYCLE:
                    if (ACTION_TYPE.GET_RECYCLE_LIST == cmd.actionType)
                    {

                        MSG msg1 = new MSG();
                        msg1.errCode = ERR_CODE.OPERATION_FAILED;
                        msg1.bFlag = false;


                        if (!string.IsNullOrEmpty(cmd.strRet))
                        {
                            //获取回收站文件列表{"total":3,"list":[{"name":"recyclepath=\/sd\/recycle\/test\/171215_172615.sd#badca249-f1c4-4b69-8d58-090034f95ef7#1_172615.sd&srcpath=\/test\/171215_172615.sd&deltime=1515636000&mtime=1513380375&isdir=0&size=1974094","time":1515712108}]}   
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Get_Recycle_List回复" + cmd.strRet, false, "business");

                            // This branch follows the file-list branches with two differences. The
                            // recycle view also counts as a list view for bFlag. A failed parse
                            // with no code at all is reported as OPERATION_SUCCESS, so a reply
                            // such as {"total":0} counts as success.
                            string strErrCode = ParseKeyValue("code", cmd.strRet.Replace("%", "%25"), false);

                            if ((ACTION_FROM.FROM_DEFAULT == cmd.actionFrom ||
                                ACTION_FROM.FROM_FILELIST == cmd.actionFrom ||
                                ACTION_FROM.FORM_PUBLICLIST == cmd.actionFrom ||
                                ACTION_FROM.FROM_RECYCLE == cmd.actionFrom)
                                && 0 == cmd.nParsePos && null == strErrCode)
                            {
                                msg1.bFlag = true;

                            }
                            else if (ACTION_FROM.FROM_PATHITEM == cmd.actionFrom && 0 == cmd.nParsePos)
                            {
                                DataInfoManager.ClearDropFileList();
                            }

                            // ParseRecycleFileList adds each entry to the recycle list through
                            // ParseSingleRecycleFileInfo.
                            if (ParseRecycleFileList(cmd, cmd.actionFrom))
                            {
                                string strPath = ParseGetHttpUrlParam(cmd.strParam, "path");
                                msg1.errCode = ERR_CODE.OPERATION_SUCCESS;
                                msg1.strParam = strPath;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(strErrCode))
                                {
                                    try
                                    {
                                        msg1.errCode = (ERR_CODE)int.Parse(strErrCode);

                                    }
                                    catch (Exception e)
                                    {
                                    }

                                }
                                else
                                {
                                    msg1.errCode = ERR_CODE.OPERATION_SUCCESS;
                                }
                            }
                        }

                        msg1.cmdType = cmd.cmdType;
                        msg1.paramType = cmd.paramType;
                        msg1.actionType = cmd.actionType;
                        msg1.from = cmd.actionFrom;

                        MessageManager.AddMsg(msg1);

                    }
                    break;



                // Other command types get no parsing and no message, though the access-token test
                // at the top has already looked at their reply.
                default:
                    break;
            }
        }
        //{
        //  "dir_count" : 3,
        //  "file_count" : 1,
        //  "path" : "\/sd\/4",
        //  "total_size" : 1.306796e+07
        //}
        public static int ParseDirInfo(WorkCmd cmd)
        {
            // Fields are split on ',' and then ':', so a value containing either character is cut.
            // Keys are compared with their leading space, so a field matches when written after a
            // comma and one space, as in , "total_size":1.306796e+07. A first field written
            // directly after '{' without a space does not match.
            int nRet = -1;
            Int64 nTotoalSize = 0;
            string strHttpResult = cmd.strRet;
            string ss = "";
            if (string.IsNullOrEmpty(strHttpResult))
                return -1;
            String[] arrSplit = strHttpResult.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                strPair[0] = strPair[0].Replace("{", "");
                switch (strPair[0])
                {
                    case " \"path\"":
                        // JSON escapes the slashes, so \/sd\/4 becomes \sd\4 here, and GetFileName
                        // then yields 4.
                        strPair[1] = strPair[1].Replace("\\/", "\\");
                        strPair[1] = strPair[1].Replace("\"", "");
                        ss = System.IO.Path.GetFileName(strPair[1]);
                        break;

                    case " \"dir_count\"":
                        break;

                    case " \"file_count\"":
                        break;

                    case " \"total_size\"":
                        // total_size may be the last field, so a trailing '}' and spaces are
                        // removed before parsing.
                        strPair[1] = strPair[1].Replace(" ", "");
                        strPair[1] = strPair[1].Replace("}", "");
                        // The value is read as a double so the exponent form in the sample reply
                        // above is accepted.
                        nTotoalSize = (Int64)Double.Parse(strPair[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        // Reading total_size marks the whole reply as consumed; for the sample
                        // above, 1.306796e+07 becomes 13067960.
                        cmd.nParsePos = cmd.strRet.Length;
                        break;

                    default:
                        break;
                }
            }

            return nRet;
        }

        // 解析设备登录信息
        public static int ParseLoginInfo(WorkCmd cmd)
        {
            // Returns the value of the last code field, or -1 when there is none or parsing
            // throws. Exceptions are caught and logged, so a bad field stops the scan but keeps
            // the values applied before it.
            int nRet = -1;

            try
            {
                string strHttpResult = cmd.strRet;
                if (string.IsNullOrEmpty(strHttpResult))
                {
                    return nRet;
                }

                // user_id and role are read before the quotes are stripped below, because
                // ParseKeyValue needs the quoted keys. user_id is taken as a bare number and role
                // as a quoted string.
                string user_id = ParseKeyValue("user_id", strHttpResult, false);//获取user_id
                string role = ParseKeyValue("role", strHttpResult, true);


                // After flattening, {"code":0,"remaining_time":30} becomes
                // code:0,remaining_time:30, and each ',' piece splits into a name and value at
                // ':'. Braces of nested objects vanish too, so a nested code field is read like a
                // top-level one, and the last one wins.
                strHttpResult = strHttpResult.Replace("\"", "");
                strHttpResult = strHttpResult.Replace("{", "");
                strHttpResult = strHttpResult.Replace("}", "");
                strHttpResult = strHttpResult.Replace(" ", "");
                String[] arrSplit = strHttpResult.Split(',');
                foreach (string strJson in arrSplit)
                {
                    String[] strPair = strJson.Split(':');
                    if (strPair.Length < 2)
                        continue;
                    // Only strPair[1] is used, so a value containing ':' keeps only the text
                    // before its first colon.
                    if (strPair[0] == "access_tokencode")
                    {
                        DataInfoManager.SetAccessCode(strPair[1]);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新access_tokencode", false, "business");
                    }
                    else if (strPair[0] == "time")
                    {
                        DataInfoManager.SetLoginTime(strPair[1]);
                    }
                    else if (strPair[0] == "code")
                    {
                        nRet = int.Parse(strPair[1]);
                        // Finding the code marks the whole reply as consumed.
                        cmd.nParsePos = cmd.strRet.Length;
                       
                    }
                    else if (strPair[0] == "remaining_time")
                    {
                        // remaining_time must be an integer. Anything else throws, is logged by
                        // the catch below, and ends the scan.
                        DataInfoManager.SetAccountRemainingTime(int.Parse(strPair[1]));
                    }
                }
                // role is stored together with user_id and may be null if the reply has no quoted
                // role value.
                if (!string.IsNullOrEmpty(user_id))//获取user_id
                {
                    DataInfoManager.SetUserID(user_id);
                    DataInfoManager.SetRole(role);
                }


                // Code 0 means success: MakeMD5Code runs and the account is marked LOGIN.
                // ParseHttpBody overwrites this status afterwards for logout and account actions.
                if (0 == nRet)
                {
                    DataInfoManager.MakeMD5Code();
                    DataInfoManager.SetAccountStatus(SoldeMex.ACCOUNT_STATUS.LOGIN);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "断开了1？？？？？？？？？", false, "business");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Login", false, "business");
                }
            }
            catch(Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常记录login" + e.ToString(), false, "business");
            }


            return nRet;
        }

        // 解析错误码
        private static int ParseCodeInfo(WorkCmd cmd)
        {
            // Returns the value of the last code field after the same flattening as
            // ParseLoginInfo, or -1 when there is none. For {"status":"0","code":3} the pieces are
            // status:0 and code:3, and the result is 3. A non-numeric code is not caught here.
            int nRet = -1;

            string strHttpResult = cmd.strRet;

            if (string.IsNullOrEmpty(strHttpResult))
            {
                return nRet;
            }
            strHttpResult = strHttpResult.Replace("\"", "");
            strHttpResult = strHttpResult.Replace("{", "");
            strHttpResult = strHttpResult.Replace("}", "");
            strHttpResult = strHttpResult.Replace(" ", "");
            String[] arrSplit = strHttpResult.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                if (strPair[0] == "code")
                {
                    nRet = int.Parse(strPair[1]);
                    cmd.nParsePos = cmd.strRet.Length;
                }

            }

            return nRet;
        }

        // 解析设备磁盘数据
        //  {"dev_device":"/dev/sda3","status":"umount","fsType":null,"mount_point":"/mnt/1TData","total_space":938874000,
        //"used":13260,"percent":"<1","disk_type":"udisk","disk_name":"1TNAS","named":0,"major_disk":0,"disk_path":"/mnt/1TData"},
        private static diskInfo ParseSingleDiskInfo(string strInfo)
        {
            // Builds one diskInfo from the text of one disk object and returns null only for empty
            // input. Any other text, even with no disk fields, yields a diskInfo(0) with defaults,
            // which the caller filters.
            diskInfo disk = null;
            if (string.IsNullOrEmpty(strInfo))
            {
                return disk;
            }
            disk = new diskInfo(0);
            // Quotes, braces, brackets and spaces are all removed, so the sample above reduces to
            // pieces like status:umount and disk_path:/mnt/1TData. A name containing a space, such
            // as new disk, is stored as newdisk.
            strInfo = strInfo.Replace("\"", "");
            strInfo = strInfo.Replace("{", "");
            strInfo = strInfo.Replace("}", "");
            strInfo = strInfo.Replace(" ", "");
            strInfo = strInfo.Replace("]", "");
            strInfo = strInfo.Replace("[", "");
            String[] arrSplit = strInfo.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                switch (strPair[0])
                {
                    // A status string not listed here leaves nStatus as the diskInfo(0)
                    // constructor set it. The states 5, 6 and 7 arrive as digits rather than
                    // words.
                    case "status":
                        if (strPair[1] == "mounted")
                        {
                            disk.nStatus = DiskStatus.MOUNTED;
                        }
                        else if (strPair[1] == "umount")
                        {
                            disk.nStatus = DiskStatus.UMOUNT;
                        }
                        else if (strPair[1] == "umounting")
                        {
                            disk.nStatus = DiskStatus.UMOUNTING;
                        }
                        else if (strPair[1] == "umounted")
                        {
                            // "umounted" is mapped to UMOUNTED.
                            disk.nStatus = DiskStatus.UMOUNTED;
                        }
                        else if (strPair[1] == "error")
                        {
                            disk.nStatus = DiskStatus.ERROR;
                        }
                        else if (strPair[1] == "5")
                        {
                            disk.nStatus = DiskStatus.TYPE_C;
                        }
                        else if (strPair[1] == "6")
                        {
                            disk.nStatus = DiskStatus.FORMATTING;
                        }
                        else if (strPair[1] == "7")
                        {
                            disk.nStatus = DiskStatus.READONLY;
                        }
                        break;
                    // For both flags, values other than 0 and 1 leave the flag as constructed.
                    case "external_disk":
                        if ("0" == strPair[1])
                        {
                            disk.bExternalDisk = false;
                        }
                        else if ("1" == strPair[1])
                        {
                            disk.bExternalDisk = true;
                        }
                        break;
                    case "major_disk":
                        if ("0" == strPair[1])
                        {
                            disk.bMajor_disk = false;
                        }
                        else if ("1" == strPair[1])
                        {
                            disk.bMajor_disk = true;
                        }
                        break;
                    case "disk_type":
                        disk.strDiskType = strPair[1];

                        break;
                    case "disk_format":
                        disk.strDiskFormat = strPair[1];
                        break;
                    // The fallback names depend on disk_type having appeared earlier in the same
                    // object, since strDiskType is read at this moment. After flattening, a JSON
                    // null arrives as the text null, so only an empty string takes the fallback
                    // branch.
                    case "disk_name":
                        if (string.IsNullOrEmpty(strPair[1]))
                        {
                            if (disk.strDiskType=="udisk_a")
                            {
                                disk.strDiskName = "USB";
                                disk.outdevicename = 1;//给代码加标记表示此名称，判断语系时候使用
                              
                            }
                            else if(disk.strDiskType=="udisk_b")
                            {
                                disk.strDiskName = "USB-C";
                                disk.outdevicename = 1;
                            }
                            else if (disk.strDiskType=="sd")
                            {
                                disk.strDiskName = "SD";
                                disk.outdevicename = 1;
                            }
                            else
                            {
                                // Disk types without a fixed short name get the localized
                                // unformattedPm text.
                                disk.strDiskName = LanguageResx.GetLanResx("unformattedPm");
                            }
                        }
                        else
                        {
                            disk.strDiskName = strPair[1];
                        }
                        break;
                    case "disk_uuid":
                        disk.strDisk_uuid = strPair[1];
                        break;
                    case "disk_path":
                        disk.strDiskPath = strPair[1];
                        break;
                    case "total_space":
                        // Both sizes must be integers; a non-numeric value makes Int64.Parse
                        // throw, and the exception leaves this method.
                        disk.nSpace = Int64.Parse(strPair[1]);
                        break;
                    case "used":
                        disk.nUsed = Int64.Parse(strPair[1]);
                        break;
                    case "disk_nickname":
                        disk.disk_nickname = strPair[1];
                        break;

                    default:
                        break;
                }
            }
            // Post-processing applies only to disks with a uuid. Unnamed external disks that
            // CheckDiskInvaild accepts get a localized SD or USB name. The format names vfat and
            // fuseblk are shown as FAT32 and exFAT.
            if (!string.IsNullOrEmpty(disk.strDisk_uuid))
            {
                if (string.IsNullOrEmpty(disk.strDiskName))
                {
                    if (disk.bExternalDisk)
                    {
                        if (disk.CheckDiskInvaild())//有效大小非0
                        {
                            if (disk.strDiskType == "sd")
                            {
                                disk.strDiskName = LanguageResx.GetLanResx("sdPm");
                            }
                            else
                            {
                                disk.strDiskName = LanguageResx.GetLanResx("usbPm");
                            }
                        }
                        
                    }

                }

                if ("vfat" == disk.strDiskFormat)
                {
                    disk.strDiskFormat = "FAT32";
                }
                else if ("fuseblk" == disk.strDiskFormat)
                {
                    disk.strDiskFormat = "exFAT";
                }
                
            }
            else if (null != disk.strDiskType && "share" == disk.strDiskType)
            {
                disk.strDiskName = LanguageResx.GetLanResx("sharedFolderPm");
            }
            return disk;
        }
        /// <summary>
        /// Parses a disk listing reply into DataInfoManager's disk list. Returns 0 when the reply
        /// contains disk_list and -1 otherwise. CheckDiskList is called in both cases, with an
        /// empty list when disk_list is absent.
        /// </summary>
        public static int ParseDiskInfo(WorkCmd cmd)
        {
            int nRet = -1;

            string strHttpResult = cmd.strRet;
            if (string.IsNullOrEmpty(strHttpResult))
                return -1;
            List<diskInfo> listDisk = new List<diskInfo>();
            if (strHttpResult.Contains("disk_list"))
            {
                // Splitting on '{' gives one piece per disk object, plus a leading empty piece and
                // a piece holding "disk_list":[. ParseSingleDiskInfo returns null for the empty
                // one, and the other is kept only if the filter below accepts its default values.
                String[] arrDiskList = strHttpResult.Split('{');
                nRet = 0;

                // 防止上次未成功查询的改变，此次成功查询未清空列表造成的磁盘状态不会变，此次列表有所改变时重新清空
                DataInfoManager.ClearUsersPathList();
                DataInfoManager.ClearDiskList();//清空outdevice
                // Each piece is parsed on its own; inside a piece, field order matters only for
                // disk_name, which relies on disk_type appearing before it.
                foreach (string strDiskInfo in arrDiskList)
                {
                    diskInfo disk = ParseSingleDiskInfo(strDiskInfo);
                    // Kept are disks that CheckDiskInvaild accepts, and share entries whatever it
                    // says about them.
                    if ((null != disk) && (disk.CheckDiskInvaild() || (null!=disk.strDiskType&&disk.strDiskType == "share")))
                    {
                        listDisk.Add(disk);
                    }
                }
                // The whole reply is marked consumed once the list has been walked.
                cmd.nParsePos = cmd.strRet.Length;
                
            }
            else
            {
                //defalut default={"default":"sd","list":[{"dev_path":"/dev/mmcblk0p1","dev_type":"sd","size":14887775}]}
                ParseSingleDiskInfo(strHttpResult);
            }

            // The new list goes to DataInfoManager even when it is empty, and the share-space flag
            // is then recomputed from DataInfoManager's state.
            DataInfoManager.CheckDiskList(listDisk);
            DataInfoManager.SetShareSpaceExist(DataInfoManager.CheckShareSpace());

            return nRet;
        }
        // 解析创建文件夹
        // {"ret":0,"path":"/mnt/1TData/new folder (2)","count":4,"total_size":1.737158e+07}
        public static int ParseCreateDirectory(WorkCmd cmd,ACTION_FROM from)
        {
            // Returns 0 when the reply has a path field and -1 otherwise. Building the folder
            // object or adding it to the view can fail without changing that result.
            int nRet = -1;
            String strPara = ParseGetHttpUrlParam(cmd.strParam, "path");
            String strHttpResult = cmd.strRet;
            String strJsonPath = "";
            String strJsonCreateTime = "";
            String strJsonLastModifyTime = "";
            //\"path\":\"\\\/sd\\\/\\u65b0\\u5efa\\u6587\\u4ef6\\u5939\",\"ctime\":1467094879,\"mtime\":1467094879}
            if (string.IsNullOrEmpty(strHttpResult))
                return -1;
            // Only quotes and braces are removed here, not spaces, so names with spaces survive
            // and keys are trimmed instead. A path containing ':' or ',' is cut at that character.
            strHttpResult = strHttpResult.Replace("\"", "");
            strHttpResult = strHttpResult.Replace("{", "");
            strHttpResult = strHttpResult.Replace("}", "");
            String[] arrSplit = strHttpResult.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                switch (strPair[0].Trim())
                {
                    case "path":
                        nRet = 0;
                        // Path.GetFileName keeps the part after the last separator, so
                        // /mnt/1TData/new folder (2) from the sample yields new folder (2).
                        strPair[1] = strPair[1].Trim().Replace("%2f", "\\");
                        strJsonPath = System.IO.Path.GetFileName(strPair[1]);
                        break;

                    case "ctime":
                        strJsonCreateTime = strPair[1];
                        break;

                    case "mtime":
                        strJsonLastModifyTime = strPair[1];
                        break;

                    default:
                        break;
                }
            }

            // 获取JSON信息后，生成文件夹加入当前文件夹列表，根据是否为当前文件夹做相应处理
            baseFile fileMkDir = null;
            try
            {
                // ctime and mtime must both be present and numeric. A reply with only ret, path,
                // count and total_size, like the first sample, leaves them empty, so long.Parse
                // throws, the exception is logged and no item is added, yet the method still
                // returns 0.
                fileMkDir = FileFactory.Instance().CreateRemoteDirectory(strJsonPath, long.Parse(strJsonCreateTime),
                                                             long.Parse(strJsonLastModifyTime), 0);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                MethodBase.GetCurrentMethod().DeclaringType.FullName +
                "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0) .GetFileLineNumber() + "] : " + e.Message, false, "business");

            }
           

            if (null != fileMkDir)
            {
                // The new folder is shown only when its parent, taken from the request's path
                // parameter, is the folder currently displayed; both sides are compared in %2f
                // form.
                if (DataInfoManager.GetDirectoryName(strPara.Replace("%2f", "\\")).Replace("\\", "%2f") == DataInfoManager.GetCurrentPath())
                {
                    DataInfoManager.AddFileItem(fileMkDir, from);
                }
            }
            return nRet;
        }

        public static int ParseGetDirFileInfo(WorkCmd cmd)
        {
            // Scans a single-item reply with the same flattening as ParseCodeInfo. It returns -1
            // in every case, and its only effect on cmd is setting nParsePos to the reply's length
            // once a writeable field is read.
            int nRet = -1;

            String strHttpResult = cmd.strRet;
            if (string.IsNullOrEmpty(strHttpResult))
            {
                return nRet;
            }
            //{"path":"/sd/新建文件夹","ctime":1466937607,"mtime":1466937607,"isdir":1,"size":0}
            string strJsonPath = "";
            string strCreateTime = "";
            string strLastModifyTime = "";
            bool bDirectory = false;
            bool bWrite = false;
            Int64 nSize = 0;
            int nDouble_backup_status = 0;
            if (string.IsNullOrEmpty(strHttpResult))
                return -1;
            strHttpResult = strHttpResult.Replace("\"", "");
            strHttpResult = strHttpResult.Replace("{", "");
            strHttpResult = strHttpResult.Replace("}", "");
            strHttpResult = strHttpResult.Replace(" ", "");
            String[] arrSplit = strHttpResult.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                switch (strPair[0])
                {
                    case "path":
                        strPair[1] = strPair[1].Replace("%2f", "\\");
                        strJsonPath = strPair[1];
                        break;

                    case "ctime":
                        strCreateTime = strPair[1];
                        break;

                    case "mtime":
                        strLastModifyTime = strPair[1];
                        break;
                    case "isdir":
                        if (strPair[1] == "1")
                        {
                            bDirectory = true;
                        }
                        else if (strPair[1] == "0")
                        {
                            bDirectory = false;
                        }
                        break;
                    case "size":
                        nSize = 0;
                        break;
                    case "double_backup_status":
                        nDouble_backup_status = int.Parse(strPair[1]);
                        break;
                    case "writeable":
                        if (strPair[1] == "1")
                        {
                            bWrite = true;
                        }
                        else if (strPair[1] == "0")
                        {
                            bWrite = false;
                        }
                        cmd.nParsePos = cmd.strRet.Length;
                        break;

                    default:
                        break;
                }
            }
            return nRet;
        }

        // 解析文件、文件夹删除后的json结果
        //{"ret":0,"path":"/mnt/1TData/new folder",	"count":0,	"total_size":0}
        public static int ParseDelete(String strInfo)
        {
            // Works on the request's query string, for example path=%2fsd%2fa.txt&x=1, not on a
            // JSON reply. Returns 0 once the text contains path anywhere and -1 otherwise.
            int nRet = -1;
            if (string.IsNullOrEmpty(strInfo))
            {
                return nRet;
            }
            if (strInfo.Contains("path"))
            {

                String[] arrDelUrlpara = strInfo.Split('&');
                String strDelPathName = "";
                String strDirectory = "";
                nRet = 0;
                foreach (string strPath in arrDelUrlpara)
                {
                    String[] strChar = strPath.Split('=');
                    if (strChar.Length < 2)
                        continue;
                    if (strChar[0] == "path")
                    {
                        if (strChar.Length > 2)
                        {
                            // Re-joins values that contain '=', as ParseGetHttpUrlParam does.
                            for (int i = 2; i < strChar.Length; ++i)
                            {
                                strChar[1] += "=";
                                strChar[1] += strChar[i];
                            }
                        }
                        // For path=%2fsd%2fa.txt the value becomes \sd\a.txt and the name a.txt.
                        // The folder is whatever DataInfoManager.GetDirectoryName returns, turned
                        // back into %2f form for the buffer lookup.
                        strChar[1] = strChar[1].Replace("%2f", "\\");
                        strDelPathName = System.IO.Path.GetFileName(strChar[1]);
                        strDirectory = DataInfoManager.GetDirectoryName(strChar[1]).Replace("\\", "%2f");
                    }
                }
                if (null == strDelPathName)
                {
                    return nRet;
                }
                // The item is removed from the displayed list and from the buffered listing of its
                // folder.
                DataInfoManager.DeleteFileItem(strDelPathName, null, ActiveDataSource.DATA_NORMAL);
                DataInfoManager.DeleteFileFromBuffer(strDelPathName, strDirectory);
                
            }

            return nRet;
        }

        // 解析单个文件信息，生成远程文件或文件夹并加入对应列表
        public static baseFile ParseSingleFileInfo(string strFile, ACTION_FROM from, string strFilePath = null)
        {
            // Reads one list entry with ParseKeyValue, builds a remote file or folder under the
            // current path, adds it to the list that matches from, and returns it. Null is
            // returned for empty input, a double_backup_status above 1, a creation that throws, or
            // a full path failing the character test at the end.
            if (string.IsNullOrEmpty(strFile))
            {
                return null;
            }
            string strJsonPath = "";
            string strCreateTime = "";
            string strLastModifyTime = "";
            bool bDirectory = false;
            bool bWrite = false;
            int nDouble_backup_status = 0;
            Int64 nSize = 0;
            // An entry names its item by path or, failing that, by name. The value is taken raw
            // between quotes, so JSON escapes such as \/ stay in it.
            strJsonPath = ParseKeyValue("path", strFile, true);
            if (string.IsNullOrEmpty(strJsonPath))
            {
                strJsonPath = ParseKeyValue("name", strFile, true);
            }
            strCreateTime = ParseKeyValue("ctime", strFile, false);
            strLastModifyTime = ParseKeyValue("mtime", strFile, false);
            string strFileAttr = ParseKeyValue("file_attr", strFile, false);
            string strIsDir = ParseKeyValue("isdir", strFile, false);
            // An entry without isdir, or with any other value, is treated as a file.
            if (strIsDir == "1")
            {
                bDirectory = true;
            }
            else if (strIsDir == "0")
            {
                bDirectory = false;
            }
            // size is read as a bare number; a trailing '}' is stripped, and a value that still
            // fails to parse counts as 0.
            string strSize = ParseKeyValue("size", strFile, false);
            if (!string.IsNullOrEmpty(strSize))
            {
                strSize = strSize.Replace("}", "");
            }
            if (!string.IsNullOrEmpty(strSize))
            {
                try
                {
                    nSize = Int64.Parse(strSize);
                }
                catch (Exception e)
                {
                    nSize = 0;
                }
            }
            string strBackupStatus = ParseKeyValue("double_backup_status", strFile, false);
            if (!string.IsNullOrEmpty(strBackupStatus))
            {
                nDouble_backup_status = int.Parse(strBackupStatus);
            }
            // Entries whose double_backup_status exceeds 1 are skipped entirely: nothing is
            // created or added. A non-numeric status makes int.Parse throw above, whereas the
            // recycle variant catches that case and uses 0.
            if (nDouble_backup_status > 1)
            {
                return null;
            }
            string strWriteable = ParseKeyValue("writeable", strFile, false);
            if (strWriteable == "1")
            {
                bWrite = true;
            }
            else if (strWriteable == "0")
            {
                bWrite = false;
            }

            baseFile newFile = null;
            // Files and folders differ only in the factory call; both get the same path, times and
            // size.
            if (!bDirectory)
            {
                try
                {
                    // The object's path is the current folder plus %2f plus the entry's name: with
                    // a current path of %2fsd, a.txt gives %2fsd%2fa.txt. A missing ctime or mtime
                    // makes long.Parse throw, which is logged and yields null.
                    newFile = FileFactory.Instance().CreateRemoteFile(DataInfoManager.GetCurrentPath() + "%2f" + strJsonPath, long.Parse(strCreateTime),
                                                                long.Parse(strLastModifyTime), nSize);
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    return null;
                }
            }
            else
            {
                try
                {
                    newFile = FileFactory.Instance().CreateRemoteDirectory(DataInfoManager.GetCurrentPath() + "%2f" + strJsonPath, long.Parse(strCreateTime),
                                                                long.Parse(strLastModifyTime), nSize);
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    return null;
                }
            }

            if (null != newFile && !string.IsNullOrEmpty(newFile.FileFullPath()))
            {
                // For the list views the entry is added only while the folder on screen is still
                // the one the request asked for, so a reply for a folder no longer shown adds
                // nothing; file_attr 15 keeps an entry out of the view. For the path drop-down
                // only folders are added, by name.
                if (ACTION_FROM.FROM_DEFAULT == from || ACTION_FROM.FROM_FILELIST == from ||
                    ACTION_FROM.FROM_FILETRANS == from || ACTION_FROM.FORM_PUBLICLIST == from)
                {
                    if (DataInfoManager.GetCurrentPath() == WinApi.DecodeURL(strFilePath))
                    {
                        if (strFileAttr != "15")
                        {
                            DataInfoManager.AddFileItem(newFile, from);
                        }
                    }
                }
                else if (ACTION_FROM.FROM_PATHITEM == from)
                {
                    if (bDirectory && strFileAttr != "15")
                    {
                        DataInfoManager.AddPathDropItem(newFile.FileName());
                    }
                }
            }

            // 含非法字符的文件不返回
            if (-1 != newFile.FileFullPath().IndexOfAny(new char[] { '?', '\\', '/', ':', '*', '"', '<', '>', '|' }))
            {
                // This test runs after the item may already have been added to DataInfoManager
                // above, so it affects only the returned object and the caller's listFiles.
                newFile = null;
            }
            return newFile;
        }

        // 解析回收站单个文件信息
        public static baseFile ParseSingleRecycleFileInfo(string strFile, ACTION_FROM from, string strFilePath = null)
        {
            // Recycle-bin form of ParseSingleFileInfo. srcpath and recyclepath are both converted
            // from \/ to %2f, and deltime takes the place of ctime. The item is added to the
            // recycle list for the default and recycle views, and null is returned under the same
            // conditions as for normal entries.
            if (string.IsNullOrEmpty(strFile))
            {
                return null;
            }
            string strSrcPath = "";
            string strDelTime = "";
            string strLastModifyTime = "";
            string strRecyclePath = "";
            bool bDirectory = false;
            bool bWrite = false;
            int nDouble_backup_status = 0;
            Int64 nSize = 0;
            strSrcPath = ParseKeyValue("srcpath", strFile, true);
            strRecyclePath = ParseKeyValue("recyclepath", strFile, true);
            strDelTime = ParseKeyValue("deltime", strFile, false);
            strLastModifyTime = ParseKeyValue("mtime", strFile, false);
            string strIsDir = ParseKeyValue("isdir", strFile, false);
            if (strIsDir == "1")
            {
                bDirectory = true;
            }
            else if (strIsDir == "0")
            {
                bDirectory = false;
            }
            string strSize = ParseKeyValue("size", strFile, false);
            if (!string.IsNullOrEmpty(strSize))
            {
                strSize = strSize.Replace("}", "");
            }
            if (!string.IsNullOrEmpty(strSize))
            {
                try
                {
                    nSize = Int64.Parse(strSize);
                }
                catch (Exception e)
                {
                    nSize = 0;
                }
            }
            string strBackupStatus = ParseKeyValue("double_backup_status", strFile, false);
            if (!string.IsNullOrEmpty(strBackupStatus))
            {
                // Here a non-numeric backup status is ignored and counts as 0.
                try
                {
                    nDouble_backup_status = int.Parse(strBackupStatus);
                }
                catch
                {
                }
            }
            if (nDouble_backup_status > 1)
            {
                return null;
            }
            string strWriteable = ParseKeyValue("writeable", strFile, false);
            if (strWriteable == "1")
            {
                bWrite = true;
            }
            else if (strWriteable == "0")
            {
                bWrite = false;
            }

            baseFile recycleFile = null;
            if (!bDirectory)
            {
                try
                {
                    // For srcpath \/test\/a.sd the source becomes %2ftest%2fa.sd. deltime and
                    // mtime must be numeric; otherwise the failure is logged and null returned.
                    recycleFile = FileFactory.Instance().CreateRecycleRemoteFile(strSrcPath.Replace("\\/", "%2f"), strRecyclePath.Replace("\\/", "%2f"),
                                                                long.Parse(strDelTime), nSize, long.Parse(strLastModifyTime));
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    return null;
                }
            }
            else
            {
                try
                {
                    recycleFile = FileFactory.Instance().CreateRecycleRemoteDirectory(strSrcPath.Replace("\\/", "%2f"), strRecyclePath.Replace("\\/", "%2f"),
                                                                long.Parse(strDelTime), nSize, long.Parse(strLastModifyTime));
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    return null;
                }
            }

            // Adding depends only on the source path being non-empty; unlike normal entries,
            // nothing is checked against the folder being shown.
            if (null != recycleFile && !string.IsNullOrEmpty(recycleFile.GetSourceFile()))
            {
                if (ACTION_FROM.FROM_DEFAULT == from || ACTION_FROM.FROM_RECYCLE == from)
                {
                    DataInfoManager.AddRecycleFileItem(recycleFile, from);
                }
            }

            // 含非法字符的文件不返回
            if (-1 != recycleFile.GetSourceFile().IndexOfAny(new char[] { '?', '\\', '/', ':', '*', '"', '<', '>', '|' }))
            {
                recycleFile = null;
            }
            return recycleFile;
        }

        // 解析获取文件列表的返回结果
        public static bool ParseFileList(WorkCmd cmd, ACTION_FROM from, List<baseFile> listFiles = null)
        {
            // Parses a list reply for cmd into DataInfoManager's lists through
            // ParseSingleFileInfo, and the optional listFiles also collects the created objects.
            // Returns true once a list chunk containing '[' is walked, a numeric count is read, or
            // a single entry with name is handled. Returns false for an empty reply or a negative
            // code.
            bool nRet = false;
            int pos = 0;
            int nParseCount = 0;
            baseFile newFile = null;
            // The request's path parameter is passed down so each entry can check that the folder
            // on screen is still the one requested.
            String strParam = ParseGetHttpUrlParam(cmd.strParam, "path");
            String strHttpResult = cmd.GetActiveString();
            if (string.IsNullOrEmpty(strHttpResult))
                return nRet;
            if (strHttpResult.Contains("code")) 
            {
                string strErrCode = ParseKeyValue("code", strHttpResult, false);
                if (!string.IsNullOrEmpty(strErrCode))
                {
                    try
                    {
                        int nErrCode = int.Parse(strErrCode);
                        // A negative code ends the parse at once; code 0 or above lets it
                        // continue, and a non-numeric code is logged and ignored.
                        if (0 > nErrCode)
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    }
                }

            }

            if (strHttpResult.Contains("list"))
            {
                string pattern = "Content-Length";
                // The text can hold several responses run together. Splitting on Content-Length,
                // ignoring case, gives one piece per response, and each piece containing list and
                // '[' is walked separately.
                String[] lists = System.Text.RegularExpressions.Regex.Split(strHttpResult, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
               
                if (lists.Length != 0)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始解析get——list", false, "business");
                    for (int z =0;z< lists.Length;z++)
                    {
                        strHttpResult = lists[z];
                        if (strHttpResult.Contains("list"))
                        {
                            pos = 0;
                            pos = strHttpResult.IndexOf('[', pos);              
                            if (-1 != pos)
                            {
                                // pos is reset to 0 after the '[' check, so the walk starts at the
                                // beginning of the piece and the first '{' found is the outer
                                // object. For
                                // {"code":0,"list":[{"name":"a",...},{"name":"b",...}]} the first
                                // slice runs from the outer '{' through a's closing brace, and the
                                // fields read are a's, because ParseKeyValue takes the first
                                // match.
                                pos = 0;
                                strHttpResult = strHttpResult.Substring(pos, strHttpResult.Length - pos);
                                testtt.Clear();
                                while (pos < strHttpResult.Length)
                                {
                                    pos = strHttpResult.IndexOf('{', pos);
                                    // An entry ends at the next "},", with pos1 moved past the
                                    // '}'. The last entry has no comma after it and runs to the
                                    // end of the piece, so {"name":"b","size":2}]} is parsed as
                                    // one slice and its size still reads 2.
                                    int pos1 = strHttpResult.IndexOf("},", pos);
                                    if (-1 == pos1)
                                    {
                                        pos1 = strHttpResult.Length;
                                    }
                                    else
                                    {
                                        pos1++;
                                    }
                                    string strFileInfo = strHttpResult.Substring(pos, pos1 - pos);
                                    // Percent signs are escaped to %25 before each entry is
                                    // parsed.
                                    newFile = ParseSingleFileInfo(strFileInfo.Replace("%", "%25"), from, strParam);
                                    if (null != newFile)
                                    {
                                        if (null != listFiles)
                                        {
                                            listFiles.Add(newFile);
                                        }
                                    }
                                    // The walk resumes after the entry's closing brace; after the
                                    // last entry pos equals the piece length.
                                    pos = pos1;
                                }
                                testtt.Sort();
                                if (testtt.Count > 0)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "11111111111=" + testtt, false, "business");
                                    for (int a = 0; a < testtt.Count; a++)
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "MMMMMM=" + testtt[a], false, "business");
                                        if (a > 1)
                                        {
                                            if (testtt[a] - testtt[a - 1] > 1)
                                            {
                                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ccccccc=" + testtt[a], false, "business");
                                            }
                                        }
                                    }
                                }
                                //解析get_list的list            
                                cmd.nParsePos += pos;
                                // nParsePos has just grown by the piece length, so later checks
                                // for nParsePos 0 treat this reply as already started.
                                nRet = true;
                            }
                        }
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "完成解析get——list", false, "business");
                }
            }
            else if (strHttpResult.Contains("count"))//defalut0
            {
                // A reply with a count but no list only compares the count with the files already
                // shown and logs the difference when it is larger. pos is still 0 here, so
                // nParsePos does not move.
                string strCount = ParseKeyValue("count", strHttpResult, false);
                if (!string.IsNullOrEmpty(strCount))
                {
                    try
                    {
                        nParseCount = int.Parse(strCount);
                        nRet = true;
                        cmd.nParsePos += pos;
                    }
                    catch (Exception e)
                    {
                    }
                }
                if (nParseCount > DataInfoManager.GetCurrentFilesList().Count)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "文件列表解析异常 ErrCount " + (nParseCount - DataInfoManager.GetCurrentFilesList().Count), false, "business");
                }

            }
            else
            {
                // Any other reply that mentions name is treated as one entry, parsed without a
                // requested path.
                if (strHttpResult.Contains("name"))
                {
                    ParseSingleFileInfo(strHttpResult.Replace("%", "%25"), from, null);

                    nRet = true;
                }
            }

            return nRet;
        }
        // 解析回收站文件列表
        public static bool ParseRecycleFileList(WorkCmd cmd, ACTION_FROM from, List<baseFile> listFiles = null)
        {
            
            // Same walk as ParseFileList, but each entry goes through ParseSingleRecycleFileInfo.
            // The count check also handles DataInfoManager returning no file list.
            bool nRet = false;
            int pos = 0;
            int nParseCount = 0;
            String strParam = ParseGetHttpUrlParam(cmd.strParam, "path");
            String strHttpResult = cmd.GetActiveString();
            if (string.IsNullOrEmpty(strHttpResult))
                return nRet;
            if (strHttpResult.Contains("code"))
            {
                string strErrCode = ParseKeyValue("code", strHttpResult, false);
                if (!string.IsNullOrEmpty(strErrCode))
                {
                    try
                    {
                        int nErrCode = int.Parse(strErrCode);
                        if (0 > nErrCode)
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    }
                }
            }
            if (strHttpResult.Contains("list"))
            {
                string pattern = "Content-Length";
                String[] lists = System.Text.RegularExpressions.Regex.Split(strHttpResult, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (lists.Length != 0)
                {
                    for (int z = 0; z < lists.Length; z++)
                    {
                        strHttpResult = lists[z];
                        if (strHttpResult.Contains("list"))
                        {
                            pos = 0;
                            pos = strHttpResult.IndexOf('[', pos);
                            if (-1 != pos)
                            {
                                pos = 0;
                                strHttpResult = strHttpResult.Substring(pos, strHttpResult.Length - pos);
                                testtt.Clear();

                                while (pos < strHttpResult.Length)
                                {
                                    pos = strHttpResult.IndexOf("{", pos);
                                    int pos1 = strHttpResult.IndexOf("},", pos);
                                    if (-1 == pos1)
                                    {
                                        pos1 = strHttpResult.Length;
                                    }
                                    else
                                    {
                                        pos1++;
                                    }
                                    string strFileInfo = strHttpResult.Substring(pos, pos1 - pos);
                                    // The entry has already been added to the recycle list by
                                    // ParseSingleRecycleFileInfo; listFiles, when supplied, also
                                    // receives the object.
                                    baseFile recyclefilelist = ParseSingleRecycleFileInfo(strFileInfo.Replace("%", "%25"), from, strParam);
                                    if (null != recyclefilelist)
                                    {
                                        if (null != listFiles)
                                        {
                                            listFiles.Add(recyclefilelist);
                                        }
                                    }
                                    pos = pos1;
                                }
                                //解析get_list的list            
                                cmd.nParsePos += pos;
                                nRet = true;
                                
                            }
                        }
                    }

                }
            }
            else if (strHttpResult.Contains("count"))//defalut0
            {
                string strCount = ParseKeyValue("count", strHttpResult, false);
                if (!string.IsNullOrEmpty(strCount))
                {
                    try
                    {
                        nParseCount = int.Parse(strCount);
                        nRet = true;
                        cmd.nParsePos += pos;
                    }
                    catch (Exception e)
                    {
                    }
                }
                // When no file list exists, the whole announced count is logged as the shortfall.
                if (null == DataInfoManager.GetCurrentFilesList() || nParseCount > DataInfoManager.GetCurrentFilesList().Count)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName +
                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "文件列表解析异常 ErrCount " + (null == DataInfoManager.GetCurrentFilesList() ? nParseCount : nParseCount - DataInfoManager.GetCurrentFilesList().Count), false, "business");
                }
            }
            else if (strHttpResult.Contains("name"))
            {
                ParseSingleRecycleFileInfo(strHttpResult.Replace("%", "%25"), from, null);
                nRet = true;
            }

            return nRet;
        }
        // 解析文件列表，parampType如为FROM_PAGEBASE代表使用base模式获取列表，此时设置列表数量
        public static bool ParseFileList(string strInfo, ACTION_FROM from, List<baseFile> listFiles = null)
        {


            // String overload for replies that carry a count. It returns true whenever strInfo
            // contains count and false otherwise, and it accepts at most count entries from the
            // list.
            bool nRet = false;
            int pos = 0;
            int nParseCount = 0;
            if (string.IsNullOrEmpty(strInfo))
                return nRet;


            // Without a count field this overload does nothing and returns false, even if the text
            // lists entries.
            if (strInfo.Contains("count"))
            {
                //type为FROM_PAGEBASE代表使用base模式获取列表，此时原有列表如超出使用不超过page的数量，此时要裁剪列表
                if (ACTION_FROM.FROM_DEFAULT == from || ACTION_FROM.FROM_FILELIST == from ||
                    ACTION_FROM.FORM_PUBLICLIST == from)
                {
                    
                }
                else if (ACTION_FROM.FROM_PATHITEM == from)
                {
                    // The drop-down list is rebuilt from scratch for the path view; the other list
                    // views keep their entries.
                    DataInfoManager.ClearDropFileList();
                }

                if (strInfo.Contains("list"))
                {
                    // The list only has to contain a '['; pos is then reset so the scan begins at
                    // the start of the text.
                    pos = strInfo.IndexOf('[', pos);
                    if (-1 != pos)
                    {
                        pos = 0;
                        strInfo = strInfo.Substring(pos, strInfo.Length - pos);
                        // The first count in the text sets how many entries to accept; a missing
                        // or non-numeric count leaves 0, and then no entries are read.
                        string strCount = ParseKeyValue("count", strInfo, false);
                        if (!string.IsNullOrEmpty(strCount))
                        {
                            try
                            {
                                nParseCount = int.Parse(strCount);
                            }
                            catch (Exception e)
                            {
                            }
                        }
                        while ((nParseCount > 0) && (pos < strInfo.Length))
                        {
                            pos = strInfo.IndexOf("{", pos);
                            if (-1 == pos)
                            {
                                break;
                            }
                            // Here an entry ends at the first '}' rather than at "},". For
                            // {"count":2,"list":[A,B]} with flat entry objects A and B, the first
                            // slice runs from the outer '{' to A's closing brace and reads A's
                            // fields. The next slice starts at B's '{'.
                            int pos1 = strInfo.IndexOf("}", pos);
                            if (-1 == pos1)
                            {
                                pos1 = strInfo.Length;
                            }
                            else
                            {
                                pos1++;
                            }
                            string strFileInfo = strInfo.Substring(pos, pos1 - pos);
                            baseFile newFile = ParseSingleFileInfo(strFileInfo, from);
                            if (null != newFile)
                            {
                                if (null != listFiles)
                                {
                                    listFiles.Add(newFile);
                                    // A size of -1 is only logged; the entry is still kept.
                                    if (-1 == newFile.Size())
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "接下下载列表nsize失败" + strFileInfo, false, "business");
                                    }
                                }
                                nParseCount--;
                            }
                            // A rejected entry does not lower the counter, so the walk moves on to
                            // further '{' until count entries are accepted or none remain.
                            pos = pos1;
                        }

                    }

                    // A leftover count means fewer entries were created than announced, and the
                    // shortfall is logged.
                    if (nParseCount > 0)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName +
                            "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "文件列表解析异常 ErrCount " + nParseCount, false, "business");
                    }
                }
                else
                {
                    if (strInfo.Contains("name"))
                    {
                        ParseSingleFileInfo(strInfo, from, null);
                        nRet = true;
                    }
                }
                nRet = true;
            }

            return nRet;
        }
        // 解析文件夹重命名结果
        public static int ParseRename(WorkCmd cmd, string strFile)
        {
            // cmd.strExParam is handed unchanged to DataInfoManager.RenameFileItem together with
            // the item rebuilt from the reply. When the reply lists several objects, as in the
            // sample, the first path, ctime, mtime, isdir and size found are used.
            int nRet = -1;
            string strPara = cmd.strExParam;
            if (string.IsNullOrEmpty(strPara) || string.IsNullOrEmpty(strFile))
            {
                return nRet;
            }
            string strPath = "";
            baseFile newFile = null;
            String strJsonPath = "";
            String strCreateTime = "";
            String strLastModifyTime = "";
            bool bDirectory = false;
            Int64 nSize = 0;
            //{"path":"\/sd\/tt","ctime":1465816827,"mtime":1465816827,"isdir":1,"size":0},{"path":"\/sd\/tt\/kk","ctime":1465816827,"mtime":1465816827,"isdir":1,"size":0}
            if (strFile.Contains("path"))
            {
                nRet = 0;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "strFile: " + strFile, false, "business");
                String[] arrSplitPathList = strFile.Split(',');
                string file_path = ParseKeyValue("path", strFile, true);
                // For \/sd\/tt the file path becomes %2fsd%2ftt and the name tt. Files are created
                // with the full encoded path, folders with the name only.
                String strPath1 = file_path.Replace("\\/", "%2f");
                strJsonPath = System.IO.Path.GetFileName(file_path.Replace("\\/", "\\"));


                strCreateTime = ParseKeyValue("ctime", strFile, false);
                strLastModifyTime = ParseKeyValue("mtime", strFile, false);
                string strIsDir = ParseKeyValue("isdir", strFile, false);
                if (strIsDir == "1")
                {
                    bDirectory = true;
                }
                else if (strIsDir == "0")
                {
                    bDirectory = false;
                }
                // size must be a whole number; a missing or non-numeric size counts as 0.
                strIsDir = ParseKeyValue("size", strFile, false);
                try
                {

                    nSize = Int64.Parse(strIsDir);
                }
                catch (Exception e)
                {
                    nSize = 0;
                }
                if (!bDirectory)
                {
                    try
                    {
                        newFile = FileFactory.Instance().CreateRemoteFile(strPath1, long.Parse(strCreateTime),
                                                                    long.Parse(strLastModifyTime), nSize);
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

                    }
                    
                }
                else
                {
                    try
                    {
                        newFile = FileFactory.Instance().CreateRemoteDirectory(strJsonPath, long.Parse(strCreateTime),
                                                                        long.Parse(strLastModifyTime), nSize);
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

                    }
                   
                }
                // RenameFileItem is called even when creation failed, in which case newFile is
                // null.
                DataInfoManager.RenameFileItem(strPara, newFile);
            }

            return nRet;
        }
        // 解析NAS自身设备信息，保存到登录设备单元DeviceInfo
        public static void ParseDeviceInfo(String strDeviceInfo)
        {

            // Fills the logged-in device's description, serial number, MAC and software version
            // from a device-info reply. The device is then stored back and inserted into
            // DataInfoManager's device records.
            if (string.IsNullOrEmpty(strDeviceInfo))
                return;
            DeviceInfo devInfo = DataInfoManager.GetLoginDevice();
            // Pieces are split on ',' first, so a value containing a comma is cut there.
            String[] arrSplit = strDeviceInfo.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                // Values may contain ':', so the parts after the first split are joined back with
                // ':'. "mac":"00:11" splits into "mac", "00 and 11" and is rebuilt as "00:11".
                if (strPair.Length > 2)
                {
                    for (int i = 2; i < strPair.Length; i++)
                    {
                        strPair[1] += ":";
                        strPair[1] += strPair[i];
                    }
                }
                // Characters before the key's opening quote, such as '{', spaces or line breaks,
                // are dropped so the key compares with its quotes. A piece without any quote
                // shrinks to an empty key and falls to the default case.
                while ((strPair[0].Length > 0) && ('\"' != strPair[0].ElementAt<char>(0)))
                {
                    strPair[0] = strPair[0].Remove(0, 1);
                }

                // The value is the text between the first two quotes of the value part: for
                // "00:11", s is 0 and e is 6, giving 00:11. Keys with unquoted values, such as
                // rcode, are passed over by the switch.
                int s = strPair[1].IndexOf("\"", 0);
                int e = strPair[1].IndexOf("\"", s + 1);
                switch (strPair[0])
                {

                    case "\"product_model\"":
                        devInfo.m_strDeviceDesc = strPair[1].Substring(s + 1, e - s - 1);
                        break;

                    case "\"serial_number\"":
                        devInfo.m_strSerialNo = strPair[1].Substring(s + 1, e - s - 1);
                        break;
                    case "\"rcode\"":
                        break;
                    case "\"mac\"":
                        devInfo.m_strMAC = strPair[1].Substring(s + 1, e - s - 1);
                        break;
                    case "\"version\"":
                        string version1 = strPair[1].Substring(s + 1, e - s - 1);
                        // An empty version string does not overwrite the version already held.
                        if (version1 != "")
                        {
                            devInfo.m_strDeviceSoftVersion = version1;
                        }
                        break;

                    default:
                        break;
                }
            }
            // The object from GetLoginDevice is changed in place, passed back through
            // SetLoginDevice, and then inserted.
            DataInfoManager.SetLoginDevice(devInfo);
            DataInfoManager.InsertDeviceInfo(devInfo);

        }
        /// <summary>
        /// Json.NET form of ParseDeviceInfo. Replies that carry a code field are ignored entirely,
        /// and other text is deserialized into Deviceinfolist. If deserialization or a field copy
        /// throws, the exception is swallowed, and SetLoginDevice and InsertDeviceInfo are not
        /// reached.
        /// </summary>
        public static void ParseNewDeviceInfo(String strDeviceInfo)
        {

            if (string.IsNullOrEmpty(strDeviceInfo))
                return;
            DeviceInfo devInfo = DataInfoManager.GetLoginDevice();

            // code is looked up as a bare number; any value, even 0, counts as present and skips
            // the update.
            string code = ParseKeyValue("code", strDeviceInfo, false);
            if (code == null)
            {
                try
                {
                   Deviceinfolist deviceObj = JsonConvert.DeserializeObject<Deviceinfolist>(strDeviceInfo);
                  
                    devInfo.m_strDeviceDesc = deviceObj.product_model;
                    devInfo.m_strSerialNo = deviceObj.serial_number;
                    devInfo.m_strMAC = deviceObj.mac;
                    devInfo.m_strDeviceSoftVersion = deviceObj.version;
                    DataInfoManager.SetLoginDevice(devInfo);
                    DataInfoManager.InsertDeviceInfo(devInfo);
                }catch{ }
               


            }
        }


        //扫描二维码获取设备信息
        public static void ParseQRCodeInfo(String strQRcodeInfo, String strwifi)
        {

            // Builds a new QRcodeInfo from the scanned text with the same key and value splitting
            // as ParseDeviceInfo, sets the Wi-Fi flag and replaces the QR code held by
            // DataInfoManager. Any exception is logged, and because SetQRcode is the last step,
            // the stored code then stays as it was.
            try
            {
                if (string.IsNullOrEmpty(strQRcodeInfo))
                    return;
                QRcodeInfo qrInfo = new QRcodeInfo();
                String[] arrSplit = strQRcodeInfo.Split(',');
                foreach (string strJson in arrSplit)
                {
                    String[] strPair = strJson.Split(':');
                    if (strPair.Length < 2)
                        continue;
                    if (strPair.Length > 2)
                    {
                        for (int i = 2; i < strPair.Length; i++)
                        {
                            strPair[1] += ":";
                            strPair[1] += strPair[i];
                        }
                    }
                    while ((strPair[0].Length > 0) && ('\"' != strPair[0].ElementAt<char>(0)))
                    {
                        strPair[0] = strPair[0].Remove(0, 1);
                    }

                    int s = strPair[1].IndexOf("\"", 0);
                    int e = strPair[1].IndexOf("\"", s + 1);
                    switch (strPair[0])
                    {
                        case "\"v\"":
                            qrInfo.strV = strPair[1].Substring(s + 1, e - s - 1);
                            break;
                        case "\"sn\"":
                            qrInfo.strSN = strPair[1].Substring(s + 1, e - s - 1);
                            break;
                        case "\"vn\"":
                            qrInfo.strVN = strPair[1].Substring(s + 1, e - s - 1);
                            break;
                        case "\"mac\"":
                            qrInfo.strMAC = strPair[1].Substring(s + 1, e - s - 1);
                            break;
                        case "\"model\"":
                            qrInfo.strModel = strPair[1].Substring(s + 1, e - s - 1);
                            break;

                        case "\"info\"":
                            qrInfo.strInfo = strPair[1].Substring(s + 1, e - s - 1);
                            break;

                        default:
                            break;
                    }
                }

                // strwifi 0 becomes n and 1 becomes y; any other value leaves strWifi as the new
                // object holds it.
                if (strwifi == "0")
                {
                    qrInfo.strWifi = "n";
                }
                else if (strwifi == "1")
                {
                    qrInfo.strWifi = "y";
                }

                //记录下原有的 rct码
                QRcodeInfo qrInfoTemp = DataInfoManager.GetQRcode();

                // The switch above reads no rct field, so the previous one is carried over before
                // the stored code is replaced, and a non-empty value is also pushed to the device
                // record.
                qrInfo.strRct = qrInfoTemp.strRct;

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "NNNNNNNNNNNNNNNN...获取到.qrinfo.strRct=" + qrInfo.strRct, false, "business");
                if (!string.IsNullOrEmpty(qrInfo.strRct))
                {


                    DataInfoManager.UpdateDevicerct(qrInfo.strRct);
                }

                DataInfoManager.SetQRcode(qrInfo);

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");

            }

        }




        //文件移动操作
        public static ERR_CODE ParseFileMoveInfo(String strRet)
        {
            // Returns OPERATION_SUCCESS when a code field equals 0 and OPERATION_FAILED otherwise,
            // including for an empty reply or one without code.
            ERR_CODE nRet = ERR_CODE.OPERATION_FAILED;
            if (string.IsNullOrEmpty(strRet))
                return nRet;
            // Drops everything before the first '{', so text in front of the JSON is skipped. If
            // there is no '{', the string ends up empty and the result is failure.
            for (; strRet.Length > 0 && ('{' != strRet.ElementAt<char>(0)); strRet = strRet.Remove(0, 1)) ;
            String[] arrSplit = strRet.Split(',');
            foreach (string strJson in arrSplit)
            {
                String[] strPair = strJson.Split(':');
                if (strPair.Length < 2)
                    continue;
                if (strPair.Length > 2)
                {
                    for (int i = 2; i < strPair.Length; i++)
                    {
                        strPair[1] += ":";
                        strPair[1] += strPair[i];
                    }
                }
                // For {"code":0} the piece {"code":0} splits into {"code" and 0}, and the leading
                // '{' is dropped here so the key reads "code".
                while ((strPair[0].Length > 0) && ('\"' != strPair[0].ElementAt<char>(0)))
                {
                    strPair[0] = strPair[0].Remove(0, 1);
                }

                int s = strPair[1].IndexOf("\"", 0);
                int e = strPair[1].IndexOf("\"", s + 1);
                switch (strPair[0])
                {
                    case "\"code\"":

                        // Removes braces and surrounding spaces, so "code": 0, "code":0 and a
                        // code given as the last field are all read the same.
                        strPair[1] = strPair[1].Replace("}", "").Trim();
                        // A later non-zero code does not reset a success already recorded.
                        if (strPair[1] == "0")
                        {
                            nRet = ERR_CODE.OPERATION_SUCCESS;
                        }

                        break;


                    default:
                        break;
                }
            }

            return nRet;
        }

        // 备份规则路径 backuppath /mnt/1TData/new folder
        public static ERR_CODE ParseBackupPath(WorkCmd cmd)
        {
            // Stores the reply's path as the auto-backup path and marks the reply consumed.
            // ParseHttpBody ignores the returned code.
            ERR_CODE nRet = ERR_CODE.OPERATION_FAILED;

            String strHttpResult = cmd.strRet;
            if (string.IsNullOrEmpty(strHttpResult))
            {
                return nRet;
            }

            // path is read as a quoted string, so JSON escapes remain: \/mnt\/1TData\/new folder
            // is stored as %2fmnt%2f1TData%2fnew folder.
            string strPath = ParseKeyValue("path", strHttpResult, true);
            if (!string.IsNullOrEmpty(strPath))
            {
                strPath = strPath.Replace("\\/", "%2f");
                DataInfoManager.SetAutoBackupPath(strPath);
                cmd.nParsePos = cmd.strRet.Length;
            }

            return nRet;
        }
        public static SERVER_ERR_CODE ParseServerinfo(string info)
        {
            // Maps a server reply's bare code field onto SERVER_ERR_CODE by casting, so {"code":0}
            // gives value 0. A reply without code yields OPERATION_FAILED, and a non-numeric code
            // makes int.Parse throw.
            SERVER_ERR_CODE ret = SERVER_ERR_CODE.OPERATION_FAILED;
            if (string.IsNullOrEmpty(info))
            {
                return ret;
            }
            string cod = ParseKeyValue("code", info, false);
            string time = ParseKeyValue("msg", info, true);

            if (!string.IsNullOrEmpty(cod))
            {
                ret = (SERVER_ERR_CODE)int.Parse(cod);
            }
           
            return ret;
        }
    }

}
