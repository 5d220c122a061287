using System;
using System.Collections.Generic;
using System.Threading;

namespace SoldeMex
{
    /// <summary>
    /// Searches the device by name. The device has no search call, so the folders are listed one
    /// by one (FileRequest.GetFileList) from the current path down, or from every disk when the
    /// current path is the disk list. Each entry whose name contains the key word, without regard
    /// to case, is passed to SearchResaultEvent as soon as it is found.
    /// </summary>
    public class FileSearchTask
    {
        public delegate void SearchFileItem(baseFile item);

        public SearchFileItem SearchResaultEvent;

        private string m_strKeyWord;
        // Raised by every Start and Stop; a walk ends as soon as it no longer matches its own.
        private int m_nSearchID = 0;

        public void SetKeyWord(string strKeyWord)
        {
            m_strKeyWord = strKeyWord;
        }

        public void Start()
        {
            int nSearchID = Interlocked.Increment(ref m_nSearchID);
            string strKeyWord = m_strKeyWord;
            string strRoot = DataInfoManager.GetCurrentPath();
            if (string.IsNullOrEmpty(strKeyWord))
            {
                return;
            }
            Thread thread = new Thread(() => TaskRun(nSearchID, strRoot, strKeyWord));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            Interlocked.Increment(ref m_nSearchID);
        }

        private void TaskRun(int nSearchID, string strRoot, string strKeyWord)
        {
            List<string> roots = new List<string>();
            if (string.IsNullOrEmpty(strRoot) || strRoot == "drives")
            {
                foreach (diskInfo disk in DataInfoManager.GetDeviceDiskInfoListClone())
                {
                    if (!string.IsNullOrEmpty(disk.strDiskPath))
                    {
                        roots.Add(disk.strDiskPath.Replace("\\/", "%2f").Replace("/", "%2f"));
                    }
                }
            }
            else
            {
                roots.Add(strRoot);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "search \"" + strKeyWord + "\" in " + string.Join(",", roots.ToArray()), false, RuntimeLog.LOG_MODULE_BUSINESS);

            // Breadth first, so matches near the starting folder come first.
            Queue<string> folders = new Queue<string>(roots);
            while (folders.Count > 0 && nSearchID == m_nSearchID)
            {
                string folder = folders.Dequeue();
                List<baseFile> files = FileRequest.GetFileList(folder);
                if (files == null)
                {
                    continue;
                }
                foreach (baseFile file in files)
                {
                    if (nSearchID != m_nSearchID)
                    {
                        return;
                    }
                    string name = file.FileName();
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    if (name.Replace("%25", "%").IndexOf(strKeyWord, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // The list reply's entries carry the current path, not the folder searched.
                        string strPath = folder + "%2f" + name;
                        baseFile hit = file.IsDirectory()
                            ? (baseFile)FileFactory.Instance().CreateRemoteDirectory(strPath, file.CreateTime(), file.ModifyTime(), file.Size())
                            : FileFactory.Instance().CreateRemoteFile(strPath, file.CreateTime(), file.ModifyTime(), file.Size());
                        SearchFileItem handler = SearchResaultEvent;
                        if (handler != null && hit != null)
                        {
                            handler(hit);
                        }
                    }
                    if (file.IsDirectory())
                    {
                        folders.Enqueue(folder + "%2f" + name);
                    }
                }
            }
        }
    }
}
