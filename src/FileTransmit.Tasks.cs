/*
 * Holds the client's file-transfer jobs in static state. Uploads and downloads are kept in
 * dictionaries keyed by integer IDs, with linked lists giving their start and display order;
 * thumbnail, move/copy, recovery and delete jobs sit in their own dictionaries, and each kind has
 * its own Mutex. TaskManage is the polling entry point: it reloads persisted records once after
 * login, starts queued transfers up to their concurrency caps, retires finished ones into
 * completed lists, applies deferred pause or delete-all requests, feeds directory jobs and
 * thumbnails, and periodically drives automatic backup. Backup scans run on worker threads and
 * queue changed files per folder, and CheckBackUpTask hands one folder at a time to the single
 * auto-backup task. Index-based UI calls depend on the current order lists, and after Dispose
 * nothing resumes until InitConnect runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SoldeMex
{
    public class FileTransmit
    {
        /// <summary>
        /// When true, GetUpLoadingCount counts running tasks across the whole upload order instead
        /// of only its first ten entries.
        /// </summary>
        public static bool IsHertOut = false;
        /// <summary>
        /// Download counterpart of IsHertOut, read by GetDownLoadingCount.
        /// </summary>
        public static bool IsHertOutdown = false;

        /// <summary>
        /// Each mutex guards its own task dictionary and, for uploads and downloads, the matching
        /// order list as well. A System.Threading.Mutex belongs to the thread that acquired it, so
        /// every WaitOne must be paired with ReleaseMutex on that same thread.
        /// </summary>
        private static Mutex m_MutexUpload = new Mutex();
        private static Mutex m_MutexDownLoad = new Mutex();
        private static Mutex m_MutexThumbnail = new Mutex();
        /// <summary>
        /// High-resolution thumbnails have their own dictionary and mutex, separate from the normal
        /// thumbnail pair, so both kinds can hand out the same IDs in the 500 to 999 range.
        /// </summary>
        private static Mutex m_MutexHighThumbnail = new Mutex();
        private static Mutex m_MutexCopy = new Mutex();
        private static Mutex m_MutexRecovey = new Mutex();
        private static Mutex m_MutexRecoveyDel = new Mutex();
        private static Mutex m_MutexFileDel = new Mutex();
        /// <summary>
        /// ID window for recovery-delete jobs. AddFileRecoveryDelTask searches upward from
        /// countstart for a free key below countend, and the start and stop helpers only act on IDs
        /// below countend.
        /// </summary>
        public static int countstart = 120000;
        public static int countend = 130000;
        /// <summary>
        /// ID window for my-space delete jobs, searched the same way by AddFileMyspaceDelTask. With
        /// the defaults it begins where the recovery-delete window ends, so the two ranges do not
        /// overlap.
        /// </summary>
        public static int countmyspaces = 130000;
        public static int countmyspacee = 140000;

        /// <summary>
        /// Counts TaskManage passes while baseone_orbweb is set. Backup checks run when it is a
        /// multiple of 300, which includes the very first pass at 0.
        /// </summary>
        public static long checkbackuptimes = 0;
        /// <summary>
        /// Counts completed runs of ThreadCheckBackupDirNeedUpload; after the third run the
        /// first-time scan mode is switched off.
        /// </summary>
        private static int serachtimes = 0;
        /// <summary>
        /// Uploads and downloads share one ID space that starts at 1000. AddUpLoadTask and
        /// AddDownLoadTask each skip any ID present in either dictionary, which is what lets
        /// IsTaskExisted, IsTaskCompleted and GetFileSrcPathByID look an ID up in both
        /// dictionaries.
        /// </summary>
        private static Dictionary<int, FileUpLoadTask> m_TaskUpLoad = new Dictionary<int, FileUpLoadTask>();
        private static Dictionary<int, FileDownLoadTask> m_TaskDownLoad = new Dictionary<int, FileDownLoadTask>();
        /// <summary>
        /// The four job dictionaries are keyed by the ID returned to the caller, who passes it back
        /// to the progress and stop calls. Move/copy jobs use 100000 to 109999, and recovery jobs
        /// use 110000 to 119999.
        /// </summary>
        private static Dictionary<int,FileRecoveryCollection> m_TaskRecovery = new Dictionary<int, FileRecoveryCollection>();
        private static Dictionary<int ,FileDelCompleteCollection> m_TaskRecoveryDel = new Dictionary<int, FileDelCompleteCollection>();
        private static Dictionary<int, MysapceFileDelCollection> m_TaskMyspaceDel = new Dictionary<int, MysapceFileDelCollection>();
        private static Dictionary<int, FileMoveCopyCollection> m_TaskMoveCopy = new Dictionary<int, FileMoveCopyCollection>();
        /// <summary>
        /// Directory uploads and downloads wait here until DirectoryTaskManage hands them, one at a
        /// time, to the single directory task. A ConcurrentQueue lets callers enqueue from any
        /// thread without a mutex.
        /// </summary>
        private static ConcurrentQueue<UploadDirectory> m_queUploadDirectory = new ConcurrentQueue<UploadDirectory>();
        private static ConcurrentQueue<DownloadFile> m_queDownloadDirectory = new ConcurrentQueue<DownloadFile>();

        /// <summary>
        /// Only one directory upload, one directory download and one auto-backup can run at a time,
        /// because each is a single long-lived task object reused for every job.
        /// </summary>
        private static FileUpLoadDirectoryTask m_taskUpLoadDirectory = new FileUpLoadDirectoryTask();
        private static FileDownLoadDirectoryTask m_taskDownLoadDirectory = new FileDownLoadDirectoryTask();
        private static FileAutoBackupTask m_taskAutoBackupTask = new FileAutoBackupTask();
        /// <summary>
        /// Position, in the backup-directory record list, of the folder the auto-backup task is
        /// working on; -1 means none. CheckBackUpTask sets it when it starts a folder and resets it
        /// to -1 once the task has run to completion.
        /// </summary>
        private static int m_nCurrentBackupIndex = -1;
        /// <summary>
        /// Set when CheckBackUpTask pauses the backup, either because its upload reached TASK_BREAK
        /// or because the backup hour window closed. A later check inside the window that reaches
        /// the unpause branch clears it.
        /// </summary>
        public static bool m_TimeToWait = false;

        /// <summary>
        /// Start and display order of upload task IDs. TaskManage tries the front first, and the
        /// index-based methods address tasks by their position in this list. AddUpLoadTask only
        /// appends tasks whose BeRecord() is true.
        /// </summary>
        private static LinkedList<int> m_listUpLoadOrder = new LinkedList<int>();
        /// <summary>
        /// Snapshot of the order list as position to task ID, rebuilt at the start of each
        /// TaskManage pass.
        /// </summary>
        private static Dictionary<int, int> m_mapUploadOrder = new Dictionary<int, int>();
        /// <summary>
        /// Download order. Unlike uploads, every download added by AddDownLoadTask is appended
        /// here.
        /// </summary>
        private static LinkedList<int> m_listDownLoadOrder = new LinkedList<int>();
        private static Dictionary<int, int> m_mapDownloadOrder = new Dictionary<int, int>();

        private static List<string> m_listAutoBackupDirectory = new List<string>();
        /// <summary>
        /// Completed transfers shown to the UI and read by index. UploadTaskComplete and
        /// DownloadTaskComplete add entries only for tasks whose BeRecord() is true.
        /// </summary>
        private static List<FileComplete> m_listFileUploadTaskComplete = new List<FileComplete>();
        private static List<FileComplete> m_listFileDownloadTaskComplete = new List<FileComplete>();

        /// <summary>
        /// The edit task and the search task are single instances shared by every caller of the
        /// methods that delegate to them.
        /// </summary>
        private static FileEditTask m_taskEditAndEdit = new FileEditTask();
        private static FileSearchTask m_taskSearch = new FileSearchTask();

        private static Dictionary<int, PicThumbnailTask> m_TaskThumbnail = new Dictionary<int, PicThumbnailTask>();
        private static Dictionary<int, PicHighThumbnailTask> m_TaskHighThumbnail = new Dictionary<int, PicHighThumbnailTask>();
    
        /// <summary>
        /// Folders whose scan found changed files, paired with m_BackupDirList, which holds the
        /// pending file paths for each folder. A folder leaves this list when CheckBackUpTask
        /// starts backing it up.
        /// </summary>
        private static LinkedList<string> m_listWaitForBackupDir = new LinkedList<string>();
        /// <summary>
        /// Folders queued for a first backup by AddNewBackupFileToWait. CheckBackUpTask starts them
        /// in mode 1 when no backup is current or the last one has completed.
        /// </summary>
        private static LinkedList<string> m_listFirstWaitForBackupDir = new LinkedList<string>();
        /// <summary>
        /// Folders that have a FileWatcher in m_WatchBackupDirList. CheckBackUpTask starts a mode 2
        /// backup for one of them when its watcher's change list is non-empty.
        /// </summary>
        private static LinkedList<string> m_listWatcherBackupDir = new LinkedList<string>();
        private static Dictionary<string, FileWatcher> m_WatchBackupDirList = new Dictionary<string, FileWatcher>();
        private static Dictionary<string, List<string>> m_BackupDirList = new Dictionary<string, List<string>>();
        private static bool m_bisFinishChecking = false;
        /// <summary>
        /// Folders still being scanned by ThreadCheckBackupDirNeedUpload. It is seeded from the
        /// backup records at the start of each run, each folder is removed as it finishes, and
        /// AutoBackupCheckingDir queries it.
        /// </summary>
        private static LinkedList<string> m_listCheckingDir = new LinkedList<string>();


        public static bool m_bIsVideoFinished = false;  //  标志拍摄结束,完成脚本操作之后会置位false
        /// <summary>
        /// Concurrency cap checked by TaskManage: a new upload is started only while fewer than
        /// this many uploads are running or active.
        /// </summary>
        private static int m_nTransmitLimit = 1; // 最多支持上传的个数
        /// <summary>
        /// Download cap, which can be changed at runtime through settranslimitdown.
        /// </summary>
        private static int m_nTransmitDownLimit = 3;// 最多支持下载的个数
        /// <summary>
        /// Refreshed at the top of every TaskManage pass from GetUpLoadingCount, then incremented
        /// for each task that pass starts, so the cap also holds within a single pass.
        /// </summary>
        private static int m_nUpLoadingCount = 0;
        private static int m_nDownLoadingCount = 0;
        /// <summary>
        /// Set by ForceClear so that an in-progress LoadtaskRecord returns early; LoadtaskRecord
        /// clears it when it stops.
        /// </summary>
        private static bool m_bLoadStop = false;
        /// <summary>
        /// Records whether persisted records have been loaded since the last ForceClear. TaskManage
        /// loads them once, as soon as the account reports LOGIN.
        /// </summary>
        private static bool m_bLoadRecord = false;
        public static bool m_bLoadRecordUpload = false;
        public static bool m_bLoadRecordDownload = false;
        /// <summary>
        /// Set by Dispose. While it is true TaskManage only sleeps and the folder scans return
        /// early; InitConnect clears it.
        /// </summary>
        private static bool m_bDispose = false;
        /// <summary>
        /// Set by ForceClear and Dispose and exposed through TransmitInvaild. The folder scans
        /// check it between files so they can abort.
        /// </summary>
        private static bool m_bInvaild = false;
        /// <summary>
        /// The thumbnail add methods refuse a new task once the dictionary holds more than this
        /// many, so at most one more than this value can be queued.
        /// </summary>
        private static int m_nThumRefreshCount = 5;


        /// <summary>
        /// Deferred requests. The Set* methods only store these flags; TaskManage applies and
        /// clears them on its own thread, in the order download pause, download delete, upload
        /// pause, upload delete.
        /// </summary>
        private static bool m_bAllDownCancel = false;
        private static bool m_bAllUpCancel = false;
        private static bool m_bAllDownPause = false;
        private static bool m_bAllUpPause = false;
        private static bool m_bAllDownTaskDelete = false;
        private static bool m_bAllUpTaskDelete = false;
        /// <summary>
        /// True until ThreadCheckBackupDirNeedUpload has run three times. TaskManage uses it to
        /// choose between the full scan thread (ID 10) and the watcher setup thread (ID 20).
        /// </summary>
        private static bool m_Firstautoback = true;
        /// <summary>
        /// Path depth, counted as backslash-separated parts, of each backup root and of the deepest
        /// subfolder seen during scanning. Their difference is reported as the folder depth
        /// statistic.
        /// </summary>
        private static Dictionary<string, int> dirfloorStart = new Dictionary<string, int>();
        private static Dictionary<string, int> dirfloorEnd = new Dictionary<string, int>();
        /// <summary>
        /// Flips on every CheckBackupDirNeedUpload call, so scans alternate between comparing
        /// against stored file records and comparing against the device listing.
        /// </summary>
        private static bool checktype = false;
        /// <summary>
        /// Remote folder of the last recorded video upload. IsVideoFinished sets it, and sets it to
        /// an empty string when the completed task is not a recorded video.
        /// </summary>
        public static string m_strVideoDesPath;
        /// <summary>
        /// 连云平台初始化，再设备登陆成功后调用
        /// </summary>
        public static void InitConnect()
        {
            // Clears both teardown flags so TaskManage and the folder scans resume work after
            // Dispose or ForceClear.
            m_bDispose = false;
            m_bInvaild = false;
        }

        public static bool TransmitInvaild()
        {
            return m_bInvaild;
        }

        /// <summary>
        /// Sets the download concurrency cap. TaskManage uses the new value on its next pass;
        /// downloads already running are left as they are.
        /// </summary>
        public static void settranslimitdown(int nums)
        { 
             m_nTransmitDownLimit = nums;
        }


        #region 任务管理--db的初始化及恢复   打开的初始化


        /// <summary>
        /// 强制退出
        /// </summary>
        public static void ForceClear()
        {
            // m_bLoadStop and m_bInvaild are raised first so that record loading and folder scans
            // in progress bail out before the structures below are emptied.
            m_bLoadStop = true;
            m_bInvaild = true;
            // Running tasks are stopped and disposed while they are still in the dictionaries,
            // because the stop code walks the order lists that are cleared right after.
            DisposeTransMission();
            m_taskAutoBackupTask.Stop();
            ClearQueue();
            m_MutexCopy.WaitOne();
            m_TaskMoveCopy.Clear();
            m_MutexCopy.ReleaseMutex();

            m_MutexUpload.WaitOne();
            m_TaskUpLoad.Clear();
            m_listUpLoadOrder.Clear();
            m_MutexUpload.ReleaseMutex();

            m_MutexDownLoad.WaitOne();
            m_TaskDownLoad.Clear();
            m_listDownLoadOrder.Clear();
            m_MutexDownLoad.ReleaseMutex();
          
            m_listFileUploadTaskComplete.Clear();
            m_listFileDownloadTaskComplete.Clear();

            m_MutexThumbnail.WaitOne();
            m_TaskThumbnail.Clear();
            m_MutexThumbnail.ReleaseMutex();

            // Counters and load flags are reset so the next TaskManage pass after login reloads
            // persisted records from scratch. m_bInvaild stays set until InitConnect.
            m_nUpLoadingCount = 0;
            m_nDownLoadingCount = 0;
            
            m_bLoadRecord = false; 
            m_bDispose = false;
            m_bLoadStop = false;  
            m_bLoadRecordUpload = false;
            m_bLoadRecordDownload = false;
        }

        /// <summary>
        /// Returns the combined count and reports each part through the ref parameters. The counts
        /// are read without taking the mutexes.
        /// </summary>
        public static int Getuploaddowncount(ref int uploadcount,ref int downloadcount)
        {
            int count = m_TaskUpLoad.Count+m_TaskDownLoad.Count;
            uploadcount = m_TaskUpLoad.Count;
            downloadcount = m_TaskDownLoad.Count;
            return count;
        }

        /// <summary>
        /// Drains both directory queues. TryDequeue returns false once a queue is empty, which ends
        /// each loop.
        /// </summary>
        public static void ClearQueue()
        {
            UploadDirectory updir = null;
            while (m_queUploadDirectory.TryDequeue(out updir))
            {
            }

            DownloadFile downfile = null;
            while (m_queDownloadDirectory.TryDequeue(out downfile))
            {
            }
        }

        /// <summary>
        /// These flags record whether LoadtaskRecord restored any in-progress upload or download;
        /// the setters let other code override them.
        /// </summary>
        public static bool IsUpLoadFromDatabase()
        {
            return m_bLoadRecordUpload;
        }

        public static bool IsDownLoadFromDatabase()
        {
            return m_bLoadRecordDownload;
        }

        public static void SetUpLoadFromDatabase(bool bIsFromDataBase)
        {
            m_bLoadRecordUpload = bIsFromDataBase;
        }

        public static void SetDownLoadFromDatabase(bool bIsFromDataBase)
        {
            m_bLoadRecordDownload = bIsFromDataBase;
        }

        /// <summary>
        /// 析构
        /// </summary>
        public static void Dispose()
        {
            // Unlike ForceClear, this leaves the task dictionaries filled and stops the long-lived
            // helper tasks. m_bDispose keeps TaskManage idle until InitConnect.
            m_bDispose = true;
            m_bInvaild = true;

            DisposeTransMission();
            m_taskAutoBackupTask.Stop();
            m_taskUpLoadDirectory.Stop();
            m_taskDownLoadDirectory.Stop();
            m_taskEditAndEdit.Dispose();
            m_taskSearch.Stop();
        }

        /// <summary>
        /// 终止传输
        /// </summary>
        private static void DisposeTransMission()
        {
            // Running uploads are stopped and every upload in the order list is disposed. The walk
            // covers only IDs in the order list.
            m_MutexUpload.WaitOne();
            if (m_listUpLoadOrder.Count > 0)
            {
                for (int i = 0; i < m_listUpLoadOrder.Count; ++i)
                {
                    int val = m_listUpLoadOrder.ElementAt(i);
                    if (m_TaskUpLoad[val].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                    {
                        m_TaskUpLoad[val].Stop();
                    }
                    m_TaskUpLoad[val].Dispose();
                }
            }
            m_MutexUpload.ReleaseMutex();


            // Running downloads are paused with Pause(true) rather than stopped, and then
            // disposed.
            m_MutexDownLoad.WaitOne();
            if (m_listDownLoadOrder.Count > 0)
            {
                for (int i = 0; i < m_listDownLoadOrder.Count; ++i)
                {
                    int val = m_listDownLoadOrder.ElementAt(i);
                    if (m_TaskDownLoad[val].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                    {
                        m_TaskDownLoad[val].Pause(true);
                    }
                    m_TaskDownLoad[val].Dispose();
                }
            }
            m_MutexDownLoad.ReleaseMutex();

            // The directory task's current upload is looked up by its ID and stopped here,
            // independently of the order-list walk above.
            if (m_taskUpLoadDirectory.GetTaskStatus() == TaskStatus.Running)
            {
                if (m_TaskUpLoad.ContainsKey(m_taskUpLoadDirectory.GetTaskID()))
                {
                    m_TaskUpLoad[m_taskUpLoadDirectory.GetTaskID()].Stop();
                }
            }

            //自己拷贝线程关闭
            m_MutexCopy.WaitOne();
            // Only running copy jobs are stopped; no entry is removed from the dictionary.
            if (m_TaskMoveCopy.Count > 0)
            {
                for (int i = 0; i < m_TaskMoveCopy.Count; ++i)
                {
                    if (m_TaskMoveCopy.ElementAt(i).Value.IsRunning())
                    {
                        m_TaskMoveCopy.ElementAt(i).Value.Stop();
                    }
                }
            }
            m_MutexCopy.ReleaseMutex();

            // Thumbnail tasks are stopped and disposed but stay in the dictionary until ForceClear
            // clears it.
            m_MutexThumbnail.WaitOne();
            if (m_TaskThumbnail.Count > 0)
            {
                for (int i = 0; i < m_TaskThumbnail.Count; ++i)
                {
                    m_TaskThumbnail.ElementAt(i).Value.Stop();
                    m_TaskThumbnail.ElementAt(i).Value.Dispose();
                }
            }
            m_MutexThumbnail.ReleaseMutex();
        }

        /// <summary>
        /// Builds the pending directory list: queued jobs become "source|destination" strings,
        /// followed by the path string of the job in progress, so two queued jobs plus one running
        /// give three entries. If the directory task reports no path, the array has one slot per
        /// queued job and the slots are not filled. If nothing is running or the queue is empty, it
        /// returns an empty array.
        /// </summary>
        public static string[] GetUploadDirectoryList()
        {           
            if (string.IsNullOrEmpty(m_taskUpLoadDirectory.GetPathString()))
            {
                string[] sourcePath = new string[m_queUploadDirectory.Count];
                return sourcePath;
            } 
           
            if (m_queUploadDirectory.Count > 0 && m_taskUpLoadDirectory.GetTaskStatus() == TaskStatus.Running)
            {
                string[] sourcePath = new string[m_queUploadDirectory.Count + 1];
                for (int i = 0; i < m_queUploadDirectory.Count; i++)
                {
                    sourcePath[i] = m_queUploadDirectory.ElementAt(i).GetSrcPath() + "|" + m_queUploadDirectory.ElementAt(i).GetDestPath();
                }
                sourcePath[m_queUploadDirectory.Count] = m_taskUpLoadDirectory.GetPathString();
                return sourcePath;
            }
            else if (m_taskUpLoadDirectory.GetTaskStatus() != TaskStatus.Running)
            {
                string[] sourcePath = new string[0];
                return sourcePath;
            }
            else
            {
                string[] sourcePath = new string[0];
                return sourcePath;
            }
        }

        /// <summary>
        /// Delegates to the edit task, which keeps track of files opened through OpenAndEdit.
        /// </summary>
        public static bool CheckFileIsOpen(string strRemotePath)
        {
            return m_taskEditAndEdit.CheckFileIsOpen(strRemotePath);
        }

        /// <summary>
        /// 从数据库历史记录中加载任务
        /// </summary>
        /// <returns></returns>
        private static void LoadtaskRecord()
        {
            // Restores four record sets in turn: in-progress uploads, in-progress downloads,
            // completed uploads and completed downloads. Each set is walked from its last record
            // to its first. Records are '|' separated: field 0 is the source, 1 the destination, 4
            // a size or transmitted length where used, and 5 the timestamp. Records with fewer
            // than six fields are skipped.
            List<string> strlistRecord = new List<string>();
            int n = 0;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Load task Record Start ------------");
            strlistRecord = DataInfoManager.GetUploadingRecord();
            for (int i = strlistRecord.Count - 1; i >= 0; --i)
            {
                // ForceClear raises m_bLoadStop. The flag is consumed here so the next load can
                // run, and the remaining records are not restored.
                if (m_bLoadStop)
                {
                    m_bLoadStop = false;
                    return;
                }

                string strRecord = strlistRecord[i];
                string[] strInfo = strRecord.Split('|');

                if (strInfo.Length < 6)
                {
                    continue;
                }

                // A restored upload goes through BehaviorController like a new one. Then the entry
                // at position n of the upload order is paused, where n counts the records restored
                // so far.
                UploadFile file = FileFactory.Instance().CreateUploadFile(strInfo[0], strInfo[5], true);
                file.SetDestPath(strInfo[1]);
                file.SetTimeStamp(strInfo[5]);
                BehaviorController.Instance().UploadFile(file, true);
                SetUploadListPause(n, true);
                ++n;
                m_bLoadRecordUpload = true;
            }


            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Load Uploading Record ------------");
            n = 0;
            strlistRecord = DataInfoManager.GetDownloadingRecord();
            for (int i = strlistRecord.Count - 1; i >= 0; --i)
            {
                if (m_bLoadStop)
                {
                    m_bLoadStop = false;
                    return;
                }

                string strRecord = strlistRecord[i];
                // Unlike the upload loop, this flag is set before the field-count check, so even a
                // short record marks downloads as restored.
                m_bLoadRecordDownload = true;
                string[] strInfo = strRecord.Split('|');

                if (strInfo.Length < 6)
                {
                    continue;
                }

                DownloadFile file = FileFactory.Instance().CreateDownloadFile(strInfo[0], strInfo[5], true);
                file.SetDestPath(strInfo[1]);
                file.SetTimeStamp(strInfo[5]);
                // A non-numeric size field is logged and the download is restored with size 0.
                long fileSize = 0;
                try
                {
                    fileSize = long.Parse(strInfo[4]);
                }
                catch (Exception e1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e1.Message);
                }
                file.SetSize(fileSize);
                BehaviorController.Instance().DownloadFile(file, true);
                SetDownloadPause(n, true);
                ++n;
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Load Downloading Record ------------");
            strlistRecord = DataInfoManager.GetUploadCompletedRecord();
            for (int i = strlistRecord.Count - 1; i >= 0; --i)
            {
                if (m_bLoadStop)
                {
                    m_bLoadStop = false;
                    return;
                }

                string strRecord = strlistRecord[i];
                string[] strInfo = strRecord.Split('|');
                if (strInfo.Length == 0)
                {
                    continue;
                }
                // Completed uploads whose local source file no longer exists are not restored.
                if (!File.Exists(strInfo[0]))
                {
                    continue;
                }
                // Field 4 must be a non-empty length, because it is parsed with long.Parse below
                // outside any try block.
                if (strInfo.Length < 6 || strInfo[4] == "")
                {
                    continue;
                }
                // Completed entries go straight into DataInfoManager.m_TransUpload marked
                // TRANS_DONE; no transfer task is created for them.
                UploadFile file = FileFactory.Instance().CreateUploadFile(strInfo[0], true);
                file.SetDestPath(strInfo[1]);
                file.SetTransmitLength(long.Parse(strInfo[4]));
                file.SetTimeStamp(strInfo[5]);
                file.SetFileStatus(FileStatus.TRANS_DONE);
                DataInfoManager.m_TransUpload.AddFile(file);
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Load upload comp ------------");
            strlistRecord = DataInfoManager.GetDownloadCompletedRecord();
            for (int i = strlistRecord.Count - 1; i >= 0; --i)
            {
                if (m_bLoadStop)
                {
                    m_bLoadStop = false;
                    return;
                }

                string strRecord = strlistRecord[i];
                string[] strInfo = strRecord.Split('|');
                if (strInfo.Length == 0)
                {
                    continue;
                }
                if (strInfo.Length < 6 || strInfo[4] == "")
                {
                    continue;
                }

                // Completed downloads are restored without checking that the local file still
                // exists.
                DownloadFile file = FileFactory.Instance().CreateDownloadFile(strInfo[0], true);
                file.SetDestPath(strInfo[1]);
                file.SetTransmitLength(long.Parse(strInfo[4]));
                file.SetTimeStamp(strInfo[5]);
                file.SetFileStatus(FileStatus.TRANS_DONE);
                DataInfoManager.m_TransDownload.AddFile(file);
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Load download comp ------------");
        }

        #endregion

        #region 任务管理--启动任务

        /// <summary>
        /// Starts one upload by ID regardless of the concurrency cap. A task already in
        /// TASK_RUNNING, or an unknown ID, is left alone.
        /// </summary>
        public static void StartUpLoadTask(int nTaskID)
        {
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (m_TaskUpLoad[nTaskID].GetTaskStatus() != FileTask.TaskStatus.TASK_RUNNING)
                {
                    // 开始一条新的上传任务
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "单独开启上传下载任务 ------------");
                    m_TaskUpLoad[nTaskID].FileTaskStart();
                }
            }
            m_MutexUpload.ReleaseMutex();
        }

        public static void StartDownLoadTask(int nTaskID)
        {
            // Download counterpart of StartUpLoadTask, also bypassing the cap.
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                if (m_TaskDownLoad[nTaskID].GetTaskStatus() != FileTask.TaskStatus.TASK_RUNNING)
                {
                    // 开始一条新的下载任务
                    m_TaskDownLoad[nTaskID].FileTaskStart();
                }
            }
            m_MutexDownLoad.ReleaseMutex();
        }

        #endregion

        #region 任务管理

        /// <summary>
        /// Rebuilds the position-to-ID map from the order list. For example, an order of 1005,
        /// 1002, 1009 becomes {0:1005, 1:1002, 2:1009}. Callers hold the upload mutex.
        /// </summary>
        private static void MakeUploadOrderMap()
        {
            LinkedListNode<int> it = m_listUpLoadOrder.First;
            m_mapUploadOrder.Clear();
            while (it != null)
            {
                m_mapUploadOrder.Add(m_mapUploadOrder.Count, it.Value);
                it = it.Next;
            }
        }

        /// <summary>
        /// Download counterpart of MakeUploadOrderMap, called under the download mutex.
        /// </summary>
        private static void MakeDownloadOrderMap()
        {
            LinkedListNode<int> it = m_listDownLoadOrder.First;
            m_mapDownloadOrder.Clear();
            while (it != null)
            {
                m_mapDownloadOrder.Add(m_mapDownloadOrder.Count, it.Value);
                it = it.Next;
            }
        }

        /// <summary>
        /// 任务队列主线程的轮询函数
        /// </summary>
        public static void TaskManage()
        {
            // The running counts are refreshed before anything else. They include tasks in either
            // TASK_RUNNING or TASK_ACTIVE.
            m_nUpLoadingCount = GetUpLoadingCount();
            m_nDownLoadingCount = GetDownLoadingCount();
            // No work happens while the login device has no MAC, that is, until a device is logged
            // in.
            if (DataInfoManager.GetLoginDevice().m_strMAC==null)
                return;
            // After Dispose the poll idles in 100 ms sleeps until InitConnect clears the flag.
            if (m_bDispose)
            {
                Thread.Sleep(100);
                return;
            }

            // Persisted tasks are reloaded once per session, and only after the account reports
            // LOGIN.
            if (!m_bLoadRecord && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                LoadtaskRecord();
                m_bLoadRecord = true;
            }
            // Finished uploads are retired only inside the loop, and the loop runs only while
            // fewer than m_nTransmitLimit uploads are running. With the default cap of 1 and one
            // upload running, the outer <= test passes but the loop's < test stops it at once.
            if(m_nUpLoadingCount<= m_nTransmitLimit)
            {
                // |-->上传
                if (m_TaskUpLoad.Count>0)
                {
                    FileUpLoadTask uploadTask = null;
                    int nTaskID = 0;
                    m_MutexUpload.WaitOne();
                    // The map fixes positions for this pass, so removing a finished ID from the
                    // list does not change which ID a later position refers to. The loop bound
                    // still reads the live list count.
                    MakeUploadOrderMap();
                    for (int i = 0; (m_nUpLoadingCount < m_nTransmitLimit && i < m_listUpLoadOrder.Count); i++)
                    {
                        nTaskID = m_mapUploadOrder[i];

                        // An ID left in the order after its task was deleted elsewhere is dropped
                        // from the order here.
                        if (!m_TaskUpLoad.ContainsKey(nTaskID))
                        {
                            if (m_listUpLoadOrder.Contains(nTaskID))
                            {
                                m_listUpLoadOrder.Remove(nTaskID);
                            }
                            continue;
                        }
                        uploadTask = m_TaskUpLoad[nTaskID];
                        // 任务队列自动管理是否终止本任务
                        if (uploadTask.IsTaskCompleted())
                        {
                            // 任务已完成，从任务队列中移除，奖任务加入已完成队列
                            m_listUpLoadOrder.Remove(nTaskID);
                            // IsVideoFinished and UploadTaskComplete read the task from
                            // m_TaskUpLoad, so they must run before DeleteTask removes it.
                            IsVideoFinished(nTaskID);
                            UploadTaskComplete(nTaskID);
                            DeleteTask(nTaskID);
                            m_listUpLoadOrder.Remove(nTaskID);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Remove : " + nTaskID);
                        }
                        else if (uploadTask.GetTaskStatus() == FileTask.TaskStatus.TASK_INIT)
                        {
                            // 开始一条新的上传任务
                            if (true == uploadTask.CheckFileReady())
                            {
                                // A new upload starts only from TASK_INIT and only when its file
                                // is ready. The local count is bumped so the cap also applies
                                // within this pass.
                                uploadTask.FileTaskStart();
                                m_nUpLoadingCount++;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "#############Start : " + nTaskID);
                            }
                        }
                    }
                    m_MutexUpload.ReleaseMutex();
                }
            }
            if (m_nDownLoadingCount <= m_nTransmitDownLimit)
            {
                if (m_TaskDownLoad.Count > 0)
                {
                    FileDownLoadTask downLoad = null;
                    int nTaskID = 0;
                    m_MutexDownLoad.WaitOne();
                    MakeDownloadOrderMap();
                    for (int i = 0; (m_nDownLoadingCount < m_nTransmitDownLimit && i < m_listDownLoadOrder.Count); i++)
                    {
                        nTaskID = m_mapDownloadOrder[i];


                        // Orphaned IDs are removed from the download order without further checks.
                        if (!m_TaskDownLoad.ContainsKey(nTaskID))
                        {
                            m_listDownLoadOrder.Remove(nTaskID);
                            continue;
                        }

                        downLoad = m_TaskDownLoad[nTaskID];
                        // 任务队列自动管理是否终止本任务
                        if (downLoad.IsTaskCompleted())
                        {
                            // 任务已完成，从任务队列中移除，奖任务加入已完成队列
                            DownloadTaskComplete(nTaskID);
                            DeleteTask(nTaskID);
                            m_listDownLoadOrder.Remove(nTaskID);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Remove : " + nTaskID);
                        }
                        else if (downLoad.GetTaskStatus() == FileTask.TaskStatus.TASK_INIT)
                        {
                            // 开始一条新的下载任务
                            if (true == downLoad.CheckFileReady())
                            {
                                // A download that is ready to start but already reports progress
                                // 100 is retired as complete instead of being started.
                                int i1 = m_TaskDownLoad[nTaskID].GetCurrentProgress();
                                if (i1 == 100)
                                {
                                    DownloadTaskComplete(nTaskID);
                                    DeleteTask(nTaskID);
                                    m_listDownLoadOrder.Remove(nTaskID);
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "其实已完成，状态异常");
                                }
                                else
                                {
                                    downLoad.FileTaskStart();
                                    m_nDownLoadingCount++;
                                }
                            }
                        }
                        else if (downLoad.GetTaskStatus() == FileTask.TaskStatus.TASK_ACTIVE)
                        {
                            // A TASK_ACTIVE download at progress 100 is marked TASK_DONE and
                            // TRANS_DONE here. It is not removed from the dictionary or the order
                            // in this pass.
                            if (m_TaskDownLoad[nTaskID].GetCurrentProgress() == 100)
                            {
                                m_TaskDownLoad[nTaskID].SetTaskStatus(FileTask.TaskStatus.TASK_DONE);
                                m_TaskDownLoad[nTaskID].SetFilesta(FileStatus.TRANS_DONE);
                            }
                        }
                    }
                    m_MutexDownLoad.ReleaseMutex();
                }
            }

            // Finished move/copy jobs are pruned. The scan reads the dictionary without the copy
            // mutex and takes the mutex only for each removal; any exception is logged and ends
            // the pruning for this pass.
            try
            {
                //移动任务管理
                for (int i = 0; i < m_TaskMoveCopy.Count(); i++)
                {
                    if (!m_TaskMoveCopy.ElementAt(i).Value.IsRunning())
                    {
                        if (m_TaskMoveCopy.ElementAt(i).Value.IsTaskDone())
                        {
                            int nThreadID = m_TaskMoveCopy.ElementAt(i).Key;
                            m_MutexCopy.WaitOne();
                            m_TaskMoveCopy.Remove(nThreadID);
                            m_MutexCopy.ReleaseMutex();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "m_TaskMoveCopy : " + e1.Message);
            }

            // 智能开启或关闭下载
            PauseAllDownloadTask();
            // The deferred pause and delete requests are applied after the transfer loops, so a
            // pause-all and a delete-all set together both take effect in one pass, pause first.
            DeleteAllDownloadTasks();
            PauseAllUploadTask();
            DeleteAllUploadTasks();
            // Directory jobs and thumbnails are serviced on every pass, independent of the
            // transfer caps.
            DirectoryTaskManage();
            ThumbnailTaskManage();
            // Automatic backup runs only when baseone_orbweb is set, and then on every 300th pass,
            // starting with the first.
            if (DataInfoManager.baseone_orbweb)
            {
                if (checkbackuptimes % 300 == 0)
                {
                    // After the due-folder check, the scan is handed to ThreadManager under ID 10
                    // while m_Firstautoback is true, and under ID 20 once it turns false.
                    CheckBackUpTask();
                    if (m_Firstautoback)
                    {

                        ThreadManager.AddNewthread(10, ThreadCheckBackupDirNeedUpload);
                        ThreadManager.StartThread(10);
                    }
                    else
                    {
                        ThreadManager.AddNewthread(20, TaskWatcher_CheckBackupDirNeedUpload);
                        ThreadManager.StartThread(20);
                    }

                }
                checkbackuptimes++;
            }
        }
        /// <summary>
        /// Lets other code set the first-time flag. For example, setting it to true makes the next
        /// backup tick use the full scan thread again.
        /// </summary>
        public static void setInitautoback(bool status)
        {
            m_Firstautoback = status;
        }
        public static bool GetInitautoback()
        {
            return m_Firstautoback;
        }
        private static void PauseAllDownloadTask()
        {
            // m_bAllDownCancel acts as a one-shot trigger. It is cleared before the pause state in
            // m_bAllDownPause is applied, so each request is applied once.
            if (m_bAllDownCancel == true)
            {
                m_bAllDownCancel = false;
                SetAllDownloadTaskPause(m_bAllDownPause);
            }
        }

        private static void PauseAllUploadTask()
        {
            // Same one-shot pattern for uploads, using m_bAllUpCancel and m_bAllUpPause.
            if (m_bAllUpCancel == true)
            {
                m_bAllUpCancel = false;
                SetAllUploadTaskPause(m_bAllUpPause);
            }

        }

        private static void DeleteAllDownloadTasks()
        {
            // One-shot delete-all request set by SetAllDownDelete. The flag is cleared before the
            // delete runs, so an exception during the delete does not retrigger it on the next
            // pass.
            if (m_bAllDownTaskDelete == true)
            {
                m_bAllDownTaskDelete = false;
                DeleteAllDownloadTask();
            }

        }

        private static void DeleteAllUploadTasks()
        {
            if (m_bAllUpTaskDelete == true)
            {
                m_bAllUpTaskDelete = false;
                DeleteAllUploadTask();
            }
        }

        /// <summary>
        /// Records the folder of a finished video upload and raises m_bIsVideoFinished. Only tasks
        /// with BeRecord() true whose file name WinApi.IsVideo accepts qualify; every other case
        /// sets the folder to an empty string and returns false.
        /// </summary>
        private static bool IsVideoFinished(int nTaskID)
        {
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (m_TaskUpLoad[nTaskID].BeRecord())
                {
                    string strSrc = m_TaskUpLoad[nTaskID].GetFileSrcPath();
                    // Takes the text after the last '/', or the whole path when there is no '/'.
                    // For example, "x/y/clip.mp4" gives "clip.mp4".
                    string strName = strSrc.Substring(strSrc.LastIndexOf("/") + 1, strSrc.Length - strSrc.LastIndexOf("/") - 1);
                    if (WinApi.IsVideo(strName))
                    {
                        m_bIsVideoFinished = true;
                        string strDesPath = m_TaskUpLoad[nTaskID].GetFileDestPath();
                        // Trace for destination "a%2fb%2fc.mp4": the replace gives "a//b//c.mp4"
                        // and the last '/' is at index 5. The substring before index 4 is "a//b",
                        // which maps back to "a%2fb". The -1 drops the first slash of the doubled
                        // separator.
                        strDesPath = strDesPath.Replace("%2f","//");
                        m_strVideoDesPath = strDesPath.Substring(0, strDesPath.LastIndexOf("/") - 1);
                        m_strVideoDesPath = m_strVideoDesPath.Replace("//", "%2f");
                        return true;
                    }
                }
            }
            m_strVideoDesPath = "";
            return false;
        }

        /// <summary>
        /// Copies size, paths and the task's own timestamp into a FileComplete for the UI list.
        /// Nothing is added for unknown IDs or tasks with BeRecord() false.
        /// </summary>
        private static void UploadTaskComplete(int nTaskID)
        {
            FileComplete complete = new FileComplete();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (m_TaskUpLoad[nTaskID].BeRecord())
                {
                    complete.m_nLength = m_TaskUpLoad[nTaskID].GetFileTotalSize();
                    complete.m_strSrcPath = m_TaskUpLoad[nTaskID].GetFileSrcPath();
                    complete.m_strDestPath = m_TaskUpLoad[nTaskID].GetFileDestPath();
                    complete.m_strTimeStamp = m_TaskUpLoad[nTaskID].GetTimeStamp();
                    m_listFileUploadTaskComplete.Add(complete);
                }
            }
        }

        /// <summary>
        /// Same as UploadTaskComplete, except that downloads are stamped with the current time from
        /// WinApi.GetTimeStamp rather than a stored timestamp.
        /// </summary>
        private static void DownloadTaskComplete(int nTaskID)
        {
            FileComplete complete = new FileComplete();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                if (m_TaskDownLoad[nTaskID].BeRecord())
                {
                    complete.m_nLength = m_TaskDownLoad[nTaskID].GetFileTotalSize();
                    complete.m_strSrcPath = m_TaskDownLoad[nTaskID].GetFileSrcPath();
                    complete.m_strDestPath = m_TaskDownLoad[nTaskID].GetFileDestPath();
                    complete.m_strTimeStamp = WinApi.GetTimeStamp();
                    m_listFileDownloadTaskComplete.Add(complete);
                }
            }
        }

        /// <summary>
        /// Returns the extension including its dot. For null or empty input, or when
        /// Path.GetExtension throws, it returns an empty string.
        /// </summary>
        public static string GetFileExtensionbyPath(string strPath)
        {
            string extensionName = "";
            if (!string.IsNullOrEmpty(strPath))
            {
                try
                {
                    extensionName = Path.GetExtension(strPath);
                }
                catch
                {
                }
            }
            return extensionName;
        }

        /// <summary>
        /// Opening goes through the shared edit task, which CheckFileIsOpen and FileIsOPen later
        /// query.
        /// </summary>
        public static bool OpenAndEdit(string strPath, long nSize)
        {
            return m_taskEditAndEdit.Open(strPath, nSize);
        }
        public static bool DownLoadandOpen(string strScrPath, string strDestPath, string strFileName, long nSize)
        {
            return true;
        }

        public static bool FileIsOPen(string strOpenFile)
        {
            return m_taskEditAndEdit.FileIsOpen(strOpenFile);
        }

        /// <summary>
        /// 开启搜索任务
        /// </summary>
        /// <param name="strKeyWord">搜索关键词</param>
        public static void StartSearch(string strKeyWord)
        {
            // The keyword is stored before Start so the search task uses it for this run.
            m_taskSearch.SetKeyWord(strKeyWord);
            m_taskSearch.Start();
        }

        /// <summary>
        /// 终止搜索任务
        /// </summary>
        public static void StopSearch()
        {
            m_taskSearch.Stop();
        }

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="s"></param>
        public static void SetSearchResaultEvent(FileSearchTask.SearchFileItem s)
        {
            // Installs the delegate the search task uses to report results. Set it before
            // StartSearch so the first results are not missed.
            m_taskSearch.SearchResaultEvent = s;
        }

        /// <summary>
        /// 点击立即上传
        /// </summary>
        /// <param name="nIdx">任务索引</param>
        public static void PlaceUpLoadTaskToTheTop(int nIdx)
        {
            // Index-based variant that takes no mutex of its own. Every other upload in the order
            // is paused by position, and the chosen one is resumed unless it is already running.
            // It is moved to the front unless it sits at the last index.
            int nTaskID = m_listUpLoadOrder.ElementAt(nIdx);
            FileTask.TaskStatus task = m_TaskUpLoad[nTaskID].GetTaskStatus();

            if (nIdx < m_listUpLoadOrder.Count)
            {
                for (int i = 0; i < m_listUpLoadOrder.Count; i++)
                {
                    if (i != nIdx)
                    {
                        SetUploadListPause(i);
                    }
                }
                if (FileTask.TaskStatus.TASK_RUNNING != task)
                {
                    SetUploadListPause(nIdx, false);
                }
                if (nIdx != (m_listUpLoadOrder.Count - 1))
                {
                    m_listUpLoadOrder.Remove(nTaskID);
                    m_listUpLoadOrder.AddFirst(nTaskID);
                }
            }

        }


        /// <summary>
        /// 点击立即上传
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        public static void PlaceUpLoadTaskToTheTopByTaskID(int nTaskID, ref List<int> nlist)
        {
            // Only the other uploads in TASK_RUNNING are paused, and their IDs are appended to
            // nlist so the caller can resume exactly those later. The chosen task is unpaused if
            // needed, moved to the front, and its new order is written to the database.
            m_MutexUpload.WaitOne();
            if (m_listUpLoadOrder.Contains(nTaskID))
            {
                FileTask.TaskStatus task = m_TaskUpLoad[nTaskID].GetTaskStatus();
                      
                for (int i = 0; i < m_listUpLoadOrder.Count; i++)
                {
                    int id = m_listUpLoadOrder.ElementAt(i);
                    if (id != nTaskID)
                    {
                        FileTask.TaskStatus task1 = m_TaskUpLoad[id].GetTaskStatus();
                        if(task1== FileTask.TaskStatus.TASK_RUNNING)
                        {
                            // SetUploadListPause takes m_MutexUpload again. This works because
                            // this thread already owns the mutex and a Mutex can be re-entered by
                            // its owner.
                            SetUploadListPause(i);
                            nlist.Add(id);
                        }
                      
                    }

                }
                if (FileTask.TaskStatus.TASK_RUNNING != task)
                {
                    SetUploadListPauseByTaskID(nTaskID, false);
                }
                m_listUpLoadOrder.Remove(nTaskID);
                m_listUpLoadOrder.AddFirst(nTaskID);
                m_TaskUpLoad[nTaskID].UpdateOrderToDatabase();
                FileTask.TaskStatus newTask = m_TaskUpLoad[nTaskID].GetTaskStatus();
            }
            m_MutexUpload.ReleaseMutex();
        }

        /// <summary>
        /// 下载立即开始点击
        /// </summary>
        /// <param name="nIdx"></param>
        public static void PlaceDownLoadTaskToTheTop(int nIdx)
        {
            // Download counterpart of PlaceUpLoadTaskToTheTop. It pauses every other position,
            // resumes the chosen task unless it is running, and moves it to the front unless it is
            // last.
            int nTaskID = m_listDownLoadOrder.ElementAt(nIdx);
            FileTask.TaskStatus task = m_TaskDownLoad[nTaskID].GetTaskStatus();
            if (nIdx < m_listDownLoadOrder.Count)
            {
                for (int i = 0; i < m_listDownLoadOrder.Count; i++)
                {
                    if (i != nIdx)
                    {
                        SetDownloadPause(i);
                    }
                }
                if (FileTask.TaskStatus.TASK_RUNNING != task)
                {
                    SetDownloadPause(nIdx, false);
                }
                if (nIdx != (m_listDownLoadOrder.Count - 1))
                {
                    m_listDownLoadOrder.Remove(nTaskID);
                    m_listDownLoadOrder.AddFirst(nTaskID);
                }

            }
        }

        /// <summary>
        ///  下载选中开始
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="nlist"></param>
        /// <param name="index"></param>
        public static void PlaceDownLoadTaskToTheTopByTaskID(int nTaskID, ref List<int> nlist, int index)
        {
            // nlist is replaced, not appended to. Only the last running download in order is
            // paused, and only when index is above 2 and some download is running. For example,
            // with 1003 and 1007 running in that order and index 3, only 1007 is paused and
            // reported. The chosen task is then unpaused if needed, moved to the front and
            // persisted.
            m_MutexDownLoad.WaitOne();
            if (m_listDownLoadOrder.Contains(nTaskID))
            {
                FileTask.TaskStatus task = m_TaskDownLoad[nTaskID].GetTaskStatus();
                nlist = new List<int>();
                List<int> runninglist = new List<int>();
                for (int i = 0; i < m_listDownLoadOrder.Count; i++)
                {
                    int id = m_listDownLoadOrder.ElementAt(i);
                    FileTask.TaskStatus task1 = m_TaskDownLoad[id].GetTaskStatus();
                    if (task1 == FileTask.TaskStatus.TASK_RUNNING)
                    {
                        runninglist.Add(id);
                    }
                }
                if(runninglist.Count>0&&index>2)
                {
                    for (int i = 0; i < m_listDownLoadOrder.Count; i++)
                    {
                        int id = m_listDownLoadOrder.ElementAt(i);
                        if (id == runninglist[runninglist.Count - 1])
                        {
                            FileTask.TaskStatus status = m_TaskDownLoad[id].GetTaskStatus();
                            if (status == FileTask.TaskStatus.TASK_RUNNING)
                            {
                                // SetDownloadPause re-enters m_MutexDownLoad, which this thread
                                // already owns.
                                SetDownloadPause(i);
                                nlist.Add(id);
                            }
                            break;
                        }
                    }
                }

                if (FileTask.TaskStatus.TASK_RUNNING != task)
                {
                    SetDownloadPauseByTaskID(nTaskID, false);
                }
                m_listDownLoadOrder.Remove(nTaskID);
                m_listDownLoadOrder.AddFirst(nTaskID);
                m_TaskDownLoad[nTaskID].UpdateOrderToDatabase();
            }
            m_MutexDownLoad.ReleaseMutex();

        }
        /// <summary>
        /// 检查是否需要自动备份成
        /// </summary>
        public static void CheckBackUpTask()
        {
            // Runs inside the configured backup hour window [start, end); for example, start 1 and
            // end 6 covers 01:00 to 05:59. Inside the window, an idle backup task (Created or
            // RanToCompletion) is given a due folder, and a running one is supervised. Outside it,
            // a running backup is paused.
            try
            {
                int nStart = DataInfoManager.GetAutoBackupStart();
                int nEnd = DataInfoManager.GetAutoBackupEnd();
                if (DateTime.Now.Hour >= nStart && DateTime.Now.Hour < nEnd)
                {
                    if (m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.RanToCompletion || m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.Created)
                    {
                        //检查有没有正在监视备份
                        List<string> strlistRecord = DataInfoManager.GetBackupDirectory();
                        // n tracks the record's position for m_nCurrentBackupIndex. It advances at
                        // the end of iterations that fall through, and in the watcher branch when
                        // the watcher has nothing pending.
                        int n = 0;
                        foreach (string str in strlistRecord)
                        {
                            // Backup records are '|' separated: field 0 is the local folder, 1 the
                            // remote folder and 3 the last backup time. Records with fewer than
                            // four fields are skipped.
                            string[] strInfo = str.Split('|');
                            if (strInfo.Length < 4)
                            {
                                continue;
                            }
                            // A folder is due when the timestamp difference exceeds 86400 or
                            // CheckBackupWait finds pending work, provided the account is not
                            // logged out. A bad field 3 makes long.Parse throw; the outer catch
                            // logs it and ends this check.
                            long currenttime = long.Parse(strInfo[3]);
                            if ((FileRequest.GetTimeStamp(DateTime.Now) - currenttime > 86400 || CheckBackupWait(strInfo[0]))
                                && DataInfoManager.GetAccountStatus() != ACCOUNT_STATUS.LOGINOUT)
                            {
                                if (m_nCurrentBackupIndex != n)//没有在运行备份
                                {
                                    // Order of preference: a scanned folder with pending files
                                    // starts in mode 3 and ends the record walk. Otherwise a
                                    // first-time folder starts in mode 1, but only when no backup
                                    // is current or the last one completed. Otherwise a watched
                                    // folder with changes starts in mode 2. The mode value is
                                    // passed to SetDirectory unchanged.
                                    if (m_listWaitForBackupDir.Contains(strInfo[0]) && m_BackupDirList.ContainsKey(strInfo[0]) && m_BackupDirList[strInfo[0]].Count > 0)
                                    {
                                        m_taskAutoBackupTask.SetDirectory(strInfo[0], strInfo[1], 3);
                                        m_taskAutoBackupTask.Start();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "BackUp : " + strInfo[0], false, "business");
                                        m_nCurrentBackupIndex = n;

                                        m_listWaitForBackupDir.Remove(strInfo[0]);
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strInfo[0] + "上次备份时间b" + strInfo[3], false, "business");
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strInfo[0] + "移除等待列表", false, "business");
                                        break;
                                    } 
                                    if (m_listFirstWaitForBackupDir.Contains(strInfo[0]))
                                    {
                                        TaskStatus taskstatus = m_taskAutoBackupTask.GetTaskStatus();
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "自动备份任务状态" + "=" + taskstatus.ToString(), false, "business");
                                        if (m_nCurrentBackupIndex == -1 || m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.RanToCompletion)
                                        {
                                            m_taskAutoBackupTask.SetDirectory(strInfo[0], strInfo[1], 1);
                                            m_taskAutoBackupTask.Start();
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开启首次备份BackUp : " + strInfo[0], false, "business");
                                            m_nCurrentBackupIndex = n;
                                            m_listFirstWaitForBackupDir.Remove(strInfo[0]);
                                        }
                                        // A first-time folder that cannot start yet stays in its
                                        // list and is retried on a later check.
                                        continue;
                                    }
                                    if (m_listWatcherBackupDir.Contains(strInfo[0]) && m_WatchBackupDirList.ContainsKey(strInfo[0]))
                                    {
                                        int num = m_WatchBackupDirList[strInfo[0]].GetBackupList().Count;
                                        if (m_WatchBackupDirList[strInfo[0]].GetBackupList().Count > 0)
                                        {
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "数量=" + num + "   监听文件夹触发备份,文件名称: " + m_WatchBackupDirList[strInfo[0]].GetBackupList().ToArray(), false, "business");
                                            m_taskAutoBackupTask.SetDirectory(strInfo[0], strInfo[1], 2);
                                            m_taskAutoBackupTask.Start();
                                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "BackUp : " + strInfo[0], false, "business");
                                            m_nCurrentBackupIndex = n;
                                            m_listWatcherBackupDir.Remove(strInfo[0]);
                                        }
                                        else { n++; }
                                        continue;
                                    }
                                }
                            }
                            n++;
                        }
                    }
                    else if (m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.Running)
                    {
                        //检查上传任务是否为自动备份，并且处于未运行状态
                        int nTaskIDCheck = m_taskAutoBackupTask.GetTaskID();
                        // While a backup runs, its upload is checked. If that upload is not
                        // running, active or done, and the backup is not paused, a TASK_BREAK
                        // upload pauses the whole backup and sets m_TimeToWait. Any other state is
                        // restarted: the upload is stopped, its ThreadManager thread closed, and
                        // the upload started again.
                        if (0 != nTaskIDCheck)
                        {
                            m_MutexUpload.WaitOne();
                            if (m_TaskUpLoad.ContainsKey(nTaskIDCheck) && m_TaskUpLoad[nTaskIDCheck].GetTaskStatus() != FileTask.TaskStatus.TASK_RUNNING
                                && m_TaskUpLoad[nTaskIDCheck].GetTaskStatus() != FileTask.TaskStatus.TASK_DONE && m_TaskUpLoad[nTaskIDCheck].GetTaskStatus() != FileTask.TaskStatus.TASK_ACTIVE
                                && !m_taskAutoBackupTask.IsPause())
                            {
                                FileTask.TaskStatus temp = m_TaskUpLoad[nTaskIDCheck].GetTaskStatus();
                                if (m_TaskUpLoad[nTaskIDCheck].GetTaskStatus() == FileTask.TaskStatus.TASK_BREAK)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "备份暂停1: " + temp, false, "business");
                                    SetAutobackupPause(true);
                                    m_TimeToWait = true;
                                }
                                else
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新开始之前: " + temp, false, "business");
                                    m_TaskUpLoad[nTaskIDCheck].Stop();
                                    // Closes the ThreadManager thread registered under the
                                    // upload's task ID before the upload is started again.
                                    ThreadManager.CloseThread(nTaskIDCheck);
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新开始: " + m_TaskUpLoad[nTaskIDCheck].GetTaskStatus(), false, "business");
                                    m_TaskUpLoad[nTaskIDCheck].FileTaskStart();
                                }

                            }
                            else if (m_TimeToWait)
                            {
                                // This branch also runs when the backup reports itself paused, so
                                // a wait set after TASK_BREAK is lifted by a later check inside
                                // the window.
                                SetAutobackupPause(false);
                                m_TimeToWait = false;
                            }
                            m_MutexUpload.ReleaseMutex();
                        }
                    }
                }
                else if (m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.Running && m_nCurrentBackupIndex != -1)
                {
                    // Outside the window, a running backup with a live upload ID is paused and
                    // m_TimeToWait is set, so a later check inside the window can resume it.
                    int nTaskIDCheck = m_taskAutoBackupTask.GetTaskID();
                    if (0 != nTaskIDCheck)
                    {
                        SetAutobackupPause(true);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "备份暂停3: ", false, "business");
                        m_TimeToWait = true;
                    }
                }
                // A completed backup frees the slot, so the next check can start another folder.
                if (m_taskAutoBackupTask.GetTaskStatus() == System.Threading.Tasks.TaskStatus.RanToCompletion)
                {
                    m_nCurrentBackupIndex = -1;
                }
            }
            catch (Exception e1)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "检测备份异常" + e1.ToString(), false, "business");
            }
        }
        /// <summary>
        /// 目录任务管理
        /// </summary>
        public static void DirectoryTaskManage()
        {
            // Hands at most one queued directory upload and one queued directory download to their
            // tasks per call, and only when the respective task is not running.
            if (m_queUploadDirectory.Count > 0)
            {
                if (m_taskUpLoadDirectory.GetTaskStatus() != TaskStatus.Running)
                {
                    UploadDirectory uploadDirectory = null;
                    m_queUploadDirectory.TryDequeue(out uploadDirectory);

                    m_taskUpLoadDirectory.SetDirectory(uploadDirectory);
                    m_taskUpLoadDirectory.Start();
                }
            }

            if (m_queDownloadDirectory.Count > 0)
            {
                if (m_taskDownLoadDirectory.GetTaskStatus() != TaskStatus.Running)
                {
                    DownloadFile downloadFile = null;
                    m_queDownloadDirectory.TryDequeue(out downloadFile);
                    if (downloadFile != null)
                    {
                        m_taskDownLoadDirectory.SetDirectory(downloadFile);
                        m_taskDownLoadDirectory.Start();
                    }
                }
            }
        }
        
        /// <summary>
        /// For a directory, walks all files recursively, appends each path whose last-write
        /// timestamp is newer than lastbackuptime to needbackuplist, and returns 0. For a single
        /// file, returns that file's timestamp and appends it if newer. Files that cannot be opened
        /// for shared reading and Office lock files are skipped, and the walk returns 0 as soon as
        /// a teardown flag is seen.
        /// </summary>
        public static long GetLocalFileLastEditTime(string strFileOrDirectory,long lastbackuptime, ref List<string> needbackuplist)
        {
            long lChangeTime = 0;
            try
            {
                if (Directory.Exists(strFileOrDirectory))
                {
                    string[] files = Directory.GetFiles(strFileOrDirectory);
                    foreach (string str in files)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            FileInfo info = new FileInfo(str);
                            if (FileTransmit.TransmitInvaild())
                            {
                                return 0;
                            }
                            if (m_bDispose)
                            {
                                return 0;
                            }
                          
                            long currentchangetime =0;
                            try
                            {
                                currentchangetime = FileRequest.GetTimeStamp(info.LastWriteTime);
                                // Opening for read with FileShare.Read throws while another
                                // process holds the file open for writing. The catch then logs the
                                // file as in use and skips it.
                                using (FileStream ff = new FileStream(str, FileMode.Open, FileAccess.Read, FileShare.Read)) { ff.Close(); }
                            }
                            catch(Exception)
                            {
                                currentchangetime = 0;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件被占用" + str, false, "business");
                                continue;
                            }
                            if (FileTransmit.IsTempOfficeFile(Path.GetFileName(str)))
                            {
                                continue;
                            }
                            // The test is strictly greater than: with lastbackuptime 1000, a file
                            // stamped 1200 is added and one stamped 1000 is not.
                            if (currentchangetime > lastbackuptime)
                            {
                                if (!needbackuplist.Contains(str))
                                {
                                    needbackuplist.Add(str);
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改文件名"+str, false, "business");
                                }                             
                            } 
                        }
                    }
                    // Errors while listing subfolders are ignored, so the files already collected
                    // are kept.
                    try
                    {
                        string[] directories = Directory.GetDirectories(strFileOrDirectory);
                        foreach (string str1 in directories)
                        {
                            if (FileTransmit.TransmitInvaild())
                            {
                                return 0;
                            }
                            if (m_bDispose)
                            {
                                return 0;
                            }
                            GetLocalFileLastEditTime(str1, lastbackuptime, ref needbackuplist);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (File.Exists(strFileOrDirectory))
                {
                    try
                    {

                        if (FileTransmit.TransmitInvaild())
                        {
                            return 0;
                        }
                        if (m_bDispose)
                        {
                            return 0;
                        }
                        FileInfo info = new FileInfo(strFileOrDirectory);
                        lChangeTime = FileRequest.GetTimeStamp(info.LastWriteTime);
                        using (FileStream ff = new FileStream(strFileOrDirectory, FileMode.Open, FileAccess.Read, FileShare.Read)) { ff.Close(); }
                      
                        if (lChangeTime > lastbackuptime)
                        {
                            if (!needbackuplist.Contains(strFileOrDirectory))
                            {
                                needbackuplist.Add(strFileOrDirectory);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改文件名" + strFileOrDirectory, false, "business");
                            }                          
                        }
                    }
                    catch (Exception e)
                    {
                        lChangeTime = 0;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                    }

                }
            }
            catch (Exception e1)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e1.Message);
            }
            return lChangeTime;
        }
        /// <summary>
        /// Compares the local tree with stored file records. A local file is new when no record has
        /// its full path in field 2 and its last-write timestamp string in field 4; records need at
        /// least 9 fields. New files that can be opened for shared reading are collected in
        /// backuplist, and subfolders are checked recursively with the remote path extended by the
        /// escaped folder name.
        /// </summary>
        public static bool CheckAutoDirectoryHasNewFile(string strLocalPath, string strRemotePath, string backupPath, ref List<string> backuplist)
        {
            bool bUpLoad = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始对比目录" + strRemotePath, false, "business");
            List<string> filesMap = new List<string>();
            if (!Directory.Exists(strLocalPath))   //  目录或者文件不存在
            {
                return false;
            }
            filesMap = DataInfoManager.GetAutofileinfo(strLocalPath, DataInfoManager.GetCurrentUserName());
            string[] files = Directory.GetFiles(strLocalPath);
            // An empty local folder makes sure the remote folder exists, so empty directories are
            // created on the device as well.
            if (files.Length == 0)
            {
                if (!FileRequest.FileIsExisted(strRemotePath))
                {
                    FileRequest.CreateDirectory(strRemotePath);
                }
            }
            foreach (string str in files)
            {
                try
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (FileTransmit.TransmitInvaild())
                        {
                            return false;
                        }
                        if (m_bDispose)
                        {
                            return false;
                        }
                        if (IsTempOfficeFile(Path.GetFileName(str)))
                        {
                            continue;
                        }
                        // Names starting with '.' are skipped, in addition to Office lock files.
                        if (Path.GetFileName(str).IndexOf('.') == 0)
                        {
                            continue;
                        }
                        bool bFindInMap = false;
                        foreach (var item in filesMap)
                        {
                            string[] mapInfo = item.Split('|');
                            FileInfo info = new FileInfo(str);
                            string time = WinApi.GetTimeStamp(info.LastWriteTime);
                            if (mapInfo.Length >= 9)
                            {
                                if (mapInfo[2] == str && time == mapInfo[4])
                                {
                                    bFindInMap = true;
                                    // Removing the matched record means it cannot match a second
                                    // file. Removing inside the foreach is safe only because of
                                    // the break right after it.
                                    filesMap.Remove(item);
                                    break;
                                }
                            }
                        }
                        if (!bFindInMap)
                        {
                            try
                            {
                                using (FileStream ff = new FileStream(str, FileMode.Open, FileAccess.Read, FileShare.Read)) { ff.Close(); }
                            }
                            catch (Exception e2)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e2.Message);
                                continue;
                            }
                            bUpLoad = true;
                            if (!backuplist.Contains("a"))
                            {
                                backuplist.Add(str);
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 对比文件时异常" + e1.Message);
                    continue;
                }
            }

            string[] directories = Directory.GetDirectories(strLocalPath);
            foreach (string str1 in directories)
            {
                if (FileTransmit.TransmitInvaild())
                {
                    return false;
                }
                if (m_bDispose)
                {
                    return false;
                }
                if (Directory.Exists(str1))
                {
                    // Depth is the number of backslash-separated parts, and the maximum for each
                    // backup root is kept in dirfloorEnd. For example, "D:\Docs\a\b" counts 4.
                    string[] tempfor = str1.Split('\\');
                    if (dirfloorEnd.ContainsKey(backupPath))
                    {
                        int dirfloor = dirfloorEnd[backupPath];
                        if (dirfloor < tempfor.Length)
                        {
                            dirfloorEnd[backupPath] = tempfor.Length;
                        }
                    }
                    else
                    {
                        dirfloorEnd.Add(backupPath, tempfor.Length);
                    }

                    // '%' in the folder name is escaped to "%25" before joining with "%2f", so a
                    // folder "x%y" under "/r" becomes "/r%2fx%25y".
                    bUpLoad = CheckAutoDirectoryHasNewFile(str1, strRemotePath + "%2f" + Path.GetFileName(str1).Replace("%", "%25"), backupPath, ref backuplist);
                }
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "结束对比目录" + strRemotePath, false, "business");
            return bUpLoad;
        }

        //此代码为循环遍历目录，对文件比对，然后循环遍历目录
        public static bool CheckAutoDirectoryHasNewFile_formdevic(string strLocalPath, string strRemotePath, string backupPath,ref List<string> backuplist)
        {
            bool bUpLoad = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始对比目录" + strRemotePath, false, "business");
            List<string> filesMap = new List<string>();
            // Variant that compares against the device's listing of the remote folder. A local
            // file counts as unchanged only when an entry with the same file name has a ModifyTime
            // equal to WinApi.toUnixTimeStamp of the file's last write time. Each entry whose name
            // matches is removed from the listing whether or not the times agree.
            List<baseFile> listFilePairs_new = FileRequest.GetFileList(strRemotePath);

            if (!Directory.Exists(strLocalPath))   //  目录或者文件不存在
            {
                return false;
            }

            string[] files = Directory.GetFiles(strLocalPath);
            // The remote folder is created when it is missing. When CreateAutoDirectory returns
            // false, the name it reports in strFileName is deleted on the device.
            if (!FileRequest.FileIsExisted(strRemotePath))  //  文件或者文件路径在设备上不存在，创建文件夹
            {
                string strFileName = "";
                if (FileRequest.CreateAutoDirectory(strRemotePath, ref strFileName) == false)//设备不存在同名文件
                {
                    FileRequest.DeleteFileOrDir(strFileName);
                }
            }

            foreach (string str in files)
            {
                try
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (FileTransmit.TransmitInvaild())
                        {
                            return false;
                        }
                        if (m_bDispose)
                        {
                            return false;
                        }
                        if (IsTempOfficeFile(Path.GetFileName(str)))
                        {
                            continue;
                        }
                        if (Path.GetFileName(str).IndexOf('.') == 0)
                        {
                            continue;
                        }
                        bool bFindInMap = false;
                        // A null listing leaves every file unmatched, so all readable files are
                        // collected.
                        if (listFilePairs_new != null)
                        {
                            foreach (var item in listFilePairs_new)
                            {
                                FileInfo fileLocalInf = new FileInfo(str);
                                long fileLocaltime = WinApi.toUnixTimeStamp(fileLocalInf.LastWriteTime);
                                long fiChangeTime = WinApi.toUnixTimeStamp(fileLocalInf.LastWriteTime);
                                if (item.FileName() == Path.GetFileName(str))
                                {
                                    if (fiChangeTime == item.ModifyTime())
                                    {
                                        bFindInMap = true;
                                    }
                                    listFilePairs_new.Remove(item);
                                    break;
                                }
                            }
                        }
                        if (!bFindInMap)
                        {
                            try
                            {
                                using (FileStream ff = new FileStream(str, FileMode.Open, FileAccess.Read, FileShare.Read)) { ff.Close(); }
                            }
                            catch (Exception e2)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e2.Message);
                                continue;
                            }
                            bUpLoad = true;
                            if (!backuplist.Contains("a"))
                            {
                                backuplist.Add(str);
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 对比文件时异常" + e1.Message);
                    continue;
                }
            }

            string[] directories = Directory.GetDirectories(strLocalPath);
            foreach (string str1 in directories)
            {
                if (FileTransmit.TransmitInvaild())
                {
                    return false;
                }
                if (m_bDispose)
                {
                    return false;
                }
                if (Directory.Exists(str1))
                {
                    string[] tempfor = str1.Split('\\');
                    if (dirfloorEnd.ContainsKey(backupPath))
                    {
                        int dirfloor = dirfloorEnd[backupPath];
                        if (dirfloor < tempfor.Length)
                        {
                            dirfloorEnd[backupPath] = tempfor.Length;
                        }
                    }
                    else
                    {
                        dirfloorEnd.Add(backupPath, tempfor.Length);
                    }
                    bUpLoad = CheckAutoDirectoryHasNewFile_formdevic(str1, strRemotePath + "%2f" + Path.GetFileName(str1).Replace("%", "%25"),backupPath, ref backuplist);
                }
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "结束对比目录" + strRemotePath, false, "business");
            return bUpLoad;
        }


        /// <summary>
        /// True for names longer than two characters that begin with "~$", the prefix Microsoft
        /// Office gives its owner and lock files. "~$" on its own returns false.
        /// </summary>
        public static bool IsTempOfficeFile(string strFile)
        {
            bool bRet = false;
            if (!string.IsNullOrEmpty(strFile)&&strFile.Length>2)
            {
                string havheadname=strFile.Substring(0, 2);
                if (havheadname=="~$")
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Uses field 0 of a '|' string, so a bare folder path also works. Reports whether any of
        /// three sources has work for that folder: the scan wait list with pending files, the
        /// first-time list, or a watcher whose change list is non-empty.
        /// </summary>
        public static bool CheckBackupWait(string strFileInfo)
        {
            bool bRet = false;
            string[] strInfo = strFileInfo.Split('|');
            if (strInfo.Length == 0)
            {
                return bRet;
            }
            if (m_listWaitForBackupDir.Contains(strInfo[0]) && m_BackupDirList.ContainsKey(strInfo[0]) && m_BackupDirList[strInfo[0]].Count > 0
                || m_listFirstWaitForBackupDir.Contains(strInfo[0])
                || (m_listWatcherBackupDir.Contains(strInfo[0]) && m_WatchBackupDirList.ContainsKey(strInfo[0]) && m_WatchBackupDirList[strInfo[0]].GetBackupList().Count > 0))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在需要备份的任务", false, "business");
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Queues a folder for a first backup; a folder already in the list is ignored.
        /// </summary>
        public static void AddNewBackupFileToWait(string strBackupDirectory)
        {
            if (!m_listFirstWaitForBackupDir.Contains(strBackupDirectory))
            {
                m_listFirstWaitForBackupDir.AddLast(strBackupDirectory);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, strBackupDirectory + "添加到等待列表的原因是按钮", false, "business");
            }
        }
        /// <summary>
        /// 初始化监视路径
        /// </summary>
        public static void InitlistCheckingBackupDir()
        {
            // Seeds m_listCheckingDir with each configured backup folder before a scan, so
            // AutoBackupCheckingDir reports them as being checked until each one is processed.
            List<string> strlistRecord = DataInfoManager.GetBackupDirectory();
            foreach (string Dir in strlistRecord)
            {
                string[] strInfo = Dir.Split('|');
                if (!string.IsNullOrEmpty(strInfo[0]))
                {
                    if (!m_listCheckingDir.Contains(strInfo[0]))
                    {
                        m_listCheckingDir.AddLast(strInfo[0]);
                    }
                }
            }
        }
        /// <summary>
        /// 线程遍历备份文件夹，查询是否要备份
        /// </summary>
        public static void ThreadCheckBackupDirNeedUpload()
        {
            // Body of the scan thread. For each record with exactly four fields, it skips folders
            // the backup task is on or that already wait, scans the rest with
            // CheckBackupDirNeedUpload, reports the depth statistic, and drops the folder from the
            // checking list. It sleeps 100 ms between folders and 2 s at the end.
            List<string> strlistRecord = DataInfoManager.GetBackupDirectory();
            InitlistCheckingBackupDir();
            foreach (string Dir in strlistRecord)
            {
                try
                {
                    string[] strInfo = Dir.Split('|');
                    if (strInfo.Length != 4)
                    {
                        continue;
                    }
                    if (m_taskAutoBackupTask.GetDirectory() == strInfo[0] || m_listWaitForBackupDir.Contains(strInfo[0]))
                    {
                        if (m_listCheckingDir.Contains(strInfo[0]))
                        {
                            m_listCheckingDir.Remove(strInfo[0]);
                        }
                        continue;
                    }
                    bool bHasNewFile = CheckBackupDirNeedUpload(Dir);
                    // Depth statistic: root "D:\Docs" (2 parts) with deepest folder "D:\Docs\a\b"
                    // (4 parts) reports 2. A root missing from either dictionary throws
                    // KeyNotFoundException, which is ignored here.
                    if (dirfloorEnd.Count > 0 && dirfloorStart.Count > 0)
                    {
                        try
                        {
                            int start = dirfloorStart[strInfo[0]];
                            int end = dirfloorEnd[strInfo[0]];
                            int floor = end - start;
                            BuriedPoint.updateBackupStatInfo("dirfloor", floor.ToString());
                        }catch(Exception)
                        {

                        }
                    }
                    if (!bHasNewFile)
                    {                       
                        if (m_listCheckingDir.Contains(strInfo[0]))
                        {
                            m_listCheckingDir.Remove(strInfo[0]);
                        }
                        continue;
                    }
                    if (m_listCheckingDir.Contains(strInfo[0]))
                    {
                        m_listCheckingDir.Remove(strInfo[0]);
                    }
                }
                catch
                {

                }
                Thread.Sleep(100);
            }
            // On the third run serachtimes exceeds 2, which switches m_Firstautoback off and
            // resets the counter, so later backup ticks start the watcher thread instead.
            serachtimes++;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "线程运行次数" + serachtimes.ToString(), false, "business");
            if (serachtimes > 2)
            {
                m_Firstautoback = false;
                serachtimes = 0;
            }
            Thread.Sleep(2000);
        }
        /// <summary>
        /// 开始同步文件夹
        /// </summary>
        /// <param name="strDir">file|localpath|remotepath|lasttime</param>
        /// <returns></returns>
        public static bool CheckBackupDirNeedUpload(string strDir)
        {
            // Scans one backup folder record. It returns false early when the record is malformed,
            // the remote folder is missing on the device, no backup time is stored, or teardown
            // has begun. Otherwise it runs one of the two comparisons and returns true even when
            // nothing changed, so callers learn of changes only through m_listWaitForBackupDir and
            // m_BackupDirList.
            string[] dirinfo = strDir.Split('|');
            if (dirinfo.Length != 4)
            {
                return false;
            }
            if (!FileRequest.FileIsExisted(dirinfo[1]))//如果设备上端没有路径，那也不用备份
            {
                return false;
            }
            //检查备份列表
            List<string> strlist = DataInfoManager.GetBackuptime(dirinfo[0]);
            if (strlist.Count <= 0)
            {
                return false;
            }

            if (null == strlist || string.IsNullOrEmpty(strlist[0]))
            {
                return false;
            }
            long LastTime = long.Parse(strlist[0]);
            if (FileTransmit.TransmitInvaild())
            {
                return false;
            }
            if (m_bDispose)
            {
                return false;
            }
            List<string> strListfile = new List<string>();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始对比目录", false, "business");
            // Records the root's depth so the depth statistic is measured from it.
            string[] temp = dirinfo[0].Split('\\');
            if (dirfloorStart.ContainsKey(dirinfo[0]))
            {
                dirfloorStart[dirinfo[0]] =temp.Length;
            }
            else
            {
                dirfloorStart.Add(dirinfo[0], temp.Length);
            }
            try
            {
                // checktype is static, so consecutive calls for any folders alternate between the
                // stored-record comparison and the device-listing comparison.
                if (checktype)
                {
                    checktype = !checktype;
                    CheckAutoDirectoryHasNewFile(dirinfo[0], dirinfo[1] + "%2f" + Path.GetFileName(dirinfo[0]).Replace("%", "%25"), dirinfo[0], ref strListfile);
                }
                else
                {
                    checktype = !checktype;
                    CheckAutoDirectoryHasNewFile_formdevic(dirinfo[0], dirinfo[1] + "%2f" + Path.GetFileName(dirinfo[0]).Replace("%", "%25"), dirinfo[0], ref strListfile);
                }
            }
            catch (Exception e1)
            {

                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "查找备份目录" + e1.ToString(), false, "business");
            }
            // Found files queue the folder unless it already waits or the backup task is on it. A
            // pending list left from earlier for that folder is merged into without duplicates.
            if (strListfile.Count > 0)
            {
                if (!m_listWaitForBackupDir.Contains(dirinfo[0]) && m_taskAutoBackupTask.GetDirectory() != dirinfo[0])
                {
                    m_listWaitForBackupDir.AddLast(dirinfo[0]);
                    if (!m_BackupDirList.ContainsKey(dirinfo[0]))
                    {
                        m_BackupDirList.Add(dirinfo[0], strListfile);
                    }
                    else
                    {
                        for (int i = 0; i < strListfile.Count; i++)
                        {
                            if (!m_BackupDirList[dirinfo[0]].Contains(strListfile[i]))
                            {
                                m_BackupDirList[dirinfo[0]].Add(strListfile[i]);
                            }
                        }
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// 线程开启
        /// </summary>
        public static void TaskWatcher_CheckBackupDirNeedUpload()
        {
            // Starts a FileWatcher for each configured folder that exists and is not already
            // watched or waiting. The watcher is kept in m_WatchBackupDirList so CheckBackUpTask
            // can read its change list.
            List<string> strlistRecord = DataInfoManager.GetBackupDirectory();
            foreach (string Dir in strlistRecord)
            {
                if(string.IsNullOrEmpty(Dir))
                {
                    continue;
                }
                string[] strInfo = Dir.Split('|');
                if (strInfo.Length==0)
                {
                    continue;
                }
                if (m_listWatcherBackupDir.Contains(strInfo[0]) || m_listWaitForBackupDir.Contains(strInfo[0]))
                {
                    continue;
                }
                 if (!Directory.Exists(strInfo[0]))
                {
                    continue;//路径不存在
                }
                FileWatcher fileWatcher = new FileWatcher(strInfo[0]);
                fileWatcher.WatcherStrat();
                m_listWatcherBackupDir.AddLast(strInfo[0]);
                if (!m_WatchBackupDirList.ContainsKey(strInfo[0]))
                {
                    m_WatchBackupDirList.Add(strInfo[0], fileWatcher);
                }
                Thread.Sleep(100);
            }

        }


        /// <summary>
        /// Disposes the watcher for a folder and drops it from the map; any error is ignored.
        /// </summary>
        public static void deleteWatch(string localpath)
        {
            try
            {
                if (m_WatchBackupDirList.ContainsKey(localpath))
                {
                    m_WatchBackupDirList[localpath].WatcherDispos();
                    m_WatchBackupDirList.Remove(localpath);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns whatever GetBackupList gives for the folder's watcher, or a new empty list when
        /// the folder has no watcher.
        /// </summary>
        public static List<string> GetWatchFileList(string backupdir)
        {
            List<string> listret = new List<string>();
            if(!string.IsNullOrEmpty(backupdir))
           {
                if(m_WatchBackupDirList.ContainsKey(backupdir))
                {
                    listret= m_WatchBackupDirList[backupdir].GetBackupList();
                }
            }
            return listret;
        }
        /// <summary>
        /// Removes one file from a watcher's pending list. Empty arguments or an unwatched folder
        /// do nothing.
        /// </summary>
        public static void RemoveFileList(string backupdir,string Filename)
        {
            if (!string.IsNullOrEmpty(backupdir)&&(!string.IsNullOrEmpty(Filename)))
            {
                if (m_WatchBackupDirList.ContainsKey(backupdir))
                {
                    m_WatchBackupDirList[backupdir].deleteBackupFile(Filename);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除监听增量备份文件: "+ backupdir+ Filename, false, "business");
                }
            }
           
        }

        /// <summary>
        /// Returns the stored pending list itself, not a copy, so changes made by the caller alter
        /// the folder's pending set.
        /// </summary>
        public static List<string> GetNeedbackupFileList(string backupdir)
        {
            List<string> listret = new List<string>();
            if (!string.IsNullOrEmpty(backupdir))
            {
                if (m_BackupDirList.ContainsKey(backupdir))
                {
                    listret = m_BackupDirList[backupdir];
                }
            }
            return listret;
        }
        /// <summary>
        /// Removing the last file leaves an empty list under the folder key. CheckBackUpTask and
        /// CheckBackupWait treat an empty list as nothing pending.
        /// </summary>
        public static void RemoveNeedFileList(string backupdir, string Filename)
        {
            if (!string.IsNullOrEmpty(backupdir) && (!string.IsNullOrEmpty(Filename)))
            {
                if (m_BackupDirList.ContainsKey(backupdir))
                {
                    if (m_BackupDirList[backupdir].Contains(Filename))
                    {
                        m_BackupDirList[backupdir].Remove(Filename);
                    }
                }
            }

        }

        /// <summary>
        /// Needs at least two '|' fields, so a bare folder path always returns false.
        /// </summary>
        public static bool AutoBackupCheckingDir(string strFileInfo)
        {
            bool bRet = false;
            string[] strInfo = strFileInfo.Split('|');
            if (strInfo.Length > 1)
            {
                if (m_listCheckingDir.Contains(strInfo[0]))
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        public static int GetCurrentbackIndex()
        {
            return m_nCurrentBackupIndex;
        }

        public static int GetBackupWaitlistCount()
        {
            return m_listWaitForBackupDir.Count;
        }

        /// <summary>
        /// Directory jobs are only queued here; DirectoryTaskManage starts them on a later poll.
        /// </summary>
        public static void UpLoadDirectory(UploadDirectory uploadfile)
        {
            m_queUploadDirectory.Enqueue(uploadfile);
        }

        public static void DownLoadDirectory(DownloadFile downloadfile)
        {
            m_queDownloadDirectory.Enqueue(downloadfile);
        }

        /// <summary>
        /// 往传输队列添加新上传任务
        /// </summary>
        /// <param name="file">上传文件</param>
        public static int AddUpLoadTask(baseFile file)
        {

            // Picks the lowest ID from 1000 up that neither dictionary uses, initialises the task
            // and stores it. Only tasks with BeRecord() true join the upload order, so
            // TaskManage's loop never starts the others. The ID is written back to the file and
            // returned; 0 means InitFile failed.
            UploadFile upFile = file as UploadFile;
            int nTaskID = 0;
            FileUpLoadTask task = new FileUpLoadTask();
            m_MutexUpload.WaitOne();
            nTaskID = 1000;
            while (nTaskID < 100000)
            {
                if (!m_TaskUpLoad.ContainsKey(nTaskID))
                {
                    if (!m_TaskDownLoad.ContainsKey(nTaskID))
                    {
                        break;
                    }    
                }
                nTaskID++;
            }
            if (task.InitFile(nTaskID, file))
            {
                if (m_TaskUpLoad.ContainsKey(nTaskID))
                {
                    nTaskID++;
                }
                try
                {
                    m_TaskUpLoad.Add(nTaskID, task);
                    if (task.BeRecord())
                    {
                        m_listUpLoadOrder.AddLast(nTaskID);
                    }
                }
                catch
                {
                }
            }
            else
            {
                nTaskID = 0;
            }
            upFile.SetTaskID(nTaskID);
            m_MutexUpload.ReleaseMutex();
            return nTaskID;
        }
        /// <summary>
        /// 往传输队列添加新下载任务
        /// </summary>
        /// <param name="file">下载文件</param>
        public static int AddDownLoadTask(baseFile file)
        {
            // Same ID search as AddUpLoadTask, but every download joins the order list. Exceptions
            // are logged, and the mutex is released after the try block either way.
            DownloadFile downFile = file as DownloadFile;
            int nTaskID = 0;
            try
            {
                m_MutexDownLoad.WaitOne();
                FileDownLoadTask task = new FileDownLoadTask();
                nTaskID = 1000;
                while (nTaskID < 100000)
                {
                    if (!m_TaskDownLoad.ContainsKey(nTaskID))
                    {
                        if (!m_TaskUpLoad.ContainsKey(nTaskID))
                        {
                            break;
                        }
      
                    }
                    nTaskID++;
                }
                if (task.InitFile(nTaskID, file))
                {
                    if (m_TaskDownLoad.ContainsKey(nTaskID))
                    {
                        nTaskID++;
                    }
                    try
                    {

                        m_TaskDownLoad.Add(nTaskID, task);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加下载任务" + (nTaskID).ToString() + "文件大小" + file.Size() + " 名称" + file.FileFullPath());
                        m_listDownLoadOrder.AddLast(nTaskID);

                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString());
                    }
                }
                else
                {
                    nTaskID = 0;
                }
                downFile.SetTaskID(nTaskID);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString());
            }
            m_MutexDownLoad.ReleaseMutex();
            return nTaskID;
        }

        /// <summary>
        /// 添加缩略图task
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strFileDest"></param>
        /// <returns></returns>
        public static int AddThumbnailTask(string strFilePath, string strFileDest)
        {
      
            // Refuses with 0 once more than m_nThumRefreshCount tasks exist: with the default 5, a
            // sixth task is accepted (5 > 5 is false) and a seventh is refused. Otherwise it takes
            // the lowest free ID between 500 and 999 and leaves the task for ThumbnailTaskManage
            // to start.
            int nTaskID = 0;
            if (m_TaskThumbnail.Count > m_nThumRefreshCount)
            {
                return 0;
            }
            PicThumbnailTask task = new PicThumbnailTask();
            m_MutexThumbnail.WaitOne();
            nTaskID = 500;
            while (nTaskID < 1000)
            {
                if (m_TaskThumbnail.ContainsKey(nTaskID))
                {
                    nTaskID++;
                }
                else
                {
                    break;
                }

            }
            if (task.InitFile(nTaskID, strFilePath, strFileDest, false))
            {
                m_TaskThumbnail.Add(nTaskID, task);
            }
            else
            {
                nTaskID = 0;
            }
            m_MutexThumbnail.ReleaseMutex();
            return nTaskID;
        }

        /// <summary>
        /// Same as the path overload, but the task is initialised from a ThumbFile.
        /// </summary>
        public static int AddThumbnailTask(ThumbFile thumbFile)
        {
         
            int nTaskID = 0;
            if (m_TaskThumbnail.Count > m_nThumRefreshCount)
            {
                return 0;
            }
            PicThumbnailTask task = new PicThumbnailTask();
            m_MutexThumbnail.WaitOne();
            nTaskID = 500;
            while (nTaskID < 1000)
            {
                if (m_TaskThumbnail.ContainsKey(nTaskID))
                {
                    nTaskID++;
                }
                else
                {
                    break;
                }

            }
            if (task.InitFile(nTaskID, thumbFile))
            {
                m_TaskThumbnail.Add(nTaskID, task);
            }
            else
            {
                nTaskID = 0;
            }
            m_MutexThumbnail.ReleaseMutex();
            return nTaskID;
        }



        /// <summary>
        /// High-resolution variant. It uses its own dictionary and mutex and is started by
        /// HighThumbnailTaskManage, which TaskManage does not call.
        /// </summary>
        public static int AddHighThumbnailTask(ThumbFile thumbFile)
        {
            //线程数已执行这么多了
            int nTaskID = 0;
            if (m_TaskHighThumbnail.Count > m_nThumRefreshCount)
            {
                return 0;
            }
            PicHighThumbnailTask task = new PicHighThumbnailTask();
            m_MutexHighThumbnail.WaitOne();
            nTaskID = 500;
            while (nTaskID < 1000)
            {
                if (m_TaskHighThumbnail.ContainsKey(nTaskID))
                {
                    nTaskID++;
                }
                else
                {
                    break;
                }

            }
            if (task.InitFile(nTaskID, thumbFile))
            {
                m_TaskHighThumbnail.Add(nTaskID, task);
            }
            else
            {
                nTaskID = 0;
            }
            m_MutexHighThumbnail.ReleaseMutex();
            return nTaskID;
        }

        /// <summary>
        /// Reports high-resolution thumbnail progress divided by 10, so 730 gives 73. Returns false
        /// after removing a task that reports TASK_BREAK; an unknown ID reports 0 and true.
        /// </summary>
        public static bool gethignthunmdownprocess( int taskid,ref int process)
        {
            int process2 = 0;
            bool status = true;
            m_MutexHighThumbnail.WaitOne();
            if (m_TaskHighThumbnail.ContainsKey(taskid))
            {
                process2 = m_TaskHighThumbnail[taskid].GetProcess();
                FileTask.TaskStatus TASK_Status= m_TaskHighThumbnail[taskid].Getstatus();
                if(TASK_Status== FileTask.TaskStatus.TASK_BREAK)
                {
                    status = false;
                    m_TaskHighThumbnail.Remove(taskid);
                }
            }
            m_MutexHighThumbnail.ReleaseMutex();
            process = process2/10;
            return status;
        }
        public static int AddFileMoveCopyTask(Dictionary<int, string> listFromPath, Dictionary<int, string> listToPath, Dictionary<int, bool> listDir, Copystatus copysta, bool bMove = true)
        {
            // Takes the lowest free ID from 100000 up, gives the path maps to a new collection and
            // starts it at once, all under the copy mutex. TaskManage later prunes jobs that are
            // done.
            m_MutexCopy.WaitOne();
            int nThreadID = 0;
            FileMoveCopyCollection thread = new FileMoveCopyCollection();
            nThreadID = 100000;
            while (nThreadID < 110000)
            {
                if (m_TaskMoveCopy.ContainsKey(nThreadID))
                {
                    nThreadID++;
                }
                else
                {
                    break;
                }
            }
            if (nThreadID != 0)
            {
                thread.AddFile(listFromPath, listToPath, listDir, copysta, bMove);
                m_TaskMoveCopy.Add(nThreadID, thread);
                FileMoveCopyStart(nThreadID);
            }
            m_MutexCopy.ReleaseMutex();
            return nThreadID;
        }
        /// <summary>
        /// 获取复制或剪切任务进度 *1000
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetMoveCopyProgress(int nThreadID)
        {
            // The job's progress value is divided by 10 before it is returned, so 735 gives 73.
            int ret = 0;
            m_MutexCopy.WaitOne();
            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].GetProcess();
            }
            m_MutexCopy.ReleaseMutex();
            return ret / 10;
        }
        /// <summary>
        /// 获取已经复制的大小
        /// </summary>
        public static long GetCopyTaskCompSize(int nThreadID)
        {
            // The completed size is also divided by 10 and is read without the copy mutex.
            long ret = 0;

            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].GetCompleteSize();
            }
            return ret / 10;
        }
        /// <summary>
        /// 获取复制或剪切任务失败个数
        /// </summary>
        public static int GetCopyTaskFailCount(int nThreadID)
        {
            int ret = 0;

            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].getFailcount();
            }
            return ret;
        }
        /// <summary>
        /// 复制或剪切任务停止
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int FileMoveCopyStop(int nThreadID = -1)
        {
            // The default -1, or an unknown ID, does nothing; the ID is returned unchanged.
            if (nThreadID != -1)
            {
                if (m_TaskMoveCopy.ContainsKey(nThreadID))
                {
                    m_TaskMoveCopy[nThreadID].Stop();
                }
            }
            return nThreadID;
        }
        /// <summary>
        /// 获取复制任务的总大小
        /// </summary>
        public static long GetCopyTaskTotalSize(int nThreadID)
        {
            long num = 0;

            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                num = m_TaskMoveCopy[nThreadID].GetTotalSize();
            }
            return num;
        }
        /// <summary>
        /// 获取复制任务的个数
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetCopytaskFileCount(int nThreadID)
        {
            int ret = 0;

            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].GetFileCount();
            }
            return ret;
        }

        public static int GetMoveCopyErrCode(int nThreadID)
        {
            int ret = 0;
            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].GetErrCode();
            }
            return ret;
        }
        /// <summary>
        /// 获取复制任务当前的文件名
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static string GetCopyCurrentFileName(int nThreadID)
        {
            string ret = "";
            if (m_TaskMoveCopy.ContainsKey(nThreadID))
            {
                ret = m_TaskMoveCopy[nThreadID].GetCurrentFile();
            }
            return ret;
        }
        /// <summary>
        /// 复制或剪切任务开始
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int FileMoveCopyStart(int nThreadID = -1)
        {

            // The ID must exist, because the Dictionary indexer throws KeyNotFoundException
            // otherwise. AddFileMoveCopyTask calls this while already holding the copy mutex.
            m_TaskMoveCopy[nThreadID].Start(nThreadID);

            return nThreadID;
        }

        /// <summary>
        /// 添加数据恢复线程
        /// </summary>
        /// <param name="listFromPath"></param>
        /// <param name="listPathAndTime"></param>
        /// <param name="sour"></param>
        /// <returns></returns>
        public static int AddFileRecoveryTask(Dictionary<int, string> listFromPath, Dictionary<int, Tuple<string, long>> listPathAndTime, ActiveDataSource sour)
        {

            // Recovery jobs use IDs 110000 to 119999. The job is started immediately and its ID
            // returned for the progress and stop calls.
            m_MutexRecovey.WaitOne();
            int nThreadID = 0;
            FileRecoveryCollection thread = new FileRecoveryCollection();
            nThreadID = 110000;
            while (nThreadID < 120000)
            {
                if (m_TaskRecovery.ContainsKey(nThreadID))
                {
                    nThreadID++;
                }
                else
                {
                    break;
                }
            }
            if (nThreadID != 0)
            {
                // The collection also receives the number of source paths alongside the maps.
                thread.AddFile(listFromPath, listFromPath.Count, listPathAndTime, sour);
                m_TaskRecovery.Add(nThreadID, thread);
                FileRecoveryStart(nThreadID);
            }
            m_MutexRecovey.ReleaseMutex();
            return nThreadID;
        }
        /// <summary>
        /// Start and stop index the dictionary directly, so the ID must belong to an existing
        /// recovery job.
        /// </summary>
        public static int FileRecoveryStart(int nThreadID = -1)
        {

            m_TaskRecovery[nThreadID].Start(nThreadID);

            return nThreadID;
        }
        public static int FileRecoveryStop(int nThreadID = -1)
        {

            m_TaskRecovery[nThreadID].Stop(nThreadID);

            return nThreadID;
        }
        /// <summary>
        /// 获取数据恢复进度
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetRecoveryProgress(int nThreadID)
        {
            int ret = 0;
            m_MutexRecovey.WaitOne();
            if (m_TaskRecovery.ContainsKey(nThreadID))
            {
                ret = m_TaskRecovery[nThreadID].GetProcess();
            }
            m_MutexRecovey.ReleaseMutex();
            return ret;
        }

        public static int GetRecoverytaskFileCount(int nThreadID)
        {
            int ret = 0;
            m_MutexRecovey.WaitOne();
            if (m_TaskRecovery.ContainsKey(nThreadID))
            {
                ret = m_TaskRecovery[nThreadID].GetFileCount();
            }
            m_MutexRecovey.ReleaseMutex();
            return ret;
        }

        public static int GetCopycompleteFileCount(int nThreadID)
        {
            int ret = 0;

            if (m_TaskRecovery.ContainsKey(nThreadID))
            {
                ret = m_TaskRecovery[nThreadID].Getcompletnum();
            }
            return ret;
        }
        /// <summary>
        /// 我的空间批量删除
        /// </summary>
        /// <param name="listFromPath"></param>
        /// <param name="s"></param>
        public static int AddFileMyspaceDelTask(Dictionary<int, string> listFromPath, ActiveDataSource s)
        {
            // Searches from countmyspaces for a free ID below countmyspacee, logging each ID
            // already taken, then adds and starts the job under m_MutexFileDel. If the whole
            // window is taken, the search ends at countmyspacee and that value is used.
            m_MutexFileDel.WaitOne();
            int nThreadID = 0;
            MysapceFileDelCollection thread = new MysapceFileDelCollection();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除任务ID" + countmyspaces.ToString() + "   countmyspacee=" + countmyspacee.ToString());
            nThreadID = countmyspaces;
            while (nThreadID < countmyspacee)
            {
                if (m_TaskMyspaceDel.ContainsKey(nThreadID))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "任务队列中id已存在" + nThreadID);
                    nThreadID++;
                }
                else
                {
                    break;
                }
            }
            thread.AddFile(listFromPath, listFromPath.Count, s);
            m_TaskMyspaceDel.Add(nThreadID, thread);
            FileMyspaceDelStart(nThreadID);
            m_MutexFileDel.ReleaseMutex();
            return nThreadID;
        }

        /// <summary>
        /// -1 is ignored; any other ID must already be in the dictionary.
        /// </summary>
        public static void FileMyspaceDelStart(int nThreadID = -1)
        {
            if (nThreadID == -1)
            { }
            else
                m_TaskMyspaceDel[nThreadID].Start(nThreadID);
        }

        public static void FileMyspaceDelStop(int nThreadID = -1)
        {
            if (nThreadID == -1)
            { }
            else
                m_TaskMyspaceDel[nThreadID].Stop(nThreadID);
        }

        /// <summary>
        /// This progress getter and the file-count, completed-count and failure-count getters below
        /// all return 0 for an unknown ID.
        /// </summary>
        public static int GetMyspaceDelProgress(int nThreadID)
        {
            int ret = 0;
            m_MutexFileDel.WaitOne();
            if (m_TaskMyspaceDel.ContainsKey(nThreadID))
            {
                ret = m_TaskMyspaceDel[nThreadID].GetProcess();
            }
            m_MutexFileDel.ReleaseMutex();
            return ret;
        }

        public static int GetMyspaceDeltaskFileCount(int nThreadID)
        {
            int ret = 0;
            m_MutexFileDel.WaitOne();
            if (m_TaskMyspaceDel.ContainsKey(nThreadID))
            {
                ret = m_TaskMyspaceDel[nThreadID].GetFileCount();
            }
            m_MutexFileDel.ReleaseMutex();
            return ret;
        }

        public static int GetMyDelcompleteFileCount(int nThreadID)
        {
            int ret = 0;
            m_MutexFileDel.WaitOne();
            if (m_TaskMyspaceDel.ContainsKey(nThreadID))
            {
                ret = m_TaskMyspaceDel[nThreadID].Getcompletnum();
            }
            m_MutexFileDel.ReleaseMutex();
            return ret;
        }
        /// <summary>
        /// 单文件删除失败数
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetMyDelFileFailCount(int nThreadID)
        {
            int ret = 0;
            m_MutexFileDel.WaitOne();
            if (m_TaskMyspaceDel.ContainsKey(nThreadID))
            {
                ret = m_TaskMyspaceDel[nThreadID].Geterrornum();
            }
            m_MutexFileDel.ReleaseMutex();
            return ret;
        }

        /// <summary>
        /// 添加恢复文件删除任务
        /// </summary>
        /// <param name="listFromPath"></param>
        /// <param name="listPathAndTime"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static int AddFileRecoveryDelTask(Dictionary<int, string> listFromPath, Dictionary<int, Tuple<string, long>> listPathAndTime, ActiveDataSource source)
        {
            // Same pattern as the my-space delete add, over the window countstart to countend.
            m_MutexRecoveyDel.WaitOne();
            int nThreadID = 0;
            FileDelCompleteCollection thread = new FileDelCompleteCollection();
            nThreadID = countstart;
            while (nThreadID < countend)
            {
                if (m_TaskRecoveryDel.ContainsKey(nThreadID))
                {
                    nThreadID++;
                }
                else
                {
                    break;
                }
            }
            thread.AddFile(listFromPath, listFromPath.Count, listPathAndTime, source);
            m_TaskRecoveryDel.Add(nThreadID, thread);
            FileRecoveryDelStart(nThreadID);
            m_MutexRecoveyDel.ReleaseMutex();
            return nThreadID;
        }
        /// <summary>
        /// Acts only on IDs below countend, so an ID equal to countend is not started.
        /// </summary>
        public static void FileRecoveryDelStart(int nThreadID = -1)
        {
            if (nThreadID == -1)
            { }
            else if (nThreadID < countend)
                m_TaskRecoveryDel[nThreadID].Start(nThreadID);
        }
        /// <summary>
        /// Exceptions from stopping are swallowed, so an unknown ID below countend is tolerated.
        /// </summary>
        public static void FileRecoveryDelStop(int nThreadID = -1)
        {
            if (nThreadID == -1)
            { }
            else if (nThreadID < countend)
            {
                try
                {
                    m_TaskRecoveryDel[nThreadID].Stop(nThreadID);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 获取恢复文件删除进度
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetRecoveryDelProgress(int nThreadID)
        {
            int ret = 0;
            m_MutexRecoveyDel.WaitOne();
            if (m_TaskRecoveryDel.ContainsKey(nThreadID))
            {
                ret = m_TaskRecoveryDel[nThreadID].GetProcess();
            }
            m_MutexRecoveyDel.ReleaseMutex();
            return ret;
        }

        public static int GetRecoveryDeltaskFileCount(int nThreadID)
        {
            int ret = 0;
            m_MutexRecoveyDel.WaitOne();
            if (m_TaskRecoveryDel.ContainsKey(nThreadID))
            {
                ret = m_TaskRecoveryDel[nThreadID].GetFileCount();
            }
            m_MutexRecoveyDel.ReleaseMutex();
            return ret;
        }

        public static int GetDelcompleteFileCount(int nThreadID)
        {
            int ret = 0;
            m_MutexRecoveyDel.WaitOne();
            if (m_TaskRecoveryDel.ContainsKey(nThreadID))
            {
                ret = m_TaskRecoveryDel[nThreadID].Getcompletnum();
            }
            m_MutexRecoveyDel.ReleaseMutex();
            return ret;
        }

        public static int GetDelFileFailCount(int nThreadID)
        {
            int ret = 0;
            m_MutexRecoveyDel.WaitOne();
            if (m_TaskRecoveryDel.ContainsKey(nThreadID))
            {
                ret = m_TaskRecoveryDel[nThreadID].Geterrornum();
            }
            m_MutexRecoveyDel.ReleaseMutex();
            return ret;
        }
        /// <summary>
        /// 恢复界面单文件恢复失败数
        /// </summary>
        /// <param name="nThreadID"></param>
        /// <returns></returns>
        public static int GetRecyFileFailCount(int nThreadID)
        {
            // Reads the recovery job's failure count under the recovery mutex; 0 for an unknown
            // ID.
            int ret = 0;
            m_MutexRecovey.WaitOne();
            if (m_TaskRecovery.ContainsKey(nThreadID))
            {
                ret = m_TaskRecovery[nThreadID].errornum();
            }
            m_MutexRecovey.ReleaseMutex();
            return ret;
        }
        /// <summary>
        /// 缩略图任务是否已存在
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static bool IsThumbnailTaskExist(string strFileName)
        {

            bool bIsHave = false;

            return bIsHave;
        }

        /// <summary>
        /// 缩略图管理函数
        /// </summary>
        public static void ThumbnailTaskManage()
        {
            //缩略图线程同步
            m_MutexThumbnail.WaitOne();
            // Walks IDs 500 to 999 in order. TASK_INIT tasks are started and counted; TASK_DONE
            // tasks are collected and removed after the walk. The walk stops early once the number
            // started equals the dictionary's size, so with 3 tasks all in TASK_INIT it stops at
            // the third. With none in TASK_INIT and a non-empty dictionary it walks the whole
            // range.
            int pNum = 0;
            List<int> deleteList = new List<int>();
            int ss = 500;
            for (int currentIndex = 0; ss < 1000; ss++)
            {
                if (m_TaskThumbnail.ContainsKey(ss) && m_TaskThumbnail[ss].GetTaskStatus() == FileTask.TaskStatus.TASK_INIT)
                {
                    m_TaskThumbnail[ss].FileTaskStart();
                    currentIndex++;
                }
                else if (m_TaskThumbnail.ContainsKey(ss) && m_TaskThumbnail[ss].GetTaskStatus() == FileTask.TaskStatus.TASK_DONE)
                {
                    deleteList.Add(ss);
                }
                if (currentIndex == m_TaskThumbnail.Count)
                {
                    break;
                }
            }
            foreach (var item in deleteList)
            {
                m_TaskThumbnail.Remove(item);
            }
            m_MutexThumbnail.ReleaseMutex();
        }

        /// <summary>
        /// Same start-and-remove rules for high-resolution thumbnails, under their own mutex.
        /// </summary>
        public static void HighThumbnailTaskManage()
        {
            //高分辨率缩略图线程同步
            m_MutexHighThumbnail.WaitOne();
            int pNum = 0;

            List<int> deleteList = new List<int>();
            int ss = 500;
            for (int currentIndex = 0; ss < 1000; ss++)
            {
                if (m_TaskHighThumbnail.ContainsKey(ss) && m_TaskHighThumbnail[ss].GetTaskStatus() == FileTask.TaskStatus.TASK_INIT)
                {
                    m_TaskHighThumbnail[ss].FileTaskStart();
                    currentIndex++;
                }
                else if (m_TaskHighThumbnail.ContainsKey(ss) && m_TaskHighThumbnail[ss].GetTaskStatus() == FileTask.TaskStatus.TASK_DONE)
                {
                    deleteList.Add(ss);
                }
                if (currentIndex == m_TaskHighThumbnail.Count)
                {
                    break;
                }
            }
            foreach (var item in deleteList)
            {
                m_TaskHighThumbnail.Remove(item);

            }
            m_MutexHighThumbnail.ReleaseMutex();

        }

        /// <summary>
        /// 设置备份任务暂停状态
        /// </summary>
        /// <param name="bPause"></param>
        public static void SetAutobackupPause(bool bPause = true)
        {
            // Pauses or resumes the backup task and its current upload together so the two stay in
            // step. An upload ID that is not in the dictionary is ignored.
            m_taskAutoBackupTask.Pause(bPause);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "自动备份暂停aaaaaaaaa" + bPause.ToString(), false, "business");
            int nTaskID = m_taskAutoBackupTask.GetTaskID();
            if (bPause)
            {
                SetUploadPause(nTaskID);
            }
            else
            {
                SetUploadPause(nTaskID, false);
            }
        }

        /// <summary>
        /// 备份是否暂停
        /// </summary>
        /// <returns></returns>
        public static bool IsAutoBackupTaskPase()
        {
            return m_taskAutoBackupTask.IsPause();
        }

        /// <summary>
        /// 停止数据备份任务
        /// </summary>
        public static void StopAutoBackTask()
        {
            // Also frees the current backup slot (-1) so CheckBackUpTask can start another folder.
            m_taskAutoBackupTask.Stop();
            m_nCurrentBackupIndex = -1;
        }

        /// <summary>
        /// 更改备份的索引
        /// </summary>
        /// <param name="nOfst"></param>
        public static void CurrentBackUpIndexChange(int nOfst = -1)
        {
            // Shifts the current backup position by nOfst, which defaults to -1.
            m_nCurrentBackupIndex += nOfst;
        }
        /// <summary>
        /// 设置上传任务暂停状态
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="bPause"></param>
        public static void SetUploadListPause(int nIndex, bool bPause = true)
        {
            // nIndex is a position in the upload order, not a task ID; positions past the end are
            // ignored.
            m_MutexUpload.WaitOne();
            if (nIndex < m_listUpLoadOrder.Count)
            {
                m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nIndex)].Pause(bPause);
            }
            m_MutexUpload.ReleaseMutex();
        }
        /// <summary>
        /// 停止上传任务
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="bPause"></param>
        public static void SetUploadListStop(int nIndex, bool bPause = true)
        {
            // Stops the upload at a position in the order. bPause only appears in the log message.
            m_MutexUpload.WaitOne();
            if (nIndex < m_listUpLoadOrder.Count)
            {
                m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nIndex)].Stop();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传列表停止" + bPause.ToString());
            }
            m_MutexUpload.ReleaseMutex();
        }
        /// <summary>
        /// 设置上传任务暂停状态
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="bPause"></param>
        public static void SetUploadListPauseByTaskID(int nTaskID, bool bPause = true)
        {
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                m_TaskUpLoad[nTaskID].Pause(bPause);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传列表暂停bbbbbbbbbbbbb" + bPause.ToString() + m_TaskUpLoad[nTaskID].GetFileName(), false, "business");
            }
            m_MutexUpload.ReleaseMutex();
        }
        /// <summary>
        /// 设置上传任务暂停状态 --可用于自动备份
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="bPause"></param>
        public static void SetUploadPause(int nTaskID, bool bPause = true)
        {
            // Pauses or resumes by task ID. This method, SetUploadListPauseByTaskID and
            // SetUploadWait differ only in what they log.
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                m_TaskUpLoad[nTaskID].Pause(bPause);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传任务暂停cccccccccc" + bPause.ToString(), false, "business");
            }
            m_MutexUpload.ReleaseMutex();
        }

        public static void SetUploadWait(int nTaskID, bool bPause = true)
        {
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                m_TaskUpLoad[nTaskID].Pause(bPause);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传任务暂停cccccccccc" + bPause.ToString());
            }
            m_MutexUpload.ReleaseMutex();
        }

        /// <summary>
        /// 设置全部上传任务
        /// </summary>
        /// <param name="bPause"></param>
        public static void SetAllUploadTaskPause(bool bPause)
        {
            // Applies the pause state to every upload in the order list. Uploads not in the order
            // are unaffected.
            if (m_listUpLoadOrder == null || m_TaskUpLoad == null)
            {
                return;
            }
            m_MutexUpload.WaitOne();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始11" + bPause.ToString());
            for (int i = 0; i < m_listUpLoadOrder.Count; i++)
            {
                m_TaskUpLoad[m_listUpLoadOrder.ElementAt(i)].Pause(bPause);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始结束11" + bPause.ToString());
            m_MutexUpload.ReleaseMutex();
        }
        /// <summary>
        /// Thread-start entry point. The object argument must be a boxed bool and is unboxed into
        /// the pause state.
        /// </summary>
        public static void setalltaskthread(object o)
        {
            bool bPause = (bool)o;
            m_MutexUpload.WaitOne();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始11" + bPause.ToString());
          
            for (int i = 0; i < m_listUpLoadOrder.Count; i++)
            {
                m_TaskUpLoad[m_listUpLoadOrder.ElementAt(i)].Pause(bPause);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始结束11" + bPause.ToString());
            m_MutexUpload.ReleaseMutex();
        }
        /// <summary>
        /// 设置下载任务暂停状态
        /// </summary>
        public static void SetDownloadPause(int nID, bool bPause = true)
        {
            // nID is a position in the download order; positions past the end are ignored.
            m_MutexDownLoad.WaitOne();
            if (nID < m_listDownLoadOrder.Count)
            {
                m_TaskDownLoad[m_listDownLoadOrder.ElementAt(nID)].Pause(bPause);
            }
            m_MutexDownLoad.ReleaseMutex();
        }
        /// <summary>
        /// 设置下载任务暂停状态
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <param name="bPause"></param>
        public static void SetDownloadPauseByTaskID(int nTaskID, bool bPause = true)
        {
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                m_TaskDownLoad[nTaskID].Pause(bPause);
            }
            m_MutexDownLoad.ReleaseMutex();
        }
        /// <summary>
        /// 设置全部下载暂停状态
        /// </summary>
        /// <param name="bCancel"></param>
        /// <param name="bPause"></param>
        public static void SetAllDownPause(bool bCancel, bool bPause)
        {
            // Only stores the request. TaskManage applies m_bAllDownPause on its next pass if
            // bCancel was true.
            m_bAllDownCancel = bCancel;
            m_bAllDownPause = bPause;
        }

        /// <summary>
        /// 设置全部上传暂停状态
        /// </summary>
        /// <param name="bCancel"></param>
        /// <param name="bPause"></param>
        public static void SetAllUpPause(bool bCancel, bool bPause)
        {
            m_bAllUpCancel = bCancel;
            m_bAllUpPause = bPause;
        }

        /// <summary>
        /// Stores a delete-all request that TaskManage carries out on its next pass.
        /// </summary>
        public static void SetAllDownDelete(bool bDelete)
        {
            m_bAllDownTaskDelete = bDelete;
        }

        public static void SetAllUpDelete(bool bDelete)
        {
            m_bAllUpTaskDelete = bDelete;
        }

        /// <summary>
        /// 设置全部下载任务
        /// </summary>
        /// <param name="bPause"></param>
        public static void SetAllDownloadTaskPause(bool bPause)
        {
            // Unlike the upload version, the null check happens after the mutex is taken, and the
            // mutex is released on the early return.
            m_MutexDownLoad.WaitOne();
            if (m_listDownLoadOrder == null || m_TaskDownLoad == null)
            {
                m_MutexDownLoad.ReleaseMutex();
                return;
            }
            for (int i = 0; i < m_listDownLoadOrder.Count; i++)
            {
                m_TaskDownLoad[m_listDownLoadOrder.ElementAt(i)].Pause(bPause);
            }
            m_MutexDownLoad.ReleaseMutex();
        }

        private static bool DeleteTask(int nTaskID)
        {
            // Removes a finished task from whichever dictionary holds the ID, checking uploads
            // first. It does not touch the order lists, which TaskManage updates itself, and
            // returns false for unfinished or unknown IDs.
            bool bRet = false;
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {

                if (m_TaskUpLoad[nTaskID].IsTaskCompleted())
                {
                    m_TaskUpLoad.Remove(nTaskID);
                    bRet = true;
                }
            }
            else if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                if (m_TaskDownLoad[nTaskID].IsTaskCompleted())
                {
                    m_TaskDownLoad.Remove(nTaskID);
                    bRet = true;
                }
            }
            return bRet;
        }
        /// <summary>
        /// 删除上线任务
        /// </summary>
        /// <param name="nIndex"></param>
        public static bool DeleteUploadTask(int nIndex)
        {
            // By position: stops the task if it is running, deletes its temporary file, disposes
            // it, and removes it from both the dictionary and the order. The return value is
            // always false.
            bool bRet = false;
            if (nIndex < m_listUpLoadOrder.Count)
            {
                m_MutexUpload.WaitOne();
                int nTaskID = m_listUpLoadOrder.ElementAt(nIndex);
                if (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskUpLoad[nTaskID].Stop();
                }
                m_TaskUpLoad[nTaskID].DeleteTmpFile();
                m_TaskUpLoad[nTaskID].Dispose();
                m_TaskUpLoad.Remove(nTaskID);
                m_listUpLoadOrder.Remove(nTaskID);
                m_MutexUpload.ReleaseMutex();
            }
            return bRet;
        }

        /// <summary>
        /// 删除备份上传任务
        /// </summary>
        /// <param name="nIndex">任务ID</param>
        public static void DeleteBackUpUploadTask(int nIndex)
        {
            // By task ID. It removes only the dictionary entry and leaves the order list as it is.
            if (m_TaskUpLoad.ContainsKey(nIndex))
            {
                m_MutexUpload.WaitOne();
                m_TaskUpLoad[nIndex].DeleteTmpFile();
                m_TaskUpLoad[nIndex].Dispose();
                m_TaskUpLoad.Remove(nIndex);
                m_MutexUpload.ReleaseMutex();
            }
        }

        /// <summary>
        /// 删除上线任务
        /// </summary>
        /// <param name="nTaskID"></param>
        public static bool DeleteUploadTaskByTaskID(int nTaskID)
        {
            bool bRet = false;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskUpLoad[nTaskID].Stop();
                }
                m_TaskUpLoad[nTaskID].DeleteTmpFile();
                m_TaskUpLoad[nTaskID].Dispose();
                m_TaskUpLoad.Remove(nTaskID);
                m_listUpLoadOrder.Remove(nTaskID);
            }
            m_MutexUpload.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 删除所有上线任务
        /// </summary>
        public static bool DeleteAllUploadTask()
        {
            // Each upload in the order is stopped if running, cleaned and disposed. Then the
            // persisted in-progress upload records are deleted and both structures are cleared.
            bool bRet = false;
            m_MutexUpload.WaitOne();
            if (m_listUpLoadOrder == null || m_TaskUpLoad == null)
            {
                m_MutexUpload.ReleaseMutex();
                return bRet;
            }
            for (int nIndex = 0; nIndex < m_listUpLoadOrder.Count; ++nIndex)
            {
                int nTaskID = m_listUpLoadOrder.ElementAt(nIndex);
                if (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskUpLoad[nTaskID].Stop();
                }
                m_TaskUpLoad[nTaskID].DeleteTmpFile();
                m_TaskUpLoad[nTaskID].Dispose();
            }
            // The flag pattern across the four delete calls: the first flag is true on the upload
            // paths, and the second is true only when clearing completed records.
            DataInfoManager.DeleteFileTransmitRecord(true, false);
            m_TaskUpLoad.Clear();
            m_listUpLoadOrder.Clear();

            m_MutexUpload.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 删除下线任务
        /// </summary>
        /// <param name="nIndex"></param>
        public static bool DeleteDownloadTask(int nIndex, bool bDeleteTmpFile = true)
        {
            // By position. The task is disposed before its temporary file is optionally deleted;
            // passing false keeps the temporary file.
            bool bRet = false;
            if (nIndex < m_listDownLoadOrder.Count)
            {
                m_MutexDownLoad.WaitOne();
                int nTaskID = m_listDownLoadOrder.ElementAt(nIndex);
                if (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskDownLoad[nTaskID].Stop();
                }
                m_TaskDownLoad[nTaskID].Dispose();
                if (bDeleteTmpFile)
                {
                    m_TaskDownLoad[nTaskID].DeleteTmpFile();
                }
                m_TaskDownLoad.Remove(nTaskID);
                m_listDownLoadOrder.Remove(nTaskID);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "DeleteDownloadTask Remove : " + nIndex);
                m_MutexDownLoad.ReleaseMutex();
            }
            return bRet;
        }

        /// <summary>
        /// 删除下线任务
        /// </summary>
        /// <param name="nTaskID"></param>
        public static bool DeleteDownloadTaskByTaskID(int nTaskID, bool bDeleteTmpFile = true,string timeStamp="")
        {
            bool bRet = false;
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                if (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskDownLoad[nTaskID].Stop();
                }
                m_TaskDownLoad[nTaskID].Dispose();
                if (bDeleteTmpFile)
                {
                    m_TaskDownLoad[nTaskID].DeleteTmpFile();
                }
                m_TaskDownLoad.Remove(nTaskID);
                m_listDownLoadOrder.Remove(nTaskID);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "DeleteDownloadTask Remove : " + nTaskID);
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 删除所有下线任务
        /// </summary>
        /// <param name="bDeleteTmpFile"></param>
        public static bool DeleteAllDownloadTask(bool bDeleteTmpFile = true)
        {
            bool bRet = false;
            m_MutexDownLoad.WaitOne();
            if (m_listDownLoadOrder == null || m_TaskDownLoad == null)
            {
                m_MutexDownLoad.ReleaseMutex();
                return bRet;
            }

            // The count is taken once before the loop; the list is not changed until after it.
            int nCount = m_listDownLoadOrder.Count();
            for (int i = 0; i < nCount; ++i)
            {
                int nTaskID = m_listDownLoadOrder.ElementAt(i);
                if (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_TaskDownLoad[nTaskID].Stop();
                }
                m_TaskDownLoad[nTaskID].Dispose();
                if (bDeleteTmpFile)
                {
                    m_TaskDownLoad[nTaskID].DeleteTmpFile();
                }
            }
            DataInfoManager.DeleteFileTransmitRecord(false, false);
            m_TaskDownLoad.Clear();
            m_listDownLoadOrder.Clear();

            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 清空全部上传记录表
        /// </summary>
        /// <returns></returns>
        public static bool ClearAllUploadCompletedRecord()
        {
            // Clears the in-memory completed uploads and the persisted completed-upload records.
            // It always returns false.
            bool bRet = false;
            if (m_listFileUploadTaskComplete == null)
            {
                return bRet;
            }

            m_listFileUploadTaskComplete.Clear();
            DataInfoManager.DeleteFileTransmitRecord(true, true);
            return bRet;
        }

        /// <summary>
        /// 删除下载完成记录
        /// </summary>
        /// <param name="nIndex"></param>
        public static bool DeleteDownloadCompletedRecord(int nIndex, string strSrcPth, string strDestPath)
        {
            // nIndex is a position in the in-memory completed list. The database record is deleted
            // by the given paths, so the caller must pass the paths of that same entry.
            bool bRet = false;
            if (nIndex < m_listFileDownloadTaskComplete.Count)
            {
                m_listFileDownloadTaskComplete.Remove(m_listFileDownloadTaskComplete[nIndex]);
                DataInfoManager.DeleteFileTransmitRecord(strSrcPth, strDestPath);
            }

            return bRet;
        }

        /// <summary>
        /// 清空全部下载记录表
        /// </summary>
        /// <returns></returns>
        public static bool ClearAllDownloadCompletedRecord()
        {
            bool bRet = false;
            if (m_listFileDownloadTaskComplete == null)
            {
                return bRet;
            }
            m_listFileDownloadTaskComplete.Clear();
            DataInfoManager.DeleteFileTransmitRecord(false, true);
            return bRet;
        }

        /// <summary>
        /// Maps each completed entry's destination path to its position. A duplicate destination
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private static void RemapFileIndex(ref Dictionary<string, int> map, List<FileComplete> lst)
        {
            map.Clear();
            int nIndex = 0;
            foreach (var item in lst)
            {
                map.Add(item.m_strDestPath, nIndex++);
            }
        }
        /// <summary>
        /// 指定索引的上传任务是否存在
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static bool IsUploadTaskExist(int nIdx)
        {
            // True when the position is inside the upload order and its ID still has a task.
            bool bRet = false;
            if (nIdx < m_listUpLoadOrder.Count)
            {
                m_MutexUpload.WaitOne();
                int nTaskID = m_listUpLoadOrder.ElementAt(nIdx);
                if (m_TaskUpLoad.ContainsKey(nTaskID))
                {
                    bRet = true;
                }
                m_MutexUpload.ReleaseMutex();
            }

            return bRet;
        }

        /// <summary>
        /// 指定URL上传任务是否存在
        /// </summary>
        /// <param name="strDestPath"></param>
        /// <returns></returns>
        public static bool IsUploadTaskExist(string strDestPath)
        {
            // An empty path returns false at once; otherwise the first task with that destination
            // path gives true.
            bool bRet = false;
            if (strDestPath == "")
            {
                return bRet;
            }
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileDestPath() == strDestPath)
                {
                    bRet = true;
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 指定下载任务是否存在
        /// </summary>
        /// <param name="strDestPath"></param>
        /// <returns></returns>
        public static bool IsDownloadTaskExist(string strDestPath)
        {
            bool bRet = false;
            if (strDestPath == "")
            {
                return bRet;
            }
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_TaskDownLoad)
            {
                if (item.Value.GetFileDestPath() == strDestPath)
                {
                    bRet = true;
                    break;
                }
            }

            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 指定索引的下载任务是否正在运行
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static bool IsDownloadTaskRunning(int nIdx)
        {
            // Negative or out-of-range positions give false, and a completed task reports false
            // even if its status is TASK_RUNNING.
            bool bRet = false;
            m_MutexDownLoad.WaitOne();
            if (nIdx >= 0 && nIdx < m_listDownLoadOrder.Count)
            {
                int nTaskID = m_listDownLoadOrder.ElementAt(nIdx);
                if (!m_TaskDownLoad[nTaskID].IsTaskCompleted())
                {
                    bRet = (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING);
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 指定任务id的下载任务是否正在运行
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <returns></returns>
        public static bool IsDownloadTaskRunningID(int nTaskID)
        {
            bool bRet = false;
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                if (!m_TaskDownLoad[nTaskID].IsTaskCompleted())
                {
                    bRet = (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING);
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 指定索引的上传任务是否正在运行
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static bool IsUploadTaskRunning(int nIdx)
        {
            bool bRet = false;
            m_MutexUpload.WaitOne();
            if (nIdx < m_listUpLoadOrder.Count)
            {
                int nTaskID = m_listUpLoadOrder.ElementAt(nIdx);
                if (!m_TaskUpLoad[nTaskID].IsTaskCompleted())
                {
                    bRet = (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING);
                }
            }
            m_MutexUpload.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 指定任务id的上传任务是否正在运行
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <returns></returns>
        public static bool IsUploadTaskRunningID(int nTaskID)
        {
            bool bRet = false;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (!m_TaskUpLoad[nTaskID].IsTaskCompleted())
                {
                    bRet = (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING);
                }
            }
            m_MutexUpload.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 清所有任务
        /// </summary>
        public static void ClearAllTask()
        {
        }

        /// <summary>
        /// 获得任务数量
        /// </summary>
        /// <returns></returns>
        public static int GetTaskCount()
        {
            int nCount = 0;
            nCount = m_TaskUpLoad.Count + m_TaskDownLoad.Count;
            return nCount;
        }

        /// <summary>
        /// 获得上传正在传输的任务的数量
        /// </summary>
        /// <returns></returns>
        public static int GetUpLoadTaskCount()
        {
            int nCount = 0;

            nCount = m_TaskUpLoad.Count;
            return nCount;
        }
        /// <summary>
        /// 获得上传任务管理队列的数量
        /// </summary>
        /// <returns></returns>
        public static int GetUploadTaskListCount()
        {
            // Counts only the upload order list, while GetUpLoadTaskCount counts the whole
            // dictionary, including tasks outside the order.
            int countnum = 0;
            countnum = m_listUpLoadOrder.Count;
            return countnum;
        }
        /// <summary>
        /// 获得已上传完成的任务数量
        /// </summary>
        /// <returns></returns>
        public static int GetUploadCompletedCount()
        {
            int nCount = 0;
            nCount = m_listFileUploadTaskComplete.Count;
            return nCount;
        }

        /// <summary>
        /// 获得已下载完成的任务数量
        /// </summary>
        /// <returns></returns>
        public static int GetDownloadCompletedCount()
        {
            int nCount = 0;
            nCount = m_listFileDownloadTaskComplete.Count;
            return nCount;
        }

        /// <summary>
        /// 按索引获得上传已完成的文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static void GetUploadCompletedInfo(int nIndex, ref string strSrcPath, ref string strDestPath, ref long nLength, ref string strTimeStamp)
        {
            // Out-of-range indexes leave the ref arguments unchanged.
            if (nIndex < m_listFileUploadTaskComplete.Count)
            {
                strSrcPath = m_listFileUploadTaskComplete[nIndex].m_strSrcPath;
                strDestPath = m_listFileUploadTaskComplete[nIndex].m_strDestPath;
                nLength = m_listFileUploadTaskComplete[nIndex].m_nLength;
                strTimeStamp = m_listFileUploadTaskComplete[nIndex].m_strTimeStamp;
            }
        }

        /// <summary>
        /// 按索引获得下载已完成的文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static void GetDownloadCompletedInfo(int nIndex, ref string strSrcPath, ref string strDestPath, ref long nLength, ref string strTimeStamp)
        {
            if (nIndex < m_listFileDownloadTaskComplete.Count)
            {
                strSrcPath = m_listFileDownloadTaskComplete[nIndex].m_strSrcPath;
                strDestPath = m_listFileDownloadTaskComplete[nIndex].m_strDestPath;
                nLength = m_listFileDownloadTaskComplete[nIndex].m_nLength;
                strTimeStamp = m_listFileDownloadTaskComplete[nIndex].m_strTimeStamp;
            }
        }

        /// <summary>
        /// 当前正在上传的个数
        /// </summary>
        /// <returns></returns>
        public static int GetUpLoadingCount()
        {
            // Counts tasks in TASK_RUNNING or TASK_ACTIVE among the first ten IDs of the upload
            // order, or the whole order when IsHertOut is set. For example, with 15 queued and
            // only position 12 running, the count is 0 unless IsHertOut is true.
            int nRet = 0;
            m_MutexUpload.WaitOne();
            var i = 0;
            int checkhero = 10;
            if (m_listUpLoadOrder.Count < 10)
            {
                checkhero = m_listUpLoadOrder.Count;
            }
            if (IsHertOut == true)
            {
                checkhero = m_listUpLoadOrder.Count;
            }
            for (i = 0; i < checkhero; i++)
            {
                int nTaskID = m_listUpLoadOrder.ElementAt(i);
                if (m_TaskUpLoad.ContainsKey(nTaskID))
                {
                    if (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING || m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_ACTIVE)
                    {
                        nRet++;
                    }
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 当前正在下载的个数
        /// </summary>
        /// <returns></returns>
        public static int GetDownLoadingCount()
        {
            // Download counterpart, scanning the first ten entries unless IsHertOutdown is set.
            int nRet = 0;
            m_MutexDownLoad.WaitOne();
            var i = 0;
            int checkhero = 10;
            if (m_listDownLoadOrder.Count < 10)
            {
                checkhero =m_listDownLoadOrder.Count;
            }
            if (IsHertOutdown == true)
            {
                checkhero = m_listDownLoadOrder.Count;
            }
            for (i = 0; i < checkhero; i++)
            {
                int nTaskID = m_listDownLoadOrder.ElementAt(i);
                if (m_TaskDownLoad.ContainsKey(nTaskID))
                {
                    if (m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING || m_TaskDownLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_ACTIVE)
                    {
                        nRet++;
                    }
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 上传status
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <returns></returns>
        public static FileStatus GetUpLoadStatusByTaskID(int nTaskID)
        {
            // There are only two outcomes: TRANS_DONE when the task's status is TASK_DONE, and
            // TRANS_INIT otherwise, including for unknown IDs.
            m_MutexUpload.WaitOne();
            FileStatus nRet = FileStatus.TRANS_INIT;
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                if (m_TaskUpLoad[nTaskID].GetTaskStatus() == FileTask.TaskStatus.TASK_DONE)
                {
                    nRet = FileStatus.TRANS_DONE;
                }             
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }


        /// <summary>
        /// 获得下载正在传输的任务的数量
        /// </summary>
        /// <returns></returns>
        public static int GetDownLoadTaskCount()
        {
            int nCount = 0;

            nCount = m_TaskDownLoad.Count;
            return nCount;
        }

        /// <summary>
        /// 根据索引获取上传的文件目标地址
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static string GetUpLoadFileDestByIndex(int nIdx)
        {
            // nIdx counts entries in the dictionary's enumeration order, which is not guaranteed
            // to match the upload order used by the other index-based methods.
            string sRet = "";
            int idx = 0;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (idx == nIdx)
                {
                    sRet = item.Value.GetFileDestPath();
                    break;
                }
                idx++;
            }
            m_MutexUpload.ReleaseMutex();
            return sRet;
        }

        /// <summary>
        /// 根据URL获取上传的任务
        /// </summary>
        /// <param name="strDest"></param>
        /// <returns></returns>
        public static int GetUpLoadTaskIDByDest(string strDest)
        {
            // Matches on GetDestPath and returns -1 when nothing matches, whereas
            // GetDownLoadTaskIDByDest returns 0.
            int sRet = -1;
            m_MutexUpload.WaitOne();
            foreach (var item in m_listUpLoadOrder)
            {
                if (m_TaskUpLoad[item].GetDestPath() == strDest)
                {
                    sRet = item;
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return sRet;
        }
        public static Dictionary<int, string> GetAllUpLoadTaskDestMap()
        {
            // Maps each ID in the upload order that still has a task to its destination path.
            Dictionary<int, string> activemap = new Dictionary<int, string>();
            m_MutexUpload.WaitOne();
            int[] distaskID = m_listUpLoadOrder.ToArray<int>();
            foreach (var item in distaskID)
            {
                if (m_TaskUpLoad.ContainsKey(item))
                {
                    activemap.Add(item, m_TaskUpLoad[item].GetFileDestPath());
                }
            }
            m_MutexUpload.ReleaseMutex();
            return activemap;
        }
        public static Dictionary<string, long> GetAllUpLoadTaskDestReMap()
        {
            // Packs the task ID into the upper 32 bits and the progress into the lower: ID 1001
            // with progress 45 gives 1001 × 4294967296 + 45. For non-negative progress, decode
            // with value >> 32 and value & 0xFFFFFFFF. Two tasks with the same destination make
            // Dictionary.Add throw.
            Dictionary<string, long> activemap = new Dictionary<string, long>();
            m_MutexUpload.WaitOne();
            int[] distaskID = m_listUpLoadOrder.ToArray<int>();
            foreach (var item in distaskID)
            {
                if (m_TaskUpLoad.ContainsKey(item))
                {
                    activemap.Add(m_TaskUpLoad[item].GetFileDestPath(),(((long)item) << 32) + m_TaskUpLoad[item].GetCurrentProgress());
                }
            }
            m_MutexUpload.ReleaseMutex();
            return activemap;
        }

        public static Dictionary<string, long> GetAllDownLoadTaskDestReMap()
        {
            // Same packing for downloads, keyed by destination path.
            Dictionary<string, long> activemap = new Dictionary<string, long>();
            m_MutexDownLoad.WaitOne();
            int[] distaskID = m_listDownLoadOrder.ToArray<int>();
            foreach (var item in distaskID)
            {
                if (m_TaskDownLoad.ContainsKey(item))
                {
                    activemap.Add(m_TaskDownLoad[item].GetFileDestPath(), (((long)item) << 32) + m_TaskDownLoad[item].GetCurrentProgress());
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return activemap;
        }
        /// <summary>
        /// 根据索引获取上传任务的task Id
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static int GetUpLoadTaskIDByIndex(int nIdx)
        {
            // Returns 0 for a position past the end of the upload order.
            int sRet = 0;
            m_MutexUpload.WaitOne();
            if (nIdx < m_listUpLoadOrder.Count)
            {
                sRet = m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nIdx)].GetTaskID();
            }
            m_MutexUpload.ReleaseMutex();
            return sRet;
        }

        /// <summary>
        /// 获取任务是否已经完成
        /// </summary>
        /// <param name="nID"></param>
        /// <returns></returns>
        public static bool IsTaskCompleted(int nID)
        {
            // Unknown IDs count as completed. The two mutexes are taken one after the other, not
            // nested, and a download match overrides an upload match.
            bool bRet = true;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nID))
            {
                bRet = m_TaskUpLoad[nID].IsTaskCompleted();
            }
            m_MutexUpload.ReleaseMutex();
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nID))
            {
                bRet = m_TaskDownLoad[nID].IsTaskCompleted();
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 获取任务是否已经暂停
        /// </summary>
        /// <param name="nID"></param>
        /// <returns></returns>
        public static bool IsTaskPause(int nID)
        {
            // Unknown IDs count as paused, following the same sequential locking as
            // IsTaskCompleted.
            bool bRet = true;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nID))
            {
                bRet = m_TaskUpLoad[nID].IsTaskpause();
            }
            m_MutexUpload.ReleaseMutex();
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nID))
            {
                bRet = m_TaskDownLoad[nID].IsTaskpause();
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 找到已经下载完成文件
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public static bool FindDownloadCompleteTask(string strFilePath)
        {
            // Matches on the source path of completed downloads and takes no mutex itself.
            bool bRet = false;

            if (m_listFileDownloadTaskComplete == null)
            {
                return bRet;
            }

            for (int i = 0; i < m_listFileDownloadTaskComplete.Count; i++)
            {
                if (strFilePath == m_listFileDownloadTaskComplete[i].m_strSrcPath)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 找到已经上传完成文件
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public static bool FindUploadCompleteTask(string strFilePath)
        {
            // Matches on the destination path of completed uploads, unlike the download search,
            // which matches sources.
            bool bRet = false;

            if (m_listFileUploadTaskComplete == null)
            {
                return bRet;
            }

            for (int i = 0; i < m_listFileUploadTaskComplete.Count; i++)
            {
                if (strFilePath == m_listFileUploadTaskComplete[i].m_strDestPath)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 已经完成的传输文件中找到源文件
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="bUpLoad"></param>
        /// <returns></returns>
        public static bool IsTaskCompleted(string strFilePath, bool bUpLoad = true)
        {
            // Wraps the two Find methods with the mutex of the matching kind, so uploads are found
            // by destination path and downloads by source path.
            bool bRet = false;

            if (bUpLoad)
            {
                m_MutexUpload.WaitOne();
                if (FindUploadCompleteTask(strFilePath))
                {
                    bRet = true;
                }
                m_MutexUpload.ReleaseMutex();
            }
            else
            {
                m_MutexDownLoad.WaitOne();
                if (FindDownloadCompleteTask(strFilePath))
                {
                    bRet = true;
                }
                m_MutexDownLoad.ReleaseMutex();
            }

            return bRet;
        }

        /// <summary>
        /// 根据任务id检测是否存在
        /// </summary>
        /// <param name="nID"></param>
        /// <returns></returns>
        public static bool IsTaskExisted(int nID)
        {
            // True when either dictionary holds the ID.
            bool bRet = false;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nID))
            {
                bRet = true;
            }
            m_MutexUpload.ReleaseMutex();
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nID))
            {
                bRet = true;
            }
            m_MutexDownLoad.ReleaseMutex();
            return bRet;
        }

        /// <summary>
        /// 根据索引获得上传文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string GetUpLoadFileNameByIndex(int nIndex)
        {
            // -1 returns an empty string; otherwise the source path at that position in the upload
            // order.
            if (nIndex == -1)
                return "";
            string strName = "";
            m_MutexUpload.WaitOne();
            if (nIndex < m_listUpLoadOrder.Count)
            {
                strName = m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nIndex)].GetFileSrcPath();
            }
            m_MutexUpload.ReleaseMutex();
            return strName;
        }

        /// <summary>
        /// 获取当前任务目标路径
        /// </summary>
        /// <param name="nIndex">任务索引</param>
        /// <returns></returns>
        public static string GetUpLoadDestPathByIndex(int nIndex)
        {
            if (nIndex == -1)
                return "";
            string strDest = "";
            m_MutexUpload.WaitOne();
            if (nIndex < m_listUpLoadOrder.Count)
            {
                strDest = m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nIndex)].GetFileDestPath();
            }
            m_MutexUpload.ReleaseMutex();
            return strDest;
        }

        /// <summary>
        /// 根据索引获得下载文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string GetDownloadFileNameByIndex(int nIndex)
        {
            // Returns the source path of the download at that position in the order.
            string strName = "";
            m_MutexDownLoad.WaitOne();
            if (nIndex < m_listDownLoadOrder.Count)
            {
                strName = m_TaskDownLoad[m_listDownLoadOrder.ElementAt(nIndex)].GetFileSrcPath();
            }
            m_MutexDownLoad.ReleaseMutex();
            return strName;
        }

        /// <summary>
        /// 获取当前下载任务目标路径
        /// </summary>
        /// <param name="nIndex">任务索引</param>
        /// <returns></returns>
        public static string GetDownloadDestPathByIndex(int nIndex)
        {
            if (nIndex == -1)
                return "";
            string strDest = "";
            m_MutexDownLoad.WaitOne();
            if (nIndex < m_listDownLoadOrder.Count)
            {
                strDest = m_TaskDownLoad[m_listDownLoadOrder.ElementAt(nIndex)].GetFileDestPath();
            }

            m_MutexDownLoad.ReleaseMutex();
            return strDest;
        }

        /// <summary>
        /// 根据服务器目标路径获取任务ID
        /// </summary>
        /// <param name="strDest"></param>
        /// <returns></returns>
        public static int GetDownLoadTaskIDByDest(string strDest)
        {
            // Returns 0 when no download's GetDestPath matches; the first match in order wins.
            int sRet = 0;
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_listDownLoadOrder)
            {
                if (m_TaskDownLoad[item].GetDestPath() == strDest)
                {
                    sRet = item;
                    break;
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return sRet;
        }

        public static int GetDownLoadTaskIDBySrc(string strSrc)
        {
            int sRet = 0;
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_listDownLoadOrder)
            {
                if (m_TaskDownLoad[item].GetFileSrcPath() == strSrc)
                {
                    sRet = item;
                    break;
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return sRet;
        }

        /// <summary>
        /// 根据索引获得上传已完成任务文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string GetUpLoadCompletedFileNameByIndex(int nIndex)
        {
            // The completed list is read under m_MutexUpload, the same mutex TaskManage holds when
            // it appends to it.
            string strName = "";
            m_MutexUpload.WaitOne();
            if (nIndex < m_listFileUploadTaskComplete.Count)
            {
                strName = m_listFileUploadTaskComplete[nIndex].m_strSrcPath;
            }
            m_MutexUpload.ReleaseMutex();
            return strName;
        }

        /// <summary>
        /// 根据索引获得下载已完成任务文件名
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static string GetDownloadCompletedFileNameByIndex(int nIndex)
        {
            string strName = "";
            m_MutexDownLoad.WaitOne();
            if (nIndex < m_listFileDownloadTaskComplete.Count)
            {
                strName = m_listFileDownloadTaskComplete[nIndex].m_strSrcPath;
            }
            m_MutexDownLoad.ReleaseMutex();
            return strName;
        }

        /// <summary>
        /// 获取已上传文件大小
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static long GetUploadCompletefileLengthByIdx(int nIdx)
        {
            long lRet = 0;
            m_MutexUpload.WaitOne();
            if (nIdx < m_listFileUploadTaskComplete.Count)
            {
                lRet = m_listFileUploadTaskComplete[nIdx].m_nLength;
            }
            m_MutexUpload.ReleaseMutex();
            return lRet;
        }

        /// <summary>
        /// 获取已下载文件大小
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public static long GetDownloadCompletefileLengthByIdx(int nIdx)
        {
            long lRet = 0;
            m_MutexDownLoad.WaitOne();
            if (nIdx < m_listFileDownloadTaskComplete.Count)
            {
                lRet = m_listFileDownloadTaskComplete[nIdx].m_nLength;
            }
            m_MutexDownLoad.ReleaseMutex();
            return lRet;
        }

        /// <summary>
        /// 根据索引获取当前上传任务的总大小
        /// </summary>
        /// <param name="nID">索引</param>
        /// <returns></returns>
        public static long GetUpLoadFileTotalSizeByID(int nID)
        {
            // Despite its name, nID is a position in the upload order.
            long lRet = 0;
            m_MutexUpload.WaitOne();
            if (nID < m_listUpLoadOrder.Count)
            {
                lRet = m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nID)].GetFileTotalSize();
            }
            m_MutexUpload.ReleaseMutex();
            return lRet;
        }

        /// <summary>
        /// 根据索引获取当前下载任务的总大小
        /// </summary>
        /// <param name="nID">索引</param>
        /// <returns></returns>
        public static long GetDownLoadFileTotalSizeByID(int nID)
        {
            long lRet = 0;
            m_MutexDownLoad.WaitOne();
            if (nID < m_listDownLoadOrder.Count)
            {
                lRet = m_TaskDownLoad[m_listDownLoadOrder.ElementAt(nID)].GetFileTotalSize();
            }
            m_MutexDownLoad.ReleaseMutex();
            return lRet;
        }

        /// <summary>
        /// 根据任务ID获取文件源文件路径
        /// </summary>
        /// <param name="nID">ID</param>
        /// <returns></returns>
        public static string GetFileSrcPathByID(int nID)
        {
            // Takes the upload mutex and then the download mutex, and releases them in reverse.
            // Keep this order in any code that holds both.
            string strPath = "";
            m_MutexUpload.WaitOne();
            m_MutexDownLoad.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nID))
            {
                strPath = m_TaskUpLoad[nID].GetFileSrcPath();
            }
            else if (m_TaskDownLoad.ContainsKey(nID))
            {
                strPath = m_TaskDownLoad[nID].GetFileSrcPath();
            }
            m_MutexDownLoad.ReleaseMutex();
            m_MutexUpload.ReleaseMutex();
            return strPath;
        }

        /// <summary>
        /// 根据传输任务id获取文件目标路径
        /// </summary>
        /// <param name="nID">ID</param>
        /// <returns></returns>
        public static string GetFileDestPathByID(int nID)
        {
            string strPath = "";
            m_MutexUpload.WaitOne();
            m_MutexDownLoad.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nID))
            {
                strPath = m_TaskUpLoad[nID].GetFileDestPath();
            }
            else if (m_TaskDownLoad.ContainsKey(nID))
            {
                strPath = m_TaskDownLoad[nID].GetFileDestPath();
            }
            m_MutexDownLoad.ReleaseMutex();
            m_MutexUpload.ReleaseMutex();
            return strPath;
        }

        /// <summary>
        /// 根据任务ID 获取上传速度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static int GetUpLoadSpeedByTaskID(int nTaskID)
        {
            // The speed is cast to int; an unknown ID gives 0.
            int nRet = 0;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                nRet = (int)m_TaskUpLoad[nTaskID].GetCurrentSpeed();
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 根据任务ID 获取下载速度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static int GetDownLoadSpeedByTaskID(int nTaskID)
        {
            int nRet = 0;
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                nRet = (int)m_TaskDownLoad[nTaskID].GetCurrentSpeed();
            }
            m_MutexDownLoad.ReleaseMutex();
            return nRet;
        }
        /// <summary>
        /// 根据任务ID 获取上传进度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static int GetUpLoadProgressByTaskID(int nTaskID)
        {
            // Returns 1000 for an unknown task ID.
            int nRet = 1000;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                nRet = m_TaskUpLoad[nTaskID].GetCurrentProgress();
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }
        /// <summary>
        /// Looks the task up by position in the upload order; past the end it also gives 1000.
        /// </summary>
        public static int GetUpLoadProgressByID(int nID)
        {
            int nRet = 1000;
            m_MutexUpload.WaitOne();
            if (nID < m_listUpLoadOrder.Count)
            {
                nRet = m_TaskUpLoad[m_listUpLoadOrder.ElementAt(nID)].GetCurrentProgress();
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }
        /// <summary>
        /// 根据任务ID 获取下载进度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static int GetDownLoadProgressByTaskID(int nTaskID)
        {
            int nRet = 1000;
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                nRet = m_TaskDownLoad[nTaskID].GetCurrentProgress();
            }
            m_MutexDownLoad.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 根据任务ID 获取上传已上传的长度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static long GetUpLoadTransmitLengthByTaskID(int nTaskID)
        {
            // Returns -1 for an unknown task ID.
            long nRet = -1;
            m_MutexUpload.WaitOne();
            if (m_TaskUpLoad.ContainsKey(nTaskID))
            {
                nRet = m_TaskUpLoad[nTaskID].GetTransmitLength();
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 根据任务ID 获取下载下载的长度
        /// </summary>
        /// <param name="nTaskID">任务ID</param>
        /// <returns></returns>
        public static long GetDownLoadTransmitLengthByTaskID(int nTaskID)
        {
            long nRet = -1;
            m_MutexDownLoad.WaitOne();
            if (m_TaskDownLoad.ContainsKey(nTaskID))
            {
                nRet = m_TaskDownLoad[nTaskID].GetTransmitLength();
            }
            m_MutexDownLoad.ReleaseMutex();
            return nRet;
        }
        /// <summary>
        /// 获得上传中的任务索引列表
        /// </summary>
        /// <returns></returns>
        public static List<int> GetUpLoadingTaskID()
        {
            // Walks the whole dictionary, so unfinished uploads outside the order are included.
            List<int> lst = new List<int>();
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (!item.Value.IsTaskCompleted())
                {
                    lst.Add(item.Key);
                }
            }
            m_MutexUpload.ReleaseMutex();
            return lst;
        }

        /// <summary>
        /// 获得已上传的任务索引列表
        /// </summary>
        /// <returns></returns>
        public static List<int> GetUpLoadingCompleteTaskID()
        {
            List<int> lst = new List<int>();
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.IsTaskCompleted())
                {
                    lst.Add(item.Key);
                }
            }
            m_MutexUpload.ReleaseMutex();
            return lst;
        }

        /// <summary>
        /// 获得已下载完成的任务索引列表
        /// </summary>
        /// <returns></returns>
        public static List<int> GetDownLoadingCompleteTaskID()
        {
            List<int> lst = new List<int>();
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_TaskDownLoad)
            {
                if (item.Value.IsTaskCompleted())
                {
                    lst.Add(item.Key);
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return lst;
        }

        /// <summary>
        /// 获得下载中的任务索引列表
        /// </summary>
        /// <returns></returns>
        public static List<int> GetDownLoadingTaskID()
        {
            List<int> lst = new List<int>();
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_TaskDownLoad)
            {
                if (!item.Value.IsTaskCompleted())
                {
                    lst.Add(item.Key);
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return lst;
        }

        /// <summary>
        /// 获得传输中的文件名列表
        /// </summary>
        /// <returns></returns>
        public static List<string> GetUpLoadingTaskFileName()
        {
            // Names of unfinished uploads, taken from the whole dictionary.
            List<string> vtFiles = new List<string>();
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (!item.Value.IsTaskCompleted())
                {
                    vtFiles.Add(item.Value.GetFileName());
                }
            }
            m_MutexUpload.ReleaseMutex();
            return vtFiles;
        }

        /// <summary>
        /// 获得传输中的文件名列表
        /// </summary>
        /// <returns></returns>
        public static List<string> GetDownLoadingTaskFileName()
        {
            List<string> vtFiles = new List<string>();
            m_MutexDownLoad.WaitOne();
            foreach (var item in m_TaskDownLoad)
            {
                if (!item.Value.IsTaskCompleted())
                {
                    vtFiles.Add(item.Value.GetFileName());
                }
            }
            m_MutexDownLoad.ReleaseMutex();
            return vtFiles;
        }

        /// <summary>
        /// 根据文件名 获得速度
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        public static int GetUpLoadSpeedByFileName(string strFileName)
        {
            // The first upload with a matching file name wins, since names are not unique keys; 0
            // when none matches.
            int nRet = 0;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileName() == strFileName)
                {
                    nRet = (int)item.Value.GetCurrentSpeed();
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 获取备份目录
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentAutoBackupDirectory()
        {
            return m_taskAutoBackupTask.GetDirectory();
        }

        /// <summary>
        /// 根据文件名 获得文件总大小
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        public static long GetFileSizeByFilename(string strFileName)
        {
            // Returns -1 when no upload has that file name.
            long nRet = -1;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileName() == strFileName)
                {
                    nRet = item.Value.GetFileTotalSize();
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 根据文件名 获得 速度
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        public static long GetSpeedByFilename(string strFileName)
        {
            long nRet = -1;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileName() == strFileName)
                {
                    nRet = item.Value.GetCurrentSpeed();
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        /// <summary>
        /// 根据文件名 获得 进度
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        public static long GetProgressByFilename(string strFileName)
        {
            long nRet = -1;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileName() == strFileName)
                {
                    nRet = item.Value.GetCurrentProgress();
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }


        /// <summary>
        /// 根据文件名 获得已上传大小
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <returns></returns>
        public static long GetTransmitLengthByFilename(string strFileName)
        {
            long nRet = -1;
            m_MutexUpload.WaitOne();
            foreach (var item in m_TaskUpLoad)
            {
                if (item.Value.GetFileName() == strFileName)
                {
                    nRet = item.Value.GetTransmitLength();
                    break;
                }
            }
            m_MutexUpload.ReleaseMutex();
            return nRet;
        }

        #endregion
    }
}
