/*
 * Static helpers for the client: they classify the current "%2f"-encoded path, shorten display
 * names, mask phone numbers, drive the orbweb tunnel objects and cache directory listings. The
 * orbweb part keeps three instances in static fields: a check instance and separate HTTP and HTTPS
 * instances. StartOrbWeb or CheckOrbwebDeviceOnLine must run before the port and alive queries,
 * which dereference those fields without null checks. Listings follow a cycle: SaveToBuffer stores
 * the visible list under the current path, GetCurrFileList restores it into the current-list
 * fields, and the Delete* methods prune entries after file operations. All of this state is
 * static, so every caller shares one set of instances and caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SoldeMex;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Management;
using WebRequestAPP;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        /// <summary>
        /// The shell fills the SHFILEINFO according to the SHGFI flags; cbfileInfo must be the
        /// marshalled size of that structure.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern Int32 SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbfileInfo, SHGFI uFlags);
        /// <summary>
        /// A device context returned by GetDC must be given back through ReleaseDC, otherwise the
        /// handle is not released.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr ptr);
        /// <summary>
        /// Reads one capability of a device context; the index, such as LOGPIXELSX, selects which
        /// one.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        [DllImport("user32.dll")]
        static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// GetDeviceCaps index for logical pixels per inch along the screen width, i.e. the
        /// horizontal DPI.
        /// </summary>
        private const int LOGPIXELSX = 88;

        #region 定义默认变量，和公共方法
        public static IntPtr manformhander;
        public static Rectangle oldPlayForm;
        public static bool isFirstDownd = true;
        /// <summary>
        /// Splits the current path on the encoded slash "%2f", ignoring case, and tests the third
        /// segment; e.g. "%2fmnt%2fusb1%2fdocs" gives ["", "mnt", "usb1", "docs"], and "usb1" makes
        /// the result true.
        /// </summary>
        public static bool IsOutSideDir()
        {
            bool isOutSideDir = false;
            try
            {
                String path = GetCurrentPath();
                if (null != path)
                {
                    String[] words = Regex.Split(path, "%2f", RegexOptions.IgnoreCase);
                    if (words.Length >= 3)
                    {
                        // Contains is case-sensitive, so "USB1" would not match, while any third
                        // segment holding "sd" anywhere in it does.
                        if (words[2].Contains("usb") || words[2].Contains("sd"))
                        {
                            isOutSideDir = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // An exception from GetCurrentPath or the split is swallowed and leaves the result
            // false.
            return isOutSideDir;
        }

        /// <summary>
        /// Uses the same "%2f" split but tests the fifth segment (index 4); e.g.
        /// "%2fmnt%2fusb1%2fshare%2fpublic" yields "public" there and returns true.
        /// </summary>
        public static Boolean IsPublicDir()
        {
            Boolean isPublicDir = false;
            try
            {
                String path = GetCurrentPath();
                if (null != path)
                {
                    String[] words = Regex.Split(path, "%2f", RegexOptions.IgnoreCase);
                    if (words.Length >= 3)
                    {
                        // With only three or four segments this index throws
                        // IndexOutOfRangeException, which the catch turns into false.
                        if (words[4].Contains("public"))
                        {
                            isPublicDir = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return isPublicDir;
        }

        /// <summary>
        /// Builds a display label and shortens it. When isMoreFile is set, count is wrapped in two
        /// localized title strings. A result longer than 14 characters becomes its first 6
        /// characters, "..." and its last 7, giving 16 characters.
        /// </summary>
        public static string FormatFile(string strFileName, bool isMoreFile, int count)
        {
            Font font = new Font("微软雅黑", 11.25f);

            string name = strFileName;
            if (isMoreFile)//多文件分享的情况
            {
                // The count sits between the resources CreateShareTitle1 and CreateShareTitle2,
                // and both are appended after the file name.
                name += LanguageResx.GetLanResx("CreateShareTitle1") + count + LanguageResx.GetLanResx("CreateShareTitle2");
            }

            if (name == null)
            {
                return "";
            }
            else
            {
                int index = 14;//换行参数，超过此处换行
                int next = 0;
                SizeF sizeText = TextRenderer.MeasureText(name, font);
                string strName = name;
                string strFormatName = "";
                int icount = 0;

                // Names of up to 14 characters come back unchanged.
                if (name.Length <= index)
                {
                    return name;
                }
                else
                {
                    // Here the length is at least 15, so both Substring calls stay in range; e.g.
                    // "ABCDEFGHIJKLMNOPQRST" (20 characters) becomes "ABCDEF...NOPQRST".
                    string strPath1 = name.Substring(0, 6);
                    string strPath2 = name.Substring(name.Length - 7, 7);
                    strFormatName = strPath1 + "..." + strPath2;
                    return strFormatName;
                }
            }
        }

        /// <summary>
        /// 隐藏电话号码中间的数字
        /// </summary>
        /// <param name="tel">前端传入的电话号码</param>
        /// <returns></returns>
        public static string ReplaceTelnumber(string tel)
        {
            try
            {
                // With 7 characters or fewer there is no middle left once the first 3 and last 4
                // are kept, so the input is returned as is.
                if(tel.Length<=7)
                {
                    return tel;
                }
                // Keeps 3 leading and 4 trailing digits; e.g. "13812345678" has 11 characters, so
                // 4 are masked and the result is "138****5678".
                int codeLength = tel.Length - 7;//要替换的位数
                string strReplace = CreateCode(codeLength);
                // The pattern needs exactly tel.Length digits, so it matches only when every
                // character is a digit; "+8613812345678" has 13 digits for a 14-digit pattern and
                // stays unchanged.
                Regex regex = new Regex(@"(\d{3})(\d{" + codeLength + @"})(\d{4})", RegexOptions.None);
                tel = regex.Replace(tel, "$1" + strReplace + "$3");
            }
            catch (System.Exception ex)
            {
            }
            // A null tel throws at the Length check inside the try, so null is returned.
            return tel;
        }

        #region 创建替换字符串
        /// <summary>
        /// 创建替换字符串
        /// </summary>
        /// <param name="codeLength">代替字符个数</param>
        /// <returns></returns>
        private static string CreateCode(int codeLength)
        {
            // Produces codeLength asterisks; a zero or negative count gives an empty string.
            string code = "";
            try
            {
                for (int i = 0; i < codeLength; i++)
                {
                    code += "*";
                }
            }
            catch (Exception ex)
            {

            }
            return code;
        }
        #endregion
        #endregion

        #region 获取exe中的文件路径
        //获取exe根目录
        public static string m_strCurrentPath;

        // 存储设备顶层目录
        public static string m_strPublicDiskPath;

        //android创建文件夹UI绘制
        public static List<diskInfo> oldDiskList;

        public static string GetDataDirectory()
        {
            return m_strDataDirectory;
        }
        #endregion

        #region 修改client的json文件
        /// <summary>
        /// Rewrites one setting in a JSON configuration file in place; a missing file is silently
        /// skipped.
        /// </summary>
        public static void ChangeJsonFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    // Read with Encoding.Default; File.WriteAllText below writes with its own
                    // default, UTF-8 without a BOM.
                    string json = File.ReadAllText(filePath, Encoding.Default);
                    JObject joRoot = JObject.Parse(json);
                    // If the root has no "P2PProxy" object, indexing the null token throws; the
                    // catch logs it and the file is left as it was. The value is stored as a JSON
                    // string, not a number.
                    joRoot["P2PProxy"]["P2PConnectionTypeConfig"] = "13";

                    // JToken.ToString formats the output as indented JSON, so the file's original
                    // layout is not kept.
                    string json_new = Convert.ToString(joRoot);
                    File.WriteAllText(filePath, json_new);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "json文件修改成功");
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "change json错误"+e.ToString());
                }
            }
        }
        #endregion

        #region 方法的修改
        public static string GetAccessCode()
        {
            return m_accountInfo.getAccessCode();
        }

        /// <summary>
        /// Returns true only when the first disk entry with a non-empty strDiskPath has status
        /// READONLY. Entries with an empty path are skipped. A null list, or an empty current path,
        /// gives false.
        /// </summary>
        public static bool IsOnlyReadDisk()
        {
            bool isOnlyReadDisk = false;
            List<diskInfo> ltDisk = GetDeviceDiskInfoList();
            if (ltDisk == null) return isOnlyReadDisk;
            try
            {
                for (int i = 0; i < ltDisk.Count; i++)
                {
                    // The current path is tested only for emptiness and is never compared with
                    // strDiskPath, so the loop stops at the first usable entry.
                    string path = GetCurrentPath();
                    if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(ltDisk[i].strDiskPath))
                    {
                        if (ltDisk[i].nStatus == DiskStatus.READONLY)
                        {
                            isOnlyReadDisk = true;
                        }
                        break;
                    }
                    else if (string.IsNullOrEmpty(ltDisk[i].strDiskPath))
                    {
                        continue;
                    }
                    else
                    {
                        // Reached when the current path is empty but the disk path is not; the
                        // result then stays false.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "判断路径是否是只读盘出现异常");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }
            return isOnlyReadDisk;
        }
        #endregion
        #region orbweb_check监听
        /// <summary>
        /// Creates the check instance lazily and reuses it; the shared memory map is set up only
        /// after Exec reports success.
        /// </summary>
        public static void CheckOrbwebDeviceOnLine(string strUID)
        {
            if (m_orbwebCheck == null)
            {
                m_orbwebCheck = new orbweb();
            }
            if (m_orbwebCheck.Exec(8080, 80, strUID, "CheckMem"))
            {
                m_orbwebCheck.InitMemMap();
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "check orbweb启动失败");
            }
        }
        /// <summary>
        /// 判断check文件是否不存在
        /// </summary>
        /// <returns>不存在就返回true</returns>
        public static bool OrbwebCheckIsStop()
        {
            // A missing instance counts as stopped, so polling before the first
            // CheckOrbwebDeviceOnLine, or after OrbwebCheckClose, reports true.
            if (m_orbwebCheck == null) return true;
            bool ret = m_orbwebCheck.HasExisted();
            return ret;
        }

        public static bool OrbwebCheckAlive()
        {
            // m_orbwebCheck must already exist; calling this before CheckOrbwebDeviceOnLine, or
            // after OrbwebCheckClose, throws NullReferenceException.
            return m_orbwebCheck.IsAlive();
        }

        public static void OrbwebCheckClose()
        {
            if (m_orbwebCheck != null)
            {
                // Clearing the field makes the next CheckOrbwebDeviceOnLine build a fresh instance
                // instead of reusing the stopped one.
                m_orbwebCheck.Stop();
                m_orbwebCheck = null;
            }
        }
        #endregion check完成
        #region orbweb
        public static void StartOrbWeb(string strUID)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####orbweb的uuid" + strUID);
            try
            {
                // When both instances already exist, the HTTP one is probed with
                // CheckOrbwebIsAlive, then both are replaced by fresh objects. Stop is not called
                // on the replaced ones in this method.
                if (m_orbwebHttp != null && m_orbwebHttps != null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https和http都为null");
                    m_orbwebHttp.CheckOrbwebIsAlive();
                    m_orbwebHttp = null;
                    m_orbwebHttps = null;
                    m_orbwebHttp = new orbweb();
                    m_orbwebHttps = new orbweb();
                }
                // These two checks make sure both fields hold an instance before either branch
                // below uses them.
                if (m_orbwebHttp == null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "http为null");
                    m_orbwebHttp = new orbweb();
                }
                if (m_orbwebHttps == null)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https为null");
                    m_orbwebHttps = new orbweb();
                }

                // The result of GetBaseOneSta picks the path. If true, only the HTTPS instance is
                // executed. If false, client.json is rewritten first and then both instances are
                // executed.
                if (WebRequestAPP.HttpUtility.GetBaseOneSta())
                {
                    if (m_orbwebHttps.Exec(20444, 20443, strUID, "HttpsMem"))
                    {
                        m_orbwebHttps.InitMemMap();
                        string strJsonPath = System.Windows.Forms.Application.StartupPath + "\\client.json";
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "strJsonPath:" + strJsonPath);
                        // Runs only after the first HTTPS Exec and InitMemMap succeed; Exec is
                        // then called again, and its result affects only the log line.
                        ChangeJsonFile(strJsonPath);
                        if (m_orbwebHttps.Exec(20444, 20443, strUID, "HttpsMem"))
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https orbweb启动成功");
                        }
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https orbweb启动失败");
                    }
                }
                else
                {
                    string strJsonPath = System.Windows.Forms.Application.StartupPath + "\\client.json";
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "strJsonPath:" + strJsonPath);
                    // In this branch the configuration rewrite comes before any Exec call.
                    ChangeJsonFile(strJsonPath);
                    if (m_orbwebHttp.Exec(18080, 80, strUID, "HttpMem"))
                    {
                        m_orbwebHttp.InitMemMap();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "http1 orbweb启动成功");
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "http1 orbweb启动失败");
                    }

                    // Runs regardless of the HTTP outcome, so one instance can be up while the
                    // other failed.
                    if (m_orbwebHttps.Exec(20444, 20443, strUID, "HttpsMem"))
                    {
                        m_orbwebHttps.InitMemMap();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https1 orbweb启动成功");
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "https1 orbweb启动失败");
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is logged, and the fields keep whatever instances were assigned
                // before it.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString());
            }
        }
        /// <summary>
        /// 获取http obrweb 地址
        /// </summary>
        /// <returns></returns>
        public static int OrbwebHttpLocalPort()
        {
            // Assumes StartOrbWeb has created m_orbwebHttp; a null field throws
            // NullReferenceException.
            return m_orbwebHttp.LocalMapPort();
        }
        /// <summary>
        /// 获取https obrweb地址
        /// </summary>
        /// <returns></returns>
        public static int OrbwebHttpsLocalPort()
        {
            // Same precondition as OrbwebHttpLocalPort, but for m_orbwebHttps.
            return m_orbwebHttps.LocalMapPort();
        }

        public static Boolean IsOrbwebConnect()
        {
            Boolean isOrbwebConnect = false;
            // Reports connected only when both instances exist and both report IsAlive.
            if (m_orbwebHttp != null && m_orbwebHttps != null)
            {
                if (m_orbwebHttp.IsAlive() && m_orbwebHttps.IsAlive())
                {
                    isOrbwebConnect = true;
                }
            }
            return isOrbwebConnect;
        }

        public static Boolean IsOrbwebReconnect()
        {
            bool isOrbwebReconnect = false;
            if (m_orbwebHttp != null && m_orbwebHttps != null)
            {
                // Either instance reconnecting is enough; false if either field is null.
                if (m_orbwebHttp.IsReconnect() || m_orbwebHttps.IsReconnect())
                {
                    isOrbwebReconnect = true;
                }
            }
            return isOrbwebReconnect;
        }

        public static Boolean IsOrbwebDevice()
        {
            Boolean isOrbwebDevice = false;
            if (m_DeviceInfo != null)
            {
                // The result is the negation of IsOrbweb(); it is false when m_DeviceInfo is null.
                isOrbwebDevice = !m_DeviceInfo.IsOrbweb();
            }
            return isOrbwebDevice;
        }

        /// <summary>
        /// True when either instance reports IsStop, but forced back to false whenever either field
        /// is null; after CloseOrbWeb, for example, this returns false.
        /// </summary>
        public static Boolean IsOrbwebStop()
        {
            Boolean isOrbwebStop = false;
            if (m_orbwebHttp != null)
            {
                if (m_orbwebHttp.IsStop())
                {
                    isOrbwebStop = true;
                }
            }
            if (m_orbwebHttps != null)
            {
                if (m_orbwebHttps.IsStop())
                {
                    isOrbwebStop = true;
                }
            }
            if (m_orbwebHttp == null || m_orbwebHttps == null)
            {
                isOrbwebStop = false;
            }
            return isOrbwebStop;
        }

        /// <summary>
        /// Stops and clears HTTP first, then HTTPS. If the first Stop throws, the HTTPS instance is
        /// neither stopped nor cleared, and the exception is only logged.
        /// </summary>
        public static void CloseOrbWeb()
        {
            try
            {
                if (m_orbwebHttp != null)
                {
                    m_orbwebHttp.Stop();
                    m_orbwebHttp = null;
                }
                if (m_orbwebHttps != null)
                {
                    m_orbwebHttps.Stop();
                    m_orbwebHttps = null;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
            }

        }


        #endregion orb完成

        #region 定义私有变量
        private static QRcodeInfo m_qrcodeInfo;
        private static LOGIN_OPTIONS m_nLoginOption = new LOGIN_OPTIONS();
        /// <summary>
        /// m_DeviceInfo and m_accountInfo are built at type initialization, so the getters that
        /// delegate to them see an object unless another assignment replaces it.
        /// </summary>
        private static DeviceInfo m_DeviceInfo = new DeviceInfo();
        private static Account m_accountInfo = new Account();

        public static int delcount = 0;
        public static int recoverycount = 0;
        public static int recycledelcount = 0;
        public static NewversionInfo m_NewversionInfo = new NewversionInfo();//android更新信息
        #endregion

        #region 获取存储硬件信息
        public static string GetDeviceSoftVersion()
        {
            return m_DeviceInfo.GetSoftVersion();
        }

        #endregion
        #region 状态管理

        /// <summary>
        /// 数组向下移动
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="tempStatusArr"></param>
        /// <returns></returns>
        public static string[] UpdateStatusRecArr(int nIndex, string[] tempStatusArr)
        {
            // Shifts entries from nIndex+1 down by one, overwriting tempStatusArr[nIndex]; the
            // array needs at least 10 elements and nIndex must not be negative.
            if (nIndex < 9)
            {
                // e.g. nIndex = 7 copies [8] to [7] and [9] to [8]; slot 9 keeps its old value, so
                // the last entry appears twice.
                for (int i = nIndex; i < 9; i++)
                {//去掉当前列表前边，按当前状态之后的移动，移到当前状态位置之前
                    tempStatusArr[i] = tempStatusArr[i + 1];
                }
            }
            else
            {
                // For nIndex 9 or above there is nothing to shift, so the slot itself is blanked;
                // an index past the array's end throws.
                tempStatusArr[nIndex] = "";
            }
            // The array passed in is changed in place; the return value is that same array.
            return tempStatusArr;
        }
        #endregion
        /// <summary>
        /// 判断是否存在下载，视频的正在传输
        /// </summary>
        /// <returns></returns>
        public static Boolean CheckTranmitTaskIsRunning()
        {
            // Returns true as soon as an upload, then a download, is TRANS_RUNNING with a non-zero
            // speed. A running task at speed 0 does not count, and null entries or entries of
            // other types are skipped.
            Boolean isRunning = false;
            List<baseFile> ltFileUpload = m_TransUpload.GetAllTransmitFile();
            for (int i = 0; i < ltFileUpload.Count; i++)
            {
                baseFile conFile = ltFileUpload[i];
                if (conFile == null)
                    continue;

                UploadFile pConFile = conFile as UploadFile;
                if (pConFile != null && pConFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                {
                    if (pConFile.GetSpeed() == 0)
                    {
                        isRunning = false;
                    }
                    else
                    {
                        isRunning = true;
                        return isRunning;
                    }
                }
            }

            ltFileUpload = null;
            // Downloads are checked only when no upload qualified.
            ltFileUpload = m_TransDownload.GetAllTransmitFile();
            for (int i = 0; i < ltFileUpload.Count; i++)
            {
                baseFile conFile = ltFileUpload[i];
                if (conFile == null)
                    continue;

                DownloadFile pConFile = conFile as DownloadFile;
                if (pConFile != null && pConFile.GetFileStatus() == FileStatus.TRANS_RUNNING)
                {
                    if (pConFile.GetSpeed() == 0)
                    {
                        isRunning = false;
                    }
                    else
                    {
                        isRunning = true;
                        return isRunning;
                    }
                }
            }

            return isRunning;
        }

        #region 预览列表文件排序
        public static void SortList()
        {
            // nOrder is always 1, so the order is ascending; a value of -1 would reverse both the
            // grouping of folders and the name order.
            int nOrder = 1;
            if (m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
                // Folders sort before files and ties fall back to the name. The list is sorted in
                // place, and since GetCurrFileList can point m_lstCurrFile at a cached list, that
                // cached list is reordered too.
                m_lstCurrFile.Sort(delegate(baseFile x, baseFile y)
                {
                    if (x.IsDirectory() && !y.IsDirectory())
                    {
                        return nOrder * -1;
                    }
                    else if (!x.IsDirectory() && y.IsDirectory())
                    {
                        return nOrder;
                    }
                    else
                    {
                        // String.Compare(string, string) uses the current culture and is
                        // case-sensitive.
                        return nOrder * String.Compare(x.FileName(), y.FileName());
                    }
                });
            }
            else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
            {
                // Same ordering for the public listing; the recycle listing is never sorted here.
                m_listPublicFile.Sort(delegate(baseFile x, baseFile y)
                {
                    if (x.IsDirectory() && !y.IsDirectory())
                    {
                        return nOrder * -1;
                    }
                    else if (!x.IsDirectory() && y.IsDirectory())
                    {
                        return nOrder;
                    }
                    else
                    {
                        return nOrder * String.Compare(x.FileName(), y.FileName());
                    }
                });
            }
        }
        #endregion

        #region 添加新增修改的方法
        /// <summary>
        /// 预览列表中的数据存入缓冲区文件夹
        /// </summary>
        public static void SaveToBuffer()
        {
            try
            {
                // The recycle view is cached under the single key "Recycle". The dictionary is
                // cleared first, so that key is all it holds afterwards.
                if (ActiveDataSource.DATA_RECYCLE == m_dataSource)
                {
                    List<baseFile> list = new List<baseFile>();
                    m_bufferRecycleListFile.Clear();

                    // Copies into a new list, so later additions or removals in m_listRecycleFile
                    // leave the cached list unchanged; the file objects themselves are still
                    // shared.
                    for (int i = 0; i < m_listRecycleFile.Count; i++)
                    {
                        try
                        {
                            list.Add(m_listRecycleFile[i]);
                        }
                        catch { }
                    }

                    if (m_bufferRecycleListFile.ContainsKey("Recycle"))
                    {
                        m_bufferRecycleListFile["Recycle"] = list;
                    }
                    else
                    {
                        m_bufferRecycleListFile.Add("Recycle", list);
                    }
                }
                #region 正常路径中预览列表存入缓冲区
                // The recycle branch does not return, so it also reaches this check. An empty path
                // or "drives" ends here, and in the recycle case neither branch below matches
                // anyway.
                if (string.IsNullOrEmpty(GetCurrentPath()) || GetCurrentPath() == "drives")
                {
                    //正常路径为空时不会有文件，所以不存入缓冲区
                    return;
                }
                if (m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    String strCurr = GetCurrentPath();
                    List<baseFile> list = new List<baseFile>();
                    //只保存显示的，不保存搜索状态下的
                    for (int i = 0; i < m_lstCurrFile.Count; i++)
                    {
                        try
                        {
                            // Only entries with GetSearch() == 0 are kept, so search results never
                            // enter the cache; an item whose GetSearch throws is skipped.
                            if (m_lstCurrFile[i].GetSearch() == 0)
                            {
                                list.Add(m_lstCurrFile[i]);
                            }
                        }
                        catch { }
                    }

                    // Either branch stores a freshly built list, so the cache never shares the
                    // list object of m_lstCurrFile.
                    if (m_bufferNormalFiles.ContainsKey(strCurr))
                    {
                        m_bufferNormalFiles[strCurr] = list;
                    }
                    else
                    {
                        m_bufferNormalFiles.Add(strCurr, new List<baseFile>(list));
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 我的空间文件存入缓冲区 路径：" + GetCurrentPath());
                }
                #endregion
                //共享路径中预览列表存入缓冲区
                else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
                {
                    String strCurr = GetCurrentPath();
                    List<baseFile> list = new List<baseFile>();
                    //只保存显示的，不保存搜索状态下的
                    for (int i = 0; i < m_listPublicFile.Count; i++)
                    {
                        try
                        {
                            if (m_listPublicFile[i].GetSearch() == 0)
                            {
                                list.Add(m_listPublicFile[i]);
                            }
                        }
                        catch { }
                    }

                    // Public listings use the same path keys as normal ones but in a separate
                    // dictionary, so one path can have an entry in each.
                    if (m_bufferPublicFiles.ContainsKey(GetCurrentPath()))
                    {
                        m_bufferPublicFiles[GetCurrentPath()] = list;
                    }
                    else
                    {
                        m_bufferPublicFiles.Add(GetCurrentPath(), new List<baseFile>(list));
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 共享空间文件存入缓冲区 路径：" + GetCurrentPath());
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString());
            }
            
        }

        /// <summary>
        /// 通过点击某一目录的图标返回列表界面，获取文件信息
        /// </summary>
        public static bool GetCurrFileList()
        {
            // Restores the list for the active source from the cache and rebuilds its name lookup;
            // returns false on a cache miss, so the caller has to load the list another way.
            bool isSuccess = false;
            #region 回收站下的获取列表信息
            if (ActiveDataSource.DATA_RECYCLE == m_dataSource)
            {
                // ClearAllCurFile runs before the lookup, so it runs even when the cache misses.
                ClearAllCurFile(ACTION_FROM.FROM_RECYCLE);

                if (m_bufferRecycleListFile.ContainsKey("Recycle") && m_bufferRecycleListFile["Recycle"].Count > 0)
                {
                    // The field now refers to the cached list object itself, so later edits to
                    // m_listRecycleFile also change the cache.
                    m_listRecycleFile = m_bufferRecycleListFile["Recycle"];
                    for (int i = 0; i < m_bufferRecycleListFile["Recycle"].Count; i++)
                    {
                        // Keyed by (source file, delete time); a key already present keeps its
                        // entry, and nothing is removed for items that are no longer cached.
                        Tuple<string, long> tp = new Tuple<string, long>(m_bufferRecycleListFile["Recycle"][i].GetSourceFile(), m_bufferRecycleListFile["Recycle"][i].GetDelTime());
                        if (!m_bufferRecycleFiles.ContainsKey(tp))
                        {
                            m_bufferRecycleFiles.Add(tp, m_bufferRecycleListFile["Recycle"][i]);
                        }
                    }
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }
                return isSuccess;
            }
            #endregion

            #region 正常路径下的获取列表信息
            String strCurr = GetCurrentPath();
            // With no current path, or the "drives" level, it returns false without clearing
            // anything.
            if (string.IsNullOrEmpty(strCurr) || strCurr == "drives")
            {
                return isSuccess;
            }
            try
            {
                if (m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    ClearAllCurFile(ACTION_FROM.FROM_FILELIST);
                    //路径-预览列表是否存在，列表是否存在，列表size>0
                    if (m_bufferNormalFiles.ContainsKey(strCurr) && m_bufferNormalFiles[strCurr].Count > 0)
                    {
                        //文件列表，从缓冲区中获取
                        m_lstCurrFile = m_bufferNormalFiles[strCurr];
                        //文件字典，从缓冲区中获取
                        for (int i = 0; i < m_bufferNormalFiles[strCurr].Count; i++)
                        {
                            baseFile file = m_bufferNormalFiles[strCurr][i];
                            // Dictionary.Add throws on a duplicate FileName; the catch then
                            // returns false, although m_lstCurrFile already points at the cached
                            // list.
                            m_mapCurrFiles.Add(file.FileName(), file);
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 我的空间文件取自缓冲区  路径：" + GetCurrentPath());
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }
                else if (ActiveDataSource.DATA_PUBLIC == m_dataSource)
                {
                    ClearAllCurFile(ACTION_FROM.FORM_PUBLICLIST);
                    //路径-预览列表是否存在，列表是否存在，列表size>0
                    if (m_bufferPublicFiles.ContainsKey(GetCurrentPath()) && m_bufferPublicFiles[GetCurrentPath()].Count > 0)
                    {
                        //文件列表，从缓冲区中获取
                        m_listPublicFile = m_bufferPublicFiles[GetCurrentPath()];
                        //文件字典，从缓冲区中获取
                        for (int i = 0; i < m_bufferPublicFiles[GetCurrentPath()].Count; i++)
                        {
                            baseFile file = m_bufferPublicFiles[GetCurrentPath()][i];
                            // Same duplicate-name rule as the normal listing, applied to
                            // m_mapPublicFiles.
                            m_mapPublicFiles.Add(file.FileName(), file);
                        }
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 共享空间文件取自缓冲区  路径：" + GetCurrentPath());
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                    }
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : GetCurrFileList()：" + ex.Message);
            }
            return isSuccess;
            #endregion
        }

        /// <summary>
        /// 通过文件名和传入值，删除缓冲区的预览文件
        /// </summary>
        /// <param name="fileName">文件名，如果是空，则为文件夹</param>
        /// <param name="strPath">path</param>
        /// <returns></returns>
        public static bool DeleteFileFromBuffer(string fileName, string strPath)
        {
            // Drops cached listings under the deleted item and removes the item from its parent's
            // cached listing. An empty fileName means strPath itself is the folder being removed.
            bool isdel = false;
            string path = "";
            if (!string.IsNullOrEmpty(fileName))
            {
                // e.g. strPath "d%2fdocs" and fileName "a.txt" give "d%2fdocs%2fa.txt".
                path = strPath + "%2f" + fileName;
            }
            else
            {
                path = strPath;
            }
            // The keys are copied first because removing from a Dictionary while enumerating its
            // Keys throws InvalidOperationException.
            List<string> normalFileKeys = new List<string>();
            List<string> publicFileKeys = new List<string>();
            normalFileKeys = GetKeysFromBuffer(m_bufferNormalFiles);
            publicFileKeys = GetKeysFromBuffer(m_bufferPublicFiles);

            foreach (string key in normalFileKeys)
            {
                // Contains is a substring test: the folder's own listing and every deeper one are
                // dropped, and so is any key that merely contains the text, e.g. "d%2fdocs2" for
                // path "d%2fdocs". Keys with empty lists are kept.
                if (key.Contains(path) && m_bufferNormalFiles[key].Count > 0)
                {
                    m_bufferNormalFiles.Remove(key);
                }
            }

            foreach (string key in publicFileKeys)
            {
                if (key.Contains(path) && m_bufferPublicFiles[key].Count > 0)
                {
                    m_bufferPublicFiles.Remove(key);
                }
            }

            // The folder is removed from the parent listing by exact name match. Only the first
            // match goes, and the break also stops iteration over the list just changed.
            if (m_bufferNormalFiles.ContainsKey(strPath) && m_bufferNormalFiles[strPath].Count > 0)
            {
                List<baseFile> list = m_bufferNormalFiles[strPath];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].FileName() == fileName)
                    {
                        m_bufferNormalFiles[strPath].Remove(list[i]);
                        isdel = true;
                        break;
                    }
                }
            }
            if (m_bufferPublicFiles.ContainsKey(strPath) && m_bufferPublicFiles[strPath].Count > 0)
            {
                List<baseFile> list = m_bufferPublicFiles[strPath];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].FileName() == fileName)
                    {
                        m_bufferPublicFiles[strPath].Remove(list[i]);
                        isdel = true;
                        break;
                    }
                }
            }

            if (m_bufferRecycleListFile.ContainsKey("Recycle") && m_bufferRecycleListFile["Recycle"].Count > 0)
            {
                List<baseFile> list = m_bufferRecycleListFile["Recycle"];
                for (int i = 0; i < list.Count; i++)
                {
                }
            }
            // True only when a name was removed from a parent listing; dropping whole cache keys
            // does not set it.
            return isdel;
        }

        /// <summary>
        /// 回收站里边删除单个文件，在回收站的缓冲区删除
        /// </summary>
        /// <param name="recyPath"></param>
        /// <returns></returns>
        public static bool DeleteFileFromBufferRecy(string recyPath)
        {
            // Backslashes become "%2f" to match the stored form; e.g. "r\a.txt" becomes
            // "r%2fa.txt". The first cached recycle item whose GetRecyleFile equals it is removed.
            // The tuple-keyed m_bufferRecycleFiles is not touched.
            bool isdel = false;
            string path = "";
            if (!string.IsNullOrEmpty(recyPath))
            {
                path = recyPath.Replace("\\", "%2f");
            }
            else
            {
                path = "";
            }
            if (m_bufferRecycleListFile.ContainsKey("Recycle") && m_bufferRecycleListFile["Recycle"].Count > 0)
            {
                List<baseFile> list = m_bufferRecycleListFile["Recycle"];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].GetRecyleFile() == path)
                    {
                        m_bufferRecycleListFile["Recycle"].Remove(list[i]);
                        isdel = true;
                        break;
                    }
                }
            }
            return isdel;
        }

        /// <summary>
        /// 通过传入的字典获取里边的key
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static List<string> GetKeysFromBuffer(Dictionary<string, List<baseFile>> buffer)
        {
            // Returns a separate list, so callers can remove keys from the dictionary while
            // looping over the result.
            List<string> ls = new List<string>();
            foreach (var key in buffer.Keys)
            {
                ls.Add(key);
            }
            return ls;
        }

        /// <summary>
        /// 通过调用者传入的路径，从buffer缓冲区获取　
        /// 以便于从缓冲区获得任务的总大小，以创建任务
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static long GetTotalSizeFromBuffer(string strPath)
        {
            // Looks up a size in the cached listings without asking the device; the result is 0
            // when the parent listing or the name is not cached, which cannot be told apart from a
            // zero-byte file.
            long totalSize = 0;
            //底层获取时，获得文件名和父目录的名字
            string fileName = Path.GetFileName(strPath.Replace("%2f", "\\"));
            // The parent is converted back to "%2f" separators so it matches the cache key format.
            string parentDir = (GetDirectoryName(strPath.Replace("%2f", "\\"))).Replace("\\", "%2f");

            if (m_bufferNormalFiles.ContainsKey(parentDir))
            {
                // Only logs that a cached parent listing is empty; the lookup below skips it
                // anyway.
                int count = m_bufferNormalFiles[parentDir].Count;
                if (count == 0)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "没有获取到复制文件长度");
                }
            }

            if (m_bufferNormalFiles.ContainsKey(parentDir) && m_bufferNormalFiles[parentDir].Count > 0)
            {
                List<baseFile> list = m_bufferNormalFiles[parentDir];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].FileName() == fileName)
                    {
                        totalSize = list[i].Size();
                        break;
                    }
                }
            }

            // The public cache is checked after the normal one, so a match here replaces a size
            // found there.
            if (m_bufferPublicFiles.ContainsKey(parentDir) && m_bufferPublicFiles[parentDir].Count > 0)
            {
                List<baseFile> list = m_bufferPublicFiles[parentDir];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].FileName() == fileName)
                    {
                        totalSize = list[i].Size();
                        break;
                    }
                }
            }
            return totalSize;
        }
        #endregion

    }
}
