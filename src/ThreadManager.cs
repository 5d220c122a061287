/*
 * Runs the client's background worker threads and passes request commands between them through
 * shared static queues. Callers queue WorkCmd objects with AddRequest. WorkThread takes each one
 * and starts a background sender (sendgetlist or sendother), which either queues a failed send
 * again for retry or hands the command on: streamed list replies go to m_listCmd and complete
 * replies go to m_queRet. Parsethread drains m_queRet and reads the streams in m_listCmd, holding
 * m_MutexcmdQueRet while it does, and passes each body to the parser. WorkServerThread sends a
 * separate queue of upload parameters, and MainThread polls transfer management while logged in.
 * The shared m_bThrForceStop flag ends all of these loops; Start launches them once, and
 * ForceClear or Dispose allows a later Start.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using WebRequestAPP;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SoldeMex
{
    /// <summary>
    /// Every member except the empty ThreadClear is static, so the process has one shared set of
    /// queues, registries, mutexes and flags.
    /// </summary>
    public  class ThreadManager
    {
        /// <summary>
        /// Set by InitThreadManager; Dispose resets it to empty and the port below to 0.
        /// </summary>
        static private string m_strServerIP = "";
        static private int m_nServerPort = 0;
        static private string m_baseoneIP="";//baseone请求ip
        static private int m_baseoneport = 0;//baseone请求端口
        /// <summary>
        /// Shared stop flag checked by the loops of MainThread, Parsethread, WorkThread and
        /// WorkServerThread. Parsethread, WorkThread and WorkServerThread each set it back to false
        /// when they begin.
        /// </summary>
        static private bool m_bThrForceStop = false;
        /// <summary>
        /// Created here but not started; Start replaces it with a started thread. MainThread
        /// compares itself with this field to decide whether it still belongs to the current
        /// session.
        /// </summary>
        static Thread m_ManageThread = new Thread(MainThread);
        /// <summary>
        /// Outgoing commands, filled by AddRequest and by the retry paths of the senders, and
        /// drained by WorkThread. Compound updates such as the rebuild in AddRequest are done under
        /// m_MutexcmdQue.
        /// </summary>
        static ConcurrentQueue<WorkCmd> m_queCmd = new ConcurrentQueue<WorkCmd>();
        /// <summary>
        /// Completed replies queued by sendother and consumed by Parsethread or GetRequestRest,
        /// both under m_MutexcmdQueRet.
        /// </summary>
        static ConcurrentQueue<WorkCmd> m_queRet = new ConcurrentQueue<WorkCmd>();
        static ConcurrentQueue<WorkCmd> m_queServerCmd = new ConcurrentQueue<WorkCmd>();
        static ConcurrentQueue<WorkCmd> m_queServerRet = new ConcurrentQueue<WorkCmd>();
        /// <summary>
        /// Upload parameter sets, filled by AddServeceRequest and drained, and requeued on retry,
        /// by WorkServerThread under m_MutexServercmdQue.
        /// </summary>
        static ConcurrentQueue<UploadParameterType> m_queServerMsgCmd = new ConcurrentQueue<UploadParameterType>();

        /// <summary>
        /// Commands whose HTTP response stream is still being read. This is a plain LinkedList, so
        /// sendgetlist (which adds) and Parsethread (which reads and removes) both touch it only
        /// while holding m_MutexcmdQueRet.
        /// </summary>
        static LinkedList<WorkCmd> m_listCmd = new LinkedList<WorkCmd>();    
        /// <summary>
        /// Registry of DorderixThreads by ID. Start registers IDs 1, 2 and 30, and AddNewthread
        /// adds others. Start and MainThread lock this object; the other methods that use it do
        /// not.
        /// </summary>
        static Dictionary<int, DorderixThread> m_threads = new Dictionary<int, DorderixThread>();
        /// <summary>
        /// Registry of MultiTaskThreads by ID, filled by AddNewTaskToMThread and started by
        /// StartMultiTaskThread.
        /// </summary>
        static Dictionary<int, MultiTaskThread> m_MultiTaskThreads = new Dictionary<int, MultiTaskThread>();
        /// <summary>
        /// Single-purpose task groups: base, view, net-manage, recycle-view and share-view.
        /// ForceClear replaces each of them with a new instance.
        /// </summary>
        static MultiTaskThread m_MultiTaskThread = new MultiTaskThread(); 
        static MultiTaskThread m_ViewTaskThread = new MultiTaskThread(); 
        static MultiTaskThread m_NetManageThread = new MultiTaskThread(); 
        static MultiTaskThread m_RecycleViewThread = new MultiTaskThread(); 
        static MultiTaskThread m_ShareViewThread=new MultiTaskThread();

        /// <summary>
        /// A Mutex is owned by the thread that waits on it, and ReleaseMutex must run on that same
        /// thread. For this reason every WaitOne below is released inside the same method,
        /// including in the catch blocks.
        /// </summary>
        static Mutex m_MutexcmdQueRet = new Mutex();
        static Mutex m_MutexcmdQue = new Mutex();
        static Mutex m_MutexServercmdQue = new Mutex();
        static Mutex m_MutexServercmdQueRet = new Mutex();

        /// <summary>
        /// Keeps Start from launching a second set of threads; ForceClear and Dispose set it back
        /// to false.
        /// </summary>
        static bool m_bMainStart = false;
        /// <summary>
        /// Each of these is true while its sender loop runs. A newly started loop waits until the
        /// previous one clears its flag, and ForceClear polls both flags.
        /// </summary>
        static bool m_bWorkThreadRunning = false;
        static bool m_bWorkServerThreadRunning = false;

        /// <summary>
        /// Tears down every thread and rebuilds the task groups so that Start can run again. It
        /// clears the pending queues and raises the stop flag. It then waits up to 300 × 10 ms,
        /// about 3 s, for the sender loops to exit, and joins MainThread for up to 3000 ms. Next it
        /// stops and empties both registries and swaps in new group instances. Lowering the flags
        /// comes last, so nothing restarts while the old threads are still being stopped.
        /// </summary>
        public static void ForceClear()
        {
            ClearCmdQueue();
            m_bThrForceStop = true;
            // The loop ends early once both loops report they have exited. After 3 s the flags are
            // cleared anyway, so a new WorkThread or WorkServerThread does not wait forever on a
            // loop that never exited.
            for (int nWait = 0; (m_bWorkThreadRunning || m_bWorkServerThreadRunning) && nWait < 300; nWait++)
            {
                Thread.Sleep(10);
            }
            m_bWorkThreadRunning = false;
            m_bWorkServerThreadRunning = false;
            // A thread cannot finish joining itself, so when ForceClear runs on MainThread the
            // join is skipped rather than sitting out the full 3000 ms.
            if (m_ManageThread != null && m_ManageThread.IsAlive && m_ManageThread != Thread.CurrentThread)
            {
                m_ManageThread.Join(3000);
            }
            // Stops every registered worker, including the parser, sender and upload threads that
            // Start placed under 1, 2 and 30.
            foreach (KeyValuePair<int, DorderixThread> pair in m_threads)
            {
                pair.Value.TaskStop();
            }
            m_threads.Clear();
            foreach (KeyValuePair<int, MultiTaskThread> pair in m_MultiTaskThreads)
            {
                pair.Value.TaskStop();
            }
            m_MultiTaskThreads.Clear();
            StopViewThread();
            StopRecViewThread();
            m_MultiTaskThread.TaskStop();
            m_MultiTaskThread = null;
            m_ViewTaskThread = null; ;
            m_RecycleViewThread = null;
            m_NetManageThread = null;
            m_ShareViewThread = null;

            // These are new instances, so tasks added before ForceClear are gone; callers must add
            // tasks and call TaskStart again.
            m_MultiTaskThread = new MultiTaskThread();
            m_ViewTaskThread = new MultiTaskThread();
            m_NetManageThread = new MultiTaskThread();
            m_RecycleViewThread = new MultiTaskThread();
            m_ShareViewThread = new MultiTaskThread();
            // Lowering m_bMainStart is what allows the next Start call to launch a new session.
            m_bThrForceStop = false;
            m_bMainStart = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "## 重启m_bMainStart: " + m_bMainStart.ToString(), false, "business");
        }

        /// <summary>
        /// Empties the outgoing and reply queues by dequeuing until TryDequeue fails. It takes
        /// neither mutex and does not touch m_listCmd or the upload queue. Dropped commands are
        /// discarded without Dispose.
        /// </summary>
        public static void ClearCmdQueue()
        {
            WorkCmd cmd = null;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "清除发送指令队列", false, "business");
            while (m_queCmd.TryDequeue(out cmd))
            {
            }
            while (m_queRet.TryDequeue(out cmd))
            {
            }
        }

        /// <summary>
        /// Stores the endpoint and clears the stop flag. The result is true in every case.
        /// </summary>
        public static bool InitThreadManager(string strServerIP, int nServerPort)
        {
            m_strServerIP = strServerIP;
            m_nServerPort = nServerPort;
            m_bThrForceStop = false;
            return true;
        }

        /// <summary>
        /// Stores the baseone endpoint only, leaving the stop flag alone; it always returns true.
        /// </summary>
        public static bool InitThreadManagerbaseone(string strServerIP, int nServerPort)
        {
            m_baseoneIP = strServerIP;
            m_baseoneport = nServerPort;
            return true;
        }

        /// <summary>
        /// The base, view, recycle-view and share-view groups below all follow one pattern. Add
        /// queues a task on the group's MultiTaskThread, Start calls TaskStart(0), and Stop calls
        /// TaskStop.
        /// </summary>
        public static void AddBaseTask(DorderixTask task)
        {
            m_MultiTaskThread.AddTask(task);
        }

        public static void StartBaseThread()
        {
            m_MultiTaskThread.TaskStart(0);
        }

        public static void StopBaseThread()
        {
            m_MultiTaskThread.TaskStop();
        }

        public static void AddViewTask(DorderixTask task)
        {
            m_ViewTaskThread.AddTask(task);
        }

        public static void StartViewThread()
        {
            m_ViewTaskThread.TaskStart(0);
        }

        public static void StopViewThread()
        {
            m_ViewTaskThread.TaskStop();
        }

        public static void AddRecViewTask(DorderixTask task)
        {
            m_RecycleViewThread.AddTask(task);
        }

        public static void StartRecViewThread()
        {
             m_RecycleViewThread.TaskStart(0);
        }
        public static void StopRecViewThread()
        {
            m_RecycleViewThread.TaskStop();
        }

        public static void AddShareViewTask(DorderixTask task)//查看预览修改
        {
            m_ShareViewThread.AddTask(task);
        }
        public static void StartShareViewThread()//查看预览修改
        {
            m_ShareViewThread.TaskStart(0);
        }
        public static void StopShareViewThread()
        {
            m_ShareViewThread.TaskStop();
        }

        public static void Start()
        {
            // Calls made after the first do nothing until ForceClear or Dispose sets m_bMainStart
            // back to false.
            if (m_bMainStart)
            {
            }
            else
            {

                // MainThread takes the same lock to stop the threads of its own session only.
                lock (m_threads)
                {
                    ///////处理回复指令线程///本地解析处理///////
                    m_threads.Clear();

                    // Five workers are created: the parser, the command sender, the upload sender,
                    // baseone and hibit. Only the first three are registered, so the registry
                    // loops in ForceClear and MainThread do not stop baseone or hibit.
                    DorderixThread thpar = new DorderixThread();
                    DorderixThread thwork = new DorderixThread();
                    DorderixThread thserver = new DorderixThread();
                
                    DorderixThread baseone = new DorderixThread();//baseone
                    DorderixThread hibit = new DorderixThread();

                    thpar.AddTask(new DorderixTask(Parsethread));    
                    thwork.AddTask(new DorderixTask(WorkThread));    
                    thserver.AddTask(new DorderixTask(WorkServerThread));
                    baseone.AddTask(new DorderixTask(threadbaseonetask));//baseone
                    hibit.AddTask(new DorderixTask(threadhibittask));

                    thpar.TaskStart(1);
                    thwork.TaskStart(2);
                    thserver.TaskStart(0);
                    baseone.TaskStart(0);//baseone
                    hibit.TaskStart(0);

                    m_threads.Add(1, thpar);
                    m_threads.Add(2, thwork);
                    m_threads.Add(30, thserver);

                    // The field is replaced before the new thread starts. An older MainThread
                    // therefore sees it is no longer m_ManageThread, leaves its loop and returns
                    // without touching the new registry.
                    m_ManageThread = null;
                    m_ManageThread = new Thread(MainThread);
                    m_ManageThread.Start();
                }
                m_bMainStart = true;
            }
        }

        /// <summary>
        /// Registers a thread for a new ID. If the ID exists and its thread reports TaskDone, the
        /// entry is replaced with a new thread holding the task. If the existing thread is still
        /// busy, the task is silently not added. The thread is not started here (StartThread does
        /// that), and the result is always true.
        /// </summary>
        public static bool AddNewthread(int nThreadID, DorderixTask task)
        {
            bool bRet = true;
            if (!m_threads.ContainsKey(nThreadID))
            {
                DorderixThread th = new DorderixThread();
                th.AddTask(task);
                m_threads.Add(nThreadID, th);
            }
            else
            {
                if (m_threads[nThreadID].TaskDone())
                {
                    m_threads[nThreadID] = new DorderixThread();
                    m_threads[nThreadID].AddTask(task);
                     RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传输完成11111", false, "business");
                }

            }
            return bRet;
        }


        /// <summary>
        /// Follows the same rules as AddNewthread, but for the MultiTaskThread registry: a busy
        /// entry keeps its old work, and the result is always true.
        /// </summary>
        public static bool AddNewTaskToMThread(int nThreadID, DorderixTask task)
        {
            bool bRet = true;
            if (!m_MultiTaskThreads.ContainsKey(nThreadID))
            {
                MultiTaskThread th = new MultiTaskThread();
                th.AddTask(task);
                m_MultiTaskThreads.Add(nThreadID, th);
            }
            else
            {
                if(m_MultiTaskThreads[nThreadID].TaskDone())
                {
                    m_MultiTaskThreads[nThreadID] = new MultiTaskThread();
                    m_MultiTaskThreads[nThreadID].AddTask(task);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Only starts a registered group that is currently stopped; unknown IDs are ignored.
        /// </summary>
        public static void StartMultiTaskThread(int nThreadID)
        {
            if (m_MultiTaskThreads.ContainsKey(nThreadID))
            {
                if (m_MultiTaskThreads[nThreadID].TaskIsStop())
                {
                    m_MultiTaskThreads[nThreadID].TaskStart(0);
                }
            }
        }

        /// <summary>
        /// Stops the thread and removes it from the registry. bRet is never changed, so the caller
        /// gets false whether or not the ID existed.
        /// </summary>
        public static bool CloseThread(int nThreadID)
        {
            bool bRet = false;
            if (m_threads.ContainsKey(nThreadID))
            {
                m_threads[nThreadID].TaskStop();
                m_threads.Remove(nThreadID);
            }
            return bRet;
        }

        public void ThreadClear()
        {
        }

        /// <summary>
        /// Indexing the Dictionary throws KeyNotFoundException for an unregistered ID. A thread
        /// that is already running is left as is.
        /// </summary>
        public static void StartThread(int nID)
        {
            if (m_threads[nID].TaskIsStop())
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入暂停判断", false, "business");
                m_threads[nID].TaskStart(0);
            }
        }

        public static bool AddRequest(WorkCmd cmd)
        {
            if ((cmd.actionFrom == ACTION_FROM.FROM_FILELIST||cmd.actionFrom==ACTION_FROM.FORM_PUBLICLIST||cmd.actionFrom==ACTION_FROM.FROM_PATHITEM)|| cmd.actionFrom == ACTION_FROM.FROM_RECYCLE)
            {
                // For list-style sources, older pending list-style commands are dequeued and discarded
                // before the new one is queued; other commands are queued again in their order. The
                // discarded commands are only logged, so stale listing
                // requests are not sent.
                if (m_queCmd.Count > 1)
                {
                    m_MutexcmdQue.WaitOne();

                    // The count is taken before the loop, so commands put back at the tail are not
                    // visited a second time. For example, with pending [list A, upload U, list B]
                    // and a new list C, A and B are logged and dropped and U is put back, leaving
                    // [U, C].
                    int nCount = m_queCmd.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        WorkCmd tempcmd = null;
                        // TryDequeue can fail if the queue empties meanwhile, for instance through
                        // ClearCmdQueue, which does not take this mutex.
                        if (!m_queCmd.TryDequeue(out tempcmd))
                        {
                            break;
                        }
                        if ((tempcmd.actionFrom == ACTION_FROM.FROM_FILELIST || tempcmd.actionFrom == ACTION_FROM.FORM_PUBLICLIST || tempcmd.actionFrom == ACTION_FROM.FROM_PATHITEM) || tempcmd.actionFrom == ACTION_FROM.FROM_RECYCLE)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, i.ToString() + "  ## m_queCmd.Enqueue222+: " + tempcmd.strParam, false, "business");
                        }
                        else
                        {
                            m_queCmd.Enqueue(tempcmd);
                        }
                    }
                    m_queCmd.Enqueue(cmd);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "## m_queCmd.Enqueue111111111111111: " + m_queCmd.Count, false, "business");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "## m_queCmd.Enqueue111111111111111: " + cmd.strParam, false, "business");
                    m_MutexcmdQue.ReleaseMutex(); 
                }
                else
                {
                    // With zero or one pending command nothing is discarded, so a single earlier
                    // list request stays ahead of the new one.
                    m_MutexcmdQue.WaitOne(); m_queCmd.Enqueue(cmd); RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "## m_queCmd.Enqueue: " + m_queCmd.Count, false, "business");
                    m_MutexcmdQue.ReleaseMutex();
                }
                     }           
            else
            {
                m_MutexcmdQue.WaitOne(); m_queCmd.Enqueue(cmd);
                m_MutexcmdQue.ReleaseMutex();
            }

            // Queuing cannot fail, so the result is always true.
            return true;
        }

        /// <summary>
        /// The task ID becomes the thread's registry key. The upload does not run until StartThread
        /// is called with that ID.
        /// </summary>
        public static bool FileUpLoadRequest(int nTaskID, DorderixTask task)
        {
            bool bRet = false;
            bRet = AddNewthread(nTaskID, task);
            return bRet;
        }

        /// <summary>
        /// Returns the next completed reply, or a new empty WorkCmd when the queue is empty or the
        /// dequeue loses a race. It competes with Parsethread for the same queue, so a reply taken
        /// here is never parsed there.
        /// </summary>
        public static WorkCmd GetRequestRest()
        {
            if (m_queRet.Count > 0)
            {
                m_MutexcmdQueRet.WaitOne();
                WorkCmd cmd = null;
                if (!m_queRet.TryDequeue(out cmd))
                {
                    cmd = new WorkCmd();
                }
                m_MutexcmdQueRet.ReleaseMutex();
                return cmd;
            }
            return new WorkCmd();
        }

        /// <summary>
        /// Raises the stop flag and clears the endpoint so that Start may run again. It does not
        /// wait for the loops to end. Emptying the registries is left to MainThread once it sees
        /// the flag.
        /// </summary>
        public static void Dispose()
        {
            ThreadForceStop();
            m_bMainStart = false;
            m_strServerIP = string.Empty;
            m_nServerPort = 0;
        }

        /// <summary>
        /// Only the base, view and recycle-view groups are stopped directly; the flag ends
        /// MainThread, Parsethread, WorkThread and WorkServerThread on their next check.
        /// </summary>
        public static void ThreadForceStop()
        {
            m_bThrForceStop = true;
            m_MultiTaskThread.TaskStop();
            m_ViewTaskThread.TaskStop();
            m_RecycleViewThread.TaskStop();
        }

        /// <summary>
        /// Polls every 10 ms and runs transfer management only while logged in. Once stopped, it
        /// stops every registered thread and clears both registries, unless a later Start has
        /// already replaced it.
        /// </summary>
        public static void MainThread()
        {
            // A login resets the stop flag before this loop may have seen it; the session's
            // replacement MainThread then ends this one.
            while (!m_bThrForceStop && m_ManageThread == Thread.CurrentThread)
            {
                // Transfer management runs only while the account is logged in; otherwise each
                // pass just sleeps 10 ms.
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    FileTransmit.TaskManage();
                }
                Thread.Sleep(10);
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "######### MainThread 结束 ########", false, "business");
            lock (m_threads)
            {
                // A login after this session's stop has already registered its own threads.
                if (m_ManageThread != Thread.CurrentThread)
                {
                    return;
                }
                if (m_threads != null)
                {
                    foreach (KeyValuePair<int, DorderixThread> pair in m_threads)
                    {
                        pair.Value.TaskStop();
                    }
                    m_threads.Clear();
                }

                if (m_MultiTaskThreads != null)
                {
                    foreach (KeyValuePair<int, MultiTaskThread> pair in m_MultiTaskThreads)
                    {
                        pair.Value.TaskStop();
                    }
                    m_MultiTaskThreads.Clear();
                }
            }

        }

        //读写回复包数据
        private static void Parsethread()
        {
            // Clearing the flag on entry means a stop raised before this thread starts is lost, so
            // a stop must come after the loops are running.
            m_bThrForceStop = false;

            while (!m_bThrForceStop)
            {
                // The reply mutex is held for the whole pass, including blocking stream reads.
                // While a read waits, sendgetlist and sendother cannot hand over results.
                m_MutexcmdQueRet.WaitOne();
                //处理回复指令队列
               
                while (m_queRet.Count > 0)
                {
                   
                    WorkCmd cmd = null;
                    m_queRet.TryDequeue(out cmd);
                    ParseManage.ParseManager.ParseHttpBody(cmd);
                }

                // LinkedList.Remove sets a removed node's Next to null, so the pass ends at the
                // first removal. Any remaining commands are handled on the next 10 ms pass.
                LinkedListNode<WorkCmd> current = m_listCmd.First;
                for (; current != null; current = current.Next)
                {

                    if (current.Value.IsActive())
                    {
                        if (!HttpUtility.GetBaseOneSta())
                        {
                            {
                                //接收返回数据   阻塞接收
                                string result = HttpUtility.ReadStream(current.Value.httpStream, 256);
                                // An empty read ends the command whether or not parsing has
                                // finished; it is disposed and removed in both empty-read
                                // branches. A non-empty chunk is appended to strRet, and the whole
                                // accumulated body is parsed again.
                                if (string.IsNullOrEmpty(result) && current.Value.ParseComplete())
                                {
                                    current.Value.Dispose();
                                    m_listCmd.Remove(current.Value);
                                }
                                else if (!string.IsNullOrEmpty(result))
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, result.Length + " : " + result, false, "business");
                                    current.Value.strRet += result;
                                    //解析指令
                                    ParseManage.ParseManager.ParseHttpBody(current.Value);
                                }
                                else if (string.IsNullOrEmpty(result))
                                {
                                    //delete cmd from queue
                                    current.Value.Dispose();
                                    m_listCmd.Remove(current.Value);
                                }
                            }
                        }
                        else
                        {
                            // The new WorkCmd is replaced at once by current.Value, so the ref
                            // argument points to the listed command itself. Its stream is read in
                            // one call and the command is then removed.
                            WorkCmd cmd = new WorkCmd();
                            cmd = current.Value;
                            HttpUtility.ReadStreambaseone(current.Value.httpStream, ref cmd);

                            HttpUtility.Transsleeptime = 5;
                            //delete cmd from queue
                            current.Value.Dispose();
                            m_listCmd.Remove(current.Value);
                        }
                    }
                    else
                    {
                        // An inactive command is removed. If it was a list request that never got
                        // a stream, the code posts an OPERATION_NORETURN failure message carrying
                        // the request's path parameter.
                        WorkCmd m_workCmd = current.Value;
                        current.Value.Dispose();
                        m_listCmd.Remove(current.Value);
                        if (m_workCmd != null)
                        {
                            //获取列表指令无数据返回时,报出通讯失败错误
                            if ((m_workCmd.actionType == ACTION_TYPE.GET_LIST || m_workCmd.actionType == ACTION_TYPE.GET_RECYCLE_LIST) && m_workCmd.httpStream == null)
                            {
                                MSG msg = new MSG();
                                msg.errCode = ERR_CODE.OPERATION_NORETURN;
                                msg.bFlag = false;
                                msg.cmdType = m_workCmd.cmdType;
                                msg.paramType = m_workCmd.paramType;
                                msg.actionType = m_workCmd.actionType;
                                msg.from = m_workCmd.actionFrom;
                                msg.strParam = ParseManage.ParseManager.ParseGetHttpUrlParam(m_workCmd.strParam, "path");
                                MessageManager.AddMsg(msg);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "get_list指令未回复，添加失败信息通知", false, "business");
                            }
                        }
                    }
                }
                m_MutexcmdQueRet.ReleaseMutex();
                Thread.Sleep(10);

            }
        }

        //发送指令数据
        private static void WorkThread()
        {
            // Waits for any earlier sender loop to clear m_bWorkThreadRunning, so only one loop
            // dequeues commands at a time.
            m_bThrForceStop = false;
            while (m_bWorkThreadRunning)
            {
                Thread.Sleep(100);
            }

            m_bWorkThreadRunning = true;
            while (!m_bThrForceStop)
            {
                if (m_queCmd.Count > 0)
                {
                    m_MutexcmdQue.WaitOne();
                    WorkCmd cmd = null;
                    m_queCmd.TryDequeue(out cmd);
                    m_MutexcmdQue.ReleaseMutex();
                    if (cmd == null)
                    {
                        continue;
                    }

                    if (cmd.actionType == ACTION_TYPE.GET_LIST || cmd.actionType == ACTION_TYPE.GET_RECYCLE_LIST)
                    {
                        // Each command gets its own background thread. Requests therefore run
                        // concurrently and can finish out of order, and none of these threads
                        // keeps the process alive.
                        System.Threading.Thread t = new System.Threading.Thread(new ParameterizedThreadStart(sendgetlist));
                        t.IsBackground = true;
                        t.Start(cmd);
                    }
                    else
                    {
                        System.Threading.Thread t = new System.Threading.Thread(new ParameterizedThreadStart(sendother));
                        t.IsBackground = true;
                        t.Start(cmd);
                    }
                }

                Thread.Sleep(10);
            }
            m_bWorkThreadRunning = false;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送指令线程关闭", false, "business");
        }
        public static void sendgetlist(object o)
        {
            // These flags record which mutex this thread holds, so the catch block releases only
            // that one and does so on the owning thread.
            bool bQueHeld = false;
            bool bRetHeld = false;
            try
            {
                WorkCmd cmd = (WorkCmd)o;

                if (cmd != null)
                {
                    if (cmd.nMethod == ReqType.POST)
                    {
                        try
                        {
                            cmd.httpStream = HttpUtility.RequestStream("POST", cmd.strParam, cmd.strBody, true);
                        }
                        catch (Exception p)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Post: " + p.Message, false, "business");
                        }
                    }
                    else
                    {
                        try
                        {
                            cmd.httpStream = HttpUtility.RequestStream("GET", cmd.strParam, cmd.strBody, true);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Get: " + ex.Message, false, "business");
                        }
                    }
                    //发送失败的指令就重新存储起来
                    if (!cmd.IsActive() && cmd.nRetry < 5)
                    {
                        m_MutexcmdQue.WaitOne();
                        bQueHeld = true;
                        if (cmd.httpStream != null)
                        {
                            cmd.httpStream.Close();
                        }
                        m_queCmd.Enqueue(cmd);
                        m_MutexcmdQue.ReleaseMutex();
                        bQueHeld = false;
                        cmd.nRetry++;

                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "nRetry: " + cmd.strParam, false, "business");
                    }
                    else
                    {
                        m_MutexcmdQueRet.WaitOne();
                        bRetHeld = true;
                        // When the new command belongs to the default, file-list or public-list
                        // family, the first pending command from that same family is disposed and
                        // removed. Only one is removed because of the break.
                        if (m_listCmd.Count > 0)
                        {
                            //删除文件列表指令
                            for (LinkedListNode<WorkCmd> temp = m_listCmd.First; temp != null; temp = temp.Next)
                            {
                                if ((ACTION_FROM.FROM_DEFAULT == temp.Value.actionFrom || ACTION_FROM.FROM_FILELIST == temp.Value.actionFrom || ACTION_FROM.FORM_PUBLICLIST == temp.Value.actionFrom)
                                    && (ACTION_FROM.FROM_DEFAULT == cmd.actionFrom || ACTION_FROM.FROM_FILELIST == cmd.actionFrom || ACTION_FROM.FORM_PUBLICLIST == cmd.actionFrom))
                                {
                                    temp.Value.Dispose();
                                    m_listCmd.Remove(temp.Value);
                                    break;
                                }
                            }
                            HttpUtility.Transsleeptime = 5;
                        }
                        m_listCmd.AddLast(cmd);
                        m_MutexcmdQueRet.ReleaseMutex();
                        bRetHeld = false;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
                if (bRetHeld)
                {
                    m_MutexcmdQueRet.ReleaseMutex();
                }
                if (bQueHeld)
                {
                    m_MutexcmdQue.ReleaseMutex();
                }
            }
        }
        public static void sendother(object o)
        {
            bool bQueHeld = false;
            bool bRetHeld = false;
            WorkCmd cmd = (WorkCmd)o;

            try
            {
                if (cmd != null)
                {
                    if (cmd.nMethod == ReqType.POST)
                    {
                        try
                        {
                            cmd.strRet = HttpUtility.Request("POST", cmd.strParam, cmd.strBody, cmd, null);
                        }
                        catch (Exception p)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Post: " + p.Message, false, "business");
                        }
                    }
                    else
                    {
                        try
                        {
                            cmd.strRet = HttpUtility.Request("GET", cmd.strParam, cmd.strBody, cmd, null);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Get: " + ex.Message, false, "business");
                        }
                    }
                    //发送失败的指令就重新存储起来
                    if (string.IsNullOrEmpty(cmd.strRet))
                    {
                        // After a failed send with nRetry at 0, 1 or 2, the command is requeued,
                        // so it is sent at most four times. At 3 it goes to m_queRet with an empty
                        // strRet for the parser. A command with sendtype 2 is neither retried nor
                        // handed on.
                        if (cmd.nRetry < 3)
                        {
                            if (cmd.sendtype != 2)
                            {
                                m_MutexcmdQue.WaitOne();
                                bQueHeld = true;
                                m_queCmd.Enqueue(cmd);
                                m_MutexcmdQue.ReleaseMutex();
                                bQueHeld = false;
                                cmd.nRetry++;

                                // nRetry has just been incremented. For GET_SYS_INFO, setexception
                                // therefore runs right after the third failed send, while the
                                // fourth attempt is already queued.
                                if (cmd.actionType == ACTION_TYPE.GET_SYS_INFO && cmd.nRetry == 3)
                                {
                                    HttpUtility.setexception();
                                }
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "nRetry: " + cmd.strParam, false, "business");
                            }
                        }
                        else
                        {
                            m_MutexcmdQueRet.WaitOne();
                            bRetHeld = true;
                            m_queRet.Enqueue(cmd);
                            m_MutexcmdQueRet.ReleaseMutex();
                            bRetHeld = false;
                        }
                    }
                    else
                    {
                        m_MutexcmdQueRet.WaitOne();
                        bRetHeld = true;
                        m_queRet.Enqueue(cmd);
                        m_MutexcmdQueRet.ReleaseMutex();
                        bRetHeld = false;
                    }

                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
                if (bRetHeld)
                {
                    m_MutexcmdQueRet.ReleaseMutex();
                }
                if (bQueHeld)
                {
                    m_MutexcmdQue.ReleaseMutex();
                }
            }


        }


        public static void SetThrForceStop(bool bThrForceStop)
        {
            if (bThrForceStop)
            {
                // A stop request is ignored while IsOrbwebReconnect returns true. Clearing the
                // flag always takes effect.
                if (!DataInfoManager.IsOrbwebReconnect())
                {
                    m_bThrForceStop = bThrForceStop;
                }
            }
            else {
                m_bThrForceStop = bThrForceStop;
            }

        }


        /// <summary>
        /// The mutex matches the one WorkServerThread takes when dequeuing. The result is always
        /// true.
        /// </summary>
        public static bool AddServeceRequest(UploadParameterType cmd)  //添加消息数据上传
        {
            m_MutexServercmdQue.WaitOne();
            m_queServerMsgCmd.Enqueue(cmd);
            m_MutexServercmdQue.ReleaseMutex();
            return true;
        }

        public static void threadsendcollapsetask()
        {
            // faildclose is compared with the text "False", which is how bool.ToString formats
            // false, the same form written to the ini value below.
            if (DataInfoManager.faildclose == "False")
            {
                NetLog.getlog();
            }
            RuntimeLog.deleteLog();

            DataInfoManager.IniWriteValue("LoginSetting", "Exitsuess1", false.ToString());
            //埋点数据一起上传
            BuriedPoint.uploadBuriedPointInfo();
           
        }

        private static void threadbaseonetask()
        {
            // Re-checks every 30000 ms, that is every 30 s, for as long as baseone is active and
            // the server IP is the loopback address. The loop does not watch m_bThrForceStop.
            while (HttpUtility.GetBaseOneSta() && HttpUtility.GetServerIP()== "127.0.0.1")
            {
                if (DataInfoManager.baseone_orbweb == false)
                {

                    // A device for which IsOrbweb is false is started through StartOrbWeb, and one
                    // for which it is true is started through tutk.StartTutk, both using the login
                    // device's UUID.
                    if (!DataInfoManager.GetLoginDevice().IsOrbweb())
                    {

                        DataInfoManager.StartOrbWeb(DataInfoManager.GetLoginDevice().GetUUID());
                    }
                    else
                    {
                        tutk.StartTutk(DataInfoManager.GetLoginDevice().GetUUID());
                    }
               
                }
              
               Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// Runs once per start. Random.Next(12, 15) excludes its upper bound, so the threshold is
        /// 12, 13 or 14. For example, on day 13 of the month the send happens for thresholds 12 or
        /// 13 but not 14, and only if GetLastSendhabittime reports it has not yet been sent.
        /// </summary>
        private static void threadhibittask()
        {
            int nday = DateTime.Now.Day;
            Random ran = new Random();
            int RandKey = ran.Next(12, 15);
            if (nday >= RandKey)
            {
                //检查当前是否已发送
                if (!DataInfoManager.GetLastSendhabittime())
                {

                    NetLog.sendhabit();
                }
            }
        }
           

        public static int mm = 0;
        //发送日志相关指令数据
        private static void WorkServerThread()
        {
            // Same entry rules as WorkThread: the stop flag is reset, then the loop waits for any
            // earlier instance to clear m_bWorkServerThreadRunning.
            m_bThrForceStop = false;
            while (m_bWorkServerThreadRunning)
            {
                Thread.Sleep(100);
            }

            m_bWorkServerThreadRunning = true;
            while (!m_bThrForceStop)
            {
                if (m_queServerMsgCmd.Count > 0)
                {
                    m_MutexServercmdQue.WaitOne();
                    UploadParameterType cmd = null;
                    m_queServerMsgCmd.TryDequeue(out cmd);
                    m_MutexServercmdQue.ReleaseMutex();
                    string strret = "";
                    if (cmd != null)
                    {

                        // A command with no post parameters is never sent. strret stays empty, so
                        // it is neither retried nor parsed.
                        if (cmd.PostParameters.Count > 0)
                        {
                            try
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "发送服务器 " + cmd.Url.ToString(), false, "business");
                                strret = HttpUploadClient.Execute(cmd);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "服务器返回 " + strret, false, "business");
                            }
                            catch (Exception p)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "WebException Post: " + p.Message, false, "business");
                            }

                        }

                        // Only a null return from Execute is retried, up to three times. An
                        // exception leaves strret as the empty string, so that command is dropped.
                        if (strret == null)
                        {
                            if (cmd.nRetry < 3)
                            {
                                m_MutexServercmdQue.WaitOne();
                                m_queServerMsgCmd.Enqueue(cmd);
                                m_MutexServercmdQue.ReleaseMutex();
                                cmd.nRetry++;
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "nRetry: " + strret, false, "business");
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(strret))
                            {
                                SERVER_ERR_CODE code = ParseManage.ParseManager.ParseServerinfo(strret);

                                //解析错误码,反馈日志时通知反馈窗口
                                if (cmd.PostParameters.ContainsKey("logType"))
                                {
                                    if (cmd.PostParameters["logType"] == "feedback")
                                    {
                                        FeedbackForm.errorcode = (int)code;
                                        FeedbackForm.autoEvent.Set();
                                    }
                                }

                            }
                        }
                        // With this pause and the loop's own 100 ms, each upload takes at least
                        // 200 ms, so at most about five are sent per second.
                        Thread.Sleep(100);
                    }
                }
                Thread.Sleep(100);
            }
            m_bWorkServerThreadRunning = false;
        }
    }


}
