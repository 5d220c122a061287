/*
 * Handles the my-space form's open, paste, cut and copy actions on the remote file list, all
 * through shared DataInfoManager state: the current path, the active data source (normal or
 * public) and the clipboard list. Remote paths join their segments with "%2f", and a literal "%"
 * in a pasted local name is written as "%25". OpenFile turns a double-click into folder or disk
 * navigation, a video or picture viewer, or a remote open-for-edit. OnFilePreCut and OnFilePreCopy
 * fill the clipboard. OnFileMoveCopy later turns it into a move or copy task whose progress window
 * calls back to refresh the list, while OnCliBoard queues local paths for upload.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using WebRequestAPP;
using ZXing;
using ZXing.QrCode;
using System.Threading;
using System.Timers;
using HtmlAgilityPack;
using static SoldeMex.FileRequest;
using DriveInfo = System.IO.DriveInfo;
using Timer = System.Threading.Timer;

namespace SoldeMex
{
    /// <summary>
    /// 我的空间界面
    /// </summary>
    public partial class MySpaceForm : BaseForm
    {
        /// <summary>
        /// 我的空间下文件列表的双击回调
        /// </summary>
        /// <param name="plocation"></param>
        public void OpenFile(Point plocation)
        {
            // Both resets happen first, so they have already run even when the method returns
            // early because nothing is selected or the item is busy.
            dorderixCurFileList.setmyspaceInselect(false);
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            //访问的路径
            string strCurPath = DataInfoManager.GetCurrentPath();
            string curFileName = "";

            // Only the selected name is taken here; an empty or null name ends the method before
            // anything else changes.
            curFileName = dorderixCurFileList.GetSelectFileName();

            if (string.IsNullOrEmpty(curFileName))
            {
                return;
            }

            //文件正在上传不可以打开
            if (CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + curFileName))
            {
                // The upload check builds the path as current path + "%2f" + name; for example
                // "docs" and "a.txt" give "docs%2fa.txt". A match shows a tooltip and stops.
                DorderixMessageBox msg = new DorderixMessageBox();
                msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }
            //获取打开文件的路径地址
            int iSelectIndex = 0;
            // iSelectIndex stays 0, so every cell lookup below reads the first selected row, even
            // when several rows are selected.
            int[] selectIndex = dorderixCurFileList.GetSelectFileIndex();
            // The item lookup may return null; both the disabled check and the being-created check
            // then pass, and the open goes on.
            Item temp = dorderixCurFileList.GetItemByFileName(curFileName);
            //禁用状态不允许打开文件或文件夹
            if (temp != null && !temp.m_bEnable)
            {
                DorderixMessageBox msg = new DorderixMessageBox();
                msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("reninglTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }

            //正在创建的文件夹不允许打开
            if (temp != null && temp.m_bCreate)
            {
                DorderixMessageBox msg = new DorderixMessageBox();
                msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("creingTipMsf"),LanguageResx.GetLanResx("promptMsf"));
                return;
            }
            // Location and realLocation are separate cells. strLocation stays null when the
            // Location cell is null and otherwise takes the realLocation value. A null strLocation
            // later selects the disk branch on the drives page, or the path rebuild in the other
            // branch.
            string strSrcPath = dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "Location");

            string strpath = dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "realLocation");
            string strLocation = null;
            if (strSrcPath == null)
            {
                strLocation = strSrcPath;
            }
            else
            {
                strLocation = strpath;
            }

            string strFileSize = dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "Size");
            long iFileSize = 0;

            try
            {
                // Int64.Parse throws on null, empty or non-numeric Size text. The catch records
                // the location once in transmiterrInfo, because the ContainsKey check ignores
                // repeats, then logs and continues with size 0.
                iFileSize = Int64.Parse(strFileSize);
            }
            catch (Exception e)
            {
                if (!string.IsNullOrEmpty(strLocation))
                {
                    if (!DataInfoManager.transmiterrInfo.ContainsKey(strLocation))
                    {
                        // The parse has failed by this point, so the size stored with the location
                        // is always 0.
                        DataInfoManager.transmiterrInfo.Add(strLocation, iFileSize);

                        string strInfo = "文件操作异常 异常路径是：" + strLocation;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, strInfo, true, "business");
                    }
                }

                // This log entry is written whether or not a location was known, and the open then
                // carries on normally.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "文件列表获取Size 解析异常: " + e.Message, false, "business");
                iFileSize = 0;
            }

            // A row counts as a folder when its Type cell equals the localized folder label. This
            // result is ORed with the name-based directory check further down.
            bool bDir = (dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "Type")) == LanguageResx.GetLanResx("folderMsf");

            // The disk list is entered only when the current path is the literal "drives" and
            // strLocation is null. Otherwise control falls to the general branch below.
            if (strCurPath == "drives" && strLocation == null)
            {
                //双击磁盘

                diskInfo curDisk = DataInfoManager.GetDiskByIndex(selectIndex[iSelectIndex]);
                // The disk at the selected row index is rebuilt into its display name and compared
                // with the clicked name. A mismatch is only logged here, but it also blocks the
                // open in the check below.
                string strDiskName = DataInfoManager.GetDiskname(curDisk.strDiskPath, curDisk.strDiskName, curDisk.disk_nickname, curDisk.strDiskType, curDisk.outdevicename);
                if (strDiskName != curFileName)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Open disk Error!", false, "business");
                }

                // Opening a disk needs a passing format check and a matching name. If either
                // fails, the else branch shows the format warning instead.
                if (curDisk.CheckDiskFormat() && strDiskName == curFileName)
                {
                    //打开预览界面之前将搜索或筛选前的文件夹缓存到字典中
                    DataInfoManager.SaveToBuffer();
                    //更新当前路径
                    ACTION_FROM temp_from_data = ACTION_FROM.FROM_DEFAULT;
                    // Path and list request use the normal or public action according to the data
                    // source; with any other source neither runs. The disk path has each
                    // backslash-slash pair turned into "%2f", so "a\/b" gives "a%2fb".
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        temp_from_data = ACTION_FROM.FROM_FILELIST;
                        DataInfoManager.SetCurrentPath(curDisk.strDiskPath.Replace("\\/", "%2f"), temp_from_data);
                        RequestManager.GetFileList(curDisk.strDiskPath.Replace("\\/", "%2f"), ACTION_FROM.FROM_FILELIST);
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        temp_from_data = ACTION_FROM.FORM_PUBLICLIST;
                        DataInfoManager.SetCurrentPath(curDisk.strDiskPath.Replace("\\/", "%2f"), temp_from_data);
                        RequestManager.GetFileList(curDisk.strDiskPath.Replace("\\/", "%2f"), ACTION_FROM.FORM_PUBLICLIST);
                    }
                    //预览界面设置数据源显示
                    SetFileList();

                    //获取到OK的文件夹
                    if (DataInfoManager.GetCurrFileList())
                    {
                        //更新文件列表
                        ClearFileList();
                        // Both outcomes of GetCurrFileList clear and redraw the list and update
                        // the path bar. On false the loading circle is also switched on.
                        UpDateFileList(true);
                        //设置文件路径字符串滚动右移
                        UpdateFullPath(curDisk.strDiskPath.Replace("\\/", "%2f"));
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList(true);
                        UpdateFullPath(curDisk.strDiskPath.Replace("\\/", "%2f"));
                        //显示loading等待界面
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    if (strLocation != null)
                    {
                        if (!DataInfoManager.transmiterrInfo.ContainsKey(strLocation))
                        {
                            DataInfoManager.transmiterrInfo.Add(strLocation, iFileSize);

                            string strInfo = "文件操作异常 异常路径是：" + strLocation;
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, strInfo, true, "business");
                        }
                    }

                    // Reached when the disk fails its format check or its display name does not
                    // match the clicked name.
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("formExTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
            else if (!string.IsNullOrEmpty(strCurPath) && !string.IsNullOrEmpty(curFileName))
            {
                if (strLocation == null)
                {
                    // Without a Location, the path is rebuilt from the current path and the name,
                    // and the size comes from DataInfoManager instead of the Size cell.
                    strLocation = strCurPath + "%2f" + curFileName;
                    iFileSize = DataInfoManager.GetFileSize(curFileName);
                }
                else
                {
                    //文件名称已被修改
                    if (Path.GetFileName(strLocation.Replace("%2f", "\\")) != curFileName)
                    {
                        // A renamed row still carries its old name at the end of the location. For
                        // example, "x%2fold.txt" reads as "x\old.txt", whose name "old.txt"
                        // differs from "new.txt", so the location becomes "x%2fnew.txt".
                        strLocation = strLocation.Replace(Path.GetFileName(strLocation.Replace("%2f", "\\")), curFileName);
                    }
                }

                // The single | evaluates both operands, so IsDirectory is always called, even when
                // the Type cell already says folder.
                if (DataInfoManager.IsDirectory(curFileName)|bDir)
                {
                    //显示该路径下的所有文件
                    ACTION_FROM temp_from_data = ACTION_FROM.FROM_DEFAULT;
                    //打开预览界面之前将搜索或筛选前的文件夹缓存到字典中
                    DataInfoManager.SaveToBuffer();
                    // Unlike the disk branch, the visible list is emptied right after buffering,
                    // before the new path is set and requested.
                    dorderixCurFileList.ClearAllFile();
                    //文件夹更新当前路径
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        temp_from_data = ACTION_FROM.FROM_FILELIST;
                        // strLocation may still hold backslashes from realLocation. Each one
                        // becomes "%2f" for the current path, the list request and the path bar
                        // alike.
                        DataInfoManager.SetCurrentPath(strLocation.Replace("\\", "%2f"), temp_from_data);
                        RequestManager.GetFileList(strLocation.Replace("\\", "%2f"), ACTION_FROM.FROM_FILELIST);
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        temp_from_data = ACTION_FROM.FORM_PUBLICLIST;
                        DataInfoManager.SetCurrentPath(strLocation.Replace("\\", "%2f"), temp_from_data);
                        RequestManager.GetFileList(strLocation.Replace("\\", "%2f"), ACTION_FROM.FORM_PUBLICLIST);
                    }
                    //预览界面设置数据源显示
                    SetFileList();

                    //获取到OK的文件夹
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList(true);
                        //设置文件路径字符串滚动右移
                        UpdateFullPath(strLocation.Replace("\\", "%2f"));
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList(true);
                        //设置文件路径字符串滚动右移
                        UpdateFullPath(strLocation.Replace("\\", "%2f"));
                        //显示loading等待界面
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    // Anything that is not a folder is tried in this order: the video player, the
                    // picture viewer, the already-open warning, and finally the remote
                    // open-and-edit.
                    if (WinApi.IsVideolist(strLocation))
                    {
                        BuriedPoint.updateFunctionInfo("videoplay");
                        // m_videoForm decides between creating the first player and replacing an
                        // existing one. Both paths build the player in the same way.
                        if (m_videoForm == null)
                        {
                            // The resume time stays 0 for entries that match the music check.
                            // Otherwise it is looked up by current user, encoded path and the
                            // login device serial number.
                            int time = 0;
                            if (!WinApi.Ismusiclist(strLocation))
                            {
                                time = DataInfoManager.GetVideoTime(DataInfoManager.GetCurrentUserName(), strLocation.Replace("\\", "%2f"), DataInfoManager.GetLoginDevice().m_strSerialNo);
                            }


                            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                            {
                                // The first URL of the download set is passed by ref to
                                // RequestMakerVideo, which can rewrite it. Its last flag follows
                                // GetBaseOneSta.
                                STR_URL url = RequestManager.MakeDownLoadVideoUrl(strLocation.Replace("\\", "%2f"));
                                string videoUrl = url.GetUrl(0);
                                if (HttpUtility.GetBaseOneSta())
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, true);
                                }
                                else
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, false);
                                }
                                // The player gets the list's own item list, the current video list
                                // and the normal file map. The public branch differs only in
                                // passing the public file map.
                                List<Item> videoitems = dorderixCurFileList.m_listItems;
                                m_videoForm = new TransForm(videoUrl, strLocation.Replace("\\", "%2f"), time,
                                        DataInfoManager.m_lstCurrVideoFile, DataInfoManager.m_mapCurrFiles, videoitems, DataInfoManager.GetMD5Code());
                                m_videoForm.Show();
                            }
                            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
                            {
                                STR_URL url = RequestManager.MakeDownLoadVideoUrl(strLocation.Replace("\\", "%2f"));
                                string videoUrl = url.GetUrl(0);
                                if (HttpUtility.GetBaseOneSta())
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, true);
                                }
                                else
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, false);
                                }
                                List<Item> videoitems = dorderixCurFileList.m_listItems;
                                m_videoForm = new TransForm(videoUrl, strLocation.Replace("\\", "%2f"), time,
                                        DataInfoManager.m_lstCurrVideoFile, DataInfoManager.m_mapPublicFiles, videoitems, DataInfoManager.GetMD5Code());
                                m_videoForm.Show();
                            }
                        }
                        else
                        {
                            //播放器存在要关掉
                            m_videoForm.closeplayhand();
                            // The existing player is told to close its playback first. The field
                            // is then overwritten with a new player built exactly as in the
                            // first-open branch.
                            int time = 0;
                            if (!WinApi.Ismusiclist(strLocation))
                            {
                                time = DataInfoManager.GetVideoTime(DataInfoManager.GetCurrentUserName(), strLocation.Replace("\\", "%2f"), DataInfoManager.GetLoginDevice().m_strSerialNo);
                            }
                            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                            {
                                //视频全路径获取
                                STR_URL url = RequestManager.MakeDownLoadVideoUrl(strLocation.Replace("\\", "%2f"));
                                string videoUrl = url.GetUrl(0);
                                if (HttpUtility.GetBaseOneSta())
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, true);
                                }
                                else
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, false);
                                }
                                List<Item> videoitems = dorderixCurFileList.m_listItems;
                                m_videoForm = new TransForm(videoUrl, strLocation.Replace("\\", "%2f"), time,
                                        DataInfoManager.m_lstCurrVideoFile, DataInfoManager.m_mapCurrFiles, videoitems, DataInfoManager.GetMD5Code());
                                m_videoForm.Show();
                            }
                            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
                            {
                                //视频全路径获取
                                STR_URL url = RequestManager.MakeDownLoadVideoUrl(strLocation.Replace("\\", "%2f"));
                                string videoUrl = url.GetUrl(0);
                                if (HttpUtility.GetBaseOneSta())
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, true);
                                }
                                else
                                {
                                    HttpUtility.RequestMakerVideo(ref videoUrl, true, false);
                                }
                                List<Item> videoitems = dorderixCurFileList.m_listItems;
                                m_videoForm = new TransForm(videoUrl, strLocation.Replace("\\", "%2f"), time,
                                        DataInfoManager.m_lstCurrVideoFile, DataInfoManager.m_mapPublicFiles, videoitems, DataInfoManager.GetMD5Code());
                                m_videoForm.Show();
                            }
                        }
                    }
                    else if (WinApi.IsPiclist(strLocation))
                    {                        
                        BuriedPoint.updateFunctionInfo("pictureplay");
                        // The picture viewer uses the same create-or-replace pattern, keyed on
                        // m_picForm. Each new viewer subscribes this form's download and delete
                        // handlers.
                        if (m_picForm == null)
                        {
                            string strModTime = dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "MDate");
                            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                            {
                                List<Item> benditems = dorderixCurFileList.m_listItems;
                                // The normal source pairs the current picture list with the normal
                                // file map. The public source uses the public picture list and the
                                // public map.
                                m_picForm = new PictureForm1(strLocation,
                                                                benditems, DataInfoManager.m_lstCurrPicFile, DataInfoManager.m_mapCurrFiles);
                                m_picForm.downloadclick += picdownclick;
                                m_picForm.deleteclick += picdeleteclick;
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.Show();
                            }
                            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
                            {
                                List<Item> publicitems = dorderixCurFileList.m_listItems;
                                m_picForm = new PictureForm1(strLocation,
                                                                publicitems, DataInfoManager.m_listPublicPicFile, DataInfoManager.m_mapPublicFiles);
                                m_picForm.downloadclick += picdownclick;
                                m_picForm.deleteclick += picdeleteclick;
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.Show();
                            }
                        }
                        else
                        {
                            // The old viewer is closed and disposed before the field is
                            // reassigned. A new viewer is then built as in the first-open branch.
                            m_picForm.Close();
                            m_picForm.Dispose();
                            string strModTime = dorderixCurFileList.GetCellValue(selectIndex[iSelectIndex], "MDate");
                            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                            {
                                //初始化数组
                                List<Item> benditems = dorderixCurFileList.m_listItems;
                                m_picForm = new PictureForm1(strLocation,
                                                                benditems, DataInfoManager.m_lstCurrPicFile, DataInfoManager.m_mapCurrFiles);
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.downloadclick += picdownclick;
                                m_picForm.deleteclick += picdeleteclick;
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.Show();
                            }
                            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
                            {
                                List<Item> publicitems = dorderixCurFileList.m_listItems;
                                m_picForm = new PictureForm1(strLocation,
                                                                publicitems, DataInfoManager.m_listPublicPicFile, DataInfoManager.m_mapPublicFiles);
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.downloadclick += picdownclick;
                                m_picForm.deleteclick += picdeleteclick;
                                m_picForm.StartPosition = FormStartPosition.CenterScreen;
                                m_picForm.Show();
                            }
                        }
                    }
                    else if (FileTransmit.FileIsOPen(strLocation.Replace("\\", "%2f")))
                    {//文件已经被打开
                        // The encoded path is compared with files already open for editing. A
                        // match only warns, and no second open is started.
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("openingTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                    else
                    {
                        //打开非预览格式文件
                        bool bRet = FileTransmit.OpenAndEdit(strLocation.Replace("\\", "%2f"), iFileSize);
                        //文件过大
                        if (!bRet)
                        {
                            //提示文件太大
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("fLargeTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        }
                        else
                        {
                            //可以打开文件循环标志
                            dorderixCurFileList.SetLoadingCircle(selectIndex[iSelectIndex], true);
                            // The row's loading circle is already on. The location is stored as
                            // given, before "%2f" encoding, as the remote file being waited on.
                            // When OpenAndEdit returns false, only the size warning appears.
                            m_strWaitingRemoteFile = strLocation;
                        }
                    }
                }
            }

            // This runs after every branch that did not return early, including file opens and the
            // disk warning. Next is disabled, previous is enabled, and both states are saved for
            // the active source.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                //记住本版本找回上下级按钮的状态
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                DataInfoManager.m_bmyspaceNextBtnEnable = false;
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                //记住本版本找回上下级按钮的状态
                BtnNextPath.Enabled = false;
                BtnLastPath.Enabled = true;
                DataInfoManager.m_bpublicLastBtnEnable = true;
                DataInfoManager.m_bpublicNextBtnEnable = false;
            }
        }

        /// <summary>
        /// 文件列表Ctrl+V粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCliBoard(object sender, EventArgs e)
        {
            //当前路径为drives是不可上传文件夹
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                // sender carries the local paths as a List<string>; any other type makes this cast
                // throw.
                List<string> localPathList = (List<string>)sender;
                // One conflict processor collects every item of this paste, so conflicts are
                // resolved together before anything is queued for upload.
                FileConflictProcess fileconflict = new FileConflictProcess();
                fileconflict.DeteleTransCompleteList += OnDeteleTransCompleteList;//文件传输队列清除操作回调方法
                fileconflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                string curSourcepath = DataInfoManager.GetCurrentPath();
                // SetUpLoadFromDatabase(false) is called once per paste, and only when there is at
                // least one path.
                if (localPathList.Count > 0)
                {
                    //将要上传的文件加入数据库
                    FileTransmit.SetUpLoadFromDatabase(false);
                }
                for (int i = 0; i < localPathList.Count; i++)
                {
                    string strlocalPath = localPathList[i];
                    FileInfo dropFileInfo = new FileInfo(strlocalPath);
                    // Directory.Exists picks the branch. Any path that is not an existing
                    // directory goes to the file branch, including one that no longer exists.
                    if (Directory.Exists(strlocalPath))
                    {
                        //路径的"%25"编码为"%"
                        string strDir = strlocalPath.Replace("%", "%25");
                        // A literal "%" in the name becomes "%25" before joining. For example,
                        // folder "C:\tmp\50%" pasted into "docs" targets "docs%2f50%25".
                        string strTargetPath = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(strDir);
                        UploadDirectory fileinfo = FileFactory.Instance().CreateUploadDirectory(strlocalPath, strTargetPath);
                        fileconflict.AddUpLoadFile(fileinfo, curSourcepath);
                    }
                    else
                    {
                        //路径的"%25"编码为"%"
                        string strFile = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(strlocalPath).Replace("%", "%25");
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "刷新界面" + Path.GetFileName(strlocalPath), false, "business");
                        // A failed free-space check returns at once. Items already added in this
                        // call are then neither conflict-checked nor queued.
                        if (!DataInfoManager.CheckDiskFreeSpace(strlocalPath, strFile))
                        {
                            //磁盘可用空间不足给出提示
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceTipMsf"), LanguageResx.GetLanResx("noSpaceMsf"), DorderixMessageBoxButtons.OK);
                            //磁盘可用空间不足直接退出
                            return;
                        }
                        string strlocalUrl = strlocalPath;
                        string strDestPath = strFile;
                        // The upload file is built from the local path, then given its encoded
                        // destination. SetDirectory receives a fresh Directory.Exists result.
                        UploadFile fileinfo = FileFactory.Instance().CreateUploadFile(strlocalUrl, true);
                        fileinfo.SetDestPath(strDestPath);
                        fileinfo.SetDirectory(Directory.Exists(strlocalPath));
                        fileconflict.AddUpLoadFile(fileinfo, curSourcepath);
                    }

                }
                // Conflict handling runs after all paths are added. Only the entries in its
                // process map go onto m_queUploadFile, in index order.
                fileconflict.ConflictProcess();
                for(int i=0; i< fileconflict.GetProcessFileMap().Count(); i++)
                {
                    baseFile f = fileconflict.GetProcessFileMap()[i];
                    m_queUploadFile.Enqueue(f);
                }
            }
        }

        /// <summary>
        /// 文件列表ctrl+c/x 剪切复制粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileMoveCopy(object sender, EventArgs e)
        {
            //当前路径为drives是不可整理或粘贴
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                // sender is the target row index. -1 pastes into the current folder, and a valid
                // row pastes into that row's item. Any other value leaves destFilePath empty.
                int targetIndex = (int)sender;
                int taskThreadID = -1;
                // The clipboard list is the one filled by OnFilePreCut or OnFilePreCopy. If it is
                // empty, the method ends here with nothing changed.
                List<string> oDataPathList = DataInfoManager.GetClipboardInfo();
                if (0 == oDataPathList.Count)
                {
                    return;
                }
                List<baseFile> files = DataInfoManager.GetCurrentFilesList();
                // Retain stays the conflict policy whenever the version check below is false and
                // no dialog is shown.
                Copystatus eCopystatus = Copystatus.Retain;    // 文件冲突处理
                string destFilePath = "";               // 目的文件夹
                if (-1 != targetIndex && targetIndex < dorderixCurFileList.GetItemCount())
                {
                    // Column 0 holds the item name; for example, current "docs" and row "pics"
                    // give "docs%2fpics".
                    destFilePath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(targetIndex, 0);
                }
                else if (-1 == targetIndex)
                {
                    destFilePath = DataInfoManager.GetCurrentPath();
                }
                // A destination under the users folder is refused before any dialog is shown or
                // any task is built.
                if (IsUsersPath(destFilePath))
                {
                    //外层文件夹使用【用户】命名时无法执行整理、删除、剪切、复制、拖拽移动操作
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userDragTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }

                // The three maps share keys: the clipboard index of each entry that passes the
                // checks below. Keys can therefore have gaps where entries were skipped.
                Dictionary< int, string> srclist = new Dictionary< int, string>();
                Dictionary< int, string> dstlist = new Dictionary< int, string>();
                Dictionary< int, bool> isDirs = new Dictionary< int, bool>();

                //版本版为1.25才进行冲突处理弹框
                if (DataInfoManager.Getversionwith1_25())
                {
                    // The conflict dialog appears only when Getversionwith1_25 is true. Its text
                    // and type follow the clipboard's cut flag.
                    DorderixMessageBoxCopy copyMsgBox = new DorderixMessageBoxCopy();
                    string msgContant = "";
                    //复制时的提示
                    if (DataInfoManager.ClipboardCut())
                    {
                        msgContant = LanguageResx.GetLanResx("copytipscut");

                        copyMsgBox.SetMsgType(DorderixMessageType.Cut);
                    }
                    else
                    {
                        msgContant = LanguageResx.GetLanResx("copytipscopy");
                        copyMsgBox.SetMsgType(DorderixMessageType.Copy);
                    }

                    copyMsgBox.SetMessageBox(LanguageResx.GetLanResx("copycuttips4"), msgContant, LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.CoverRetainSkipCheckBox, null);
                    copyMsgBox.ShowDialog();
                    // Cover, Retain and Skip map to the matching copy status. Cancel clears the
                    // clipboard and returns without starting anything. Any other result falls back
                    // to Skip.
                    switch (copyMsgBox.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Cover:
                            eCopystatus = Copystatus.Cover;
                            break;
                        case DorderixDialogResult.Retain:
                            eCopystatus = Copystatus.Retain;
                            break;
                        case DorderixDialogResult.Skip:
                            eCopystatus = Copystatus.Skip;
                            break;
                        case DorderixDialogResult.Cancel:
                            DataInfoManager.ClearClipboardInfo();
                            return;
                        default:
                            eCopystatus = Copystatus.Skip;
                            break;
                    }

                    copyMsgBox.Dispose();
                    copyMsgBox = null;
                }
                //粘贴时如果相同操作的目录为同一个目录，则直接退出
                for (int iIndex = 0; iIndex < oDataPathList.Count; iIndex++)
                {
                    string srcPath = oDataPathList[iIndex];
                    // Contains plus equal length means the two strings are identical, so this
                    // catches only pasting an item onto itself. It warns and moves on to the next
                    // entry.
                    if (destFilePath.Contains(srcPath) && (destFilePath.Length == srcPath.Length))
                    {
                        //相同目录剪切
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("interruptTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        continue;
                    }

                    //粘贴时对原路径和目的路径的重复性判断
                    string strsrcPath = srcPath; //剪切或复制内容的原路径
                    // The destination keeps the source's last segment. For example, source
                    // "a%2fb%2fc.txt" pasted into "a%2fd" gives "a%2fd%2fc.txt".
                    string strDestPath = destFilePath + "%2f" + Path.GetFileName(srcPath.Replace("%2f", "\\"));  //剪切或复制的目的路径
                    //文件或文件夹是否为目录
                    bool IsDir = DataInfoManager.ClipboardInfoIsDir(srcPath);
                    // A cut whose destination equals its source, meaning it is pasted into its own
                    // parent folder, is dropped silently. A copy to the same place is still
                    // submitted.
                    if (string.Equals(strsrcPath, strDestPath) && DataInfoManager.ClipboardCut())
                    {
                        //原路径与目的路径完全相同则不弹框界面提示
                    }
                    else
                    {
                        //剪切完全不同的文件过来
                        srclist.Add(iIndex, strsrcPath);
                        dstlist.Add(iIndex, strDestPath);
                        isDirs.Add(iIndex, IsDir);
                    }

                }

                MessageBoxType eMsgBoxType = MessageBoxType.Copy;
                // SaveToBuffer runs only when at least one entry survives. The cut flag chooses
                // move or copy for the task and for the progress window. With no entries left, the
                // clipboard is cleared instead.
                if (srclist.Count > 0)
                {
                    DataInfoManager.SaveToBuffer();
                    //拥有剪切权限进行剪切，否则进行复制粘贴
                    if (DataInfoManager.ClipboardCut())
                    {
                        taskThreadID = FileTransmit.AddFileMoveCopyTask(srclist, dstlist, isDirs, eCopystatus, true);
                        eMsgBoxType = MessageBoxType.Cut;
                    }
                    else
                    {
                        taskThreadID = FileTransmit.AddFileMoveCopyTask(srclist, dstlist, isDirs, eCopystatus, false);
                        eMsgBoxType = MessageBoxType.Copy;
                    }
                }
                else
                {
                    //当前没有符合剪切的任务
                    DataInfoManager.ClearClipboardInfo();
                }

                //开启待执行的线程
                if (taskThreadID != -1)
                {
                    // A task ID other than -1 gets a progress window wired to the finish and close
                    // handlers below.
                    ProgressForm progressForm = new ProgressForm();
                    progressForm.SetDeleteFile(eMsgBoxType);
                    progressForm.SetTaskThreadID(taskThreadID);
                    progressForm.finishClick += OnBtncopyfinishclick;
                    progressForm.closeClick += OnBtncopycloseclick;
                    // The window is centred on this form. With an 800x600 form and a 400x200
                    // window, the client point is (200, 200), which PointToScreen then maps to
                    // screen coordinates.
                    progressForm.Location = this.PointToScreen(new Point(this.Width / 2 - progressForm.Width / 2, this.Height / 2 - progressForm.Height / 2));
                    progressForm.Show();
                }
                //刷新文件列表
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {

                    // The list is cleared and requested again for the active source, whether or
                    // not a task was started.
                    this.dorderixCurFileList.ClearAllFile();
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    this.dorderixCurFileList.ClearAllFile();
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                }

            }
        }

        private void OnBtncopycloseclick(object sender, EventArgs e)
        {
            // The progress window passes its task ID as sender, and that task is stopped first.
            // Cached entries are then cleared with FROM_FILELIST for both sources, while the
            // refetch uses each source's own action.
            FileTransmit.FileMoveCopyStop((int)sender);
            this.dorderixCurFileList.ClearAllFile();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            }
        }

        private void OnBtncopyfinishclick(object sender, EventArgs e)
        {
            // Runs the same refresh as the close handler, but without stopping the task.
            this.dorderixCurFileList.ClearAllFile();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            }
        }
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilePreCut(object sender, EventArgs e)
        {
            // When the header has the localized path column, each row's path comes from its
            // realLocation cell instead of being built from the current path. The drives check
            // applies only in the other branch.
            if (this.dorderixCurFileList.HeadListContain(LanguageResx.GetLanResx("fPathMsf")))
            {
                int[] fixrow = (int[])sender;
                // The clipboard is emptied and set to cut mode before the loop. Any early exit
                // therefore leaves cut mode on, holding only the entries inserted so far.
                DataInfoManager.ClearClipboardInfo();
                DataInfoManager.SetClipboardCut(true);
                DataInfoManager.SaveToBuffer();

                foreach (int rowindex in fixrow)
                {
                    //文件的实际路径
                    string realpath = this.dorderixCurFileList.GetCellValue(rowindex, "realLocation");
                    // Backslashes become "%2f", so "a\b.txt" gives "a%2fb.txt". This is the form
                    // used for the remote lookup and the transfer checks.
                    string path = realpath.Replace("\\", "%2f");
                    baseFile tf = FileRequest.GetFileItem(path);
                    // Items that are uploading or downloading are skipped with a tooltip, and the
                    // rest of the selection is still processed.
                    if (CheckFileisUploading(path) || CheckDirIsUploading(path))
                    {
                        DorderixMessageBox msg = new DorderixMessageBox();
                        msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    if (FileIsDownloading(path) || DataInfoManager.CheckDirIsDownloading(path))
                    {
                        DorderixMessageBox msg = new DorderixMessageBox();
                        msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    baseFile CopyFile = null;
                    if (tf == null)
                    {
                        // A row with no matching remote item ends the whole method, not just this
                        // row.
                        return;
                    }
                    if (tf.IsDirectory())
                    {
                        // A new remote directory or file object is created with the looked-up
                        // times and size. That object, not the looked-up one, goes onto the
                        // clipboard.
                        CopyFile = FileFactory.Instance().CreateRemoteDirectory(path, tf.CreateTime(), tf.ModifyTime(), tf.Size());
                    }
                    else
                    {
                        CopyFile = FileFactory.Instance().CreateRemoteFile(path, tf.CreateTime(), tf.ModifyTime(), tf.Size());
                    }
                    DataInfoManager.ClipboardInfoInsert(CopyFile);
                }
            }
            else
            {
                //当前路径为drives是不可删除文件夹
                if (DataInfoManager.GetCurrentPath() != "drives")
                {
                    int[] fixrow = (int[])sender;
                    DataInfoManager.ClearClipboardInfo();
                    DataInfoManager.SetClipboardCut(true);
                    DataInfoManager.SaveToBuffer();

                    foreach (int rowindex in fixrow)
                    {
                        // In this branch, the path is the current path plus the row's name from
                        // column 0.
                        string path = DataInfoManager.GetCurrentPath() + "%2f" + this.dorderixCurFileList.GetItemValue(rowindex, 0);
                        if (CheckFileisUploading(path) || CheckDirIsUploading(path))
                        {
                            DorderixMessageBox msg = new DorderixMessageBox();
                            msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                            continue;
                        }
                        if (FileIsDownloading(path) || DataInfoManager.CheckDirIsDownloading(path))
                        {
                            DorderixMessageBox msg = new DorderixMessageBox();
                            msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                            continue;
                        }
                        baseFile File = DataInfoManager.GetFileItemByName(this.dorderixCurFileList.GetItemValue(rowindex, 0));
                        baseFile CopyFile = null;
                        //文件夹不在队列中则退出
                        if (File == null)
                        {
                            // The item is looked up by name in the current list. A missing item
                            // stops the loop, and entries already inserted stay on the clipboard.
                            break;
                        }


                        if (File.IsDirectory())
                        {
                            CopyFile = FileFactory.Instance().CreateRemoteDirectory(path, File.CreateTime(), File.ModifyTime(), File.Size());
                        }
                        else
                        {
                            CopyFile = FileFactory.Instance().CreateRemoteFile(path, File.CreateTime(), File.ModifyTime(), File.Size());
                        }

                        DataInfoManager.ClipboardInfoInsert(CopyFile);

                    }
                }
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilePreCopy(object sender, EventArgs e)
        {
            // Mirrors OnFilePreCut with the cut flag off. Uploading items are still skipped, but
            // downloading items are not checked, and a missing item is skipped instead of ending
            // the loop.
            if (this.dorderixCurFileList.HeadListContain(LanguageResx.GetLanResx("fPathMsf")))
            {
                int[] fixrow = (int[])sender;
                DataInfoManager.ClearClipboardInfo();
                DataInfoManager.SetClipboardCut(false);
                DataInfoManager.SaveToBuffer();

                foreach (int rowindex in fixrow)
                {
                    //文件的实际路径
                    string realpath = this.dorderixCurFileList.GetCellValue(rowindex, "realLocation");
                    string path = realpath.Replace("\\", "%2f");

                    // The lookup runs before the upload check. A null result only skips this row.
                    baseFile tf = FileRequest.GetFileItem(path);
                    if (CheckFileisUploading(path) || CheckDirIsUploading(path))
                    {
                        DorderixMessageBox msg = new DorderixMessageBox();
                        msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    if (tf != null)
                    {
                        baseFile CopyFile = null;
                        if (tf.IsDirectory())
                        {
                            CopyFile = FileFactory.Instance().CreateRemoteDirectory(path, tf.CreateTime(), tf.ModifyTime(), tf.Size());
                        }
                        else
                        {
                            CopyFile = FileFactory.Instance().CreateRemoteFile(path, tf.CreateTime(), tf.ModifyTime(), tf.Size());
                        }

                        DataInfoManager.ClipboardInfoInsert(CopyFile);
                    }
                }
            }
            else
            {
                // As in OnFilePreCut, the name-based branch does nothing while the drives page is
                // shown.
                if (DataInfoManager.GetCurrentPath() != "drives")
                {
                    int[] fixrow = (int[])sender;
                    DataInfoManager.ClearClipboardInfo();
                    DataInfoManager.SetClipboardCut(false);
                    DataInfoManager.SaveToBuffer();

                    foreach (int rowindex in fixrow)
                    {
                        string path = DataInfoManager.GetCurrentPath() + "%2f" + this.dorderixCurFileList.GetItemValue(rowindex, 0);
                        if (CheckFileisUploading(path) || CheckDirIsUploading(path))
                        {
                            DorderixMessageBox msg = new DorderixMessageBox();
                            msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                            continue;
                        }
                        // A name with no match in the current list is skipped, and the loop moves
                        // on to the next row.
                        baseFile File = DataInfoManager.GetFileItemByName(this.dorderixCurFileList.GetItemValue(rowindex, 0));
                        if (File != null)
                        {
                            baseFile CopyFile = null;
                            if (File.IsDirectory())
                            {
                                CopyFile = FileFactory.Instance().CreateRemoteDirectory(path, File.CreateTime(), File.ModifyTime(), File.Size());
                            }
                            else
                            {
                                CopyFile = FileFactory.Instance().CreateRemoteFile(path, File.CreateTime(), File.ModifyTime(), File.Size());
                            }

                            DataInfoManager.ClipboardInfoInsert(CopyFile);
                        }
                    }
                }
            }
        }

        public void Enable()
        {
            // Turns the file list and the path bar back on together.
            this.dorderixCurFileList.Enabled = true;
            this.dorderixFilePathCtrl.Enabled = true;
        }
    }
}
