/*
 * Holds the client's session-wide state in static fields of DataInfoManager and exposes it through
 * small static getters and setters. It covers file-list icon lookup, account details forwarded to
 * m_accountInfo, the login device and QR-code info, a clipboard of baseFile items, checks against
 * the running upload and download queues, auto-backup hours and an encrypted INI configuration,
 * plus a few database helpers. LoadFileIcon must fill m_imgFileList and m_icoHash before IcoIndex
 * runs, because IcoIndex reads the folder and unknown keys directly and those lookups fail on an
 * empty map. ClearAll returns the shared fields to their starting values. Configuration values are
 * encrypted with StringEncode on write and decrypted on read, and are stored with Win32
 * private-profile calls.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using SoldeMex.Properties;
using Microsoft.VisualBasic.Devices;

namespace SoldeMex
{
    public partial class DataInfoManager
    {
        /// <summary>
        /// Fills the image list in groups of three, large, medium and small (64, 32 and 16 in the
        /// resource names), and maps each key to the group number rather than to an image index.
        /// After a group is added, (Count - 1) / 3 is that group's number: the first group gives (3
        /// - 1) / 3 = 0, the second (6 - 1) / 3 = 1, and so on, ending with the unknown group at
        /// 17. Every Add must stay a full triple, or all later group numbers shift.
        /// </summary>
        private static void LoadFileIcon()
        {
            // Only the image list is cleared here; m_icoHash is filled with Add, which expects
            // keys that are not already present.
            m_imgFileList.Images.Clear();
            m_imgFileList.Images.Add(Resources.disk_def64);
            m_imgFileList.Images.Add(Resources.disk_def32);
            m_imgFileList.Images.Add(Resources.disk_def16);
            // Device keys are stored as-is, not as extensions. IcoIndex skips Path.GetExtension
            // for exactly these three names so they can find groups 0 to 2.
            m_icoHash.Add("disk", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.SD_def64);
            m_imgFileList.Images.Add(Resources.SD_def32);
            m_imgFileList.Images.Add(Resources.SD_def16);
            m_icoHash.Add("sd_normal", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.USB__3_1_def64);
            m_imgFileList.Images.Add(Resources.USB__3_1_def32);
            m_imgFileList.Images.Add(Resources.USB__3_1_def16);
            m_icoHash.Add("usb_normal", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.folder64);
            m_imgFileList.Images.Add(Resources.folder32);
            m_imgFileList.Images.Add(Resources.folder16);
            m_icoHash.Add("", (m_imgFileList.Images.Count - 1) / 3);
            // This key is the one IcoIndex returns for any directory, whatever its name.
            m_icoHash.Add("文件夹", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.fewfiles);
            m_imgFileList.Images.Add(Resources.fewfiles);
            m_imgFileList.Images.Add(Resources.fewfiles2x);
            m_icoHash[""] = (m_imgFileList.Images.Count - 1) / 3;
            m_icoHash.Add("多文件", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.access64);
            m_imgFileList.Images.Add(Resources.access32);
            m_imgFileList.Images.Add(Resources.access16);
            m_icoHash.Add(".accdb", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.wor64);
            m_imgFileList.Images.Add(Resources.wor32);
            m_imgFileList.Images.Add(Resources.wor16);
            // Several extensions share one group by pointing at the same group number. Here .docx,
            // .doc and .rtf all map to group 6.
            m_icoHash.Add(".docx", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".doc", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".rtf", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.tex64);
            m_imgFileList.Images.Add(Resources.tex32);
            m_imgFileList.Images.Add(Resources.tex16);
            m_icoHash.Add(".txt", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".log", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.ppt64);
            m_imgFileList.Images.Add(Resources.ppt32);
            m_imgFileList.Images.Add(Resources.ppt16);
            m_icoHash.Add(".ppt", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".pptx", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.visio64);
            m_imgFileList.Images.Add(Resources.visio32);
            m_imgFileList.Images.Add(Resources.visio16);
            m_icoHash.Add(".vsdx", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".vsd", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.pic64);
            m_imgFileList.Images.Add(Resources.pic32);
            m_imgFileList.Images.Add(Resources.pic16);
            m_icoHash.Add(".jpg", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".jpeg", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".png", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".ico", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".heic", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.vid64);
            m_imgFileList.Images.Add(Resources.vid32);
            m_imgFileList.Images.Add(Resources.vid16);
            m_icoHash.Add(".mp4", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".avi", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".rm", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".rmvb", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".mov", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".flv", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".wmv", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".mkv", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".vob", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".m4v", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.pdf64);
            m_imgFileList.Images.Add(Resources.pdf32);
            m_imgFileList.Images.Add(Resources.pdf16);
            m_icoHash.Add(".pdf", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.pub64);
            m_imgFileList.Images.Add(Resources.pub32);
            m_imgFileList.Images.Add(Resources.pub16);
            m_icoHash.Add(".pub", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.exc64);
            m_imgFileList.Images.Add(Resources.exc32);
            m_imgFileList.Images.Add(Resources.exc16);
            m_icoHash.Add(".xlsx", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".xls", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.mus64);
            m_imgFileList.Images.Add(Resources.mus32);
            m_imgFileList.Images.Add(Resources.mus16);
            m_icoHash.Add(".mp3", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".flac", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".ape", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".wav", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".m4a", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".aac", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".wma", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.zip64);
            m_imgFileList.Images.Add(Resources.zip32);
            m_imgFileList.Images.Add(Resources.zip16);
            m_icoHash.Add(".zip", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".rar", (m_imgFileList.Images.Count - 1) / 3);
            m_icoHash.Add(".7z", (m_imgFileList.Images.Count - 1) / 3);
            m_imgFileList.Images.Add(Resources.unk64);
            m_imgFileList.Images.Add(Resources.unk32);
            m_imgFileList.Images.Add(Resources.unk16);
            // This fallback group is the last one added. IcoIndex returns it for any extension
            // without its own key.
            m_icoHash.Add("unk", (m_imgFileList.Images.Count - 1) / 3);
        }

        /// <summary>
        /// Returns the stored flag only. It does not rescan the disk list the way CheckShareSpace
        /// does, so the two can differ until SetShareSpaceExist is called.
        /// </summary>
        public static bool IsExistShareSpace()
        {
            return m_bExistShareSpace;
        }

        public static void SetShareSpaceExist(bool isExist)
        {
            m_bExistShareSpace = isExist;
        }

        /// <summary>
        /// Scans the current disk list for an entry whose type string is exactly "share". A null
        /// list, an empty list, or no match all give false.
        /// </summary>
        public static bool CheckShareSpace()
        {
            bool bRet = false;
            if (m_lstDisk != null)
            {
                for (int idx = 0; idx < m_lstDisk.Count; idx++)
                {
                    if (m_lstDisk[idx].strDiskType == "share")
                    {
                        bRet = true;
                        break;
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Returns an icon group number, not an image index. A null or empty input gives -1.
        /// Otherwise the input is lowercased and reduced to its extension, so "Report.DOCX" becomes
        /// ".docx" and maps to group 6. The directory flag wins over any extension. A name with no
        /// extension, such as "readme", and any unmapped extension both give the unknown group.
        /// </summary>
        public static int IcoIndex(string extension, bool bDir)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return -1;
            }
            extension = extension.ToLower();
            if (extension != "disk" && extension != "sd_normal" && extension != "usb_normal")
            {
                try
                {
                    // Path.GetExtension can throw on characters it rejects in a path. The catch
                    // keeps the whole lowercased string, which then usually misses the map and
                    // falls to the unknown group.
                    extension = Path.GetExtension(extension);
                }
                catch { }
            }
            
            // Checked after the extension work, so a directory named "photo.jpg" still gets the
            // folder icon.
            if (bDir)
            {
                return (int)m_icoHash["文件夹"];
            }
            if (string.IsNullOrEmpty(extension))
            {
                return (int)m_icoHash["unk"];
            }
            if (m_icoHash.ContainsKey(extension))
            {
                return (int)m_icoHash[extension];
            }
            return (int)m_icoHash["unk"];
        }

        public static string GetAutoBackupPath()
        {
            return m_strAutoBackupPath;
        }
        public static void SetAutoBackupPath(string strBackupPath)
        {
            m_strAutoBackupPath = strBackupPath;
        }

        /// <summary>
        /// Returns the live list, not a copy. After ClearAll assigns a new list, a reference
        /// obtained earlier still holds the old entries.
        /// </summary>
        public static List<string> GetUsersPathList()
        {
            return m_listUsersPath;
        }
        public static ActiveDataSource GetCurrentDataSource()
        {
            return m_dataSource;
        }
        public static void SetCurrentDataSource(ActiveDataSource datasource)
        {
            m_dataSource = datasource;
        }
        /// <summary>
        /// Rewrites each backslash-slash pair in the public disk path as %2f, the URL
        /// percent-encoding of '/'. For example, "a\/b" becomes "a%2fb". With no public disk set,
        /// the result is an empty string.
        /// </summary>
        public static string GetPublicSharePath()
        {
            string strPath = String.Empty;
            if (m_diskPublic != null)
            {
                strPath = m_diskPublic.strDiskPath.Replace("\\/", "%2f");
            }
            return strPath;
        }
        /// <summary>
        /// The account accessors from here on only forward to m_accountInfo. Their values live in
        /// that object, not in fields of this class.
        /// </summary>
        public static void SetLoginUserName(string strUserName)
        {
            m_accountInfo.setUserName(strUserName);
        }
        public static bool IsAdminLogin()
        {
            return m_accountInfo.IsAdmin();
        }

        public static void SetLoginTime(string strLoginTime)
        {
            m_accountInfo.setLoginTime(strLoginTime);
        }
        public static void SetAccountPasswd(string strPasswd)
        {
            m_accountInfo.setPasswd(strPasswd);
        }
        public static int GetAccountRemainingTime()
        {
            return m_accountInfo.GetRemainingTime();
        }
        public static void SetAccountRemainingTime(int nTime)
        {
            m_accountInfo.SetRemainingTime(nTime);
        }
        public static string GetCurrentUserName()
        {
            return m_accountInfo.getUserName();
        }
        public static ACCOUNT_STATUS GetAccountStatus()
        {
            return m_accountInfo.getAccoutStatus();
        }

        public static string GetShareMD5Code()
        {
            return m_accountInfo.getShareMD5Code();
        }
        public static string GetMD5Code()
        {
            return m_accountInfo.getMD5Code();
        }
        public static void MakeMD5Code()
        {
            m_accountInfo.MakeMD5Code();
        }

        public static void SetAccessCode(string strAccessCode)
        {
            m_accountInfo.setAccessCode(strAccessCode);
        }
        public static void SetAccountStatus(ACCOUNT_STATUS sta)
        {
            if (sta == ACCOUNT_STATUS.LOGIN)
            {
            }
            m_accountInfo.setAccountStatus(sta);
        }
        public static void SetUserID(string strUserID)
        {
            m_accountInfo.SetUserID(strUserID);
        }
        public static void SetRole(string strRole)
        {
            m_accountInfo.SetRole(strRole);
        }

        public static string GetLoginTime()
        {
            return m_accountInfo.getLoginTime();
        }
        /// <summary>
        /// Runs m_db.DbTranscation and returns false instead of throwing if it raises an exception.
        /// The exception message, with class, method and line, is written to the business log.
        /// </summary>
        public static bool DatabaseDbTranscation()
        {
            bool bSuccess = false;
            try
            {
                m_db.DbTranscation();
                bSuccess = true;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName
                                         + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                                         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber()
                                              + "] : " + ex.Message, false, "business");
                bSuccess = false;
            }

            return bSuccess;
        }
        /// <summary>
        /// Same wrapping as DatabaseDbTranscation: a failing m_db.Commit is logged and reported as
        /// false rather than thrown.
        /// </summary>
        public static bool DatabaseCommit()
        {
            bool bSuccess = false;
            try
            {
                m_db.Commit();
                bSuccess = true;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName
                                               + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                                               + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber()
                                                    + "] : " + ex.Message, false, "business");
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Empties the clipboard and clears the cut flag, so the next paste has nothing to move.
        /// </summary>
        public static void ClearClipboardInfo()
        {
            m_clipboardInfo.m_bCut = false;
            m_clipboardInfo.m_listFilePath.Clear();
        }
        /// <summary>
        /// Removes one item by reference, as List.Remove does for a class without its own equality.
        /// When the last item goes, the cut flag is cleared too, so a later insert does not inherit
        /// a stale cut.
        /// </summary>
        public static void ClearClipboardInfo(baseFile file)
        {
            m_clipboardInfo.m_listFilePath.Remove(file);
            if (m_clipboardInfo.m_listFilePath.Count == 0)
            {
                m_clipboardInfo.m_bCut = false;
            }
        }
        /// <summary>
        /// Paste is enabled whenever at least one item is on the clipboard, whether it was copied
        /// or cut.
        /// </summary>
        public static bool CheckPasteEnable()
        {
            bool bRet = false;
            if (m_clipboardInfo.m_listFilePath.Count > 0)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Clears both the transfer queue and the list of all download files, so neither keeps
        /// entries for the other.
        /// </summary>
        public static void ClearAllTransDownload()
        {
            m_TransDownload.Clear();
            m_AllDownloadFile.Clear();
        }
        public static void ClearAllTransUpload()
        {
            m_TransUpload.Clear();
            m_AllUploadFile.Clear();
        }
        /// <summary>
        /// Resets every session field to its starting value. Most collections are replaced with new
        /// instances, so references handed out earlier keep their old contents, while the transfer
        /// queues and file lists are cleared in place. Defaults include backup hours 0 to 24,
        /// download path "C:" and home page "drives". An exception is logged and not rethrown,
        /// which leaves every field after the failing step unchanged.
        /// </summary>
        public static void ClearAll()
        {
            try
            {
                m_bufferNormalFiles = new Dictionary<string, List<baseFile>>();
                m_bufferPublicFiles = new Dictionary<string, List<baseFile>>();
                m_clipboardInfo.Clear();

                m_qrcodeInfo = null;

                m_lstDisk = new List<diskInfo>();
                m_strCurrentPath = String.Empty;
                m_lstCurrFile = new List<baseFile>();
                m_mapCurrFiles = new Dictionary<string, baseFile>();

                m_strPublicDiskPath = String.Empty;
                m_dataSource = ActiveDataSource.DATA_NORMAL;
                m_listPublicFile = new List<baseFile>();
                m_mapPublicFiles = new Dictionary<string, baseFile>();
                m_strPublicCurPath = "";

                m_strAutoBackupPath = null;

                m_listPublicPathRecord = new List<string>();
                // -1 means no history entry is selected. It matches the freshly emptied record
                // list.
                m_nPublicCurPathRecordIndex = -1;
                m_publicPathMove = PATHMOVE.Stop;
                m_pathMove = PATHMOVE.Stop;

                m_bmyspaceLastBtnEnable = false;
                m_bmyspaceNextBtnEnable = false;
                m_bpublicLastBtnEnable = false;
                m_bpublicNextBtnEnable = false;

                m_lstPathDropFileNames = new List<string>();
                m_listPathRecord = new List<string>();
                m_nCurrentPathRecordIndex = -1;
                m_listUsersPath = new List<string>();
                m_strDownLoadPath = "C:";

                m_nAutoBackupStart = 0;
                m_nAutoBackupEnd = 24;

                m_strHomePage = "drives";
                m_diskPublic = null;
                m_listSysFileInfo = new List<SysFileInfo>();

                m_TransUpload.Clear();
                m_TransDownload.Clear();

                m_bUpCancel = false;
                m_bDownCancel = false;

                m_AllUploadFile.Clear();
                m_AllDownloadFile.Clear();

                m_remeberFileConflictRet = DorderixDialogResult.None;
                m_remeberDirectoryConflictRet = DorderixDialogResult.None;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName
                                         + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name
                                         + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber()
                                              + "] : " + ex.Message, false, "business");
            }
        }
        /// <summary>
        /// Reports whether any unfinished running download lies inside srcpath. A source path must
        /// contain srcpath and be strictly longer. For example, with srcpath "/a/b", "/a/b/c.txt"
        /// matches, but "/a/b" itself does not. The test is a substring test, not a prefix test.
        /// Entries in TRANS_DONE are ignored.
        /// </summary>
        public static bool CheckDirIsDownloading(string srcpath)
        {
            bool bRet = false;

            List<baseFile> lstDownload = m_TransDownload.GetRunningTransmitFile();
            if (lstDownload != null)
            {
                for (int idx = 0; idx < lstDownload.Count; idx++)
                {
                    DownloadFile fl = lstDownload[idx] as DownloadFile;

                    if ((fl.GetSrcPath().Contains(srcpath)) && (fl.GetSrcPath().Length > srcpath.Length))
                    {
                        if (fl.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            return bRet;
        }
        /// <summary>
        /// Matches a running upload when either its destination or its source equals the given path
        /// exactly, and it is not yet TRANS_DONE. One matching side is enough.
        /// </summary>
        public static bool CheckFileisUploading(string strFileDestPath , string strFileSrcPath)
        {
            bool bRet = false;
            List<baseFile> lstUpload = m_TransUpload.GetRunningTransmitFile();
            if (lstUpload != null)
            {
                for (int idx = 0; idx < lstUpload.Count; idx++)
                {
                    UploadFile fl = lstUpload[idx] as UploadFile;

                    if (fl.GetDestPath() == strFileDestPath || fl.GetSrcPath() == strFileSrcPath)
                    {
                        if (fl.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                            break;
                        }
                    }

                }
            }
            return bRet;
        }
        /// <summary>
        /// Directory form of CheckFileisUploading. It uses a substring test on either path, so any
        /// unfinished upload whose destination contains destpath, or whose source contains srcpath,
        /// counts as in progress.
        /// </summary>
        public static bool CheckDirIsUploading(string destpath, string srcpath)
        {
            bool bRet = false;
            List<baseFile> lstUpload = m_TransUpload.GetRunningTransmitFile();
            if (lstUpload != null)
            {
                for (int idx = 0; idx < lstUpload.Count; idx++)
                {
                    UploadFile fl = lstUpload[idx] as UploadFile;

                    if (fl.GetDestPath().Contains(destpath) || fl.GetSrcPath().Contains(srcpath))
                    {
                        if (fl.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                            break;
                        }
                    }

                }
            }
            return bRet;
        }

        /// <summary>
        /// Returns true only when the matched disk has strictly more free space than the local file
        /// needs. FileInfo.Length throws if localFile does not exist.
        /// </summary>
        public static bool CheckDiskFreeSpace(string localFile ,  string strFileDestPath)
        {
            bool bRet = false;

            FileInfo fi = null;

            fi = new FileInfo(localFile);

            // Size is rounded up to whole KB. For example, 1500 bytes gives 1500 / 1024 = 1.46,
            // rounded up to 2, and 0 bytes gives 0.
            long nLocalFileSize = (long)Math.Ceiling(fi.Length / 1024.0); // KB

            // Used when no disk path matches the destination, so the result then depends on what
            // diskInfo(0) holds.
            diskInfo diskRet = new diskInfo(0);
            for (int idx = 0; idx < m_lstDisk.Count; idx++)
            {

                if (m_lstDisk[idx].strDiskPath != "")
                {
                    // A disk is chosen by the third '/'-separated segment of its path, with
                    // backslashes stripped. For "/mnt/sda1/x" the segments are "", "mnt", "sda1",
                    // "x", so the disk matches any destination containing "sda1". The first match
                    // wins.
                    string[] strSplit = m_lstDisk[idx].strDiskPath.Split('/');
                    if (strSplit.Length > 2)
                    {
                        strSplit[2] = strSplit[2].Replace("\\", "");
                        if (strFileDestPath.Contains(strSplit[2]))
                        {
                            diskRet = m_lstDisk[idx];
                            break;
                        }
                    }
                   
                }
            }
            // Each value is divided by 1024 with integer truncation before subtracting. The
            // remainders are lost, so the free figure can be off by one unit.
            long nDiskDreeSpace = diskRet.nSpace / 1024 - diskRet.nUsed / 1024;
            if (nDiskDreeSpace > nLocalFileSize)
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// These flags are only stored here. ClearAll resets both to false.
        /// </summary>
        public static void SetUpCancelTransmitFile(bool bCancel)
        {
            m_bUpCancel = bCancel;
        }
        public static bool GetUpCancelTransmitFile()
        {
            return m_bUpCancel;
        }
        public static void SetDownCancelTransmitFile(bool bCancel)
        {
            m_bDownCancel = bCancel;
        }
        public static bool GetDownCancelTransmitFile()
        {
            return m_bDownCancel;
        }

        /// <summary>
        /// A null file is ignored. Duplicates are not checked, so the same item can be added twice.
        /// </summary>
        public static void ClipboardInfoInsert(baseFile file)
        {

            if (file == null)
            {
                return;
            }
            m_clipboardInfo.m_listFilePath.Add(file);
        }
        public static string HomePagePath()
        {
            return m_strHomePage;
        }
        /// <summary>
        /// Builds a new list of full paths on each call, so changing it does not touch the
        /// clipboard.
        /// </summary>
        public static List<string> GetClipboardInfo()
        {
            List<string> list = new List<string>();
            foreach (baseFile file in m_clipboardInfo.m_listFilePath)
            {
                list.Add(file.FileFullPath());
            }
            return list;
        }
        /// <summary>
        /// Finds the first clipboard item whose full path equals the argument exactly and reports
        /// whether it is a directory. An empty argument or no match gives false.
        /// </summary>
        public static bool ClipboardInfoIsDir(string strFileInfo)
        {
            bool bRet = false;
            if (string.IsNullOrEmpty(strFileInfo))
            {
                return bRet;
            }
            foreach (baseFile file in m_clipboardInfo.m_listFilePath)
            {
                if (file.FileFullPath() == strFileInfo)
                {
                    bRet = file.IsDirectory();
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Same exact full-path search as ClipboardInfoIsDir, but it returns the item itself. An
        /// empty argument or no match gives null.
        /// </summary>
        public static baseFile GetClipboardFileItem(string strFileInfo)
        {
            baseFile cbFile = null;
            if (string.IsNullOrEmpty(strFileInfo))
            {
                return cbFile;
            }
            foreach (baseFile file in m_clipboardInfo.m_listFilePath)
            {
                if (file.FileFullPath() == strFileInfo)
                {
                    cbFile = file;
                    break;
                }
            }
            return cbFile;
        }
        public static void SetClipboardCut(bool bCut)
        {
            m_clipboardInfo.m_bCut = bCut;
        }
        public static bool ClipboardCut()
        {
            return m_clipboardInfo.m_bCut;
        }

        public static void SetDownLoadPath(string strDownLoadPath)
        {
            m_strDownLoadPath = strDownLoadPath;
        }

        /// <summary>
        /// The path goes straight to ThumbManage. GetCachePath returns it passed through
        /// GetDirectoryName, so the value read back need not equal the one set.
        /// </summary>
        public static void SetCachePath(string strCachePath)
        {
            ThumbManage.SetThumbCachePath(strCachePath);
        }

        public static string GetDownLoadPath()
        {

            return m_strDownLoadPath;
        }

        public static string GetCachePath()
        {
            string strRet = ThumbManage.GetThumbCachePath();
            strRet = GetDirectoryName(strRet);
            return strRet;
        }
        /// <summary>
        /// Valid requires both a stored info object and a non-null strInfo. An object created only
        /// by SetQRCodeRct stays invalid until SetQRcode supplies info.
        /// </summary>
        public static bool IsQRCodeVaild()
        {
            bool bValid = false;
            if (m_qrcodeInfo != null && m_qrcodeInfo.strInfo!=null)
            {
                bValid = true;
            }
            return bValid;
        }
        /// <summary>
        /// Null info is ignored. A strRct already held is copied onto the new info and replaces
        /// whatever it carried, so calling SetQRCodeRct first keeps that value. The device UID
        /// always becomes info.strInfo.
        /// </summary>
        public static void SetQRcode(QRcodeInfo info)
        {
            if (info == null)
            {
                return;
            }
            if (m_qrcodeInfo != null)
            {
                info.strRct = m_qrcodeInfo.strRct;
            }

            m_qrcodeInfo = info;
            m_DeviceInfo.m_strUID = info.strInfo;
            //更新deviceinfo
            if (m_DeviceInfo.m_strMAC == null)
            {

                m_DeviceInfo.FromQRcodeInfo(info);
                InsertDeviceInfo(m_DeviceInfo);
            }
            // The stored UID is "uid:rct" when an rct is present, and the bare UID otherwise. For
            // example, "u1" with rct "9" is stored as "u1:9".
            if (!string.IsNullOrEmpty(m_qrcodeInfo.strRct))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "更新uuid" + m_DeviceInfo.m_strUID + ":" + m_qrcodeInfo.strRct, false, "business");
                UpdateDeviceUID(m_DeviceInfo.m_strUID + ":" + m_qrcodeInfo.strRct);
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "更新没有o的uuid" + m_DeviceInfo.m_strUID, false, "business");
                UpdateDeviceUID(m_DeviceInfo.m_strUID);
            }
        }
        /// <summary>
        /// Creates an empty QRcodeInfo when none exists, so the rct can be set before the rest of
        /// the QR info arrives.
        /// </summary>
        public static void SetQRCodeRct(string strRct)
        {
            if (m_qrcodeInfo == null)
            {
                m_qrcodeInfo = new QRcodeInfo();
            }
            if (m_qrcodeInfo != null)
            {
                m_qrcodeInfo.strRct = strRct;
            }
        }
        public static QRcodeInfo GetQRcode()
        {
            return m_qrcodeInfo;
        }
        public static void SetLoginOption(LOGIN_OPTIONS lp)
        {
            m_nLoginOption = lp;
        }
        public static LOGIN_OPTIONS GetLoginOption()
        {
            return m_nLoginOption;
        }
        public static DeviceInfo GetLoginDevice()
        {
            return m_DeviceInfo;
        }
        /// <summary>
        /// Null is ignored. If the new device has no UID but the current one does, the UID carries
        /// over before the device is replaced. The result is then pushed to ServerMsg, so the
        /// server message layer sees the same UID.
        /// </summary>
        public static void SetLoginDevice(DeviceInfo dev)
        {
            if (dev == null)
            {
                return;
            }

            try
            {
                if (string.IsNullOrEmpty(dev.m_strUID) && m_DeviceInfo != null && !string.IsNullOrEmpty(m_DeviceInfo.m_strUID))
                {
                    dev.m_strUID = m_DeviceInfo.m_strUID;
                }
            }
            catch 
            {

            }

            m_DeviceInfo = dev;
            ServerMsg.SetDEVInfo(dev.m_strUID, dev.m_strSerialNo, dev.m_strDeviceSoftVersion, dev.m_strIPv4Address, dev.m_strDeviceDesc);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "uuID是" + dev.m_strUID, false, "business");


        }
        /// <summary>
        /// The two hours are stored without checking their range or that start is before end.
        /// ClearAll resets them to 0 and 24.
        /// </summary>
        public static void SetAutoBackupTime(int nStart, int nEnd)
        {
            m_nAutoBackupStart = nStart;
            m_nAutoBackupEnd = nEnd;
        }
        public static int GetAutoBackupStart()
        {
            return m_nAutoBackupStart;
        }
        public static int GetAutoBackupEnd()
        {
            return m_nAutoBackupEnd;
        }
        //读取
        public static string GetConfig(string strDesc)
        {
            if (string.IsNullOrEmpty( strDesc))
            {
                return null;
            }

            string Config = m_strDataDirectory + "\\Config.INI";
            if (!File.Exists(Config))
            {
                string AutoBackupTime = "[BackupTime]";
                FileStream create = new FileStream(Config, FileMode.Create, FileAccess.Write);
                StreamWriter head = new StreamWriter(create);
                head.WriteLine(AutoBackupTime);

                string start = StringEncode.AESEncrypt("0",AESKEY);
                AutoBackupTime = "AutoBackupStart=" + start;
                head.WriteLine(AutoBackupTime);

                string end = StringEncode.AESEncrypt("24", AESKEY);
                AutoBackupTime = "AutoBackupEnd=" + end;
                head.WriteLine(AutoBackupTime);

                head.Close();
                create.Close();
               

            }
            

            StringBuilder sb = new StringBuilder(500);

            // GetPrivateProfileString fills at most the 500-character buffer, so a longer stored
            // value is cut off before decryption.
            WinApi.GetPrivateProfileString("BackupTime", strDesc, "", sb, 500,Config );
            string strVal = sb.ToString();
            string strBackupTime = StringEncode.AESDecrypt(strVal,null);
            
            return strBackupTime;

        }
        /// <summary>
        /// Writes into the BackupTime section of the same file. Empty names or values are ignored
        /// rather than written as blanks.
        /// </summary>
        public static void ModifyConfig(string strDesc, string BackupTime)
        {
            if (string.IsNullOrEmpty(strDesc) || string.IsNullOrEmpty(BackupTime))
            {
                return;
            }
            string Config = m_strDataDirectory + "\\Config.INI";
            StringBuilder sb = new StringBuilder(500);
          
          
            string str = StringEncode.AESEncrypt(BackupTime,null);
            WinApi.WritePrivateProfileString("BackupTime", strDesc, str, Config);
        }
        /// <summary>
        /// Writes any section and key in Config.INI, encrypting the value first. The file is
        /// created by the Win32 write call if it does not exist.
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value)
        {
            string Config = m_strDataDirectory + "\\Config.INI";

          
            string str = StringEncode.AESEncrypt(Value,AESKEY);
            WinApi.WritePrivateProfileString(Section, Key, str, Config);
        }
        /// <summary>
        /// Reads the value stored by IniWriteValue and decrypts it. The same 500-character limit
        /// applies, and a missing key is read as an empty string.
        /// </summary>
        public static string IniReadValue(string Section, string Key)
        {
            string Config = m_strDataDirectory + "\\Config.INI";

            
            StringBuilder sb = new StringBuilder(500);
            int i = WinApi.GetPrivateProfileString(Section, Key, "", sb, 500, Config);
            string strVal = sb.ToString();

            string str = StringEncode.AESDecrypt(strVal,AESKEY);
            return str;
        }
        public static string IniReadupdateValue(string Section, string Key)
        {
            string Config = Application.StartupPath + "\\update\\update.ini";

            
            StringBuilder sb = new StringBuilder(500);
            int i = WinApi.GetPrivateProfileString(Section, Key, "", sb, 500, Config);
            string strVal = sb.ToString();
            
            string str = StringEncode.AESDecrypt(strVal,AESKEY);
            return str;
        }

        public static bool ExistINIFile(string fileName)
        {
            string filePath = m_strDataDirectory + "\\" + fileName;
            return File.Exists(filePath);
        }

        public static string GetPasswordbyUsername(string UserName)
        {
            // Single quotes in the name are doubled so the name stays inside the SQL string
            // literal, for example ab'c becomes ab''c. A null name is treated as empty.
            string sql = "select * from UserAccount where UserName in('" + (UserName ?? string.Empty).Replace("'", "''") + "')";
            string str = m_db.GetPassword(sql);
            return str;
        }
        private static bool CreateDeviceInfoTable()
        {
            // serial is the primary key, so the table holds at most one row per device serial
            // number.
            string sql = "create table deviceinfo(mac varchar(64) ,ip varchar(64),serial varchar(64) primary key,softversion varchar(64),desc varchar(64),dspversion varchar(64),devicetype varchar(32),port varchar(32),actived bool,uuid varchar(64),userdesc varchar(256),rct varchar(32))";
            return m_db.Execute(sql);
        }
        private static bool DelateDeviceInfoTable()
        {
            string sql = "drop table deviceinfo";
            return m_db.Execute(sql);
        }
        /// <summary>
        /// Returns an empty string for a null or empty table name without querying the database.
        /// </summary>
        private static string GetTableKey(string tablename)
        {
            if (!string.IsNullOrEmpty(tablename))
            {
                return m_db.ReadKeyExecute(tablename);
            }
            return "";
        }
        private static bool CreateBasicInfoTable()
        {
            // ossysterm is the primary key, so each value can appear only once.
            string sql = "create table basicinfotable(ossysterm varchar(64) primary key ,isoutside bool,language varchar(64),setuppath varchar(256),netline int,DPI int)";
            return m_db.Execute(sql);
        }

        private static bool CreatVideoTable()
        {
            // No primary key is declared, so the same user, file and device can be recorded more
            // than once.
            string sql = "create table videotb( user varchar(64) , filepath varchar(64) , deviceid varchar(64) , playtime int)";
            return m_db.Execute(sql);
        }
    }
}
