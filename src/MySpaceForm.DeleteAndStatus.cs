/*
 * Handles the toolbar and timer work of the file-space window: deleting selected entries,
 * switching the view mode, opening the sort menu, moving queued search results and uploaded
 * entries into the file list, and keeping the status bar and buttons current. OnBtnDeleteFile
 * confirms with the user and raises DeleteFile or DeleteDownloadingFile for each entry. It then
 * hands the collected paths to FileTransmit.AddFileMyspaceDelTask and opens a ProgressForm whose
 * finish and close callbacks reload the current folder. OnTimerTick drives most of the rest on
 * each tick: status bar, button state, folder-creation completion, sorting, the share button,
 * thumbnails, queued uploads, upload progress bars, search results, paste enablement and a
 * disk-nickname check. Paths use "%2f" as separator, and many checks rebuild keys as current path
 * + "%2f" + item name, so that format must match wherever those keys are produced.
 */
using SoldeMex.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.DirectUI;
using System.IO;
using Newtonsoft.Json;
using ZXing;
using System.Collections.Concurrent;
using System.Threading;
using System.Management;

namespace SoldeMex
{
    /// <summary>
    /// Mini盒子首页查看文件显示我的空间中显示文件的窗体，窗体作用是查看文件
    /// 
    /// </summary>
    public partial class MySpaceForm : BaseForm
    {
        #region 我的空间窗口所用到的类和变量
        //我的空间删除文件的事件
        //我的空间设置状态栏状态（文字部分）
        //我的空间设置状态栏状态（图标部分）
        //我的空间删除正在下载任务的事件
        //查看已经删除的文件的请求之后，等待盒子响应的时间
        //我的空间删除文件任务的TaskID
        //分享盒子上文件的按钮
        //删除文件按钮
        //切换显示模式的按钮
        //排序按钮
        //排序的菜单
        //图标显示模式的菜单
        //列表显示模式的菜单
        //路径选择控件
        //当前盒子文件列表的控件，显示的盒子文件的显示模式和排序方式的切换，都是在这个控件中设置的
        #endregion
        #region 这一部分的代码如果是私有公用的类变量，那么是我的空间对象严格使用，如果是自己声明在函数里面的变量则是启动新线程使用

        #region 我的空间搜索文件列表的变量
        //搜索结果队列的互斥量
        //搜索结果队列
        //每隔100ms界面上显示搜索结果的最大条数

        #endregion
        //正在显示上传进度的文件名列表
        //定时器触发的计数
        #region 文件列表增加文件的队列
        //增加文件列表项的队列，每隔跳数显示的线程取这个队列
        //添加上传管理的文件队列
        //添加下载管理的文件队列

