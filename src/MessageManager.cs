/*
 * Keeps one process-wide, thread-safe FIFO queue of MSG records: producers post with AddMsg and
 * consumers poll with DeQueueMsg, which never returns null but a placeholder when the queue is
 * empty.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SoldeMex
{
    public class MSG
    {
        public CmdType cmdType;
        public PARAM_TYPE paramType;
        public ACTION_TYPE actionType;
        public ERR_CODE errCode;
        public ACTION_FROM from;
        public string strParam;
        public bool bFlag;
    }
    class MessageManager
    {
        /// <summary>
        /// Static, so every caller in the process shares this one queue.
        /// </summary>
        static ConcurrentQueue<MSG> m_queMsg = new ConcurrentQueue<MSG>();

        public static void AddMsg(MSG msg)
        {
            try
            {
                m_queMsg.Enqueue(msg);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }

        public static MSG DeQueueMsg()
        {
            MSG msg = new MSG();

            // Placeholder values returned when nothing is dequeued; a cmdType of INVALID_CMD marks
            // an empty poll.
            msg.cmdType = CmdType.INVALID_CMD;
            msg.actionType = ACTION_TYPE.INVALID_ACTION;
            msg.paramType = PARAM_TYPE.INVALID_PARAM;
            msg.errCode = ERR_CODE.OPERATION_FAILED;
            msg.from = ACTION_FROM.FROM_DEFAULT;

            if (m_queMsg.Count > 0)
            {
                try
                {
                    MSG queued;
                    // Another consumer may empty the queue after the Count check, so a failed
                    // TryDequeue keeps the placeholder.
                    if (m_queMsg.TryDequeue(out queued))
                        msg = queued;
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
                }
            }

            return msg;
        }

        public static int GetMsgCount()
        {
            return m_queMsg.Count;
        }
    }
}
