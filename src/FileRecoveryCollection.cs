/*
 * Restores a batch of recycle-bin entries one after another on a worker thread and reports
 * progress by count. The dictionary form of AddFile stores the recycle paths, the local
 * path-and-time records, the total and the data source, and Start hands TaskRun to
 * RequestManager.FileDownLoad. TaskRun builds one FileRecoveryTask per entry and runs each until
 * its status is DONE. It counts failures in failnum and processed entries in recoverNum, which
 * errornum, Getcompletnum and GetProcess report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseManage;
using WebRequestAPP;

namespace SoldeMex
{
    /// <summary>
    /// 回收站文件还原任务集合
    /// </summary>
    class FileRecoveryCollection
    {
        /// <summary>
        /// 全部文件数量
        /// </summary>
        private int m_nFileCount = 0;

        /// <summary>
        /// 总数量
        /// </summary>
        private int totalFileNum = 0;

        /// <summary>
        /// 失败文件数量
        /// </summary>
        private int failnum = 0;

        /// <summary>
        /// 本次还原完成数量
        /// </summary>
        private int recoverNum = 0;

        /// <summary>
        /// 操作文件数据源
        /// </summary>
        private ActiveDataSource actionSource = ActiveDataSource.DATA_NORMAL;

        /// <summary>
        /// 线程的ID
        /// </summary>
        private int m_nThreadID;
  
        /// <summary>
        /// 线程是否停止
        /// </summary>
        private bool m_bStop = true;

        /// <summary>
        /// 是否运行
        /// </summary>
        private bool m_bRunning = false;

        /// <summary>
        /// 任务否完成
        /// </summary>
        private bool m_bTaskDone = false;

        /// <summary>
        /// 当前任务序列
        /// </summary>
        private int m_nCurrentTask = -1;

        /// <summary>
        /// 错误码
        /// </summary>
        private int m_nErrCode = 0;

        /// <summary>
        /// 还原任务表集合
        /// </summary>
        private List<FileRecoveryTask> m_listFileRecovery = new List<FileRecoveryTask>();

        /// <summary>
        /// 传输路径表
        /// </summary>
        private Dictionary<int, string> m_listFromRecyclePath = new Dictionary<int, string>();

        /// <summary>
        /// 本地删除的信息表
        /// </summary>
        private Dictionary<int, System.Tuple<string, long>> m_listPathAndTime = new Dictionary<int, System.Tuple<string, long>>();

        /// <summary>
        /// Stores the caller's maps by reference. TaskRun pairs them by position, so both must be
        /// in the same order and m_listPathAndTime must hold at least as many entries. totalnum is
        /// kept as given and not checked against the maps. The source must be set here before
        /// TaskRun, because each new task copies it.
        /// </summary>
        public void AddFile(Dictionary<int, string> listFromPath,
                                   int totalnum, Dictionary<int, System.Tuple<string, long>> listpathandtime, ActiveDataSource source)
        {
            m_listPathAndTime = listpathandtime;
            m_listFromRecyclePath = listFromPath;
            totalFileNum = totalnum;
            actionSource = source;
        }
        /// <summary>
        /// The result of InitFile is not checked, so the task is appended even when the path is
        /// empty or the record is null.
        /// </summary>
        public void AddFile(string recorverypath, System.Tuple<string, long> pathandtime)
        {
            FileRecoveryTask copy = new FileRecoveryTask();
            copy.InitFile(0, recorverypath, pathandtime, actionSource);
            m_listFileRecovery.Add(copy);
        }

        /// <summary>
        /// 文件总数
        /// </summary>
        /// <returns>文件数量</returns>
        public int GetFileCount()
        {
            int nCount = 0;
            nCount = m_listFromRecyclePath.Count;
            return nCount;
        }
        /// <summary>
        /// 任务线程启动
        /// </summary>
        /// <param name="nThreadID">线程ID</param>
        public void Start(int nThreadID)
        {
            m_nThreadID = nThreadID;
            m_bStop = false;

            RequestManager.FileDownLoad(m_nThreadID, new DorderixTask(TaskRun));
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public void Stop(int nThreadID)
        {
            // The argument is not read, and a restore already running completes before TaskRun
            // sees the flag.
            m_bStop = true;
        }
         /// <summary>
        /// 传输总数
        /// </summary>
        /// <returns>总数</returns>
        public int GetTotalnum()
        {
            return totalFileNum;
        }
        /// <summary>
        /// 已完成数量
        /// </summary>
        /// <returns>数量</returns>
        public int Getcompletnum()
        {
            return recoverNum;
        }

        /// <summary>
        /// 失败总数量
        /// </summary>
        /// <returns>失败</returns>
        public int errornum()
        {
            return failnum;
        }
        /// <summary>
        /// 获取进度
        /// </summary>
        public int GetProcess()
        {
            // Progress is a percent, not per mille: 3 of 8 done gives 300 / 8 = 37. A zero total
            // gives 0.
            if (totalFileNum == 0)
            {
                return 0;
            }
            //进度按文件数量计算
            int nProcess = recoverNum * 100 / totalFileNum;

            return nProcess;
        }
        /// <summary>
        /// 任务运行
        /// </summary>
        public void TaskRun()
        {
            // The tasks are built here, on the worker thread, using the source stored by AddFile.
            for (int i = 0; i < m_listFromRecyclePath.Count; i++)
            {
                string recycle = m_listFromRecyclePath.ElementAt(i).Value;
                System.Tuple<string, long> pathandtime = m_listPathAndTime.ElementAt(i).Value;
                AddFile(recycle, pathandtime);
            }
            m_bRunning = true;
            m_nCurrentTask = 0;
            recoverNum = 0;
            foreach (FileRecoveryTask task in m_listFileRecovery)
            {
                // FileTaskRun runs on this thread and sets DONE before it returns normally, so one
                // call usually ends this loop.
                while ((task.GetTaskStatus() != FileTask.TaskStatus.TASK_DONE))
                {
                    if (m_bTaskDone || m_bStop)
                    {
                        break;
                    }
                    if (task.GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                    {
                        continue;
                    }
                    else
                    {
                        task.FileTaskRun();
                    }
                }
                // The code starts at -1, so a task stopped before it ran, or one that never parsed
                // a code, counts as failed, as does any non-zero device code. This check runs
                // before the stop test.
                if (task.Geterrorcode() != 0)
                {
                    failnum++;
                }
                if (m_bTaskDone || m_bStop)
                {
                    break;
                }
                m_nCurrentTask++;
                // Failed restores are counted too, so progress measures entries processed.
                recoverNum++;
            }
            m_bTaskDone = true;
            m_bStop = true;
            m_bRunning = false;
        }
    }
}
