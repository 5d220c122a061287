using System;
using System.IO;
using System.Threading;
using System.Net;
using WebRequestAPP;
using System.Runtime.InteropServices;

namespace SoldeMex
{
    abstract class FileTask
    {
        public enum TaskStatus
        {
            TASK_INIT,
            TASK_ACTIVE,
            TASK_RUNNING,
            TASK_PAUSE,
            TASK_BREAK,
            TASK_DONE
        }

        protected int m_nTaskID;
        protected int m_nProgress;
        protected long m_nTotalSize;
		protected int m_nSpeed;
        protected int m_nAverageSpeed;
        protected TaskStatus m_taskStatus;
        protected string m_strPath;

        protected string m_strPathDest;
        /// <summary>
        /// This is the chunk size per transfer step. SpeedLimitDelay keeps it between 1 KB and 1
        /// MB.
        /// </summary>
        protected int m_nTmpFileSize = 1024 * 1024;
        protected long m_nTransmitLen = 0;
        /// <summary>
        /// Zero means no speed limit.
        /// </summary>
        protected int m_nLimitSpeed = 0;
        protected int m_nSleepCount = 0;

        protected FileStream m_fileStream;
        protected Stream m_HttpStream;
        protected Stream m_HttpStream1;

        protected HttpWebRequest m_WebRequest;
        protected HttpWebRequest m_WebRequest1;

        protected byte[] m_fileBuffer;

        protected string m_strTimeStamp;
        protected bool m_bRecord = false;

        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        protected int m_nDownloadException = 0;
        public static int m_nStreamException = 0;

        public virtual bool InitFile(int nTaskID, baseFile file)
        {
            bool res = false;
            string ip;
            ip = HttpUtility.GetServerIP();
            if (ip == "127.0.0.1")
            {
            }
            return res;
        }

        public void Dispose()
        {
            // Only the local file stream is closed here; the HTTP streams and requests are left
            // open.
            if (m_fileStream != null)
            {
                try
                {
                    m_fileStream.Close();
                }
                catch (Exception e)
                {

                }
            }
        }
        public void Stop()
        {
            // Stop only sets a status flag, so a transfer loop that checks TASK_BREAK is what
            // actually ends the work.
            m_taskStatus = TaskStatus.TASK_BREAK;
        }

        public int GetTaskID()
        {
            return m_nTaskID;
        }

        public bool BeRecord()
        {
            return m_bRecord;
        }
        public string GetTimeStamp()
        {
            return m_strTimeStamp;
        }
        public string GetFileSrcPath()
        {
            return m_strPath;
        }

        public string GetFileDestPath()
        {
            return m_strPathDest;
        }
        public long GetFileTotalSize()
        {
            return m_nTotalSize;
        }
        public string GetDestPath()
        {
            return m_strPathDest;
        }
        public TaskStatus GetTaskStatus()
        {
            return m_taskStatus;
        }
        public void SetTaskStatus(TaskStatus sta)
        {
            m_taskStatus = sta;
        }
       
        public bool IsTaskCompleted()
        {
            return m_taskStatus == TaskStatus.TASK_DONE;
        }

        public bool IsTaskpause()
        {
            return m_taskStatus == TaskStatus.TASK_PAUSE;
        }
        /// <summary>
        /// 设置传输速度，如果当前传输速度比设定流速快就让它延迟下一次传输过程来实现限速，反之减少延迟时间
        /// </summary>
        public void SpeedLimitDelay()
        {
            // Throttling applies only when a limit is set; a speed exactly equal to the limit
            // matches no branch, so the chunk size and pause count stay as they are.
            if (m_nLimitSpeed != 0 && m_nSpeed > m_nLimitSpeed)
            {
                // The chunk shrinks only when the speed is over the limit by more than 1 MB/s, by
                // 10 KB per call. For example, a 1 MB chunk reaches the 1 KB floor after about 102
                // such calls.
                if (m_nSpeed - m_nLimitSpeed > 1024 * 1024)
                {
                    m_nTmpFileSize -= 10 * 1024;
                    if (m_nTmpFileSize < 1024)
                    {
                        m_nTmpFileSize = 1024;
                    }
                }
                // The pause grows by 10 ms per call that is over the limit and is capped at 300
                // steps, so a single delay never exceeds 3 seconds.
                ++m_nSleepCount;
                if (m_nSleepCount > 300)
                {
                    m_nSleepCount = 300;
                }
                System.Threading.Thread.Sleep(10 * m_nSleepCount);
            }
            else if (m_nLimitSpeed != 0 && m_nSpeed < m_nLimitSpeed)
            {
                // The chunk grows again only when the speed is under the limit by more than 1
                // MB/s, and it never exceeds the 1 MB starting size.
                if (m_nLimitSpeed - m_nSpeed > 1024 * 1024)
                {
                    m_nTmpFileSize += 10 * 1024;
                    if (m_nTmpFileSize > 1024 * 1024)
                    {
                        m_nTmpFileSize = 1024 * 1024;
                    }
                }
                // Each call that is under the limit shortens the pause by 10 ms, down to zero, so
                // the delay eases off gradually rather than dropping at once.
                --m_nSleepCount;
                if (m_nSleepCount < 0)
                {
                    m_nSleepCount = 0;
                }
                System.Threading.Thread.Sleep(10 * m_nSleepCount);
            }
            else if (m_nLimitSpeed == 0)
            {
                // With no limit set, throttling resets to full 1 MB chunks and no pause.
                m_nSleepCount = 0;
                m_nTmpFileSize = 1024 * 1024;
            }
        }

        public void SetSpeedLimitValue(int nLimit)
        {
            // The limit takes effect on the next SpeedLimitDelay call; zero turns throttling off
            // and resets the chunk size.
            m_nLimitSpeed = nLimit;
        }
        public virtual void FileTaskStart()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "ccccccccccc激活任务1", false, "business");
            // The status becomes TASK_ACTIVE only after the run is queued. TASK_RUNNING is never
            // set in this class.
            m_strTimeStamp = RequestManager.FileUpLoad(m_nTaskID, this.FileTaskRun);
            m_taskStatus = TaskStatus.TASK_ACTIVE;
        }

        public virtual void FileTaskRun()
        {
        }

        public int GetCurrentProgress()
        {
            return m_nProgress;
        }

        public long GetCurrentSpeed()
        {
            return m_nSpeed;
        }

        //获取当前平均传输速度
        public long GetAverageSpeed()
        {
            return m_nAverageSpeed;
        }

        public string GetCurrentSpeedString()
        {
            string speed = "";
            if (m_nSpeed < 1024)
            {
                speed = "" + m_nSpeed + "B/s";
            }
            else if (m_nSpeed < 1024 * 1024)
            {
                // The ###.## format drops trailing zeros, so 1536 B/s shows as "1.5KB/s" and
                // exactly 1024 B/s shows as "1KB/s".
                speed = string.Format("{0:###.##}", m_nSpeed / 1024.0f) + "KB/s";
            }
            else
            {
                speed = string.Format("{0:###.##}", m_nSpeed / 1024.0f / 1024.0f) + "MB/s";
            }

            return speed;
        }

        //获取当前任务已经传输的长度
        public long GetTransmitLength()
        {
            long length = 0;

            length = m_nTransmitLen;

            return length;
        }

    }
}
