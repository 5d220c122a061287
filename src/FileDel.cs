/*
 * Deletes recycle-store files one at a time, with one HTTP GET request per file. When the server
 * returns code 0, the code posts a RECYFILE_DEL success message and removes the item from local
 * data. FileDelCompleteCollection first receives a path dictionary, a path-and-timestamp
 * dictionary and a total count. Start then hands TaskRun to RequestManager.FileDownLoad under the
 * given thread id. TaskRun builds one FileDelCompleteTask per entry, runs the tasks in order on
 * that thread, and counts processed and failed tasks. DataInfoManager.isRecyDelTask is the shared
 * flag, raised only while a task's response is being read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Reflection;
using ParseManage;
using System.Threading;

namespace SoldeMex
{
    /// <summary>
    /// One delete request for a single recycle-store path. It also holds the path-and-timestamp key
    /// and the data source needed to drop the local entry once the server reports success.
    /// </summary>
    class FileDelCompleteTask : FileTask
    {
        /// <summary>
        /// Stays -1 until a response line yields a parsable code. Because the collection counts
        /// anything but 0 as a failure, a task whose request or read fails also counts as failed.
        /// </summary>
        private int nRetValue = -1;//文件删除状态
        private string recycledelpath;//文件名称路径拼接，包括后缀
        private Tuple<string, long> PathAndTime;
        private ActiveDataSource source;

        /// <summary>
        /// Returns false without changing any state when the path or the key is null. Otherwise it
        /// sets TASK_INIT, which lets TaskRun call FileTaskRun, and clears the shared
        /// recycle-delete flag.
        /// </summary>
        public bool InitFile(int nID, string reccledelfile, Tuple<string, long> pathandtime, ActiveDataSource s)
        {
            if (reccledelfile == null || pathandtime == null)
            {
                return false;
            }
            m_nTaskID = nID;
            recycledelpath = reccledelfile;
            PathAndTime = pathandtime;
            source = s;
            m_taskStatus = TaskStatus.TASK_INIT;
            DataInfoManager.isRecyDelTask = false;
            return true;
        }

        public int Geterrorcode()
        {
            return nRetValue;
        }

        //根据返回结果删除
        public static int ParseDelete(string strInfo, Tuple<string, long> pathandtime, ActiveDataSource actionSource)
        {

            int nRet = -1;
            string strNameFile = "";
            string fileDir = "";
            // Null or empty input, or a null key, returns -1 and removes nothing.
            if (string.IsNullOrEmpty(strInfo) || pathandtime == null)
            {
                return nRet;
            }
            // Turns the %2f separators used in server paths into backslashes, e.g. a%2fb.txt
            // becomes a\b.txt.
            strInfo = strInfo.Replace("%2f", "\\");
            strNameFile = System.IO.Path.GetFileName(strInfo);

            fileDir = DataInfoManager.GetDirectoryName(strInfo).Replace("\\", "%2f");

            // The item is removed by its path-and-timestamp key with a null name. The backslash
            // form of the path is then dropped from the recycle buffer.
            DataInfoManager.DeleteFileItem(null, pathandtime, actionSource);

            DataInfoManager.DeleteFileFromBufferRecy(strInfo);
            return nRet;
        }

        /// <summary>
        /// Sends one GET for the stored path and reads response lines until one non-empty line
        /// parses or the stream ends. Every path ends in TASK_DONE.
        /// </summary>
        public override void FileTaskRun()
        {
            m_taskStatus = TaskStatus.TASK_RUNNING;
            m_WebRequest = null;
            HttpWebResponse response = null;
            STR_URL strUrl = RequestManager.MakeFileRecoveryDelTaskUrl(recycledelpath);
            // If GetUrl(1) is null, no request is made and the task ends at once with nRetValue
            // still -1.
            if (strUrl.GetUrl(1) != null)
            {
                WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(1), false, false);
            }
            else
            {
                m_taskStatus = TaskStatus.TASK_DONE;
                return;
            }
            try
            {
                if (m_WebRequest == null)
                {
                    m_taskStatus = TaskStatus.TASK_DONE;
                    return;
                }
                m_WebRequest.Method = "GET";
                m_WebRequest.AllowWriteStreamBuffering = false;
                // Timeout of 3000 ms. A timeout or any other request error is caught below,
                // logged, and marks the task done, so the read loop is skipped.
                m_WebRequest.Timeout = 3000;
                response = m_WebRequest.GetResponse() as HttpWebResponse;
                m_HttpStream = response.GetResponseStream();
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(
                        RuntimeLog.LogType.Exception,
                        "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                        MethodBase.GetCurrentMethod().Name + " Line:" +
                        new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() +
                        "] : " + e.Message,
                        false,
                        "business"
                        );
                m_taskStatus = TaskStatus.TASK_DONE;
            }
            // The flag is raised only when the response stream was obtained, that is, while the
            // status is still TASK_RUNNING.
            if (m_taskStatus != TaskStatus.TASK_DONE &&
                m_taskStatus != TaskStatus.TASK_BREAK
                )
                DataInfoManager.isRecyDelTask = true;
            else
                DataInfoManager.isRecyDelTask = false;

            StreamReader HttpStreamR = null;
            while (m_taskStatus != TaskStatus.TASK_DONE &&
            m_taskStatus != TaskStatus.TASK_BREAK)
            {
                if (HttpStreamR == null)
                    HttpStreamR = new StreamReader(m_HttpStream);
                string HttpStr = "";
                try
                {
                    // A read error ends the loop.
                    HttpStr = HttpStreamR.ReadLine();
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                         "回收站删除结果读取异常：" + e.Message,
                         false,
                         "business");
                    break;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                      "回收站删除结果" + HttpStr,
                      false,
                      "business");
                // A null line means the stream ended without a usable result.
                if (HttpStr == null)
                {
                    break;
                }

                // Empty lines are skipped and the next line is read.
                if (!string.IsNullOrEmpty(HttpStr))
                {
                    // Takes the value of the code key from the line. For example, code 0 makes
                    // nRetValue 0 and triggers both the success message and the local removal.
                    string strCode = ParseManager.ParseKeyValue("code", HttpStr, false);
                    try
                    {
                        nRetValue = int.Parse(strCode);
                        if (nRetValue == 0)
                        {

                            MSG msg = new MSG();
                            msg.cmdType = CmdType.FILE;
                            msg.paramType = PARAM_TYPE.ACTION;
                            msg.actionType = ACTION_TYPE.RECYFILE_DEL;
                            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                            msg.from = ACTION_FROM.FROM_DEFAULT;
                            MessageManager.AddMsg(msg);
                            // Local data is updated only after the success message has been
                            // queued.
                            ParseDelete(recycledelpath, PathAndTime, source);
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                                                 "删除失败" + HttpStr,
                                                 false,
                                                 "business");
                        }
                    }
                    catch (Exception e)
                    {
                        // A missing or non-numeric code makes int.Parse throw. The line is logged
                        // and the loop reads the next line instead of stopping.
                        RuntimeLog.WriteLine(
                                RuntimeLog.LogType.Exception,
                                "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" +
                                MethodBase.GetCurrentMethod().Name + " Line:" +
                                new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() +
                                "] : nRetValue异常：" + e.Message,
                                false,
                                "business"
                                );
                        //解析失败
                        continue;
                    }
                    // Any parsed code, success or not, ends the loop.
                    break;
                }
            }
            if (HttpStreamR != null)
            {
                HttpStreamR.Dispose();
            }
            if (response != null)
            {
                response.Close();
            }
            // Cleared here as well as at the early returns' InitFile state, so the flag is false
            // once the task is done.
            DataInfoManager.isRecyDelTask = false;
            m_taskStatus = TaskStatus.TASK_DONE;
        }
        
        
    }
    //任务队列
    class FileDelCompleteCollection
    {
        private int m_nFileCount = 0;
        private int totalFileNum = 0;//文件总数量
        private int failNum = 0;//失败数量
        private int delNum = 0;//成功数量
        /// <summary>
        /// Source given to every task built in TaskRun. It is set by the first AddFile overload.
        /// </summary>
        private ActiveDataSource firstSource = ActiveDataSource.DATA_NORMAL;

        private int m_nThreadID;//线程id，根据id查找线程
        /// <summary>
        /// Start clears this before scheduling TaskRun. Stop sets it again, and TaskRun sets it
        /// when it finishes.
        /// </summary>
        private bool m_bStop = true;//线程是否结束
        private bool m_bRunning = false;
        private int m_nCurrentTask = -1;
        /// <summary>
        /// Checked together with m_bStop to abandon the task loop. It is set at the end of TaskRun.
        /// </summary>
        private bool m_bTaskDone = false;
        private int m_nErrCode = 0;

        private List<FileDelCompleteTask> m_listFileRecoveryDel = new List<FileDelCompleteTask>();//返回值判断是否成功
        private Dictionary<int, string> m_listFromDelCompletePath = new Dictionary<int, string>();//文件源路径
        //时戳
        private Dictionary<int, Tuple<string, long>> m_listPathAndTime = new Dictionary<int, Tuple<string, long>>();//文件源路径包括后缀名+时戳
        
        public int GetTotalnum()
        {
            return totalFileNum;
        }
        public int Getcompletnum()
        {
            return delNum;
        }
        public int Geterrornum()
        {
            return failNum;
        }
        /// <summary>
        /// Uses integer division on the processed count, e.g. 7 of 9 gives 77. Returns 0 when the
        /// total is 0.
        /// </summary>
        public int GetProcess()
        {
            if (totalFileNum != 0)
            {
                int process = delNum * 100 / totalFileNum;
                return process;
            }
            else
                return 0;
        }

        //添加并初始化物理存储删除任务
        public void AddFile(Dictionary<int, string> listFromPath, int totalnum, Dictionary<int, Tuple<string, long>> listpathandtime, ActiveDataSource source)
        {
            // Keeps the caller's dictionaries by reference rather than copying them. TaskRun pairs
            // them by enumeration position, so both need matching entries in the same order.
            m_listPathAndTime = listpathandtime;

            m_listFromDelCompletePath = listFromPath;
            // Used only by GetTotalnum and GetProcess. It is not compared with the dictionary
            // sizes.
            totalFileNum = totalnum;
            firstSource = source;
        }

        //添加删除物理任务
        public void AddFile(string recorverydelpath, Tuple<string, long> pathandtime)
        {
            // Every task gets id 0 and the source stored by the first AddFile.
            FileDelCompleteTask task = new FileDelCompleteTask();
            task.InitFile(0, recorverydelpath, pathandtime, firstSource);
            m_listFileRecoveryDel.Add(task);
        }
        public int GetFileCount()
        {
            int fileCount = 0;
            fileCount = m_listFromDelCompletePath.Count;
            return fileCount;
        }

        //启动
        public void Start(int nThreadID)
        {
            m_nThreadID = nThreadID;
            m_bStop = false;
            // TaskRun runs under the given thread id, which is kept in m_nThreadID.
            RequestManager.FileDownLoad(m_nThreadID, new DorderixTask(this.TaskRun));
        }

        //停止删除
        public void Stop(int nThreadID)
        {
            // Takes effect at TaskRun's next check, so a request already in progress finishes
            // first.
            m_bStop = true;
        }
        public void TaskRun()
        {
            delNum = 0;
            // ElementAt walks each dictionary from its start on every pass. Path i is paired with
            // key-and-time entry i by position, not by matching keys.
            for (int i = 0; i < m_listFromDelCompletePath.Count; i++)
            {
                string path = m_listFromDelCompletePath.ElementAt(i).Value;
                Tuple<string, long> pathandtime = m_listPathAndTime.ElementAt(i).Value;




                AddFile(path, pathandtime);
            }
            m_bRunning = true;
            m_nCurrentTask = 0;
            delNum = 0;
            // FileTaskRun returns only after setting TASK_DONE, so the inner loop normally calls
            // it once per task.
            foreach (FileDelCompleteTask task in m_listFileRecoveryDel)
            {
                while (task.GetTaskStatus() != FileTask.TaskStatus.TASK_DONE)
                {
                    if (m_bTaskDone || m_bStop)
                    {
                        break;
                    }
                    if (task.GetTaskStatus() == FileTask.TaskStatus.TASK_RUNNING)
                    {
                        continue;
                    }

                    m_bTaskDone = false;
                    task.FileTaskRun();
                    continue;
                }
                // Judged after the task ends: any code other than 0, including the -1 left by a
                // request error, counts as failed.
                if (task.Geterrorcode() != 0)
                {
                    failNum++;
                }
                if (m_bTaskDone || m_bStop)
                {
                    break;
                }
                // Reached for each finished task, whether it failed or not. For example, 5 tasks
                // with 2 failures end with delNum 5 and failNum 2.
                m_nCurrentTask++;
                delNum++;
            }
            // Marks the run finished so any further loop checks stop, and clears the running
            // state.
            m_bTaskDone = true;
            m_bStop = true;
            m_bRunning = false;
        }

        
    }
}
