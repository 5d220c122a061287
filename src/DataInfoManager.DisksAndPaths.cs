/*
 * Sets up the local data and download folders and the database connection, and keeps the in-memory
 * state that the file browser reads: the disk list, back/forward path history and the file lists
 * currently shown. Most methods first check the static m_dataSource (normal, public, recycle or
 * share), and usually the caller's ACTION_FROM, to pick which of the parallel field sets they read
 * or change. Disks enter through AddDisk or CheckDiskList; the first share disk becomes the root
 * of the public path history. SetCurrentPath and MoveCurrentPath share the PATHMOVE flag:
 * MoveCurrentPath sets Move so that the following SetCurrentPath leaves the history alone. Helper
 * methods convert between stored paths, which use %2f separators and device tokens such as
 * disk_a1, and display paths that use backslashes and disk names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Data.SQLite;
using System.Linq;
using HtmlAgilityPack;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        //数据初始化
        public static void DataInit()
        {
            //数据名字
            m_strDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SoldeMexData");

            //创建文件夹
            if (!Directory.Exists(m_strDataDirectory))
            {
                Directory.CreateDirectory(m_strDataDirectory);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹1 " + m_strDataDirectory,false, "business");
            }
            //数据库初始化
            try
            {
                // Connects only when the connection reports Closed, so a second DataInit does not
                // reconnect an open connection. DataBaseInit is in the same try, so a connect
                // exception skips it and is only logged.
                if (m_db.GetSQLiteConnectionRet() == System.Data.ConnectionState.Closed)
                {
                    m_db.connect();
                }
                DataBaseInit();
            }
            catch (Exception ex)
            {
                // The database error is logged and swallowed. Initialization still goes on to
                // system file info, account status and paths, even with no usable database.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "DataBase connect Error : " + ex.Message,false, "business");
            }

            //系统文件信息初始化
            InitSystemFileInfo();
            //默认是登出状态
            m_accountInfo.setAccountStatus(ACCOUNT_STATUS.LOGINOUT);

            //初始化自动备份时间
            try
            {
                // Each backup bound is parsed separately inside one try. A missing or non-integer
                // value leaves the field unchanged. If the start parses but the end does not, only
                // the start is updated.
                m_nAutoBackupStart = int.Parse( GetConfig("AutoBackupStart") );
                m_nAutoBackupEnd = int.Parse( GetConfig("AutoBackupEnd") );
            }
            catch (Exception)
            {
            }
            //创建下载目录 初始化下载路径
            try
            {
                // A non-empty INI downLoadPath takes priority; otherwise the default is the
                // Download subfolder of the data directory. The INI key is read once for the test
                // and again for the value.
                if (!string.IsNullOrEmpty(IniReadValue("CommonSetting", "downLoadPath")))
                {
                    m_strDownLoadPath = IniReadValue("CommonSetting", "downLoadPath");
                }
                else
                {
                    m_strDownLoadPath = m_strDataDirectory + "\\Download";
                }
                
                // A configured thumbnail cache path is applied only if that directory already
                // exists. It is never created here, so ThumbManage keeps its previous cache path
                // when the folder is absent.
                if (!string.IsNullOrEmpty(IniReadValue("CommonSetting", "cachePath"))) {
                    String savepath = IniReadValue("CommonSetting", "cachePath");
                    if (Directory.Exists(savepath)) {
                        ThumbManage.SetThumbCachePath(savepath);
                    }
                }

                // Runs for both the configured and the default download path. Any exception, such
                // as an unusable configured path, is swallowed, so m_strDownLoadPath can stay set
                // to a folder that does not exist.
                if (!Directory.Exists(m_strDownLoadPath))
                {
                    Directory.CreateDirectory(m_strDownLoadPath);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹2 " + m_strDataDirectory,false, "business");
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns the shared list itself. Changes a caller makes to it are seen by every method
        /// here that reads m_lstDisk.
        /// </summary>
        public static List<diskInfo> GetDeviceDiskInfoList()
        {
            return m_lstDisk;
        }

        //获取所有磁盘信息
        public static List<diskInfo> GetDeviceDiskInfoListClone()
        {
            // Each entry is copied through Clone into a new list. A null m_lstDisk therefore gives
            // an empty list, never null.
            List<diskInfo> listInfo = new List<diskInfo>();
            if (m_lstDisk != null)
            {
                for (int i = 0; i < m_lstDisk.Count; ++i)
                {
                    listInfo.Add(m_lstDisk[i].Clone());
                }
            }

            return listInfo;
        }

        //获取所有磁盘路径
        public static string[] GetDiskPathList()
        {
            // The array follows the current order of m_lstDisk, which SortDisk keeps with share
            // disks at the end.
            string[] strDiskArray = new string[m_lstDisk.Count];
            for (int nIndex = 0; nIndex < m_lstDisk.Count; nIndex++)
            {
                strDiskArray[nIndex] = m_lstDisk[nIndex].strDiskPath;
            }
            return strDiskArray;
        }

        //根据磁盘名字获取磁盘详细信息
        public static diskInfo GetDeviceDiskInfo(string strDiskName)
        {
            // If no name matches, the result is a new diskInfo(0) placeholder, not null, so
            // callers cannot test for null to detect a missing disk. When names repeat, the first
            // match wins.
            diskInfo nTemp = new diskInfo(0);
            for (int nIndex = 0; nIndex < m_lstDisk.Count; nIndex++)
            {
                diskInfo info = m_lstDisk[nIndex];
                if (info.strDiskName == strDiskName)
                {
                    nTemp = info;
                    break;
                }
            }
            return nTemp;
        }

        //根据磁盘UUID获取磁盘详细信息
        public static diskInfo GetDiskInfoByUUID(string strDiskUUID)
        {
            // Unlike the name lookup, this returns null when no UUID matches. The first match wins
            // if UUIDs repeat.
            diskInfo nTemp = null;
            for (int nIndex = 0; nIndex < m_lstDisk.Count; nIndex++)
            {
                diskInfo info = m_lstDisk[nIndex];
                if (info.strDisk_uuid == strDiskUUID)
                {
                    nTemp = info;
                    break;
                }
            }
            return nTemp;
        }

        /// <summary>
        /// 获取当前路径下文件
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static baseFile GetFileItemByName(string strFileName)
        {
            // Looks the name up in the name map of the active source. Recycle and share sources,
            // or an unknown name, give null. A null name would throw inside the try and also give
            // null.
            baseFile first = null;
            try
            {
                if (m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    if (m_mapCurrFiles.ContainsKey(strFileName))
                    {
                        first = m_mapCurrFiles[strFileName];
                    }
                }
                else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
                {
                    if (m_mapPublicFiles.ContainsKey(strFileName))
                    {
                        first = m_mapPublicFiles[strFileName];
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return first;
        }

        //根据sourceFile字段获取回收站文件
        public static baseFile GetRecycleFileItemByName(String filename,String time)
        {
            baseFile first = null;
            // Both parts of the recycle key are required; an empty name or time gives null without
            // a lookup.
            if (string.IsNullOrEmpty(filename) || string.IsNullOrEmpty(time))
            {
                return null;
            }
            try
            {
                // time must be a decimal integer string. Anything else throws FormatException,
                // which the catch turns into null.
                long recycletime = long.Parse(time);
                string dsksource = changesoucepath(filename);
                // The key pairs changesoucepath(filename) with the parsed time. It only finds an
                // entry when it equals the (GetSourceFile, GetDelTime) tuple stored by
                // AddRecycleFileItem.
                Tuple<string, long> tuple = new Tuple<string, long>(dsksource, recycletime);
                // The recycle buffer is consulted only while the recycle bin is the active source.
                if (ActiveDataSource.DATA_RECYCLE == m_dataSource)
                {
                    if (m_bufferRecycleFiles.ContainsKey(tuple))
                    {
                        first = m_bufferRecycleFiles[tuple];
                    }
                }
            }
            catch
            {
            }
            return first;
        }

        //批量分享列表获取文件
        public static shareList GetShareFileItemByID(String shareId)
        {
            shareList first = null;
            if (string.IsNullOrEmpty(shareId))
            {
                return null;
            }
            try
            {
                // Share entries are keyed by shareId and are only looked up while the share view
                // is the active source.
                if (ActiveDataSource.DATA_SHARE == m_dataSource)
                {
                    if (m_buffershareFiles.ContainsKey(shareId))
                    {
                        first = m_buffershareFiles[shareId];
                    }
                }
            }
            catch
            {
            }
            return first;
        }

        //获取前面前面三段目录路径
        public static string changesoucepath(string path)
        {
            string str = null;
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    // Example, assuming the DISK resource text is "Disk": "x\y\Name(Disk1)\photos"
                    // splits into [x, y, Name(Disk1), photos]. Segment 2 holds "(Disk1)" and
                    // becomes disk_a1, giving "x%2fy%2fdisk_a1%2fphotos". Any other third segment,
                    // including USB or SD names, becomes disk_b1. Paths with fewer than three
                    // segments, and empty input, return null.
                    string[] pathSplitArr = path.Split('\\');
                    if (pathSplitArr.Length > 2) {
                        string sd1 = "(" + LanguageResx.GetLanResx("DISK") + "1)";
                        if (pathSplitArr[2].Contains(sd1)) {
                            pathSplitArr[2] = "disk_a1";
                        } else {
                            pathSplitArr[2] = "disk_b1";
                        }
                        // Joins the segments with %2f, the URL-encoded slash. isOutSidePath and
                        // IsHomePage split on this same form.
                        str = String.Join("%2f", pathSplitArr);
                    }
                }
            }
            catch
            {
            }
            return str;
        }

        //设置当前路径
        public static string SetCurrentPath(String strPath, ACTION_FROM activeFrom)
        {
            // The normal branch accepts any caller except the public list. The public branch needs
            // both the public source and the public-list caller. Any other combination returns
            // strPath unchanged and changes no state.
            if (ActiveDataSource.DATA_NORMAL == m_dataSource && ACTION_FROM.FORM_PUBLICLIST != activeFrom)
            {
                // Setting the current path again, or arriving with the Default move state, changes
                // nothing except resetting the move state to Stop, so the next navigation is
                // recorded normally.
                if (m_strCurrentPath == strPath || GetPathMove() == PATHMOVE.Default)
                {
                    SetPathMove(PATHMOVE.Stop);
                    return strPath;
                }

                //修正path 有可能传进来的是path（一般是输入框拼出来的，没有经过修正）
                if (strPath.Contains("%25"))
                {
                    if (!FileRequest.FileIsExisted(strPath))
                    {
                        strPath = strPath.Replace("%25", "%");
                    }
                }

                m_strCurrentPath = strPath;

                // Discards the forward history when a new path is opened after going back.
                // Example: record [A,B,C] at index 0; opening D removes two entries
                // (RemoveRange(1,2)), leaving [A], then D is appended, giving [A,D] at index 1.
                if (m_nCurrentPathRecordIndex + 1 < m_listPathRecord.Count && m_pathMove != PATHMOVE.Move)
                {
                    m_listPathRecord.RemoveRange(m_nCurrentPathRecordIndex + 1, m_listPathRecord.Count - m_nCurrentPathRecordIndex - 1);
                }

                // With Move set, the change came from MoveCurrentPath, which has already
                // positioned the index, so nothing is appended. Move stays set after this call.
                if (m_pathMove != PATHMOVE.Move)
                {
                    m_listPathRecord.Add(strPath);
                    m_nCurrentPathRecordIndex++;
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource && ACTION_FROM.FORM_PUBLICLIST == activeFrom)
            {
                // Same as the normal branch, using the public path, the public history and
                // m_publicPathMove.
                if (m_strPublicCurPath == strPath || m_publicPathMove == PATHMOVE.Default)
                {
                    m_publicPathMove = DataInfoManager.PATHMOVE.Stop;
                    return strPath;
                }

                //修正path 有可能传进来的是path（一般是输入框拼出来的，没有经过修正）
                if (strPath.Contains("%25"))
                {
                    if (!FileRequest.FileIsExisted(strPath))
                    {
                        strPath = strPath.Replace("%25", "%");
                    }
                }

                m_strPublicCurPath = strPath;

                // Public-history version of the forward-history cut at 283.
                if (m_nPublicCurPathRecordIndex + 1 < m_listPublicPathRecord.Count && m_publicPathMove != PATHMOVE.Move)
                {
                    m_listPublicPathRecord.RemoveRange(m_nPublicCurPathRecordIndex + 1, m_listPublicPathRecord.Count - m_nPublicCurPathRecordIndex - 1);
                }

                if (m_publicPathMove != PATHMOVE.Move)
                {
                    m_listPublicPathRecord.Add(strPath);
                    m_nPublicCurPathRecordIndex++;
                }
            }
            return strPath;
        }
        //跳转当前路径
        public static string MoveCurrentPath(Boolean bLast = true)
        {
            // Returns "" when there is no earlier or later entry, or when the source has no
            // history. Move is still set in the first case.
            string strPath = "";
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                // Setting Move first tells the following SetCurrentPath not to truncate or append
                // history. Example: [A,B,C] at index 2; back moves to index 1 and returns B;
                // forward moves to 2 and returns C.
                m_pathMove = PATHMOVE.Move;

                if (bLast)//上一页
                {
                    if (m_nCurrentPathRecordIndex > 0)
                    {
                        m_nCurrentPathRecordIndex--;
                        strPath = m_listPathRecord[m_nCurrentPathRecordIndex];
                    }
                }
                else//下一页
                {
                    if (m_nCurrentPathRecordIndex < m_listPathRecord.Count - 1)
                    {
                        m_nCurrentPathRecordIndex++;
                        strPath = m_listPathRecord[m_nCurrentPathRecordIndex];
                    }
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                m_publicPathMove = PATHMOVE.Move;

                if (bLast)//上一页
                {
                    if (m_nPublicCurPathRecordIndex > 0)
                    {
                        m_nPublicCurPathRecordIndex--;
                        strPath = m_listPublicPathRecord[m_nPublicCurPathRecordIndex];
                    }
                }
                else//下一页
                {
                    if (m_nPublicCurPathRecordIndex < m_listPublicPathRecord.Count - 1)
                    {
                        m_nPublicCurPathRecordIndex++;
                        strPath = m_listPublicPathRecord[m_nPublicCurPathRecordIndex];
                    }
                }
            }
            return strPath;
        }

        //获取路径索引
        public static int GetCurrentPathRecordIndex()
        {
            // Only the normal and public sources keep a history. Other sources report index 0 here
            // and count 0 below.
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                return m_nCurrentPathRecordIndex;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                return m_nPublicCurPathRecordIndex;
            }
            else
            {
                return 0;
            }
        }

        //获取路径记录数量
        public static int GetPathRecordCount()
        {
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                return m_listPathRecord.Count;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                return m_listPublicPathRecord.Count;
            }
            else
            {
                return 0;
            }
        }

        //获取路径移动
        public static PATHMOVE GetPathMove()
        {
            // Other sources always report Stop.
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                return m_pathMove;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                return m_publicPathMove;
            }
            else
            {
                return PATHMOVE.Stop;
            }
        }

        //设置路径移动
        public static PATHMOVE SetPathMove(PATHMOVE setPathMove)
        {
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                // The assignment expression returns the value just stored. For sources without
                // history nothing is stored and Stop is returned.
                return m_pathMove = setPathMove;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                return m_publicPathMove = setPathMove;
            }
            else
            {
                return PATHMOVE.Stop;
            }
        }

        /// <summary>
        /// 清理路径记录
        /// </summary>
        public static void ClearPathRecord()
        {
            // Both histories become empty with index -1, so the next append moves the index to 0.
            // Current paths, back/next button flags and the Users path list are reset too, so a
            // share disk added afterwards can seed the public root again.
            m_listPublicPathRecord.Clear();
            m_listPathRecord.Clear();
            m_nPublicCurPathRecordIndex = -1;
            m_nCurrentPathRecordIndex = -1;
            m_publicPathMove = PATHMOVE.Stop;
            m_pathMove = PATHMOVE.Stop;
            m_bmyspaceLastBtnEnable = false;
            m_bmyspaceNextBtnEnable = false;
            m_bpublicLastBtnEnable = false;
            m_bpublicNextBtnEnable = false;
            m_strPublicCurPath = "";
            m_strCurrentPath = "";
            m_listUsersPath.Clear();
        }

        /// <summary>
        /// 清理文件记录
        /// </summary>
        /// <param name="from">操作来源</param>
        public static void ClearAllCurFile(ACTION_FROM from)
        {
            // Clears only the shown lists of the matching source. The per-path buffers are kept,
            // unlike in ClearAllFile. The recycle branch ignores from.
            if (ActiveDataSource.DATA_NORMAL == m_dataSource && ACTION_FROM.FORM_PUBLICLIST != from)
            {
                m_lstCurrFile.Clear();
                m_lstCurrVideoFile.Clear();
                m_lstCurrPicFile.Clear();
                m_mapCurrFiles.Clear();
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource && from == ACTION_FROM.FORM_PUBLICLIST)
            {
                m_listPublicFile.Clear();
                m_listPublicVideoFile.Clear();
                m_listPublicPicFile.Clear();
                m_mapPublicFiles.Clear();
            }
            else if (ActiveDataSource.DATA_RECYCLE == m_dataSource)
            {
                m_listRecycleFile.Clear();
                m_bufferRecycleFiles.Clear();
            }
        }
        //刷新
        public static void ClearAllFile(ACTION_FROM from, string filepath = "")
        {
            // The refresh form also drops the cached listing stored under filepath, so that folder
            // is reloaded. With the default "", only an entry keyed by "" would be removed. The
            // recycle branch requires FROM_RECYCLE and also clears m_bufferRecycleListFile.
            if (ActiveDataSource.DATA_NORMAL == m_dataSource && ACTION_FROM.FORM_PUBLICLIST != from)
            {
                m_lstCurrFile.Clear();
                m_lstCurrVideoFile.Clear();
                m_lstCurrPicFile.Clear();
                m_mapCurrFiles.Clear();

                if (m_bufferNormalFiles.ContainsKey(filepath))
                {
                    m_bufferNormalFiles.Remove(filepath);
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource && from == ACTION_FROM.FORM_PUBLICLIST)
            {
                m_listPublicFile.Clear();
                m_mapPublicFiles.Clear();
                m_listPublicVideoFile.Clear();
                m_listPublicPicFile.Clear();
                if (m_bufferPublicFiles.ContainsKey(filepath))
                {
                    m_bufferPublicFiles.Remove(filepath);
                }
            }
            else if (ActiveDataSource.DATA_RECYCLE == m_dataSource && from == ACTION_FROM.FROM_RECYCLE)
            {
                m_listRecycleFile.Clear();
                m_bufferRecycleFiles.Clear();
                m_bufferRecycleListFile.Clear();
            }
        }

        //获取当前路径
        public static string GetCurrentPath()
        {
            // Sources other than normal and public return "".
            string strPath = "";
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                string tmp = m_strCurrentPath;
                strPath = tmp;
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                string tmp1 = m_strPublicCurPath;
                strPath = tmp1;
            }

            return strPath;
        }

        /// <summary>
        /// 判断该路径是不是外接磁盘
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool isOutSidePath(string path)
        {
            bool isoutside = false;
            if (!string.IsNullOrEmpty(path))
            {
                // Splits on %2f while ignoring case, so %2F works too. Example:
                // "x%2fy%2fusb1%2fdocs" gives [x, y, usb1, docs], and segment 2 contains "usb", so
                // the result is true. The test on that segment is a case-sensitive substring
                // match.
                string[] list = System.Text.RegularExpressions.Regex.Split(path, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (list.Length >= 3)
                {
                    if (list[2].Contains("usb") || list[2].Contains("sd"))
                    {
                        isoutside = true;
                    }
                }
            }
            return isoutside;
        }

        /// <summary>
        /// 根据当前路径判断是不是主页面上面
        /// </summary>
        /// <returns></returns>
        public static bool IsHomePage()
        {
            bool ishomepage = false;
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                // In my space, the home page is the literal path "drives".
                ishomepage = (m_strCurrentPath == "drives");
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                if (m_strPublicCurPath != null) {
                    // Example: "x%2fshare%2fpublic" becomes "x\share\public", whose last segment
                    // is "public", so this is the public home page.
                    ishomepage = Path.GetFileName(m_strPublicCurPath.Replace("%2f", "\\")) == "public";
                }
                
            }
            return ishomepage;
        }

        //设置磁盘显示顺序
        public static void SortDisk()
        {
            // Share disks sort last. A udisk type sorts before an sd type. Otherwise internal
            // disks come before external ones, and ties fall back to String.Compare on the type
            // string. Example: udisk_a, sd, share are ordered in that way.
            m_lstDisk.Sort(delegate (diskInfo x, diskInfo y)
            {
                if (x.strDiskType == "share")
                {
                    return 1;
                }
                else if (y.strDiskType == "share")
                {
                    return -1;
                }
                else if (x.strDiskType.Contains("sd") && y.strDiskType.Contains("udisk"))
                {
                    return 1;
                }
                else if (x.strDiskType.Contains("udisk") && y.strDiskType.Contains("sd"))
                {
                    return -1;
                }
                else
                {
                    if (x.bExternalDisk == false && y.bExternalDisk == true)
                    {
                        return -1;
                    }
                    else if (x.bExternalDisk == true && y.bExternalDisk == false)
                    {
                        return 1;
                    }
                    else
                    {
                        return String.Compare(x.strDiskType, y.strDiskType);
                    }
                }
            });
        }

        //添加disk
        public static bool AddDisk(diskInfo newDisk)
        {
            // Adds the disk only when CheckDiskInList reports it absent. The first share disk
            // added while no public path is set becomes the public root: its path, with each "\/"
            // replaced by %2f, becomes the current public path and the first history entry.
            bool bRes = false;
            if (!CheckDiskInList(newDisk))
            {
                m_lstDisk.Add(newDisk);

                if (string.IsNullOrEmpty(m_strPublicCurPath))
                {
                    if(newDisk.strDiskType != null && newDisk.strDiskType == "share")
                    {
                        m_strPublicCurPath = newDisk.strDiskPath.Replace("\\/", "%2f");
                        m_listPublicPathRecord.Add(m_strPublicCurPath);
                        m_nPublicCurPathRecordIndex++;
                        m_diskPublic = newDisk;
                    }
                }
                // Each internal disk adds "<encoded path>%2fUsers" to m_listUsersPath. The list is
                // sorted again after every addition.
                if (!newDisk.bExternalDisk)
                {
                    m_listUsersPath.Add(newDisk.strDiskPath.Replace("\\/", "%2f") + "%2fUsers");
                }
                SortDisk();
            }
            return bRes;
        }

        //检查磁盘
        public static void CheckDiskList(List<diskInfo> listDisk)
        {
            // Reconciles the list with a new device report. New entries are first added exactly as
            // AddDisk does. Then every kept disk whose UUID is missing from listDisk is removed.
            for (int i = 0; i < listDisk.Count; ++i)
            {
                diskInfo info = listDisk[i];
                if (!CheckDiskInList(info))
                {
                    m_lstDisk.Add(info);

                    if (string.IsNullOrEmpty(m_strPublicCurPath))
                    {
                        if (info.strDiskType != null && info.strDiskType == "share")
                        {
                            m_strPublicCurPath = info.strDiskPath.Replace("\\/", "%2f");
                            m_listPublicPathRecord.Add(m_strPublicCurPath);
                            m_nPublicCurPathRecordIndex++;
                            m_diskPublic = info;
                        }
                    }
                    if (!info.bExternalDisk)
                    {
                        m_listUsersPath.Add(info.strDiskPath.Replace("\\/", "%2f") + "%2fUsers");
                    }
                    SortDisk();
                }
            }
            try
            {
                //遍历前一次的列表
                for (int i = 0;i< m_lstDisk.Count;++i)
                {
                    diskInfo Oldinfo = m_lstDisk[i];
                    bool isremove = true;
                    //遍历现在的列表
                    for (int j = 0;j< listDisk.Count;++j)
                    {
                        diskInfo Newinfo = listDisk[j];
                        // When UUIDs match, nUsed from the kept entry is copied onto the object in
                        // listDisk. For disks just added these are the same object.
                        if (Oldinfo.strDisk_uuid == Newinfo.strDisk_uuid)
                        {
                            isremove = false;
                            Newinfo.nUsed = Oldinfo.nUsed;
                            break;
                        }
                    }
                    if (isremove)
                    {
                        //移除已下线设备的磁盘
				         m_lstDisk.Remove(Oldinfo);
                        // Remove shifts the later items down, so the index steps back to avoid
                        // skipping the next disk.
                        --i;
                    }
                }
            }
            catch (Exception) {

            }
        }

        //添加文件项
        public static bool AddFileItem(baseFile newFile, ACTION_FROM from)
        {
            bool bRes = false;
            
            try
            {
                if (ActiveDataSource.DATA_NORMAL == m_dataSource && ACTION_FROM.FORM_PUBLICLIST != from)
                {
                    // The normal branch adds nothing when CheckFileItemInList reports the item
                    // present. newFile is passed by ref, so that call may change which object is
                    // added.
                    if (!CheckFileItemInList(ref newFile))
                    {
                        
                        // If the current path has a cached listing, names already in that cache
                        // are not added, along with names already shown. Without a cache entry,
                        // only the name map prevents duplicates. Files are identified by FileName
                        // alone.
                        if (m_bufferNormalFiles.ContainsKey(GetCurrentPath()))  //未刷新判断
                        {
                            List<string> listSource = new List<string>();
                            for (int j = 0; j < m_bufferNormalFiles[GetCurrentPath()].Count; j++)
                            {
                                string tmpName = m_bufferNormalFiles[GetCurrentPath()][j].FileName();
                                listSource.Add(tmpName);
                            }

                            if (!listSource.Contains(newFile.FileName()) && !m_mapCurrFiles.ContainsKey(newFile.FileName()))
                            {
                                m_lstCurrFile.Add(newFile);
                                m_mapCurrFiles.Add(newFile.FileName(), newFile);
                                // The video check comes first, so a name matching both tests goes
                                // only to the video list. The media lists hold full paths; the map
                                // is keyed by name.
                                if (WinApi.IsVideolist(newFile.FileName()))
                                {
                                    m_lstCurrVideoFile.Add(newFile.FileFullPath());
                                }
                                else if (WinApi.IsPiclist(newFile.FileName()))
                                {
                                    m_lstCurrPicFile.Add(newFile.FileFullPath());
                                }
                            }
                        }
                        else
                        {
                            if (!m_mapCurrFiles.ContainsKey(newFile.FileName()))
                            {
                                m_lstCurrFile.Add(newFile);
                                m_mapCurrFiles.Add(newFile.FileName(), newFile);
                                if (WinApi.IsVideolist(newFile.FileName()))
                                {
                                    m_lstCurrVideoFile.Add(newFile.FileFullPath());
                                }
                                else if (WinApi.IsPiclist(newFile.FileName()))
                                {
                                    m_lstCurrPicFile.Add(newFile.FileFullPath());
                                }
                            }
                        }
                    }
                }
                else if (ActiveDataSource.DATA_PUBLIC == m_dataSource && from == ACTION_FROM.FORM_PUBLICLIST)
                {
                    // The public branch follows the same cache and name rules, but without a
                    // CheckFileItemInList step.
                    if (m_bufferPublicFiles.ContainsKey(GetCurrentPath()))  //未刷新判断
                    {
                        List<string> listSource = new List<string>();
                        for (int j = 0; j < m_bufferPublicFiles[GetCurrentPath()].Count; j++)
                        {
                            string tmpName = m_bufferPublicFiles[GetCurrentPath()][j].FileName();
                            listSource.Add(tmpName);
                        }

                        if (!listSource.Contains(newFile.FileName()) && !m_mapPublicFiles.ContainsKey(newFile.FileName()))
                        {
                            m_listPublicFile.Add(newFile);
                            m_mapPublicFiles.Add(newFile.FileName(), newFile);
                            if (WinApi.IsVideolist(newFile.FileName()))
                            {
                                m_listPublicVideoFile.Add(newFile.FileFullPath());
                            }
                            else if (WinApi.IsPiclist(newFile.FileName()))
                            {
                                m_listPublicPicFile.Add(newFile.FileFullPath());
                            }
                        }
                    }
                    else
                    {
                        if (!m_mapPublicFiles.ContainsKey(newFile.FileName()))
                        {
                            m_listPublicFile.Add(newFile);
                            m_mapPublicFiles.Add(newFile.FileName(), newFile);
                            if (WinApi.IsVideolist(newFile.FileName()))
                            {
                                m_listPublicVideoFile.Add(newFile.FileFullPath());
                            }
                            else if (WinApi.IsPiclist(newFile.FileName()))
                            {
                                m_listPublicPicFile.Add(newFile.FileFullPath());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged with this class, method and line, and the item is simply
                // not added.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] :  AddFileItem：" + e.Message,false, "business");
            }
            
            return bRes;
        }

        //回收站添加文件项
        public static bool AddRecycleFileItem(baseFile newFile, ACTION_FROM from)
        {
            bool bRes = false;

            try
            {
                if (ActiveDataSource.DATA_RECYCLE == m_dataSource && ACTION_FROM.FROM_RECYCLE == from)
                {
                    // Recycle items are keyed by (source file, deletion time). The same file
                    // deleted at two different times yields two entries, while an exact repeat is
                    // ignored.
                    Tuple<string,long> keytuple = new Tuple<string, long>(newFile.GetSourceFile(),newFile.GetDelTime());

                   //通过文件名soucefile和时间deltime判断文件是否重复                 
                    if (!m_bufferRecycleFiles.ContainsKey(keytuple))
                    {
                        m_listRecycleFile.Add(newFile);
                        m_bufferRecycleFiles.Add(keytuple, newFile);
                    }
                }
            }
            catch (Exception e) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(),false, "business");
            }

            return bRes;
        }

        //批量分享添加文件项
        public static bool AddShareFileItem(shareList newFile, ACTION_FROM from)
        {
            bool bRes = false;

            try
            {
                if (ActiveDataSource.DATA_SHARE == m_dataSource && ACTION_FROM.FROM_SHARE == from)
                {
                    // The first item seen for a shareId is kept; later items with the same id are
                    // ignored.
                    if (!m_buffershareFiles.ContainsKey(newFile.shareId))
                    {
                        m_buffershareFiles.Add(newFile.shareId, newFile);
                    }
                }
            }
            catch (Exception e) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(),false, "business");
            }

            return bRes;
        }

        //粘贴复制添加
        public static void AddFromClipboard( String strFileName)
        {
            // Every clipboard entry with that name is added to the active view. FROM_DEFAULT
            // reaches the normal branch of AddFileItem because it is not FORM_PUBLICLIST.
            foreach (baseFile baseFile in m_clipboardInfo.m_listFilePath)
            {
                if (baseFile.FileName() == strFileName)
                {
                    if (GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        AddFileItem(baseFile, ACTION_FROM.FROM_DEFAULT);
                    }
                    else if (GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        AddFileItem(baseFile, ACTION_FROM.FORM_PUBLICLIST);
                    }
                }
            }
        }

        //添加进下拉菜单
        public static bool AddPathDropItem(String strFileName)
        {
            bool bRes = true;
            // Drop-down names stay unique; the method returns true whether or not a name was
            // added.
            if (!m_lstPathDropFileNames.Contains(strFileName))
            {
                m_lstPathDropFileNames.Add(strFileName);
            }
            return bRes;
        }

        //从buffer添加下拉菜单内容
        public static void PathDropItemFromBuffer(String currPath)
        {
            // An empty path returns before the list is cleared, so the previous drop-down items
            // remain. Otherwise the list is rebuilt only from directory entries in the cached
            // listing for currPath; with no cache entry it stays empty.
            if (string.IsNullOrEmpty(currPath))
            {
                return;
            }
            ClearDropFileList();
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                if (m_bufferNormalFiles.ContainsKey(currPath))
                {
                    SaveToBuffer();
                    for (int i = 0; i < m_bufferNormalFiles[currPath].Count; i++)
                    {
                        baseFile isDir = m_bufferNormalFiles[currPath][i];
                        if (isDir.IsDirectory())
                        {
                            AddPathDropItem(isDir.FileName());
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + currPath + " 【我的空间】从缓冲区获取文件夹下拉目录 ：" + isDir.FileName(),false, "business");
                        }
                    }
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                if (m_bufferPublicFiles.ContainsKey(currPath))
                {
                    SaveToBuffer();
                    for (int i = 0; i < m_bufferPublicFiles[currPath].Count; i++)
                    {
                        baseFile isDir = m_bufferPublicFiles[currPath][i];
                        if (isDir.IsDirectory())
                        {
                            AddPathDropItem(isDir.FileName());
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + currPath + " 【共享空间】从缓冲区获取文件夹下拉目录 ：" + isDir.FileName(),false, "business");
                        }
                    }
                }
            }
        }

        //清空下拉菜单
        public static void ClearDropFileList()
        {
            //清空数据
            m_lstPathDropFileNames.Clear();
        }

        //根据磁盘的索引获取磁盘对象
        public static diskInfo GetDiskByIndex(int nIndex)
        {
            // An index at or beyond the count returns a diskInfo(0) placeholder.
            diskInfo disk = new diskInfo(0);
            if (nIndex < m_lstDisk.Count)
            {
                disk = m_lstDisk[nIndex];
            }
            return disk;
        }


        //根据磁盘路径获取磁盘信息
        public static diskInfo GetDiskBydiskstring(string diskstring)
        {
            // Matches the first non-share disk whose path contains diskstring as a substring, so
            // "disk_a1" matches any path that includes it. If none match, a placeholder is
            // returned; null is returned only for empty input.
            if (!string.IsNullOrEmpty(diskstring))
            {
                diskInfo disk = new diskInfo(0);
                for (int i = 0; i < m_lstDisk.Count; i++)
                {
                    if (m_lstDisk[i].strDiskPath.Contains(diskstring) && m_lstDisk[i].strDiskType != "share")
                    {
                        disk = m_lstDisk[i];
                        break;
                    }                  
                }
                return disk;
            }
            return null;
        }

        //根据磁盘路径、磁盘类型、磁盘别名、磁盘路径名、磁盘硬盘置换命名方式 输出去前缀的磁盘名字
        public static string GetDiskname(String path, String name, String nickname, String disktype, int outnametype = 0)
        {
            string strdevice = "";
            // When outnametype is 1 and the name is already USB, USB-C or SD, that bare name is
            // returned without any nickname wrapping.
            if (!string.IsNullOrEmpty(name) && outnametype == 1 && (name == "USB" || name == "USB-C" || name == "SD"))
            {
                strdevice = name;
                return strdevice;
            }
            else if (path.Contains("disk_a1"))
            {
                strdevice = LanguageResx.GetLanResx("DISK") + "1";
            }
            else if (path.Contains("disk_b1"))
            {
                strdevice = LanguageResx.GetLanResx("DISK") + "2";
            }
            else if (path.Contains("usb"))
            {
                if (!string.IsNullOrEmpty(disktype))
                {
                    if (disktype == "udisk_a")
                    {
                        strdevice = "USB";
                    }
                    else
                    {
                        strdevice = "USB-C";
                    }
                }
                else
                {
                    strdevice = "USB";
                }

            }
            else if (path.Contains("sd"))
            {
                strdevice = "SD";
            }
            else {
                strdevice = name;
            }

            // The result has the form label(device). Without a nickname, or with the literal
            // "NULL", "NAS-DISK" inside name is replaced by the hddMsf1 resource text, or by
            // spaceAsf when isSpacePath is set. Example, with the resource text "Disk": nickname
            // "Photos" on a disk_b1 path gives "Photos(Disk2)".
            if (string.IsNullOrEmpty(nickname) || nickname == "NULL")
            {
                String hdd = LanguageResx.GetLanResx("hddMsf1");
                if (DataInfoManager.isSpacePath)
                    hdd = LanguageResx.GetLanResx("spaceAsf");

                string strName = name.Replace("NAS-DISK", hdd) + "(" + strdevice + ")";
                strdevice = strName;
            }
            else
            {
                string strName = nickname + "(" + strdevice + ")";
                strdevice =strName;
            }

            return strdevice;
        }

        //根据磁盘路径获取同路径的磁盘名字
        public static string Getchangestring(string diskstring)
        {
            string str = "";
            // Only the exact tokens disk_a1 and disk_b1, or segments containing usb or sd, are
            // turned into display names; anything else is returned unchanged.
            if (diskstring == "disk_a1" || diskstring == "disk_b1")
            {
                diskInfo diskinfo = GetDiskBydiskstring(diskstring);
                str = GetDiskname(diskinfo.strDiskPath, diskinfo.strDiskName, diskinfo.disk_nickname, diskinfo.strDiskType);
            }
            else if (diskstring.Contains("usb") || diskstring.Contains("sd"))
            {
                diskInfo diskinfo = GetDiskBydiskstring(diskstring);

                // Only this branch passes outdevicename, so only USB and SD devices can get the
                // bare-name form from GetDiskname.
                str = GetDiskname(diskinfo.strDiskPath, diskinfo.strDiskName, diskinfo.disk_nickname, diskinfo.strDiskType, diskinfo.outdevicename);
            }
            else {
                str = diskstring;
            }
            return str;
        }

        //根据文件列表get文件完整昵称路径的文件地址path
        public static String GetFileItemNickpath(String sourcrepath)
        {
            String Nickpath = "";
            try
            {
                // A path that already contains a backslash is treated as a display path and
                // returned as is. A null input throws inside the try and returns "".
                if (sourcrepath.Contains("\\"))
                {
                    Nickpath = sourcrepath;
                }
                else
                {
                    //兼容名字带%的问题，替换问题搞成%25。粘贴还原原来的名字
                    Nickpath = sourcrepath.Replace("%2f", "\\").Replace("%25", "%");
                    if (!string.IsNullOrEmpty(Nickpath))
                    {

                        // Example: "x%2fy%2fdisk_a1%2fdocs" becomes "x\y\disk_a1\docs". Segment 2
                        // is replaced by the disk's display name, such as "Photos(Disk1)", giving
                        // "x\y\Photos(Disk1)\docs".
                        string[] strpath = Nickpath.Split('\\');
                        if (strpath != null && strpath.Length > 2 && strpath[2] != null)
                        {
                            if (strpath[2] == "disk_a1")
                            {
                                strpath[2] = Getchangestring("disk_a1");
                            }
                            else if (strpath[2] == "disk_b1")
                            {
                                strpath[2] = Getchangestring("disk_b1");
                            }
                            else if (strpath[2].Contains("usb") || strpath[2].Contains("sd"))
                            {
                                strpath[2] = Getchangestring(strpath[2]);
                            }
                        }
                        // Joins the segments again with backslashes and no trailing separator, the
                        // same result as String.Join with "\\".
                        Nickpath = "";
                        for (int i = 0; i < strpath.Length; i++)
                        {
                            if (i != strpath.Length - 1)
                            {
                                Nickpath = Nickpath + strpath[i] + "\\";
                            }
                            else
                            {
                                Nickpath = Nickpath + strpath[i];
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return Nickpath;
        }

        //获取当前目录列表名字
        public static List<string> GetAllDirList()
        {
            List<string> listflies = new List<string>();
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                // null is returned only when the active list itself is null. Otherwise the result
                // holds directory names, and is empty for sources other than normal and public.
                if (m_lstCurrFile == null) { 
                    return null;
                }
                for (int ii = 0; ii < m_lstCurrFile.Count; ++ii)
                {
                    baseFile item = m_lstCurrFile[ii];
                    if ((bool)item.IsDirectory())
                    {
                        listflies.Add(item.FileName());
                    }
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                if (m_listPublicFile == null)
                {
                    return null;
                }
                for (int ii = 0; ii < m_listPublicFile.Count; ++ii)
                {
                    baseFile item = m_listPublicFile[ii];
                    if ((bool)item.IsDirectory())
                    {
                        listflies.Add(item.FileName());
                    }
                }
            }

            return listflies;
        }

        //获取当前列表所有图片昵称名字
        public static List<string> GetAllPicList()
        {
            List<string> listpic = new List<string>();
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                if (m_lstCurrFile == null)
                {
                    return null;
                }
                for (int ii = 0; ii < m_lstCurrFile.Count; ++ii)
                {
                    baseFile item = m_lstCurrFile[ii];
                    if (!(bool)item.IsDirectory())
                    {
                        // Detection is a substring test on the lowercased name. "a.PNG" counts as
                        // a picture, and so does "a.png.txt". The method returns file names, not
                        // full paths.
                        string strFileName = item.FileName().ToLower();
                        if (strFileName.Contains(".jpg") || strFileName.Contains(".png") || strFileName.Contains(".jpeg") || strFileName.Contains(".ico") || strFileName.Contains(".heic"))
                        {
                            listpic.Add(item.FileName());
                        }
                    }
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                if (m_listPublicFile == null)
                {
                    return null;
                }
                for (int ii = 0; ii < m_listPublicFile.Count; ++ii)
                {
                    baseFile item = m_listPublicFile[ii];
                    if (!(bool)item.IsDirectory())
                    {
                        string strFileName = item.FileName().ToLower();
                        if (strFileName.Contains(".jpg") || strFileName.Contains(".png") || strFileName.Contains(".jpeg") || strFileName.Contains(".ico") || strFileName.Contains(".heic"))
                        {
                            listpic.Add(item.FileName());
                        }
                    }
                }
            }

            return listpic;
        }
    }
}
