using System;
using System.Linq;

namespace SoldeMex
{
    /*************************远端文件类*****************************/
    /***************************************************************/
    public class RemoteFile : baseFile
    {
        /// <summary>
        /// Builds a remote entry from its path alone. Size and times are not loaded, so HasLoadInfo
        /// reports false until another constructor supplies them.
        /// </summary>
        public RemoteFile(string strServerPath)
        {
            // Every backslash is stored as "%2f", so "a\b.txt" becomes "a%2fb.txt". FileName turns
            // "%2f" back into a separator.
            if (strServerPath.Contains(@"\"))
            {
                strServerPath = strServerPath.Replace(@"\", "%2f");
            }
            SetFilePath(strServerPath);
            m_bLocal = false;
            m_bLoadInfo = false;
        }

        /// <summary>
        /// Supplies all metadata and marks the info as loaded. The directory flag is forced to
        /// false here, so RemoteDirectory has to set it again after this runs.
        /// </summary>
        public RemoteFile(string strServerPath, long nCTime, long nMTime, long nSize)
        {
            if (strServerPath.Contains(@"\"))
            {
                strServerPath = strServerPath.Replace(@"\", "%2f");
            }
            SetFilePath(strServerPath);
            SetFileCTime(nCTime);
            SetFileMTime(nMTime);
            SetFileSize(nSize);
            SetDirectory(false);
            m_bLoadInfo = true;

        }
        /// <summary>
        /// Recycle-bin entry. The source path serves as both the file path and the source file.
        /// Both paths get the same backslash-to-"%2f" encoding.
        /// </summary>
        public RemoteFile(string strsourcerPath, string recyclepath, long nDelTime, long nSize, bool ISDir, long mTime)
        {
            if (strsourcerPath.Contains(@"\"))
            {
                strsourcerPath = strsourcerPath.Replace(@"\", "%2f");
            }
            if (recyclepath.Contains(@"\"))
            {
                recyclepath = recyclepath.Replace(@"\", "%2f");
            }
            SetSourceFile(strsourcerPath);
            SetFilePath(strsourcerPath);
            SetRecyleFile(recyclepath);
            SetDelTime(nDelTime);
            SetFileSize(nSize);
            SetDirectory(ISDir);
            SetFileMTime(mTime);
            m_bLoadInfo = true;

        }
        public bool HasLoadInfo()
        {
            return m_bLoadInfo;
        }
        /// <summary>
        /// Decodes "%2f" to "\" so Path.GetFileName can split on it. For example, "a%2fb.txt" gives
        /// "b.txt".
        /// </summary>
        public override string FileName()
        {
            string strName = null;
            try
            {
                strName = System.IO.Path.GetFileName(FileFullPath().Replace("%2f", "\\"));
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + err.Message, false, "business");
            }
            // Falls back to the whole decoded path when GetFileName threw on invalid characters or
            // returned empty. For example, "dir%2f" decodes to "dir\", whose file name is "".
            if (string.IsNullOrEmpty(strName))
            {
                strName = FileFullPath().Replace("%2f", "\\");
            }
            return strName;
        }
        private bool m_bDoubleBkStatus;
        private bool m_bWriteable;
        private bool m_bLoadInfo;
    }
    /*************************远端目录类*****************************/
    /***************************************************************/
    public class RemoteDirectory : RemoteFile
    {
        /// <summary>
        /// The directory flag must be set after the base constructor, because the metadata overload
        /// of that constructor resets it to false.
        /// </summary>
        public RemoteDirectory(string strDirPath)
            : base(strDirPath)
        {
            SetDirectory(true);
        }

        /// <summary>
        /// A size of 0 is the default when the caller has no directory total.
        /// </summary>
        public RemoteDirectory(string strDirPath, long nCTime, long nMTime, long nSize = 0)
            : base(strDirPath, nCTime, nMTime, nSize)
        {
            SetDirectory(true);
        }
        public RemoteDirectory(string strsourcerPath, string recyclepath, long nDelTime, long nSize, bool ISDir, long mTime)
            : base(strsourcerPath, recyclepath, nDelTime, nSize, ISDir, mTime)
        {
            SetSourceFile(strsourcerPath);
            SetFilePath(strsourcerPath);
            SetRecyleFile(recyclepath);
            SetDelTime(nDelTime);
            SetFileSize(nSize);
            SetDirectory(ISDir);
            SetFileMTime(mTime);
        }
    };

    /*************************本地目录类*****************************/
    /***************************************************************/
    public class LocalDirectory : baseFile
    {
        /// <summary>
        /// Nothing is set when the directory does not exist. Path, times and the directory flag
        /// then keep the base defaults.
        /// </summary>
        public LocalDirectory(string strFilePath)
        {
            if (System.IO.Directory.Exists(strFilePath))
            {
                SetFilePath(strFilePath);
                // An empty timestamp string leaves the creation time unset rather than storing 0.
                string strTime = WinApi.GetTimeStamp(System.IO.Directory.GetCreationTime(strFilePath));
                if (!string.IsNullOrEmpty(strTime))
                {
                    SetFileCTime(Int64.Parse(strTime));
                }
                strTime = WinApi.GetTimeStamp(System.IO.Directory.GetLastWriteTime(strFilePath));
                if (!string.IsNullOrEmpty(strTime))
                {
                    SetFileMTime(Int64.Parse(strTime));
                }
                // Starts at 0 so that GetDirectorySize computes the real total on its first call.
                SetFileSize(0);
                SetDirectory(true);
                m_bLocal = true;
            }
        }

        /// <summary>
        ///  获取当前目录下所有文件夹
        /// </summary>
        /// <returns>文件夹路径列表</returns>
        public string[] GetDirectorys()
        {
            // Lists immediate subfolders only, not the whole tree.
            return System.IO.Directory.GetDirectories(FileFullPath());
        }

        /// <summary>
        ///  获取当前目录下所有文件
        /// </summary>
        /// <returns>文件路径列表</returns>
        public string[] GetFiles()
        {
            // Lists immediate files only; subfolders are not searched.
            return System.IO.Directory.GetFiles(FileFullPath());
        }

        /// <summary>
        /// Sums file bytes through every subfolder recursively. A missing directory counts as 0. An
        /// exception from an unreadable subfolder ends the whole walk.
        /// </summary>
        private long GetDirectoryLength(string dirPath)
        {
            if (!System.IO.Directory.Exists(dirPath))
                return 0;
            long len = 0;
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirPath);
            //先统计出文件夹下面的所有文件大小
            foreach (System.IO.FileInfo fi in di.GetFiles())
            {
                len += fi.Length;

            }
            //判断该文件夹下面是否有子文件夹，如果有子文件夹那么继续统计下去
            System.IO.DirectoryInfo[] dis = di.GetDirectories();
            if (dis.Length > 0)
            {
                for (int i = 0; i < dis.Length; i++)
                {
                    len += GetDirectoryLength(dis[i].FullName);
                }
            }
            return len;
        }
        /// <summary>
        /// A size of 0 means "not computed yet". An empty folder is therefore walked again on every
        /// call. Any non-zero result is cached through SetFileSize.
        /// </summary>
        public long GetDirectorySize()
        {
            if (Size() == 0)
            {
                SetFileSize(GetDirectoryLength(FileFullPath()));
            }
            return Size();
        }
    };

    /*************************上传文件类*****************************/
    /***************************************************************/
    public class UploadFile : LocalFile
    {
        /// <summary>
        /// Starts a new upload task with a fresh timestamp, no resume, and speed and progress at
        /// zero.
        /// </summary>
        public UploadFile(string strFilePath,bool bRecord=false)
            : base(strFilePath)
        {
            try
            {
                // If getting the timestamp throws, the timestamp stays null and GetDestTmpPath
                // then ends in ".temptd_".
                m_strTimeStamp = WinApi.GetTimeStamp();
            }
            catch
            {

            }
            m_nTransmitInstance.SetFrom(strFilePath);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_bContinue = false;
            m_nTransmitInstance.SetSpeed(0);
            m_nTransmitInstance.SetTransmitLength(0);
        }
        /// <summary>
        /// Resume form. The timestamp passed in decides the temporary file name, so it must be the
        /// one used before for the same temp path to be found. The transmitted length is not reset
        /// here.
        /// </summary>
        public UploadFile(string strFilePath, string strTimeStamp,bool bRecord=false)
            : base(strFilePath)
        {
            m_strTimeStamp = strTimeStamp;
            m_nTransmitInstance.SetFrom(strFilePath);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_nTransmitInstance.SetSpeed(0);
            m_bContinue = true;
        }
        public UploadFile(string strFilePath, string strRemotePath, string strTimeStamp,bool bRecord=false)
            : base(strFilePath)
        {
            m_strTimeStamp = strTimeStamp;
            m_nTransmitInstance.SetFrom(strFilePath);
            m_nTransmitInstance.SetTo(strRemotePath);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_nTransmitInstance.SetSpeed(0);
            m_bContinue = true;
        }

        public void SetTaskID(int nTaskID)
        {
            m_nTransmitInstance.SetTaskID(nTaskID);
        }
        public void SetDestPath(string strDestPath)
        {
            m_nTransmitInstance.SetTo(strDestPath);
        }
        public void SetTimeStamp(string strTimeStamp)
        {
            m_strTimeStamp = strTimeStamp;
        }
        public void SetTransmitLength(long nTransLen)
        {
            m_nTransmitInstance.SetTransmitLength(nTransLen);
        }
        public void SetSpeed(int nSpeed)
        {
            m_nTransmitInstance.SetSpeed(nSpeed);
        }
        public void SetCheckState(bool bCheck)
        {
            m_nTransmitInstance.SetCheckState(bCheck);
        }
        public bool CheckFileReady()
        {
            return m_nTransmitInstance.CheckInvaild();
        }

        public string GetDestPath()
        {
            return m_nTransmitInstance.GetFileTo();
        }

        /// <summary>
        /// The temporary name is the destination plus ".temptd_" plus the timestamp. For example,
        /// "/a/b.txt" with stamp "123" gives "/a/b.txt.temptd_123".
        /// </summary>
        public string GetDestTmpPath()
        {
            string strPath = null;
            strPath = m_nTransmitInstance.GetFileTo() + ".temptd_" + m_strTimeStamp;
            return strPath;
        }

        public string GetSrcPath()
        {
            return m_nTransmitInstance.GetFileFrom();
        }

        public long GetSpeed()
        {
            return m_nTransmitInstance.Speed();
        }

        public bool GetCheckState()
        {
            return m_nTransmitInstance.CheckState();
        }

        public string GetSpeedFormat()
        {
            return m_nTransmitInstance.SpeedFormat();
        }

        public string GetTimeStamp()
        {
            return m_strTimeStamp;
        }
        public void SetFileStatus(FileStatus sta)
        {
            m_nTransmitInstance.SetStatus(sta);

        }
        public int GetTaskID()
        {
            return m_nTransmitInstance.GetTaskID();
        }

        public FileStatus GetFileStatus()
        {
            return m_nTransmitInstance.GetStatus();
        }
        public long GetTransmitLength()
        {
            return m_nTransmitInstance.GetTransmitSize();
        }
        public bool IsRecorded()
        {
            return m_nTransmitInstance.IsRecord();
        }
        public bool IsContinue()
        {
            return m_bContinue;
        }

        public bool FileDone()
        {
            return m_nTransmitInstance.GetStatus() == FileStatus.TRANS_DONE;
        }

        /// <summary>
        /// Gives a whole-number percent, rounded down. For example, 1536 of 4096 bytes gives 37.
        /// Multiplying by 100 before dividing keeps the result from collapsing to 0. A zero size
        /// reports 100.
        /// </summary>
        public int GetProgress()
        {
            long transPercent = m_nTransmitInstance.GetTransmitSize();
            long totalPercent = Size();
            if (totalPercent != 0)
            {
                return (int)((transPercent * 100) / totalPercent);
            }
            else
            {
                return 100;
            }
        }

        private bool m_bContinue = false;
        string m_strTimeStamp = null;
        private fileTransmit m_nTransmitInstance = new fileTransmit();
    };

    /*************************下载文件类*****************************/
    /***************************************************************/
    public class DownloadFile : RemoteFile
    {
        /// <summary>
        /// New download with a fresh timestamp and no resume. Size stays 0 until SetSize is called,
        /// so GetProgress shows 100 before that.
        /// </summary>
        public DownloadFile(string strRemoteFile,bool bRecord=false)
            : base(strRemoteFile)
        {
            m_strTimeStamp = WinApi.GetTimeStamp();
            m_nTransmitInstance.SetFrom(strRemoteFile);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_bContinue = false;
        }
        /// <summary>
        /// Resume form. It keeps the caller's timestamp and marks the task as continuing.
        /// </summary>
        public DownloadFile(string strRemoteFile, string strTimeStamp, bool bRecord = false)
            : base(strRemoteFile)
        {
            m_strTimeStamp = strTimeStamp;
            m_nTransmitInstance.SetFrom(strRemoteFile);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_bContinue = true;
        }
        public DownloadFile(string strRemoteFile, string strDestPath, string strTimeStamp, bool bRecord = false)
            : base(strRemoteFile)
        {
            m_strTimeStamp = strTimeStamp;
            m_nTransmitInstance.SetFrom(strRemoteFile);
            m_nTransmitInstance.SetTo(strDestPath);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_bContinue = true;
        }
        /// <summary>
        /// Copies size and times from the given file so progress has a total from the start.
        /// IsContinue returns true even though the timestamp is fresh.
        /// </summary>
        public DownloadFile(baseFile file, string strSrcPath, bool bRecord = false)
            : base(strSrcPath, file.CreateTime(), file.ModifyTime(), file.Size())
        {
            m_strTimeStamp = WinApi.GetTimeStamp();
            m_nTransmitInstance.SetFrom(strSrcPath);
            m_nTransmitInstance.SetBeRecord(bRecord);
            m_bContinue = true;
        }


        public void SetTaskID(int nTaskID)
        {
            m_nTransmitInstance.SetTaskID(nTaskID);
        }
        public void SetDestPath(string strDestPath)
        {
            m_nTransmitInstance.SetTo(strDestPath);
        }
        public void SetSrcPath(string strSrcPath)
        {
            m_nTransmitInstance.SetFrom(strSrcPath);
        }
        public bool IsContinue()
        {
            return m_bContinue;
        }

        /// <summary>
        /// The temporary name is the destination with "DorderixTmp" appended and does not use the
        /// timestamp. For example, "C:\d\a.jpg" gives "C:\d\a.jpgDorderixTmp".
        /// </summary>
        public string GetDestTmpPath()
        {
            string strPath = null;
            strPath = m_nTransmitInstance.GetFileTo() + "DorderixTmp";
            return strPath;
        }
        public int GetTaskID()
        {
            return m_nTransmitInstance.GetTaskID();
        }
        public string GetSrcPath()
        {
            return m_nTransmitInstance.GetFileFrom();
        }

        public string GetDestPath()
        {
            return m_nTransmitInstance.GetFileTo();
        }
        public void SetTimeStamp(string strTimeStamp)
        {
            m_strTimeStamp = strTimeStamp;
        }
        public void SetTransmitLength(long nTransLen)
        {
            m_nTransmitInstance.SetTransmitLength(nTransLen);
        }
        public void SetSpeed(int nSpeed)
        {
            m_nTransmitInstance.SetSpeed(nSpeed);
        }
        /// <summary>
        /// Needed when the object was built from a path alone, because GetProgress divides by this
        /// size.
        /// </summary>
        public void SetSize(long nSize)
        {
            SetFileSize(nSize);
        }
        public void SetFileStatus(FileStatus sta)
        {
            m_nTransmitInstance.SetStatus(sta);

        }
        public bool IsRecorded()
        {
            return m_nTransmitInstance.IsRecord();
        }
        public long GetTransmitLength()
        {
            return m_nTransmitInstance.GetTransmitSize();
        }

        public long GetSpeed()
        {
            return m_nTransmitInstance.Speed();
        }

        public string GetSpeedFormat()
        {
            return m_nTransmitInstance.SpeedFormat();
        }
        public string GetTimeStamp()
        {
            return m_strTimeStamp;
        }

        public FileStatus GetFileStatus()
        {
            return m_nTransmitInstance.GetStatus();
        }
        public bool CheckFileReady()
        {
            return m_nTransmitInstance.CheckInvaild();
        }
        public bool FileDone()
        {
            return m_nTransmitInstance.GetStatus() == FileStatus.TRANS_DONE;
        }

        /// <summary>
        /// Uses the same percent rule as uploads. A size still at 0 shows 100.
        /// </summary>
        public int GetProgress()
        {
            long transPercent = m_nTransmitInstance.GetTransmitSize();
            long totalPercent = Size();
            if (totalPercent != 0)
            {
                return (int)((transPercent * 100) / totalPercent);
            }
            else
            {
                return 100;
            }
        }
        private string                  m_strTimeStamp;
        private bool                m_bContinue = false;
        private fileTransmit        m_nTransmitInstance = new fileTransmit();
    };
    /*************************上传目录类*****************************/
    /***************************************************************/
    public class UploadDirectory : LocalDirectory
    {
        /// <summary>
        /// The base constructor records the local path only if the folder exists. Source and
        /// destination are stored either way.
        /// </summary>
        public UploadDirectory(string strSrcPath, string strDestPath)
            : base(strSrcPath)
        {
            m_nTransmitInstance.SetFrom(strSrcPath);
            m_nTransmitInstance.SetTo(strDestPath);
        }

        public string GetSrcPath()
        {
            return m_nTransmitInstance.GetFileFrom();
        }
        public string GetDestPath()
        {
            return m_nTransmitInstance.GetFileTo();
        }
        public void SetDestPath(string strDestPath)
        {
            m_nTransmitInstance.SetTo(strDestPath);
        }
        private fileTransmit m_nTransmitInstance = new fileTransmit();
    };

    /*************************缩略图类*****************************/
    /***************************************************************/
    public class ThumbFile:LocalFile
    {
        /// <summary>
        /// With a remote path, a download task is created whose destination is this thumbnail's
        /// local path. Without one, the thumbnail counts as already present.
        /// </summary>
        public ThumbFile(string strLoacalPath, string strRemotePath)
            : base(strLoacalPath)
        {
            if (null == strRemotePath)
            {
                m_originalImage = null;
            }
            else
            {
                m_originalImage = new DownloadFile(strRemotePath, strLoacalPath, WinApi.GetTimeStamp(), false);
            }
        }

        /// <summary>
        /// No download task means nothing is pending, so the thumbnail reports done.
        /// </summary>
        public FileStatus GetFileStatus()
        {
            if (null == m_originalImage)
            {
                return FileStatus.TRANS_DONE;
            }
            return m_originalImage.GetFileStatus();
        }

        /// <summary>
        /// Loads at most once while an image is held. Later calls return false without reading the
        /// file. The file must exist and its download must be done.
        /// </summary>
        public bool LoadThumb()
        {
            bool bLoad = false;
            // A thumbnail without a local path takes the download destination as its path.
            if (null == FileFullPath()&&m_originalImage!=null)
            {
                SetFilePath(m_originalImage.GetDestPath());
            }
            if (null == m_image)
            {
                if (System.IO.File.Exists(FileFullPath()) && GetFileStatus() == FileStatus.TRANS_DONE)
                {
                    System.IO.Stream filestream = null;
                    System.Drawing.Image image = null;
                    try
                    {
                        filestream = System.IO.File.Open(FileFullPath(), System.IO.FileMode.Open);
                        image = System.Drawing.Image.FromStream(filestream);
                        int tempWidth = 80;
                        int tempHeight = 80;
                        // Scales the longer side down to 80 and keeps the aspect ratio. 400x200
                        // gives 80x40 and 200x400 gives 40x80. A square over 80 gives 80x80.
                        // Images within 80x80 keep their own size.
                        if (image.Width > tempWidth && image.Width >= image.Height)
                        {
                            tempHeight = (int)(image.Height / ((float)image.Width / (float)tempWidth));
                            // A very thin image can round a side to 0. For example, 1000x5 gives
                            // 80x0, which is raised to 1 because a zero-sized thumbnail is not
                            // allowed.
                            if (tempHeight == 0)
                            {
                                tempHeight = 1;
                            }
                        }
                        else if (image.Height > tempHeight && image.Height > image.Width)
                        {
                            tempWidth = (int)(image.Width / ((float)image.Height / (float)tempHeight));
                            if (tempWidth == 0)
                            {
                                tempWidth = 1;
                            }
                        }
                        else if (image.Height <= tempHeight && image.Width <= tempWidth)
                        {
                            tempHeight = image.Height;
                            tempWidth = image.Width;
                        }

                        m_image = image.GetThumbnailImage(tempWidth, tempHeight, null, IntPtr.Zero);
                        image.Dispose();
                        image = null;
                        // The stream is closed only after the thumbnail exists. An image read by
                        // Image.FromStream needs its stream open while it is in use.
                        filestream.Close();
                        m_LastAccessTime = WinApi.GetTimeStamp();
                        bLoad = true;
                    }
                    catch (System.Exception)
                    {
                        // A file that opened but could not be decoded is deleted, so the next call
                        // finds no file and returns false. A file that failed to open is kept.
                        if (image != null)
                        {
                            image.Dispose();
                        }
                        if (filestream != null)
                        {
                            filestream.Close();
                            WinApi.DeleteLocalFile(FileFullPath());
                        }
                        m_image = null;
                        bLoad = false;
                    }
                }
                
                
            }
            return bLoad;
        }
        
        public System.Drawing.Image GetThumbImage()
        {
            // Reading the image refreshes the access time that IsUnused checks.
            m_LastAccessTime = WinApi.GetTimeStamp();
            return m_image;
        }
        /// <summary>
        /// Returns true once more than 30 timestamp units have passed since the last load or read.
        /// If a timestamp fails to parse, the thumbnail is kept as in use.
        /// </summary>
        public bool IsUnused()
        {
            long nTimeNew = 0;
            long nTimeOld = 0;
            try
            {
                nTimeNew = Int64.Parse(WinApi.GetTimeStamp());
                nTimeOld = Int64.Parse(m_LastAccessTime);
            }
            catch (System.Exception)
            {
                return false;
            }
            if ((nTimeNew - nTimeOld) > 30)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only drops the reference. Because m_image is null again, a later LoadThumb call reads
        /// the file anew.
        /// </summary>
        public override void Dispose()
        {
            if (null != m_image)
            {
                m_image = null;
            }
        }
        private System.Drawing.Image m_image = null;
        /// <summary>
        /// Set at construction, so a new thumbnail starts out counted as recently used.
        /// </summary>
        private string m_LastAccessTime = WinApi.GetTimeStamp();
        public DownloadFile m_originalImage = null;
    }

    /*************************文件类工厂*****************************/
    /***************************************************************/
    public class FileFactory
    {
        private static FileFactory m_InstanceHandle = null;
        public static FileFactory Instance()
        {
            if (null == m_InstanceHandle)
            {
                m_InstanceHandle = new FileFactory();
            }
            return m_InstanceHandle;
        }
        /// <summary>
        /// Returns the file only when its Invaild() check is true; otherwise the result is null.
        /// </summary>
        public LocalFile CreateLocalFile(string strFilrPath)
        {
            LocalFile file = new LocalFile(strFilrPath);
            if (file.Invaild())
            {
                return file;
            }
            return null;
        }
        /// <summary>
        /// Never null, but size and times are not loaded.
        /// </summary>
        public RemoteFile CreateRemoteFile(string strPath)
        {
            RemoteFile file = new RemoteFile(strPath);

            return file;
        }
        public RemoteFile CreateRemoteFile(string strRemotePath, long nCTime, long nMTime, long nSize)
        {
            RemoteFile file = new RemoteFile(strRemotePath, nCTime, nMTime, nSize);
            if (file.HasLoadInfo())
            {
                return file;
            }
            return null;
        }

        public RemoteFile CreateRecycleRemoteFile(string strSouceFile, string strRecyclepath, long ndelTime, long nSize, long mTime)
        {
            RemoteFile file = new RemoteFile(strSouceFile, strRecyclepath, ndelTime, nSize, false, mTime);
            if (file.HasLoadInfo())
            {
                return file;

            }
            return null;
        }
        /// <summary>
        /// Always passes true as the directory flag.
        /// </summary>
        public RemoteDirectory CreateRecycleRemoteDirectory(string strSouceFile, string strRecyclepath, long ndelTime, long nSize, long mTime)
        {
            RemoteDirectory fileDir = new RemoteDirectory(strSouceFile, strRecyclepath, ndelTime, nSize, true, mTime);
            return fileDir;
        }
        public LocalDirectory CreateLocalDirectory(string strLocalPath)
        {
            LocalDirectory directory = new LocalDirectory(strLocalPath);

            return directory;
        }
        public RemoteDirectory CreateRemoteDirectory(string strRemotePath, long nCTime, long nMTime, long nSize = 0)
        {
            RemoteDirectory directory = new RemoteDirectory(strRemotePath, nCTime, nMTime, nSize);

            return directory;
        }
        public UploadFile CreateUploadFile(string strLocalPath,bool bRecord=false)
        {
            UploadFile fileUp = new UploadFile(strLocalPath,bRecord);

            return fileUp;
        }
        public UploadFile CreateUploadFile(string strLocalPath, string strTimeStamp, bool bRecord = false)
        {
            UploadFile fileUp = new UploadFile(strLocalPath, strTimeStamp, bRecord);

            return fileUp;
        }
        public UploadFile CreateUploadFile(string strLocalPath, string strRemotePath, string strTimeStamp, bool bRecord = false)
        {
            UploadFile fileUp = new UploadFile(strLocalPath, strRemotePath, strTimeStamp, bRecord);

            return fileUp;
        }
        public DownloadFile CreateDownloadFile(string strRemoteFile, bool bRecord = false)
        {
            DownloadFile fileDown = new DownloadFile(strRemoteFile, bRecord);

            return fileDown;
        }
        public DownloadFile CreateDownloadFile(baseFile file, string strSrcPath, bool bRecord = false)
        {
            DownloadFile fileDown = new DownloadFile(file, strSrcPath, bRecord);
            return fileDown;
        }
        public DownloadFile CreateDownloadFile(string strRemoteFile, string strTimeStamp, bool bRecord = false)
        {
            DownloadFile fileDown = new DownloadFile(strRemoteFile, strTimeStamp, bRecord);

            return fileDown;
        }
        public DownloadFile CreateDownloadFile(string strRemoteFile, string strDestPath, string strTimeStamp,bool bRecord=false)
        {
            DownloadFile fileDown = new DownloadFile(strRemoteFile, strDestPath, strTimeStamp, bRecord);

            return fileDown;
        }
        public UploadDirectory CreateUploadDirectory(string strSrcPath, string strDestPath)
        {
            UploadDirectory fileDir = new UploadDirectory(strSrcPath, strDestPath);

            return fileDir;
        }
        /// <summary>
        /// Leaving strSrcPath null means no download task, so the thumbnail counts as done at once.
        /// </summary>
        public ThumbFile CreateThumbFile(string strLocalPath, string strSrcPath=null)
        {
            ThumbFile fileThumb = new ThumbFile(strLocalPath, strSrcPath);
            return fileThumb;
        }
    };

}
