/*
 * Downloads a high-resolution image for a thumbnail record into a temporary file, then renames it
 * to the destination once the transfer completes. One of the InitFile overloads prepares the task.
 * FileTaskStart hands FileTaskRun to RequestManager under the task ID. FileTaskRun then loops: it
 * builds a request while nothing has been received, reads the response in chunks into the
 * temporary file, and updates speed, progress and status. A static list shared by all instances
 * counts failed paths, so a later run can switch from the thumbnail URL to the full-file URL.
 * Callers poll GetProcess and Getstatus for per-mille progress and the task state.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Net;
using System.Net.Security;
using Microsoft.VisualBasic.Devices;
using WebRequestAPP;

namespace SoldeMex
{
    class PicHighThumbnailTask : FileTask
    {
        /// <summary>
        /// Shared by all instances: one entry per source path whose download failed, with a counter
        /// that DownloadError raises and ContainsUnable checks and clears.
        /// </summary>
        private static List<PicUnableLoad> m_listUnloadPic = new List<PicUnableLoad>();

        /// <summary>
        /// Thumbnail record whose original image receives the task ID and transfer status; both
        /// InitFile overloads set it, and FileTaskRun dereferences it directly, so InitFile must
        /// run first.
        /// </summary>
        private ThumbFile m_thumbFile = null;

        public PicHighThumbnailTask()
        {

        }

        /// <summary>
        /// Stores only the source path; an InitFile call is still needed to set the destination,
        /// the task ID and the thumbnail record.
        /// </summary>
        public PicHighThumbnailTask(String strFilePath)
        {
            m_strPath = strFilePath;
        }

        /// <summary>
        /// Returns false without further setup when the destination already exists; an empty
        /// destination is deleted first, so a later call can proceed. Otherwise opens the temporary
        /// file (destination plus "HighDorderixTmp") and returns true, or false if opening it
        /// throws.
        /// </summary>
        public bool InitFile(int nID, String strFilePath, String strPathDest, bool bRecord = false)
        {
            Boolean bRes = false;
            m_taskStatus = TaskStatus.TASK_INIT;
            m_nSpeed = 0;
            m_nAverageSpeed = 0;
            m_bRecord = false;
            if (File.Exists(strPathDest))
            {
                //如果文件存在且为空，直接删除本地文件
                FileInfo fi = new FileInfo(strPathDest);
                if (fi.Length == 0)
                {
                    WinApi.DeleteLocalFile(strPathDest);
                }
                return bRes;
            }
            try
            {
                m_nTaskID = nID;
                m_strPath = strFilePath;
                m_strPathDest = strPathDest;
                m_thumbFile = FileFactory.Instance().CreateThumbFile(strPathDest, strFilePath);
                m_fileStream = new FileStream(m_strPathDest + "HighDorderixTmp", FileMode.Create);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "CreateHighThumnbail : " + m_strPathDest + "HighDorderixTmp");
                // FileMode.Create truncates the file, so the length read here is 0; FileTaskRun
                // later replaces it with its own size estimate.
                m_nTotalSize = m_fileStream.Length;
                m_nTransmitLen = 0;
                bRes = true;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Init --- " + strFilePath);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "Thumbnail Exception : " + e.Message);
            }
            return bRes;
        }

        /// <summary>
        /// Unlike the path overload, opens no file: m_fileStream is cleared and FileTaskRun creates
        /// the temporary file itself. Returns false when the destination exists, deleting it first
        /// if it is empty.
        /// </summary>
        public bool InitFile(int nID, ThumbFile thumbFile)
        {
            Boolean bRes = false;
            m_taskStatus = TaskStatus.TASK_INIT;
            m_nSpeed = 0;
            m_nAverageSpeed = 0;
            m_bRecord = false;
            m_thumbFile = thumbFile;
            if (File.Exists(thumbFile.m_originalImage.GetDestPath()))
            {
                //如果文件存在且为空，直接删除本地文件
                FileInfo fi = new FileInfo(thumbFile.m_originalImage.GetDestPath());
                if (fi.Length == 0)
                {
                    WinApi.DeleteLocalFile(thumbFile.m_originalImage.GetDestPath());
                }
                return bRes;
            }
            try
            {
                m_nTaskID = nID;
                m_strPath = thumbFile.m_originalImage.GetSrcPath();
                m_strPathDest = thumbFile.m_originalImage.GetDestPath();
                m_fileStream = null;
                m_nTransmitLen = 0;
                // The expected size comes from the record only in the getthumbdown case; otherwise
                // the earlier value stays until FileTaskRun sets it.
                if (thumbFile.getthumbdown())
                {
                    m_nTotalSize = thumbFile.Size();
                }
                
                bRes = true;
                // Tags the original image with this task and marks its transfer as initialised, so
                // other code can match the record to this task.
                m_thumbFile.m_originalImage.SetTaskID(nID);
                m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_INIT);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "Thumbnail Exception : " + e.Message);
            }
            return bRes;
        }

        /// <summary>
        /// Turns each "%2f" into a backslash before taking the last path segment; for example
        /// "a%2fb%2fc.jpg" becomes "a\b\c.jpg" and yields "c.jpg".
        /// </summary>
        public string GetFileName()
        {
            return Path.GetFileName(m_strPath.Replace("%2f", "\\"));
        }

        public override void FileTaskStart()
        {
            // Hands FileTaskRun to RequestManager as the work to run for this task ID; the
            // transfer itself happens inside FileTaskRun.
            RequestManager.FileDownLoad(m_nTaskID, FileTaskRun);
        }

        /// <summary>
        /// Returns true only for a path that has failed twice (counter at 1), and removes that
        /// entry at the same time. As a result, the switch to the full-file URL in FileTaskRun
        /// happens once per such record. Returns false for a null or empty path and on any
        /// exception.
        /// </summary>
        public Boolean ContainsUnable(string strPath)
        {
            Boolean bRes = false;
            try
            {
                if (!string.IsNullOrEmpty(strPath))
                {
                    for (int i = 0; i < m_listUnloadPic.Count; i++)
                    {
                        if (m_listUnloadPic[i].m_strPath != null)
                        {
                            if (m_listUnloadPic[i].m_strPath == strPath)
                            {
                                if (m_listUnloadPic[i].m_nErrorCount == 1)
                                {
                                    m_listUnloadPic.RemoveAt(i);
                                    bRes = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                bRes = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Thumbnail Failed Download Pic ! : " + ex.Message);
            }
            return bRes;
        }

        /// <summary>
        /// The first failure of a path adds an entry with counter 0, and the second raises it to 1,
        /// the value ContainsUnable looks for. Paths are matched by exact string equality.
        /// </summary>
        public void DownloadError(string strPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(strPath))
                {
                    for (int i = 0; i < m_listUnloadPic.Count; i++)
                    {
                        if (m_listUnloadPic[i].m_strPath == strPath)
                        {
                            m_listUnloadPic[i].m_nErrorCount++;
                            return;
                        }
                    }
                    PicUnableLoad pic = new PicUnableLoad();
                    pic.m_strPath = strPath;
                    pic.m_nErrorCount = 0;
                    m_listUnloadPic.Add(pic);
                }
            }
            catch (System.Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Thumbnail DownloadError! : " + ex.Message);
            }
        }

        //缩略图高清下载
        public override void FileTaskRun()
        {
            // Milliseconds elapsed since the Unix epoch, used as the clock for the speed and
            // average-speed figures.
            TimeSpan ts1 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            TimeSpan ts2 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));

            long startTime = (long)ts1.TotalMilliseconds;
            long tt = startTime;

            // cacheTime marks the start of the current speed window, cacheDeltaTime counts passes
            // within that window, and cacheDeltaSize holds the byte count of the latest read.
            long cacheTime = tt;

            long cacheDeltaTime = 0;

            long cacheDeltaSize = 0;
            HttpWebResponse response = null;
            m_WebRequest = null;
            //下载原图 20MB
            m_nTotalSize = 20 << 20;

            // Reached when the thumbnail overload was used and no stream exists yet. If opening
            // the temporary file fails, the method returns; the status becomes TASK_BREAK only
            // when the exception text contains the given phrase.
            if (m_fileStream == null)
            {
                try
                {
                    m_fileStream = new FileStream(m_strPathDest + "HighDorderixTmp", FileMode.Create);
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString());
                    if (ex.ToString().Contains("另一进程使用"))
                    {
                        if (m_fileStream != null)
                        {
                            m_fileStream.Close();
                        }
                        m_taskStatus = TaskStatus.TASK_BREAK;
                    }
                    return;
                }
            }
            
            // The 20,971,520-byte figure fixes the read buffer size for the whole run, even when
            // the full-file branch later replaces m_nTotalSize with the real file size.
            m_nTmpFileSize = (int)m_nTotalSize;

            m_fileBuffer = new byte[m_nTmpFileSize];
            
            Thread.Sleep(10);

            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_RUNNING);
            // Runs until a step sets TASK_DONE or TASK_BREAK; a pause only adds a 50 ms wait to
            // each pass, and the rest of the pass still runs.
            while (m_taskStatus != TaskStatus.TASK_DONE && m_taskStatus != TaskStatus.TASK_BREAK)
            {
                if (m_taskStatus == TaskStatus.TASK_PAUSE)
                {
                    Thread.Sleep(50);
                }

                // A request is built only while no byte has been received, so a pass that failed
                // before reading returns here and sends a new one.
                if (m_nTransmitLen == 0)
                {
                    STR_URL strUrl;
                    if (WinApi.IsVideo(m_strPath))
                    {
                        strUrl = RequestManager.MakeVideoThumbnailUrl(m_strPath);
                        HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(1), false, true);
                    }
                    else
                    {
                        // ContainsUnable runs first and may remove its entry even when
                        // getthumbdown is true. The thumbnail URL is used unless the path has
                        // failed twice or the record asks for the full file.
                        if (!ContainsUnable(m_strPath) && !m_thumbFile.getthumbdown())
                        {
                            strUrl = RequestManager.MakePicThumbnailUrl(m_strPath, "1");
                            HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(1), false, false);
                        }
                        else
                        {
                            strUrl = RequestManager.MakeDownLoadUrl(m_strPath, 0);
                            if (HttpUtility.GetBaseOneSta())
                            {
                                HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true, true);
                            }
                            else
                            {
                                HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), true, false);
                            }
                            // In this branch the real file size replaces the 20 MB default, so
                            // completion is judged against the real size.
                            m_nTotalSize = FileRequest.GetFileSize(m_strPath, false);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Thumbnail Failed Download Pic ! : " + m_strPath);
                        }
                    }
                    try
                    {
                        m_WebRequest.Method = "GET";
                        // The callback is assigned on ServicePointManager, so it applies to every
                        // HTTPS request in the process, not only this one.
                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(HttpUtility.CheckValidationResult);
                        GC.Collect();
                        m_WebRequest.AllowWriteStreamBuffering = false;
                        // Limit in milliseconds for GetResponse, here 10 seconds.
                        m_WebRequest.Timeout = 10000;
                        m_WebRequest.KeepAlive = true;
                        response = m_WebRequest.GetResponse() as HttpWebResponse;
                    }
                    catch (Exception ex)
                    {
                        // A failed request ends the loop either way. A full-file transfer ends
                        // with TASK_BREAK; a thumbnail fetch ends with TASK_DONE and the original
                        // image marked done, and no file is renamed.
                        if (m_thumbFile.getthumbdown())
                        {
                            m_fileStream.Close();
                            m_taskStatus = TaskStatus.TASK_BREAK;
                        }
                        else
                        {
                            m_fileStream.Close();
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString());
                        Thread.Sleep(10);
                        continue;
                    }
                    try
                    {
                        m_HttpStream = response.GetResponseStream();
                    }
                    catch (Exception ex)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                        // Only the getthumbdown case stops here. Otherwise the status is
                        // unchanged, and with m_nTransmitLen still 0 the next pass sends a new
                        // request.
                        if (m_thumbFile.getthumbdown())
                        {
                            m_fileStream.Close();
                            m_taskStatus = TaskStatus.TASK_BREAK;
                        }
                        Thread.Sleep(10);
                        continue;
                    }
                }

                // Chunk phase: each pass reads once, up to the buffer size, appends the bytes to
                // the temporary file and adds the count to m_nTransmitLen.
                if (m_nTransmitLen < m_nTotalSize)
                {
                    TimeSpan tt1 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                    tt = (long)tt1.TotalMilliseconds;
                    long nResidueSize = m_nTotalSize - m_nTransmitLen;

                    m_fileBuffer = new byte[m_nTmpFileSize];
                    try
                    {
                        cacheDeltaSize = m_HttpStream.Read(m_fileBuffer, 0, m_nTmpFileSize);
                        m_fileStream.Write(m_fileBuffer, 0, (int)cacheDeltaSize);
                        m_nTransmitLen = m_nTransmitLen + cacheDeltaSize;
                        // Zero bytes read means the response has ended, so the total is set to
                        // what arrived and the next pass takes the equality branch and finishes.
                        if (cacheDeltaSize == 0)
                        {
                            m_nTotalSize = m_nTransmitLen;
                            if (m_nTotalSize < 64)
                            {
                                //下载出来的文件小于64时 判断为不能下载
                                if (m_strPath.Contains("%"))
                                {
                                    DownloadError(m_strPath);
                                }
                            }
                        }
                        if (m_thumbFile.getthumbdown())
                        {
                            // Per-mille progress; for example, 5,242,880 of 20,971,520 bytes gives
                            // 250.
                            m_nProgress = (int)(m_nTransmitLen * 1000 / m_nTotalSize);
                        }
                    }
                    catch (Exception ex)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                        // A failed read records the path through DownloadError only when the path
                        // contains "%". The loop then ends in the same two ways as after a failed
                        // request.
                        if (m_strPath.Contains("%"))
                        {
                            //文件名后的参数解析错误时
                            DownloadError(m_strPath);
                        }
                        if (m_thumbFile.getthumbdown())
                        {
                            m_fileStream.Close();
                            m_taskStatus = TaskStatus.TASK_BREAK;
                        }
                        else
                        {
                            m_fileStream.Close();
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                        }
                        Thread.Sleep(10);
                        continue;
                    }
                }
                //若下载数据量==总数据量，下载结束
                else if (m_nTransmitLen == m_nTotalSize)
                {
                    //方便对接vag001
                    string tt4 = HttpUtility.HttpRequest(m_WebRequest, null);

                    // The stream is closed before the rename, so the temporary file is no longer
                    // held open.
                    m_fileStream.Close();
                    TimeSpan tt1 = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                    tt = (long)tt1.TotalMilliseconds;
                    // Bytes per second over the whole run; for example, 2,097,152 bytes in 1,000
                    // ms gives 2,097,152, logged as 2048 KB/s.
                    if (tt - cacheTime > 0 && tt - startTime > 0)
                    {
                        m_nAverageSpeed = (int)(m_nTransmitLen * 1000 / (tt - startTime));
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "AverageSpeed : " + m_nAverageSpeed / 1024 + "KB/s");
                    // RenameFile takes only a new file name, so the file stays in its folder and
                    // loses the "HighDorderixTmp" suffix: "x.jpgHighDorderixTmp" becomes "x.jpg".
                    // A failed rename is only logged, and the task still ends as done.
                    if (File.Exists(m_fileStream.Name))
                    {
                        try
                        {
                            Computer mycomputer = new Computer();
                            mycomputer.FileSystem.RenameFile(m_fileStream.Name, Path.GetFileName(m_strPathDest));
                        }
                        catch (Exception ex)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                        }
                    }
                    m_taskStatus = TaskStatus.TASK_DONE;
                    m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                }

                // Passes within 500 ms of cacheTime are only counted. After that, speed is
                // estimated as the last chunk times (passes + 1) over the elapsed time. Example:
                // 65,536 bytes, 4 counted passes and 600 ms give 546,133 bytes/s, logged as 533
                // KB/s.
                if (!(500 < tt - cacheTime))
                {
                    cacheDeltaTime++;
                }
                else
                {
                    m_nSpeed = (int)(cacheDeltaSize * (cacheDeltaTime + 1) * 1000 / (tt - cacheTime));
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Speed: " + m_nSpeed / 1024 + "KB/s");
                    cacheTime = tt;
                    cacheDeltaTime = 0;
                }

                // A total of zero counts as finished (1000); otherwise progress is per mille of
                // the total.
                if (m_nTotalSize == 0)
                {
                    m_nProgress = 1000;
                }
                else
                {
                    m_nProgress = (int)(m_nTransmitLen * 1000 / m_nTotalSize);
                }

                Thread.Sleep(10);
            }
            // Drops the large buffer and aborts the request, whether the loop ended by success or
            // by failure.
            m_fileBuffer = null;
            if (m_WebRequest != null)
            {
                try
                {
                    m_WebRequest.Abort();
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : m_WebRequest.Abort()异常：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Progress in per mille, from 0 to 1000, as last set by FileTaskRun.
        /// </summary>
        public int GetProcess()
        {
            return m_nProgress;
        }

        public TaskStatus Getstatus()
        {
            return m_taskStatus;
        }

        /// <summary>
        /// Failure record for one source path; m_nErrorCount starts at 0 on the first failure and
        /// reaches 1 on the second.
        /// </summary>
        private class PicUnableLoad
        {
            public string m_strPath = "";
            public int m_nErrorCount = 0;
        }
    }
}
