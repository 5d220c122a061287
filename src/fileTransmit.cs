/*
 * Holds the state of one transfer task: its id, status, source, destination, transferred length,
 * speed and two flags. It also formats the speed and the length for display, using units that step
 * by 1024.
 */
using System;


namespace SoldeMex
{
    public class fileTransmit
    {
        private int m_nTaskID;
        private FileStatus m_fileStatus;
        protected string m_strFrom;
        protected string m_strTo;
        private long m_nTransmitSize;
        private bool m_bRecord;
        private long m_nSpeed;
        private bool m_bCheck;

        /// <summary>
        /// The defaults mark an unstarted task: id -1, status TRANS_INVAILD and length -1. The
        /// check flag keeps its default of false.
        /// </summary>
        public fileTransmit()
        {
            m_nTaskID = -1;
            m_fileStatus = FileStatus.TRANS_INVAILD;
            m_strFrom = null;
            m_strTo = null;
            m_nTransmitSize = -1;
            m_bRecord = false;
            m_nSpeed = 0;
        }
        /// <summary>
        /// Returns true only when a destination is set, the task id is positive and a length has
        /// been set, so a new instance returns false.
        /// </summary>
        public bool CheckInvaild()
        {
            bool bRet = false;
            if (!String.IsNullOrEmpty(GetFileTo()) && GetTaskID() > 0 && m_nTransmitSize != -1)
            {
                bRet = true;
            }
            return bRet;
        }
        public void SetTaskID(int nTaskID)
        {
            m_nTaskID = nTaskID;
        }

        public void SetStatus(FileStatus sta)
        {
            m_fileStatus = sta;
        }

        public void SetBeRecord(bool bRecord)
        {
            m_bRecord = bRecord;
        }

        public void SetFrom(string strFromPath)
        {
            m_strFrom = strFromPath;
        }
        public void SetTo(string strToPath)
        {
            m_strTo = strToPath;
        }
        public void SetTransmitLength(long nTransLen)
        {
            m_nTransmitSize = nTransLen;
        }
        public void SetSpeed(long nSpeed)
        {
            m_nSpeed = nSpeed;
        }
        public void SetCheckState(bool bCheck)
        {
            m_bCheck = bCheck;
        }
        public int GetTaskID()
        {
            return m_nTaskID;
        }

        public FileStatus GetStatus()
        {
            return m_fileStatus;
        }

        public string GetFileFrom()
        {
            return m_strFrom;
        }

        public string GetFileTo()
        {
            return m_strTo;
        }

        public bool IsRecord()
        {
            return m_bRecord;
        }

        public long Speed()
        {
            return m_nSpeed;
        }

        public bool CheckState()
        {
            return m_bCheck;
        }
     
        /// <summary>
        /// Units step at 1024. For example, 1536 bytes per second gives 1.5 with the ###.## pattern
        /// and is shown as 1.5KB/s, while 2048 is shown as 2KB/s because the pattern drops trailing
        /// zero decimals. Values below 1024, including 0 and negatives, are shown as whole bytes.
        /// </summary>
        public string SpeedFormat()
        {
            string strSpeed = "";
            if (m_nSpeed < 1024)
            {
                strSpeed = m_nSpeed + "B/s";
            }
            else if (m_nSpeed < 1048576)
            {
                strSpeed = string.Format("{0:###.##}", m_nSpeed / 1024.0f) + "KB/s";
            }
            else if (m_nSpeed < 1073741824)
            {
                strSpeed = string.Format("{0:###.##}", m_nSpeed / 1024.0f / 1024.0f) + "MB/s";
            }
            else
            {
                // The gigabyte pattern has two integer placeholders, but larger values still print
                // all their integer digits.
                strSpeed = string.Format("{0:##.##}", m_nSpeed / 1024.0f / 1024.0f / 1024.0f) + "GB/s";
            }

            return strSpeed;
        }
        public long GetTransmitSize()
        {
            return m_nTransmitSize;
        }
        /// <summary>
        /// Uses the same scale as SpeedFormat without the per-second suffix. An unset length of -1
        /// is shown as -1B.
        /// </summary>
        public string GetTransmitSizeFormat()
        {
            string strSpeed = "";
            if (m_nTransmitSize < 1024)
            {
                strSpeed = m_nTransmitSize + "B";
            }
            else if (m_nTransmitSize < 1048576)
            {
                strSpeed = string.Format("{0:###.##}", m_nTransmitSize / 1024.0f) + "KB";
            }
            else if (m_nTransmitSize < 1073741824)
            {
                strSpeed = string.Format("{0:###.##}", m_nTransmitSize / 1024.0f / 1024.0f) + "MB";
            }
            else
            {
                strSpeed = string.Format("{0:###.##}", m_nTransmitSize / 1024.0f / 1024.0f / 1024.0f) + "GB";
            }
            return strSpeed;
        }
    }
}
