/*
 * Watches a local folder tree with FileSystemWatcher and collects the full paths of created,
 * changed or renamed files in BackupFileList. Other code reads that list with GetBackupList and
 * removes entries with deleteBackupFile. Created or renamed folders are scanned recursively by
 * CheckCreateFile, which adds their files and any folder that holds no files. Names starting with
 * "~$" are ignored, and deletions are only written to the console. WatcherStrat starts the watch
 * and WatcherDispos stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SoldeMex
{
    class FileWatcher
    {
        /// <summary>
        /// Root of the watch, set in the constructor and used as the watcher path.
        /// </summary>
        private string WatcherDir;
        private FileSystemWatcher watcher;
        /// <summary>
        /// Full paths waiting for backup. Adds check Contains first, except the empty-folder add in
        /// CheckCreateFile.
        /// </summary>
        private List<string> BackupFileList = new List<string>();
        public FileWatcher(string dir)
        {
            WatcherDir = dir;
            BackupFileList.Clear();
        }
        /// <summary>
        /// Setup errors are logged and not rethrown, so the caller gets no sign that watching
        /// failed. IncludeSubdirectories makes events cover the whole tree.
        /// </summary>
        public void WatcherStrat()
        {
            try
            {
                watcher = new FileSystemWatcher();
                
                watcher.Path = WatcherDir;
                watcher.Filter = "*.*";

                watcher.Changed += new FileSystemEventHandler(OnProcess);
                watcher.Created += new FileSystemEventHandler(OnProcess);
                watcher.Deleted += new FileSystemEventHandler(OnProcess);
                watcher.Renamed += new RenamedEventHandler(OnRenamed);

                watcher.EnableRaisingEvents = true;
                watcher.NotifyFilter = NotifyFilters.FileName
                                       | NotifyFilters.DirectoryName
                                       |NotifyFilters.LastWrite
                                       | NotifyFilters.CreationTime
                                       | NotifyFilters.Attributes
                                       | NotifyFilters.Size
                                       | NotifyFilters.LastWrite
                                       | NotifyFilters.CreationTime
                                       | NotifyFilters.Security;
                watcher.IncludeSubdirectories = true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }
        /// <summary>
        /// Returns a snapshot of the list. Handlers add to the live list on the watcher's thread
        /// pool threads under a lock on it, so the copy is taken under the same lock.
        /// </summary>
        public List<string> GetBackupList()
        {
            lock (BackupFileList)
            return new List<string>(BackupFileList);
        }
        /// <summary>
        /// Removing a path that is not in the list does nothing.
        /// </summary>
        public void deleteBackupFile(string Filename)
        {
            lock (BackupFileList)
            if (BackupFileList.Contains(Filename))
            {
                BackupFileList.Remove(Filename);
            }
            
        }
        /// <summary>
        /// Renames arrive through their own event in OnRenamed, so only these three types are
        /// routed here.
        /// </summary>
        private void OnProcess(object source, FileSystemEventArgs e)
        {
            if (e.ChangeType == WatcherChangeTypes.Created)
            {
                OnCreated(source, e);                
            }
            else if(e.ChangeType == WatcherChangeTypes.Changed)
            {
                OnChanged(source, e);
            }
            else if (e.ChangeType == WatcherChangeTypes.Deleted)
            {
                OnDeleted(source, e);
            }

        }
        private void OnCreated(object source, FileSystemEventArgs e)
        {

            // For a new folder, its contents are added through a scan rather than the folder path
            // itself.
            if (Directory.Exists(e.FullPath))
            {
                CheckCreateFile(e.FullPath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新增文件夹" + e.FullPath, false, "business");
            }
            else
            {
                string strFileName = Path.GetFileName(e.FullPath);
                // A name must be longer than 2 characters to be skipped. "~$doc.docx" is ignored,
                // but a name that is exactly "~$" is not.
                if (strFileName.Length > 2 && strFileName.Substring(0, 2) == "~$")
                {
                    return;
                }
                lock (BackupFileList)
                if (!BackupFileList.Contains(e.FullPath))
                {
                    BackupFileList.Add(e.FullPath);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新增文件" + e.FullPath, false, "business");
                }
            }
        }
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            string strFileName = Path.GetFileName(e.FullPath);
            if (strFileName.Length > 2 && strFileName.Substring(0, 2) == "~$")
            {
                return;
            }
            
            lock (BackupFileList)
            if (!BackupFileList.Contains(e.FullPath) && File.Exists(e.FullPath))
            {
                BackupFileList.Add(e.FullPath);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件修改" + e.FullPath, false, "business");

            }
        }
        private void OnDeleted(object source, FileSystemEventArgs e)
        {
            Console.WriteLine("文件删除事件处理逻辑{0}  {1}   {2}", e.ChangeType, e.FullPath, e.Name);
        }
        private void OnRenamed(object source, RenamedEventArgs e)
        {
            // A renamed folder is scanned again, so its files are added under their new paths.
            if (Directory.Exists(e.FullPath))
            {
                CheckCreateFile(e.FullPath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改文件夹名称" + e.FullPath, false, "business");
            }
            else
            {
                string strFileName = Path.GetFileName(e.FullPath);
                if (strFileName.Length > 2 && strFileName.Substring(0, 2) == "~$")
                {
                    return;
                }
                lock (BackupFileList)
                if (!BackupFileList.Contains(e.FullPath) && File.Exists(e.FullPath))
                {
                    BackupFileList.Add(e.FullPath);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改文件名称" + e.FullPath, false, "business");
                }
            }
        }

        /// <summary>
        /// Recursively adds files under a folder. Names beginning with "." are skipped, and a
        /// folder with no files of its own is added itself. For example, folder A holding only
        /// subfolder B with x.txt adds A, then x.txt. Any exception ends the scan silently.
        /// </summary>
        public void CheckCreateFile(string strLocalPath)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始对比目录" + strLocalPath, false, "business");
                //获取文件夹下所有的文件 
                if (!Directory.Exists(strLocalPath))
                    return;
                string[] strTmpFiles = Directory.GetFiles(strLocalPath);
                if (strTmpFiles.Length == 0)
                {
                    lock (BackupFileList)
                    BackupFileList.Add(strLocalPath);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新增文件夹" + strLocalPath, false, "business");
                }

                foreach (string f in strTmpFiles)
                {
                    //隐藏文件不处理
                    if (Path.GetFileName(f).IndexOf('.') == 0)
                    {
                        continue;
                    }
                    lock (BackupFileList)
                    if (!BackupFileList.Contains(f) && File.Exists(f))
                    {
                        BackupFileList.Add(f);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新增文件" + f, false, "business");
                    }
                }
                //获取文件夹下所有的目录 
                strTmpFiles = Directory.GetDirectories(strLocalPath);
                foreach (string f in strTmpFiles)
                {
                    if (Directory.Exists(f))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "新增目录" + f, false, "business");
                        CheckCreateFile(f);

                    }
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "结束对比目录" + strLocalPath, false, "business");
            }
            catch (Exception)
            {                
                //nothing
            }

        }


        /// <summary>
        /// Events are switched off before disposing. Exceptions, such as a null watcher when
        /// WatcherStrat never created one, are ignored.
        /// </summary>
        public void WatcherDispos()
        {
            try
            {
                watcher.EnableRaisingEvents = false;                
                watcher.Dispose();
            }
            catch (Exception)
            {

            }
        }
    }
    
}
