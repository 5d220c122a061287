using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SoldeMex
{
    /// <summary>
    /// Downloads a device folder with everything under it (FileTransmit.DirectoryTaskManage runs
    /// one at a time). The local folders are created first, then every file is handed to the
    /// transfer list as a recorded download.
    /// </summary>
    public class FileDownLoadDirectoryTask
    {
        private TaskStatus m_taskStatus = TaskStatus.Created;
        private string m_strSrcDirectory;
        private string m_strDestDirectory;
        private bool m_bStop;

        //开启任务
        public void Start()
        {
            this.m_bStop = false;
            m_taskStatus = TaskStatus.Running;
            // A thread of its own, so a folder queued right after the previous one finished
            // is not refused while that thread is still ending.
            Thread thread = new Thread(TaskRun);
            thread.IsBackground = true;
            thread.Start();
        }

        //停止任务：文件已交给传输列表的下载不受影响
        public void Stop()
        {
            this.m_bStop = true;
        }

        public TaskStatus GetTaskStatus()
        {
            return m_taskStatus;
        }

        public void SetDirectory(DownloadFile directory)
        {
            if (directory == null)
            {
                return;
            }
            m_strSrcDirectory = directory.GetSrcPath();
            m_strDestDirectory = directory.GetDestPath();
            m_taskStatus = TaskStatus.WaitingToRun;
        }

        //下载文件夹：先建本地目录，再把文件加入下载队列，递归子目录
        public void DownLoadDirectory(string strDir, string strDest)
        {
            if (m_bStop || string.IsNullOrEmpty(strDir) || string.IsNullOrEmpty(strDest))
            {
                return;
            }
            try
            {
                if (!Directory.Exists(strDest))
                {
                    Directory.CreateDirectory(strDest);
                }
                List<baseFile> files = FileRequest.GetFileList(strDir);
                if (files == null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "download directory, no list for " + strDir, false, RuntimeLog.LOG_MODULE_BUSINESS);
                    return;
                }
                foreach (baseFile file in files)
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    string strSrcPath = strDir + "%2f" + file.FileName();
                    // "%25" in device names is "%" in local names.
                    string strDestPath = strDest + "\\" + file.FileName().Replace("%25", "%");
                    if (file.IsDirectory())
                    {
                        DownLoadDirectory(strSrcPath, strDestPath);
                    }
                    else
                    {
                        DownloadFile downloadFile = FileFactory.Instance().CreateDownloadFile(file, strSrcPath, true);
                        downloadFile.SetDestPath(strDestPath);
                        downloadFile.SetDirectory(false);
                        BehaviorController.Instance().DownloadFile(downloadFile, false);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "download directory file: " + strSrcPath + " to: " + strDestPath, false, RuntimeLog.LOG_MODULE_BUSINESS);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "download directory " + strDir + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        public void TaskRun()
        {
            DownLoadDirectory(m_strSrcDirectory, m_strDestDirectory);
            m_strSrcDirectory = "";
            m_strDestDirectory = "";
            m_taskStatus = m_bStop ? TaskStatus.Canceled : TaskStatus.RanToCompletion;
        }
    }
}