        #endregion
        //是否是搜索文件列表，这个变量只在显示关闭按钮是有用
        //需要记录我的空间显示文件列表的显示模式，为了在滚动过程中保持显示模式不改变而做的变量
        //创建文件夹是记录的TaskID
        //显示模式的ToolTip控件
        //状态栏变量 
        #endregion
        #region 我的空间显示模式/排序方式菜单的事件处理函数
        /// <summary>
        /// 删除文件按钮按下的响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnDeleteFile(object sender, MouseEventArgs e)
        {
            // Each toolbar handler here calls DistoryEditBox on the list before it reads the
            // selection or changes any list state.
            dorderixCurFileList.DistoryEditBox();
            //获取文件列表中选择的索引
            int[] indexes = dorderixCurFileList.GetSelectFileIndex();
            // Stays -1 unless a delete task is actually registered below; a value of -1 at the end
            // means no progress window is opened.
            int taskid = -1;
            //获取数据源的类型
            ActiveDataSource ata = DataInfoManager.GetCurrentDataSource();
            // Nothing happens, not even a dialog, unless at least one row is selected and the
            // account status is LOGIN.
            if (indexes.Length != 0 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                string strOuterTips = "";
                string strInnerTips = "";
                if (LanguageResx.m_curLan != LanguageResx.Language.EN)
                {
                    // Non-English text is always prefix + count + suffix, e.g. three selected rows
                    // give the delTipMsf text, then 3, then the itemMsf text.
                    strOuterTips = LanguageResx.GetLanResx("delTipMsf") + indexes.Length + LanguageResx.GetLanResx("itemMsf");
                }
                else
                {
                    // English splits singular and plural: with 3 rows the plural prefix, 3 and
                    // itemsMsf are joined, while with 1 row only the delTipMsf text is used and no
                    // number appears.
                    if (indexes.Length > 1)
                    {
                        strOuterTips = LanguageResx.GetLanResx("delItemsTipMsf") + indexes.Length + LanguageResx.GetLanResx("itemsMsf");
                    }
                    else
                    {
                        strOuterTips = LanguageResx.GetLanResx("delTipMsf");
                    }
                }
                //是否添加文字提示
                if (DataInfoManager.Getversionwith1_28())
                {
                    // The extra inner tip is used only when Getversionwith1_28 returns true;
                    // otherwise it stays null unless the USB check below sets it.
                    strInnerTips = LanguageResx.GetLanResx("DeleteOtherTipsMsf");
                }
                else
                {
                    strInnerTips = null;
                }
                string strCurPath = DataInfoManager.GetCurrentPath();
                //根据当前路径的判断是否是USB设备,如果是要修改提示文本为U盘也已删除
                if (strCurPath != null)
                {
                    // Regex.Split is case-insensitive, so both "%2f" and "%2F" separate segments;
                    // a path such as "%2fmnt%2fusb1" yields "", "mnt", "usb1", and that third
                    // segment decides whether the current folder is a usb or sd location.
                    String[] str = System.Text.RegularExpressions.Regex.Split(strCurPath, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (str.Length >= 3)
                    {
                        if (str[2].Contains("usb"))
                        {
                            // Inside a usb or sd folder the inner tip is cleared, overriding the
                            // version-based tip chosen above.
                            strInnerTips = null;
                        }
                        else if (str[2].Contains("sd"))
                        {
                            strInnerTips = null;
                        }
                    }
                }
                //选择的删除内容中是否包含存储在USB盘上的文件，以及个数
                int nCountUsb = 0;
                //是否是USB盘上的文件
                bool bIsUsbfile = false;
                // This first pass only counts; it decides whether the USB-specific tip replaces
                // the inner tip and collects nothing for deletion.
                foreach (int index in indexes)
                {
                    // A row is counted only if both its Location and realLocation cells are
                    // non-empty and isOutSidePath returns false for the current path.
                    string strName = dorderixCurFileList.GetCellValue(index, "Location");
                    string strFile = null;
                    if (dorderixCurFileList.GetCellValue(index, "realLocation") != null)
                    {
                        // Backslashes in the real location are turned into "%2f" so it can be
                        // split the same way as box paths.
                        strFile = dorderixCurFileList.GetCellValue(index, "realLocation").Replace("\\", "%2f");
                    }
                    string strpath = DataInfoManager.GetCurrentPath();
                    //根据路径判断是否是usb设备
                    if (!string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(strFile) && !DataInfoManager.isOutSidePath(strpath))
                    {
                        nCountUsb++;
                        String[] str = System.Text.RegularExpressions.Regex.Split(strFile, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (str.Length >= 3)
                        {
                            // bIsUsbfile is overwritten by each counted row with three or more
                            // segments, so after the loop it reflects the last such row in
                            // selection order.
                            if ( (str[2].Contains("usb") || str[2].Contains("sd")))
                            {
                                bIsUsbfile = true;
                            }
                            else
                            {
                                bIsUsbfile = false;
                            }
                        }
                    }
                }
                // The USB tip is used only when at least one row was counted and bIsUsbfile is
                // true after the loop; it then replaces any inner tip chosen earlier.
                if (nCountUsb > 0 & bIsUsbfile)
                {
                    strInnerTips = LanguageResx.GetLanResx("DeleteUsbTipsMsf");
                }
                // A question mark is appended to the outer text; only OK continues, any other
                // result leaves the list and transfers untouched.
                DorderixDialogResult dr = DorderixMessageBox.ShowWarningdeleteMessageBox(strOuterTips + "?", strInnerTips, LanguageResx.GetLanResx("confirmdelMsf"), DorderixMessageBoxButtons.OKCancel);
                if (dr == DorderixDialogResult.OK)
                {
                    string strFilePath = null;
                    // Dictionary keys run 0, 1, 2, ... in the order paths are added, so nDelIndex
                    // is incremented right after every Add.
                    int nDelIndex = 0;
                    //做要删除的文件或者文件夹的目的路径的字典
                    Dictionary<int, string> dicDelDestPath = new Dictionary<int, string>();
                    Dictionary<int, bool> dicDelDesttype = new Dictionary<int, bool>();
                    //声明目标是否是被上传的文件
                    bool isUpload = false;
                    // Second pass: each row is either an uploaded entry, deleted through its
                    // realLocation, or a box entry, deleted through current path + "%2f" +
                    // displayed name.
                    foreach (int index in indexes)
                    {
                        string strName = dorderixCurFileList.GetCellValue(index, "Location");
                        string strFile = dorderixCurFileList.GetCellValue(index, "realLocation");
                        //strName不为空则说明是被上传的，要删除的目标是已经上传的路径
                        if (strName == null)//strName为空则说明当前删除的是盒子空间中的数据
                        {
                            // With Location null, strFilePath becomes null, so the next block is
                            // skipped and the row is handled by the box-entry block further down.
                            strFilePath = strName;
                        }
                        else//strName不为空，则strFile为上传的文件夹路径
                        {
                            strFilePath = strFile;
                        }
                        // Column 0 holds the displayed name, used both to build box paths and in
                        // the download prompt text.
                        string strPath = dorderixCurFileList.GetItemValue(index, 0);
                        //将要删除的文件路径添加到字典中
                        if (!string.IsNullOrEmpty(strFilePath))
                        {
                            //添加到文件传输类字典中
                            string strDelFile = strFilePath.Replace("\\", "%2f");
                            //如果文件正在下载中的时候询问
                            if (FileIsDownloading(strDelFile) || DataInfoManager.CheckDirIsDownloading(strDelFile))
                            {
                                // If FileIsDownloading or CheckDirIsDownloading reports this path,
                                // the user must confirm deletion for this row.
                                DorderixDialogResult dorderixResult = DorderixMessageBox.ShowWarningMessageBox
                                (LanguageResx.GetLanResx("delDlingTipMsf") + strPath + " ?", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.YesNo);
                                if (dorderixResult == DorderixDialogResult.Yes)
                                {
                                    dicDelDestPath.Add(nDelIndex, strDelFile);
                                    nDelIndex++;
                                    if (DeleteDownloadingFile != null)
                                    {
                                        // The event payload is path + "|" + flag; for uploaded
                                        // rows the flag is isUpload, which stays false in this
                                        // method, e.g. "%2fa%2fb.txt|False".
                                        DeleteDownloadingFile(strDelFile + "|" + isUpload.ToString(), e);
                                    }
                                }
                                else
                                {
                                    // Answering No ends the whole handler: no task is created and
                                    // no progress window opens, and events already raised for
                                    // earlier rows are not reversed here.
                                    return;
                                }
                            }
                            else
                            {
                                // Entries that are not downloading are added without a prompt and
                                // announced through DeleteFile.
                                dicDelDestPath.Add(nDelIndex, strDelFile);
                                nDelIndex++;
                                if (DeleteFile != null)
                                {
                                    DeleteFile(strDelFile + "|" + isUpload.ToString(), e);
                                }
                            }
                        }
                        //如果是盒子上存储的文件，获取视图目录的文件路径添加到字典中,上传的就不不要添加到字典中了，等到结束删除时再添加
                        if (!string.IsNullOrEmpty(strPath) && DataInfoManager.GetCurrentPath() != "drives" && string.IsNullOrEmpty(strFilePath))
                        {
                            // Box entries are handled only outside the "drives" root and only when
                            // the row had no uploaded path; bDelType becomes the "|" flag and is
                            // true for folders.
                            bool bDelType = false;
                            //判断当前删除的是否是文件夹
                            if (dorderixCurFileList.IsDirectory(strPath))
                            {
                                //是文件夹
                                bDelType = true;
                            }
                            //如果上传中的时候删除文件
                            if (CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + strPath)
                                || CheckDirIsUploading(DataInfoManager.GetCurrentPath() + "%2f" + strPath))
                            {
                                // An entry still uploading to current path + "%2f" + name, either
                                // as an exact destination or inside a folder destination, needs
                                // its own confirmation.
                                DorderixDialogResult dorderixResult = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delUplingTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.YesNo);
                                if (dorderixResult == DorderixDialogResult.Yes)
                                {
                                    dicDelDestPath.Add(nDelIndex, DataInfoManager.GetCurrentPath() + "%2f" + strPath);
                                    nDelIndex++;
                                    if (DeleteFile != null)
                                    {
                                        DeleteFile(DataInfoManager.GetCurrentPath() + "%2f" + strPath + "|" + bDelType.ToString(), e);
                                    }
                                }
                                else
                                {
                                    // No here skips only this row, unlike the download prompt,
                                    // which aborts the whole handler.
                                    continue;
                                }
                            }
                            // After the upload prompt the same path still goes through the
                            // download check, so an entry confirmed above is tested again here.
                            string strDelFile = DataInfoManager.GetCurrentPath() + "%2f" + strPath;
                            //如果文件正在下载中的时候询问
                            if (FileIsDownloading(strDelFile) || DataInfoManager.CheckDirIsDownloading(strDelFile))
                            {
                                DorderixDialogResult dorderixResult = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delDlingTipMsf") + strPath + " ?", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.YesNo);
                                if (dorderixResult == DorderixDialogResult.Yes)
                                {
                                    dicDelDestPath.Add(nDelIndex, strDelFile);
                                    nDelIndex++;
                                    if (DeleteDownloadingFile != null)
                                    {
                                        // DeleteDownloadingFile is raised instead of DeleteFile
                                        // when the entry is downloading, with the folder flag
                                        // appended.
                                        DeleteDownloadingFile(strDelFile + "|" + bDelType.ToString(), e);
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                dicDelDestPath.Add(nDelIndex, DataInfoManager.GetCurrentPath() + "%2f" + strPath);
                                nDelIndex++;
                                if (DeleteFile != null)
                                {
                                    DeleteFile(DataInfoManager.GetCurrentPath() + "%2f" + strPath + "|" + bDelType.ToString(), e);
                                }
                            }
                        }
                    }
                    //添加删除文件任务并获取TaskID
                    if (dicDelDestPath.Count > 0)
                    {
                        // All collected paths become one delete task against the captured data
                        // source; the returned id drives the progress window and is stored in
                        // Deltaskid.
                        taskid = FileTransmit.AddFileMyspaceDelTask(dicDelDestPath, ata);
                    }
                    //添加无效，不打开进度窗体
                    if (taskid == -1)
                    {
                        // When nothing was collected, or registration returned -1, no progress
                        // window opens.
                        return;
                    }
                    //启动删除进度窗体
                    ProgressForm oBox = new ProgressForm();
                    oBox.SetDeleteFile(MessageBoxType.Delete);
                    oBox.SetTaskThreadID(taskid);
                    // Finish and close both reload the folder, but only the close callback also
                    // stops the task stored in Deltaskid.
                    oBox.finishClick += new ProgressForm.BtnEventHandle(OnBtnDelfinishclick);
                    // Deltaskid holds only the most recent task id, so a close click stops
                    // whichever deletion was started last.
                    Deltaskid = taskid;
                    oBox.closeClick += new ProgressForm.BtnEventHandle(OnBtnDelcloseclick);
                    // The centre is computed in this form's client coordinates and then passed
                    // through PointToScreen.
                    oBox.Location = PointToScreen(new Point(this.Width / 2 - oBox.Width / 2, this.Height / 2 - oBox.Height / 2));
                    // The progress window is shown modeless, so this handler returns while
                    // deletion continues.
                    oBox.Show();
                }
            }
        }//end 删除文件

        /// <summary>
        /// Close callback of the delete progress window: stops the task in Deltaskid, clears the
        /// list, requests the current folder again and redraws it. While a search is shown it
        /// returns before stopping anything, and any exception is swallowed.
        /// </summary>
        public void OnBtnDelcloseclick(object o, EventArgs e)
        {
            try
            {
                if (DataInfoManager.isSearch)
                {
                    return;
                }
                FileTransmit.FileMyspaceDelStop(Deltaskid);
                ClearFileList();
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                UpDateFileList(true);
                return;
            }
            catch (Exception exp)
            {

                return;
            }
        }
        /// <summary>
        /// Finish callback: the same reload as the close callback, without stopping the task, and
        /// skipped while a search is shown.
        /// </summary>
        public void OnBtnDelfinishclick(object o, EventArgs e)
        {
            try
            {
                if (DataInfoManager.isSearch)
                {
                    return;
                }
                ClearFileList();
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                UpDateFileList(true);
                return;
            }
            catch (Exception exp)
            {

                return;
            }
        }

        /// <summary>
        /// 遍历传输类中正在运行的任务，获取是否有正在上传的文件于当前路径的文件夹重复
        /// </summary>
        /// <param name="destpath"></param>
        /// <returns></returns>
        public bool CheckDirIsUploading(string destpath)
        {
            bool bIsUploading = false;
            // Only running transmit files are scanned, each treated as UploadFile and matched by
            // substring, so destpath "%2fa%2fb" also matches a destination such as
            // "%2fa%2fbc%2fx.txt".
            List<baseFile> list = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    UploadFile file = list[i] as UploadFile;
                    if (file.GetDestPath().Contains(destpath))
                    {
                        // A match counts only while its status is not TRANS_DONE; the first such
                        // entry ends the scan with true.
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bIsUploading = true;
                            break;
                        }
                    }
                }
            }
            return bIsUploading;
        }

