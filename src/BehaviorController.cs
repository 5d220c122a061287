/*
 * Runs the background work behind file transfers through one lazily created instance. Calls such
 * as UploadFile, DownloadFile, DeleteTransmitTaskAndRecord and AddDiskFormatTask push slow work
 * onto concurrent queues instead of doing it inline: size lookups, database inserts, updates and
 * deletes, and disk format requests. MainTask polls these queues about every 10 ms. When a queue
 * group has items and its worker field is null, it starts a DorderixThread running
 * FileSizeRequest, DatabaseTask or DiskFormatTask. Each worker empties its queues and then sets
 * its own field back to null, so a later pass can start a new one. FileSizeRequest feeds size
 * results into the update queue, which links it to DatabaseTask.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Reflection;
using System.Diagnostics;

namespace SoldeMex
{
    class BehaviorController
    {
        /// <summary>
        /// Loop guard for MainTask: once it is true, the polling loop exits at its next check.
        /// </summary>
        private bool m_bDistory = false;

        /// <summary>
        /// Uploads that resume a partial transfer. FileSizeRequest sets their transmit length from
        /// the size reported for the temporary destination path.
        /// </summary>
        private ConcurrentQueue<UploadFile> m_queContinueUpload = new ConcurrentQueue<UploadFile>();
        private System.Object m_synObjContinueUpload = new System.Object();
        /// <summary>
        /// Downloads that resume a partial transfer. Their transmit length comes from the length of
        /// the local temporary file.
        /// </summary>
        private ConcurrentQueue<DownloadFile> m_queContinueDownload = new ConcurrentQueue<DownloadFile>();
        private System.Object m_synObjContinueDownload = new System.Object();
        /// <summary>
        /// Downloads whose size is still -1. FileSizeRequest fetches the size, then queues a
        /// database update for the file.
        /// </summary>
        private ConcurrentQueue<DownloadFile> m_queDownloadSizeGet = new ConcurrentQueue<DownloadFile>();
        private System.Object m_synObjDownloadSizeGet = new System.Object();

        /// <summary>
        /// The three database queues below are emptied by DatabaseTask inside one transaction:
        /// inserts here, updates and deletes next.
        /// </summary>
        private ConcurrentQueue<baseFile> m_queSaveToDb = new ConcurrentQueue<baseFile>();
        private System.Object m_synObjSaveToDb = new System.Object();
        private ConcurrentQueue<baseFile> m_queUpdateToDb = new ConcurrentQueue<baseFile>();
        private System.Object m_synObjUpdateToDb = new System.Object();
        private ConcurrentQueue<baseFile> m_queDeleteRecord = new ConcurrentQueue<baseFile>();
        private System.Object m_synObjDeleteRecord = new System.Object();

        /// <summary>
        /// Disk UUIDs waiting for a format request, handled one per DiskFormatTask run.
        /// </summary>
        private ConcurrentQueue<string> m_queDiskFormat = new ConcurrentQueue<string>();

        /// <summary>
        /// A null worker field means no worker is running for that queue group, which is what
        /// MainTask checks before creating one. Each worker method clears its own field when it
        /// finishes.
        /// </summary>
        DorderixThread m_nMainThread = null;
        DorderixThread m_nDataBaseThread = null;
        DorderixThread m_nFileRequestThread = null;
        DorderixThread m_nFormatDiskTask = null;

        public BehaviorController()
        {
        }

        private static BehaviorController m_nInstance = null;
        /// <summary>
        /// Builds the instance on the first call and starts MainTask for it; later calls return the
        /// same object. After Distory or Dispose clears m_nInstance, the next call builds a new
        /// instance with empty queues.
        /// </summary>
        public static BehaviorController Instance()
        {
            if (m_nInstance == null)
            {
                m_nInstance = new BehaviorController();

                m_nInstance.m_nMainThread = new DorderixThread();
                m_nInstance.m_nMainThread.AddTask(new DorderixTask(m_nInstance.MainTask));        
                m_nInstance.m_nMainThread.TaskStart(0);

                m_nInstance.m_bDistory = false;
            }

            return m_nInstance;
        }

        /// <summary>
        /// Clears the worker references, sets m_bDistory so the MainTask loop ends, and drops the
        /// instance. Items still queued stay with the old object and are not carried over to the
        /// next Instance().
        /// </summary>
        public static void Distory()
        {
            if (m_nInstance != null)
            {
                m_nInstance.m_nMainThread = null;
                m_nInstance.m_nDataBaseThread = null;
                m_nInstance.m_nFileRequestThread = null;
                m_nInstance.m_nFormatDiskTask = null;

                m_nInstance.m_bDistory = true;

                m_nInstance = null;
            }
        }

        /// <summary>
        /// Same clearing as Distory, called on the instance itself. It also nulls the static
        /// instance, so the next Instance() call creates a fresh one.
        /// </summary>
        public void Dispose()
        {
            m_nMainThread = null;
            m_nDataBaseThread = null;
            m_nFileRequestThread = null;
            m_nFormatDiskTask = null; 

            m_bDistory = true;

            m_nInstance = null;
        }

        public void MainTask()
        {
            while(!m_bDistory)
            {
                // A file worker starts when any of the three file queues has items and none is
                // running. Items queued while it runs are handled by that same worker, because its
                // loop rechecks all three queues.
                if(m_nFileRequestThread == null && (m_queDownloadSizeGet.Count>0 || m_queContinueUpload.Count>0 || m_queContinueDownload.Count>0))
                {
                    m_nFileRequestThread = new DorderixThread();
                    m_nFileRequestThread.AddTask(new DorderixTask(FileSizeRequest));
                    m_nFileRequestThread.TaskStart(0);
                }

                // Same rule for the three database queues: at most one DatabaseTask worker at a
                // time.
                if(m_nDataBaseThread == null && (m_queSaveToDb.Count > 0 || m_queUpdateToDb.Count > 0 || m_queDeleteRecord.Count > 0))
                {
                    m_nDataBaseThread = new DorderixThread();
                    m_nDataBaseThread.AddTask(new DorderixTask(DatabaseTask));
                    m_nDataBaseThread.TaskStart(0);
                }

                if(m_nFormatDiskTask == null && m_queDiskFormat.Count > 0)
                {
                    m_nFormatDiskTask = new DorderixThread();
                    m_nFormatDiskTask.AddTask(new DorderixTask(DiskFormatTask));
                    m_nFormatDiskTask.TaskStart(0);
                }
                // Runs on every pass whatever the queue state, so with the 10 ms sleep it is
                // called up to about 100 times a second.
                ThumbManage.LoadManage();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void AddDiskFormatTask(string strDiskUUID)
        {
            // Contains scans the queue, so a UUID already waiting is not added twice. A UUID that
            // has already been dequeued can be queued again.
            if (!m_queDiskFormat.Contains(strDiskUUID))
                m_queDiskFormat.Enqueue(strDiskUUID);
        }
        /// <summary>
        /// Handles one UUID per run. If more remain, MainTask sees the queue is not empty and
        /// starts another run once the field is null.
        /// </summary>
        private void DiskFormatTask()
        {
            if(m_queDiskFormat.Count > 0)
            {
                string strUUID = null;
                m_queDiskFormat.TryDequeue(out strUUID);

                diskInfo disk = DataInfoManager.GetDiskInfoByUUID(strUUID);
                
                if(disk != null)
                {
                    HttpWebRequest wRequest = null;
                    STR_URL formatURL;
                    // Disks whose type contains "sd" or "udisk" are addressed by UUID through
                    // MakeFormatDiskUrl. Any other disk is addressed by its type string through
                    // MakeFormatDiskUrl1.
                    if (disk.strDiskType.Contains("sd") || disk.strDiskType.Contains("udisk"))
                        formatURL = RequestManager.MakeFormatDiskUrl(strUUID);
                    else
                        formatURL = RequestManager.MakeFormatDiskUrl1(disk.strDiskType);
                    WebRequestAPP.HttpUtility.RequestMaker(ref wRequest, formatURL.GetUrl(0), true, false);

                    wRequest.Method = "POST";
                    wRequest.AllowWriteStreamBuffering = true;
                    wRequest.Timeout = 1000 * 60; // 1 mins

                    HttpWebResponse wResponse = null;
                    // Leaves the last byte free for a terminator, so one read takes at most 255
                    // bytes of the reply.
                    byte []bFormatResponse = new byte[256];
                    try
                    {
                        wResponse = wRequest.GetResponse() as HttpWebResponse;
                    }
                    catch (System.Exception Ex)
                    {
                        // The log text holds the declaring class, the method name and the line
                        // number of a StackFrame created with file info. That line number is 0
                        // when no debug symbols are present.
                        SoldeMex.RuntimeLog.WriteLine(SoldeMex.RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + Ex.Message, false, "business");
                    }
                    // If the response stream cannot be obtained, progress is set to -1. The worker
                    // field is cleared before returning, so remaining UUIDs still get a worker.
                    Stream stream = null;
                    try
                    {
                        stream = wResponse.GetResponseStream();
                    }
                    catch (System.Exception Ex)
                    {
                        SoldeMex.RuntimeLog.WriteLine(SoldeMex.RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + Ex.Message, false, "business");
                        disk.SetDiskFormatProgress(-1);
                        m_nFormatDiskTask = null;
                        return;
                    }
                    
                    // Uses a single Read call. For example, a 40-byte reply gives len 40, and byte
                    // 40 is set to 0.
                    int len = stream.Read(bFormatResponse, 0, bFormatResponse.Length - 1);
                    bFormatResponse[len] = 0;
                    // The whole 256-byte buffer is decoded, trailing zero bytes included, and
                    // ParseKeyValue then takes the "code" value from that text.
                    string sFormatResponse = Encoding.Default.GetString(bFormatResponse);
                    string strRet = ParseManage.ParseManager.ParseKeyValue("code", sFormatResponse, false);
                   
                    // Only code "0" counts as success and sets progress to 100. Any other value,
                    // or no code at all, sets -1.
                    if (strRet == "0")
                        disk.SetDiskFormatProgress(100);
                    else
                        disk.SetDiskFormatProgress(-1);

                    wRequest.Abort();
                }
            }

            // Reached both after a finished request and when the queue was empty or the disk was
            // not found.
            m_nFormatDiskTask = null;
        }
        /// <summary>
        /// Loops until all three queues are empty, taking at most one item from each queue per
        /// pass, so the queues are served in turn.
        /// </summary>
        public void FileSizeRequest()
        {
            while(m_queDownloadSizeGet.Count>0 || m_queContinueUpload.Count>0 || m_queContinueDownload.Count>0)
            {
                if (m_queDownloadSizeGet.Count > 0)
                {
                    DownloadFile tmpFile = null;
                    m_queDownloadSizeGet.TryDequeue(out tmpFile);
                    if (tmpFile != null)
                    {
                        // The fetched size is stored on the file, and the file is queued for a
                        // database update, which DatabaseTask then writes.
                        tmpFile.SetSize(FileRequest.GetFileSize(tmpFile.FileFullPath(), false));
                        AddFileUpdateRecord(tmpFile);
                    }
                }

                if(m_queContinueUpload.Count > 0)
                {
                    UploadFile tmpUpFile = null;
                    m_queContinueUpload.TryDequeue(out tmpUpFile);
                    if (tmpUpFile != null)
                    {
                        // Records how much of the upload already exists at the temporary
                        // destination, as reported by FileRequest.
                        tmpUpFile.SetTransmitLength(FileRequest.GetFileSize(tmpUpFile.GetDestTmpPath(), false));
                    }
                }

                if(m_queContinueDownload.Count>0)
                {
                    DownloadFile tmpDownFile = null;
                    m_queContinueDownload.TryDequeue(out tmpDownFile);
                    if (tmpDownFile != null)
                    {
                        try
                        {
                            // A missing temporary file leaves the transmit length unchanged. An
                            // exception while reading it resets the length to 0.
                            if (File.Exists(tmpDownFile.GetDestTmpPath()))
                            {
                                FileInfo fileInfo = new FileInfo(tmpDownFile.GetDestTmpPath());
                                tmpDownFile.SetTransmitLength(fileInfo.Length);
                            }
                        }
                        catch(Exception)
                        {
                            tmpDownFile.SetTransmitLength(0);
                        }
                    }
                }
            }
            m_nFileRequestThread = null;
        }

        public void DatabaseTask()
        {
            // If the transaction cannot be opened the worker field is cleared, so MainTask can
            // start another database worker on a later pass.
            if(!DataInfoManager.DatabaseDbTranscation())
            {
                m_nDataBaseThread = null;
                return;
            }

            // Each pass applies at most one insert, one update and one delete, in that order, all
            // in the single transaction. Items queued while this loop runs join the same commit.
            while(m_queSaveToDb.Count > 0 || m_queUpdateToDb.Count >0 || m_queDeleteRecord.Count>0 )
            {
                if(m_queSaveToDb.Count > 0 )
                {
                    baseFile tmpFile = null;
                    m_queSaveToDb.TryDequeue(out tmpFile);
                    DataInfoManager.InsertFileTransmitItem(tmpFile);
                }
                if(m_queUpdateToDb.Count > 0 )
                {
                    baseFile tmpFile = null;
                    m_queUpdateToDb.TryDequeue(out tmpFile);
                    DataInfoManager.UpdateFiletransmitItem(tmpFile);
                }
                if (m_queDeleteRecord.Count > 0)
                {
                    baseFile tmpFile = null;
                    m_queDeleteRecord.TryDequeue(out tmpFile);
                    DataInfoManager.DeleteFileTransmitRecord(tmpFile);
                }
            }

            // Commits once, after all three queues are empty, so a burst of changes costs one
            // transaction.
            DataInfoManager.DatabaseCommit();

            m_nDataBaseThread = null;
        }

        /// <summary>
        /// Queues a row update that the next DatabaseTask run writes. FileSizeRequest also uses it
        /// after storing a fetched size.
        /// </summary>
        public void AddFileUpdateRecord(baseFile file)
        {
            m_queUpdateToDb.Enqueue(file);
        }

        /// <summary>
        /// The in-memory lists and queues are touched only when Invaild() returns true, but the
        /// transmit task is added in every case. Passing bFromDB as true skips the database insert
        /// while still adding the file to the lists.
        /// </summary>
        public int UploadFile(UploadFile uploadFile, bool bFromDB = false)
        {
            if(uploadFile.Invaild())
            {
                if(uploadFile.IsRecorded())
                {   
                    DataInfoManager.m_TransUpload.AddFile(uploadFile);
                    DataInfoManager.m_AllUploadFile.AddFile(uploadFile);
                    if(!bFromDB)
                    {
                        m_queSaveToDb.Enqueue(uploadFile);
                    }
                }     
                
                if(uploadFile.IsContinue())
                {
                    m_queContinueUpload.Enqueue(uploadFile);
                }
            }
             
            // Returns whatever FileTransmit.AddUpLoadTask returns.
            return FileTransmit.AddUpLoadTask(uploadFile);
        }

        /// <summary>
        /// Unlike UploadFile, there is no validity check, and continue handling applies only to
        /// recorded files. A size of -1 queues a lookup whose result later reaches the database
        /// through the update queue.
        /// </summary>
        public int DownloadFile(DownloadFile downloadFile, bool bFromDB = false)
        {         
            if(downloadFile.IsRecorded())
            {
                DataInfoManager.m_TransDownload.AddFile(downloadFile);
                DataInfoManager.m_AllDownloadFile.AddFile(downloadFile);

                if (!bFromDB)
                {
                    m_queSaveToDb.Enqueue(downloadFile);
                }

                if (downloadFile.IsContinue())
                {
                    m_queContinueDownload.Enqueue(downloadFile);
                }
            }

            if(downloadFile.Size() == -1)
            {
                m_queDownloadSizeGet.Enqueue(downloadFile);
            }
 
            return FileTransmit.AddDownLoadTask(downloadFile);
        }

        /// <summary>
        /// Returns false for null, or for a file whose type does not match its IsLocalFile side: a
        /// local file must be an UploadFile and a remote one a DownloadFile. A transfer task is
        /// cancelled only if its status is not TRANS_DONE, and a database delete is queued only for
        /// recorded files.
        /// </summary>
        public bool DeleteTransmitTaskAndRecord(baseFile file)
        {
            bool bRet = false;
            if(file == null)
                return bRet;
            
            if (file.IsLocalFile())
            {
                UploadFile upFile = file as UploadFile;
                if (upFile != null)
                {
                    if (upFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        FileTransmit.DeleteUploadTaskByTaskID(upFile.GetTaskID());

                    if (upFile.IsRecorded())
                    {
                        m_queDeleteRecord.Enqueue(upFile);
                    }
                    bRet = true;
                }
            }
            else
            {
                DownloadFile downFile = file as DownloadFile;
                if (downFile != null)
                {
                    if (downFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        FileTransmit.DeleteDownloadTaskByTaskID(downFile.GetTaskID(), true, "");

                    if (downFile.IsRecorded())
                    {
                        m_queDeleteRecord.Enqueue(downFile);
                    }

                    bRet = true;
                }
            }

            return bRet;
        }

        //create upload file RemoteFile 
        public static RemoteFile UploadToRemote(UploadFile uploadFile)
        {
            RemoteFile retFile = null;

            bool bDir = uploadFile.IsDirectory();

            string strFileName = "";
            // "%2f" in the destination becomes a backslash before the last segment is taken. For
            // example, "docs%2freport.txt" becomes "docs\report.txt", which yields "report.txt".
            // An empty path leaves the name as "".
            if (!String.IsNullOrEmpty(uploadFile.GetDestPath()))
                strFileName = System.IO.Path.GetFileName(uploadFile.GetDestPath().Replace("%2f", "\\"));

            long lCreateTime = uploadFile.CreateTime();
            long lChangedTime = uploadFile.ModifyTime();
            long lFileSize = uploadFile.Size();

            if (!bDir)
            {
                try
                {
                    retFile = FileFactory.Instance().CreateRemoteFile(strFileName, lCreateTime, lChangedTime, lFileSize);
                }
                catch (System.Exception Ex)
                {
                    SoldeMex.RuntimeLog.WriteLine(SoldeMex.RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + Ex.Message, false, "business");
                }
            }
            else
            {
                try
                {
                    retFile = FileFactory.Instance().CreateRemoteDirectory(strFileName, lCreateTime, lChangedTime, lFileSize);
                }
                catch (System.Exception Ex)
                {
                    SoldeMex.RuntimeLog.WriteLine(SoldeMex.RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + Ex.Message, false, "business");
                }
            }

            return retFile;

        }

    }
}
