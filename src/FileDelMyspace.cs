/*
 * Deletes files from the user's space with one HTTP GET per path. On success it posts a DELETE
 * message carrying the file's %2f-encoded directory, signals PictureForm1.deleteEvent, and removes
 * the file from local data. MysapceFileDelCollection receives a path dictionary and a total count,
 * and Start schedules TaskRun through RequestManager.FileDownLoad. TaskRun creates one
 * MysapceFileDelTask per path, runs them in order, and counts processed and failed tasks. Code
 * -5302 is handled like success except that deleteEvent is not set, -1110 posts USER_NOAUTHORITY,
 * and DataInfoManager.isMyspaceDelTask is raised only while a response is read.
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
    /// One delete request for a single path in the user's space, plus the data source used when the
    /// local entry is removed after success.
    /// </summary>
    class MysapceFileDelTask : FileTask
    {

        /// <summary>
        /// Stays -1 unless a response line parses. The collection counts every value except 0 as a
        /// failure, so a request error, -1110 and -5302 all add to failNum.
        /// </summary>
        private int nRetValue = -1;
        private string myspacepath;
        private ActiveDataSource sour;
        /// <summary>
        /// Returns false and changes nothing when the path is null. Otherwise it sets TASK_INIT so
        /// TaskRun will run the task, and clears the shared space-delete flag.
        /// </summary>
        public bool InitFile(int nID, string myspacedelfile, ActiveDataSource source)
        {
            if (myspacedelfile == null)
            {
                return false;
            }
            m_nTaskID = nID;
            myspacepath = myspacedelfile;
            sour = source;
            m_taskStatus = TaskStatus.TASK_INIT;
            DataInfoManager.isMyspaceDelTask = false;
            return true;
        }

        public int Geterrorcode() 
        {
            return nRetValue;
        }
        //根据返回结果删除
        public static int ParseDelete(string strInfo, ActiveDataSource s)
        {

            int nRet = -1;
            string strNameFile = "";
            string fileDir = "";
            // Null or empty input returns -1 and removes nothing.
            if (string.IsNullOrEmpty(strInfo))
            {
                return nRet;
            }
            // Server paths use %2f as the separator. Converting them to backslashes lets the file
            // name and directory be split.
            strInfo = strInfo.Replace("%2f", "\\");

            try
            {
                strNameFile = System.IO.Path.GetFileName(strInfo);
                if (strNameFile == null)
                {
                    return nRet;
                }

                // The directory is re-encoded with %2f because the buffer lookup below takes that
                // form.
                fileDir = DataInfoManager.GetDirectoryName(strInfo).Replace("\\", "%2f");

                // The item is found by file name with a null key. The buffer entry is found by
                // name plus encoded directory.
                Tuple<string, long> key = null;
                DataInfoManager.DeleteFileItem(strNameFile, key, s);

                DataInfoManager.DeleteFileFromBuffer(strNameFile, fileDir);
            }
            catch
            {
            }

            return nRet;
        }
        
        /// <summary>
        /// Sends one GET for the stored path and reads response lines until one non-empty line
        /// parses or the stream ends. The task always finishes as TASK_DONE.
        /// </summary>
        public override void FileTaskRun()
        {
            m_taskStatus = TaskStatus.TASK_RUNNING;
            m_WebRequest = null;
            HttpWebResponse response = null;
            STR_URL strUrl = RequestManager.MakeMyspaceFileDelTaskUrl(myspacepath);
            // Uses GetUrl(0). If RequestMaker leaves m_WebRequest null, the check below ends the
            // task as done.
            WebRequestAPP.HttpUtility.RequestMaker(ref m_WebRequest, strUrl.GetUrl(0), false, false);

            try
            {
                if (m_WebRequest == null)
                {
                    m_taskStatus = TaskStatus.TASK_DONE;
                    return;
                }
                // Logs the full request address before sending.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                                    m_WebRequest.Address.ToString(),
                                     false,
                                     "business");
                m_WebRequest.Method = "GET";
                m_WebRequest.AllowWriteStreamBuffering = false;
                // Timeout of 3000 ms. Any request error is caught below and marks the task done,
                // which skips the read loop.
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
            //当请求请求正常时，设置删除开始标志位
            if (m_taskStatus != TaskStatus.TASK_DONE &&
                m_taskStatus != TaskStatus.TASK_BREAK
                )
                DataInfoManager.isMyspaceDelTask = true;
            else
                DataInfoManager.isMyspaceDelTask = false;
            // Logs whether the request got a stream: TASK_RUNNING means it did, TASK_DONE means it
            // failed.
            RuntimeLog.WriteLine(
              RuntimeLog.LogType.Normal,
              "当前任务状态" + m_taskStatus,
              false,
              "business"
              );
            

            StreamReader HttpStreamR = null;
            while (m_taskStatus != TaskStatus.TASK_DONE &&
            m_taskStatus != TaskStatus.TASK_BREAK)
            {
                if (HttpStreamR == null)
                    HttpStreamR = new StreamReader(m_HttpStream);
                string HttpStr = "";
                try
                {
                    HttpStr = HttpStreamR.ReadLine();
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                         "我的空间文件删除结果读取异常：" + e.Message,
                         false,
                         "business");
                    break;
                   
                }

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                     "我的空间文件删除结果" + HttpStr,
                     false,
                     "business");
                // A null line means the stream ended without a result, leaving nRetValue
                // unchanged.
                if (HttpStr == null)
                {
                    break;
                }

                // Empty lines are skipped so the next line is read.
                if (!string.IsNullOrEmpty(HttpStr))
                {

                    // The code key's value decides the branch below, e.g. 0 leads to signalling,
                    // messaging and local removal.
                    string strCode = ParseManager.ParseKeyValue("code", HttpStr, false);
                    try
                    {
                        nRetValue = int.Parse(strCode);
                        if (nRetValue == 0)
                        {
                            MSG msg = new MSG();
                            msg.cmdType = CmdType.FILE;
                            msg.paramType = PARAM_TYPE.ACTION;
                            msg.actionType = ACTION_TYPE.DELETE;
                            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                            msg.from = ACTION_FROM.FROM_DEFAULT;
                            // Set only on code 0, before the message is queued.
                            PictureForm1.deleteEvent.Set();
                            try
                            {
                                // strParam carries the parent directory in %2f form. If
                                // GetDirectoryName throws, strParam is left unset and the message
                                // is still queued.
                                msg.strParam = DataInfoManager.GetDirectoryName(myspacepath.Replace("%2f", "\\")).Replace("\\", "%2f");
                            }
                            catch (Exception e)
                            { 
                            
                            }
                            MessageManager.AddMsg(msg);
                            // Local data is removed after the message is queued. Errors inside
                            // ParseDelete are swallowed there.
                            ParseDelete(myspacepath, sour);
                            
                            
                        }
                        else if (nRetValue == -1110)
                        {
                            // Only reports USER_NOAUTHORITY; local data is left as it is.
                            MSG msg = new MSG();
                            msg.cmdType = CmdType.FILE;
                            msg.paramType = PARAM_TYPE.ACTION;
                            msg.actionType = ACTION_TYPE.DELETE;
                            msg.errCode = ERR_CODE.USER_NOAUTHORITY;
                            msg.from = ACTION_FROM.FROM_DEFAULT;
                            MessageManager.AddMsg(msg);
                        }
                        else if (nRetValue == -5302)
                        {
                            // Gets the same OPERATION_SUCCESS message, strParam and local removal
                            // as code 0, but deleteEvent is not set.
                            MSG msg = new MSG();
                            msg.cmdType = CmdType.FILE;
                            msg.paramType = PARAM_TYPE.ACTION;
                            msg.actionType = ACTION_TYPE.DELETE;
                            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
                            msg.from = ACTION_FROM.FROM_DEFAULT;
                            try
                            {
                                msg.strParam = DataInfoManager.GetDirectoryName(myspacepath.Replace("%2f", "\\")).Replace("\\", "%2f");
                            }
                            catch (Exception e)
                            { 
                            
                            }
                            MessageManager.AddMsg(msg);
                            ParseDelete(myspacepath, sour);
                        }
                        else
                        {
                            // Any other code is only logged; no message is posted and nothing is
                            // removed.
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                                                 "删除失败" + HttpStr,
                                                 false,
                                                 "business");
                        }
                    }
                    catch (Exception e)
                    {
                        // A missing or non-numeric code makes int.Parse throw. The line is logged
                        // and the next line is read.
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
                    // Any parsed code ends the loop after handling.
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
            // Cleared on every path that reaches here, so the flag is false after the task
            // completes.
            DataInfoManager.isMyspaceDelTask = false;
            m_taskStatus = TaskStatus.TASK_DONE;
        }
        
        
    }
    //任务队列
    class MysapceFileDelCollection
    {
        private int m_nFileCount = 0;
        private int totalFileNum = 0;//文件总数量
        /// <summary>
        /// Passed to every task created in TaskRun. It is set by the first AddFile overload.
        /// </summary>
        private ActiveDataSource firstSource = ActiveDataSource.DATA_NORMAL;
        private int failNum = 0;
        private int delNum = 0;

        private int m_nThreadID;
        /// <summary>
        /// Starts true. Start clears it, while Stop and the end of TaskRun set it again.
        /// </summary>
        private bool m_bStop = true;
        private bool m_bRunning = false;
        private int m_nCurrentTask = -1;
        private bool m_bTaskDone = false;
        private int m_nErrCode = 0;

        private List<MysapceFileDelTask> m_listMyspaceFileDel = new List<MysapceFileDelTask>();
        /// <summary>
        /// Only the values are used, in enumeration order; the keys are ignored.
        /// </summary>
        private Dictionary<int, string> m_listFromDelCompletePath = new Dictionary<int, string>();//文件源路径
        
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
        /// Unlike the recycle-store collection, this returns 100 when the total is 0. With a total
        /// of 4 and delNum 3, integer division gives 75.
        /// </summary>
        public int GetProcess() 
        {
            if (totalFileNum != 0)
            {
                int process = delNum * 100 / totalFileNum;
                return process;
            }
            else
                return 100;
        }

        //添加并初始化物理存储删除任务
        public void AddFile(Dictionary<int, string> listFromPath, int totalnum,ActiveDataSource source)
        {
           
            // Stored by reference, not copied, so changes the caller makes before TaskRun affects
            // the tasks built.
            m_listFromDelCompletePath = listFromPath;
            // Only feeds GetTotalnum and GetProcess.
            totalFileNum = totalnum ;
            firstSource = source;
        }

        //添加删除物理任务
        public void AddFile(string myspacedelpath)
        {
            // Every task gets id 0 and the source from the first AddFile.
            MysapceFileDelTask task = new MysapceFileDelTask();
            task.InitFile(0, myspacedelpath, firstSource);
            m_listMyspaceFileDel.Add(task);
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
            // TaskRun is handed to RequestManager.FileDownLoad under this thread id.
            RequestManager.FileDownLoad(m_nThreadID, new DorderixTask(this.TaskRun));
        }

        public void Stop(int nThreadID)
        {
            // Only sets the flag. TaskRun sees it at its next check, so a request in progress
            // completes first.
            m_bStop = true;
        }
        public void TaskRun()
        {
            delNum = 0;
            // Builds one task per dictionary value. ElementAt rescans from the start each time, so
            // the order is the dictionary's enumeration order.
            for (int i = 0; i < m_listFromDelCompletePath.Count; i++)
            {
                string mypspacepath = m_listFromDelCompletePath.ElementAt(i).Value;
                AddFile(mypspacepath);
            }
            m_bRunning = true;
            m_nCurrentTask = 0;
            delNum = 0;
            // Runs the tasks one at a time. FileTaskRun returns only after TASK_DONE, so each task
            // is normally run once.
            foreach (MysapceFileDelTask task in m_listMyspaceFileDel)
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
                // A code of 0 is the only one not counted as failed. A -1 left by a request error
                // counts as failed.
                if (task.Geterrorcode() != 0)
                {
                    failNum++;
                }
                if (m_bTaskDone || m_bStop)
                {
                    break;
                }
                // Counts each finished task, whether it failed or not.
                m_nCurrentTask++;
                delNum++;
            }
            // Forces delNum to the number of built tasks, so a run stopped early still reports
            // every task as processed. For example, a run stopped after 2 of 5 tasks ends with
            // delNum 5, and GetProcess gives 100 when the total is also 5.
            if (delNum != m_listMyspaceFileDel.Count) 
            {
                delNum = m_listMyspaceFileDel.Count;
            }
            // Marks the run finished, stops further checks, and clears the running state.
            m_bTaskDone = true;
            m_bStop = true;
            m_bRunning = false;
        }

    }
}
