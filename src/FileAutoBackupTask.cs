/*
 * Copies a local folder tree to a remote store on a worker thread, one file at a time, and
 * publishes a shared progress percentage. A caller sets the folders and mode with SetDirectory,
 * then calls Start, which hands TaskRun to ThreadManager. TaskRun waits for the account to pass,
 * resets the counters and picks one of four recursive passes by the mode number. Each pass tests
 * that a file can be opened, queues an upload with FileTransmit, polls it until it completes or
 * vanishes, and adds the file's size to the running total. The pause and stop flags are polled
 * throughout, while m_nStep is static and guarded by a static mutex, so all instances share one
 * progress value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using SoldeMex;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;

namespace SoldeMex
{
    /// <summary>
    /// One instance runs one backup at a time. Its folders, flags and byte counters are instance
    /// fields, but every instance registers its thread under the same id and writes the same static
    /// progress value.
    /// </summary>
    public class FileAutoBackupTask
    {
        /// <summary>
        /// Fixed id under which Start registers and starts TaskRun with ThreadManager; it is the
        /// same for every instance.
        /// </summary>
        private int m_nThreadID = 100005;
        /// <summary>
        /// Mode numbers compared with m_backuptype in TaskRun. Mode 0 runs AutoBackupDirectory, and
        /// a value matching none of the four modes runs no pass at all.
        /// </summary>
        private int FIRSTBACKUP = 1;
        private int WATCHBACKUP = 2;
        private int INITBACKUP = 3;
        private int m_backuptype;  //备份类型
        /// <summary>
        /// Moves from Created to WaitingToRun in SetDirectory, then WaitingForActivation in Start,
        /// then Running and finally RanToCompletion in TaskRun; nothing here sets a faulted or
        /// canceled state.
        /// </summary>
        private TaskStatus m_taskStatus = TaskStatus.Created;
        private string m_strSrcDirectory;
        private string m_strDestDirectory;
        /// <summary>
        /// Bytes the progress percentage divides by: the whole source tree in modes 0 and 1, or the
        /// summed sizes of listed files in modes 2 and 3. When it is zero, the passes report 99.
        /// </summary>
        private double m_nTotalLength;
        /// <summary>
        /// Bytes of files already handled in this run, reset to 0 by TaskRun. A file's size is
        /// added after its upload loop ends, whether or not the upload completed.
        /// </summary>
        private long m_nUpLoadLength;
        /// <summary>
        /// Ticks of the source root's last write time when the total was last measured in modes 1
        /// to 3, and the total is measured again only when this differs. TaskRun does not reset it,
        /// so it carries over between runs of the same instance.
        /// </summary>
        private long m_nMtime;
        /// <summary>
        /// Static, so one lock covers m_nStep for every instance. Each WaitOne in this class is
        /// paired with a ReleaseMutex on the same thread before any sleep or return.
        /// </summary>
        private static Mutex m_MutexBackup = new Mutex();
        /// <summary>
        /// Progress percentage shared by all instances. It is 0.01 at the start of a run and is
        /// rounded to two decimals in mode 0 and three in the other modes.
        /// </summary>
        private static double m_nStep;
        /// <summary>
        /// Set by callers through Pause and Stop, and read by the pass loops and TaskExitCheck on
        /// the worker thread.
        /// </summary>
        private bool m_bPause;
        private bool m_bStop;
        /// <summary>
        /// Id returned by FileTransmit.AddUpLoadTask for the file being uploaded. It is 0 before
        /// the first upload and after Stop, and it keeps the last id after a file finishes.
        /// </summary>
        private int m_nCurrentUploadTaskID = 0;
        /// <summary>
        /// Returns the current or last upload id, or 0 when none has been queued since construction
        /// or Stop.
        /// </summary>
        public int GetTaskID()
        {
            return m_nCurrentUploadTaskID;
        }
        //开启任务
        public void Start()
        {
            // Clears both flags, so a task stopped or paused earlier runs its pass again from the
            // source root.
            this.m_bPause = false;
            this.m_bStop = false;
            // Set before the thread starts: TaskRun marks the task Running as soon as it runs.
            m_taskStatus = TaskStatus.WaitingForActivation;
            // TaskRun reads the folders and mode, so SetDirectory must be called first; after a
            // run, TaskRun blanks both folders.
            ThreadManager.AddNewthread(this.m_nThreadID, TaskRun);
            ThreadManager.StartThread(this.m_nThreadID);
        }

        //停止任务
        public void Stop()
        {
            // Removes the queued upload before raising the flag. The flag makes each pass return
            // at its next check and makes TaskRun skip writing the completion time, though TaskRun
            // still sets RanToCompletion.
            FileTransmit.DeleteBackUpUploadTask(m_nCurrentUploadTaskID);
            m_nCurrentUploadTaskID = 0;
            this.m_bStop = true;
        }

        /// <summary>
        /// Pause(false) resumes. The pass loops hold while the flag is set, and TaskExitCheck also
        /// pauses and later resumes the current upload in FileTransmit.
        /// </summary>
        public void Pause(bool bPause = true)
        {
            this.m_bPause = bPause;
        }
        public TaskStatus GetTaskStatus()
        {
            return m_taskStatus;
        }

        public bool IsPause()
        {
            return m_bPause;
        }

        /// <summary>
        /// Reads the shared percentage under the mutex, so a reader never sees a value between a
        /// pass's first computation and its recomputation.
        /// </summary>
        public static double GetBackUpStep()
        {
            m_MutexBackup.WaitOne();
            var step = m_nStep;
            m_MutexBackup.ReleaseMutex();

            return step;
        }

        /// <summary>
        /// Must come before Start. backuptype picks the pass in TaskRun: 0 runs the
        /// timestamp-compare pass, and 1 to 3 match the mode fields above.
        /// </summary>
        public void SetDirectory(string strSrcDir, string strDestDir, int backuptype)
        {
            m_strSrcDirectory = strSrcDir;
            m_strDestDirectory = strDestDir;
            m_backuptype = backuptype;
            m_taskStatus = TaskStatus.WaitingToRun;
        }
        /// <summary>
        /// Returns the source folder set by SetDirectory, or an empty string once TaskRun has
        /// finished.
        /// </summary>
        public string GetDirectory()
        {
            return this.m_strSrcDirectory;
        }
        //递归-计算文件夹总大小
        public static long GetDirectoryLength(string dirPath)
        {
            //判断给定的路径是否存在,如果不存在则退出
            if (!Directory.Exists(dirPath))
                return 0;
            // Running byte count for this folder: its direct files plus each subfolder's own
            // recursive total. A missing path has already returned 0.
            long len = 0;
            //定义一个DirectoryInfo对象
            DirectoryInfo di = new DirectoryInfo(dirPath);
            // An exception, such as an unreadable folder, ends the count for this folder only and
            // returns what was summed so far. Because each child call catches its own exception,
            // the parent keeps summing its other subfolders.
            try
            {
                //通过GetFiles方法,获取di目录中的所有文件的大小
                foreach (FileInfo fi in di.GetFiles())
                {
                    len += fi.Length;
                }
                //获取di中所有的文件夹,并存到一个新的对象数组中,以进行递归
                DirectoryInfo[] dis = di.GetDirectories();
                if (dis.Length > 0)
                {
                    for (int i = 0; i < dis.Length; i++)
                    {
                        len += GetDirectoryLength(dis[i].FullName);
                    }
                }
            }
            catch (Exception)
            {
            }
            return len;

        }

        //文件备份
        public void AutoBackupDirectory(string strDir, string strDest)
        {
            // A stop ends this level at once; the caller's subfolder loop also checks the flag
            // before its next recursive call.
            if (m_bStop) { return; }
            if (false == Directory.Exists(strDir))
            {
                return;
            }

            // The last path segment names the remote folder, with '%' escaped as %25 because '%2f'
            // joins segments as an encoded '/'. For example, D:\data\docs gives docs, while a
            // trailing separator gives an empty segment.
            string[] destSplit = strDir.Split('\\', '/');
            if (destSplit.Length < 1)
            {
                return;
            }
            string strFileDir = destSplit[destSplit.Length - 1].Replace("%", "%25");

            // Lists only this folder's direct files; subfolders are handled by the recursion at
            // the end.
            string[] files = Directory.GetFiles(strDir, "*.*");
            long nUploadSize = 0;


            // Measured from the whole source root, not strDir, because the percentage covers the
            // entire run; it is measured again before each upload.
            m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
            foreach (string file in files)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前循环文件夹" + file, false, "business");
                // Holds here while paused and returns if a stop arrives meanwhile; the loop does
                // not sleep between checks.
                while (m_bPause)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                }
                // When the path from DataInfoManager.GetAutoBackupPath is not reported as
                // existing, the whole pass ends instead of skipping just this file.
                if (!FileRequest.FileIsExisted(DataInfoManager.GetAutoBackupPath()))
                {
                    return;
                }
                // Creates the remote folder for strDir before its first file, and the one-second
                // sleep follows each creation before anything is uploaded into it.
                if (!FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                {
                    FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹7 ", false, "business"); 
                    Thread.Sleep(1000);
                }

                if (m_bStop)
                {
                    return;
                }
                FileInfo fi = new FileInfo(file);
                // Example: strDest X, folder docs and file a.txt give X%2fdocs%2fa.txt.
                string fileDest = strDest + "%2f" + strFileDir + "%2f" + Path.GetFileName(file);
                long nFileSize = 0;
                DateTime timelocal;
                try
                {
                    // Opening the file for read and closing it at once tests that it can be read
                    // now. A file that cannot be opened, such as one locked by another program, is
                    // skipped without a log entry.
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                    fs.Close();
                }
                catch (Exception)
                {
                    continue;
                }
                // Reading the length can still fail, for example if the file was removed after the
                // open test; such files are logged and skipped.
                try
                {
                    timelocal = fi.LastWriteTime;
                    nFileSize = fi.Length;
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                        new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    continue;
                }
                m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                // The upload object is made before the existence check so both branches can use
                // it.
                UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, false);
                // If the remote file is missing, it is uploaded. Otherwise the else branch uploads
                // only when the remote copy is older.
                if (FileRequest.FileIsExisted(fileDest) == false)//文件不存在
                {
                    uploadFile.SetDestPath(fileDest);
                    // The id is kept in the field so Stop and TaskExitCheck act on this upload.
                    m_nCurrentUploadTaskID = FileTransmit.AddUpLoadTask(uploadFile);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== Backup file: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");
                    // Polls every 10 ms. The wait ends when the upload completes or the task
                    // disappears, and the pass returns on stop.
                    while (FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID) == false)
                    {
                        if (m_bStop)
                        {
                            return;
                        }
                        // Bytes of this file sent so far, added to the bytes of earlier files to
                        // give a live percentage.
                        nUploadSize = FileTransmit.GetUpLoadTransmitLengthByTaskID(m_nCurrentUploadTaskID);
                        m_MutexBackup.WaitOne();
                        if (0 != m_nTotalLength)
                        {
                            // Example: 3,000 bytes done, 1,000 of this file sent and a total of
                            // 8,000 give 50. A result of 100 or more means the tree grew, so the
                            // total is measured again and the value recomputed; this pass does not
                            // cap it.
                            m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 2);
                            if (m_nStep >= 100)
                            {
                                m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                                m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 2);

                            }
                        }
                        else
                        {
                            // With no measurable total, the value shows 99 instead of dividing by
                            // zero.
                            m_nStep = 99;
                        }
                        m_MutexBackup.ReleaseMutex();
                        // Called after the mutex is released, since it may wait for as long as the
                        // task stays paused.
                        TaskExitCheck();
                        Thread.Sleep(10);
                        // Ends the wait when FileTransmit no longer holds the task, even though
                        // completion was never reported.
                        if (false == FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID))
                        {
                            break;
                        }

                    }

                }
                else
                {
                    // Both times are compared as numbers from FileRequest. For example, remote
                    // 1,000 and local 1,500 mean the local file is newer, so it replaces the
                    // remote copy; a remote copy that is equal or newer is left alone and only
                    // counted.
                    long destMTime = FileRequest.GetFileMTime(fileDest);
                    long srcMTime = FileRequest.GetTimeStamp(timelocal);
                    if (destMTime < srcMTime)
                    {
                        // The old remote file is kept under a "bk" suffix while the new copy
                        // uploads, and that backup is deleted once the new copy has completed.
                        FileRequest.RenameFile(fileDest, fileDest + "bk");
                        // Same destination as fileDest.
                        uploadFile.SetDestPath(strDest + "%2f" + strFileDir + "%2f" + Path.GetFileName(file));
                        m_nCurrentUploadTaskID = FileTransmit.AddUpLoadTask(uploadFile);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== Backup Replace file: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");
                        // Same 10 ms polling and percentage update as the first upload branch;
                        // here the stop flag is read only inside TaskExitCheck.
                        while (FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID) == false)
                        {
                            nUploadSize = FileTransmit.GetUpLoadTransmitLengthByTaskID(m_nCurrentUploadTaskID);
                            m_MutexBackup.WaitOne();
                            if (0 != m_nTotalLength)
                            {
                                m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 2);
                                if (m_nStep >= 100)
                                {
                                    m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                                    m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 2);

                                }
                            }
                            else
                            {
                                m_nStep = 99;
                            }
                            m_MutexBackup.ReleaseMutex();
                            TaskExitCheck();
                            Thread.Sleep(10);
                            if (false == FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID))
                            {
                                break;
                            }

                        }
                        // The renamed backup stays in place when the run was stopped or the task
                        // vanished without completing.
                        if (!m_bStop && FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID) && FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID))
                        {
                            FileRequest.DeleteFileOrDir(fileDest + "bk");
                        }
                    }

                }
                //计算总上传文件大小
                m_nUpLoadLength = m_nUpLoadLength + nFileSize;
                // Progress is recomputed from whole files after each file, including files whose
                // remote copy was current and were never uploaded.
                m_MutexBackup.WaitOne();
                if (0 != m_nTotalLength)
                {
                    m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 2);
                    if (m_nStep >= 100)
                    {
                        m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                        m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 2);

                    }
                }
                else
                {
                    m_nStep = 99;
                }
                m_MutexBackup.ReleaseMutex();
                // Releases the task from FileTransmit. When the remote copy was current no task
                // was queued, so the id from an earlier file, or 0, is passed again.
                FileTransmit.DeleteBackUpUploadTask(m_nCurrentUploadTaskID);

            }
            //递归遍历文件夹目录
            try
            {
                // Recursion appends this folder's segment, so D:\data\docs\sub is uploaded under
                // X%2fdocs%2fsub. An error while listing subfolders is logged and ends this level.
                string[] dirs = Directory.GetDirectories(strDir);
                foreach (string dir in dirs)
                {
                    if (m_bStop)
                    {
                        return;
                    }

                    AutoBackupDirectory(dir, strDest + "%2f" + strFileDir);

                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
        }//文件备份

        /// <summary>
        /// Mode 1 uploads every readable file without comparing it to any remote copy, and records
        /// each one in the local database before and after. backupdir is passed down the recursion
        /// unchanged and stored with each record.
        /// </summary>
        public void AutoBackupDirectory_FirstBackup(string backupdir, string strDir, string strDest)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "AutoBackupDirectory_FirstBackup启动" + strDir, false, "storage");
            // Remote folder that this call created. It is set only on creation, so if the folder
            // already existed, the existence check runs again for every file.
            string DestSt="";     //存储目的文件夹
            if (m_bStop) { return; }
            if (false == Directory.Exists(strDir))
            {
                return;
            }

            string[] destSplit = strDir.Split('\\', '/');
            if (destSplit.Length < 1)
            {
                return;
            }
            string strFileDir = destSplit[destSplit.Length - 1].Replace("%","%25");

            string[] files = Directory.GetFiles(strDir, "*.*");
            long nUploadSize = 0;

            System.IO.DirectoryInfo di1 = new System.IO.DirectoryInfo(m_strSrcDirectory);

            // The root's last write time serves as a change test: the whole tree is measured again
            // only when it differs from the cached ticks.
            if (di1.LastWriteTime.Ticks != m_nMtime)
            {
                m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                m_nMtime = di1.LastWriteTime.Ticks;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取总长度 " + m_nTotalLength.ToString(), false, "business");
            }
            // An empty folder still gets its remote folder, so empty folders are mirrored.
            if (files.Length == 0)
            {
                if (!FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                {
                    FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹8 ", false, "business");                    
                }
            }
            // Makes sure the parent destination exists; a failed creation is ignored and the
            // uploads go ahead.
            if (false == FileRequest.FileIsExisted(strDest)) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹9 ", false, "business");
                if (false ==  FileRequest.CreateDirectory(strDest))
                {
                    
                }
            }
           
            foreach (string file in files)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal ,"当前循环文件夹"+file,false,"business"); 
                while (m_bPause)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前循环文件夹1" + file, false, "business"); 
                if (m_bStop)
                {
                    return;
                }
                FileInfo fi = new FileInfo(file);
                // File names are escaped here too, so 50%.txt becomes 50%25.txt.
                string fileDest = strDest + "%2f" + strFileDir + "%2f" + Path.GetFileName(file).Replace("%", "%25");
                long nFileSize = 0;
                DateTime timelocal;
                //文件被占用，跳过
                try
                {
                    // FileShare.Read lets the test succeed while other programs only read the
                    // file; if another process has it open for writing, the open fails and the
                    // file is skipped.
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    fs.Close();
                }
                catch (Exception)
                {
                    continue;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal , "检测是否被占用" + file, false, "business");
                try
                {
                    timelocal = fi.LastWriteTime;                  
                    nFileSize = fi.Length;
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                        new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
                    continue;
                }
                UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, false);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取总长度" + m_nTotalLength.ToString(),false,"business");

                //创建文件夹
                if (DestSt != strDest + "%2f" + strFileDir)
                {
                    // This check runs once per file unless this call created the folder itself.
                    if (false == FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                    {
                        FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                        DestSt = (strDest + "%2f" + strFileDir);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹10 ", false, "business");
                    }
                }

                // The record is written as not done with size 0 before queueing, and is updated to
                // done with the real size only after a confirmed completion, so an interrupted
                // file stays recorded as not done.
                uploadFile.SetDestPath(fileDest);
                //写本地数据库
                DataInfoManager.InsertAutoFile(uploadFile, backupdir, false, DataInfoManager.GetCurrentUserName(), 0, strDir);
                m_nCurrentUploadTaskID = FileTransmit.AddUpLoadTask(uploadFile);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== Backup file: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");
                while (FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID) == false)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    nUploadSize = FileTransmit.GetUpLoadTransmitLengthByTaskID(m_nCurrentUploadTaskID);
                    m_MutexBackup.WaitOne();
                    if (0 != m_nTotalLength)
                    {
                        // Same formula as mode 0 but to three decimals, and a remeasured result
                        // above 100 is shown as 99. For example, 900 bytes done against a
                        // remeasured 800 gives 112.5, which is shown as 99.
                        m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                        if (m_nStep >= 100)
                        {
                            m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                            m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                            if (m_nStep > 100)
                            {
                                m_nStep = 99;
                            }
                        }
                    }
                    else
                    {
                        m_nStep = 99;
                    }
                    m_MutexBackup.ReleaseMutex();
                    TaskExitCheck();
                    if (false == FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID))
                    {
                        break;
                    }
                    // TaskExitCheck resumes any upload it paused before returning, so a task found
                    // paused here was paused elsewhere or left paused by a stop; either way, the
                    // file is skipped.
                    if (FileTransmit.IsTaskPause(m_nCurrentUploadTaskID))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传任务: " + file + "  to :" + strDest + "%2f" + strFileDir + "异常，跳过此文件", false, "business");
               
                        break;
                    }
                    
                    Thread.Sleep(10);

                }
                //计算总上传文件大小
                m_nUpLoadLength = m_nUpLoadLength + nFileSize;
                m_MutexBackup.WaitOne();
                if (0 != m_nTotalLength)
                {
                    m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                    if (m_nStep >= 100)
                    {
                        m_nTotalLength = GetDirectoryLength(m_strSrcDirectory);
                        m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                        if (m_nStep > 100)
                        {
                            m_nStep = 99;
                        }
                    }
                }
                else
                {
                    m_nStep = 99;
                }
                // Only a completed upload in a run that was not stopped marks the record done;
                // this still runs while the mutex is held.
                if (!m_bStop && FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID) && FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID))
                {
                    DataInfoManager.updateAutoFile(uploadFile, backupdir, true, DataInfoManager.GetCurrentUserName(), nFileSize);
                }
                m_MutexBackup.ReleaseMutex();
                // Removes the task from FileTransmit whether it completed, vanished or was
                // skipped.
                FileTransmit.DeleteBackUpUploadTask(m_nCurrentUploadTaskID);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传任务: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");


            }
            //递归遍历文件夹目录
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传文件名长度：" + strDir.Length.ToString()  + "    "  + strDir, false, "business");
                string[] dirs = Directory.GetDirectories(strDir);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "dddddddddddddddddddddddddddddddddd：" , false, "business");
                foreach (string dir in dirs)
                {
                    if (m_bStop)
                    {
                        return;
                    }

                    // The whole subtree is walked no matter what was uploaded; an error while
                    // listing subfolders is logged with the full exception and ends this level.
                    AutoBackupDirectory_FirstBackup(backupdir, dir, strDest + "%2f" + strFileDir);

                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business"); 
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

            }
        }


        /// <summary>
        /// Mode 2 uploads only the paths in the watch list that FileTransmit keeps for the source
        /// root, and removes each entry once it is handled. Each level processes only the entries
        /// whose parent folder equals strDir.
        /// </summary>
        public void AutoBackupDirectory_WatchBackup(string backupdir, string strDir, string strDest)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "AutoBackupDirectory_WatchBackup启动" + strDir, false, "storage");
            string DestSt = "";     //存储目的文件夹
            if (m_bStop) { return; }

            if (false == Directory.Exists(strDir))
            {
                return;
            }

            string[] destSplit = strDir.Split('\\', '/');
            if (destSplit.Length < 1)
            {
                return;
            }
            string strFileDir = destSplit[destSplit.Length - 1].Replace("%", "%25");

            // The list is fetched again at every level, and the total is the summed size of its
            // listed files, not of the whole tree.
            List<string> strFileList = FileTransmit.GetWatchFileList(m_strSrcDirectory);
            string[] files = Directory.GetFiles(strDir, "*.*");
            long nUploadSize = 0;

            System.IO.DirectoryInfo di1 = new System.IO.DirectoryInfo(m_strSrcDirectory);

            if (di1.LastWriteTime.Ticks != m_nMtime)
            {
                m_nTotalLength = GetWatchFilesLength(strFileList);
                m_nMtime = di1.LastWriteTime.Ticks;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取总长度 " + m_nTotalLength.ToString(), false, "business");
            }
            if (files.Length == 0)
            {
                if (!FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                {
                    FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹11 ", false, "business");
                }
            }
            // If CreateAutoDirectory fails, the path left in failresult is deleted with
            // DeleteFileOrDir; the uploads go ahead either way.
            string failresult = null;
            if (false == FileRequest.FileIsExisted(strDest))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹12 ", false, "business");
                if (false == FileRequest.CreateAutoDirectory(strDest,ref failresult))
                {
                    //delete autofile
                    FileRequest.DeleteFileOrDir(failresult);
                }
            }
            // Walks from the last entry to the first. Every level visits the whole list and acts
            // only on its own folder's entries.
            for (int i = strFileList.Count - 1; i >= 0; i--)
            {
                string file = strFileList[i];

                // Each entry must be a full path containing a separator; the text before the last
                // one is its parent folder. For example, "C:\a\b.jpg" gives "C:\a".
                string fileDir = file.Substring(0, file.LastIndexOfAny(new[] { '\\', '/' }));
                // Entries in other folders are left for the recursive call that handles their own
                // folder.
                if (strDir != fileDir)
                {
                    continue;
                }

                // A listed folder gets a matching remote folder under this folder's segment and is
                // dropped from the list. Its contents are uploaded only if they are listed
                // themselves.
                if (Directory.Exists(file))
                {
                    string[] destSplitsub = file.Split('\\', '/');
                    if (destSplitsub.Length < 1)
                    {
                        continue;
                    }
                    string strFileDirsub = destSplitsub[destSplitsub.Length - 1];
                    strFileDirsub = strFileDirsub.Replace("%", "%25");
                    if (false == FileRequest.FileIsExisted(strDest + "%2f" + strFileDir + "%2f" + strFileDirsub))
                    {
                        FileRequest.CreateDirectory(strDest + "%2f" + strFileDir + "%2f" + strFileDirsub);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "创建文件夹13 ", false, "business");
                    }
                    FileTransmit.RemoveFileList(m_strSrcDirectory, file);
                    continue;
                }
                else if (File.Exists(file) == false)
                {
                    // Entries whose file no longer exists are dropped without any upload.
                    FileTransmit.RemoveFileList(m_strSrcDirectory, file);
                    continue;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== 开始备份: " + file + "  to :" + strDest + "/" + strFileDir, false, "business");

                while (m_bPause)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                }
                if (m_bStop)
                {
                    return;
                }
                FileInfo fi = new FileInfo(file);
                try
                {
                    // Here a failed open is logged with the full exception before skipping, and
                    // the entry stays in the list.
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    fs.Close();
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                    continue;
                }
                string fileDest = strDest + "%2f" + strFileDir + "%2f" + Path.GetFileName(file).Replace("%", "%25");
                long nFileSize = 0;
                DateTime timelocal;

                try
                {
                    // A failure here also leaves the entry in the list.
                    timelocal = fi.LastWriteTime;

                    nFileSize = fi.Length;
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                        new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

                    continue;
                }
                UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, false);

                //创建目录

                if (DestSt != strDest + "%2f" + strFileDir)
                {
                    if (false == FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                    {
                        FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹14 ", false, "business");
                        DestSt = strDest + "%2f" + strFileDir;
                    }
                }
                // As in mode 1, the record is written as not done before the upload is queued.
                uploadFile.SetDestPath(fileDest);

                //写本地数据库
                DataInfoManager.InsertAutoFile(uploadFile, backupdir, false, DataInfoManager.GetCurrentUserName(), 0, strDir);
                m_nCurrentUploadTaskID = FileTransmit.AddUpLoadTask(uploadFile);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== Backup file: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");
                while (FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID) == false)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    nUploadSize = FileTransmit.GetUpLoadTransmitLengthByTaskID(m_nCurrentUploadTaskID);
                    m_MutexBackup.WaitOne();
                    if (0 != m_nTotalLength)
                    {
                        m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                        if (m_nStep >= 100)
                        {
                            // When the percentage reaches 100, the total is measured again from
                            // the watch list, not from the tree.
                            m_nTotalLength = GetWatchFilesLength(strFileList);
                            m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                            if (m_nStep > 100)
                            {
                                m_nStep = 99;
                            }
                        }
                    }
                    else
                    {
                        m_nStep = 99;
                    }
                    m_MutexBackup.ReleaseMutex();
                    TaskExitCheck();
                    Thread.Sleep(10);
                    if (false == FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID))
                    {
                        break;
                    }

                }
                //计算总上传文件大小
                m_nUpLoadLength = m_nUpLoadLength + nFileSize;
                m_MutexBackup.WaitOne();
                if (0 != m_nTotalLength)
                {
                    m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                    if (m_nStep >= 100)
                    {
                        m_nTotalLength = GetWatchFilesLength(strFileList);
                        m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                        if (m_nStep > 100)
                        {
                            m_nStep = 99;
                        }
                    }
                }
                else
                {
                    m_nStep = 99;
                }
                // Only a completed upload in a run that was not stopped removes the entry from the
                // watch list; failed or interrupted files stay listed.
                if (!m_bStop && FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID) && FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID))
                {
                    //清除已备份文件
                    FileTransmit.RemoveFileList(m_strSrcDirectory, file);
                    //数据库 update
                    DataInfoManager.updateAutoFile(uploadFile, backupdir, true, DataInfoManager.GetCurrentUserName(), nFileSize);
                }
                m_MutexBackup.ReleaseMutex();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== 备份完成: " + file, false, "business");
                FileTransmit.DeleteBackUpUploadTask(m_nCurrentUploadTaskID);

            }
            try
            {
                // Descends only while the watch list, fetched again here, still has entries; once
                // it is empty, deeper folders are not visited.
                if (0 != FileTransmit.GetWatchFileList(m_strSrcDirectory).Count)
                {
                    string[] dirs = Directory.GetDirectories(strDir);
                    foreach (string dir in dirs)
                    {
                        if (m_bStop)
                        {
                            return;
                        }

                        AutoBackupDirectory_WatchBackup(backupdir, dir, strDest + "%2f" + strFileDir);

                    }

                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
        }


        /// <summary>
        /// Mode 3 works like mode 2 but is driven by the need-backup list, and listed folders are
        /// not created remotely.
        /// </summary>
        public void AutoBackupDirectory_InitBackup(string backupdir, string strDir, string strDest)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "AutoBackupDirectory_InitBackup启动" + strDir, false, "storage");
            string DestSt = "";     //存储目的文件夹
            if (m_bStop) { return; }

            if (false == Directory.Exists(strDir))
            {
                return;
            }

            string[] destSplit = strDir.Split('\\', '/');
            if (destSplit.Length < 1)
            {
                return;
            }
            string strFileDir = destSplit[destSplit.Length - 1].Replace("%", "%25");

            List<string> strFileList = FileTransmit.GetNeedbackupFileList(m_strSrcDirectory);
            string[] files = Directory.GetFiles(strDir, "*.*");
            long nUploadSize = 0;

            System.IO.DirectoryInfo di1 = new System.IO.DirectoryInfo(m_strSrcDirectory);

            if (di1.LastWriteTime.Ticks != m_nMtime)
            {
                m_nTotalLength = GetWatchFilesLength(strFileList);
                m_nMtime = di1.LastWriteTime.Ticks;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取总长度 " + m_nTotalLength.ToString(), false, "business");
            }
            if (files.Length == 0)
            {
                if (!FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                {
                    FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹14 ", false, "business");
                }
            }
            string failresult = null;
            if (false == FileRequest.FileIsExisted(strDest))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹15 ", false, "business");
                if (false == FileRequest.CreateAutoDirectory(strDest, ref failresult))
                {
                    //delete autofile
                    FileRequest.DeleteFileOrDir(failresult);
                }
            }
            for (int i = strFileList.Count - 1; i >= 0; i--)
            {
                string file = strFileList[i];

                // Same full-path requirement as the watch pass: an entry without '\' or '/' makes
                // Substring throw, and nothing in this method catches it.
                string fileDir = file.Substring(0, file.LastIndexOfAny(new[] { '\\', '/' }));
                // Missing entries are dropped before the folder test, so any level removes them,
                // not only the level for their own folder. A listed folder also fails File.Exists
                // and is dropped.
                if (false == System.IO.File.Exists(file))
                {
                    FileTransmit.RemoveNeedFileList(m_strSrcDirectory, file);
                    continue;
                }
                if (strDir != fileDir)
                {
                    continue;
                }

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== 开始备份: " + file + "  to :" + strDest + "/" + strFileDir, false, "business");

                while (m_bPause)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                }
                if (m_bStop)
                {
                    return;
                }
                FileInfo fi = new FileInfo(file);
                try
                {
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    fs.Close();
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                    continue;
                }
                string fileDest = strDest + "%2f" + strFileDir + "%2f" + Path.GetFileName(file).Replace("%", "%25");
                long nFileSize = 0;
                DateTime timelocal;

                try
                {
                    timelocal = fi.LastWriteTime;

                    nFileSize = fi.Length;
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                        "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                        new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

                    continue;
                }
                UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, false);

                //创建目录

                if (DestSt != strDest + "%2f" + strFileDir)
                {
                    if (false == FileRequest.FileIsExisted(strDest + "%2f" + strFileDir))
                    {
                        FileRequest.CreateDirectory(strDest + "%2f" + strFileDir);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹16 ", false, "business");
                        DestSt = strDest + "%2f" + strFileDir;
                    }
                }
                uploadFile.SetDestPath(fileDest);

                //写本地数据库
                DataInfoManager.InsertAutoFile(uploadFile, backupdir, false, DataInfoManager.GetCurrentUserName(), 0, strDir);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "目的路径 " + fileDest, false, "business");
                m_nCurrentUploadTaskID = FileTransmit.AddUpLoadTask(uploadFile);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== Backup file: " + file + "  to :" + strDest + "%2f" + strFileDir, false, "business");
                while (FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID) == false)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    nUploadSize = FileTransmit.GetUpLoadTransmitLengthByTaskID(m_nCurrentUploadTaskID);
                    m_MutexBackup.WaitOne();
                    if (0 != m_nTotalLength)
                    {
                        m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                        if (m_nStep >= 100)
                        {
                            m_nTotalLength = GetWatchFilesLength(strFileList);
                            m_nStep = Math.Round((double)(m_nUpLoadLength + nUploadSize) / m_nTotalLength * 100, 3);
                            if (m_nStep > 100)
                            {
                                m_nStep = 99;
                            }
                        }
                    }
                    else
                    {
                        m_nStep = 99;
                    }
                    m_MutexBackup.ReleaseMutex();
                    TaskExitCheck();
                    Thread.Sleep(10);
                    if (false == FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID))
                    {
                        break;
                    }

                }
                //计算总上传文件大小
                m_nUpLoadLength = m_nUpLoadLength + nFileSize;
                m_MutexBackup.WaitOne();
                if (0 != m_nTotalLength)
                {
                    m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                    if (m_nStep >= 100)
                    {
                        m_nTotalLength = GetWatchFilesLength(strFileList);
                        m_nStep = Math.Round((double)(m_nUpLoadLength) / m_nTotalLength * 100, 3);
                        if (m_nStep > 100)
                        {
                            m_nStep = 99;
                        }
                    }
                }
                else
                {
                    m_nStep = 99;
                }
                if (!m_bStop && FileTransmit.IsTaskExisted(m_nCurrentUploadTaskID) && FileTransmit.IsTaskCompleted(m_nCurrentUploadTaskID))
                {
                    //清除已备份文件
                    FileTransmit.RemoveNeedFileList(m_strSrcDirectory, file);
                    //数据库 update
                    DataInfoManager.updateAutoFile(uploadFile, backupdir, true, DataInfoManager.GetCurrentUserName(), nFileSize);
                }
                m_MutexBackup.ReleaseMutex();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "=================== 备份完成: " + file, false, "business");
                FileTransmit.DeleteBackUpUploadTask(m_nCurrentUploadTaskID);
            }
            try
            {
                // Uses the list fetched when this level began, so recursion goes on if it held
                // entries then, even if all of them were uploaded here.
                if (0 != strFileList.Count)
                {
                    string[] dirs = Directory.GetDirectories(strDir);
                    foreach (string dir in dirs)
                    {
                        if (m_bStop)
                        {
                            return;
                        }

                        AutoBackupDirectory_InitBackup(backupdir,dir, strDest + "%2f" + strFileDir);

                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName +
                "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" +
                new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");
            }
        }




        /// <summary>
        /// Deletes the remote item named by the last segment of localfile inside destfile, if it
        /// exists. The segment is not '%'-escaped, and any exception is swallowed.
        /// </summary>
        public void delete_OldDirtory(string localfile, string destfile)
        {
            try
            {
                string[] destSplit = localfile.Split('\\', '/');
                if (destSplit.Length < 1)
                {
                    return;
                }
                string fileDest = destfile + "%2f" + destSplit[destSplit.Length - 1];

                if (FileRequest.FileIsExisted(fileDest))
                {
                    FileRequest.DeleteFileOrDir(fileDest);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Worker body run by ThreadManager. The start time is written before the account wait, so
        /// it records when the thread began rather than when uploading began.
        /// </summary>
        public void TaskRun()
        {
            DataInfoManager.UpdateBackupStartTime(m_strSrcDirectory, FileRequest.GetTimeStamp(DateTime.Now).ToString());
            m_taskStatus = TaskStatus.Running;
            // Polls each second, with no limit, until the account status equals the passed value;
            // neither stop nor pause ends this wait.
            while ((int)(DataInfoManager.GetAccountStatus()) != (int)(ResultOperate.ResultOperate_STATUS_PASSED))
            {
                Thread.Sleep(1000);
                continue;
            }
            // Resets the shared counters under the mutex, so a run reports 0.01 until its first
            // progress update.
            m_MutexBackup.WaitOne();
            m_nUpLoadLength = 0;
            m_nStep = 0.01;
            m_MutexBackup.ReleaseMutex();
            // Each pass starts at the source root; modes 1 to 3 also receive the root as
            // backupdir, which is stored with each database record.
            if (this.m_backuptype == 0)
            {
                AutoBackupDirectory(m_strSrcDirectory, m_strDestDirectory);
            }
            else if (this.m_backuptype == this.FIRSTBACKUP)
            {
                AutoBackupDirectory_FirstBackup(m_strSrcDirectory,m_strSrcDirectory, m_strDestDirectory);
            }

            else if (this.m_backuptype == this.WATCHBACKUP)
            {
                AutoBackupDirectory_WatchBackup(m_strSrcDirectory, m_strSrcDirectory, m_strDestDirectory);
            }
            else if (this.m_backuptype == this.INITBACKUP)
            {
                AutoBackupDirectory_InitBackup(m_strSrcDirectory, m_strSrcDirectory, m_strDestDirectory);
            }
            //写配置文件备份完成时间
            if (!m_bStop)
            {
                // Written only when the pass ended without Stop. A pass that returned early
                // because the backup path was missing still gets a completion time.
                DataInfoManager.UpdateBackupCompTime(m_strSrcDirectory, FileRequest.GetTimeStamp(DateTime.Now).ToString());
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "写数据库备份时间 " + FileRequest.GetTimeStamp(DateTime.Now).ToString(), false, "business");
            }

            // RanToCompletion is set even after Stop, and the folders are blanked so GetDirectory
            // returns an empty string.
            m_taskStatus = TaskStatus.RanToCompletion;
            m_strSrcDirectory = "";
            m_strDestDirectory = "";
        }
        //计算监控文件夹的大小
        public static long GetWatchFilesLength(List<string> files)
        {
            // Sums the sizes of entries that exist as files; folders and missing paths add 0. Any
            // exception, including one from a null list, is logged and the partial sum is
            // returned.
            long ntotal = 0;
            try
            {
                foreach (string file in files)
                {
                    if (File.Exists(file))
                    {
                        FileInfo fi = new FileInfo(file);
                        ntotal += fi.Length;
                    }

                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
            return ntotal;
        }
        /// <summary>
        /// Called from the upload loops after each progress update. If paused, it pauses the
        /// FileTransmit upload and then sleeps in 200 ms steps until the pause flag clears or a
        /// stop is set. It resumes the upload only if it paused it and no stop arrived, so a stop
        /// leaves the upload paused.
        /// </summary>
        private void TaskExitCheck()
        {
            // The flag is copied so the resume decision below reflects whether this call paused
            // the upload, even after m_bPause has cleared.
            bool bPaused = m_bPause;
            if (bPaused)
            {
                FileTransmit.SetUploadPause(m_nCurrentUploadTaskID, true);
            }
            while (m_bPause)
            {
                Thread.Sleep(200);
                if (!m_bPause)
                {

                }
                if (m_bStop)
                {
                    break;
                }
            }
            if (m_bStop)
            {

            }
            else if (bPaused)
            {
                FileTransmit.SetUploadPause(m_nCurrentUploadTaskID, false);
            }
        }
    }
}
