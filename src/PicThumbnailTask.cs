/*
 * Downloads an image or video thumbnail for one remote path into a temporary local file, then
 * renames it to its final destination and converts HEIC images to JPEG on the way. One of the
 * InitFile overloads prepares the task's state, FileTaskStart hands FileTaskRun to RequestManager
 * to run, and FileTaskRun runs a polling loop until the task status becomes TASK_DONE or
 * TASK_BREAK. A static list shared by every instance counts repeated failures per remote path.
 * Once a path has failed twice, its next run fetches the full file instead of a server-made
 * thumbnail. Progress, speed and the ThumbFile's FileStatus are updated as the loop advances.
 */
using DSkin.Forms;
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Windows.Forms;
using WebRequestAPP;

namespace SoldeMex
{
    /// <summary>
    /// Relies on FileTask for its state fields (task id, paths, streams, sizes, status), which the
    /// methods below share.
    /// </summary>
    internal class PicThumbnailTask : FileTask
    {
        /// <summary>
        /// Static, so failure counts survive across task instances and later runs for the same
        /// remote path. Entries are added by DownloadError and removed by ContainsUnable.
        /// </summary>
        private static List<PicUnableLoad> m_listUnloadPic = new List<PicUnableLoad>();

        /// <summary>
        /// Status target for the transfer: every way out of FileTaskRun's loop also sets its
        /// original image to TRANS_DONE.
        /// </summary>
        private ThumbFile m_thumbFile = null;

        public PicThumbnailTask()
        {
        }

        public PicThumbnailTask(string strFilePath)
        {
            m_strPath = strFilePath;
        }

