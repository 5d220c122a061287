using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SoldeMex
{
    /// <summary>
    /// Uploads a local folder with everything under it (FileTransmit.DirectoryTaskManage runs one
    /// at a time). The folders are created on the device first, then every file is handed to
    /// the transfer list as a recorded upload, which FileTransmit.TaskManage schedules.
    /// </summary>
    public class FileUpLoadDirectoryTask
    {
        private TaskStatus m_taskStatus = TaskStatus.Created;
        private string m_strSrcDirectory;
        private string m_strDestDirectory;
        private bool m_bStop;
        private int m_nCurrentUploadTaskID = 0;

        /// <summary>
        /// Task id of the last file handed over, 0 before the first.
        /// </summary>
        public int GetTaskID()
        {
            return m_nCurrentUploadTaskID;
        }

        //开启任务
        public void Start()
        {
            this.m_bStop = false;
            // Running from here on, so DirectoryTaskManage does not hand over the next folder
            // before this one is walked.
            m_taskStatus = TaskStatus.Running;
            // A thread of its own, so a folder queued right after the previous one finished
            // is not refused while that thread is still ending.
            Thread thread = new Thread(TaskRun);
            thread.IsBackground = true;
            thread.Start();
        }

        //停止任务：文件已交给传输列表的上传不受影响
        public void Stop()
        {
            this.m_bStop = true;
        }

        public TaskStatus GetTaskStatus()
        {
            return m_taskStatus;
        }

        public void SetDirectory(UploadDirectory directory)
        {
            if (directory == null)
            {
                return;
            }
            m_strSrcDirectory = directory.GetSrcPath();
            m_strDestDirectory = directory.GetDestPath();
            m_taskStatus = TaskStatus.WaitingToRun;
        }

        /// <summary>
        /// "source|destination" of the folder being uploaded, empty when none is.
        /// </summary>
        public string GetPathString()
        {
            if (string.IsNullOrEmpty(m_strSrcDirectory))
            {
                return string.Empty;
            }
            return m_strSrcDirectory + "|" + m_strDestDirectory;
        }

        //上传文件夹：先建目录，再把文件加入上传队列，递归子目录
        public void UpLoadDirectory(string strDir, string strDest)
        {
            if (m_bStop || !Directory.Exists(strDir))
            {
                return;
            }
            if (!FileRequest.FileIsExisted(strDest))
            {
                FileRequest.CreateDirectory(strDest);
            }
            try
            {
                foreach (string file in Directory.GetFiles(strDir))
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    UploadFile uploadFile = FileFactory.Instance().CreateUploadFile(file, true);
                    // Names are escaped like the drag-and-drop upload does (% becomes %25).
                    uploadFile.SetDestPath(strDest + "%2f" + Path.GetFileName(file).Replace("%", "%25"));
                    m_nCurrentUploadTaskID = BehaviorController.Instance().UploadFile(uploadFile, false);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "upload directory file: " + file + " to: " + strDest, false, RuntimeLog.LOG_MODULE_BUSINESS);
                }
                foreach (string dir in Directory.GetDirectories(strDir))
                {
                    if (m_bStop)
                    {
                        return;
                    }
                    UpLoadDirectory(dir, strDest + "%2f" + Path.GetFileName(dir).Replace("%", "%25"));
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "upload directory " + strDir + " : " + e.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        public void TaskRun()
        {
            UpLoadDirectory(m_strSrcDirectory, m_strDestDirectory);
            // The folder is cleared after the run, so SetDirectory has to be called again before
            // the next Start.
            m_strSrcDirectory = "";
            m_strDestDirectory = "";
            m_taskStatus = m_bStop ? TaskStatus.Canceled : TaskStatus.RanToCompletion;
        }
    }
}
