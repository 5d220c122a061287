/*
 * Downloads one remote file for a transfer task: the data goes into a temporary file beside the
 * destination, and that file is renamed once the written length reaches the expected size.
 * InitFile binds the task to a DownloadFile and copies its paths, size and flags into the task's
 * fields. FileTaskStart removes any earlier destination file and hands FileTaskRun to
 * RequestManager to run. FileTaskRun calls ConnectToStream, which reopens the temp file, takes its
 * size as the resume offset and requests the remote data from there, and then reads one buffer per
 * pass until the task is done, paused or broken. Pause and the error paths share m_taskStatus with
 * that loop, which checks it on every pass, and each change is mirrored into the file's own
 * status, length and speed.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Reflection;

using Microsoft.VisualBasic.Devices;


namespace SoldeMex
{
    /// <summary>
    /// This task downloads one file into a "DorderixTmp" temp file next to its destination. It
    /// resumes from the temp file's length, retries read errors, and renames the temp file to the
    /// final name when the expected size is reached.
    /// </summary>
    class FileDownLoadTask : FileTask
    {
        /// <summary>
        /// Bound by InitFile and null before it; Pause, CheckFileReady, ConnectToStream and
        /// FileTaskRun use it without a null check, so InitFile must succeed before they are
        /// called.
        /// </summary>
        private DownloadFile m_file = null;

        /// <summary>
        /// Leaves every field at its default, so InitFile has to run before the task is started.
        /// </summary>
        public FileDownLoadTask()
        {

        }

        /// <summary>
        /// Reports TRANS_INVAILD while no DownloadFile is bound, so the status can be polled before
        /// InitFile.
        /// </summary>
        public FileStatus GetFilesta()
        {
            if (m_file != null)
            {
                return m_file.GetFileStatus();
            }
            else
            {
                return FileStatus.TRANS_INVAILD;
            }
        }

        /// <summary>
        /// Does nothing while no DownloadFile is bound.
        /// </summary>
        public void  SetFilesta(FileStatus sta)
        {
            if (m_file != null)
            {
                m_file.SetFileStatus(sta);
            }
        }

        /// <summary>
        /// 创建下载任务
        /// </summary>
        /// <param name="strFilePath">待下载文件完整路径,形式如下：c:\\ddd\\dfdf\\test.jpg</param>
        public FileDownLoadTask(string strFilePath)
        {
            // Only the source path is stored; InitFile replaces it with the bound file's
            // FileFullPath, and every other field waits for InitFile.
            m_strPath = strFilePath;
        }

        public void DeleteTmpFile()//取消下载时候调用
        {
            // The temporary file is the final path with "DorderixTmp" appended. ConnectToStream
            // builds the same name, so both places must change together or a cancelled download
            // leaves its partial data behind.
            string tmpsrc = m_strPathDest + "DorderixTmp";
            WinApi.DeleteLocalFile(tmpsrc);
        }
        /// <summary>
        /// 初始化任务
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <param name="file">任务的文件对象,形式如下：[00002-NVR01] cn//00240//01011//00001//record//00112-06-21.mp4</param>
        /// <returns></returns>
        public override bool InitFile(int nTaskID, baseFile file)
        {
            bool bRet = false;
            // A file that is not a DownloadFile yields null here; the FileFullPath call below then
            // throws inside the try, the failure is logged and InitFile returns false, while the
            // status set on the next line stays TASK_INIT.
            m_file = file as DownloadFile;
            m_taskStatus = FileTask.TaskStatus.TASK_INIT;
            try
            {
                m_nTaskID = nTaskID;
                m_strPath = m_file.FileFullPath();
                m_strPathDest = m_file.GetDestPath();////获得转存盘符文件存储路径
                m_fileStream = null;//it's used for write file
                // The transmitted length starts at zero; ConnectToStream later replaces it with
                // the size of any existing temp file, so a resumed download does not restart from
                // the beginning.
                m_file.SetTransmitLength(0);////已传输的数据。
                m_nTotalSize = m_file.Size();
                m_file.SetFileStatus(FileStatus.TRANS_INIT);
                m_bRecord = m_file.IsRecorded();

                bRet = true;
            }
            catch (Exception exce)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
     + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
     + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
    + "Init --- " + exce.Message + "", false, "business");
            } return bRet;
        }

        /// <summary>
        /// 当任务item 位置移动时 要把数据存储到数据库.
        /// </summary>
        public void UpdateOrderToDatabase()
        {
            DataInfoManager.UpdateFiletransmitItemOrder(m_file);
        }

        /// <summary>
        /// 未知原因 第一次读故障录像 租件返回为-1，重读一遍 会返回正确值
        /// </summary>
        /// <returns></returns>
        public bool CheckFileReady()
        {
            // Only -1 counts as not ready; FileTaskRun skips the transfer for any negative size,
            // so another negative value passes this check but still downloads nothing.
            return m_file.Size() == -1 ? false : true;
        }

        /// <summary>
        /// 暂停任务
        /// </summary>
        /// <param name="bPause">true-暂停 false-继续</param>
        public void Pause(bool bPause)
        {
            // A file that already reports 100 percent progress is not paused, so a finished
            // transfer keeps its state.
            if (bPause)
            {
                if (m_file.GetProgress() != 100)
                {
                    m_taskStatus = FileTask.TaskStatus.TASK_PAUSE;
                    m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                }
            }
            else if (!bPause && m_taskStatus == FileTask.TaskStatus.TASK_PAUSE)
            {
                m_taskStatus = FileTask.TaskStatus.TASK_INIT;
                m_file.SetFileStatus(FileStatus.TRANS_INIT);
            }

            return;
        }

        public string GetFileName()
        {
            // The "%2f" sequence is turned into a backslash before the name is taken, so
            // "a%2fb%2fc.mp4" becomes "a\b\c.mp4" and yields "c.mp4"; only the lowercase form is
            // replaced.
            return Path.GetFileName(m_strPath.Replace("%2f", "\\"));
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        public override void FileTaskStart()
        {
            if (m_file != null)
            {
                // A file already at the destination is removed before starting, because the final
                // rename in FileTaskRun fails when a file with that name exists; a failed delete
                // is ignored here and shows up later as that rename failing and the task pausing.
                if (File.Exists(m_file.GetDestPath()))
                {
                    try
                    {
                        File.Delete(m_file.GetDestPath());
                    }
                    catch (Exception)
                    {
                    }
                }
                // FileTaskRun is wrapped in a DorderixTask delegate and handed to RequestManager
                // with the task ID; when and on which thread it runs is decided there.
                RequestManager.FileDownLoad(m_nTaskID,
                                                                  new DorderixTask(
                                                                       this.FileTaskRun));

                // The status is set after the hand-off; if FileTaskRun has already set
                // TASK_RUNNING, this can overwrite it, and the run loop turns TASK_ACTIVE back
                // into TASK_RUNNING on its next pass.
                m_taskStatus = FileTask.TaskStatus.TASK_ACTIVE;
                m_file.SetFileStatus(FileStatus.TRANS_INIT);
            }
        }

        /// <summary>
        /// 创建连接与本地文件流
        /// </summary>
        private void ConnectToStream()
        {
            TimeSpan ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan ts1 = (DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)));
            Int64 tFileHeaderS = (Int64)ts.TotalMilliseconds;
            Int64 tWG = tFileHeaderS;//让tEndG,tStartG有相同的长度
            Int64 tStartG = tWG;
            HttpWebResponse response = null;

            //不需要关流，断点续传时从保存的长度开始
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "创建下载连接:" + m_strPathDest, false, "business");
            // The local stream is opened only when none is held, so a reconnect after a read error
            // keeps the open file and its position and only builds a new request; the run loop
            // sets m_fileStream to null when the temp file must be reopened and its length read
            // again.
            if (m_fileStream == null)
            {
                try
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "创建m_fileStream", false, "business");
                    string strtmp = m_strPathDest + "DorderixTmp";
                    long tmpTrans = 0;
                    if (File.Exists(strtmp))
                    {

                        // An existing temp file is opened without truncation and its length
                        // becomes the resume offset: a 1,048,576-byte temp file gives
                        // m_nTransmitLen 1,048,576, puts the write position at its end and builds
                        // the request URL from that offset.
                        m_fileStream = new FileStream(strtmp, FileMode.Open);
                        tmpTrans = new FileInfo(strtmp).Length;
                    }
                    else
                        m_fileStream = new FileStream(strtmp, FileMode.OpenOrCreate);
                    //设置已下载长度
                    if (tmpTrans != 0)
                    {
                        m_nTransmitLen = tmpTrans;
                        m_file.SetTransmitLength(m_nTransmitLen);
                        m_fileStream.Position = tmpTrans;
                    }
                    else
                    {
                        // Reached for a new or empty temp file, whose length is 0, so the download
                        // starts from the beginning.
                        m_nTransmitLen = m_fileStream.Length;
                        m_file.SetTransmitLength(m_nTransmitLen);
                        m_fileStream.Position = m_fileStream.Length;
                    }

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置已下载的长度:" + m_fileStream.Length, false, "business");
                }
                catch (Exception excep)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
        + "#Stream异常#:" + excep.Message + "", false, "business");
                    // A temp file that cannot be opened pauses the task (unless progress is
                    // already 100), and the run loop stops on its next pass; the request below is
                    // still built.
                    Pause(true);
                }
            }

            try//创建连接
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "XX创建下载连接 m_nTransmitLen=" + m_nTransmitLen.ToString(), false, "business");
                // Both branches build the same request and differ only in the offset given to
                // MakeDownLoadUrl, 0 in the first and the written length in the second, so a
                // change to one has to be made in the other.
                if (m_nTransmitLen == 0)
                {
                    STR_URL strUrl = RequestManager.MakeDownLoadUrl(m_strPath, 0);
                    // GetBaseOneSta only chooses the last argument passed to RequestMaker, which
                    // fills m_WebRequest by reference.
                    if (WebRequestAPP.HttpUtility.GetBaseOneSta())
                        WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true,true);
                    else
                        WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true, false);
                    m_WebRequest.Method = "GET";
                    m_WebRequest.AllowWriteStreamBuffering = false;
                    // Timeout is in milliseconds, so 300000 allows five minutes for the response.
                    m_WebRequest.Timeout = 300000;
                }
                else
                {
                    STR_URL strUrl = RequestManager.MakeDownLoadUrl(m_strPath, m_nTransmitLen);
                    if (WebRequestAPP.HttpUtility.GetBaseOneSta())
                        WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true,true);
                    else
                        WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true, false);
                    m_WebRequest.Method = "GET";
                    m_WebRequest.AllowWriteStreamBuffering = false;
                    m_WebRequest.Timeout = 300000;
                }
                // On failure m_HttpStream keeps its previous value; the run loop then reads from
                // it, and a failing read there counts as one more error.
                response = m_WebRequest.GetResponse() as HttpWebResponse;
                m_HttpStream = response.GetResponseStream();
            }
            catch (Exception ep)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
     + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
     + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
     + m_file.FileName() + "##download##GetResponse异常:" + ep.Message + " " + ep.ToString() + "", false, "business");
                // The message text is compared exactly, so this matches only when the runtime
                // reports this wording. FileTaskRun raises the counter after each reconnect, so
                // "greater than 8" holds only on the reconnect made while it is 9, the last before
                // FileTaskRun gives up; this path then pauses the task and sets the shared
                // FileTransmit.IsHertOutdown flag.
                if (ep.Message == "无法连接到远程服务器" && m_nDownloadException > 8)
                {
                    Pause(true);
                    FileTransmit.IsHertOutdown = true;
                }
            }
        }

        /// <summary>
        /// 运行下载线程
        /// </summary>
        public override void FileTaskRun()
        {
            m_taskStatus = FileTask.TaskStatus.TASK_RUNNING;
            m_file.SetFileStatus(FileStatus.TRANS_RUNNING);
            // The size is read again here rather than taken from InitFile; a negative size skips
            // the transfer and goes straight to aborting the request at the end.
            m_nTotalSize = m_file.Size();
            // m_nTmpFileSize sets both the buffer length and the largest single read.
            m_fileBuffer = new byte[m_nTmpFileSize];
            if (m_nTotalSize >= 0)
            {
                TimeSpan ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                TimeSpan ts2 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                Int64 tHeaderCreat = (Int64)ts.TotalMilliseconds;

                Int64 tEndG = tHeaderCreat;//让tEndG,tStartG有相同的长度
                Int64 tStartG = tEndG;

                Int64 nSumN = 0;

                long gbread = 0;
                HttpWebResponse response = null;

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始下载文件：" + m_file.FileFullPath(), false, "business");

                // After ConnectToStream sets the resume offset and the request, the response is
                // asked for once more here; a failure is only logged, and the loop goes on with
                // whatever stream m_HttpStream holds.
                ConnectToStream();
                try
                {
                    response = m_WebRequest.GetResponse() as HttpWebResponse;
                    m_HttpStream = response.GetResponseStream();
                }
                catch (Exception ep)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
        + m_file.FileName() + "##download##GetResponse异常:" + ep.Message + "", false, "business");
                }
                // Only TASK_DONE and TASK_BREAK end the loop through its condition; a pause leaves
                // it through the break below, and repeated errors or a failed close leave through
                // a return.
                while ((m_taskStatus != FileTask.TaskStatus.TASK_DONE)
                    && (m_taskStatus != FileTask.TaskStatus.TASK_BREAK))
                {
                    if (m_taskStatus == FileTask.TaskStatus.TASK_PAUSE)
                    {
                        // After a short wait the network stream is closed and the loop is left
                        // even if the task was resumed meanwhile; the temp file stays open in
                        // m_fileStream, so the next ConnectToStream keeps it and its position.
                        System.Threading.Thread.Sleep(50);
                        if (m_HttpStream != null)
                        {
                            try
                            {
                                m_HttpStream.Close();
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件关闭5+++++++++++++++", false, "business");
                            }
                            catch (Exception e)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
         + m_file.FileFullPath() + m_file.FileName() + "m_HttpStream.Close()异常：" + e.Message + "", false, "business");

                            }
                        }
                        break;
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下载长度" + m_nTransmitLen.ToString() + "   总长度" + m_nTotalSize.ToString(), false, "business");
                    if (m_taskStatus == FileTask.TaskStatus.TASK_INIT || m_taskStatus == FileTask.TaskStatus.TASK_ACTIVE)
                    {
                        m_taskStatus = FileTask.TaskStatus.TASK_RUNNING;
                        m_file.SetFileStatus(FileStatus.TRANS_RUNNING);
                    }

                    // Each pass reads at most one buffer; completion is only noticed on a later
                    // pass, once the written length has reached the total.
                    if (m_nTransmitLen < m_nTotalSize)
                    {
                        ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        // tEndG is taken before the read, so the bytes of this read are added to
                        // nSumN but their time falls into the next interval.
                        tEndG = (Int64)ts.TotalMilliseconds;

                        Int64 tmpTotal = m_nTotalSize - m_nTransmitLen;//判断一下剩余要下载的文件长度
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileName() + "下载长度" + m_nTransmitLen.ToString() + "   总长度" + m_nTotalSize.ToString(), false, "business");
                        m_fileBuffer = new byte[m_nTmpFileSize];
                        try
                        {
                            // A read returns at most m_nTmpFileSize bytes, so the (int) cast below
                            // cannot overflow. A read of 0 bytes means the stream ended early, so
                            // it is handled like a read error and reconnects.
                            gbread = m_HttpStream.Read(m_fileBuffer, 0, m_nTmpFileSize);
                            if (gbread == 0)
                            {
                                Thread.Sleep(10);
                                throw new IOException("Stream ended before the expected size was received");
                            }
                            if (m_fileStream != null)
                            {
                                ///写默认的buffer
                                m_fileStream.Write(m_fileBuffer, 0, (int)gbread);
                                m_nTransmitLen += gbread;
                                nSumN += gbread;
                                m_file.SetTransmitLength(m_nTransmitLen);
                                m_nDownloadException = 0;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.GetDestPath() + "  已下载长度" + m_nTransmitLen.ToString(), false, "business");
                            }
                            else
                            {
                                // With no local stream the bytes just read are not written;
                                // ConnectToStream reopens the temp file, resets the length to its
                                // size and requests the data from there, so those bytes are
                                // fetched again.
                                ConnectToStream();
                            }
                        }
                        catch (Exception e)
                        {
                            // Each successful write resets the counter, so it counts consecutive
                            // failures: the first ten each wait five seconds and reconnect, and
                            // the eleventh pauses the task.
                            if (m_nDownloadException < 10)
                            {
                                Thread.Sleep(5000);
                                ConnectToStream();
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "#Download#重连" + m_file.FileName() + "", false, "business");
                                m_nDownloadException++;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileName() + "#Download# m_fileStream.Write异常：" + m_nDownloadException + "次####：" + e.Message + e.ToString(), false, "business");

                                // Clearing the stream makes the next pass take the m_fileStream ==
                                // null branch, which reopens the temp file; the reconnect above
                                // kept the closed stream because it was not yet null.
                                if (e.Message.Contains("无法访问已关闭的文件"))
                                {
                                    m_fileStream = null;
                                }

                            }
                            else
                            {
                                // The counter is cleared so a later run starts with ten fresh
                                // retries; the return skips the steps after the loop, including
                                // the request abort.
                                m_nDownloadException = 0;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "设置任务未done", false, "business");
                                m_taskStatus = FileTask.TaskStatus.TASK_PAUSE;
                                m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                                Thread.Sleep(5);
                                return;
                            }
                        }
                    }
                    else if (m_nTransmitLen == m_nTotalSize || m_nTransmitLen > m_nTotalSize)
                    {
                        // A length at or beyond the total counts as complete; the temp file is
                        // closed before the rename below, since Windows does not rename a file
                        // this stream still holds open.
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下载完成 下载长度" + m_nTransmitLen.ToString() + "   总长度" + m_nTotalSize.ToString(), false, "business");

                        string strTest = WebRequestAPP.HttpUtility.HttpRequest(m_WebRequest, null);

                        if (m_fileStream != null)
                        {
                            m_fileStream.Close();
                        }

                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.GetDestPath() + "  下载完成" + m_nTransmitLen.ToString(), false, "business");
                        if (m_HttpStream != null)
                        {
                            try
                            {
                                m_HttpStream.Close();
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件关闭6+++++++++++++++", false, "business");
                            }
                            catch (Exception e)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
         + "m_HttpStream.Close()异常：" + e.Message + "", false, "business");

                                System.Threading.Thread.Sleep(5);
                                // A throwing close returns before the rename, leaving the data
                                // under the temporary name and the task status unchanged.
                                return;
                            }
                        }
                        ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        tEndG = (Int64)ts.TotalMilliseconds;
                        try
                        {
                            Computer myComputer = new Computer();
                            if (m_fileStream != null)
                            {
                                // RenameFile takes only a new name, not a path, so the file stays
                                // in its folder. For example, "x.mp4DorderixTmp" becomes "x.mp4".
                                // Name is still readable after Close.
                                myComputer.FileSystem.RenameFile(m_fileStream.Name,
                                   Path.GetFileName(m_file.GetDestPath()));
                            }
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
         + e.Message + "", false, "business");
                            // A failed rename, for example because a file with the final name
                            // exists, pauses the task and leaves the loop with the temp file kept.
                            m_taskStatus = FileTask.TaskStatus.TASK_PAUSE;
                            m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                            break;
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "file状态" + m_file.IsRecorded().ToString(), false, "business");
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath().ToString() + m_file.GetFileStatus(), false, "business");
                        // The file is marked done before AddFileUpdateRecord is called; setting
                        // TASK_DONE afterwards lets this pass finish its speed update and sleep
                        // before the loop condition ends the run.
                        m_file.SetFileStatus(FileStatus.TRANS_DONE);
                        if (m_file.IsRecorded())
                        {
                            BehaviorController.Instance().AddFileUpdateRecord(m_file);
                        }
                        m_taskStatus = FileTask.TaskStatus.TASK_DONE;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置下载任务完成" + m_nTaskID + "", false, "business");
                        m_file.SetFileStatus(FileStatus.TRANS_DONE);
                        m_taskStatus = FileTask.TaskStatus.TASK_DONE;
                    }
                    //速度计算
                    ///-----------------------------
                    if (500 < (tEndG - tStartG))  //500ms
                    {
                        if ((tEndG - tStartG) > 0)
                        {
                            m_nSpeed = (int)((nSumN * 1000) / (tEndG - tStartG));//速度 = 单位时间内下载长度/时间间隔
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "时间间隔: " + (tEndG - tStartG) + "ms", false, "business");
                        }
                        m_file.SetSpeed(m_nSpeed);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Speed: " + m_nSpeed / 1024 + "KB/s", false, "business");

                        tStartG = tEndG;
                        nSumN = 0;

                    }
                    //---------------------------
                    m_nProgress = m_file.GetProgress();
                    // SpeedLimitDelay and the shared Transsleeptime wait run after every pass, so
                    // together they bound how often a buffer is read.
                    SpeedLimitDelay();
                    Thread.Sleep(WebRequestAPP.HttpUtility.Transsleeptime);
                }
                // Only a broken task closes the temp file here; a paused task leaves it open for
                // the next run, and a finished one closed it before renaming.
                if (m_taskStatus == FileTask.TaskStatus.TASK_BREAK)
                {
                    try
                    {
                        if (m_fileStream != null)
                        {
                            m_fileStream.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
         + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
         + m_file.FileFullPath() + "m_fileStream.Close()异常：" + e.Message + "", false, "business");
                    }
                }

                System.GC.Collect();
            }
            m_fileBuffer = null;
            // The request is aborted on every path that reaches here, including a negative size;
            // the returns inside the loop do not reach it.
            if (m_WebRequest != null)
            {
                try
                {
                    m_WebRequest.Abort();
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName
     + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name
     + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "
     + "m_WebRequest.Abort()异常：" + e.Message + "", false, "business");
                }
            }
        }
    }
}
