/*
 * Runs a batch of move or copy jobs one after another on a worker thread and reports their
 * combined progress. The dictionary form of AddFile stores the path maps, and Start hands TaskRun
 * to RequestManager.FileDownLoad. TaskRun turns each entry into a FileMoveCopy, sums their sizes
 * and reruns each job's FileTaskRun until its progress reaches 1000, goes negative, or a stop is
 * requested. Callers poll GetProcess, GetCurrentFile, GetErrCode and getFailcount, while m_bStop
 * and m_bTaskDone, shared with Stop, end the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseManage;
using WebRequestAPP;

namespace SoldeMex
{
    /// <summary>
    /// 文件或者目录移动拷贝
    /// </summary>
    class FileMoveCopyCollection
    {
        #region member 
        /// <summary>
        /// 线程的ID
        /// </summary>
        private int m_nThreadID = -1;

        /// <summary>
        /// 任务否完成
        /// </summary>
        private bool m_bTaskDone = false;

        /// <summary>
        /// 线程是否停止
        /// </summary>
        private bool m_bStop = true;

        /// <summary>
        /// 是否运行
        /// </summary>
        private bool m_bRunning = false;

        /// <summary>
        /// 进度
        /// </summary>
        private int m_nProgress = 0;

        /// <summary>
        /// Counts jobs whose last status poll reported errmsg -403.
        /// </summary>
        private int failcount = 0;


        /// <summary>
        /// 已完成大小
        /// </summary>
        private long m_nCompleteSize = 0;

        /// <summary>
        /// 总大小
        /// </summary>
        private long m_nTotalSize = 0;

        /// <summary>
        /// 当前任务序列
        /// </summary>
        private int m_nCurrentTask = -1;

        /// <summary>
        /// 拷贝文件集合
        /// </summary>
        private List<FileMoveCopy> m_listFileMoveCopy = new List<FileMoveCopy>();

        /// <summary>
        /// 错误码
        /// </summary>
        private int m_nErrCode = 0;

        /// <summary>
        /// 源地址
        /// </summary>
        private Dictionary<int, string> m_listFromPath = new Dictionary<int, string>();

        /// <summary>
        /// 目标地址
        /// </summary>
        private Dictionary<int, string> m_listToPath = new Dictionary<int, string>();

        /// <summary>
        /// 是否为目录
        /// </summary>
        private Dictionary<int, bool> m_listDir = new Dictionary<int, bool>();
        #endregion

        /// <summary>
        /// 移动或拷贝序列
        /// </summary>
        private bool m_bMove = true;
        /// <summary>
        /// Copy mode passed to every job that TaskRun creates.
        /// </summary>
        private Copystatus m_copystalist;
        /// <summary>
        /// Keeps references to the caller's maps and builds no jobs. TaskRun pairs them by position
        /// through ElementAt, so the three maps must hold their entries in the same order, and the
        /// To and Dir maps must hold at least as many entries as the From map.
        /// </summary>
        public void AddFile(Dictionary<int, string> listFromPath,
            Dictionary<int, string> listToPath, Dictionary<int, bool> listDir, Copystatus copysta, bool bMove = true)
        {
            m_listFromPath = listFromPath;
            m_listToPath = listToPath;
            m_listDir = listDir;
            m_bMove = bMove;
            m_copystalist = copysta;
        }
        /// <summary>
        /// Creates and sizes a job at once and appends it. TaskRun reads m_listFileMoveCopy[i] for
        /// the i-th entry, so the list must be empty when TaskRun starts.
        /// </summary>
        public void AddFile(string strFromPath, string strToPath, Copystatus copysta, bool bDir = false, bool bMove = true)
        {
            FileMoveCopy copy = new FileMoveCopy();
            copy.InitFile(0, strFromPath, strToPath, copysta, bDir, null);
            copy.SetMoveOrCopy(bMove);
            m_listFileMoveCopy.Add(copy);
        }

        /// <summary>
        /// 任务线程启动
        /// </summary>
        /// <param name="nThreadID">线程ID</param>
        public void Start(int nThreadID)
        {
            m_nThreadID = nThreadID;
            // Cleared before the task is queued, because TaskRun leaves at once if it sees m_bStop
            // set.
            m_bStop = false;

            RequestManager.FileDownLoad(m_nThreadID, new DorderixTask(TaskRun));
        }

        /// <summary>
        /// 任务是否在运行
        /// </summary>
        /// <returns>true运行中， false未运行</returns>
        public bool IsRunning()
        {
            return m_bRunning;
        }

        /// <summary>
        /// 是否失败总数
        /// </summary>
        public int getFailcount()
        {
            return failcount;
        }

        /// <summary>
        /// 任务是否已经完成
        /// </summary>
        /// <returns>true完成，false未完成</returns>
        public bool IsTaskDone()
        {
            return m_bTaskDone;
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public void Stop()
        {
            // TaskRun checks m_bStop only between calls of FileTaskRun.
            m_bStop = true;
            for (int i = 0; i < m_listFileMoveCopy.Count; i++)
            {
                m_listFileMoveCopy[i].Stop();
                m_listFileMoveCopy[i].Dispose();
            }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public int GetProcess()
        {
            // Done jobs count their full size and running jobs their transmitted bytes. For
            // example, a total of 4000 with one 1000-byte job done and 500 bytes of the next gives
            // 1500 * 1000 / 4000 = 375. With a zero total the last value is returned.
            m_nCompleteSize = 0;
            for (int i = 0; i < m_listFileMoveCopy.Count; i++)
            {
                FileMoveCopy copy = m_listFileMoveCopy[i];
                if (copy.GetTaskStatus() == FileTask.TaskStatus.TASK_DONE)
                {
                    m_nCompleteSize += copy.GetFileTotalSize();
                }
                else if (copy.GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                {
                    m_nCompleteSize += copy.GetTransmitLength();
                }
            }
            if (m_nTotalSize != 0)
            {
                m_nProgress = (int)(m_nCompleteSize * 1000.0f / m_nTotalSize);
            }
            return m_nProgress;
        }

        /// <summary>
        /// 总数
        /// </summary>
        public int GetFileCount()
        {
            // Counts the source map, so the value is valid before TaskRun builds the jobs.
            int nCount = 0;
            nCount = m_listFromPath.Count;
            return nCount;
        }

        /// <summary>
        /// 总大小
        /// </summary>
        public long GetTotalSize()
        {
            return m_nTotalSize;
        }

        /// <summary>
        /// 已完成大小
        /// </summary>
        public long GetCompleteSize()
        {
            return m_nCompleteSize;
        }

        /// <summary>
        /// 当前文件名
        /// </summary>
        public string GetCurrentFile()
        {
            string strPath = null;
            // Null before TaskRun starts and after the last job, when m_nCurrentTask has moved
            // past the end of the list.
            if ((m_nCurrentTask >= 0) && (m_nCurrentTask < m_listFileMoveCopy.Count))
            {
                strPath = m_listFileMoveCopy[m_nCurrentTask].GetCurrentFile();
            }
            return strPath;
        }

        /// <summary>
        /// 错误码
        /// </summary>
        public int GetErrCode()
        {
            return m_nErrCode;
        }

        /// <summary>
        /// 任务运行
        /// </summary>
        public void TaskRun()
        {
            m_nTotalSize = 0;
            for (int i = 0; i < m_listFromPath.Count; i++)
            {
                string strFromPath = m_listFromPath.ElementAt(i).Value;
                string strToPath = m_listToPath.ElementAt(i).Value;
                bool bDir = m_listDir.ElementAt(i).Value;
                bool bMove = m_bMove;
                AddFile(strFromPath, strToPath, m_copystalist, bDir, bMove);
                m_nTotalSize += m_listFileMoveCopy[i].GetFileTotalSize();
            }

            m_bRunning = true;
            m_nCurrentTask = 0;
            foreach (FileMoveCopy copy in m_listFileMoveCopy)
            {
                // A job is rerun while its progress is below 1000, because FileTaskRun can return
                // early without reaching an end.
                while (copy.GetCurrentProgress() < 1000)
                {
                    if (m_bTaskDone || m_bStop)
                    {
                        break;
                    }
                    m_bTaskDone = false;
                    try
                    {
                        copy.FileTaskRun();
                    }
                    catch
                    {//强制关机重启AgentX进程后，剪切文件失败。原因是在剪切在进行的时候，不期望关机退出会导致异常进入。
                    }
                    // A negative progress is kept as the batch error code, and the batch moves on
                    // to the next job.
                    if (copy.GetCurrentProgress() < 0)
                    {
                        m_nErrCode = copy.GetCurrentProgress();
                        break;
                    }
                }
                if (m_bTaskDone || m_bStop)
                {
                    break;
                }
                // Checked after the job's runs have ended, so a -403 counts once per job.
                if (copy.geterrorcode() == -403)
                {
                    failcount++;
                }
                m_nCurrentTask++;
            }
            // Left true, so a second TaskRun on the same object stops before running any job.
            m_bTaskDone = true;
            m_bStop = true;
            m_bRunning = false;
        }
    }
}
