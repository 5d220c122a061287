using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SoldeMex
{
    /// <summary>
    /// Opens a device file for editing: the file is downloaded into the data folder ("Edit"),
    /// opened with the program the system has for it, and uploaded back to the same place each
    /// time it is saved. Keys are the device paths as the lists give them ("%2f" separators).
    /// </summary>
    class FileEditTask : FileTask
    {
        // Larger files are not opened for editing (the caller shows "file too large").
        private const long MAX_EDIT_SIZE = 1024L * 1024 * 1024;

        private class EditFile
        {
            public string strRemotePath;
            public string strLocalPath;
            public int nDownloadTaskID;
            public bool bOpened;
            public Process process;
            public DateTime lastWriteTime;
            public int nUploadTaskID;
        }

        private Dictionary<string, EditFile> m_mapFiles = new Dictionary<string, EditFile>();
        private object m_lock = new object();
        private bool m_bWatching = false;

        public bool Open(string strRemotePath, long nSize)
        {
            if (string.IsNullOrEmpty(strRemotePath) || nSize > MAX_EDIT_SIZE)
            {
                return false;
            }
            try
            {
                string[] parts = System.Text.RegularExpressions.Regex.Split(strRemotePath, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string strDir = DataInfoManager.GetDataDirectory() + "\\Edit";
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                EditFile file = new EditFile();
                file.strRemotePath = strRemotePath;
                file.strLocalPath = strDir + "\\" + parts[parts.Length - 1].Replace("%25", "%");
                WinApi.DeleteLocalFile(file.strLocalPath);

                DownloadFile downloadFile = FileFactory.Instance().CreateDownloadFile(strRemotePath, false);
                downloadFile.SetDestPath(file.strLocalPath);
                downloadFile.SetSize(nSize);
                file.nDownloadTaskID = FileTransmit.AddDownLoadTask(downloadFile);
                if (file.nDownloadTaskID == 0)
                {
                    return false;
                }
                lock (m_lock)
                {
                    m_mapFiles[strRemotePath] = file;
                    if (!m_bWatching)
                    {
                        m_bWatching = true;
                        Thread thread = new Thread(FileTaskRun);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "open for edit " + strRemotePath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                return false;
            }
        }

        /// <summary>
        /// True once the file is no longer waiting for its download, i.e. it was opened or the
        /// download failed.
        /// </summary>
        public bool CheckFileIsOpen(string strRemotePath)
        {
            lock (m_lock)
            {
                EditFile file;
                return !m_mapFiles.TryGetValue(strRemotePath, out file) || file.bOpened;
            }
        }

        /// <summary>
        /// True while the file is being fetched or is still open in its program.
        /// </summary>
        public bool FileIsOpen(string strRemotePath)
        {
            lock (m_lock)
            {
                EditFile file;
                return m_mapFiles.TryGetValue(strRemotePath, out file) && (!file.bOpened || IsInUse(file));
            }
        }

        private static bool IsLocked(string strPath)
        {
            try
            {
                using (FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return File.Exists(strPath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsInUse(EditFile file)
        {
            bool bRunning = false;
            try
            {
                bRunning = file.process != null && !file.process.HasExited;
            }
            catch (Exception)
            {
            }
            return bRunning || file.nUploadTaskID != 0 || IsLocked(file.strLocalPath);
        }

        /// <summary>
        /// Opens finished downloads and uploads saved files, twice a second, as long as any file
        /// has been opened for editing.
        /// </summary>
        public override void FileTaskRun()
        {
            while (true)
            {
                List<EditFile> files;
                lock (m_lock)
                {
                    if (m_mapFiles.Count == 0)
                    {
                        m_bWatching = false;
                        return;
                    }
                    files = new List<EditFile>(m_mapFiles.Values);
                }
                foreach (EditFile file in files)
                {
                    try
                    {
                        if (!file.bOpened)
                        {
                            OpenDownloaded(file);
                        }
                        else
                        {
                            UploadSaved(file);
                        }
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "edit " + file.strRemotePath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                    }
                }
                Thread.Sleep(500);
            }
        }

        private void Remove(EditFile file)
        {
            lock (m_lock)
            {
                m_mapFiles.Remove(file.strRemotePath);
            }
        }

        private void OpenDownloaded(EditFile file)
        {
            if (!FileTransmit.IsTaskCompleted(file.nDownloadTaskID))
            {
                return;
            }
            if (!File.Exists(file.strLocalPath))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "edit download failed: " + file.strRemotePath, false, RuntimeLog.LOG_MODULE_BUSINESS);
                Remove(file);
                return;
            }
            file.lastWriteTime = File.GetLastWriteTime(file.strLocalPath);
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(file.strLocalPath);
                info.UseShellExecute = true;
                file.process = Process.Start(info);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "no program opens " + file.strLocalPath + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
            lock (m_lock)
            {
                file.bOpened = true;
            }
        }

        private void UploadSaved(EditFile file)
        {
            if (file.nUploadTaskID != 0)
            {
                // The old device copy is kept under "bk" until the new one is up.
                if (FileTransmit.IsTaskCompleted(file.nUploadTaskID) || !FileTransmit.IsTaskExisted(file.nUploadTaskID))
                {
                    FileRequest.DeleteFileOrDir(file.strRemotePath + "bk");
                    file.nUploadTaskID = 0;
                }
                return;
            }
            if (!File.Exists(file.strLocalPath))
            {
                Remove(file);
                return;
            }
            DateTime writeTime = File.GetLastWriteTime(file.strLocalPath);
            if (writeTime != file.lastWriteTime)
            {
                if (IsLocked(file.strLocalPath))
                {
                    return;     // still being written
                }
                file.lastWriteTime = writeTime;
                if (FileRequest.FileIsExisted(file.strRemotePath))
                {
                    FileRequest.RenameFile(file.strRemotePath, file.strRemotePath + "bk");
                }
                UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file.strLocalPath, true);
                uploadFile.SetDestPath(file.strRemotePath);
                file.nUploadTaskID = BehaviorController.Instance().UploadFile(uploadFile, false);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "edited file saved back: " + file.strRemotePath, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }
    }
}