        /// <summary>
        /// Prepares a task that writes to an explicit destination and opens the temporary
        /// "DorderixTmp" stream right away. Returns false if the destination already exists, so an
        /// existing thumbnail is never fetched again.
        /// </summary>
        public bool InitFile(int nID, string strFilePath, string strPathDest, bool bRecord = false, string str = null)
        {
            bool right = false;
            m_taskStatus = TaskStatus.TASK_INIT;
            m_nSpeed = 0;
            m_nAverageSpeed = 0;
            m_bRecord = false;
            if (File.Exists(strPathDest))
            {
                FileInfo fileInfo = new FileInfo(strPathDest);
                // A zero-length leftover is deleted but the method still returns false, so a later
                // call is needed to download it.
                if (fileInfo.Length == 0)
                {
                    WinApi.DeleteLocalFile(strPathDest);
                }
                return right;
            }
            try
            {
                m_nTaskID = nID;
                m_strPath = strFilePath;
                m_strPathDest = strPathDest;
                m_thumbFile = FileFactory.Instance().CreateThumbFile(strPathDest, strFilePath);
                // FileMode.Create truncates any earlier partial temp file, so Length below is 0;
                // FileTaskRun later replaces this total with its own value.
                m_fileStream = new FileStream(string.Concat(m_strPathDest, "DorderixTmp"), FileMode.Create);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat("CreateThumnbail : ", m_strPathDest, "DorderixTmp"), false, "business");
                m_nTotalSize = m_fileStream.Length;
                m_nTransmitLen = 0;
                right = true;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat("Init --- ", strFilePath), false, "business");
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat("Thumbnail Exception : ", exception.Message), false, "business");
            }
            return right;
        }

        /// <summary>
        /// Same preparation, but paths come from the ThumbFile's original image, and stream
        /// creation is left to FileTaskRun because m_fileStream is set to null.
        /// </summary>
        public bool InitFile(int nID, ThumbFile thumbFile)
        {
            bool right = false;
            m_taskStatus = TaskStatus.TASK_INIT;
            m_nSpeed = 0;
            m_nAverageSpeed = 0;
            m_bRecord = false;
            m_thumbFile = thumbFile;
            if (File.Exists(thumbFile.m_originalImage.GetDestPath()))
            {
                FileInfo fileInfo = new FileInfo(thumbFile.m_originalImage.GetDestPath());
                if (fileInfo.Length == 0)
                {
                    WinApi.DeleteLocalFile(thumbFile.m_originalImage.GetDestPath());
                }
                return right;
            }
            try
            {
                m_nTaskID = nID;
                m_strPath = thumbFile.m_originalImage.GetSrcPath();
                m_strPathDest = thumbFile.m_originalImage.GetDestPath();
                m_fileStream = null;
                m_nTransmitLen = 0;
                right = true;
                // Tagging the image with the task id and TRANS_INIT happens only when the
                // destination does not yet exist.
                m_thumbFile.m_originalImage.SetTaskID(nID);
                m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_INIT);
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat("Thumbnail Exception : ", exception.Message), false, "business");
            }
            return right;
        }

        /// <summary>
        /// Turns encoded separators into backslashes before taking the last segment, e.g.
        /// "dir%2fsub%2fa.jpg" gives "a.jpg".
        /// </summary>
        public string GetFileName()
        {
            return Path.GetFileName(m_strPath.Replace("%2f", "\\"));
        }

        /// <summary>
        /// The download runs through RequestManager, which is keyed by task id, and not on the
        /// caller's thread here.
        /// </summary>
        public override void FileTaskStart()
        {
            RequestManager.FileDownLoad(m_nTaskID, new DorderixTask(FileTaskRun));
        }

        /// <summary>
        /// Returns true only when the path's entry has reached an error count of 1, meaning two
        /// recorded failures, and it removes that entry so the fallback is used once. After that
        /// the counting starts over.
        /// </summary>
        public bool ContainsUnable(string strPath)
        {
            bool flag = false;
            if (string.IsNullOrEmpty(strPath))
            {
                return flag;
            }
            try
            {
                for (int i = 0; i < m_listUnloadPic.Count; i++)
                {
                    // Entries with a count of 0 (one failure so far) are left in place and give
                    // false.
                    if (m_listUnloadPic[i].m_strPath != null && m_listUnloadPic[i].m_strPath == strPath && m_listUnloadPic[i].m_nErrorCount == 1)
                    {
                        m_listUnloadPic.RemoveAt(i);
                        flag = true;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                flag = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] Thumbnail Failed Download Pic ! : ", exception.Message }), false, "business");
                m_taskStatus = TaskStatus.TASK_DONE;
                m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
            }
            return flag;
        }

        /// <summary>
        /// Counts a failure for the path: the first failure adds an entry with count 0, and each
        /// later failure adds one. Example: fail, fail gives count 1, so the next ContainsUnable
        /// returns true.
        /// </summary>
        public void DownloadError(string strPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(strPath))
                {
                    int index = 0;
                    while (true)
                    {
                        if (index < m_listUnloadPic.Count)
                        {
                            if (m_listUnloadPic[index].m_strPath == strPath)
                            {
                                PicUnableLoad unableLoad = m_listUnloadPic[index];
                                // PicUnableLoad is a class, so this changes the entry stored in
                                // the list.
                                unableLoad.m_nErrorCount = unableLoad.m_nErrorCount + 1;
                                break;
                            }
                            else
                            {
                                index++;
                            }
                        }
                        else
                        {
                            PicUnableLoad picUnableLoad = new PicUnableLoad()
                            {
                                m_strPath = strPath,
                                m_nErrorCount = 0
                            };
                            m_listUnloadPic.Add(picUnableLoad);
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] Thumbnail DownloadError! : ", exception.Message }), false, "business");
                m_taskStatus = TaskStatus.TASK_DONE;
                m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
            }
        }

        /// <summary>
        /// Blocking loop that requests, reads, writes and finishes. m_nTransmitLen == 0 means no
        /// response stream exists yet. Reads go on while the transmitted length is below
        /// m_nTotalSize, and equality triggers finalisation.
        /// </summary>
        public override void FileTaskRun()
        {
            TimeSpan currentLocalTime = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan timeSpan = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long startMillis = (long)currentLocalTime.TotalMilliseconds;
            long currentTimeMillis = startMillis;
            long lastSpeedMillis = currentTimeMillis;
            int readCount = 0;
            long readLen = 0;
            HttpWebResponse response = null;
            // Provisional total of 2,097,152 bytes, which is also the size of the read buffer. It
            // is replaced by the real length when a read returns 0, or by the server-reported size
            // for full downloads.
            m_nTotalSize = 2097152;
            // Needed for the ThumbFile overload of InitFile, which leaves the stream unopened; if
            // it can't be opened the run just returns.
            if (m_fileStream == null)
            {
                try
                {
                    m_fileStream = new FileStream(string.Concat(m_strPathDest, "DorderixTmp"), FileMode.Create);
                }
                catch (Exception)
                {
                    return;
                }
            }
            m_nTmpFileSize = (int)m_nTotalSize;
            m_fileBuffer = new byte[m_nTmpFileSize];
            Thread.Sleep(10);
            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_RUNNING);
            while (m_taskStatus != TaskStatus.TASK_DONE && m_taskStatus != TaskStatus.TASK_BREAK)
            {
                // A paused task only adds a 50 ms delay on each pass; the rest of the pass still
                // runs.
                if (m_taskStatus == TaskStatus.TASK_PAUSE)
                {
                    Thread.Sleep(50);
                }
                if (m_nTransmitLen == 0)
                {
                    STR_URL url = new STR_URL();
                    // Videos always use the video-thumbnail URL. The fallback check below runs
                    // only for other files, and ContainsUnable's removal takes effect even when
                    // the path also contains ".heic".
                    if (WinApi.IsVideo(m_strPath))
                    {
                        url = RequestManager.MakeVideoThumbnailUrl(m_strPath);
                        HttpUtility.RequestMaker(ref m_WebRequest, url.GetUrl(1), false, true);
                    }
                    else if (ContainsUnable(m_strPath) || m_strPath.Contains(".heic"))
                    {
                        // Full-file download, used for HEIC files and for paths that failed twice.
                        // The server-reported size sets the total, so the loop reads the whole
                        // file rather than stopping at the provisional size.
                        url = RequestManager.MakeDownLoadUrl(m_strPath, 0);
                        if (HttpUtility.GetBaseOneSta())
                        {
                            HttpUtility.RequestMaker(ref m_WebRequest, url.GetUrl(0), true, true);
                        }
                        else
                        {
                            HttpUtility.RequestMaker(ref m_WebRequest, url.GetUrl(0), true, false);
                        }
                        m_nTotalSize = FileRequest.GetFileSize(m_strPath, false);
                        string moduleName = string.Concat("class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] Thumbnail Failed Download Pic ! : ");
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(moduleName, m_strPath), false, "business");
                    }
                    else
                    {
                        // Normal image path: asks the server for a generated thumbnail.
                        url = RequestManager.MakePicThumbnailUrl(m_strPath, "3");
                        HttpUtility.RequestMaker(ref m_WebRequest, url.GetUrl(1), false, false);
                    }
                    try
                    {
                        m_WebRequest.Method = "GET";
                        // This callback is process-wide on ServicePointManager, so it applies to
                        // every HTTPS request in the application, not just this one.
                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(HttpUtility.CheckValidationResult);
                        GC.Collect();
                        m_WebRequest.AllowWriteStreamBuffering = false;
                        // Timeout is in milliseconds, so 300000 waits up to five minutes for the
                        // response.
                        m_WebRequest.Timeout = 300000;
                        m_WebRequest.KeepAlive = true;
                        response = m_WebRequest.GetResponse() as HttpWebResponse;
                    }
                    catch (WebException webException)
                    {
                        // Any WebException ends the task: the status change makes the continue
                        // exit the loop.
                        response = webException.Response as HttpWebResponse;
                        m_taskStatus = TaskStatus.TASK_DONE;
                        m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                        m_fileStream.Close();
                        continue;
                    }
                    try
                    {
                        m_HttpStream = response.GetResponseStream();
                    }
                    catch (Exception exception)
                    {
                        string moduleName1 = string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] : ", m_strPath, exception.Message });
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, moduleName1, false, "business");
                        // Only this particular read-error message ends the task; for any other
                        // failure m_nTransmitLen stays 0, so the next pass builds and sends the
                        // request again.
                        if (exception.ToString().Contains("无法从传输连接中读取数据"))
                        {
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                            if (m_fileStream != null)
                            {
                                m_fileStream.Close();
                            }
                        }
                        Thread.Sleep(50);
                        continue;
                    }
                }
                if (m_nTransmitLen < m_nTotalSize)
                {
                    timeSpan = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    currentTimeMillis = (long)timeSpan.TotalMilliseconds;
                    m_fileBuffer = new byte[m_nTmpFileSize];
                    try
                    {
                        // Read may return fewer bytes than the buffer holds; only readLen bytes
                        // are written.
                        readLen = (long)m_HttpStream.Read(m_fileBuffer, 0, m_nTmpFileSize);
                        m_fileStream.Write(m_fileBuffer, 0, (int)readLen);
                        m_nTransmitLen = m_nTransmitLen + readLen;
                        // End of stream: the total becomes what was received, so the next pass
                        // takes the finalisation branch.
                        if (readLen == 0)
                        {
                            m_nTotalSize = m_nTransmitLen;
                            // A body under 64 bytes for a percent-encoded path counts as a failure
                            // toward the full-download fallback.
                            if (m_nTotalSize < 64 && m_strPath.Contains("%"))
                            {
                                DownloadError(m_strPath);
                            }
                        }
                    }
                    catch (Exception exception1)
                    {
                        string moduleName2 = string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] : ", m_strPath, exception1.Message });
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, moduleName2, false, "business");
                        // Exceptions whose text contains "EOF" end the task without counting a
                        // failure. Any other read exception counts one failure for percent-encoded
                        // paths, and also ends the task.
                        if (exception1.ToString().Contains("EOF"))
                        {
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                            if (m_fileStream != null)
                            {
                                m_fileStream.Close();
                            }
                        }
                        else
                        {
                            if (m_strPath.Contains("%"))
                            {
                                DownloadError(m_strPath);
                            }
                            m_taskStatus = TaskStatus.TASK_DONE;
                            m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                            m_fileStream.Close();
                        }
                        Thread.Sleep(50);
                        continue;
                    }
                }
                else if (m_nTransmitLen == m_nTotalSize)
                {
                    // Reached once received equals total; the stream is closed before the temp
                    // file is renamed, since an open file can't be renamed.
                    string strResult = HttpUtility.HttpRequest(m_WebRequest, null);
                    m_fileStream.Close();
                    timeSpan = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                    currentTimeMillis = (long)timeSpan.TotalMilliseconds;
                    if (currentTimeMillis - lastSpeedMillis > 0)
                    {
                        // Average in bytes per second over the whole run, e.g. 1,048,576 bytes in
                        // 2,000 ms gives 524,288, logged as 512 KB/s.
                        m_nAverageSpeed = (int)(m_nTransmitLen * 1000 / (currentTimeMillis - startMillis));
                    }
                    string moduleName3 = string.Concat("AverageSpeed : ", (int)m_nAverageSpeed / 1024, "KB/s");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, moduleName3, false, "business");
                    if (File.Exists(m_fileStream.Name))
                    {
                        try
                        {
                            Computer computer = new Computer();
                            // HEIC content is converted to a sibling JPEG named from the
                            // destination's part before its first dot plus "temp.jpg". That JPEG
                            // is then renamed to the destination file name.
                            if (m_strPath.Contains(".heic"))
                            {
                                string directoryName = Path.GetDirectoryName(m_fileStream.Name);
                                // Example: destination "C:\t\a.b.jpg" gives "C:\t\atemp.jpg" as
                                // the converted file.
                                string[] strArray = Path.GetFileName(m_strPathDest).Split(new char[] { '.' });
                                WinApi.changeheic(m_fileStream.Name, string.Concat(directoryName, "\\", strArray[0], "temp.jpg"));
                                computer.FileSystem.RenameFile(string.Concat(directoryName, "\\", strArray[0], "temp.jpg"), Path.GetFileName(m_strPathDest));
                            }
                            else
                            {
                                // RenameFile takes only a new name, so the file stays in the temp
                                // file's directory, which is the destination's directory.
                                computer.FileSystem.RenameFile(m_fileStream.Name, Path.GetFileName(m_strPathDest));
                            }
                        }
                        catch (Exception exception2)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] : ", exception2.Message }), false, "business");
                        }
                    }
                    // Set even when renaming failed, so the loop always ends after finalisation.
                    m_taskStatus = TaskStatus.TASK_DONE;
                    m_thumbFile.m_originalImage.SetFileStatus(FileStatus.TRANS_DONE);
                }
                // Passes within 500 ms of the last speed sample are only counted.
                if (500 >= currentTimeMillis - lastSpeedMillis)
                {
                    readCount++;
                }
                else
                {
                    // Estimates speed from the last read size times the reads since the last
                    // sample, e.g. 65,536 bytes × 5 reads × 1000 / 600 ms ≈ 546,133 B/s, logged as
                    // 533 KB/s.
                    m_nSpeed = (int)(readLen * (readCount + 1) * 1000 / (currentTimeMillis - lastSpeedMillis));
                    string strSpeed = string.Concat("Speed: ", (int)m_nSpeed / 1024, "KB/s");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strSpeed, false, "business");
                    lastSpeedMillis = currentTimeMillis;
                    readCount = 0;
                }
                if (m_nTotalSize != 0)
                {
                    // Progress is in tenths of a percent (0–1000), e.g. 524,288 of 2,097,152 gives
                    // 250.
                    m_nProgress = (int)((m_nTransmitLen * 1000) / m_nTotalSize);
                }
                else
                {
                    // A zero total (an empty body) is reported as complete.
                    m_nProgress = 1000;
                }
                Thread.Sleep(10);
            }
            // Runs after any exit from the loop; aborting releases the kept-alive connection held
            // by the request.
            m_fileBuffer = null;
            if (m_WebRequest != null)
            {
                try
                {
                    m_WebRequest.Abort();
                }
                catch (Exception exception3)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat(new object[] { "class [", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, "] -- Funcation : [", System.Reflection.MethodBase.GetCurrentMethod().Name, " Line:", new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber(), "] : m_WebRequest.Abort()异常：", exception3.Message }), false, "business");
                }
            }
        }

        /// <summary>
        /// One failure record per remote path; m_nErrorCount starts at 0 on the first failure, so 1
        /// means two failures.
        /// </summary>
        private class PicUnableLoad
        {
            public string m_strPath = "";

            public int m_nErrorCount = 0;

            public PicUnableLoad()
            {
            }
        }
    }
}