        /// <summary>
        /// Exact lookup by destination path in the upload map; true only for a present UploadFile
        /// whose status is not TRANS_DONE, while a null map, missing key or non-UploadFile entry
        /// gives false.
        /// </summary>
        public bool CheckFileisUploading(string strFileDestPath)
        {
            //判断是否是正在上传的文件
            bool bIsUploading = false;
            //获取上传任务
            Dictionary<string, baseFile> dic = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
            if (dic != null)
            {
                if (dic.ContainsKey(strFileDestPath))
                {
                    UploadFile file = dic[strFileDestPath] as UploadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bIsUploading = true;
                        }
                    }
                }
            }
            return bIsUploading;
        }

        /// <summary>
        /// Same rule as CheckFileisUploading, but keyed by the combined source-and-destination
        /// string from GetTransMapOfSrcAndDest.
        /// </summary>
        public bool FileIsUploadingBySrcAndDestPath(string strSrcAndDestPath)
        {
            //判断是否是正在上传的文件
            bool bIsUploading = false;
            //获取上传任务
            Dictionary<string, baseFile> dic = DataInfoManager.m_TransUpload.GetTransMapOfSrcAndDest();
            if (dic != null)
            {
                if (dic.ContainsKey(strSrcAndDestPath))
                {
                    UploadFile file = dic[strSrcAndDestPath] as UploadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bIsUploading = true;
                        }
                    }
                }
            }
            return bIsUploading;
        }

        /// <summary>
        /// 点击菜单按钮的样式的时候响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnSortClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                // The sort menu opens at BtnSort's bottom-left corner, directly below the button,
                // and only when the account is logged in.
                MenuStripBtnSort.Show(BtnSort, new Point(0, BtnSort.Height));
            }
        }

        /// <summary>
        /// 点击菜单按钮的样式的时候响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnViewClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            // The selection is captured before the mode switch so it can be selected again after
            // ApplyResource.
            int[] indexes = dorderixCurFileList.GetSelectFileIndex();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                // Toggles between MODE_LARGEICON and MODE_LIST; any other mode leaves the list as
                // it is, though ApplyResource and reselection still run.
                if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LARGEICON)
                {
                    //修改DisPlayModeChangeAndSetMenuState时要小心，会修改view & scrollbar
                    dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
                    // m_nFileDisplayMode is updated together with the control so the comparison in
                    // OnTimerTick finds them equal.
                    m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
                    LargeIcon.Checked = false;
                    Detials.Checked = true;
                    // The tooltip names the other mode, the one a further click would switch to.
                    toolTipMode.SetToolTip(BtnView, LanguageResx.GetLanResx("LargeIconMsg"));//鼠标悬浮在按钮上提示文字（图标排列方式）
                    dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("ListView"), false);
                    if (DataInfoManager.ExistINIFile("Config.INI"))
                    {
                        DataInfoManager.IniWriteValue("CommonSetting", "DisPlayMode", "List");
                    }
                }
                else if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
                {
                    dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
                    m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
                    LargeIcon.Checked = true;
                    Detials.Checked = false;
                    toolTipMode.SetToolTip(BtnView, LanguageResx.GetLanResx("ListModeMsg"));//鼠标悬浮在按钮上提示文字（列表排列方式）
                    dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("Thumbnail"), false);
                    if (DataInfoManager.ExistINIFile("Config.INI"))
                    {
                        DataInfoManager.IniWriteValue("CommonSetting", "DisPlayMode", "LargeIcon");
                    }
                }
                ApplyResource();
                if (indexes.Length != 0)
                {
                    // Every previously selected index is selected again, one by one.
                    for (int i = 0; i < indexes.Length; i++)
                    {
                        dorderixCurFileList.SetSelectFile(indexes[i], true);
                    }
                }
            }

        }
        #endregion
        #region 我的空间文件列表中添加搜索结果和上传文件
        /// <summary>
        /// 将搜索队列中的文件显示在列表中，每次调用该函数，最多显示50条搜索结果
        /// </summary>
        private void DisplaySearchResault()
        {
            // At most 50 results are moved per call: m_nSearchDisplayCount counts them and is
            // reset at the end, so anything beyond 50 stays queued for the next call.
            while (m_queSearchResault.Count > 0 && m_nSearchDisplayCount < 50)
            {
                //判断当前窗口是否是搜索列表显示，因为点击了取消之后实际上是关闭不了搜索进度
                //条窗体的，但是随着它的退出取消了搜索队列的显示，所有这里要判断取消搜索队列
                //的显示
                if (!m_bSearchView)
                {
                    // When the search view has gone, the whole queue is drained and discarded so
                    // stale results never reach the list.
                    baseFile basefilenull;
                    while (m_queSearchResault.TryDequeue(out basefilenull)) { }
                    return;
                }
                m_nSearchDisplayCount++;
                // The mutex is held while a result is dequeued and added to the shared
                // DataInfoManager lists, and released before the list control is touched.
                m_MutexSearchQue.WaitOne();
                baseFile basefile = null;
                m_queSearchResault.TryDequeue(out basefile);
                basefile.SetSearch(1);
                //盒子空间或者USB设备的搜索结果添加到不一样的搜索结果列表中，显示不会影响
                if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                {
                    // Public-source results go into both the public file list and its search list;
                    // video names are also recorded by full path.
                    DataInfoManager.m_listPublicFile.Add(basefile);
                    DataInfoManager.m_listSearchPublicFile.Add(basefile);
                    if (WinApi.IsVideolist(basefile.FileName()))
                    {
                        DataInfoManager.m_listPublicVideoFile.Add(basefile.FileFullPath());
                    }
                }
                else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    // Normal-source results are recorded the same way, with videos and pictures
                    // kept in separate lists; for other sources none of these lists change, but
                    // the row is still shown.
                    DataInfoManager.m_lstCurrFile.Add(basefile);
                    DataInfoManager.m_listSearchNormalFile.Add(basefile);
                    if (WinApi.IsVideolist(basefile.FileName()))
                    {
                        DataInfoManager.m_lstCurrVideoFile.Add(basefile.FileFullPath());
                    }
                    else if (WinApi.IsPiclist(basefile.FileName()))
                    {
                        DataInfoManager.m_lstCurrPicFile.Add(basefile.FileFullPath());
                    }
                }
                m_MutexSearchQue.ReleaseMutex();
                //创建一个字符串数组准备添加到搜索文件列表中
                string[] strarray = new string[8];
                //分析basefile对象，获取它的文件名，相对路径（完整的相对路径）以及更改时间
                //|  0   |    1     |   2      |   3     |   4   |   5    |    6    7|
                //|  文件名  |排序所需的文件路径 |更改时间|文件类型 |文件大小| 创建时间 | 是文件夹| 真实地址（匿名）相对地址 |
                //文件名
                strarray[0] = System.IO.Path.GetFileName(basefile.FileName().Replace("%2f", "\\"));
                //文件路径
                try
                {
                    // strarray[7] keeps the real path with backslashes, e.g.
                    // "%2fmnt%2fdisk_a1%2fx.jpg" becomes "\mnt\disk_a1\x.jpg".
                    string strPath = basefile.FileFullPath().Replace("%2f", "\\");
                    strarray[7] = strPath;
                    // Splitting that on '\' gives "", "mnt", "disk_a1", "x.jpg"; when the third
                    // segment contains disk_a1, disk_b1, usb or sd it is replaced by GetAnoName()
                    // and rejoined into strarray[1], and a path with fewer segments throws, is
                    // caught, and leaves strarray[1] null.
                    string[] folderLocation = strPath.Split('\\');
                    //nickname path
                    if (folderLocation[2].Contains("disk_a1"))
                    {
                        folderLocation[2] = basefile.GetAnoName();
                        strarray[1] = string.Join("\\", folderLocation);
                    }
                    else if (folderLocation[2].Contains("disk_b1"))
                    {
                        folderLocation[2] = basefile.GetAnoName();
                        strarray[1] = string.Join("\\", folderLocation);
                    }
                    else if (folderLocation[2].Contains("usb"))
                    {
                        folderLocation[2] = basefile.GetAnoName();
                        strarray[1] = string.Join("\\", folderLocation);
                    }
                    else if (folderLocation[2].Contains("sd"))
                    {
                        folderLocation[2] = basefile.GetAnoName();
                        strarray[1] = string.Join("\\", folderLocation);
                    }
                }
                catch (Exception Error)
                {
                }
                //更改时间
                strarray[2] = basefile.ModifyTime().ToString();
                //文件类型与大小
                if (basefile.IsDirectory())
                {
                    // Folders get the localized folder label and an empty size; files get a type
                    // derived from the name and the raw size number.
                    strarray[3] = LanguageResx.GetLanResx("folderMsf");
                    strarray[4] = "";
                }
                else
                {
                    strarray[3] = DataInfoManager.GetFileType(basefile.FileName());
                    strarray[4] = basefile.Size().ToString();
                }
                //创建时间
                strarray[5] = basefile.CreateTime().ToString();
                //文件是否是文件夹
                strarray[6] = basefile.IsDirectory().ToString();
                // Each result is appended at the end of the list, and that last row is refreshed,
                // aligned and updated at once.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), strarray, false);
                dorderixCurFileList.RefreshItemCell(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.SetColoumTextAlignment(-1);
                dorderixCurFileList.UpdateList(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.NeedRefresh();
            }
            m_nSearchDisplayCount = 0;
        }//end 搜索列表添加文件



        /// <summary>
        /// 向我的空间文件列表中添加文件的hikListBox中添加文件，为了保证界面的连续性，与DataInfoManager中
        /// 的添加文件的方式不同，因为需要添加到界面的文件有上传的文件以及盒子上已存储的文件
        /// </summary>
        public void CheckUploadFileQue()
        {
            // Drains every queued row array on the calling thread; null or empty arrays are
            // skipped.
            while (m_queUploadFileToList.Count > 0)
            {
                string[] strarraynull = null;
                m_queUploadFileToList.TryDequeue(out strarraynull);
                if (strarraynull == null || strarraynull.Length == 0)
                {
                    continue;
                }
                else
                {
                    //添加到列表中，根据列表中的文件
                    if (!dorderixCurFileList.CheckFileIsExistInList(strarraynull[0]))
                    {
                        // Rows whose first column is already in the list are dropped, so an upload
                        // queued twice shows only once.
                        int nIndex = dorderixCurFileList.GetItemCount();
                        dorderixCurFileList.AddFile(nIndex, strarraynull, false);
                        dorderixCurFileList.RefreshItemCell(nIndex);
                        dorderixCurFileList.UpdateList(nIndex);
                        dorderixCurFileList.SetColoumTextAlignment(nIndex);
                    }

                }
            }
            // NeedRefresh runs once after the loop, even when the queue was empty.
            dorderixCurFileList.NeedRefresh();
        }//end 增加文件列表项
        #endregion
        #region 我的空间文件界面刷新函数，FolderChanged信号到来的时候会进入此函数执行相应的操作
        /// <summary>
        /// 我的空间文件界面刷新函数，FolderChanged信号到来的时候会进入此函数执行相应的操作
        /// </summary>
        public void ViewUpdate()
        {
            #region 更新文件列表
            //判断当前窗体是否可见
            if (this.Visible)
            {
                //获取显示在列表中上传的文件图片的缩略图
                GetPicThumbnail();
                //处理上传文件队列
                while (m_queUploadFile.Count() > 0)
                {
                    // Queued uploads and downloads are passed one at a time to UpLoadFile and
                    // DownLoadFile only while the form is visible; while it is hidden they stay
                    // queued.
                    baseFile basefilenull = null;
                    m_queUploadFile.TryDequeue(out basefilenull);
                    UpLoadFile(basefilenull);
                }
                //处理下载文件队列
                while (m_queDownloadFile.Count() > 0)
                {
                    DownloadFile downfilenull = null;
                    m_queDownloadFile.TryDequeue(out downfilenull);
                    DownLoadFile(downfilenull);
                }

            }
            else
            {//当前窗体不可见，睡眠一段时间，避免单核cpu休眠不足
                // The hidden branch blocks the calling thread for 100 ms instead of processing the
                // queues.
                Thread.Sleep(100);
            }
            #endregion
        }


        /// <summary>
        /// 清理上传队列
        /// </summary>
        public void ClearUploadQueue()
        {
            baseFile nulluploadfile = null;
            // TryDequeue is repeated until it fails, which empties the concurrent queue without
            // taking a lock.
            while (m_queUploadFile.TryDequeue(out nulluploadfile)) { }
        }
        /// <summary>
        /// 清理下载队列
        /// </summary>
        public void ClearDownloadQueue()
        {
            DownloadFile nulldownloadfile = null;
            while (m_queDownloadFile.TryDequeue(out nulldownloadfile)) { }
        }
        #endregion

        #region 设置盒子下方状态栏的变化
        /// <summary>
        /// 盒子下方状态栏显示的文字部分已经显示得图标部分
        /// </summary>
        private void SetStatusBar()
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                // At the "drives" root the text is the total field, then the item count, then the
                // item field, shown with the disk icon.
                string str = total + dorderixCurFileList.GetItemCount() + item;
                // Recycle and share sources never get a status update from this method in any of
                // its branches.
                if (DataInfoManager.m_dataSource != ActiveDataSource.DATA_RECYCLE
                    && DataInfoManager.m_dataSource != ActiveDataSource.DATA_SHARE)
                {
                    SetStatusImage(SoldeMex.Properties.Resources.disk_def16, new EventArgs());
                    SetStatusInfo(str, new EventArgs());
                }
            }
            else
            {
                int[] indexes = dorderixCurFileList.GetSelectFileIndex();
                if (indexes.Length != 0)
                {
                    //状态栏中显示选中文件的信息
                    if (indexes.Length == 1)
                    {
                        string strName = dorderixCurFileList.GetItemValue(indexes[0], 0);//获取显示Name
                        Image img = dorderixCurFileList.GetItemMainImage(indexes[0]);
                        // A single selection is looked up by its displayed name in the map for the
                        // active source; if the source is neither normal nor public, or the name
                        // is missing, the status bar keeps its previous content.
                        if (SetStatusInfo != null && SetStatusImage != null)
                        {
                            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                            {
                                if (DataInfoManager.m_mapCurrFiles.ContainsKey(strName))
                                {
                                    baseFile bsFile = DataInfoManager.m_mapCurrFiles[strName];
                                    SetStatusBarTextAndImage(bsFile, img);
                                }
                            }
                            else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_PUBLIC)
                            {
                                if (DataInfoManager.m_mapPublicFiles.ContainsKey(strName))
                                {
                                    baseFile bsFile = DataInfoManager.m_mapPublicFiles[strName];
                                    SetStatusBarTextAndImage(bsFile, img);
                                }
                            }
                        }
                    }
                    else
                    {
                        //选中的项目数
                        string str = LanguageResx.GetLanResx("selItemMsf") + indexes.Length + LanguageResx.GetLanResx("itemMsf");
                        // Multiple selections show the selected count with the folder icon.
                        if (DataInfoManager.m_dataSource != ActiveDataSource.DATA_RECYCLE
                            && DataInfoManager.m_dataSource != ActiveDataSource.DATA_SHARE)
                        {
                            SetStatusImage(SoldeMex.Properties.Resources.folder16, new EventArgs());
                            SetStatusInfo(str, new EventArgs());
                        }
                    }
                }
                else
                {
                    // With nothing selected the total item count is shown with the folder icon.
                    string str = total + dorderixCurFileList.GetItemCount() + item;
                    if (DataInfoManager.m_dataSource != ActiveDataSource.DATA_RECYCLE
                        && DataInfoManager.m_dataSource != ActiveDataSource.DATA_SHARE)
                    {
                        SetStatusImage(SoldeMex.Properties.Resources.folder16, new EventArgs());
                        SetStatusInfo(str, new EventArgs());
                    }
                }
            }
        }//end 设置状态栏
        private void SetStatusBarTextAndImage(baseFile file, Image image)
        {
            //获取更改时间
            DateTime dtFrom = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            //长整型
            long lTime = long.Parse(file.ModifyTime() + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            // Adding that span to the epoch converted by TimeZone.CurrentTimeZone.ToLocalTime
            // gives the date shown, of which only the short date is printed.
            dtFrom = dtFrom.Add(toNow);
            if (DataInfoManager.m_dataSource != ActiveDataSource.DATA_RECYCLE
                && DataInfoManager.m_dataSource != ActiveDataSource.DATA_SHARE)
            {
                if (file.IsDirectory())
                {
                    // Folders show name and date; files also show the size formatted by
                    // WinApi.CapacityToString, with fixed runs of spaces between fields.
                    string str = file.FileName() + "       " + LanguageResx.GetLanResx("mtMsf") + ": " + dtFrom.ToShortDateString();
                    SetStatusImage(image, new EventArgs());
                    SetStatusInfo(str, new EventArgs());
                }
                else
                {
                    string str = file.FileName() + "       " + LanguageResx.GetLanResx("mtMsf") + ": " + dtFrom.ToShortDateString() + "       " + LanguageResx.GetLanResx("sizeMsf") + ": " + WinApi.CapacityToString(file.Size());
                    SetStatusImage(image, new EventArgs());
                    SetStatusInfo(str, new EventArgs());
                }
            }

        }//end SetStatusBarTextAndImage
        #endregion

        #region 增加文件夹判断
        /// <summary>
        /// Polled from the timer: while a folder-creation task id is set, its status is checked,
        /// and on TRANS_DONE the loading circle is hidden and the id reset to -1 so later ticks
        /// skip the check.
        /// </summary>
        public void CheckCreateFileStatus()
        {
            if (m_taskIDCreateFile != -1)
            {
                FileStatus status = FileTransmit.GetUpLoadStatusByTaskID(m_taskIDCreateFile);
                if (status == FileStatus.TRANS_DONE)
                {
                    SetCreateFileLoadingCircleHide();
                    m_taskIDCreateFile = -1;
                }
            }
        }
        #endregion
        #region 分享按钮的显示
        /// <summary>
        /// 判断只有1.33版本才可使用分享到群组中的按钮并使按钮可见
        /// 删除按钮的位置应该跟着分享按钮移动
        /// 由于改变多语言之后会导致按钮的位置错乱所以又加入了判断
        /// </summary>
        public void shareBtenable()
        {
            // The body runs only while BtnShareFile is still hidden, so the delete button is moved
            // just once, when Getversionwith1_33 first returns true.
            if (BtnShareFile.Visible == false && DataInfoManager.Getversionwith1_33())
            {
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    // English places the delete button 70 pixels right of the share button at Y 2;
                    // other languages use 73 pixels and the share button's own Y.
                    BtnDeleteFile.Location = new System.Drawing.Point(BtnShareFile.Location.X + 70, 2);//中文和日文按钮的位置是不一样的
                }
                else
                {
                    BtnDeleteFile.Location = new System.Drawing.Point(BtnShareFile.Location.X + 73, BtnShareFile.Location.Y);
                }
                BtnShareFile.Visible = true;
            }

        }
        #endregion

        #region 刷新函数所需要使用的动态函数
        //定时刷新中调用的函数
        //设置盒子主界面状态栏中的变化SetStatusBar();
        //按钮的使能EnableButton();
        //上传增加文件夹完成的判断CheckCreateFileStatus();
        //根据用所选择的排列方式排序文件列表CheckListSortChange();
        //分享按钮的显示shareBtenable();
        /// <summary>
        /// 定时器的响应函数，刷新状态栏、按钮、上传进度、搜索结果、粘贴使能以及硬盘名称的变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // The whole tick is wrapped so that any exception ends it silently and skips every
            // later step for that tick.
            try
            {
                //盒子主界面状态栏中的变化
                SetStatusBar();
                EnableButton();
                //上传增加文件夹完成的判断
                CheckCreateFileStatus();
                //根据用所选择的排列方式排序文件列表
                CheckListSortChange();
                shareBtenable();
                List<baseFile> runningfile = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
                int nCountFile = runningfile.Count;
                // listProgressFile collects, for this tick only, names that were already known
                // from an earlier tick.
                List<string> listProgressFile = new List<string>();
                //每2次执行一次刷新
                ++m_nTimeTick;
                //这里将上传和下载的队列都放到不同的线程中处理了，如果是放到主线程中处理的话会
                //因为资源问题卡住，有不少的资源数据是只有主线程能够访问的，例如刷新图片列表的
                //资源这种，所以只能够提取出来放到主线程中处理
                UpdatePictureThumbnail();
                // These two run before the path and control checks below, so thumbnails and queued
                // uploads are processed even before the current path is set.
                CheckUploadFileQue();

                #region 刷新响应的类和变量是否初始化了
                //如果当前路径为空说明当前路径还没有初始化，没有初始化刷新控制就不生效
                if (null == DataInfoManager.GetCurrentPath())
                {
                    // Everything after this point needs an initialized current path and a list
                    // control.
                    return;
                }
                //刷新控件为空不刷新
                if (null == dorderixCurFileList)
                {
                    return;
                }
                #endregion
                //判断列表的显示模式，如果当前的列表的显示模式和保存在我的空间窗体中的显示模式不一致则
                //认为是出现了显示模式的变换，变化显示模式
                if (m_nFileDisplayMode != dorderixCurFileList.GetDisplayMode()
                    && !m_bSearchView)
                {
                    //记录文件列表的显示模式
                    m_nFileDisplayMode = dorderixCurFileList.GetDisplayMode();
                    // A mode change made by the control itself is only recorded and logged; while
                    // a search view is shown it is not recorded.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "File List DisplayMode change!", false, "business");
                }
                //等待盒子响应队列不为空，表示请求已经发出的，等待盒子响应过程中
                if (!string.IsNullOrEmpty(m_strWaitingRemoteFile))
                {
                    // The waiting path is checked in "%2f" form; once FileTransmit reports it
                    // open, the wait is cleared and SetLoadingCircle(0, false) is called.
                    if (FileTransmit.CheckFileIsOpen(m_strWaitingRemoteFile.Replace("\\", "%2f")))
                    {
                        //盒子响应成功之后清空响应队列
                        m_strWaitingRemoteFile = null;
                        dorderixCurFileList.SetLoadingCircle(0, false);
                    }
                }
                //progressBar的刷新触发代码，目的控制这个update的渐变不明显
                if (m_nTimeTick % 2 == 0 && this.Visible)
                {
                    //可见的item的数组
                    int[] visableindex = dorderixCurFileList.GetVisableItemIdx();
                    //pathDestPath的字典表
                    Dictionary<string, baseFile> fileMap = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
                    // Progress is refreshed on every second tick, when m_nTimeTick is even, and
                    // only for visible rows matched by current path + "%2f" + row name in the
                    // destination map.
                    if (null != fileMap)
                    {
                        foreach (int nIdx in visableindex)
                        {
                            string strFileName = dorderixCurFileList.GetItemValue(nIdx, 0);
                            string strCurPath = DataInfoManager.GetCurrentPath();
                            if (fileMap.ContainsKey(strCurPath + "%2f" + strFileName))
                            {
                                UploadFile file = fileMap[strCurPath + "%2f" + strFileName] as UploadFile;
                                if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                                {
                                    // A name seen for the first time goes into the persistent
                                    // m_listProgressFileName; on later ticks it goes into this
                                    // tick's local list instead.
                                    if (!m_listProgressFileName.Contains(strFileName))
                                    {
                                        //临时变量的目的是用于将不需要建立ProgressBar的FileItem的isprogressing设置为0
                                        m_listProgressFileName.Add(strFileName);
                                    }
                                    else
                                    {
                                        listProgressFile.Add(strFileName);
                                    }
                                    // Each unfinished upload gets its progress bar switched on and
                                    // its step set from GetProgress().
                                    dorderixCurFileList.SetItemProgress(strFileName, true);
                                    dorderixCurFileList.SetItemProgressStep(strFileName, file.GetProgress());
                                }
                            }
                        }
                    }
                    // Any name in the persistent list that is absent from this tick's local list
                    // has its progress bar switched off; names are never removed from the
                    // persistent list here.
                    foreach (string strname in m_listProgressFileName)
                    {
                        if (!listProgressFile.Contains(strname))
                        {
                            dorderixCurFileList.SetItemProgress(strname, false);
                        }
                    }
                }
                //搜索队列添加到list中的方法只在这里执行一次，但是搜索进度条那里添加搜索文件名使用时不能同步获取到
                //所以只能够额外增加一个队列，在搜索添加资源时可以不加锁的向为队列添加资源，这里在处理的获取队列
                //时必须加锁
                DisplaySearchResault();
                // isSearch is reset whenever no search view is shown, which lets the delete
                // callbacks reload the folder again.
                if (!m_bSearchView)
                {
                    DataInfoManager.isSearch = false;
                }
                //判断粘贴键的使能
                if (DataInfoManager.CheckPasteEnable())
                {
                    // Paste is enabled only when DataInfoManager allows it and the current path is
                    // neither a users path nor on a read-only disk.
                    if (IsUsersPath(DataInfoManager.GetCurrentPath()) || IsReadOnlyDisk())
                    {
                        //根路径、回收站路径以及分享的路径下面都不能够粘贴数据
                        dorderixCurFileList.EnablePaste(false);
                    }
                    else
                    {
                        dorderixCurFileList.EnablePaste(true);
                    }
                }
                else
                {
                    dorderixCurFileList.EnablePaste(false);
                }
                //视频转码中判断界面是否已经跳转到了视频文件被上传到的文件夹的空间
                if (!string.IsNullOrEmpty(FileTransmit.m_strVideoDesPath)
                    && FileTransmit.m_strVideoDesPath == DataInfoManager.GetCurrentPath())
                {
                    // When the video destination folder is the one shown and conversion has
                    // finished, the create-item handler is invoked once with an item labeled
                    // rfMsf, and the flag is cleared so it does not repeat.
                    if (FileTransmit.m_bIsVideoFinished)
                    {
                        ToolStripItem item = new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf"));
                        item.Text = LanguageResx.GetLanResx("rfMsf");
                        OnCreateFileItemClick(item, null);
                        FileTransmit.m_bIsVideoFinished = false;
                    }
                }
                #region 监测磁盘的硬盘名字的变化，如果有硬盘的名字发生变化，则退回到\\drives
                // The disk-name check runs only for the normal data source.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    //当前显示的是\\drives时只对目录下的硬盘进行对比
                    if (DataInfoManager.GetCurrentPath() == "drives")
                    {
                        //判断数据的正确性，因为清理文件列表以及清理文件信息的时候是分开执行的，中间可能会解除使用hikCurFileList.m_listItems的使用
                        if (dorderixCurFileList != null && dorderixCurFileList.m_listItems != null && DataInfoManager.m_lstDisk != null)
                        {
                            // At the root each list row is compared with the disk entry at the
                            // same index.
                            for (int i = 0; i < dorderixCurFileList.m_listItems.Count; i++)
                            {
                                CompareFileItemandDiskInfo(dorderixCurFileList.m_listItems[i], DataInfoManager.m_lstDisk[i], i);
                            }
                        }

                    }
                    else//路径中硬盘目录下对比
                    {
                        string strSecondPath = "";
                        // index defaults to 2 and strSecondPath to empty; when the second path
                        // item is neither disk_a1 nor disk_b1, the empty name makes the check
                        // below be skipped.
                        int index = 2;
                        if (dorderixFilePathCtrl.m_listPathItem == null || dorderixFilePathCtrl.m_listPathItem.Count < 2)
                        {
                            // Fewer than two path items means there is no disk segment, so the
                            // tick ends here.
                            return;
                        }
                        if (dorderixFilePathCtrl.m_listPathItem[1].m_strPath == "disk_a1")
                        {
                            strSecondPath = dorderixFilePathCtrl.m_listPathItem[1].m_strshowpath;
                            index = Getdiskindex("disk_a1");
                        }
                        else if (dorderixFilePathCtrl.m_listPathItem[1].m_strPath == "disk_b1")
                        {
                            strSecondPath = dorderixFilePathCtrl.m_listPathItem[1].m_strshowpath;
                            index = Getdiskindex("disk_b1");
                        }
                        string strDiskname = GetDiskNamefromItem(strSecondPath);
                        //判断和索引位置的硬盘是否是一样的，如果是不一样的直接退回到drives界面
                        if (!string.IsNullOrEmpty(strDiskname) && DataInfoManager.m_lstDisk != null && DataInfoManager.m_lstDisk[index] != null && !string.IsNullOrEmpty(DataInfoManager.m_lstDisk[index].disk_nickname) && DataInfoManager.m_lstDisk[index].disk_nickname != "NULL")
                        {
                            // If the nickname taken from the path item no longer matches the disk
                            // at that index, the current path is passed to OnPathItemClick.
                            if (!DataInfoManager.CheckPathniskname(strDiskname, index))
                            {
                                string strPath = DataInfoManager.GetCurrentPath();
                                OnPathItemClick(strPath, new EventArgs());
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception Error)
            { }
        }//end 刷新控制
        #region 在事件处理函数OnTimeTick中调用的代码
        // <summary>
        /// 通过硬盘的路径获取所在类中的硬盘的索引
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private int Getdiskindex(string path)
        {
            // Returns the first disk whose strDiskPath contains the given text; if none matches, 0
            // is returned, the same as a match at the first entry.
            int nIndex = 0;
            for (int i = 0; i < DataInfoManager.m_lstDisk.Count; i++)
            {
                if (DataInfoManager.m_lstDisk[i].strDiskPath.Contains(path))
                {
                    nIndex = i;
                    break;
                }
            }
            return nIndex;
        }
        /// <summary>
        /// 从item中获取磁盘的硬盘名称（昵称） 
        /// </summary>
        /// <param name="strItem"></param>
        /// <returns></returns>
        private string GetDiskNamefromItem(string strItem)
        {
            string strDiskname = "";
            //对比的路径是昵称，就需要从item部分获取之前的昵称
            try
            {
                // Returns the text before the first "(", e.g. "Media(1TB)" gives "Media"; a name
                // lacking either bracket gives an empty string.
                if (!string.IsNullOrEmpty(strItem) && strItem.Contains("(") && strItem.Contains(")"))
                {
                    //获取括号的位置
                    int nfirstindex = strItem.IndexOf("(");
                    strDiskname = strItem.Substring(0, nfirstindex);
                }
            }
            catch (Exception Error)
            {
                //异常处理
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "截取硬盘名称时出现异常", false, "business");
                // Failures are logged with class, method and line taken from reflection and the
                // stack trace, and the empty name is still returned.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodInfo.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + Error.Message, false, "business");
            }
            return strDiskname;
        }
        /// <summary>
        /// 遍历DataInfoManager中的列表中的硬盘信息和文件列表中是否一致，不一致则退回到drives的界面中
        /// </summary>
        private void CompareFileItemandDiskInfo(Item fileitem, diskInfo disk, int index)
        {
            // Only rows whose Name contains the localized DISK text are checked; all others are
            // ignored.
            if (fileitem.m_ItemInfo["Name"].Contains(LanguageResx.GetLanResx("DISK")))
            {
                //如果昵称没有获取到则使用默认值，就不再对比对比直接返回
                if (disk != null && !string.IsNullOrEmpty(disk.disk_nickname))
                {
                    // A nickname of "NULL", or an empty one, means no name is known, so no
                    // comparison is made.
                    if (disk.disk_nickname == "NULL")
                    {
                        return;
                    }
                    else
                    {
                        //从Item中截取出硬盘的名称
                        string strItemDiskname = GetDiskNamefromItem(fileitem.m_ItemInfo["Name"]);
                        // On a mismatch the view goes back to "\drives" through OnPathItemClick.
                        if (!DataInfoManager.CheckPathniskname(strItemDiskname, index))
                        {
                            //不存在之前相同的硬盘名称。push drives界面
                            OnPathItemClick("\\drives", new EventArgs());
                        }
                    }
                }
            }
        }

        #endregion
        #endregion

    }
}
