/*
 * Abstract base for local and remote file items. It holds the full path, the size, the creation,
 * modification and delete times, a folder flag and a local flag that subclasses set. It also holds
 * recycle-bin, search and thumbnail fields with plain accessors. The setters for path, times and
 * size are protected, so only subclasses fill them in, while any caller may set the folder flag.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.SQLite;
namespace SoldeMex
{
    public abstract class baseFile
    {
        /// <summary>
        /// -1 marks a size that was never set.
        /// </summary>
        private long m_nFileSize = -1;
        private string m_strFullPath;
        private long m_nCreateTime;
        private long m_nModifyTime;
        private bool m_bIsDirectory;    // 是否为文件夹
        /// <summary>
        /// Two delete times are kept separately. This one is set by subclasses through
        /// SetFileDelTime and read by DeleteTime, while m_nDelTime is set and read through the
        /// public SetDelTime and GetDelTime.
        /// </summary>
        private long m_nDeletetime;
        private string anotherName;

        private string diskname;
        private int m_Isserch = 0;
        private string m_nSourecepath = null;/*在回收站界面要记录文件源路径*/
        private string m_nRecyclepath = null;
        private long m_nDelTime = 0; /*记录删除时间*/
        private bool Highthunmbiledown = false;//记录是否为高清下载

        protected bool m_bLocal;        // 是否为本地文件


        public baseFile()
        {
        }
        protected void SetAnotherNam(string name)
        {
            anotherName = name;
        }

        protected void SetFilePath(string strFilePath)
        {
            m_strFullPath = strFilePath;
        }
        protected void SetFileCTime(long nCreateTime)
        {
            m_nCreateTime = nCreateTime;
        }
        protected void SetFileMTime(long nModifyTime)
        {
            m_nModifyTime = nModifyTime;
        }
        protected void SetFileDelTime(long ndelTime)
        {
            m_nDeletetime = ndelTime;
        }
        protected void SetFileSize(long nSize)
        {
            m_nFileSize = nSize;
        }
        public void SetDirectory(bool bDirectory)
        {
            m_bIsDirectory = bDirectory;
        }

        public string FileFullPath()
        {
            return m_strFullPath;
        }

        public virtual string GetAnoName()
        {
            string anoName = null;
            try
            {
                // The full path is split on the percent-encoded slash %2f, ignoring case, and the
                // third segment names the disk: for a%2fb%2fc%2fd that is c. With fewer segments,
                // or if the disk lookup throws, the exception is swallowed and null is returned.
                string[] tmp = System.Text.RegularExpressions.Regex.Split(m_strFullPath, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                diskInfo disk = DataInfoManager.GetDiskBydiskstring(tmp[2]);
                anoName = DataInfoManager.GetDiskname(disk.strDiskPath, disk.strDiskName, disk.disk_nickname, disk.strDiskType, 0);               
            }
            catch (Exception)
            {  
            }
            return anoName;
        }

        public virtual string FileName()
        {
            string strName = null;
            try
            {
                // Takes the part after the last backslash or slash in the full path. A failure is
                // logged, and null is returned.
                strName = System.IO.Path.GetFileName(m_strFullPath);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
            return strName;
        }

        public bool IsDirectory()
        {
            return m_bIsDirectory;
        }
        public bool IsLocalFile()
        {
            return m_bLocal;
        }

        public long CreateTime()
        {
            return m_nCreateTime;
        }
        public long ModifyTime()
        {
            return m_nModifyTime;
        }
        public long DeleteTime()
        {
            return m_nDeletetime;
        }
        public long Size()
        {
            return m_nFileSize;
        }
        /// <summary>
        /// Does nothing here; subclasses may override it to release resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public void SetSearch(int sta)
        {
            m_Isserch = sta;
        }
        public int GetSearch()
        {
            return m_Isserch;
        }
        public void SetSourceFile(string soucefile)
        {
            m_nSourecepath = soucefile;
        }

        public void SetRecyleFile(string recyclefile)
        {
            m_nRecyclepath = recyclefile;
        }
        public void SetDelTime(long deltime)
        {
            m_nDelTime = deltime;
        }
        public string GetSourceFile()
        {
            return m_nSourecepath;
        }
        public string GetRecyleFile()
        {
            return m_nRecyclepath;
        }
        public long GetDelTime()
        {
            return m_nDelTime;
        }

        public bool getthumbdown()
        {
            return Highthunmbiledown;
        }
        public void setthumbdown(bool sta)
        {
            Highthunmbiledown = sta;
        }

    }
}
