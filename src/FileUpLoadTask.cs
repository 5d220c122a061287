/*
 * Uploads one local file to a remote destination by HTTP POST in fixed-size chunks, resuming from
 * the size of a remote ".temptd_" temporary file when the server reports one. InitFile must run
 * first: it binds the UploadFile, escapes '%' in the destination name and records the total size
 * and timestamp. FileTaskStart hands FileTaskRun to RequestManager. FileTaskRun then calls
 * ConnectToStream to open the local FileStream and the request body stream, loops reading and
 * writing chunks, sends the request, checks the returned path and marks the file done or paused.
 * The static retry counter FileTask.m_nStreamException is shared across tasks and with
 * ConnectToStream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using ThreadingTimers=System.Threading.Timer;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq;
using Newtonsoft.Json;
using ParseManage;
using WebRequestAPP;

namespace SoldeMex
{
    /// <summary>
    /// Holds one upload: the UploadFile in m_file plus the paths, lengths, streams and request it
    /// drives. Status moves from TASK_INIT through TASK_ACTIVE and TASK_RUNNING and ends at
    /// TASK_DONE, TASK_PAUSE or TASK_BREAK. Each change is mirrored into the file through
    /// SetFileStatus.
    /// </summary>
    class FileUpLoadTask : FileTask
    {
        /// <summary>
        /// Returns true only when file is an UploadFile and its Invaild check passes; any other
        /// case, or an exception, leaves the result false. On success the task and the file share
        /// the task ID, the destination path is rewritten and stored back into the file, and the
        /// stream is cleared so ConnectToStream opens a fresh one.
        /// </summary>
        public override bool InitFile(int nTaskID, baseFile file)
        {
            bool bInit = false;
            try
            {
                m_file = file as UploadFile;
                if (m_file != null && m_file.Invaild())
                {
                    m_nTaskID = nTaskID;
                    m_file.SetTaskID(nTaskID);
                    m_taskStatus = TaskStatus.TASK_INIT;
                    m_strPath = m_file.FileFullPath();
                    // Only the last segment of the backslash-separated local path is checked for
                    // '%'.
                    string[] strpath = m_strPath.Split('\\');
                    if (strpath.Length > 0)
                    {
                        if (strpath[strpath.Length - 1].Contains("%"))
                        {
                            string temp = m_file.GetDestPath();
                            // For a local name a%b.txt the name becomes a%25b.txt. That text then
                            // replaces every occurrence of the name inside the destination path,
                            // including a directory of the same name.
                            string name = strpath[strpath.Length - 1].Replace("%", "%25");
                            m_strPathDest = m_file.GetDestPath().Replace(strpath[strpath.Length - 1], name);//带%的文件名
                        }
                        else
                        {
                            m_strPathDest = m_file.GetDestPath();
                        }
                    }
                    else
                    {
                        m_strPathDest = m_file.GetDestPath();
                    }
                    // The escaped destination is written back, so later GetDestPath calls, such as
                    // the result check and the thumbnail upload in FileTaskRun, see the same value
                    // as m_strPathDest.
                    m_file.SetDestPath(m_strPathDest);
                    m_fileStream = null;
                    m_nTotalSize = m_file.Size();
                    m_strTimeStamp = m_file.GetTimeStamp();
                    m_bRecord = m_file.IsRecorded();
                    // With a stored timestamp the file is given the task's current m_nTransmitLen,
                    // which FileTaskRun reads back through GetTransmitLength before uploading.
                    if (!String.IsNullOrEmpty(m_strTimeStamp))
                    {
                        m_file.SetTransmitLength(m_nTransmitLen);
                    }
                    m_file.SetFileStatus(FileStatus.TRANS_INIT);
                    bInit = true;
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "File Not Exists! --- " + m_strPath, false, "business");
                    bInit = false;
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged; bInit is still false, so the caller sees the
                // failure.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "Init Upload Exception " + ex.Message, false, "business");
            }
            return bInit;
        }

        /// <summary>
        /// Persists the file's queue order through DataInfoManager; m_file must have been set by
        /// InitFile.
        /// </summary>
        public void UpdateOrderToDatabase()
        {
            DataInfoManager.UpdateFiletransmitItemOrder(m_file);
        }

        /// <summary>
        /// Pausing sets TASK_PAUSE, which makes the loop in FileTaskRun leave at its next check.
        /// Resuming only resets the task to TASK_INIT and TRANS_INIT and starts nothing itself.
        /// </summary>
        public void Pause(bool bPause)
        {
            if (bPause)
            {
                m_taskStatus = TaskStatus.TASK_PAUSE;
                m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
            }
            else if (!bPause)
            {
                m_taskStatus = TaskStatus.TASK_INIT;
                m_file.SetFileStatus(FileStatus.TRANS_INIT);
            }
        }
        /// <summary>
        /// The name comes from the local path m_strPath, not from the destination, so any '%' stays
        /// unescaped.
        /// </summary>
        public string GetFileName()
        {
            return Path.GetFileName(m_strPath);
        }

        /// <summary>
        /// Removes the remote partial file only when some bytes were recorded as sent. Its name is
        /// built from the destination, ".temptd_" and the timestamp, as in the name ConnectToStream
        /// queries for the resume length.
        /// </summary>
        public void DeleteTmpFile()
        {
            if (m_file.GetTransmitLength() > 0)
            {
                RequestManager.DeleteDirFile(m_strPathDest + ".temptd_" + m_strTimeStamp, ACTION_FROM.FROM_NONE, 0);
            }
        }
        public bool CheckFileReady()
        {
            return m_file.CheckFileReady();
        }

        /// <summary>
        /// Does nothing until InitFile has set m_file. Otherwise it marks the task active and
        /// passes FileTaskRun to RequestManager.FileUpLoad under this task ID; the upload itself
        /// happens when that callback runs.
        /// </summary>
        public override void FileTaskStart()
        {
            if (m_file != null)
            {
                m_taskStatus = TaskStatus.TASK_ACTIVE;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ccccccccccc激活任务2", false, "business");
                m_file.SetFileStatus(FileStatus.TRANS_INIT);
                RequestManager.FileUpLoad(m_nTaskID, FileTaskRun);
            }
        }

        /// <summary>
        /// Prepares one POST: it builds the upload URL and request, decides the offset to resume
        /// from, positions m_fileStream there, sets ContentLength to the remaining bytes and opens
        /// m_HttpStream. The offset comes from the remote ".temptd_" size returned by
        /// FileRequest.GetFileSizetemp. A positive value resumes, 0 or -1 restart at zero, and
        /// other negative values end the attempt without opening the body stream. An early return
        /// leaves m_HttpStream as it was, and FileTaskRun checks it before writing.
        /// </summary>
        private void ConnectToStream()
        {
            try
            {
                FileInfo f = new FileInfo(m_strPath);
                DateTime LastWriteTime = f.LastWriteTime;
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // Whole seconds since 1970-01-01, with the epoch shifted into local time so it
                // lines up with the local LastWriteTime; a file written one day after the epoch
                // gives 86400. The value is sent in the upload URL as the modify time.
                long modifyTime = (long)(LastWriteTime - dtStart).TotalSeconds;
                // m_strTimeStamp is passed by ref, so the URL builder can replace the timestamp
                // that later names the remote temp file.
                STR_URL strURL = RequestManager.MakeUpLoadUrl(m_strPathDest, ref m_strTimeStamp, modifyTime.ToString());
                // Index 0 of the built URL is used either way; GetBaseOneSta only selects the
                // RequestMaker overload with the extra flag.
                if (HttpUtility.GetBaseOneSta())
                {
                    HttpUtility.RequestMaker(ref m_WebRequest, strURL.GetUrl(0), true, true);
                }
                else
                {
                    HttpUtility.RequestMaker(ref m_WebRequest, strURL.GetUrl(0), true);
                }

                // A negative remainder is recorded once per path in the transmiterrInfo dictionary
                // and logged on every call; execution is not stopped here.
                if (m_nTotalSize - m_nTransmitLen < 0)
                {
                    if (!DataInfoManager.transmiterrInfo.ContainsKey(m_strPath))
                    {
                        DataInfoManager.transmiterrInfo.Add(m_strPath, m_nTotalSize);
                        string message = "传输长度异常 异常路径是：" + m_strPath + "  总长度" + m_nTotalSize.ToString() + "  传输长度" + m_nTransmitLen.ToString();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, message, true, "business");
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件需要上传长度小于0 " + m_strPath + "  m_nTotalSize=" + m_nTotalSize + "  m_nTransmitLen=" + m_nTransmitLen, false, "business");
                }
                // Nothing is left to send, so the file is marked TRANS_DONE and no body stream is
                // opened. If m_fileStream is still null, the Position assignment throws; the outer
                // catch logs it and the block after the try opens the local stream.
                if (m_nTotalSize - m_nTransmitLen == 0)
                {
                    m_fileStream.Position = m_nTransmitLen;
                    m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                    m_file.SetTransmitLength(m_nTransmitLen);
                    m_file.SetFileStatus(FileStatus.TRANS_DONE);
                    return;
                }
                // A non-zero local count means a resume, so the server's temp-file size overrides
                // it: only bytes the server holds can be skipped.
                if (m_nTransmitLen != 0)
                {
                    // The destination's '/' characters become %2f before the query, so the name
                    // has the form dir%2ffile.txt.temptd_ followed by the timestamp.
                    long nTransmitLen_temp = FileRequest.GetFileSizetemp(m_strPathDest.Replace("/", "%2f") + ".temptd_" + m_strTimeStamp, false);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "续传获取已传输长度" + nTransmitLen_temp.ToString(), false, "business");

                    // Example: with a total of 1000 and 400 bytes on the server, the stream seeks
                    // to 400 and ContentLength becomes 600. If the server already holds all 1000
                    // bytes, the file is marked done instead.
                    if (nTransmitLen_temp > 0)
                    {
                        m_nTransmitLen = nTransmitLen_temp;
                        m_fileStream.Position = m_nTransmitLen;
                        m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                        m_file.SetTransmitLength(m_nTransmitLen);
                        if (m_WebRequest.ContentLength == 0)
                        {
                            m_file.SetFileStatus(FileStatus.TRANS_DONE);

                            return;
                        }
                    }
                    else if (nTransmitLen_temp == -1 || nTransmitLen_temp == 0)
                    {
                        // A size of 0 or -1 restarts from the beginning, with the whole file as
                        // ContentLength.
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重传获取传输长度+" + nTransmitLen_temp.ToString(), false, "business");
                        m_nTransmitLen = 0;
                        m_fileStream.Position = m_nTransmitLen;
                        m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                        m_file.SetTransmitLength(m_nTransmitLen);
                    }
                    else
                    {
                        // Any other negative size ends this connect without setting a length or
                        // opening the body stream.
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重传获取传输长度失败", false, "business");
                        return;
                    }
                }
                else
                {
                    // This is a first transfer with the local stream already open. The same query
                    // decides the offset; here 0 falls into the first branch, so it also starts at
                    // zero.
                    if (m_fileStream != null)
                    {
                        //初次传输
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初次传输m_filestream!=null " + m_fileStream.Position.ToString(), false, "business");
                        long nTransmitLen_temp = FileRequest.GetFileSizetemp(m_strPathDest.Replace("/", "%2f") + ".temptd_" + m_strTimeStamp, false);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "续传获取已传输长度" + nTransmitLen_temp.ToString(), false, "business");
                        if (nTransmitLen_temp >= 0)
                        {
                            m_nTransmitLen = nTransmitLen_temp;
                            m_fileStream.Position = m_nTransmitLen;
                            m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                            m_file.SetTransmitLength(m_nTransmitLen);
                            if (m_WebRequest.ContentLength == 0)
                            {
                                m_file.SetFileStatus(FileStatus.TRANS_DONE);

                                return;
                            }
                        }
                        else if (nTransmitLen_temp == -1)
                        {
                            // -1 restarts at zero, the same as 0 does in the branch above.
                            m_nTransmitLen = 0;
                            m_fileStream.Position = m_nTransmitLen;
                            m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                            m_file.SetTransmitLength(m_nTransmitLen);
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重传获取传输长度失败1", false, "business");
                            return;
                        }
                    }
                    else
                    {
                        // No local stream exists yet, so the file is opened before the server is
                        // queried.
                        try
                        {
                            try
                            {
                                // FileShare.Read lets other readers keep the file open. If opening
                                // fails, the file is marked in use, and FileTaskRun turns that
                                // into a pause and a failure message.
                                m_fileStream = new FileStream(m_strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                            }
                            catch (Exception)
                            {
                                m_file.SetInUse(true);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ConnectToStream获取长度时文件被占用", false, "business");
                                return;
                            }
                            long nTransmitLentemp = FileRequest.GetFileSizetemp(m_strPathDest.Replace("/", "%2f") + ".temptd_" + m_strTimeStamp, false);
                            // -2 ends the method before anything is positioned or sized.
                            if (nTransmitLentemp == -2)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "未获取到长度m_nTransmitLentemp: " + nTransmitLentemp.ToString(), false, "business");
                                return;
                            }
                            // -1 together with a missing remote destination flags the file
                            // Indispos, and FileTaskRun then closes it as done without uploading.
                            if (nTransmitLentemp == -1)
                            {
                                if (!FileRequest.FileIsExisted(m_strPathDest.Replace("/", "%2f")))
                                {
                                    m_file.SetIndispos(true);
                                }
                            }
                            // When the server's size differs, a non-negative value replaces
                            // m_nTransmitLen. -1 keeps the current count, which is 0 in this
                            // branch, so the upload starts at the beginning.
                            if (nTransmitLentemp != m_nTransmitLen)
                            {
                                if (nTransmitLentemp >= 0)
                                {
                                    m_nTransmitLen = nTransmitLentemp;
                                }
                                m_file.SetTransmitLength(m_nTransmitLen);
                                m_fileStream.Position = m_nTransmitLen;
                                m_WebRequest.ContentLength = m_nTotalSize - m_nTransmitLen;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置传输长度和位置1: " + m_nTransmitLen.ToString(), false, "business");
                            }
                            else
                            {
                                // Equal values need no update; the stream and the length follow
                                // the server's count directly.
                                m_file.SetTransmitLength(nTransmitLentemp);
                                m_fileStream.Position = nTransmitLentemp;
                                m_WebRequest.ContentLength = m_nTotalSize - nTransmitLentemp;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置传输长度和位置2: " + nTransmitLentemp.ToString(), false, "business");
                            }
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "#Stream异常#:" + e.Message, false, "business");
                            // A failure after opening pauses the task, so FileTaskRun's loop stops
                            // at its next check.
                            Pause(true);
                        }
                    }
                }
                m_WebRequest.AllowWriteStreamBuffering = false;//上传文件时不需要buffer
                // 180000 ms, three minutes, for the whole chunked body.
                m_WebRequest.Timeout = 180000;
                m_WebRequest.Method = "POST";
                m_WebRequest.ContentType = "multipart/form-data;";
                // ServicePointManager settings are process-wide, so the TLS versions enabled here
                // and the disabled Expect: 100-continue apply to every later request in the
                // process, not only this upload.
                if (DataInfoManager.TLSAction)
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                System.Net.ServicePointManager.Expect100Continue = false;

                // With a negative ContentLength the body stream is not requested, and m_HttpStream
                // keeps its previous value.
                if (m_WebRequest.ContentLength < 0)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "1文件需要上传长度小于0 " + m_strPath + "  m_nTotalSize=" + m_nTotalSize + "  m_nTransmitLen=" + m_nTransmitLen, false, "business");
                    return;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件传输长度 m_WebRequest.ContentLength" + m_WebRequest.ContentLength.ToString(), false, "business");
                // GetRequestStream opens the connection and returns the body stream that
                // FileTaskRun writes chunks into; because write buffering is off, bytes go out as
                // they are written.
                m_HttpStream = m_WebRequest.GetRequestStream();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "---------------------------发送传输指令GetRequestStream: " + m_strPath, false, "business");
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "#ConnectToStream异常#：" + e.Message, false, "business");
                // After more than 8 counted stream failures, a connection-failure message pauses
                // this task and sets FileTransmit.IsHertOut. The count is the static counter that
                // FileTaskRun increments and resets, so failures of other tasks add to it.
                if (e.Message.Contains("无法连接") && m_nStreamException > 8)
                {
                    Pause(true);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "网络断开,停止上传任务 " + m_strPath, false, "business");
                    FileTransmit.IsHertOut = true;
                }
            }
            // Reached after the try completes or throws, but not after a return inside it. It
            // opens the local stream when an exception left it null, for example the Position
            // assignment above when no stream existed. Unlike the block above, it only positions
            // the stream and never sets ContentLength or opens the body stream.
            if (m_fileStream == null)
            {
                try
                {
                    try
                    {
                        m_fileStream = new FileStream(m_strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    }
                    catch (Exception)
                    {
                        m_file.SetInUse(true);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ConnectToStream获取长度时文件被占用", false, "business");
                        return;
                    }
                    long nTransmitLentemp = FileRequest.GetFileSizetemp(m_strPathDest.Replace("/", "%2f") + ".temptd_" + m_strTimeStamp, false);
                    if (nTransmitLentemp == -2)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "未获取到长度m_nTransmitLentemp: " + nTransmitLentemp.ToString(), false, "business");
                        return;
                    }
                    if (nTransmitLentemp == -1)
                    {
                        if (!FileRequest.FileIsExisted(m_strPathDest.Replace("/", "%2f")))
                        {
                            m_file.SetIndispos(true);
                        }
                    }
                    // Here the local count wins when the two differ: the stream seeks to
                    // m_nTransmitLen, and the server's value is only compared, not adopted.
                    if (nTransmitLentemp != m_nTransmitLen)
                    {
                        m_file.SetTransmitLength(m_nTransmitLen);
                        m_fileStream.Position = m_nTransmitLen;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置传输长度和位置3: " + m_nTransmitLen.ToString(), false, "business");
                    }
                    else
                    {
                        m_file.SetTransmitLength(nTransmitLentemp);
                        m_fileStream.Position = nTransmitLentemp;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置传输长度和位置4: " + nTransmitLentemp.ToString(), false, "business");
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "#Stream异常#:" + e.Message, false, "business");
                    Pause(true);
                }
            }
        }

        /// <summary>
        /// Posts one thumbnail image file in a single write: the whole file is read into a buffer
        /// of its length and written to the request body. The request uses index 1 of the thumbnail
        /// URL, while index 0 is only logged; quality_ goes to the URL builder. Any exception,
        /// including a missing thumbnail file, is logged and swallowed, so the main upload keeps
        /// its done status.
        /// </summary>
        private void Sendthumbnail(string strlocalPath, string strDestPath, int quality_)
        {
            try
            {
                FileInfo f = new FileInfo(strlocalPath);
                DateTime LastWriteTime = f.LastWriteTime;
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                long modifyTime = (long)(LastWriteTime - dtStart).TotalSeconds;
                long thumbnailsize = f.Length;
                STR_URL strURL = RequestManager.MakeUploadPicThumbnailUrl(strDestPath,quality_);
                string strultemp = strURL.GetUrl(0);
                if (HttpUtility.GetBaseOneSta())
                {
                    HttpUtility.RequestMaker(ref m_WebRequest, strURL.GetUrl(1), true, true);
                }
                else
                {
                    HttpUtility.RequestMaker(ref m_WebRequest, strURL.GetUrl(1), true);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "---------------------------tt " + strultemp, false, "business");
                m_WebRequest.ContentLength = thumbnailsize;
                m_WebRequest.AllowWriteStreamBuffering = false;//上传文件时不需要buffer
                // 10000 ms, against the 180000 ms used for the main upload request.
                m_WebRequest.Timeout = 10000;
                m_WebRequest.Method = "POST";
                m_WebRequest.ContentType = "multipart/form-data;";
                Stream httpStream = m_WebRequest.GetRequestStream();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "---------------------------GetRequestStream: " + strlocalPath + "  filelegth=" + thumbnailsize.ToString(), false, "business");
                FileStream fileStream = new FileStream(strlocalPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The buffer holds the whole file, and the int casts limit it to files below
                // int.MaxValue bytes.
                byte[] buffer = new byte[thumbnailsize];
                fileStream.Read(buffer, 0, (int)thumbnailsize);
                httpStream.Write(buffer, 0, (int)thumbnailsize);
                fileStream.Close();
                httpStream.Close();
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "#ConnectToStream异常#：" + e.Message, false, "business");
            }
        }
        /// <summary>
        /// Runs one upload attempt from start to finish. It reads the starting offset from the file
        /// and then takes one of four routes: already complete, local file in use, remote flagged
        /// Indispos, or the chunk loop. Each loop pass sends one chunk of m_nTmpFileSize bytes, or
        /// the shorter remainder, and updates the speed; once every byte is written, it sends the
        /// request and checks the returned path. Most outcomes return directly, and the cleanup at
        /// the end runs only when the loop exits.
        /// </summary>
        public override void FileTaskRun()
        {
            TimeSpan ts;
            TimeSpan ts1;
            // Milliseconds since 1970 in local time; ts marks the start of a speed window and ts1
            // the latest sample.
            ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            ts1 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long nStartMilliSecond = (long)ts.TotalMilliseconds;
            long nEndMilliSecond = nStartMilliSecond;
            // A fixed start time, used only for the average speed at completion, while
            // nStartMilliSecond moves with each speed window.
            long nStartMilliSecondTotalDone = nStartMilliSecond;
            int nIdleTimes = 0;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + "线程启动成功", false, "business");
            m_fileBuffer = null;
            m_fileBuffer = new byte[m_nTmpFileSize];
            m_nTransmitLen = m_file.GetTransmitLength();
            // A stored length of -1 pauses the task at once without touching the network.
            if (m_nTransmitLen == -1)
            {
                this.Pause(true);
                m_fileBuffer = null;
                return;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " Start Upload", false, "business");
            // Everything was already sent. ConnectToStream still runs, and with a zero remainder
            // it marks the file done; then the streams are closed and the request is aborted. Both
            // the normal path and the catch end with TASK_DONE and the full length, so a failure
            // while closing does not leave the task unfinished.
            if (m_nTotalSize > 0 && m_nTransmitLen == m_nTotalSize)//文件已经上传完毕.直接返回
            {
                try
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "dccccccccccccccc#:m_nTotalSize=" + m_nTotalSize.ToString() + "  m_nTransmitLen=" + m_nTransmitLen.ToString() + "  m_taskStatus=" + m_taskStatus.ToString(), false, "business");

                    ConnectToStream();
                    if (m_fileStream != null)
                    {
                        m_fileStream.Close();
                        m_fileStream = null;
                    }
                    m_WebRequest.Abort();

                        if (m_HttpStream != null)
                        {
                            m_HttpStream.Close();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件关闭2+++++++++++++++", false, "business");

                    }
                    m_nTransmitLen = m_nTotalSize;
                    m_file.SetTransmitLength(m_nTotalSize);
                    m_taskStatus = TaskStatus.TASK_DONE;
                    m_file.SetFileStatus(FileStatus.TRANS_DONE);

                    m_fileBuffer = null;
                }
                catch (Exception ex)
                {

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "#FileTransmit.cs 第736行  m_HttpStream异常#:" + ex.Message, false, "business");
                    m_file.SetTransmitLength(m_nTotalSize);
                    m_taskStatus = TaskStatus.TASK_DONE;
                    m_file.SetFileStatus(FileStatus.TRANS_DONE);
                    m_fileBuffer = null;
                }
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " dccc2222222 : ", false, "business");

                // A stored timestamp means a previous attempt exists, so the connection is
                // prepared before the status changes. Without one, the loop connects when it finds
                // no body stream.
                if (m_strTimeStamp != null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "m_strTimeStamp != null   m_strTimeStamp=" + m_strTimeStamp.ToString(), false, "business");
                    ConnectToStream();
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " dccc1111111 : ", false, "business");

                m_taskStatus = TaskStatus.TASK_RUNNING;
                m_file.SetFileStatus(FileStatus.TRANS_RUNNING);
                // CheckState stays false while bytes are being sent; it is set true once the last
                // chunk is written, before the result request.
                m_file.SetCheckState(false);
                // InUse is set by ConnectToStream when the local file cannot be opened for
                // reading. If the file still exists, the task pauses and a failed-upload MSG with
                // the source path is queued. If it no longer exists, the task is closed as done
                // with the full length.
                if (m_file.IsInUse())
                {
                    if (File.Exists(m_file.FileFullPath()))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " 文件被占用 : " + m_nTransmitLen.ToString(), false, "business");
                        Pause(true);

                        // The message carries CmdType.FILE, ACTION_TYPE.UPLOAD,
                        // ERR_CODE.OPERATION_FAILED and the source path, and is handed to
                        // MessageManager.
                        MSG msg;
                        msg = new MSG();
                        msg.cmdType = CmdType.FILE;
                        msg.actionType = ACTION_TYPE.UPLOAD;
                        msg.strParam = m_file.GetSrcPath();
                        msg.paramType = PARAM_TYPE.MSG;
                        msg.errCode = ERR_CODE.OPERATION_FAILED;
                        MessageManager.AddMsg(msg);
                    }
                    else
                    {
                        try
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " 文件不存在 : " + m_file.FileFullPath(), false, "business");

                            m_file.SetTransmitLength(m_nTotalSize);
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_file.SetFileStatus(FileStatus.TRANS_DONE);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // The local stream is closed when present; this route does not abort
                    // m_WebRequest.
                    if (m_fileStream != null)
                    {
                        try
                        {
                            m_fileStream.Close();
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_fileStream.Close()异常：" + e.Message, false, "business");
                        }
                    }
                    m_fileBuffer = null;
                }
                else if (m_file.IsIndispos())
                {

                    // Indispos was set by ConnectToStream when neither a temp file nor the remote
                    // destination was found. This route records the full length and TRANS_DONE
                    // without sending any data.
                    try
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " 文件不存在1 : " + m_file.FileFullPath(), false, "business");

                        m_file.SetTransmitLength(m_nTotalSize);
                        m_taskStatus = TaskStatus.TASK_DONE;
                        m_file.SetFileStatus(FileStatus.TRANS_DONE);
                    }
                    catch (Exception)
                    {
                    }

                    if (m_fileStream != null)
                    {
                        try
                        {
                            m_fileStream.Close();
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_fileStream.Close()异常：" + e.Message, false, "business");
                        }
                    }
                    m_fileBuffer = null;
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " 开始备份 : " + m_nTransmitLen + "   m_taskStatus=" + m_taskStatus.ToString(), false, "business");

                    // The loop runs until DONE or BREAK. A PAUSE status leaves through the break
                    // below, while most failures return from inside the loop and skip the cleanup
                    // after it.
                    while ((m_taskStatus != TaskStatus.TASK_BREAK) && (m_taskStatus != TaskStatus.TASK_DONE))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " 开始备份 : " + m_nTransmitLen + "   m_taskStatus=" + m_taskStatus.ToString(), false, "business");

                        if (m_taskStatus == TaskStatus.TASK_PAUSE)
                        {
                            
                            // Sleeps briefly, then leaves the loop; the cleanup after it still
                            // aborts the request.
                            Thread.Sleep(100);
                            break;
                        }
                        // TASK_ACTIVE from FileTaskStart, or the zero status value, is promoted to
                        // RUNNING on the first pass.
                        if (m_taskStatus == 0 || m_taskStatus == TaskStatus.TASK_ACTIVE)
                        {
                            m_taskStatus = TaskStatus.TASK_RUNNING;
                            m_file.SetFileStatus(FileStatus.TRANS_RUNNING);
                        }
                        // Nothing has been sent and there is no body stream, so this is a fresh
                        // start and ConnectToStream runs with the timestamp cleared.
                        if (m_nTransmitLen == 0 && m_HttpStream == null)
                        {
                            m_strTimeStamp = null;//续传标志
                            ConnectToStream();
                        }

                        if (m_nTransmitLen < m_nTotalSize)
                        {
                            ts1 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                            nEndMilliSecond = (long)ts1.TotalMilliseconds;

                            long pagesurplus = m_nTotalSize - m_nTransmitLen; //剩余需要上传长度
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "##############dccccccccccccccc#:m_nTotalSize=" + m_nTotalSize.ToString() + "  m_nTransmitLen=" + m_nTransmitLen.ToString()+ "  m_taskStatus=" + m_taskStatus.ToString(), false, "business");
                            // Full chunks are sent while at least m_nTmpFileSize bytes remain; the
                            // last, shorter piece goes through the else branch. Example: a total
                            // of 2,500,000 with a chunk of 1,048,576 gives two full chunks, then
                            // 402,848 bytes.
                            if (pagesurplus >= m_nTmpFileSize)
                            {
                                m_fileBuffer = new byte[m_nTmpFileSize];
                                try
                                {
                                    if (m_fileStream != null && m_HttpStream != null)
                                    {
                                        m_fileStream.Read(m_fileBuffer, 0, m_nTmpFileSize);
                                        m_HttpStream.Write(m_fileBuffer, 0, m_nTmpFileSize);
                                        // The new count is mirrored into the file, so a later run
                                        // that reads GetTransmitLength resumes from it.
                                        m_nTransmitLen += m_nTmpFileSize;
                                        m_file.SetTransmitLength(m_nTransmitLen);
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_strPath + " Send : " + m_nTransmitLen / 1024 / 1024
 + "MB", false, "business");
                                        // A successful write resets the static counter, which is
                                        // shared with other tasks and with ConnectToStream.
                                        FileTask.m_nStreamException = 0;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " Uploading : " + m_nTransmitLen, false, "business");
                                    }
                                    else
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + "#m_httpstream异常#" + FileTask.m_nStreamException + "次", false, "business");
                                        
                                        // Missing streams get two reconnect attempts, counted on
                                        // the shared counter. The third pass resets the counter,
                                        // sets BREAK and TRANS_PAUSE unless the file is already
                                        // paused, and returns.
                                        if (FileTask.m_nStreamException < 2)
                                        {
                                            ConnectToStream();

                                            FileTask.m_nStreamException++;
                                        }
                                        else
                                        {
                                            FileTask.m_nStreamException = 0;
                                            FileStatus fileStatus = m_file.GetFileStatus();
                                            if (fileStatus != FileStatus.TRANS_PAUSE)
                                            {
                                                m_taskStatus = TaskStatus.TASK_BREAK;
                                                m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                                            }
                                            m_fileBuffer = null;
                                            System.Threading.Thread.Sleep(5);
                                            return;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    long diskUsed = 0;
                                    long diskTotalSpace = 0;
                                    // A write failure is first tested against a full destination
                                    // disk. The disk key is the third segment of the destination
                                    // split on %2f; for "%2fa%2fb%2fc" the parts are "", "a", "b",
                                    // "c", so the key is "b". The first disk whose path contains
                                    // the key supplies the used and total space.
                                    List<diskInfo> diskList = DataInfoManager.GetDeviceDiskInfoListClone();
                                    string strDestPath = m_file.GetDestPath();
                                    string strDestDisk = null;
                                    if (strDestPath != null)
                                    {
                                        string[] path = strDestPath.Split(new string[] { "%2f" }, StringSplitOptions.None);
                                        if (path.Length > 2)
                                        {
                                            strDestDisk = path[2];
                                        }
                                    }
                                    // Without a disk key the method returns at once, without
                                    // retrying.
                                    if (string.IsNullOrEmpty(strDestDisk))
                                    {
                                        System.Threading.Thread.Sleep(5);
                                        return;
                                    }
                                    for (int ii = 0; ii < diskList.Count; ii++)
                                    {
                                        bool flag = diskList[ii].strDiskPath.Contains(strDestDisk);
                                        if (flag)
                                        {
                                            diskUsed = diskList[ii].nUsed;
                                            diskTotalSpace = diskList[ii].nSpace;
                                            break;
                                        }
                                    }

                                    // If used space plus this file's size reaches the disk size, a
                                    // warning is shown and the task ends as done at the current
                                    // length; a total of 0 skips the test. Example: used 90, space
                                    // 100 and a file of 15 give 105 >= 100.
                                    if (diskUsed + m_file.Size() >= diskTotalSpace && diskTotalSpace > 0)
                                    {
                                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                        m_file.SetTransmitLength(m_nTransmitLen);
                                        m_taskStatus = TaskStatus.TASK_DONE;
                                        m_file.SetFileStatus(FileStatus.TRANS_DONE);
                                        m_fileBuffer = null;
                                        Thread.Sleep(5);
                                        return;
                                    }
                                    // Otherwise the task retries up to 10 times, 5 seconds apart,
                                    // by reconnecting. ConnectToStream re-reads the server's
                                    // positive temp size, so the next pass resumes where the
                                    // server stopped.
                                    if (FileTask.m_nStreamException < 10)
                                    {
                                        Thread.Sleep(5000);
                                        ConnectToStream();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "---------------------------reconnect------------------", false, "business");
                                        FileTask.m_nStreamException++;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "#m_HttpStream异常#:" + FileTask.m_nStreamException + "次" + e.ToString(), false, "business");
                                    }
                                    else
                                    {
                                        // After 10 failures the counter resets, and the task
                                        // breaks with TRANS_PAUSE and returns without the cleanup
                                        // below.
                                        FileTask.m_nStreamException = 0;
                                        FileStatus fileStatus = m_file.GetFileStatus();
                                        if (fileStatus != FileStatus.TRANS_PAUSE)
                                        {
                                            m_taskStatus = TaskStatus.TASK_BREAK;
                                            m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                                            
                                        }
                                        m_fileBuffer = null;
                                        Thread.Sleep(5);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // The remainder is smaller than m_nTmpFileSize, which is an int,
                                // so the casts to int are exact.
                                m_fileBuffer = new byte[pagesurplus];
                                try
                                {
                                    if (m_fileStream != null && m_HttpStream != null)
                                    {
                                        m_fileStream.Read(m_fileBuffer, 0, (int)pagesurplus);
                                        m_HttpStream.Write(m_fileBuffer, 0, (int)pagesurplus);
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " Uploading : " + pagesurplus, false, "business");
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "dccccccccccccccc#:m_nTotalSize=" + m_nTotalSize.ToString() + "  m_nTransmitLen=" + m_nTransmitLen.ToString() + "  m_taskStatus=" + m_taskStatus.ToString(), false, "business");
                                        m_nTransmitLen = m_nTransmitLen + pagesurplus;
                                        m_file.SetTransmitLength(m_nTransmitLen);
                                    }
                                    else
                                    {
                                        // Missing streams here reconnect without counting, and the
                                        // next pass retries the remainder.
                                        ConnectToStream();
                                    }
                                }
                                catch (Exception e)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "#Stream异常#:" + e.Message, false, "business");
                                    // Uses the same 10-try, 5-second retry as full chunks, but the
                                    // final failure pauses, so the loop leaves at its next PAUSE
                                    // check and runs the cleanup.
                                    if (FileTask.m_nStreamException < 10)
                                    {
                                        Thread.Sleep(5000);
                                        ConnectToStream();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "---------------------------reconnect------------------", false, "business");
                                        FileTask.m_nStreamException++;
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, m_file.FileFullPath() + "#m_HttpStream异常#:" + FileTask.m_nStreamException + "次" + e.ToString(), false, "business");
                                    }
                                    else
                                    {
                                        Pause(true);
                                    }
                                }
                            }
                        }
                        else if (m_nTransmitLen == m_nTotalSize)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + "##############dccccccccccccccc#:m_nTotalSize=" + m_nTotalSize.ToString() + "  m_nTransmitLen=" + m_nTransmitLen.ToString() + "  m_taskStatus=" + m_taskStatus.ToString(), false, "business");
                            // All bytes are written, so the local file is closed first; the
                            // request body stream stays open until the response has been checked.
                            if (m_fileStream != null)
                            {
                                try
                                {
                                    m_fileStream.Close();
                                    m_fileStream = null;
                                }
                                catch (Exception e)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_fileStream.Close()异常：" + e.Message, false, "business");
                                }
                            }
                            m_file.SetCheckState(true);
                            if (m_WebRequest == null)
                            {
                                m_fileBuffer = null;
                                System.Threading.Thread.Sleep(5);
                                return;
                            }
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "指令发送" + (m_WebRequest).ToString(), false, "business");
                            // HttpUtility.HttpRequest completes the POST and returns the response
                            // text. An empty reply resets the speed and the stored length to 0 and
                            // pauses, so the next run starts with a stored length of 0.
                            string strRet = HttpUtility.HttpRequest(m_WebRequest);
                            if (string.IsNullOrEmpty(strRet))
                            {
                                m_fileBuffer = null;
                                m_nSpeed = 0;
                                m_nProgress = 0;
                                m_file.SetSpeed(m_nSpeed);
                                m_file.SetTransmitLength(m_nProgress);
                                m_taskStatus = TaskStatus.TASK_PAUSE;
                                m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + "上传指令未获取到回复", false, "business");
                                System.Threading.Thread.Sleep(5);
                                return;
                            }
                            int errorc = 0;
                            if (strRet != null && strRet.Contains("code"))
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " strRet #####: " + strRet, false, "business");
                                // A code that does not parse as an int leaves errorc at 0. Code
                                // -2040 shows the no-space warning and pauses, with speed and
                                // length reset.
                                String strcode = ParseManager.ParseKeyValue("code", strRet, true);
                                try
                                {
                                    errorc = int.Parse(strcode);
                                }
                                catch (Exception)
                                {

                                }
                                if (errorc==-2040)
                                {
                                    m_nSpeed = 0;
                                    m_nProgress = 0;
                                    m_file.SetSpeed(m_nSpeed);
                                    m_file.SetTransmitLength(m_nProgress);
                                    m_taskStatus = TaskStatus.TASK_PAUSE;
                                    m_file.SetFileStatus(FileStatus.TRANS_PAUSE);
                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                    m_fileBuffer = null;
                                    Thread.Sleep(5);
                                    return;
                                }
                            }                                                  
                            // The reply must carry a path. Without one, the method returns with
                            // the status unchanged, still RUNNING, and skips the cleanup below.
                            string strPath = ParseManage.ParseManager.ParseKeyValue("path", strRet, true);

                            if (string.IsNullOrEmpty(strPath))
                            {
                                m_fileBuffer = null;
                                System.Threading.Thread.Sleep(5);
                                return;                             
                            }
                            String tmpaa = m_file.GetDestPath();
                            // Both names are compared without their extension. Example: the
                            // destination %2fx%2freport.pdf becomes /x/report.pdf with base
                            // report; a server path /x/report(1).pdf gives report(1), which
                            // contains report, so the upload counts as finished.
                            string tt = m_file.GetDestPath().Replace("%2f", "/");
                            string Remindedbacksu = Path.GetFileName(tt);
                            string strDestPath_ = Path.GetFileName(strPath);
                            string strDestPath_1 = "";
                            if (!string.IsNullOrEmpty(Remindedbacksu) && Remindedbacksu.Contains("."))
                            {
                                // Text after the last '.' is dropped; a name without '.' is used
                                // whole.
                                strDestPath_1 = Remindedbacksu.Substring(0, Remindedbacksu.LastIndexOf('.'));
                            }
                            else
                            {
                                strDestPath_1 = Remindedbacksu;
                            }

                            string strDestPath_2 = "";
                            if (!string.IsNullOrEmpty(strDestPath_) && strDestPath_.Contains("."))
                            {
                                strDestPath_2 = strDestPath_.Substring(0, strDestPath_.LastIndexOf('.'));
                            }
                            else
                            {
                                strDestPath_2 = strDestPath_;
                            }
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"strPath="+ strPath + " tt=" + m_file.GetDestPath().Replace("%2f", "/"),false, "business");


                            // Success needs either the decoded destination to equal the server
                            // path, or one base name to contain the other.
                            if (!string.IsNullOrEmpty(strPath) && ((m_file.GetDestPath().Replace("%2f", "/") == strPath) || strDestPath_1.Contains(strDestPath_2) || strDestPath_2.Contains(strDestPath_1)))
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + " Upload finish", false, "business");
                                if (m_HttpStream != null)
                                {
                                    try
                                    {
                                        m_HttpStream.Close();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件关闭3+++++++++++++++", false, "business");

                                    }
                                    catch (Exception e)
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_HttpStream.Close()异常：" + e.Message, false, "business");
                                    }
                                }
                                ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                                nEndMilliSecond = (long)ts.TotalMilliseconds;
                                // The average speed is total bytes over the time since
                                // nStartMilliSecondTotalDone. Example: 10,485,760 bytes in 5,000
                                // ms gives 2,097,152 B/s, logged as 2048 KB/s.
                                if (nEndMilliSecond - nStartMilliSecond > 0)
                                {
                                    m_nAverageSpeed = (int)((m_nTransmitLen * 1000) /
                                        (nEndMilliSecond - nStartMilliSecondTotalDone));
                                }
                                // Only files marked as recorded at init get an update record from
                                // BehaviorController.
                                if (m_file.IsRecorded())
                                {
                                    BehaviorController.Instance().AddFileUpdateRecord(m_file);
                                }
                                m_taskStatus = TaskStatus.TASK_DONE;
                                m_file.SetFileStatus(FileStatus.TRANS_DONE);
                                // For image files, a high and a low thumbnail are built from the
                                // local file. They are sent with quality 1 and 3 to the still
                                // %2f-encoded destination kept in tmpaa.
                                if (WinApi.IsImage(m_file.FileFullPath()))
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileFullPath() + "上传完成开始上传缩略图", false, "business");
                                    long filesize = m_file.GetTransmitLength();
                                    string thumbnailurl = "";
                                    string thumbnailurlSmall = "";
                                    ThumbManage.SaveHeighImageToThumbnial(m_file.FileFullPath(), m_file.ModifyTime().ToString(), filesize, ref thumbnailurl);
                                    ThumbManage.SaveLowImageToThumbnial(m_file.FileFullPath(), m_file.ModifyTime().ToString(), filesize, ref thumbnailurlSmall);
                                    Sendthumbnail(thumbnailurl, tmpaa, 1);
                                    Sendthumbnail(thumbnailurlSmall, tmpaa, 3);
                                }
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "AverageSpeed : " + m_nAverageSpeed / 1024 + "KB/s", false, "business");
                            }
                            else
                            {
                                // On a path mismatch the body stream is closed, speed and stored
                                // length are reset to 0, and the task pauses.
                                if (m_HttpStream != null)
                                {
                                    try
                                    {
                                        m_HttpStream.Close();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件关闭4+++++++++++++++", false, "business");

                                    }
                                    catch (Exception e)
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_HttpStream.Close()异常：" + e.Message, false, "business");
                                    }
                                }
                                m_nSpeed = 0;
                                m_nProgress = 0;
                                m_file.SetSpeed(m_nSpeed);
                                m_file.SetTransmitLength(m_nProgress);
                                m_taskStatus = TaskStatus.TASK_PAUSE;
                                m_file.SetFileStatus(FileStatus.TRANS_PAUSE);

                                nStartMilliSecond = nEndMilliSecond;
                                nIdleTimes = 0;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, m_file.FileName() + "传输异常", false, "business");
                                m_fileBuffer = null;
                                Thread.Sleep(5);
                                return;
                            }
                        }
                        else if (m_nTransmitLen > m_nTotalSize)
                        {
                            // A count above the total is recorded once per path and logged on each
                            // pass; the status is not changed here.
                            if (!DataInfoManager.transmiterrInfo.ContainsKey(m_file.FileFullPath()))
                            {
                                DataInfoManager.transmiterrInfo.Add(m_file.FileFullPath(), m_nTotalSize);
                                string message = "传输长度异常 异常路径是：" + m_file.FileFullPath() + "  总长度" + m_nTotalSize.ToString() + "  传输长度" + m_nTransmitLen.ToString();
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, message, true, "business");
                            }
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输长度大于总长度" + m_file.FileFullPath() + " 传输长度 : " + m_nTransmitLen + "   m_taskStatus=" + m_taskStatus.ToString(), false, "business");
                        }

                        // Speed is sampled in windows longer than 500 ms, and shorter passes are
                        // only counted. Example: a chunk of 1,048,576, a count of 3 and a window
                        // of 800 ms give 4 chunks and 5,242,880 B/s, logged as 5120 KB/s.
                        // nEndMilliSecond is refreshed only while bytes remain.
                        if (nEndMilliSecond - nStartMilliSecond <= 500)
                        {
                            nIdleTimes++;
                        }
                        else
                        {
                            if (nEndMilliSecond - nStartMilliSecond > 0)
                            {
                                if (m_HttpStream != null)
                                {
                                    m_nSpeed = (int)(((long)m_nTmpFileSize * (nIdleTimes + 1)) * 1000 /
                                                    (nEndMilliSecond - nStartMilliSecond));
                                }
                                else
                                {
                                    m_nSpeed = 0;
                                }
                            }
                            m_file.SetSpeed(m_nSpeed);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Speed: " + m_nSpeed / 1024 + "KB/s", false, "business");
                            nStartMilliSecond = nEndMilliSecond;
                            nIdleTimes = 0;
                        }

                        // Progress is refreshed from the file, then SpeedLimitDelay and the
                        // Transsleeptime pause pace the next chunk.
                        m_nProgress = m_file.GetProgress();
                        SpeedLimitDelay();

                        System.Threading.Thread.Sleep(HttpUtility.Transsleeptime);
                    }
                    // Only a BREAK that ends the loop closes the local file here.
                    if (m_taskStatus == TaskStatus.TASK_BREAK)
                    {
                        if (m_fileStream != null)
                        {
                            try
                            {
                                m_fileStream.Close();
                            }
                            catch (Exception e)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + m_file.FileFullPath() + "m_fileStream.Close()异常：" + e.Message, false, "business");
                            }
                        }
                    }
                    m_fileBuffer = null;//释放内存
                    // The body stream reference is dropped without Close; the request is aborted
                    // and released, then a collection is forced to free the chunk buffers.
                    m_HttpStream = null;
                    if (m_WebRequest != null)
                    {
                        try
                        {
                            m_WebRequest.Abort();
                        }
                        catch (Exception e)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + "m_WebRequest.Abort()异常：" + e.Message, false, "business");
                        }
                    }
                    m_WebRequest = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// The task's file, set by InitFile only when the given file is an UploadFile. Until then
        /// it is null, and FileTaskStart is the only method here that checks for that.
        /// </summary>
        private UploadFile m_file = null;
    }
}
