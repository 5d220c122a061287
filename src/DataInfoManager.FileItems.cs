using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        public enum PATHMOVE
        {
            Default,
            Move,
            Stop,
        }

        public delegate void changeLanEventHandle(string lan);

        #region 数据、列表与状态字段
        private static DataSqlite m_db = new DataSqlite();
        //数据目录（DataInit 设置）
        private static string m_strDataDirectory;
        // null selects StringEncode's own default key, the one that GetConfig's read and
        // ModifyConfig use, so values written with AESKEY read back through either path.
        private static readonly string AESKEY = null;

        //文件图标：每组 64/32/16 三张，m_icoHash 存组号
        private static ImageList m_imgFileList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
        private static Hashtable m_icoHash = new Hashtable();

        private static orbweb m_orbwebHttp;
        private static orbweb m_orbwebHttps;
        private static orbweb m_orbwebCheck;

        public static ActiveDataSource m_dataSource = ActiveDataSource.DATA_NORMAL;

        //传输队列
        public static TransmitInfo m_TransUpload = new TransmitInfo();
        public static TransmitInfo m_TransDownload = new TransmitInfo();
        public static TransmitInfo m_AllUploadFile = new TransmitInfo();
        public static TransmitInfo m_AllDownloadFile = new TransmitInfo();

        private static ClipboardInfo m_clipboardInfo = new ClipboardInfo();

        //磁盘
        public static List<diskInfo> m_lstDisk = new List<diskInfo>();
        private static diskInfo m_diskPublic = null;
        private static List<string> m_listUsersPath = new List<string>();

        //我的空间
        public static List<baseFile> m_lstCurrFile = new List<baseFile>();
        public static Dictionary<string, baseFile> m_mapCurrFiles = new Dictionary<string, baseFile>();
        public static List<string> m_lstCurrVideoFile = new List<string>();
        public static List<string> m_lstCurrPicFile = new List<string>();
        public static List<baseFile> m_listSearchNormalFile = new List<baseFile>();
        public static Dictionary<string, List<baseFile>> m_bufferNormalFiles = new Dictionary<string, List<baseFile>>();

        //共享空间
        public static List<baseFile> m_listPublicFile = new List<baseFile>();
        public static Dictionary<string, baseFile> m_mapPublicFiles = new Dictionary<string, baseFile>();
        public static List<string> m_listPublicVideoFile = new List<string>();
        public static List<string> m_listPublicPicFile = new List<string>();
        public static List<baseFile> m_listSearchPublicFile = new List<baseFile>();
        public static Dictionary<string, List<baseFile>> m_bufferPublicFiles = new Dictionary<string, List<baseFile>>();

        //回收站
        public static List<baseFile> m_listRecycleFile = new List<baseFile>();
        public static Dictionary<Tuple<string, long>, baseFile> m_bufferRecycleFiles = new Dictionary<Tuple<string, long>, baseFile>();
        public static Dictionary<string, List<baseFile>> m_bufferRecycleListFile = new Dictionary<string, List<baseFile>>();

        //分享
        public static Dictionary<string, shareList> m_buffershareFiles = new Dictionary<string, shareList>();
        public static List<shareList> m_listShareFile = new List<shareList>();

        //路径记录
        private static string m_strPublicCurPath = "";
        private static List<string> m_listPathRecord = new List<string>();
        private static int m_nCurrentPathRecordIndex = -1;
        private static List<string> m_listPublicPathRecord = new List<string>();
        private static int m_nPublicCurPathRecordIndex = -1;
        private static PATHMOVE m_pathMove = PATHMOVE.Stop;
        private static PATHMOVE m_publicPathMove = PATHMOVE.Stop;
        public static bool m_bmyspaceLastBtnEnable = false;
        public static bool m_bmyspaceNextBtnEnable = false;
        public static bool m_bpublicLastBtnEnable = false;
        public static bool m_bpublicNextBtnEnable = false;
        private static List<string> m_lstPathDropFileNames = new List<string>();
        private static string m_strHomePage = "drives";

        //设置
        private static string m_strDownLoadPath = "C:";
        private static string m_strAutoBackupPath = null;
        private static int m_nAutoBackupStart = 0;
        private static int m_nAutoBackupEnd = 24;
        private static List<SysFileInfo> m_listSysFileInfo = new List<SysFileInfo>();
        private static bool m_bUpCancel = false;
        private static bool m_bDownCancel = false;
        private static bool m_bExistShareSpace = false;
        public static DorderixDialogResult m_remeberFileConflictRet = DorderixDialogResult.None;
        public static DorderixDialogResult m_remeberDirectoryConflictRet = DorderixDialogResult.None;

        //自动备份状态
        public static string[] g_AutobackCurSatusRec = new string[10];
        public static int m_nOffLineCurIdx = -1;

        //登录、连接状态
        public static string shareSessionId;
        public static bool relogin = false;
        public static bool exitlogin = true;
        public static bool loginrestatus = false;
        public static bool backinresult = false;
        public static long backinTime = 0;
        public static bool accesstokenErr = false;
        public static bool IsTokenChange = false;
        public static bool m_bismodifypsw = false;
        public static bool baseone_orbweb = false;
        public static bool TLSAction = false;
        public static bool sendheart = true;
        public static bool isClear = false;
        public static string isonline;
        public static string networkIp;
        public static string faildclose;
        public static int Device_Area = 0;
        public static bool uploadstamsg = false;

        //界面状态
        public static bool Canmini = true;
        public static bool isOpen = true;
        public static bool isHidePath = false;
        public static bool isSpacePath = false;
        public static bool isSearch = false;
        public static bool isMyspaceDelTask = false;
        public static bool isRecyDelTask = false;
        public static bool isRecyRecoverTask = false;
        public static bool isDelfail = false;
        public static int DelfailCount = 0;
        public static bool isrecoverfail = false;
        public static int recoverFile = 0;
        public static int id = 0;
        public static Dictionary<string, long> transmiterrInfo = new Dictionary<string, long>();

        //播放器
        public static int oldVoice = -1;
        public static int muteVoice = 0;
        public static bool setVoice0 = false;
        public static bool downVoice0 = false;

        //图片
        public static Size picsize;
        public static Dictionary<string, string> failedpic = new Dictionary<string, string>();
        public static List<string> picturepathlist = new List<string>();
        public static string feedpicpath = "";
        #endregion

        #region 当前列表
        /// <summary>
        /// The live list of the active view: my space, public space or recycle bin. The share view
        /// has no baseFile list and gives null. GetCurrFileList, by contrast, refills these lists
        /// from the buffers.
        /// </summary>
        public static List<baseFile> GetCurrentFilesList()
        {
            if (ActiveDataSource.DATA_NORMAL == m_dataSource)
            {
                return m_lstCurrFile;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                return m_listPublicFile;
            }
            else if (ActiveDataSource.DATA_RECYCLE == m_dataSource)
            {
                return m_listRecycleFile;
            }
            return null;
        }

        public static int GetCurrentDirFilesCount()
        {
            if (ActiveDataSource.DATA_SHARE == m_dataSource)
            {
                return m_listShareFile == null ? 0 : m_listShareFile.Count;
            }
            List<baseFile> list = GetCurrentFilesList();
            return list == null ? 0 : list.Count;
        }

        public static baseFile GetFileByIndex(int nIndex)
        {
            List<baseFile> list = GetCurrentFilesList();
            if (list == null || nIndex < 0 || nIndex >= list.Count)
            {
                return null;
            }
            return list[nIndex];
        }

        public static shareList GetShareFileByIndex(int nIndex)
        {
            if (m_listShareFile == null || nIndex < 0 || nIndex >= m_listShareFile.Count)
            {
                return null;
            }
            return m_listShareFile[nIndex];
        }

        //根据回收站路径或完整路径获取文件
        public static baseFile getFileByPath(string strPath)
        {
            List<baseFile> list = GetCurrentFilesList();
            if (list == null || string.IsNullOrEmpty(strPath))
            {
                return null;
            }
            foreach (baseFile file in list)
            {
                if (file.GetRecyleFile() == strPath || file.FileFullPath() == strPath)
                {
                    return file;
                }
            }
            return null;
        }

        public static bool IsFileExisted(string strFileName)
        {
            return GetFileItemByName(strFileName) != null;
        }

        public static bool IsDirectory(string strFileName)
        {
            baseFile file = GetFileItemByName(strFileName);
            return file != null && file.IsDirectory();
        }

        public static long GetFileSize(string strFileName)
        {
            baseFile file = GetFileItemByName(strFileName);
            return file == null ? 0 : file.Size();
        }

        /// <summary>
        /// True when a file of that name is already listed in the active view. The listed instance
        /// is then handed back through newFile.
        /// </summary>
        public static bool CheckFileItemInList(ref baseFile newFile)
        {
            if (newFile == null)
            {
                return false;
            }
            baseFile listed = GetFileItemByName(newFile.FileName());
            if (listed != null)
            {
                newFile = listed;
                return true;
            }
            return false;
        }

        public static bool CheckFileItemInList(string strFileName)
        {
            return !string.IsNullOrEmpty(strFileName) && GetFileItemByName(strFileName) != null;
        }

        /// <summary>
        /// Removes an item from the live list of the given view: by name in my space and the public
        /// space, by its source-path-and-delete-time key in the recycle bin.
        /// </summary>
        public static void DeleteFileItem(string strFileName, Tuple<string, long> recycleKey, ActiveDataSource source)
        {
            try
            {
                if (ActiveDataSource.DATA_RECYCLE == source)
                {
                    if (recycleKey != null && m_bufferRecycleFiles.ContainsKey(recycleKey))
                    {
                        m_listRecycleFile.Remove(m_bufferRecycleFiles[recycleKey]);
                        m_bufferRecycleFiles.Remove(recycleKey);
                    }
                }
                else if (!string.IsNullOrEmpty(strFileName))
                {
                    bool bPublic = ActiveDataSource.DATA_PUBLIC == source;
                    Dictionary<string, baseFile> map = bPublic ? m_mapPublicFiles : m_mapCurrFiles;
                    if (map.ContainsKey(strFileName))
                    {
                        baseFile file = map[strFileName];
                        map.Remove(strFileName);
                        (bPublic ? m_listPublicFile : m_lstCurrFile).Remove(file);
                        (bPublic ? m_listPublicVideoFile : m_lstCurrVideoFile).Remove(file.FileFullPath());
                        (bPublic ? m_listPublicPicFile : m_lstCurrPicFile).Remove(file.FileFullPath());
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }

        /// <summary>
        /// Puts the renamed item in the old one's place in the active view. strOldName is the bare
        /// old name or its full "%2f" path.
        /// </summary>
        public static void RenameFileItem(string strOldName, baseFile newFile)
        {
            if (string.IsNullOrEmpty(strOldName) || newFile == null)
            {
                return;
            }
            string[] parts = Regex.Split(strOldName, "%2f", RegexOptions.IgnoreCase);
            string oldName = parts[parts.Length - 1];
            bool bPublic = ActiveDataSource.DATA_PUBLIC == m_dataSource;
            if (!bPublic && ActiveDataSource.DATA_NORMAL != m_dataSource)
            {
                return;
            }
            Dictionary<string, baseFile> map = bPublic ? m_mapPublicFiles : m_mapCurrFiles;
            List<baseFile> list = bPublic ? m_listPublicFile : m_lstCurrFile;
            if (!map.ContainsKey(oldName) || map.ContainsKey(newFile.FileName()))
            {
                return;
            }
            baseFile oldFile = map[oldName];
            map.Remove(oldName);
            map.Add(newFile.FileName(), newFile);
            int idx = list.IndexOf(oldFile);
            if (idx >= 0)
            {
                list[idx] = newFile;
            }
            else
            {
                list.Add(newFile);
            }
            List<string> videos = bPublic ? m_listPublicVideoFile : m_lstCurrVideoFile;
            List<string> pics = bPublic ? m_listPublicPicFile : m_lstCurrPicFile;
            videos.Remove(oldFile.FileFullPath());
            pics.Remove(oldFile.FileFullPath());
            if (WinApi.IsVideolist(newFile.FileName()))
            {
                videos.Add(newFile.FileFullPath());
            }
            else if (WinApi.IsPiclist(newFile.FileName()))
            {
                pics.Add(newFile.FileFullPath());
            }
        }
        #endregion

        #region 磁盘
        //磁盘已在列表中（按 UUID，无 UUID 时按路径）
        public static bool CheckDiskInList(diskInfo disk)
        {
            if (disk == null)
            {
                return true;
            }
            foreach (diskInfo info in m_lstDisk)
            {
                if (string.IsNullOrEmpty(disk.strDisk_uuid) ? info.strDiskPath == disk.strDiskPath : info.strDisk_uuid == disk.strDisk_uuid)
                {
                    return true;
                }
            }
            return false;
        }

        public static void ClearDiskList()
        {
            m_lstDisk.Clear();
        }

        public static void ClearUsersPathList()
        {
            m_listUsersPath.Clear();
        }

        public static int GetDiskCount()
        {
            return m_lstDisk == null ? 0 : m_lstDisk.Count;
        }

        //路径栏显示的昵称是否仍是该索引磁盘的昵称
        public static bool CheckPathniskname(string strDiskName, int nIndex)
        {
            if (m_lstDisk == null || nIndex < 0 || nIndex >= m_lstDisk.Count)
            {
                return false;
            }
            return m_lstDisk[nIndex].disk_nickname == strDiskName;
        }
        #endregion

        #region 路径
        public static List<string> GetAllPathDropFile()
        {
            return m_lstPathDropFileNames;
        }

        //拖出列表时的本地目标目录：下载目录
        public static string GetDragDropOutPath()
        {
            return m_strDownLoadPath;
        }

        /// <summary>
        /// Parent of a path separated by '\' (remote paths after "%2f" is turned into '\') or by
        /// '/'. A name without a separator gives "".
        /// </summary>
        public static string GetDirectoryName(string strPath)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                return strPath;
            }
            int idx = strPath.LastIndexOfAny(new char[] { '\\', '/' });
            if (idx < 0)
            {
                return "";
            }
            return idx == 0 ? strPath.Substring(0, 1) : strPath.Substring(0, idx);
        }
        #endregion

        #region 系统文件类型
        /// <summary>
        /// Loads the file icons once and the file types that can be created as new files: the
        /// registry's ShellNew entries, or where there are none, the files of the user's Templates
        /// folder.
        /// </summary>
        public static void InitSystemFileInfo()
        {
            try
            {
                if (m_icoHash.Count == 0)
                {
                    LoadFileIcon();
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "LoadFileIcon: " + e.Message, false, "business");
            }
            m_listSysFileInfo.Clear();
            try
            {
                foreach (string ext in Registry.ClassesRoot.GetSubKeyNames())
                {
                    if (!ext.StartsWith(".") || GetSysFileInfoByExt(ext) != null)
                    {
                        continue;
                    }
                    using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(ext))
                    {
                        string progId = extKey == null ? null : extKey.GetValue("") as string;
                        RegistryKey shellNew = extKey == null ? null : extKey.OpenSubKey("ShellNew");
                        if (shellNew == null && extKey != null && !string.IsNullOrEmpty(progId))
                        {
                            shellNew = extKey.OpenSubKey(progId + "\\ShellNew");
                        }
                        if (shellNew == null)
                        {
                            continue;
                        }
                        SysFileInfo info = new SysFileInfo();
                        info.strFileExt = ext.ToLower();
                        info.strFileNewPath = shellNew.GetValue("FileName") as string;
                        info.bMakeNewFile = info.strFileNewPath != null || shellNew.GetValueNames().Length > 0;
                        shellNew.Close();
                        if (!string.IsNullOrEmpty(progId))
                        {
                            using (RegistryKey typeKey = Registry.ClassesRoot.OpenSubKey(progId))
                            {
                                info.strFileType = typeKey == null ? null : typeKey.GetValue("") as string;
                            }
                        }
                        if (string.IsNullOrEmpty(info.strFileType))
                        {
                            info.strFileType = info.strFileExt.TrimStart('.').ToUpper();
                        }
                        if (info.bMakeNewFile)
                        {
                            m_listSysFileInfo.Add(info);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "InitSystemFileInfo: " + e.Message, false, "business");
            }
            try
            {
                string templates = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Templates");
                if (m_listSysFileInfo.Count == 0 && Directory.Exists(templates))
                {
                    foreach (string file in Directory.GetFiles(templates))
                    {
                        string ext = Path.GetExtension(file).ToLower();
                        if (string.IsNullOrEmpty(ext) || GetSysFileInfoByExt(ext) != null)
                        {
                            continue;
                        }
                        SysFileInfo info = new SysFileInfo();
                        info.strFileExt = ext;
                        info.strFileType = Path.GetFileNameWithoutExtension(file);
                        info.strFileNewPath = file;
                        info.bMakeNewFile = true;
                        m_listSysFileInfo.Add(info);
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "InitSystemFileInfo: " + e.Message, false, "business");
            }
        }

        private static SysFileInfo GetSysFileInfoByExt(string strExt)
        {
            foreach (SysFileInfo info in m_listSysFileInfo)
            {
                if (string.Equals(info.strFileExt, strExt, StringComparison.OrdinalIgnoreCase))
                {
                    return info;
                }
            }
            return null;
        }

        private static SysFileInfo GetSysFileInfoByType(string strFileType)
        {
            foreach (SysFileInfo info in m_listSysFileInfo)
            {
                if (info.strFileType == strFileType)
                {
                    return info;
                }
            }
            return null;
        }

        //文件类型描述：登记的类型名，否则为大写扩展名
        public static string GetFileType(string strFileName)
        {
            string ext = "";
            try
            {
                ext = Path.GetExtension(strFileName ?? "");
            }
            catch { }
            if (string.IsNullOrEmpty(ext))
            {
                return "";
            }
            SysFileInfo info = GetSysFileInfoByExt(ext);
            return info != null ? info.strFileType : ext.TrimStart('.').ToUpper();
        }

        public static string[] GetFileTypeItems()
        {
            string[] items = new string[m_listSysFileInfo.Count];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = m_listSysFileInfo[i].strFileType;
            }
            return items;
        }

        public static string GetFileExtByFileType(string strFileType)
        {
            SysFileInfo info = GetSysFileInfoByType(strFileType);
            return info == null ? null : info.strFileExt;
        }

        //类型的 16 像素图标
        public static Image GetFileImageByFileType(string strFileType)
        {
            string ext = GetFileExtByFileType(strFileType);
            if (string.IsNullOrEmpty(ext) || !m_icoHash.ContainsKey("unk"))
            {
                return null;
            }
            int idx = IcoIndex(ext, false) * 3 + 2;
            return idx >= 0 && idx < m_imgFileList.Images.Count ? m_imgFileList.Images[idx] : null;
        }

        /// <summary>
        /// Full path of the template for the extension, or null when the type is created as an
        /// empty file.
        /// </summary>
        public static string GetFileTypeShellNewFilePath(string strExt)
        {
            SysFileInfo info = GetSysFileInfoByExt(strExt);
            if (info == null || string.IsNullOrEmpty(info.strFileNewPath))
            {
                return null;
            }
            string path = Environment.ExpandEnvironmentVariables(info.strFileNewPath);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Path.Combine(Environment.GetEnvironmentVariable("WINDIR") ?? "", "ShellNew"), path);
            }
            return File.Exists(path) ? path : null;
        }
        #endregion

        #region 设备版本
        //设备固件版本（形如 "V1.4.2 Build 180322"）不低于 major.minor.patch
        private static bool DeviceVersionAtLeast(int nMajor, int nMinor, int nPatch)
        {
            string strVersion = GetDeviceSoftVersion();
            if (string.IsNullOrEmpty(strVersion))
            {
                return false;
            }
            Match m = Regex.Match(strVersion, @"(\d+)\.(\d+)\.(\d+)");
            if (!m.Success)
            {
                return false;
            }
            int[] have = { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value) };
            int[] need = { nMajor, nMinor, nPatch };
            for (int i = 0; i < 3; i++)
            {
                if (have[i] != need[i])
                {
                    return have[i] > need[i];
                }
            }
            return true;
        }

        public static bool Getversionwith1_25()
        {
            return DeviceVersionAtLeast(1, 2, 5);
        }

        public static bool Getversionwith1_28()
        {
            return DeviceVersionAtLeast(1, 2, 8);
        }

        public static bool Getversionwith1_33()
        {
            return DeviceVersionAtLeast(1, 3, 3);
        }
        #endregion

        #region 其他
        //屏幕 DPI
        public static int getDPI()
        {
            try
            {
                IntPtr hdc = GetDC(IntPtr.Zero);
                int dpi = GetDeviceCaps(hdc, LOGPIXELSX);
                ReleaseDC(IntPtr.Zero, hdc);
                return dpi;
            }
            catch (Exception)
            {
            }
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (int)g.DpiX;
                }
            }
            catch (Exception)
            {
                return 96;
            }
        }

        //秒数转 "hh:mm:ss"
        public static string gettime(int nSeconds)
        {
            if (nSeconds < 0)
            {
                nSeconds = 0;
            }
            return string.Format("{0:D2}:{1:D2}:{2:D2}", nSeconds / 3600, nSeconds % 3600 / 60, nSeconds % 60);
        }
        #endregion
    }
}
