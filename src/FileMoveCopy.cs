/*
 * Runs one move or copy on the device as an HTTP task and follows it until it ends. InitFile
 * stores the source, destination, mode and total size, and SetMoveOrCopy picks the action.
 * FileTaskRun then posts the task and opens a streaming progress request for the returned task id.
 * On each pass it fires an asynchronous status poll, handled by RespCallback while the loop waits
 * on allDone, then reads one progress line to update m_nTransmitLen, m_nProgress (per mille; 1000
 * ends the job, negative is an error code) and m_strCurrentFile, which the owning collection
 * reads. When the loop ends, the local file lists and the clipboard are updated to match the
 * folder on screen.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using ParseManage;
using WebRequestAPP;
namespace SoldeMex
{
    /// <summary>
    /// 文件移动拷贝任务
    /// </summary>
    class FileMoveCopy : FileTask
    {
        #region member 

        /// <summary>
        /// True sends the action "move" and false sends "copy"; the list update after the run
        /// removes the source item from the folder on screen only when it is true.
        /// </summary>
        private bool m_bMove = true;

        /// <summary>
        /// Chooses how InitFile sizes the job: a directory through FileRequest.GetFileSize, a
        /// single file through its entry in the buffered listing.
        /// </summary>
        private bool m_bDir = false;

        /// <summary>
        /// Set from the "path" key of a progress line that also carries "current_file", and read
        /// back through GetCurrentFile.
        /// </summary>
        private string m_strCurrentFile = "";

        /// <summary>
        /// InitFile sets this to 0 and then raises it to 1, so GetFileCount returns 1 after
        /// InitFile.
        /// </summary>
        private int m_nFileCount = 0;
        /// <summary>
        /// The Copystatus given to InitFile, sent as its integer value in the "mode" parameter.
        /// </summary>
        private int m_copysta;
        /// <summary>
        /// Error value from the "errmsg" key of the last status poll; it stays -1 until one parses,
        /// and -403 makes the collection count this job as failed.
        /// </summary>
        private int nRetErrorValue = -1;
        #endregion

        /// <summary>
        /// Stores state and computes the size only; nothing is sent until FileTaskRun. It returns
        /// true in every case.
        /// </summary>
        public bool InitFile(int nID, string strFilePath, string strPathDest, Copystatus copysta, bool bDir = false, string str = null)
        {
            m_nTaskID = nID;
            m_strPath = strFilePath;
            m_strPathDest = strPathDest;
            m_bDir = bDir;
            m_copysta = (int)copysta;
            m_nFileCount = 0;
            // The total size found here feeds the per-mille progress below and the collection's
            // batch total.
            if (m_bDir)
            {
                m_nTotalSize = FileRequest.GetFileSize(m_strPath, m_bDir);
            }
            else
            {
                m_nTotalSize = DataInfoManager.GetTotalSizeFromBuffer(m_strPath);
            }

            if (m_nFileCount == 0)
            {
                m_nFileCount = 1;
            }
            return true;
        }
        /// <summary>
        /// Returns the last "errmsg" value parsed by RespCallback, or -1 if none has parsed.
        /// </summary>
        public int geterrorcode()
        {
            return nRetErrorValue;
        }
        public int GetFileCount()
        {
            return m_nFileCount;
        }

        public void SetMoveOrCopy(bool bMove = true)
        {
            m_bMove = bMove;
        }

        public override void FileTaskStart()
        {

        }
        /// <summary>
        /// Turns each backslash-slash pair into a single backslash; for example "a\/b" becomes
        /// "a\b".
        /// </summary>
        public string GetCurrentFile()
        {
            return m_strCurrentFile.Replace("\\/", "\\");
        }
        /// <summary>
        /// Reset before each status poll, so WaitOne waits for that poll's callback.
        /// </summary>
        private ManualResetEvent allDone = new ManualResetEvent(false);
        /// <summary>
        /// Runs when the 10 s wait registered in FileTaskRun ends. On timeout it aborts the status
        /// request, so EndGetResponse in RespCallback throws a WebException and RespCallback still
        /// sets allDone. A wait that completes in time does nothing.
        /// </summary>
        public void TimeoutCallback(object state, bool timedOut)
        {
            if (timedOut)
            {
                HttpWebRequest request = state as HttpWebRequest;
                if (request != null)
                {
                    request.Abort();
                }
            }
        }
        public void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState myRequestState = (RequestState)asyncResult.AsyncState;
                Stream responseStream = myRequestState.streamResponse;
            }
            catch (System.Net.WebException e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message + "=======" + e.Status, false, "business");
            }
            allDone.Set();
        }
        /// <summary>
        /// Completes a status poll begun in FileTaskRun. It ends the request, reads the whole body
        /// and stores its "errmsg" value as an int in nRetErrorValue; a missing or non-numeric
        /// value leaves the previous value. Both exception types are logged and allDone is set on
        /// every path, so the WaitOne in FileTaskRun returns even when the poll fails or is
        /// aborted.
        /// </summary>
        public void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                RequestState myRequestState = (RequestState)asynchronousResult.AsyncState;
                HttpWebRequest myHttpWebRequest1 = myRequestState.request;
                myRequestState.response = (HttpWebResponse)myHttpWebRequest1.EndGetResponse(asynchronousResult);
                Stream responseStream = myRequestState.response.GetResponseStream();
                myRequestState.streamResponse = responseStream;
                StreamReader streamRead = new StreamReader(responseStream);
                string readStr = "";
                readStr = streamRead.ReadToEnd();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "查询状态结果" + readStr, false, "business");
                if (!string.IsNullOrEmpty(readStr))
                {
                    string strValue = ParseManager.ParseKeyValue("errmsg", readStr, false);
                    try
                    {
                        if (null != strValue)
                        {
                            nRetErrorValue = int.Parse(strValue);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // For -403 it sets progress to 1000 and shows a warning with the noSpaceMsf
                    // text; the collection later counts the job in failcount through geterrorcode.
                    if (nRetErrorValue == -403)
                    {
                        m_nProgress = 1000;
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                }
                responseStream.Close();
            }
            catch (System.Net.WebException e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.Message + "=======" + e.Status, false, "business");
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.Message, false, "business");
            }
            allDone.Set();
        }
        /// <summary>
        /// Two requests run in sequence: a POST that creates the device task, then a GET that
        /// streams progress lines for it, while a separate status URL is polled once per loop pass.
        /// If the POST cannot be sent it returns with progress unchanged; an empty reply to the
        /// POST ends the method with the status still RUNNING.
        /// </summary>
        public override void FileTaskRun()
        {
            // Task id for the progress URL; it stays 1 when the reply has no task_id.
            int nId = 1;
            
            m_taskStatus = FileTask.TaskStatus.TASK_RUNNING;

            STR_URL strUrlHead = RequestManager.MakeTaskUrl();
            PARAMS head = new PARAMS();
            // Each run takes the next shared id, so a rerun posts a different atid. The reply's
            // atid value later names the status URL.
            DataInfoManager.id++;
            head.AddParam("atid", DataInfoManager.id.ToString());
            if (m_bMove)
            {
                head.AddParam("action", "move");
            }
            else
            {
                head.AddParam("action", "copy");
            }
            head.AddParam("from", m_strPath);
            head.AddParam("to", m_strPathDest);
            head.AddParam("mode", this.m_copysta.ToString());
            head.AddParam("type", "1");              //1移动或粘贴的文件
            
            string strHead = "{\"task_list\":[" + head.getStringBody() + "]}";
            // The body is un-escaped in this order: "%2f" becomes "/" first, then "%25" becomes
            // "%". For example "a%2fb%25c" ends as "a/b%c", while "%252f" ends as "%2f" because it
            // holds no "%2f" when the first replace runs.
            strHead = strHead.Replace("%2f", "/");
            strHead = strHead.Replace("%25", "%");
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "复制" + strHead, false, "business");
            byte[] byteHead = System.Text.Encoding.UTF8.GetBytes(strHead);

            string retValue = null;
            string returnstr = null;
            string returnvalue = null;
            string pathValue = null;

            //URL
            HttpUtility.RequestMaker(ref m_WebRequest, strUrlHead.GetUrl(1), false, true);

            //创建HttpWebResponse对象
            HttpWebResponse response = null;
            try
            {
                //如果m_WebRequest为空直接返回
                if (null != m_WebRequest)
                {
                    //设置信头
                    m_WebRequest.Method = "POST";
                    m_WebRequest.ContentLength = byteHead.Length;
                    // 10 s timeout for the POST. The body is written here and the reply is read by
                    // HttpUtility.HttpRequest below.
                    m_WebRequest.Timeout = 10000;

                    m_fileBuffer = new byte[1024];
                    m_HttpStream = m_WebRequest.GetRequestStream();
                    m_HttpStream.Write(byteHead, 0, byteHead.Length);
                }
            }
            catch (System.Exception e)
            {
                // A failed send ends the run with no progress change and no list update.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                    MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                    + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                return;
            }
           
            returnstr = HttpUtility.HttpRequest(m_WebRequest, null);
            //检查是否粘贴文件
            if (string.IsNullOrEmpty(returnstr))
            {
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "复制粘贴指令返回" + returnstr, false, "business");
                // task_id selects the progress URL; atid, stripped of quotes, selects the status
                // URL and may be empty.
                retValue = ParseManager.ParseKeyValue("task_id", returnstr, false);
                returnvalue = ParseManager.ParseKeyValue("atid", returnstr, false);
                pathValue = "";
                if (!string.IsNullOrEmpty(returnvalue))
                {
                    pathValue = returnvalue.Replace("\"", "");
                }

                if (!string.IsNullOrEmpty(retValue))
                {
                    try
                    {
                        nId = int.Parse(retValue);
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                            + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                        // An unparsable task_id sets progress to 1000, which ends the job for the
                        // collection without any list or clipboard update.
                        m_nProgress = 1000;
                        return;
                    }
                }
                //停止
                if (null != m_WebRequest)
                {
                    try
                    {
                        // The POST request is closed and dropped before m_WebRequest is reused for
                        // the progress stream.
                        m_WebRequest.Abort();
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                             + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : m_WebRequest.Abort()异常：" + e.Message, false, "business");
                    }
                }
                m_WebRequest = null;
                strUrlHead.Clear();

                //进度
                strUrlHead = RequestManager.MakeTaskProcessUrl(nId);
                STR_URL strUrlsta = RequestManager.MakeTaskStatusUrl(pathValue);
                //URL
                HttpUtility.RequestMaker(ref m_WebRequest, strUrlHead.GetUrl(1), false, true);
                try
                {
                    if (null == m_WebRequest)
                    {
                        return;
                    }

                    //增加设置头
                    m_WebRequest.Method = "GET";
                    m_WebRequest.AllowWriteStreamBuffering = false;
                    m_WebRequest.Timeout = 20000;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "复制查询" + m_WebRequest.Address, false, "business");
                    string strDevVersion = DataInfoManager.GetDeviceSoftVersion();
                    if (strDevVersion != null)
                    {
                        // This is a culture-sensitive string comparison, not a version comparison.
                        // For a copy only, the thread sleeps 500 ms when the device version string
                        // sorts before "V1.4.2 Build 180322", before progress is read.
                        if (strDevVersion.CompareTo("V1.4.2 Build 180322") == -1)
                        {
                            if (m_bMove == false)
                                Thread.Sleep(500);
                        }
                    }
                    // If this throws, the job ends as failed (-1); the task was already sent, so it is
                    // not sent again.
                    response = m_WebRequest.GetResponse() as HttpWebResponse;
                }
                catch (System.Net.WebException e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                        + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    // The collection stores -1 as its error code and goes on to the next job.
                    m_nProgress = -1;
                    return;
                }
                try
                {
                    m_HttpStream = response.GetResponseStream();
                }
                catch (System.Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                        MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                        + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                }

                StreamReader streamRead = null;
                // The loop exits through a break below or when the status is set to DONE or BREAK
                // elsewhere. Each pass makes one status poll and reads one progress line.
                while (m_taskStatus != FileTask.TaskStatus.TASK_DONE && m_taskStatus != FileTask.TaskStatus.TASK_BREAK)
                {
                    //URL
                    HttpUtility.RequestMaker(ref m_WebRequest1, strUrlsta.GetUrl(1), false, true);
                    try
                    {
                        if (null == m_WebRequest1)
                        {
                            // Without a request object the run ends here with the status still
                            // RUNNING and no list update.
                            return;
                        }

                        //增加设置头
                        m_WebRequest1.Method = "GET";
                        m_WebRequest1.AllowWriteStreamBuffering = false;
                        m_WebRequest1.Timeout = 20000;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "任务状态查询" + m_WebRequest1.Address, false, "business");

                        RequestState myRequestState = new RequestState();
                        myRequestState.request = m_WebRequest1;
                        allDone.Reset();
                        IAsyncResult asyncResult = (IAsyncResult)m_WebRequest1.BeginGetResponse(new AsyncCallback(RespCallback), myRequestState);
                        // One 10 s wait is registered for each poll; if it elapses,
                        // TimeoutCallback aborts m_WebRequest1. The 20 s Timeout property does not
                        // apply to BeginGetResponse.
                        ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), m_WebRequest1, 10000, true);
                        // Blocks this thread until RespCallback has run, so nRetErrorValue and any
                        // -403 result are set before the progress line is read.
                        allDone.WaitOne();
                    }
                    catch (System.Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                            + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "查询进度", false, "business");
                    // One reader serves every pass, so lines it has buffered are read on the next.
                    if (streamRead == null)
                        streamRead = new StreamReader(m_HttpStream);
                    string readStr = "";
                    try
                    {
                        // ReadLine returns null at the end of the stream, and the empty-line
                        // branch below treats that as completion.
                        readStr = streamRead.ReadLine();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "复制结果" + readStr, false, "business");
                    }
                    catch (Exception)
                    {
                        // A read error ends the job as failed, not as finished.
                        m_nProgress = -1;
                        break;
                    }

                    if (!string.IsNullOrEmpty(readStr))
                    {
                        // A missing "code" key leaves retValue null; int.Parse then throws, the
                        // error is logged and myRetValue stays -1.
                        retValue = ParseManager.ParseKeyValue("code", readStr, false);
                        int myRetValue = -1;
                        try
                        {
                            myRetValue = int.Parse(retValue);
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                                MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                                + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : nRetValue异常：" + e.Message, false, "business");
                        }


                        // Code 0 means the device finished, and progress 1000 ends this job.
                        if ((null != retValue) && (myRetValue == 0))
                        {
                            m_nProgress = 1000;
                            break;
                        }
                        else if (readStr.Contains("code"))
                        {
                            if (myRetValue == -2060)
                            {
                                // -2060 does not end the job. The next pass polls the status again
                                // and reads the next line, and sizes are not updated.
                                continue;
                            }
                            m_nProgress = myRetValue;
                            break;
                        }
                        
                        // current_file serves only as a presence test; the name stored comes from
                        // the "path" key of the same line.
                        retValue = ParseManager.ParseKeyValue("current_file", readStr, true);
                        if (!string.IsNullOrEmpty(retValue))
                        {
                            m_strCurrentFile = ParseManager.ParseKeyValue("path", readStr, true);
                        }
                        retValue = ParseManager.ParseKeyValue("complete_size", readStr, false);
                        if (null != retValue)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "已完成的大小" + retValue, false, "business");
                            try
                            {
                                m_nTransmitLen = long.Parse(retValue);
                                retValue = ParseManager.ParseKeyValue("size", readStr, false);
                                // The size reported by the device fills the total only when
                                // InitFile found 0. Parse errors here leave the previous values.
                                if ((null != retValue) && (m_nTotalSize == 0))
                                {
                                    m_nTotalSize = long.Parse(retValue);
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    else
                    {
                        // An empty line or the end of the stream counts as completion.
                        m_nProgress = 1000;
                        break;
                    }

                    // Progress is per mille of the known total; for example 250 of 1000 bytes
                    // gives 250. It replaces a 1000 set by RespCallback in this pass. A zero total
                    // shows 1000, but the loop keeps going until a code arrives or the stream
                    // ends.
                    if (m_nTotalSize == 0)
                    {
                        m_nProgress = 1000;
                    }
                    else
                    {
                        m_nProgress = (int)((m_nTransmitLen * 1000) / m_nTotalSize);
                    }
                }

                try
                {
                    // Paths are compared with "%2f" replaced by backslashes, so encoded and plain
                    // forms match. A failed job (negative progress) changes no list.
                    if (m_nProgress >= 0 && DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == DataInfoManager.GetDirectoryName(m_strPathDest.Replace("%2f", "\\")))
                    {
                        // The source's clipboard item is added to the list that matches the active
                        // data source. Other sources get no item but still get the message.
                        baseFile file = DataInfoManager.GetClipboardFileItem(m_strPath);     //移动的文件
                        if (file != null)
                        {
                            // 添加文件信息
                            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                            {
                                DataInfoManager.AddFileItem(file, ACTION_FROM.FROM_FILELIST);
                            }
                            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                            {
                                DataInfoManager.AddFileItem(file, ACTION_FROM.FORM_PUBLICLIST);
                            }
                        }

                        //添加复制完成信息
                        MSG msg = new MSG();
                        // Queued as a COPY success for both move and copy.
                        msg.cmdType = CmdType.FILE;
                        msg.paramType = PARAM_TYPE.ACTION;
                        msg.actionType = ACTION_TYPE.COPY;
                        msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                        msg.from = ACTION_FROM.FROM_FILETRANS;
                        MessageManager.AddMsg(msg);
                    }
                    else if (m_nProgress >= 0 && DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == DataInfoManager.GetDirectoryName(m_strPath.Replace("%2f", "\\")))
                    {
                        baseFile file = DataInfoManager.GetClipboardFileItem(m_strPath);
                        // Only a move takes the source out of the folder on screen.
                        if (file != null && m_bMove)
                        {
                            if (null != file.FileName())
                                DataInfoManager.DeleteFileItem(file.FileName(), null, ActiveDataSource.DATA_NORMAL);
                        }
                        //添加复制完成信息
                        MSG msg = new MSG();
                        msg.cmdType = CmdType.FILE;
                        msg.paramType = PARAM_TYPE.ACTION;
                        msg.actionType = ACTION_TYPE.COPY;
                        msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                        msg.from = ACTION_FROM.FROM_FILETRANS;
                        MessageManager.AddMsg(msg);
                    }
                    // This check is separate from the branches above. For a job that did not fail,
                    // when the folder on screen is not the source folder and the clipboard is in
                    // cut mode, the source entry is removed from the buffered listing of its
                    // folder and its clipboard record is cleared. The folder path is re-encoded
                    // from backslashes to "%2f", for example "a\b" becomes "a%2fb".
                    if (m_nProgress >= 0 && DataInfoManager.GetCurrentPath().Replace("%2f", "\\") != DataInfoManager.GetDirectoryName(m_strPath.Replace("%2f", "\\")))
                    {
                        baseFile file1 = DataInfoManager.GetClipboardFileItem(m_strPath);     //移动的文件
                        if (file1 != null)
                        {
                            if (DataInfoManager.ClipboardCut())
                            {
                                DataInfoManager.DeleteFileFromBuffer(file1.FileName(), DataInfoManager.GetDirectoryName(m_strPath.Replace("%2f", "\\")).Replace("\\", "%2f"));
                                DataInfoManager.ClearClipboardInfo(file1);
                            }
                        }
                    }
                }
                catch
                {

                }
                // Reached only after a progress stream was requested. The earlier returns leave
                // the status RUNNING.
                m_taskStatus = FileTask.TaskStatus.TASK_DONE;
                if (null != m_WebRequest)
                {
                    try
                    {
                        m_WebRequest.Abort();
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" +
                            MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                            + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : m_WebRequest.Abort()异常：" + e.Message, false, "business");
                    }
                }
            }
        }
    }
}
