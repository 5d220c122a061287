/*
 * Drives the share list page: it fills a custom list view with the account's shares and keeps the
 * buttons, the sort and view menus and the status bar in step with that list. UpDateFileList
 * copies share records from DataInfoManager into fourteen cells per row, and other methods read
 * them back by index or by key, such as ShareID, linkpath or Excode. A designer timer calls
 * OnTimerTick about every 100 ms for status, buttons, the sort menu and upload progress.
 * ViewUpdate1, registered in OnFormLoad, drains the upload and download queues. Server calls for
 * listing and cancelling shares run on background threads, and failures come back through Invoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SoldeMex.Properties;

namespace SoldeMex
{
    public partial class MyShareForm : BaseForm
    {
        /// <summary>
        /// Signature shared by DeleteFile, DeleteTranCompleteFile and DeleteDownloadingFile.
        /// DeleteFileByPathName passes the deleted path as sender, and OnDeteleTransCompleteList
        /// forwards its own sender and args unchanged.
        /// </summary>
        public delegate void EventDeleteFile(object sender, EventArgs e);

        public delegate void EventRecoveryFile(object sender, EventArgs e);

        /// <summary>
        /// Used by SetStatusInfo and SetStatusImage. SetStatusBar passes the status text or the
        /// Image itself as sender, with EventArgs.Empty as args.
        /// </summary>
        public delegate void EventStatusInfo(object sender, EventArgs e);

        /// <summary>
        /// Parameterless callback that cancelthread uses to run cancelfailedui on the UI thread
        /// through Control.Invoke.
        /// </summary>
        public delegate void InitMainUI();

        /// <summary>
        /// Raised by DeleteFileByPathName after a delete request. It may be unassigned, and that
        /// caller checks for null before invoking.
        /// </summary>
        public EventDeleteFile DeleteFile;
        public EventRecoveryFile RecoverFile;
        public EventDeleteFile DeleteTranCompleteFile;
        /// <summary>
        /// The owner must assign both status callbacks before the timer runs. SetStatusBar checks
        /// them for null only in the single-selection branch and invokes them directly in the
        /// others. There a null would throw, and OnTimerTick's catch would swallow it.
        /// </summary>
        public EventStatusInfo SetStatusInfo;
        public EventStatusInfo SetStatusImage;
        public EventDeleteFile DeleteDownloadingFile;

        /// <summary>
        /// Remote path of a file being opened. OpenFile sets it after OpenAndEdit succeeds.
        /// OnTimerTick polls it until FileTransmit reports the file open, then hides the row's
        /// loading circle and resets this to null.
        /// </summary>
        private string m_strWaitingRemoteFile;

        /// <summary>
        /// Guards the hand-off of search results: SearchResaultGet enqueues under it, and
        /// DisplaySearchResault dequeues and adds to the DataInfoManager lists under it. A Mutex
        /// must be released on the thread that acquired it. That holds here because each wait and
        /// its release sit in the same method call.
        /// </summary>
        private readonly Mutex m_MutexSearchQue = new Mutex();
        private readonly ConcurrentQueue<baseFile> m_queSearchResault = new ConcurrentQueue<baseFile>();
        /// <summary>
        /// Counts the rows added in the current DisplaySearchResault call. It caps one call at 50
        /// rows and is reset to 0 when the call ends, so leftover results wait for the next call.
        /// </summary>
        private int m_nSearchDisplayCount = 0;
        /// <summary>
        /// Names of visible rows that have shown an upload progress bar. OnTimerTick adds to it and
        /// turns bars off for tracked names not seen uploading in a pass. SetSearchList,
        /// SetDiskList and the list Load handler clear it.
        /// </summary>
        private List<string> m_listProgressFileName = new List<string>();
        private int taskid;
        private int taskRecoverId;
        private bool firstFlag = false;
        /// <summary>
        /// Holds the delegate that cancelthread passes to Invoke; it is reassigned on each failed
        /// cancel.
        /// </summary>
        private InitMainUI myMainUI;
        /// <summary>
        /// Incremented on each timer pass that reaches it. Its parity limits the upload progress
        /// scan to every second tick.
        /// </summary>
        private int m_nTimeTick = 0;
        //异步添加上传文件
        private readonly ConcurrentQueue<string[]> m_queUploadFileToList = new ConcurrentQueue<string[]>();
        /// <summary>
        /// Upload items that have passed FileConflictProcess. The upload button and drag-drop
        /// handlers fill it, and ViewUpdate1 drains it through UpLoadFile.
        /// </summary>
        private readonly ConcurrentQueue<baseFile> m_queUploadFile = new ConcurrentQueue<baseFile>();
        /// <summary>
        /// Download items that ViewUpdate1 drains through DownLoadFile; ClearDownloadQueue empties
        /// it.
        /// </summary>
        private readonly ConcurrentQueue<DownloadFile> m_queDownloadFile = new ConcurrentQueue<DownloadFile>();

        /// <summary>
        /// Reset to null by UpDateFileList and SetRenameLoadingCircleHide.
        /// </summary>
        private string m_nRenameItemName = null;
        /// <summary>
        /// True while the list shows search results. DisplaySearchResault drops queued results when
        /// it is false, and OnTimerTick stops copying the list's display mode into
        /// m_nFileDisplayMode while it is true. SetSearchList sets it; SetFileList and SetDiskList
        /// clear it.
        /// </summary>
        private bool m_bSearchView = false;
        private bool m_bDpiWarned = false;

        /// <summary>
        /// Display mode this form applies, for example in ShowDiskView. The view menu handlers set
        /// it, and outside search view OnTimerTick copies the list's own mode into it when the two
        /// differ.
        /// </summary>
        private DISPLAY_MODE m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
        /// <summary>
        /// Upload task id to watch after a folder is created; -1 means none. Once that task reports
        /// TRANS_DONE, CheckCreateFileStatus hides the create loading circle and resets this to -1.
        /// </summary>
        private int m_taskIDCreateFile = -1;
        /// <summary>
        /// One direction flag per sort column. A column click checks Increase when that column's
        /// flag is true, then flips the flag, and SetIncreaseFlag resets the other three to true.
        /// Starting from all true: clicking name checks Increase and leaves its flag false. A
        /// second click checks Decrease and sets it back to true. Clicking size next checks
        /// Increase and resets name to true.
        /// </summary>
        private bool m_bSortByNameAndIncrease = true;
        private bool m_bSortByyMTimeAndIncrease = true;
        private bool m_bSortByTypeAndIncrease = true;
        private bool m_bSortBySizeAndIncrease = true;
        /// <summary>
        /// Localized prefix and suffix for the count text, as in total + 12 + item. ApplyResource
        /// loads them, and SetStatusBar reloads them when nothing is selected.
        /// </summary>
        string total = "";
        string item = "";

        public MyShareForm()
        {
            // InitializeComponent must run first, because it creates the list view configured on
            // the next line.
            InitializeComponent();
            dorderixCurFileList.m_listtype = true;
        }
        /// <summary>
        /// 设置应用的语言
        /// </summary>
        public void ApplyResource()
        {
            // The count text pieces are cached first, because the drives branch of SetStatusBar
            // uses them without reloading.
            total = LanguageResx.GetLanResx("totalMsf");
            item = LanguageResx.GetLanResx("itemMsf");
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "我的分享语言设置", false, "business");
            // Relabels every button and menu item from the current language's resources. The
            // designer texts apply only until this runs.
            BtnCancelShare.ForText = LanguageResx.GetLanResx("cancelshareAsf");
            BtnCopy.ForText = LanguageResx.GetLanResx("copylinkAsf");
            BtnClearFile.ForText = LanguageResx.GetLanResx("clearRecycleMsf");
            BtnSort.ForText = LanguageResx.GetLanResx("BtnSortMsf");
            BtnView.ForText = LanguageResx.GetLanResx("BtnViewMsf");
            Detials.Text = LanguageResx.GetLanResx("DetialsMsf");
            LargeIcon.Text = LanguageResx.GetLanResx("LargeIconMsf");
            SmallIcon.Text = LanguageResx.GetLanResx("SmallIconMsf");
            SortByModifyTime.Text = LanguageResx.GetLanResx("SortBySizeMsf");
            SortByName.Text = LanguageResx.GetLanResx("SharenameAsf");
            SortBySize.Text = LanguageResx.GetLanResx("oriLocation");
            SortByType.Text = LanguageResx.GetLanResx("deleteTime");
            ToolStripMenuDecrease.Text = LanguageResx.GetLanResx("ToolStripMenuDecreaseMsf");
            ToolStripMenuIncrease.Text = LanguageResx.GetLanResx("ToolStripMenuIncreaseMsf");
            toolStripMenuItem1.Text = LanguageResx.GetLanResx("toolStripMenuItem1Msf");
            toolStripMenuItem2.Text = LanguageResx.GetLanResx("toolStripMenuItem2Msf");

            // Lets the list view rebuild its own popup menu texts and repaint after the language
            // change.
            dorderixCurFileList.RefreshMenuItem();

            dorderixCurFileList.NeedRefresh();

            // When the share source is active and a current path is set, that path is passed to
            // OnPathItemClick, with the bare drives path written as \drives.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
            {
                if (!string.IsNullOrEmpty(DataInfoManager.GetCurrentPath()))
                {
                    if (DataInfoManager.GetCurrentPath() == "drives")
                    {
                        OnPathItemClick("\\drives", EventArgs.Empty);
                    }
                    else
                    {
                        string nPath = DataInfoManager.GetCurrentPath();
                        OnPathItemClick(nPath, EventArgs.Empty);
                    }
                }
            }

            //更改表头语言
            if (dorderixCurFileList.m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                // Header cells exist only after one of the list setup methods has run. Headers are
                // therefore relabeled only in details mode and only when cells are present.
                if (dorderixCurFileList.m_listHead.m_listHeadCells != null && dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
                {
                    // File mode has five visible header cells, matching SetFileList. After
                    // relabeling, UpDateFileList rebuilds the rows, so localized cells such as the
                    // extract-code prefix and the multi-item title also switch language.
                    if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_FILE)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "我的分享语言设置xx", false, "business");
                        string[] headText = { LanguageResx.GetLanResx("SharenameAsf"), LanguageResx.GetLanResx("ShareTimeAsf"), LanguageResx.GetLanResx("FailureTimeAsf"), LanguageResx.GetLanResx("ScanTimesAsf"), LanguageResx.GetLanResx("DownloadTimesAsf") };
                        int nHeadCount = 5;

                        for (int i = 0; i < nHeadCount; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = headText[i];
                        }
                        UpDateFileList();
                    }
                    // Disk mode builds five texts but copies only the first four, matching the
                    // four header cells that SetDiskList adds.
                    if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_DISK)
                    {
                        string strHDD = LanguageResx.GetLanResx("hddMsf");
                        // Space paths label the first column with the space text instead of the
                        // disk text, the same choice SetDiskList makes.
                        if (DataInfoManager.isSpacePath)
                        {
                            strHDD = LanguageResx.GetLanResx("spaceAsf");
                        }
                        string[] headText = { strHDD, LanguageResx.GetLanResx("formatMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf"), LanguageResx.GetLanResx("occupiedMsf") };
                        int nHeadCount = 4;
                        for (int i = 0; i < nHeadCount; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = headText[i];
                        }

                    }
                    // Search mode relabels the five headers added by SetSearchList.
                    if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_SEARCH)
                    {
                        string[] headText = { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("fPathMsf"), LanguageResx.GetLanResx("mtMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf") };

                        int nHeadCount = 5;
                        for (int i = 0; i < nHeadCount; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = headText[i];
                        }
                    }
                }
            }

            // The first item of the create menu is the folder entry that AddSubToolStripItem adds
            // first, so only its text is relabeled here.
            if (MenuStripBtnCreateFile != null && MenuStripBtnCreateFile.Items.Count > 0)
            {
                MenuStripBtnCreateFile.Items[0].Text = LanguageResx.GetLanResx("folderMsf");
            }

            // Reloads the share list from the server. The view menu handlers call ApplyResource,
            // so switching views also triggers this reload.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
            {
                OnBtnRefreshClick(this, new EventArgs());
            }

            // Repaints the form so the divider and the button texts update at once.
            Refresh();
        }
        #region WinForm窗体处理函数
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first; a 1-pixel grey line is then drawn at y = 35 across the
            // client width, just below the 33-pixel button panel.
            base.OnPaint(e);

            //绘制侧边下方的分割线
            using (SolidBrush B = new SolidBrush(Color.FromArgb(232, 232, 232)))
            {
                Rectangle rect = new Rectangle(0, 35, ClientRectangle.Width, 1);
                e.Graphics.FillRectangle(B, rect);
            }
            // Checked during painting. Values below 96 or above 192 DPI, that is outside 100% to
            // 200% scaling, show the warning once.
            if (!m_bDpiWarned && (DpiX < 96 ||
                DpiY < 96 ||
                DpiX > 192 ||
                DpiY > 192))
            {
                m_bDpiWarned = true;
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        private void OnBtnCreateFileClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if ((DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN))
            {
            }
        }
        /// <summary>
        /// 添加扩展名的子菜单
        /// </summary>
        /// <param name="subItemCollection"></param>
        private void AddSubToolStripItem(string[] subItemCollection)
        {
            // Builds the create menu: a folder entry first, then one entry per file type that has
            // an image. Each entry's Tag holds what to create: the localized folder text for the
            // folder, or the extension from GetFileExtByFileType for a type. All entries share
            // OnCreateFileItemClick. The method only appends, so calling it twice duplicates
            // entries.
            int imageIndex = 0;
            firstFlag = true;
            ToolStripItem tsi;
            ImageList nCreateFileImageList = new ImageList();
            // A 32-bit image list keeps the alpha channel of the type icons.
            nCreateFileImageList.ColorDepth = ColorDepth.Depth32Bit;
            // Images are stored under their type name; types with no image add nothing here.
            foreach (string type in subItemCollection)
            {
                Image tempImage = DataInfoManager.GetFileImageByFileType(type);
                if (tempImage != null)
                {
                    nCreateFileImageList.Images.Add(type, tempImage);
                }
            }
            // The folder entry is always added first, which ApplyResource relies on when it
            // relabels Items[0].
            tsi = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
            tsi.Image = Resources.folder16;
            tsi.Click += OnCreateFileItemClick;
            tsi.Tag = LanguageResx.GetLanResx("folderMsf");
            MenuStripBtnCreateFile.Items.Add(tsi);

            foreach (string s in subItemCollection)
            {
                tsi = new ToolStripMenuItem(s);
                // Types with no image collected get no menu entry.
                if (nCreateFileImageList.Images.ContainsKey(s))
                {
                    tsi.Image = nCreateFileImageList.Images[s];
                    tsi.Click += OnCreateFileItemClick;
                    tsi.Tag = DataInfoManager.GetFileExtByFileType(s);
                    MenuStripBtnCreateFile.Items.Add(tsi);
                }
                imageIndex++;
            }
        }

        /// <summary>
        /// Dispatches on the clicked item's visible text compared with localized resources, so it
        /// matches only items labeled in the current language. The refresh text reloads the share
        /// list, and the clear-recycle text runs the clear handler with an empty MouseEventArgs.
        /// </summary>
        private void OnCreateFileItemClick(object sender, EventArgs e)
        {
            ToolStripItem tsi = (ToolStripItem)sender;
            if (LanguageResx.GetLanResx("rfMsf") == tsi.Text)
            {
                // Same reload as OnBtnRefreshClick. Local share data and rows are cleared and the
                // form repainted, then a loading circle is shown and the list is fetched on a
                // background thread so the UI is not blocked.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
                {
                    DataInfoManager.ClearAllFile(ACTION_FROM.FROM_SHARE, "");
                    dorderixCurFileList.ClearAllFile();
                    this.Refresh();
                    dorderixCurFileList.SetLoadingCircle(true);
                    Thread newThread = new Thread(RequestManager.GetSharelistthread);
                    newThread.IsBackground = true;
                    newThread.Start();
                }
                // Makes the next UpDateFileList clear the rows before appending, even when the
                // share source is not active.
                m_bMenuRefreshFileList = true;
            }
            else if (LanguageResx.GetLanResx("clearRecycleMsf") == tsi.Text)
            {
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
                {
                    BtnClearRecycleFileClick(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
                }
            }
        }
        #endregion WinForm窗体处理函数

        #region 文件列表的操作/更新

        //显示磁盘列表
        public void ShowDiskView(List<diskInfo> listDiskInfo)
        {
            // Rebuilds the list in disk mode. SetDiskList resets the columns, then each disk that
            // matches the active source is appended as name, format, type, space and used. Under
            // the normal source, share disks are skipped; under any other source, only share disks
            // are kept. The loop runs over a copy of the input list, so later changes to the
            // caller's list do not affect it.
            string[] diskItems = new string[5];
            List<diskInfo> diskinfolist = new List<diskInfo>(listDiskInfo);
            SetDiskList();
            foreach (diskInfo diskinfo in diskinfolist)
            {
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    if (diskinfo.strDiskType == "share") continue;
                }
                else
                {
                    if (diskinfo.strDiskType != "share") continue;
                }
                // The display name comes from GetDiskname, the same call OpenFile uses to match a
                // clicked row back to its disk.
                diskItems[0] = DataInfoManager.GetDiskname(diskinfo.strDiskPath, diskinfo.strDiskName, diskinfo.disk_nickname, diskinfo.strDiskType, diskinfo.outdevicename);
                diskItems[1] = diskinfo.strDiskFormat;
                diskItems[2] = diskinfo.strDiskType;
                diskItems[3] = diskinfo.nSpace.ToString();
                diskItems[4] = diskinfo.nUsed.ToString();

                // Each row is appended at the current count, so rows keep the order of the input
                // list.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), diskItems);
            }
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.SetColoumTextAlignment(-1);
            dorderixCurFileList.SetDisplayMode(m_nFileDisplayMode);
        }

        public void ClearFileList()
        {
            dorderixCurFileList.ClearAllFile();
            // Setting choseindex to -1 drops the remembered selection together with the rows.
            dorderixCurFileList.choseindex = -1;
        }


        /* 设置选中的文件 */
        public void SetSelectFileByName(string filename, bool bSel = true)
        {
            dorderixCurFileList.SetSelectFileByName(filename, bSel);
        }
        /* 设置Loading状态 */
        public void SetLoadingCircle(bool bShow = true)
        {
            dorderixCurFileList.SetLoadingCircle(bShow);
        }

        /* 设置重命名Loading状态 */
        public void SetRenameLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetRenameLoadingCircle(strFileName, bShow);
        }

        /* 设置创建文件Loading状态 */
        public void SetCreateFileLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetCreateFileLoadingCircle(strFileName, bShow);
        }

        public void UpDateFileList(bool bSort = true)
        {
            // Rebuilds the share rows from DataInfoManager. It clears the list, appends one
            // fourteen-cell row per share, sorts when allowed, requests thumbnails for the visible
            // rows and finally hides the loading circles. Any exception is logged, and the list
            // stays as far as it got.
            try
            {
                bool bNeedSort = false;                 //是否需要排序

                // Selection state is reset first, so stale indexes cannot point into the rebuilt
                // rows.
                m_nRenameItemName = null;
                dorderixCurFileList.IsSelectAll = false;
                dorderixCurFileList.choseindex = -1;
                string[] fileItems = new string[14];    //文件字段名
                int nListItemCount = dorderixCurFileList.GetItemCount();
                int nFileItemCount = DataInfoManager.GetCurrentDirFilesCount(); //指定路径下的文件数量
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "##UpDateFileList   我的分享 个数" + nFileItemCount + "nListItemCount=" + nListItemCount, false, "business");
                // A pending menu refresh forces a clear even when the counts match.
                if (m_bMenuRefreshFileList)
                {
                    ClearFileList();
                    m_bMenuRefreshFileList = false;
                }
                if (nFileItemCount >= 0 || nFileItemCount != nListItemCount)
                {
                    //如果文件列表已有数据, 需要先清除掉
                    if (nListItemCount != 0)
                    {
                        ClearFileList();
                    }
                    /* 追加item */
                    for (int i = 0; i < nFileItemCount; i++)
                    {

                        shareList nFileItem = DataInfoManager.GetShareFileByIndex(i);
                        // Null entries are skipped without adding a row.
                        if (nFileItem == null) continue;
                        // A share of one item shows its title alone. Otherwise two localized
                        // pieces frame the count: shareSize 3 gives title + CreateShareTitle1 +
                        // "3" + CreateShareTitle2.
                        if (nFileItem.shareSize == 1)
                        {
                            fileItems[0] = nFileItem.shareTitle;
                        }
                        else
                        {
                            fileItems[0] = nFileItem.shareTitle + LanguageResx.GetLanResx("CreateShareTitle1") + nFileItem.shareSize + LanguageResx.GetLanResx("CreateShareTitle2");
                        }


                        // Cells 1 to 4 hold share time, expiry, views and downloads, in the order
                        // of the first five keys in SetFileList, which are the visible columns.
                        fileItems[1] = nFileItem.createTime.ToString();
                        fileItems[2] = nFileItem.expireTime.ToString();
                        fileItems[3] = nFileItem.browseNumber.ToString();
                        fileItems[4] = nFileItem.downloadNumber.ToString();
                        // Cell 5 (IsDir) is "True" for any nonzero shareFolder.
                        if (nFileItem.shareFolder == 0)
                        {
                            fileItems[5] = false.ToString();
                        }
                        else
                        {
                            fileItems[5] = true.ToString();

                        }
                        fileItems[6] = nFileItem.linkUrl.ToString();
                        // An empty password is stored as it is. Otherwise the cell holds the
                        // localized extract-code label, a colon and the password.
                        // OnBtnCopyLinkClick later splits this cell on ':' to recover the
                        // password.
                        if (String.IsNullOrEmpty(nFileItem.linkPassword.ToString()))
                        {
                            fileItems[7] = nFileItem.linkPassword.ToString();
                        }
                        else
                        {
                            fileItems[7] = LanguageResx.GetLanResx("ExtractCodeAsf") + ":" + nFileItem.linkPassword.ToString();
                        }

                        // Cell 8 (IsPrivate) holds shareType; the value "4" makes the copied link
                        // include the password.
                        fileItems[8] = nFileItem.shareType.ToString();

                        // Cell 9 (ShareID) is the key used by cancellation, the status bar lookup
                        // and the thumbnail code. Cells 10 and 11 (deviceUrl, UpdateTime) build
                        // the thumbnail names.
                        fileItems[9] = nFileItem.shareId.ToString();

                        fileItems[10] = nFileItem.shareUrl.ToString();
                        fileItems[11] = nFileItem.shareUpdateTime.ToString();
                        fileItems[12] = nFileItem.shareSize.ToString();
                        fileItems[13] = nFileItem.currentTime.ToString();
                        dorderixCurFileList.AppendFile(fileItems);

                        dorderixCurFileList.UpdateList(i);
                        bNeedSort = true;
                    }

                    //需要对追加的文件进行排序, ListView会将追加的文件放在列表末尾
                    //文件数量大于2万, 则不会排序
                    if (bSort && bNeedSort)
                    {
                        // For example, 20,000 rows are sorted, while 20,001 rows keep their append
                        // order.
                        if (dorderixCurFileList.GetItemCount() <= 20000)
                        {
                            dorderixCurFileList.SortTable();
                            bNeedSort = false;
                        }
                    }
                    //设置当前显示item的缩略图
                    int[] nVisableItemIndex = dorderixCurFileList.GetVisableItemIdx();
                    // Thumbnails are checked from the first visible row across one screen of rows,
                    // as given by GetViewItemCount. With no visible rows, the range starts at 0.
                    int nStart = 0;
                    int nEnd = 0;
                    if (nVisableItemIndex.Length != 0)
                    {
                        nStart = nVisableItemIndex[0];
                    }

                    nEnd = dorderixCurFileList.GetViewItemCount() + nStart;
                    // No thumbnail work is queued while a recycle recover or delete task runs.
                    if (!DataInfoManager.isRecyRecoverTask && !DataInfoManager.isRecyDelTask)
                    {
                        for (int i = nStart; i < nEnd; i++)
                        {
                            // The loop stops at the first row whose ShareID has no share record,
                            // so later rows in the range are not checked.
                            string nItemValue = dorderixCurFileList.GetItemValue(i, 9);
                            shareList nShareItem = DataInfoManager.GetShareFileItemByID(nItemValue);
                            if (nShareItem == null)
                            {
                                break;
                            }
                            if (nShareItem.shareFolder == 0)
                            {
                                if (!dorderixCurFileList.IsItemMainImageRefresh(i))
                                {
                                    // Only non-folder image or video shares get a thumbnail. The
                                    // cache name is title + "Th" + update time, for example
                                    // "a.jpgTh123", which SetFilePicThumbnail cuts back to
                                    // "a.jpg".
                                    if (WinApi.IsImage(nShareItem.shareTitle) || WinApi.IsVideo(nShareItem.shareTitle))
                                    {
                                        string strFileName = nShareItem.shareTitle + "Th" + nShareItem.shareUpdateTime;
                                        SetFilePicThumbnail(strFileName, false);
                                    }
                                }
                            }
                        }
                    }
                  
                }

                if (bSort && bNeedSort)
                {
                    if (dorderixCurFileList.GetItemCount() <= 20000)
                    {
                        dorderixCurFileList.SortTable();
                        bNeedSort = false;
                    }
                }

                // Runs on every call that does not throw, so loading circles left by a refresh or
                // create request are cleared here.
                dorderixCurFileList.SetColoumTextAlignment();
                dorderixCurFileList.SetLoadingCircle(0,false);
                dorderixCurFileList.SetCreateFileLoadingCircle("", false); //创建文件夹停止Loading
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "updatafilelistcuowu" + e.ToString(), false, "business");
            }
        }

        public void RefreshFileList()
        {
            // Recomputes the list layout, then repaints it at once.
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.Refresh();
        }

        #endregion 文件列表的操作/更新

        #region 文件处理

        private bool DirIsUpLoading(string strFileName)
        {
           
            // Checks whether a folder named strFileName in the current path is in the upload
            // directory list. Entries are "source|destination". A match needs the destination to
            // equal the current path once %2f is turned into \, and the source's last segment to
            // equal the name. For example, "C:\pics|share%2fdir" matches the name "pics" while
            // "share%2fdir" is shown.
            bool result = false;
            string[] nUploadList = FileTransmit.GetUploadDirectoryList();
            if (nUploadList.Count() > 0)
            {
                for (int i = 0; i < nUploadList.Count(); i++)
                {
                    string[] nItems = nUploadList[i].Split('|');
                    if (nItems.Length != 0)
                    {
                        if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == nItems[1].Replace("%2f", "\\"))
                        {
                            if (strFileName == Path.GetFileName(nItems[0]))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void OnBtnCancelShareFile(object sender, MouseEventArgs e)
        {

            // Needs at least one selected row and a logged-in account. After the user confirms,
            // the ShareID cells of the selected rows are collected and cancelthread runs on a
            // background thread.
            int[] selindexes = dorderixCurFileList.GetSelectFileIndex();
            if (selindexes.Length != 0)
            {
                if (DataInfoManager.GetAccountStatus() != ACCOUNT_STATUS.LOGIN)
                {
                    return;
                }

                string message = "";
                if (!(LanguageResx.m_curLan == LanguageResx.Language.EN))
                {
                    message = LanguageResx.GetLanResx("delTipMsf") + selindexes.Length
                    + LanguageResx.GetLanResx("itemMsf");
                }
                else
                {
                    if (selindexes.Length > 1)
                    {
                        message = LanguageResx.GetLanResx("delItemsTipMsf") + selindexes.Length
                   + LanguageResx.GetLanResx("itemsMsf");
                    }
                    else
                    {
                        message = LanguageResx.GetLanResx("delTipMsf");
                    }
                }
                // The dialog shows the fixed cancel-share texts; only OK proceeds.
                DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cancelsharetipsasf"),
                    LanguageResx.GetLanResx("Cancelsharetitle"), DorderixMessageBoxButtons.OKCancel);
                if (result == DorderixDialogResult.OK)
                {
                    List<string> listm = new List<string>();

                    foreach (int i in selindexes)
                    {
                        string shareid = dorderixCurFileList.GetCellValue(i, "ShareID");
                        listm.Add(shareid);
                    }
                    // A background thread takes the collected ids, so the UI thread returns as
                    // soon as the thread starts.
                    if (listm.Count > 0)
                    {
                        Thread newThread = new Thread(cancelthread);
                        newThread.IsBackground = true;
                        newThread.Start(listm);
                    }
                }
            }
            return;
        }
        public void cancelthread(object o)
        {
            // Runs off the UI thread with a List<string> of share ids. On success it starts
            // another background fetch of the whole share list instead of removing rows locally.
            // On failure it runs cancelfailedui on the UI thread through Invoke and swallows any
            // exception from that call, for example when the form's handle is gone.
            List<string> shareidlist = (List<string>)o;
            bool cancelresult= RequestManager.CancelShareMsg(shareidlist, DataInfoManager.shareSessionId);
            if (cancelresult)
            {
                Thread newThread = new Thread(RequestManager.GetSharelistthread);
                newThread.IsBackground = true;
                newThread.Start();
            }
            else
            {
                try { 
                myMainUI = new InitMainUI(cancelfailedui);
                this.Invoke(myMainUI);
                }
                catch { }
            }
        }
        public void cancelfailedui()
        {
            // Shows the failure tip with its text centred. x is half the tip width minus half the
            // text width, plus 15 for non-English. y is half the tip height minus a third of the
            // text height. A 300×100 tip with 120×30 text in Chinese gives (105, 40). Errors are
            // logged, not shown.
            try
            {
                ShareAboutTipForm myShareAboutTipForm = new ShareAboutTipForm();
                myShareAboutTipForm.StartPosition = StartPosition;
                myShareAboutTipForm.setText(LanguageResx.GetLanResx("cancesharefailedasf"));
                int textWidth = myShareAboutTipForm.getTextWidth();
                int textHeight = myShareAboutTipForm.getTextHeight();
                if (LanguageResx.GetLanguage() != LanguageResx.Language.EN)
                {
                    myShareAboutTipForm.setTextLocation(new Point((myShareAboutTipForm.Width) / 2 - textWidth / 2 + 15, (myShareAboutTipForm.Height) / 2 - textHeight / 3));
                }
                else
                {
                    myShareAboutTipForm.setTextLocation(new Point((myShareAboutTipForm.Width) / 2 - textWidth / 2, (myShareAboutTipForm.Height) / 2 - textHeight / 3));
                }
                myShareAboutTipForm.showTip();
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, "business");
            }
        }
        public void OnBtnCloseclick(object o, EventArgs e)
        {
            // Stops the recycle task with id taskid, clears the rows, fetches the recycle list and
            // rebuilds the rows. All errors are ignored.
            try
            {
                FileTransmit.FileRecoveryDelStop(taskid);
                dorderixCurFileList.ClearAllFile();

                RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
                UpDateFileList();
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Set by the refresh menu item. UpDateFileList clears the rows once when it sees it, then
        /// resets it.
        /// </summary>
        private bool m_bMenuRefreshFileList = false;


        public bool CheckDirIsUploading(string destpath)
        {
            // True when any running upload that is not TRANS_DONE has a destination containing
            // destpath, so uploads into folders below destpath also count.
            bool result = false;
            List<baseFile> runningfiles = new List<baseFile>();

            runningfiles = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            if (runningfiles != null)
            {
                for (int i = 0; i < runningfiles.Count; i++)
                {
                    UploadFile uploadFile = runningfiles[i] as UploadFile;
                    if (uploadFile.GetDestPath().Contains(destpath))
                    {
                        if (uploadFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        public bool CheckFileisUploading(string strFileDestPath)
        {
            // Looks up the exact destination path in the upload map. A file counts as uploading
            // only when it is present and its status is not TRANS_DONE.
            bool result = false;
            Dictionary<string, baseFile> map_DestPath = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
            if (map_DestPath != null)
            {
                if (map_DestPath.ContainsKey(strFileDestPath))
                {
                    UploadFile uploadFile = map_DestPath[strFileDestPath] as UploadFile;
                    if (uploadFile != null)
                    {
                        if (uploadFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        public bool FileIsUploadingBySrcAndDestPath(string strSrcAndDestPath)
        {
            // Same test as CheckFileisUploading, keyed by the combined source-and-destination
            // string.
            bool result = false;
            Dictionary<string, baseFile> map_SrcAndDestPath = DataInfoManager.m_TransUpload.GetTransMapOfSrcAndDest();
            if (map_SrcAndDestPath != null)
            {
                if (map_SrcAndDestPath.ContainsKey(strSrcAndDestPath))
                {
                    UploadFile uploadFile = map_SrcAndDestPath[strSrcAndDestPath] as UploadFile;
                    if (uploadFile != null)
                    {
                        if (uploadFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }
        private void OnBtnSortClick(object sender, EventArgs e)
        {
            // Closes any rename box and, only when logged in, shows the sort menu just under the
            // button's bottom-left corner.
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                MenuStripBtnSort.Show(BtnSort, new Point(0, BtnSort.Height));
            }
        }

        private void OnBtnViewClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if ((DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN))
            {
                MenuStripBtnView.Show(BtnView, new Point(0, BtnView.Height));
            }
        }
        #endregion 文件处理

        #region 更新/刷新

        private void DisplaySearchResault()
        {
            // Moves at most 50 queued search results into the list per call. When search view has
            // ended, the queue is drained and dropped. Each result also joins the current source's
            // data list: the public list, or the normal list, from whose video list video entries
            // are removed by full path. Rows hold seven cells matching SetSearchList's keys.
            // Folders show the localized folder type and an empty size.
            while (m_queSearchResault.Count > 0 && m_nSearchDisplayCount < 50)
            {
                if (!m_bSearchView)
                {
                    baseFile baseFile = null;
                    while (m_queSearchResault.TryDequeue(out baseFile)) { }
                    return;
                }
                m_nSearchDisplayCount++;

                /* 搜索结果添加或删除容器操作 */
                m_MutexSearchQue.WaitOne();
                baseFile nFile = null;
                m_queSearchResault.TryDequeue(out nFile);
                // Marks the result as a search hit before it joins a data list.
                nFile.SetSearch((int)(DATA_SEARCH.Search));
                if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                {
                    DataInfoManager.m_listPublicFile.Add(nFile);
                }
                else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.m_lstCurrFile.Add(nFile);
                    if (WinApi.IsVideolist(nFile.FileName()))
                    {
                        DataInfoManager.m_lstCurrVideoFile.Remove(nFile.FileFullPath());
                    }
                }
                m_MutexSearchQue.ReleaseMutex();

                string[] nDisplayStr = new string[7];
                // Paths use %2f as the separator. It is turned into \ so that Path.GetFileName can
                // take the last segment.
                nDisplayStr[0] = Path.GetFileName(nFile.FileName().Replace("%2f", "\\"));
                nDisplayStr[1] = nFile.FileFullPath().Replace("%2f", "\\");
                nDisplayStr[2] = nFile.ModifyTime().ToString();
                if (nFile.IsDirectory())
                {
                    nDisplayStr[3] = LanguageResx.GetLanResx("folderMsf");
                    nDisplayStr[4] = "";
                }
                else
                {
                    nDisplayStr[3] = DataInfoManager.GetFileType(nFile.FileName());
                    nDisplayStr[4] = nFile.Size().ToString();
                }
                nDisplayStr[5] = nFile.CreateTime().ToString();
                nDisplayStr[6] = nFile.IsDirectory().ToString();

                // Each row is appended at the end, then its cells, alignment and layout are
                // refreshed before the list is marked for repaint.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), nDisplayStr);
                dorderixCurFileList.RefreshItemCell(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.SetColoumTextAlignment();
                dorderixCurFileList.UpdateList(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.NeedRefresh();
            }
            m_nSearchDisplayCount = 0;
        }
        //更新上传文件列表
        public void CheckUploadFileQue()
        {
            // Appends the queued upload rows produced by AddUpLoadFile. Empty entries and names
            // already in the list are skipped, so a file is not shown twice. The list is marked
            // for repaint once, at the end.
            while (m_queUploadFileToList.Count > 0)
            {
                string[] nCheckStr = null;
                m_queUploadFileToList.TryDequeue(out nCheckStr);

                if (nCheckStr == null || nCheckStr.Length == 0)
                {
                    continue;
                }
                if (!dorderixCurFileList.CheckFileIsExistInList(nCheckStr[0]))
                {
                    int nIndex = dorderixCurFileList.GetItemCount();
                    dorderixCurFileList.AddFile(nIndex, nCheckStr);
                    dorderixCurFileList.RefreshItemCell(nIndex);
                    dorderixCurFileList.UpdateList(nIndex);
                    dorderixCurFileList.SetColoumTextAlignment(nIndex);
                }
            }
            dorderixCurFileList.NeedRefresh();
        }

        //视图更新线程1
        public void ViewUpdate1()
        {
            // Runs as the task that OnFormLoad registers with ThreadManager. While the form is
            // visible, it requests share thumbnails, then drains the upload queue through
            // UpLoadFile and the download queue through DownLoadFile. While the form is hidden, it
            // only sleeps 100 ms.
            if (Visible == true)
            {
                GetPicShareThumbnail();

                if (m_queUploadFile.Count == 0 && m_queDownloadFile.Count == 0)
                {
                }

                // All queued uploads are processed before any queued download starts.
                while (m_queUploadFile.Count() > 0)
                {
                    baseFile nFile = null;
                    m_queUploadFile.TryDequeue(out nFile);
                    UpLoadFile(nFile);
                }

                while (m_queDownloadFile.Count() > 0)
                {
                    DownloadFile nFile = null;
                    m_queDownloadFile.TryDequeue(out nFile);
                    DownLoadFile(nFile);
                }
            }
            else
            {
                Thread.Sleep(100);
            }
        }

        //清除上传文件队列
        public void ClearUploadQueue()
        {
            baseFile file = null;
            // Dequeues until the queue reports empty and discards the items.
            while (m_queUploadFile.TryDequeue(out file)) { }
        }

        //清除下载文件队列
        public void ClearDownloadQueue()
        {
            DownloadFile file = null;
            while (m_queDownloadFile.TryDequeue(out file)) { }
        }
        #endregion 更新/刷新

        #region 定时更新状态

        private void SetStatusBar()
        {
            // Chooses the status text and icon. At the drives path: total row count with the disk
            // icon. One row selected: that share's title and share date. Several selected: the
            // localized selected count with the folder icon. None selected: total row count with
            // the folder icon. Only the share source updates the bar. For example, 12 rows with
            // none selected give total + "12" + item.
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                string strShowSel = total + dorderixCurFileList.GetItemCount() + item;
                if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_SHARE)
                {
                    // At the drives path the bar shows the row count with the disk icon.
                    SetStatusImage.Invoke(Resources.disk_def16, EventArgs.Empty);
                    SetStatusInfo.Invoke(strShowSel, EventArgs.Empty);
                }
            }
            else
            {
                int[] selItemIndexs = dorderixCurFileList.GetSelectFileIndex();
                if (selItemIndexs.Length != 0)
                {
                    //选择一个文件/目录
                    if (selItemIndexs.Length == 1)
                    {
                        string strFileName = dorderixCurFileList.GetItemValue(selItemIndexs[0], 0);
                        // Column 2 (FTime) is read with long.Parse. Text that is not a whole
                        // number throws, and OnTimerTick's catch ends that tick.
                        long nSize = long.Parse(dorderixCurFileList.GetItemValue(selItemIndexs[0], 2));
                        string nItemValue = dorderixCurFileList.GetItemValue(selItemIndexs[0], 9);
                        Image nFileImage = dorderixCurFileList.GetItemMainImage(selItemIndexs[0]);
                        if ((SetStatusInfo != null) && (SetStatusImage != null))
                        {
                            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_SHARE)
                            {
                                // The share record is looked up in m_buffershareFiles by the
                                // ShareID in cell 9; a missing id leaves the bar unchanged.
                                if (DataInfoManager.m_buffershareFiles.ContainsKey(nItemValue))
                                {
                                    shareList nFile = DataInfoManager.m_buffershareFiles[nItemValue];
                                    SetStatusBarTextAndImage(nFile, nFileImage);
                                }
                            }
                        }
                    }
                    //选择多个文件/目录
                    else
                    {
                        string strShowSel = LanguageResx.GetLanResx("selItemMsf") + selItemIndexs.Length + LanguageResx.GetLanResx("itemMsf");

                        if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_SHARE)
                        {
                            SetStatusImage.Invoke(Resources.folder16, EventArgs.Empty); ;
                            SetStatusInfo.Invoke(strShowSel, EventArgs.Empty); ;
                        }
                    }
                }
                else
                {
                    // The count pieces are reloaded on each pass, so a language change shows
                    // without waiting for ApplyResource.
                    total = LanguageResx.GetLanResx("totalMsf");
                    item = LanguageResx.GetLanResx("itemMsf");
                    string strShowSel = total + dorderixCurFileList.GetItemCount() + item;
                    if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_SHARE)
                    {
                        SetStatusImage.Invoke(Resources.folder16, EventArgs.Empty);
                        SetStatusInfo.Invoke(strShowSel, EventArgs.Empty);
                    }
                }
            }
        }
        private void SetStatusBarTextAndImage(shareList file, Image image)
        {
            // createTime becomes a date by keeping its first ten characters as seconds and
            // appending seven zeros to get 100-nanosecond ticks, which are added to the Unix epoch
            // converted to local time. For example, "1234567890123" keeps 1234567890 seconds,
            // which is 12345678900000000 ticks. A createTime shorter than ten characters makes
            // Substring throw. Both share-id branches build the same text: title, spaces, the
            // localized share-time label and the short date.
            DateTime StartTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(file.createTime.ToString().Substring(0, 10) + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            StartTime = StartTime.Add(toNow);
           
            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_SHARE)
            {
                if (file.shareId == "1")
                {
                    string stremptyspace = file.shareTitle + "       " + LanguageResx.GetLanResx("ShareTimeAsf") +": "+StartTime.ToShortDateString();
                    SetStatusImage.Invoke(image, EventArgs.Empty);
                    SetStatusInfo.Invoke(stremptyspace, EventArgs.Empty);
                }
                else
                {
                    string str = file.shareTitle + "       " + LanguageResx.GetLanResx("ShareTimeAsf") + ": " + StartTime.ToShortDateString();
                    SetStatusImage.Invoke(image, EventArgs.Empty);
                    SetStatusInfo.Invoke(str, EventArgs.Empty);
                }
            }
        }

        //检查CreateFile Status
        public void CheckCreateFileStatus()
        {
            // Called on each timer tick; polls the upload status of the create task until it is
            // done.
            if (m_taskIDCreateFile != -1)
            {
                FileStatus fileStatus = FileTransmit.GetUpLoadStatusByTaskID(m_taskIDCreateFile);
                if (fileStatus == FileStatus.TRANS_DONE)
                {
                    SetCreateFileLoadingCircleHide();
                    m_taskIDCreateFile = -1;
                }
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Each tick of the designer timer, whose Interval keeps its 100 ms default, runs this.
            // Status bar, button states, create status and sort menu sync come first. Then the
            // rename box closes, thumbnails refresh, the display mode syncs and a pending remote
            // open is checked. On every second tick, while visible, upload progress is updated for
            // visible rows. Any exception ends the tick silently.
            try
            {
                SetStatusBar();
                EnableButton();
                CheckCreateFileStatus();
                CheckListSortChange();

                if (dorderixCurFileList == null)
                {
                    return;
                }
                // Each tick hides and destroys the list's name edit box.
                dorderixCurFileList.m_txtFileNameBox.Visible = false;
                dorderixCurFileList.DistoryEditBox();

                List<baseFile> runningfiles = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
                int rcount = runningfiles.Count;
                List<string> listTempFileName = new List<string>();
                m_nTimeTick++;
                UpdatePictureThumbnail();

                if (DataInfoManager.GetCurrentPath() == null)
                {
                    return;
                }
                if (m_nFileDisplayMode != dorderixCurFileList.GetDisplayMode() && !m_bSearchView)
                {
                    m_nFileDisplayMode = dorderixCurFileList.GetDisplayMode();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "File List DisplayMode change!", false, "business");
                }
                // Waits for the remote file from OpenFile to report open. The stored path uses \,
                // so it is converted back to %2f for the check.
                if (!string.IsNullOrEmpty(m_strWaitingRemoteFile))
                {
                    if (FileTransmit.CheckFileIsOpen(m_strWaitingRemoteFile.Replace("\\", "%2f")))
                    {
                        m_strWaitingRemoteFile = null;
                        dorderixCurFileList.SetLoadingCircle(0, false);
                    }
                }
                /*上传文件进度条检测*/
                if (m_nTimeTick % 2 == 0 && Visible == true)
                {
                    // Progress is looked up by the destination path current path + %2f + row name,
                    // and finished uploads are skipped. A name already in m_listProgressFileName
                    // is also recorded in listTempFileName for this pass. After the scan, every
                    // tracked name not recorded in this pass has its bar turned off.
                    int[] nVisableItemIndex = dorderixCurFileList.GetVisableItemIdx();
                    Dictionary<string, baseFile> map_DestPath = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
                    foreach (int index in nVisableItemIndex)
                    {
                        string fileName = dorderixCurFileList.GetItemValue(index, 0);
                        string path = DataInfoManager.GetCurrentPath();
                        if (map_DestPath == null)
                        {
                            break;
                        }
                        else if (map_DestPath.ContainsKey(path + "%2f" + fileName))
                        {
                            UploadFile uploadFile = map_DestPath[path + "%2f" + fileName] as UploadFile;
                            if (uploadFile.GetFileStatus() == FileStatus.TRANS_DONE)
                            {
                                continue;
                            }
                            else
                            {
                                if (!m_listProgressFileName.Contains(fileName))
                                {
                                    m_listProgressFileName.Add(fileName);
                                }
                                else
                                {
                                    listTempFileName.Add(fileName);
                                }
                                // Shows the bar and sets its step from the upload's progress
                                // value.
                                dorderixCurFileList.SetItemProgress(fileName, true);
                                dorderixCurFileList.SetItemProgressStep(fileName, uploadFile.GetProgress());
                            }
                        };
                    }
                    foreach (string nFilename in m_listProgressFileName)
                    {
                        if (!listTempFileName.Contains(nFilename))
                        {
                            dorderixCurFileList.SetItemProgress(nFilename, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        int Getdiskindex(string path)
        {
            // Returns the index of the first disk whose path contains path, or 0 when none does,
            // which is the same value as a match on the first disk.
            int diskindex = 0;
            for (int i = 0; i < DataInfoManager.m_lstDisk.Count; i++)
            {
                if (DataInfoManager.m_lstDisk[i].strDiskPath.Contains(path))
                {
                    diskindex = i;
                    break;
                }
            }
            return diskindex;
        }

        /// <summary>
        /// With an empty list, Copy, Cancel, Sort and Clear are disabled. Otherwise Clear and Sort
        /// are enabled. Cancel needs at least one selected row. Copy needs exactly one selected row
        /// whose status is not the expired text.
        /// </summary>
        private void EnableButton()
        {
            if (dorderixCurFileList.GetItemCount() == 0)
            {
                BtnCopy.Enabled = false;
                BtnCancelShare.Enabled = false;
                BtnSort.Enabled = false;
                BtnClearFile.Enabled = false;
            }
            else
            {
                BtnClearFile.Enabled = true;
                BtnSort.Enabled = true;
                if (dorderixCurFileList.GetSelectCount() > 0)
                {
                    if (dorderixCurFileList.GetSelectCount() == 1)
                    {
                        string s = dorderixCurFileList.GetSelectstatic();
                        if (s == LanguageResx.GetLanResx("shareovertimeAsf"))
                        {
                                BtnCopy.Enabled = false;
                        }
                        else {
                            BtnCopy.Enabled = true;
                        }
                        BtnCancelShare.Enabled = true;
                    }
                    else
                    {
                        BtnCopy.Enabled = false;
                        BtnCancelShare.Enabled = true;
                    }
                }
                else
                {
                    BtnCopy.Enabled = false;
                    BtnCancelShare.Enabled = false;
                }
               
            }
            
        }

        private bool IsUsersPath(string strPath)
        {
            // Compares strPath exactly with each user path; a null list gives false. The drag-drop
            // and copy handlers refuse targets for which this returns true.
            bool nRet = false;
            List<string> nUsersPathList = DataInfoManager.GetUsersPathList();
            if (nUsersPathList == null)
            {
                return nRet;
            }
            for (int i = 0; i < nUsersPathList.Count; i++)
            {
                if (strPath == nUsersPathList[i])
                {
                    nRet = true;
                    break;
                }
            }
            return nRet;
        }

        private bool IsReadOnlyDisk()
        {
            // Finds the first disk whose path, with \/ written as %2f, occurs within the current
            // path, and reports whether that disk is READONLY. The loop stops at that disk whether
            // or not it is read-only. With an empty current path, the loop stops at the first disk
            // that has a path. Exceptions are logged with class, method and line, and the result
            // is false.
            bool nRet = false;
            List<diskInfo> nDiskInfoList = DataInfoManager.GetDeviceDiskInfoList();
            if (nDiskInfoList == null)
            {
                return nRet;
            }
            try
            {
                for (int i = 0; i < nDiskInfoList.Count; i++)
                {
                    string strPath = DataInfoManager.GetCurrentPath();
                    if (!string.IsNullOrEmpty(strPath) && !string.IsNullOrEmpty(nDiskInfoList[i].strDiskPath))
                    {
                        if (strPath.Contains(nDiskInfoList[i].strDiskPath.Replace("\\/", "%2f")))
                        {
                            if (nDiskInfoList[i].nStatus == DiskStatus.READONLY)
                            {
                                nRet = true;

                            }
                            break;
                        }
                    }
                    else if (!string.IsNullOrEmpty(nDiskInfoList[i].strDiskPath))
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "判断路径是否是只读盘出现异常", false, "business");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message, false, "business");

            }
            return nRet;
        }

        private void OnSortBySizeClick(object sender, EventArgs e)
        {
            // Ignored at the drives path. The menu checks follow the size flag before it flips.
            // The list is then told the size column and asked to sort and report its state with
            // the localized size text, and the other three flags reset to true. The name, time and
            // type handlers follow the same steps for their own columns.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = true;
                SortByType.Checked = false;
                if (m_bSortBySizeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.SIZE_SORT, true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("sizeMsf"), false);
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
        }

        private void OnSortByNameClick(object sender, EventArgs e)
        {
            // Same steps as OnSortBySizeClick; here the name flag is kept and the other three
            // reset.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                SortByName.Checked = true;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = false;
                if (m_bSortByNameAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.NAME_SORT, true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("nameMsf"), false);
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
        }

        private void OnSortByMTimeClick(object sender, EventArgs e)
        {
            // Same steps as OnSortBySizeClick for the modify-time column.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {

                SortByName.Checked = false;
                SortByModifyTime.Checked = true;
                SortBySize.Checked = false;
                SortByType.Checked = false;
                if (m_bSortByyMTimeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.MODIFY_SORT, true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("mtMsf"), false);
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
        }

        private void OnSortByTypeClick(object sender, EventArgs e)
        {
            // Same steps as OnSortBySizeClick for the type column.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = true;
                if (m_bSortByTypeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }

                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.TYPE_SORT, true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("typeMsf"), false);
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
        }

        public void SetIncreaseFlag(bool bSortByNameAndIncrease,
           bool bSortByyMTimeAndIncrease,
           bool bSortByTypeAndIncrease,
           bool bSortBySizeAndIncrease)
        {
            // Overwrites all four direction flags at once. Callers pass true for the columns that
            // are not being sorted.
            m_bSortByNameAndIncrease = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease = bSortBySizeAndIncrease;
        }
        /// <summary>
        /// 查询列表的排序规则是否与控件上的相同
        /// </summary>
        public void CheckListSortChange()
        {
            // Called on every tick to copy the list's actual sort column and order into the menu
            // checks and into the list's own menu state, so a sort changed inside the list also
            // shows in the menu. GetSortOrder true maps to Increase. Any other sort type leaves
            // the menu unchanged.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                switch (dorderixCurFileList.GetSortType())
                {
                    case DorderixShareListView.SORT_TYPE.NAME_SORT://名称
                        SortByName.Checked = true;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = false;
                        SortByType.Checked = false;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("nameMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("nameMsf"), false);
                        }
                        break;
                    case DorderixShareListView.SORT_TYPE.SIZE_SORT://Size
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = true;
                        SortByType.Checked = false;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("sizeMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("sizeMsf"), false);
                        }
                        break;
                    case DorderixShareListView.SORT_TYPE.TYPE_SORT://Type
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = false;
                        SortBySize.Checked = false;
                        SortByType.Checked = true;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("typeMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("typeMsf"), false);
                        }
                        break;
                    case DorderixShareListView.SORT_TYPE.MODIFY_SORT://Modify Time
                        SortByName.Checked = false;
                        SortByModifyTime.Checked = true;
                        SortBySize.Checked = false;
                        SortByType.Checked = false;
                        if (dorderixCurFileList.GetSortOrder())
                        {
                            ToolStripMenuIncrease.Checked = true;
                            ToolStripMenuDecrease.Checked = false;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("mtMsf"), true);
                        }
                        else
                        {
                            ToolStripMenuIncrease.Checked = false;
                            ToolStripMenuDecrease.Checked = true;
                            dorderixCurFileList.SetMenuState(LanguageResx.GetLanResx("mtMsf"), false);
                        }
                        break;
                }
            }
        }
        #endregion 定时更新状态

        #region Create File

        private void CreateNewFolder()
        {
            // Requests a new folder at the current path and logs the request.
            RequestManager.CreateDirectory(DataInfoManager.GetCurrentPath());
            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹17 ", false, "business");
        }

        #endregion Create File

        #region 重命名

        private void OnItemFileNameChange(object sender, EventArgs e)
        {
        }

        public void SetRenameLoadingCircleHide()
        {
            // Hides the rename circle on the item being renamed, if there is one, and clears the
            // stored rename name.
            Item nItem = dorderixCurFileList.GetRenameFileItem();
            if (nItem != null)
            {
                dorderixCurFileList.SetRenameLoadingCircle(nItem.m_ItemInfo["Name"], false);
                m_nRenameItemName = null;
            }
        }

        public void SetCreateFileLoadingCircleHide()
        {
            // Clears the selection, hides the create circle on the item being created, then opens
            // the rename box on that item by name. Nothing happens when no item is being created.
            Item nItem = dorderixCurFileList.GetCreateFileItem();
            if (nItem != null)
            {
                dorderixCurFileList.ClearSelectedFile(dorderixCurFileList.GetSelectFileIndex());
                dorderixCurFileList.SetCreateFileLoadingCircle(nItem.m_ItemInfo["Name"], false);
                dorderixCurFileList.ModifyFileName(nItem.m_ItemInfo["Name"]);
            }
        }

        #endregion 重命名

        #region 文件上传 文件下载
        private void BtnUploadFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void OnUpLoadClick(object sender, EventArgs e)
        {

            // Closes the rename box and clears any pending upload-cancel mark; search mode stops
            // there.
            dorderixCurFileList.DistoryEditBox();

            if (DataInfoManager.GetUpCancelTransmitFile())
            {
                DataInfoManager.SetUpCancelTransmitFile(false);
            }
            if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_SEARCH)
            {
                return;
            }

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
            }
        }

        /* 添加一个上传文件，带文件路径 */
        private void AddUpLoadFile(UploadFile uploadFile)
        {

            // Hands the upload to BehaviorController first. Only when the upload's destination
            // folder is the folder on screen does it queue a six-cell row for CheckUploadFileQue
            // and record the remote file in the normal or public source data. Uploads to other
            // folders get no row. The row cells are name, modified, type, size, created and IsDir
            // False.
            string[] uploadfileitem = new string[6];
            BehaviorController.Instance().UploadFile(uploadFile);
            // Both paths are compared with %2f turned into \.
            if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == DataInfoManager.GetDirectoryName(uploadFile.GetDestPath().Replace("%2f", "\\")))
            {
                uploadfileitem[0] = Path.GetFileName(uploadFile.GetDestPath().Replace("%2f", "\\"));
                uploadfileitem[1] = uploadFile.ModifyTime().ToString();
                uploadfileitem[2] = DataInfoManager.GetFileType(Path.GetFileName(uploadFile.GetSrcPath()));
                uploadfileitem[3] = uploadFile.Size().ToString();
                uploadfileitem[4] = uploadFile.CreateTime().ToString();
                uploadfileitem[5] = false.ToString();
                m_queUploadFileToList.Enqueue(uploadfileitem);
                RemoteFile nFile = BehaviorController.UploadToRemote(uploadFile);
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.AddFileItem(nFile, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource()== ActiveDataSource.DATA_PUBLIC)
                {
                    DataInfoManager.AddFileItem(nFile, ACTION_FROM.FORM_PUBLICLIST);
                }
            }
        }

        private bool DeleteFileByPathName(string strFilePathName)
        {
            // An empty path or the drives path does nothing and returns false. Otherwise the
            // delete request's result is returned, and DeleteFile is raised with the path whatever
            // that result is.
            bool nRet = false;
            if (!string.IsNullOrEmpty(strFilePathName))
            {
                if (DataInfoManager.GetCurrentPath() != "drives")
                {
                    nRet = RequestManager.DeleteDirFile(strFilePathName, ACTION_FROM.FROM_DEFAULT, 1);
                    if (DeleteFile != null)
                    {
                        DeleteFile(strFilePathName, EventArgs.Empty);
                    }
                }
            }
            return nRet;
        }

        #endregion 文件上传 文件下载

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Order matters: ApplyResource sets the texts before the large-icon mode and the name
            // sort checks are applied. The name flag is flipped after Increase is chosen, so the
            // next name click shows Decrease. ViewUpdate1 is then registered and the share view
            // thread started, and any create circle is cleared.
            ApplyResource();
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
            LargeIcon.Checked = true;
            SortByName.Checked = true;
            SortByModifyTime.Checked = false;
            SortBySize.Checked = false;
            SortByType.Checked = false;
            if (m_bSortByNameAndIncrease)
            {
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;
            }
            else
            {
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
            }
            m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
            ThreadManager.AddShareViewTask(new DorderixTask(ViewUpdate1));
            ThreadManager.StartShareViewThread();
            SetCreateFileLoadingCircle("", false);
        }

        public void SetLastButtonEnable(bool enable)
        {
        }

        public void SetNextButtonEnable(bool enable)
        {
        }


        private void MoveToHomePage()
        {
            // Saves the current state, then goes to the home view of the active source. Under the
            // normal source it requests the disks and shows them, or a loading circle while none
            // are known. Under the public source it opens the public share path. Other sources
            // only save.
            DataInfoManager.SaveToBuffer();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                SetDiskList();
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList(ACTION_FROM.FROM_NONE);
                if (DataInfoManager.GetDeviceDiskInfoList().Count > 0)
                {
                    ClearFileList();
                    ShowDiskView(DataInfoManager.GetDeviceDiskInfoList());
                    UpdateFullPath("drives");
                }
                else
                {
                    ClearFileList();
                    UpdateFullPath("drives");
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                string nSharePath = DataInfoManager.GetPublicSharePath();
                if (!string.IsNullOrEmpty(nSharePath))
                {
                    SetFileList();
                    DataInfoManager.SetCurrentPath(nSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    RequestManager.GetFileList(nSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(nSharePath);
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(nSharePath);
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    // With no public share path set, only a warning is shown and the view stays as
                    // it is.
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("sharePathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
        }

        private void OnFileListDbClick(object sender, MouseEventArgs e)
        {
        }

        /* 更新目录大小 */
        public void UpDateDirSize()
        {
            List<string> nDirList = new List<string>();

            // Requests folder info for each folder DataInfoManager lists; a null list does
            // nothing.
            nDirList = DataInfoManager.GetAllDirList();
            if (nDirList == null)
            {
                return;
            }
            for (int i = 0; i < nDirList.Count; i++)
            {
                string strTempPath = nDirList[i];
                RequestManager.GetDirInfo(strTempPath);
            }
        }
        private void OnFileListMouseDown(object sender, MouseEventArgs e)
        {
        }

        //获取视图文件的缩略图
        public void GetPicShareThumbnail()
        {
            // For each visible image or video row whose icon is not refreshed, a thumbnail is
            // requested when ThumbManage has no entry for name + "Th" + update time, or when the
            // cached file is missing. The device path escapes % to %25 before / becomes %2f, so
            // the inserted separators are not escaped again: "a/50%.jpg" gives "a%2f50%25.jpg".
            int[] arrVisable = dorderixCurFileList.GetVisableItemIdx();

            foreach (int nIdx in arrVisable)
            {
                string strFileName = dorderixCurFileList.GetItemValue(nIdx, 0);
                string toDatetime = dorderixCurFileList.GetItemValue(nIdx, 11);
                string strFilePath = dorderixCurFileList.GetItemValue(nIdx, 10).Replace("%", "%25");
                string strGetFilePath = strFilePath.Replace("/", "%2f");
                if (WinApi.IsImage(strFileName)
                    || WinApi.IsVideo(strFileName)
                    )
                {

                    if (!dorderixCurFileList.IsItemMainImageRefresh(nIdx))
                    {
                        if (!ThumbManage.IsExist(strFileName + "Th" + toDatetime))
                        {
                            ThumbManage.AddThumbFileShare(strGetFilePath, toDatetime, strFileName);
                        }
                        else
                        {
                            if (!File.Exists(ThumbManage.GetThumbCachePath() + "\\" + strFileName + "Th" + toDatetime))
                                ThumbManage.AddThumbFileShare(strGetFilePath, toDatetime, strFileName);
                        }
                    }
                }
            }
        }
        //获取视图文件的缩略图
        public void GetPicThumbnail()
        {
            // Variant for file lists. When the row's name is found in the data, the cache key uses
            // that record's modify time. Otherwise it uses the row's Location and MDate cells, and
            // rows missing either cell are skipped.
            int[] arrVisable = dorderixCurFileList.GetVisableItemIdx();

            foreach (int nIdx in arrVisable)
            {
                string strFileName = dorderixCurFileList.GetItemValue(nIdx, 0);
                if (WinApi.IsImage(strFileName)
                    || WinApi.IsVideo(strFileName)
                    )
                {

                    if (!dorderixCurFileList.IsItemMainImageRefresh(nIdx))
                    {
                        baseFile nFile = DataInfoManager.GetFileItemByName(strFileName);
                        if (nFile != null)
                        {
                            if (!ThumbManage.IsExist(strFileName + "Th" + nFile.ModifyTime()))
                            {
                                ThumbManage.AddThumbFile(nFile as RemoteFile);
                            }
                            else
                            {
                                string strFilePath = dorderixCurFileList.GetCellValue(nIdx, "Location");
                                string strModifyTime = dorderixCurFileList.GetCellValue(nIdx, "MDate");
                                if (string.IsNullOrEmpty(strFilePath))
                                {
                                    strFilePath = nFile.FileFullPath();
                                }
                                if (!string.IsNullOrEmpty(strFilePath) && !string.IsNullOrEmpty(strModifyTime))
                                {
                                    if (!File.Exists(ThumbManage.GetThumbCachePath() + "\\" + strFileName + "Th" + strModifyTime))
                                        ThumbManage.AddThumbFile(nFile as RemoteFile);
                                }
                            }
                        }
                        else
                        {
                            string strFilePath = dorderixCurFileList.GetCellValue(nIdx, "Location");
                            string strModifyTime = dorderixCurFileList.GetCellValue(nIdx, "MDate");
                            if (!string.IsNullOrEmpty(strFilePath) && !string.IsNullOrEmpty(strModifyTime))
                            {
                                if (!ThumbManage.IsExist(strFileName + "Th" + strModifyTime))
                                {
                                    ThumbManage.AddThumbFile(strFilePath, strModifyTime);
                                }
                            }
                        }
                    }
                }
            }
        }

        /* 上个路径 */
        public void OnBtnLastPathClick(object sender, EventArgs e)
        {
            // Steps back in path history; an empty result or drives goes home. An unreachable
            // folder shows a message and stops without reloading. Otherwise the state is saved,
            // the columns are reset, the path is set and listed for the normal or public source,
            // and the rows are rebuilt. At the end, Next is enabled, and Last only while the
            // history index is above 0.
            dorderixCurFileList.DistoryEditBox();
            string _str = DataInfoManager.MoveCurrentPath(true);
            if ("drives" == _str || "" == _str)
            {
                MoveToHomePage();
            }
            else
            {

                if (!FileRequest.FileIsExisted(_str))
                {
                    int nRet = FileRequest.GetLastCode();
                    string strErrPath = _str.Replace("%2f", "\\");
                    // On -2009 the history steps forward again to match the shown folder and
                    // nothing is reloaded. In the public source, the share root in the message is
                    // replaced by the localized share space name.
                    if (nRet == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            strErrPath = strErrPath.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }
                        DorderixMessageBox.ShowWarningMessageBox(strErrPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        _str = DataInfoManager.MoveCurrentPath(false);
                    }
                    else if (nRet == -2025)
                    {
                        // On -2025 the view returns home and the whole path history is cleared,
                        // leaving drives as the current path.
                        DorderixMessageBox.ShowWarningMessageBox(strErrPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        MoveToHomePage();
                        DataInfoManager.ClearPathRecord();
                        DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);

                    }
                    return;
                }
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                DataInfoManager.SaveToBuffer();
                SetFileList();
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action = ACTION_FROM.FROM_FILELIST;
                    DataInfoManager.SetCurrentPath(_str, action);
                    RequestManager.GetFileList(_str, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(_str, action);
                    RequestManager.GetFileList(_str, ACTION_FROM.FORM_PUBLICLIST);
                }
                // Both branches rebuild the rows; the loading circle marks a list that has not
                // arrived yet.
                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(_str);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(_str);
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.m_bmyspaceNextBtnEnable = true;
                // At history index 0 there is nothing further back, so Last is disabled.
                if (DataInfoManager.GetCurrentPathRecordIndex() > 0)
                {
                    DataInfoManager.m_bmyspaceLastBtnEnable = true;
                }
                else
                {
                    DataInfoManager.m_bmyspaceLastBtnEnable = false;
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                DataInfoManager.m_bpublicNextBtnEnable = true;
                if (DataInfoManager.GetCurrentPathRecordIndex() > 0)
                {
                    DataInfoManager.m_bpublicLastBtnEnable = true;
                }
                else
                {
                    DataInfoManager.m_bpublicLastBtnEnable = false;
                }
            }
        }

        /* 下个路径 */
        private void OnBtnNextPathClick(object sender, EventArgs e)
        {
            // Mirror of OnBtnLastPathClick going forward. On -2009 it steps back again, so the
            // history stays on the folder being shown.
            dorderixCurFileList.DistoryEditBox();
            string _str = DataInfoManager.MoveCurrentPath(false);
            if ("drives" == _str || "" == _str)
            {
                MoveToHomePage();
            }
            else
            {
                if (!FileRequest.FileIsExisted(_str))
                {
                    int nRet = FileRequest.GetLastCode();
                    string strErrPath = _str.Replace("%2f", "\\");
                    if (nRet == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            strErrPath = strErrPath.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }
                        DorderixMessageBox.ShowWarningMessageBox(strErrPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        _str = DataInfoManager.MoveCurrentPath(true);
                    }
                    else if (nRet == -2025)
                    {
                        DorderixMessageBox.ShowWarningMessageBox(strErrPath + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        MoveToHomePage();
                        DataInfoManager.ClearPathRecord();
                        DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                    }
                    return;
                }
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                DataInfoManager.SaveToBuffer();
                SetFileList();
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action = ACTION_FROM.FROM_FILELIST;
                    DataInfoManager.SetCurrentPath(_str, action);
                    RequestManager.GetFileList(_str, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(_str, action);
                    RequestManager.GetFileList(_str, ACTION_FROM.FORM_PUBLICLIST);
                }
                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(_str);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(_str);
                    dorderixCurFileList.SetLoadingCircle(true);
                }
            }
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                // Next stays enabled until the index reaches the last record. With 3 records,
                // index 1 keeps it enabled and index 2 disables it.
                if (DataInfoManager.GetCurrentPathRecordIndex() < DataInfoManager.GetPathRecordCount() - 1)
                {
                    DataInfoManager.m_bmyspaceNextBtnEnable = true;
                }
                else
                {
                    DataInfoManager.m_bmyspaceNextBtnEnable = false;
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                DataInfoManager.m_bpublicLastBtnEnable = true;
                if (DataInfoManager.GetCurrentPathRecordIndex() < DataInfoManager.GetPathRecordCount() - 1)
                {
                    DataInfoManager.m_bpublicNextBtnEnable = true;
                }
                else
                {
                    DataInfoManager.m_bpublicNextBtnEnable = false;
                }
            }
        }
        /* 复制链接 */
        private void OnBtnCopyLinkClick(object sender, MouseEventArgs e)
        {
            // Works only with exactly one selected row. The copied text is the localized prefix
            // plus the link. For shareType "4" it adds the password label, the second
            // ':'-separated part of the Excode cell and a closing text. A tip form confirms the
            // copy, sized 200×80 in English.
            dorderixCurFileList.DistoryEditBox();
            int[] selectIndex = dorderixCurFileList.GetSelectFileIndex();
            if (selectIndex.Length == 1)
            {
                string LinkData = dorderixCurFileList.GetCellValue(selectIndex[0], "linkpath");
                string IsPrivate = dorderixCurFileList.GetCellValue(selectIndex[0], "IsPrivate");
                if (IsPrivate == "4")
                {
                    string Password = dorderixCurFileList.GetCellValue(selectIndex[0], "Excode");
                    string[] Linktext = Password.Split(':');
                    string copytext = LanguageResx.GetLanResx("LinkTip1") + LinkData + LanguageResx.GetLanResx("dorderixPassWordLf")
                                              + ":" + Linktext[1] + LanguageResx.GetLanResx("LinkTip2");
                    Clipboard.SetDataObject(copytext);
                }
                else
                {
                    String copytext = LanguageResx.GetLanResx("LinkTip1") + LinkData;
                    Clipboard.SetDataObject(copytext);
                }

                ShareAboutTipForm myShareAboutTipForm = new ShareAboutTipForm();
                myShareAboutTipForm.StartPosition = StartPosition;
                if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                {
                    myShareAboutTipForm.setSize(new Size(200, 80));
                }
                myShareAboutTipForm.showTip();
            }
        }

        /* 回收站文件恢复 */
        private void OnBtnRecoverycloseclick(Object o, EventArgs e)
        {
            try
            {
                // Stops the recover task, reloads the recycle list and rebuilds the rows; errors
                // are ignored.
                FileTransmit.FileRecoveryStop(taskRecoverId);
                dorderixCurFileList.ClearAllFile();
                RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
                UpDateFileList();
            }
            catch (Exception)
            {

            }

        }

        private void OnBtnRecoveryfinishclick(object sender, EventArgs e)
        {
            // Clears the rows and rebuilds them from the data already held, without a new request.
            dorderixCurFileList.ClearAllFile();
            UpDateFileList();
        }

        private void OnBtnDelfinishclick(object sender, EventArgs e)
        {
            // Clears the rows, requests the recycle list again and rebuilds the rows.
            dorderixCurFileList.ClearAllFile();
            RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
            UpDateFileList();
        }
        /// <summary>
        /// 判断是否存在上传任务中
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private bool ExistInUpLoadTask(string strFilePath)
        {
            // True when any upload task's destination ends in the name strFilePath. All tasks are
            // scanned, even after a match.
            bool result = false;
            if (FileTransmit.GetUpLoadTaskCount() > 0)
            {
                int nCount = FileTransmit.GetUpLoadTaskCount();
                List<int> nTaskList = FileTransmit.GetUpLoadingTaskID();
                for (int i = 0; i < nCount; i++)
                {
                    string nFileName = Path.GetFileName(FileTransmit.GetUpLoadDestPathByIndex(i).Replace("%2f", "\\"));
                    if (nFileName == strFilePath)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /* 更新显示路径 */
        public void UpdateFullPath(string strFullPath)
        {
            // In the recycle source the path is replaced by the localized recycle name; the form
            // is then repainted.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
            {
                strFullPath = LanguageResx.GetLanResx("recyclespaceMsf");
            }
            Refresh();
        }

        private void OnPathItemClick(object sender, EventArgs e)
        {
            string nPath = (string)sender;
        }

        private void OnPathItemBtnClick(object sender, EventArgs e)
        {
        }
        private void OnSearchBoxBtnClick(object sender, EventArgs e)
        {
            // sender carries the search text. With a non-empty text and a login, the list switches
            // to search columns before the search starts, so results arrive in an empty search
            // view.
            if (!String.IsNullOrEmpty((string)sender))
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    SetSearchList();
                    FileTransmit.StartSearch((string)sender);
                }
            }
        }

        private void SearchResaultGet(baseFile fileItem)
        {
            // Closes any rename box and queues one result under the search mutex;
            // DisplaySearchResault shows it later.
            dorderixCurFileList.DistoryEditBox();
            m_MutexSearchQue.WaitOne();
            m_queSearchResault.Enqueue(fileItem);
            m_MutexSearchQue.ReleaseMutex();
        }

        public void SetSearchList()
        {
            // Switches the list to search mode. It clears the columns, the rows and any stale
            // queued results, and marks search view. It then sets seven cell keys with five
            // visible headers in details mode, at widths 250, 280, 100, 100 and 90, with the first
            // header marked selected.
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.ClearAllFile();
            baseFile tempFile = null;
            while (m_queSearchResault.TryDequeue(out tempFile)) { }

            m_bSearchView = true;
            string[] ItemIndexs = { "Name", "Location", "MDate", "Type", "Size", "CTime", "IsDir" };
            var headItems = new[] { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("fPathMsf"), LanguageResx.GetLanResx("mtMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf") };
            int nColCount = headItems.Count();

            dorderixCurFileList.m_nListMode = DorderixShareListView.LIST_MODE.LIST_SEARCH;
            dorderixCurFileList.m_nDisplayMode = DISPLAY_MODE.MODE_LIST;

            dorderixCurFileList.InitList(ItemIndexs);
            dorderixCurFileList.InitHead(headItems);
            dorderixCurFileList.SetColumnCount(nColCount);

            for (int i = 0; i < nColCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(headItems[i]);
            }

            //设置相应列的宽度
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 5)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 280);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 100);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 100);
                dorderixCurFileList.SetHeadCellWidthByIndex(4, 90);
            }
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }
            dorderixCurFileList.ClearAllFile();
            dorderixCurFileList.NeedRefresh();
            m_listProgressFileName.Clear();

            dorderixCurFileList.EnableMenuPoup(true);
        }

        public void SetFileList()
        {
            // Switches the list to share mode. It stops any search, clears the columns and rows,
            // and sets the fourteen cell keys that UpDateFileList fills. Five are visible headers:
            // name, share time, expiry, views, downloads. Widths 250+210+170+90+90 add up to 810
            // pixels. Sorting is enabled and details mode is set.
            FileTransmit.StopSearch();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.ClearAllFile();
            m_bSearchView = false;
            dorderixCurFileList.BeSort = true;
            string[] ItemIndexs = { "Name", "ShareTime", "FTime", "ScanTimes", "DownloadTimes", "IsDir", "linkpath", "Excode", "IsPrivate", "ShareID", "deviceUrl", "UpdateTime", "FilesNumbers", "CurrentTime" };
            var listHeadItems = new[] { LanguageResx.GetLanResx("SharenameAsf"), LanguageResx.GetLanResx("ShareTimeAsf"), LanguageResx.GetLanResx("FailureTimeAsf"), LanguageResx.GetLanResx("ScanTimesAsf"), LanguageResx.GetLanResx("DownloadTimesAsf") };
            int nColCount = 5;
            dorderixCurFileList.m_nListMode = DorderixShareListView.LIST_MODE.LIST_FILE;
            dorderixCurFileList.InitList(ItemIndexs);
            dorderixCurFileList.InitHead(listHeadItems);
            dorderixCurFileList.SetColumnCount(nColCount);
            dorderixCurFileList.choseindex = -1;
            for (int i = 0; i < nColCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(listHeadItems[i]);
            }
            //设置相应列的宽度
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 5)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 210);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 170);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 90);
                dorderixCurFileList.SetHeadCellWidthByIndex(4, 90);
            }
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            dorderixCurFileList.EnableMenuPoup(true);
        }
        public void SetDiskList()
        {
            // Disk mode has five keys but only four visible headers, so Used has a key and no
            // header. Sorting is off, and the popup menu gets false instead of the true that the
            // file and search modes pass.
            FileTransmit.StopSearch();
            dorderixCurFileList.ClearAllFile();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            m_bSearchView = false;
            dorderixCurFileList.BeSort = false;
            string strHDD = LanguageResx.GetLanResx("hddMsf"); ;
            if (DataInfoManager.isSpacePath)
            {
                strHDD = LanguageResx.GetLanResx("spaceAsf");
            }
            string[] ItemIndexs = { "Name", "Format", "Type", "Size", "Used" };
            var listHeadItems = new[] { strHDD, LanguageResx.GetLanResx("formatMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf"), LanguageResx.GetLanResx("occupiedMsf") };
            int nColCount = 4;
            dorderixCurFileList.m_nListMode = DorderixShareListView.LIST_MODE.LIST_DISK;
            //list初始化
            dorderixCurFileList.InitList(ItemIndexs);
            dorderixCurFileList.InitHead(listHeadItems);
            dorderixCurFileList.SetColumnCount(nColCount);

            for (int i = 0; i < nColCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(listHeadItems[i]);
            }

            //设置相应列的宽度
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 110);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 100);
            }
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }

            m_listProgressFileName.Clear();

            //设置非搜索需要显示的菜单
            dorderixCurFileList.EnableMenuPoup(false);
        }
        //上一次空间拖放到菜单的按钮
        public void PathItemDrop()
        {
            // Replaces %25 with % in each path of the list that DataInfoManager returned; nothing
            // else is done with it here.
            List<string> nListDropPath = new List<string>();
            nListDropPath = DataInfoManager.GetAllPathDropFile();

            if (nListDropPath != null && nListDropPath.Count > 0)
            {
                for (int i = 0; i < nListDropPath.Count; i++)
                {
                    nListDropPath[i] = nListDropPath[i].Replace("%25", "%");
                }
            }
        }

        #region 视图切换

        private void OnLargeIconClick(object sender, EventArgs e)
        {
            // Each view handler checks its menu item, sets the list's mode and m_nFileDisplayMode,
            // and reports the localized mode text to the list. It then runs ApplyResource, which
            // relabels the headers and reloads the share list.
            LargeIcon.Checked = true;
            SmallIcon.Checked = false;
            Detials.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("lIconMsf"), false);
            ApplyResource();
        }

        private void OnMidIconClick(object sender, EventArgs e)
        {
            SmallIcon.Checked = true;
            LargeIcon.Checked = false;
            Detials.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_ICON);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_ICON;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("mIconMsf"), false);
            ApplyResource();
        }

        private void OnDetialsClick(object sender, EventArgs e)
        {
            Detials.Checked = true;
            LargeIcon.Checked = false;
            SmallIcon.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("detailMsf"), false);
            ApplyResource();
        }

        /* 显示方式改变时的状态变化 */
        private void OnMenuDisplayModeStateChange(object sender, EventArgs e)
        {
            // The list reports a mode change as localized text in sender. The matching menu item
            // is checked and m_nFileDisplayMode updated; any other text changes nothing.
            string strTmp = sender as string;
            if (LanguageResx.GetLanResx("lIconMsf") == strTmp)
            {
                LargeIcon.Checked = true;
                SmallIcon.Checked = false;
                Detials.Checked = false;
                m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            }
            else if (LanguageResx.GetLanResx("mIconMsf") == strTmp)
            {
                SmallIcon.Checked = true;
                LargeIcon.Checked = false;
                Detials.Checked = false;
                m_nFileDisplayMode = DISPLAY_MODE.MODE_ICON;
            }
            else if (LanguageResx.GetLanResx("detailMsf") == strTmp)
            {
                Detials.Checked = true;
                LargeIcon.Checked = false;
                SmallIcon.Checked = false;
                m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
            }
        }

        #endregion

        #region 拖放上传

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // Accepts only data in the file-drop format; anything else shows the no-drop effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // A drop is refused, each time with a message, at the drives path, in user folders and
            // on read-only disks, and it is ignored in search mode. Dropped folders become
            // UploadDirectory items and files become UploadFile items, each with destination
            // current path + %2f + name. FileConflictProcess resolves name clashes, and its result
            // is queued for ViewUpdate1.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                if (IsUsersPath(DataInfoManager.GetCurrentPath()))
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userUplTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
                else if (IsReadOnlyDisk())
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
                else
                {
                    if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_SEARCH)
                    {
                        return;
                    }
                    try
                    {
                        if (DataInfoManager.GetUpCancelTransmitFile())
                        {
                            DataInfoManager.SetUpCancelTransmitFile(false);
                        }
                        string[] nDropFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                        FileConflictProcess nFileConflict = new FileConflictProcess();
                        nFileConflict.DeteleTransCompleteList += new FileConflictProcess.EventDeleteTransList(OnDeteleTransCompleteList);
                        nFileConflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                        string nSrcPath = DataInfoManager.GetCurrentPath();
                        if (nDropFiles.Length != 0)
                        {
                            FileTransmit.SetUpLoadFromDatabase(false);
                        }

                        foreach (string strLocalPath in nDropFiles)
                        {
                            string strFileName = Path.GetFileName(strLocalPath);
                            if (Directory.Exists(strLocalPath))
                            {
                                // % is escaped first so a name such as "50%" is not read as a
                                // separator: it becomes "50%25".
                                string strDestPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName.Replace("%", "%25");
                                UploadDirectory nDirectory = FileFactory.Instance().CreateUploadDirectory(strLocalPath, strDestPath);
                                nFileConflict.AddUpLoadFile(nDirectory, nSrcPath);
                            }
                            else if (File.Exists(strLocalPath))
                            {
                                UploadFile nFile = FileFactory.Instance().CreateUploadFile(strLocalPath, true);
                                string strDestPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName.Replace("%", "%25");
                                nFile.SetDestPath(strDestPath);
                                nFileConflict.AddUpLoadFile(nFile, nSrcPath);
                            }
                        }
                        nFileConflict.ConflictProcess();

                        for (int i = 0; i < nFileConflict.GetProcessFileMap().Count(); i++)
                        {
                            // Only the items left after conflict handling are queued; ViewUpdate1
                            // uploads them later.
                            baseFile nProcessFile = nFileConflict.GetProcessFileMap()[i];
                            m_queUploadFile.Enqueue(nProcessFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ex.Message, false, "business");
                        // On failure, a drop whose string data is "DorderixFileDrop" is handed to
                        // the list's DealDragDrop.
                        string strDropData = e.Data.GetData(DataFormats.FileDrop, false) as string;
                        if ("DorderixFileDrop" == strDropData)
                        {
                            dorderixCurFileList.DealDragDrop();
                        }
                    }
                }
            }
        }

        private bool UpLoadFile(baseFile uploadFile)
        {
            // Directories start a directory transfer and get a row at once; files go through
            // AddUpLoadFile. Both paths return true.
            bool nRet = false;
            if (uploadFile.IsDirectory())
            {
                UploadDirectory nDirectory = uploadFile as UploadDirectory;
                FileTransmit.UpLoadDirectory(nDirectory);
                AppendUpLoadDirectory(nDirectory);
                nRet = true;
            }
            else
            {
                UploadFile nFile = uploadFile as UploadFile;
                AddUpLoadFile(nFile);
                nRet = true;
            }
            return nRet;
        }

        /* 列表中追加一个上传目录 */
        private void AppendUpLoadDirectory(UploadDirectory uploadfile)
        {
            // Adds a folder row with size "0" and IsDir True, named after the source folder with %
            // escaped. It then records a remote directory in the current source's data, so later
            // lookups find it.
            string[] uploadfileitem = new string[6];
            uploadfileitem[0] = Path.GetFileName(uploadfile.GetSrcPath()).Replace("%", "%25");
            uploadfileitem[1] = uploadfile.ModifyTime().ToString();
            uploadfileitem[2] = LanguageResx.GetLanResx("folderMsf");
            uploadfileitem[3] = "0";
            uploadfileitem[4] = uploadfile.CreateTime().ToString();
            uploadfileitem[5] = true.ToString();
            dorderixCurFileList.AppendFile(uploadfileitem, true);
            RemoteDirectory nDirectory = FileFactory.Instance().CreateRemoteDirectory(uploadfile.GetDestPath(), uploadfile.CreateTime(), uploadfile.ModifyTime(), 0L);
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.AddFileItem(nDirectory, ACTION_FROM.FROM_FILELIST);
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                DataInfoManager.AddFileItem(nDirectory, ACTION_FROM.FORM_PUBLICLIST);
            }
        }

        #endregion

        private void OnShown(object sender, EventArgs e)
        {
            DataInfoManager.GetFileTypeItems();
        }

        private void OnMouseMove(object sender, EventArgs e)
        {
        }

        private void OnFileContinueDrag(object sender, EventArgs e)
        {
        }

        private bool DownLoadFile(DownloadFile downloadfile)
        {
            // null returns false. Folders and files go to different transfer calls, and both
            // return true.
            bool nRet = false;
            if (downloadfile == null)
            {
                return false;
            }
            if (downloadfile.IsDirectory())
            {
                FileTransmit.DownLoadDirectory(downloadfile);
                nRet = true;
            }
            else
            {
                BehaviorController.Instance().DownloadFile(downloadfile, false);
                nRet = true;
            }
            return nRet;
        }

        private void OnDeteleTransCompleteList(object sender, EventArgs e)
        {
            // Forwards the conflict handler's request to the owner's DeleteTranCompleteFile, when
            // it is assigned.
            if (DeleteTranCompleteFile != null)
            {
                DeleteTranCompleteFile(sender, e);
            }
        }

        private void OnFileDragDropOut(object sender, EventArgs e)
        {
        }

        private bool FileIsDownloading(string strFileSrcPath)
        {
            // An empty path is false. Otherwise the result is true only when the source map holds
            // the path and its status is not TRANS_DONE.
            bool result = false;
            if (string.IsNullOrEmpty(strFileSrcPath))
            {
                return result;
            }
            Dictionary<string, baseFile> map_SrcPath = DataInfoManager.m_TransDownload.GetTransMapOfSrcPath();
            if (map_SrcPath != null)
            {
                if (map_SrcPath.ContainsKey(strFileSrcPath))
                {
                    DownloadFile downloadFile = map_SrcPath[strFileSrcPath] as DownloadFile;
                    if (downloadFile != null)
                    {
                        if (downloadFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        private bool FileIsDownloadingByMap(string strSrcAndDestPath)
        {
            // Same test as FileIsDownloading, keyed by the combined source-and-destination string.
            bool result = false;
            if (string.IsNullOrEmpty(strSrcAndDestPath))
            {
                return result;
            }
            Dictionary<string, baseFile> map_SrcAndDestPath = DataInfoManager.m_TransDownload.GetTransMapOfSrcAndDest();
            if (map_SrcAndDestPath != null)
            {
                if (map_SrcAndDestPath.ContainsKey(strSrcAndDestPath))
                {
                    DownloadFile downloadFile = map_SrcAndDestPath[strSrcAndDestPath] as DownloadFile;
                    if (downloadFile != null)
                    {
                        if (downloadFile.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        private void OnhikCurFileListLoad(object sender, EventArgs e)
        {
            // Runs when the list view loads. It sets six file keys with four headers at widths
            // 300, 180, 180 and 180, builds the list's menu strip and clears the progress names.
            dorderixCurFileList.ClearHeadAndInfoIndex();
            string[] ItemIndexs = { "Name", "MDate", "Type", "Size", "CTime", "IsDir" };
            var listHeadItems = new[] { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("mtMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf") };
            int nColCount = 4;
            dorderixCurFileList.m_nListMode = DorderixShareListView.LIST_MODE.LIST_FILE;
            dorderixCurFileList.InitList(ItemIndexs);
            dorderixCurFileList.InitHead(listHeadItems);
            dorderixCurFileList.SetColumnCount(nColCount);
            for (int i = 0; i < nColCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(listHeadItems[i]);
            }
            //设置相应列的宽度
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 300);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 180);
            }
            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }
            dorderixCurFileList.InitMenuStrip();
            m_listProgressFileName.Clear();
        }

        public void ModifyFileSize(string strFileName, long nSize)
        {
            // Finds the row by its Name cell and rewrites its Size cell.
            int nIndex = dorderixCurFileList.FindItemByCellValue(0, "Name", strFileName);
            dorderixCurFileList.UpdateListItem(nIndex, "Size", nSize.ToString());
        }

        public void UpdateFileSize()
        {
            // For each data file, updates the Size cell of the row with the same name; names with
            // no row are skipped.
            int nFileCount = DataInfoManager.GetCurrentDirFilesCount();
            for (int i = 0; i < nFileCount; i++)
            {
                baseFile nFile = DataInfoManager.GetFileByIndex(i);
                int nIndex = dorderixCurFileList.FindItemByCellValue(0, "Name", nFile.FileName());
                if (nIndex != -1)
                {
                    dorderixCurFileList.UpdateListItem(nIndex, "Size", nFile.Size().ToString());
                }
            }
        }

        private void ClearThumbnailDirectory()
        {
            // Deletes each file directly in the thumbnail cache folder; subfolders are not
            // searched.
            string[] nThumbFiles = Directory.GetFiles(ThumbManage.GetThumbCachePath(), "*.*");
            foreach (string strThumbFile in nThumbFiles)
            {
                WinApi.DeleteLocalFile(strThumbFile);
            }
        }

        //更新视图中item的缩略图
        private void UpdatePictureThumbnail()
        {
            // Creates the cache folder if needed. Then, for each visible row whose icon is not
            // refreshed, it builds the expected cache path. A known non-folder share uses title +
            // "Th" + update time; other rows use the deviceUrl file name + "Th" + UpdateTime. An
            // existing file becomes the row's icon; otherwise the temporary-file cleanup below
            // runs.
            try
            {
                if (!Directory.Exists(ThumbManage.GetThumbCachePath()))
                {
                    Directory.CreateDirectory(ThumbManage.GetThumbCachePath());
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹18 ", false, "business");
                }
                int[] nVisableItemIndex = dorderixCurFileList.GetVisableItemIdx();
                if (nVisableItemIndex.Length != 0)
                {
                    foreach (int nIdx in nVisableItemIndex)
                    {
                        if (!dorderixCurFileList.IsItemMainImageRefresh(nIdx))
                        {
                            string nItemValue = dorderixCurFileList.GetItemValue(nIdx, 9);
                            shareList nShareItem = DataInfoManager.GetShareFileItemByID(nItemValue);
                            string strThumbPath = string.Empty;
                            if (nShareItem != null && nShareItem.shareFolder == 0)
                            {
                                strThumbPath = ThumbManage.GetThumbCachePath() + "\\" + nShareItem.shareTitle + "Th" + nShareItem.shareUpdateTime;
                            }
                            else
                            {
                                string strDeviceUrl = dorderixCurFileList.GetCellValue(nIdx, "deviceUrl");
                                string strUpdateTime = dorderixCurFileList.GetCellValue(nIdx, "UpdateTime");
                                if (!string.IsNullOrEmpty(strDeviceUrl) && !string.IsNullOrEmpty(strUpdateTime))
                                {
                                    strThumbPath = ThumbManage.GetThumbCachePath() + "\\" + Path.GetFileName(strDeviceUrl) + "Th" + strUpdateTime;
                                }
                            }

                            // File.Exists is false for an empty path, so rows with no known
                            // thumbnail name also reach the temporary-file branch.
                            if (File.Exists(strThumbPath))
                            {
                                FileInfo nThumbInfo = new FileInfo(strThumbPath);
                                if (nThumbInfo.Exists)
                                {
                                    SetFilePicThumbnail(Path.GetFileName(strThumbPath), true);
                                }
                            }
                            else
                            {
                                //临时缩略图超过60秒未更新则删除
                                FileInfo nTmpInfo = new FileInfo(strThumbPath + "DorderixTmp");
                                if (nTmpInfo.Exists)
                                {
                                    // Both timestamps come from WinApi.GetTimeStamp as strings and
                                    // are parsed to long before subtracting.
                                    long nNow = long.Parse(WinApi.GetTimeStamp());
                                    long nLastAccess = long.Parse(WinApi.GetTimeStamp(nTmpInfo.LastAccessTime));
                                    if (nNow - nLastAccess > 60L)
                                    {
                                        WinApi.DeleteLocalFile(strThumbPath + "DorderixTmp");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }

        //设置文件的缩略图
        public void SetFilePicThumbnail(string strFileName, bool bCatchException = true)
        {
            try
            {
                Image nThumbImage = ThumbManage.GetThumbImage(strFileName);
                // Tries up to five lookups in all, with a 10 ms sleep after the second, third and
                // fourth.
                int nRetry = 0;
                while (nThumbImage == null)
                {
                    nThumbImage = ThumbManage.GetThumbImage(strFileName);
                    nRetry++;
                    if (nRetry > 3)
                    {
                        break;
                    }
                    Thread.Sleep(10);
                }
                if (nThumbImage != null)
                {
                    //去掉最后一个扩展名之后的"Th"及时间戳
                    int nIndex = strFileName.IndexOf(".", 0);
                    // Finds the last dot, then the first "Th" after it, and cuts from there. In
                    // "a.b.jpgTh123" the last dot is at 3 and Th at 7, giving "a.b.jpg". With no
                    // Th after the last dot, Remove throws and the catch ignores it.
                    while (nIndex + 1 < strFileName.Length && strFileName.IndexOf(".", nIndex + 1) != -1)
                    {
                        nIndex = strFileName.IndexOf(".", nIndex + 1);
                    }
                    nIndex = strFileName.IndexOf("Th", nIndex + 1);
                    strFileName = strFileName.Remove(nIndex, strFileName.Length - nIndex);
                    if (dorderixCurFileList.GetItemCount() > 0)
                    {
                        dorderixCurFileList.SetFileItemImage(strFileName, nThumbImage);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //判断是否是备份目录中的文件
        public bool Isbackupfile(string path)
        {
            // Entries are "source|destination". The backup folder is the destination + %2f + the
            // source's last segment, and a path equal to it or containing it counts, so files
            // inside backup folders match too. Entries without '|' are ignored. A null list throws
            // inside the try and also gives false.
            List<string> nBackupList = DataInfoManager.GetBackupDirectory();
            bool result = false;
            try
            {
                if (nBackupList.Count > 0)
                {
                    for (int i = 0; i < nBackupList.Count; i++)
                    {
                        string[] nItems = nBackupList[i].Split('|');
                        if (nItems.Length > 1)
                        {
                            string strBackupPath = nItems[1] + "%2f" + Path.GetFileName(nItems[0]);
                            if (path == strBackupPath || path.Contains(strBackupPath))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        #region 右键菜单

        /* Call By 右键菜单点击 */
        private void OnItemPoupMenuClick(object sender, EventArgs e)
        {
            // sender is the clicked popup text. Comparing it with localized resources picks open,
            // copy link, cancel share, rename or delete; delete also cancels the selected shares.
            string strMenuText = (string)sender;
            //允许操作 文件
            if (strMenuText == LanguageResx.GetLanResx("openMsf"))
            {
                OpenFile();
                return;
            }
            else if (strMenuText == LanguageResx.GetLanResx("copylinkAsf"))
            {
                OnBtnCopyLinkClick(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
                return;
            }
            else if (strMenuText == LanguageResx.GetLanResx("cancelshareAsf"))
            {
                OnBtnCancelShareFile(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }
            else if (strMenuText == LanguageResx.GetLanResx("rnMsf"))
            {
                // Renaming the first selected row is refused, with a tip, for backup-folder items
                // and for items being downloaded; otherwise the list opens its edit box.
                int[] nFileIndex = dorderixCurFileList.GetSelectFileIndex();
                if (nFileIndex.Length != 0)
                {
                    string strFileName = dorderixCurFileList.GetItemValue(nFileIndex[0], 0);
                    string pathName = DataInfoManager.GetCurrentPath();

                    var ValueE = Isbackupfile(pathName + "%2f" + strFileName);
                    if (ValueE)
                    {
                        DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                        nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("backuptips1"),
                            LanguageResx.GetLanResx("promptMsf"));
                        return;
                    }

                    if (FileIsDownloading(pathName + "%2f" + strFileName))
                    {
                        DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                        nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"),
                            LanguageResx.GetLanResx("promptMsf"));
                    }
                    else
                        dorderixCurFileList.ModifyFileName(nFileIndex[0]);
                }
            }
            else if (strMenuText == LanguageResx.GetLanResx("delMsf"))
            {
                OnBtnCancelShareFile(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            }
        }

        //打开文件
        public void OpenFile()
        {
            // Stops path movement, then refuses rows that are uploading, disabled or still being
            // created. At the drives path, a row with no Location opens its disk. Elsewhere,
            // folders are navigated into, and files open through FileTransmit.OpenAndEdit unless
            // already open, with a loading circle until OnTimerTick sees them open. Last is then
            // enabled and Next disabled for the active source.
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            string strFilePath = DataInfoManager.GetCurrentPath();
            string strFileName = dorderixCurFileList.GetSelectFileName();
            if (string.IsNullOrEmpty(strFileName))
            {
                return;
            }

            /* 上传文件禁止打开操作 */
            if (CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + strFileName)
                )
            {
                DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }
            int[] nFileIndex = dorderixCurFileList.GetSelectFileIndex();
            Item nItem = dorderixCurFileList.GetItemByFileName(strFileName);
            if (nItem != null && nItem.m_bEnable == false)
            {
                DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("reninglTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }
            if (nItem != null && nItem.m_bCreate)
            {
                DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("creingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }
            // Location and Size come from the first selected row. A Size that is not a number
            // leaves lFileSize at 0 and is logged.
            string strFileLoacation = dorderixCurFileList.GetCellValue(nFileIndex[0], "Location");
            string strFileSize = dorderixCurFileList.GetCellValue(nFileIndex[0], "Size");
            long lFileSize = 0;
            try
            {
                lFileSize = long.Parse(strFileSize);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "文件列表获取Size 解析异常: " + e.Message, false, "business");
            }

            bool nIsDirectory = (false);

            // A row counts as a folder when its Type cell equals the localized folder text.
            if (dorderixCurFileList.GetCellValue(nFileIndex[0], "Type") == LanguageResx.GetLanResx("folderMsf"))
            {
                nIsDirectory = true;
            }
            //打开磁盘列表视图中的磁盘目录
            if (strFilePath == "drives" && strFileLoacation == null)
            {
                diskInfo nDisk = DataInfoManager.GetDiskByIndex(nFileIndex[0]);
                string strTempName = DataInfoManager.GetDiskname(nDisk.strDiskPath, nDisk.strDiskName, nDisk.disk_nickname, nDisk.strDiskType, nDisk.outdevicename);
                // A name mismatch is logged, and that disk then fails the check below, so the
                // format warning appears.
                if (strTempName != strFileName)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Open disk Error!", false, "business");
                }
                if (nDisk.CheckDiskFormat() && strTempName == strFileName)
                {
                    DataInfoManager.SaveToBuffer();
                    //设置路径打开文件
                    ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        action = ACTION_FROM.FROM_FILELIST;
                        DataInfoManager.SetCurrentPath(nDisk.strDiskPath.Replace("\\/", "%2f"), action);
                        RequestManager.GetFileList(nDisk.strDiskPath.Replace("\\/", "%2f"), ACTION_FROM.FROM_FILELIST);
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        action = ACTION_FROM.FORM_PUBLICLIST;
                        DataInfoManager.SetCurrentPath(nDisk.strDiskPath.Replace("\\/", "%2f"), action);
                        RequestManager.GetFileList(nDisk.strDiskPath.Replace("\\/", "%2f"), ACTION_FROM.FORM_PUBLICLIST);
                    }
                    SetFileList();
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(nDisk.strDiskPath.Replace("\\/", "%2f"));
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(nDisk.strDiskPath.Replace("\\/", "%2f"));
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("formExTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
            //打开文件中的文件
            else if (!string.IsNullOrEmpty(strFilePath) && !string.IsNullOrEmpty(strFileName))
            {
                // Rows without Location use current path + %2f + name and take their size from the
                // data. Search rows whose Location ends in a different name have that last segment
                // replaced with the row name.
                if (strFileLoacation == null)
                {
                    strFileLoacation = strFilePath + "%2f" + strFileName;
                    lFileSize = DataInfoManager.GetFileSize(strFileName);
                }
                else
                {
                    //searchview有些文件里的这个字段是掉的
                    if (Path.GetFileName(strFileLoacation.Replace("%2f", "\\")) != strFileName)
                    {
                        strFileLoacation = strFileLoacation.Replace(Path.GetFileName(strFileLoacation.Replace("%2f", "\\")), strFileName);
                    }
                }

                //路径存在且文件是个目录

                if (DataInfoManager.IsDirectory(strFileName) || nIsDirectory)
                {
                    //设置路径打开文件
                    ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                    DataInfoManager.SaveToBuffer();
                    dorderixCurFileList.ClearAllFile();
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        action = ACTION_FROM.FROM_FILELIST;
                        DataInfoManager.SetCurrentPath(strFileLoacation.Replace("\\", "%2f"), action);
                        RequestManager.GetFileList(strFileLoacation.Replace("\\", "%2f"), ACTION_FROM.FROM_FILELIST);
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        action = ACTION_FROM.FORM_PUBLICLIST;
                        DataInfoManager.SetCurrentPath(strFileLoacation.Replace("\\", "%2f"), action);
                        RequestManager.GetFileList(strFileLoacation.Replace("\\", "%2f"), ACTION_FROM.FORM_PUBLICLIST);
                    }
                    SetFileList();
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(strFileLoacation.Replace("\\", "%2f"));
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(strFileLoacation.Replace("\\", "%2f"));
                        dorderixCurFileList.SetLoadingCircle(true);
                    }
                }
                else
                {
                    bool nRet = false;
                    // A false result from OpenAndEdit shows the fLargeTipMsf warning. A true
                    // result marks the row as loading and stores the path for OnTimerTick.
                    if (FileTransmit.FileIsOPen(strFileLoacation.Replace("\\", "%2f")))
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("openingTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                    else
                    {
                        nRet = FileTransmit.OpenAndEdit(strFileLoacation.Replace("\\", "%2f"), lFileSize);
                        if (!nRet)
                        {
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("fLargeTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        }
                        else
                        {
                            dorderixCurFileList.SetLoadingCircle(nFileIndex[0], true);
                            m_strWaitingRemoteFile = strFileLoacation;
                        }
                    }
                }
            }
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
                DataInfoManager.m_bmyspaceNextBtnEnable = false;
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                DataInfoManager.m_bpublicLastBtnEnable = true;
                DataInfoManager.m_bpublicNextBtnEnable = false;
            }
        }

        //文件复制等操作
        private void OnFileMoveCopy(object sender, EventArgs e)
        {
            // sender is the drop target row index, with -1 meaning the current folder. A user-path
            // target is refused. When Getversionwith1_25 is true, the user picks cover, retain or
            // skip for conflicts, and cancel empties the clipboard. Each clipboard path maps to
            // target + %2f + its last segment. The maps are keyed by clipboard index, so their
            // keys can have gaps.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                int nDestItemIndex = (int)sender;
                int nRet = -1;//返回任务线程ID
                List<string> nListIteminfo = DataInfoManager.GetClipboardInfo();//添加的文件路径
                List<baseFile> nListCurFiles = DataInfoManager.GetCurrentFilesList();//当前路径下文件路径

                Copystatus copystate = Copystatus.Retain;//文件冲突方法 默认保留
                string FileName = "";
                if (nDestItemIndex != -1 && nDestItemIndex < dorderixCurFileList.GetItemCount())
                {
                    FileName = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nDestItemIndex, 0);
                }
                else if (-1 == nDestItemIndex)
                {
                    FileName = DataInfoManager.GetCurrentPath();
                }

                //拷贝到用户目录，提示。
                if (IsUsersPath(FileName))
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userDragTipMsf"),
                        LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }

                Dictionary<int, string> srcmap = new Dictionary<int, string>();
                Dictionary<int, string> destmap = new Dictionary<int, string>();
                Dictionary<int, Boolean> ismap = new Dictionary<int, Boolean>();

                if (DataInfoManager.Getversionwith1_25())
                {
                    DorderixMessageBoxCopy MessageBox1 = new DorderixMessageBoxCopy();
                    string conttext = "";
                    if (DataInfoManager.ClipboardCut())
                    {
                        conttext = LanguageResx.GetLanResx("copytipscut");
                        MessageBox1.SetMsgType(DorderixMessageType.Cut);
                    }
                    else
                    {
                        conttext = LanguageResx.GetLanResx("copytipscopy");
                        MessageBox1.SetMsgType(DorderixMessageType.Copy);
                    }

                    MessageBox1.SetMessageBox(LanguageResx.GetLanResx("copycuttips4"), conttext, LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.CoverRetainSkipCheckBox);

                    MessageBox1.ShowDialog();

                    // Any other result falls back to skip.
                    switch (MessageBox1.GetMessageBoxResult())
                    {
                        case DorderixDialogResult.Cover:
                            copystate = Copystatus.Cover;
                            break;
                        case DorderixDialogResult.Retain:
                            copystate = Copystatus.Retain;
                            break;
                        case DorderixDialogResult.Skip:
                            copystate = Copystatus.Skip;
                            break;
                        case DorderixDialogResult.Cancel:
                            //不对后面操作做处理直接退出函数
                            DataInfoManager.ClearClipboardInfo();
                            return;
                        default:
                            copystate = Copystatus.Skip;
                            break;

                    }
                }


                int i = 0;
                //目前按窗口来计算  剪贴板中文件处理
                for (; i < nListIteminfo.Count; i++)
                {
                    string strSrc = nListIteminfo[i];

                    //拷贝的根目录在复制。提示
                    if (FileName.Contains(strSrc) && FileName.Length == strSrc.Length)
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("interruptTipMsf"),
                            LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        continue;
                    }

                    string strTarget = FileName + "%2f" + Path.GetFileName(strSrc.Replace("%2f", "\\"));

                    bool nIsDirectory = DataInfoManager.ClipboardInfoIsDir(strSrc);
                    // A cut whose target equals its source is dropped from the maps.
                    if (strSrc == strTarget && DataInfoManager.ClipboardCut())
                    {
                        continue;
                    }
                    else
                    {
                        srcmap.Add(i, strSrc);
                        destmap.Add(i, strTarget);
                        ismap.Add(i, nIsDirectory);
                    }
                }

                MessageBoxType nMessageBoxType = MessageBoxType.Copy;
                // When there is something to do, a move or copy task starts and returns its thread
                // id. With nothing to do, the clipboard is cleared and nRet stays -1, so no
                // progress form appears.
                if (srcmap.Count > 0)
                {
                    DataInfoManager.SaveToBuffer();
                    if (DataInfoManager.ClipboardCut())
                    {
                        nRet = FileTransmit.AddFileMoveCopyTask(srcmap, destmap, ismap, copystate, true);
                        nMessageBoxType = MessageBoxType.Cut;
                    }
                    else
                    {
                        nRet = FileTransmit.AddFileMoveCopyTask(srcmap, destmap, ismap, copystate, false);
                        nMessageBoxType = MessageBoxType.Copy;
                    }
                }
                else
                {
                    DataInfoManager.ClearClipboardInfo();
                }

                if (nRet != -1)
                {
                    ProgressForm myProgressForm = new ProgressForm();
                    myProgressForm.SetDeleteFile(nMessageBoxType);
                    myProgressForm.SetTaskThreadID(nRet);
                    myProgressForm.finishClick += new ProgressForm.BtnEventHandle(OnBtncopyfinishclick);
                    // Centres the progress form on this form. For an 800-pixel form and a
                    // 400-pixel progress form, x is 200 in client coordinates, then converted to
                    // screen coordinates.
                    myProgressForm.Location = PointToScreen(new Point(this.Width / 2 - myProgressForm.Width / 2,
                        this.Height / 2 - myProgressForm.Height / 2));
                    myProgressForm.Show();

                }

                // The rows are cleared and reloaded right away, and again by OnBtncopyfinishclick
                // when the task's form reports it finished.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    dorderixCurFileList.ClearAllFile();
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    dorderixCurFileList.ClearAllFile();
                    RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                }
            }
        }

        private void OnBtncopyfinishclick(object sender, EventArgs e)
        {
            dorderixCurFileList.ClearAllFile();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            }
        }
        /* 右键菜单剪切文件 */
        private void OnFilePreCut(object sender, EventArgs e)
        {
            // Fills the clipboard with remote items for the selected rows, marked as a cut. Rows
            // being uploaded or downloaded are skipped with a tip. A row with no data entry ends
            // the loop, so selected rows after it are not added.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                int[] nSelectIndex = (int[])sender;
                DataInfoManager.ClearClipboardInfo();//清空剪切板
                DataInfoManager.SetClipboardCut(true);//剪切板cut
                DataInfoManager.SaveToBuffer();//保存文件路径
                foreach (int nIndex in nSelectIndex)
                {
                    string strFilePath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nIndex, 0);
                    /* 上传文件禁止移动操作 */
                    if (CheckFileisUploading(strFilePath) || CheckDirIsUploading(strFilePath))
                    {
                        DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                        nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    /* 下载文件禁止移动操作 */
                    if (FileIsDownloading(strFilePath) || DataInfoManager.CheckDirIsDownloading(strFilePath))
                    {
                        DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                        nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    baseFile nCurFile = DataInfoManager.GetFileItemByName(dorderixCurFileList.GetItemValue(nIndex, 0));
                    baseFile nClipboardFile = null;
                    if (nCurFile == null)
                    {
                        break;
                    }
                    if (nCurFile.IsDirectory())
                    {
                        nClipboardFile = FileFactory.Instance().CreateRemoteDirectory(strFilePath, nCurFile.CreateTime(), nCurFile.ModifyTime(), nCurFile.Size());
                    }
                    else
                    {
                        nClipboardFile = FileFactory.Instance().CreateRemoteFile(strFilePath, nCurFile.CreateTime(), nCurFile.ModifyTime(), nCurFile.Size());
                    }
                    DataInfoManager.ClipboardInfoInsert(nClipboardFile);
                }
            }
        }

        /* 右键菜单复制文件 */
        private void OnFilePreCopy(object sender, EventArgs e)
        {
            // Same as OnFilePreCut but marked as a copy, and only uploading rows are skipped. A
            // row with no data entry is skipped and the loop goes on.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                int[] nSelectIndex = (int[])sender;
                DataInfoManager.ClearClipboardInfo();//清空剪切板
                DataInfoManager.SetClipboardCut(false);//剪切板copy
                DataInfoManager.SaveToBuffer();//保存文件路径
                foreach (int nIndex in nSelectIndex)
                {
                    string strFilePath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nIndex, 0);
                    /* 上传文件禁止复制操作 */
                    if (CheckFileisUploading(strFilePath) || CheckDirIsUploading(strFilePath))
                    {
                        DorderixMessageBox nDorderixMessageBox = new DorderixMessageBox();
                        nDorderixMessageBox.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        continue;
                    }
                    baseFile nCurFile = DataInfoManager.GetFileItemByName(dorderixCurFileList.GetItemValue(nIndex, 0));
                    if (nCurFile != null)
                    {
                        baseFile nClipboardFile = null;
                        if (nCurFile.IsDirectory())
                        {
                            nClipboardFile = FileFactory.Instance().CreateRemoteDirectory(strFilePath, nCurFile.CreateTime(), nCurFile.ModifyTime(), nCurFile.Size());
                        }
                        else
                        {
                            nClipboardFile = FileFactory.Instance().CreateRemoteFile(strFilePath, nCurFile.CreateTime(), nCurFile.ModifyTime(), nCurFile.Size());
                        }
                        DataInfoManager.ClipboardInfoInsert(nClipboardFile);
                    }
                }
            }
        }

        #endregion

        public void Enable()
        {
            dorderixCurFileList.Enabled = true;
        }

        public void Disable()
        {
            // Sets 0.3 transparency on the first image of every row.
            for (int i = 0; i < dorderixCurFileList.GetItemCount(); i++)
            {
                dorderixCurFileList.SetImageTransparency(i, 0, 0.3f);
            }
        }

        //关闭重命名编辑框
        public void DistoryReNameEditBox()
        {
            dorderixCurFileList.DistoryEditBox();
        }

        //修改信息Box
        private void OnPathBoxClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
        }

        //搜索框按钮
        private void OnSearchBoxClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
        }

        //刷新
        private void OnBtnRefreshClick(object sender, EventArgs e)
        {
            // There is nothing to refresh at drives or in search view. Under the share source,
            // local data and rows are cleared and the form repainted before the loading circle
            // appears. The list then comes back through a background thread.
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                return;
            }
            if (dorderixCurFileList.m_nListMode == DorderixShareListView.LIST_MODE.LIST_SEARCH) { return; }

            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_SHARE)
            {
                DataInfoManager.ClearAllFile(ACTION_FROM.FROM_SHARE, "");
                dorderixCurFileList.ClearAllFile();
                this.Refresh();
                dorderixCurFileList.SetLoadingCircle(true);
                Thread newThread = new Thread(RequestManager.GetSharelistthread);
                newThread.IsBackground = true;
                newThread.Start();
            }
        }

        /* 单文件上传 */
        private void OnBtnUploadFilesClick(object sender, EventArgs e)
        {
            // Multi-select file upload into the current folder. The first file that fails the
            // free-space check shows a warning and ends the whole batch before conflict
            // processing, so none of the chosen files is queued. The rest follows the same path as
            // drag-drop.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    OpenFileDialog nFileDialog = new OpenFileDialog();
                    //设置文件可以多选
                    nFileDialog.Multiselect = true;
                    nFileDialog.Title = LanguageResx.GetLanResx("selFileMsf");
                    nFileDialog.Filter = LanguageResx.GetLanResx("allFilesMsf") + "(*.*)|*.*";
                    if (nFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string[] nSelectFiles = nFileDialog.FileNames;
                        FileConflictProcess nFileConflict = new FileConflictProcess();
                        nFileConflict.DeteleTransCompleteList += new FileConflictProcess.EventDeleteTransList(OnDeteleTransCompleteList);
                        nFileConflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                        string nSrcPath = DataInfoManager.GetCurrentPath();
                        if (nSelectFiles.Length != 0)
                        {
                            FileTransmit.SetUpLoadFromDatabase(false);
                        }

                        foreach (string fileName in nSelectFiles)
                        {
                            string nDestPath = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(fileName).Replace("%", "%25");
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "刷新界面" + Path.GetFileName(fileName), false, "business");
                            if (!DataInfoManager.CheckDiskFreeSpace(fileName, nDestPath))
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceTipMsf"), LanguageResx.GetLanResx("noSpaceMsf"), DorderixMessageBoxButtons.OK);
                                return;
                            }
                            string strLocalAndDestPath = fileName;
                            string strShowAndDestPath = nDestPath;
                            UploadFile nFile = FileFactory.Instance().CreateUploadFile(strLocalAndDestPath, true);
                            nFile.SetDestPath(strShowAndDestPath);
                            nFile.SetDirectory(Directory.Exists(fileName));
                            nFileConflict.AddUpLoadFile(nFile, nSrcPath);
                        }
                        nFileConflict.ConflictProcess();

                        for (int i = 0; i < nFileConflict.GetProcessFileMap().Count(); i++)
                        {
                            baseFile nProcessFile = nFileConflict.GetProcessFileMap()[i];
                            m_queUploadFile.Enqueue(nProcessFile);
                        }
                    }
                }
            }
        }
        /* 单目录上传 */
        private void OnBtnUploadDirectoryClick(object sender, EventArgs e)
        {
            // Single-folder upload. The folder's name, with % escaped, is joined to the current
            // path with %2f, and the result goes through conflict processing into the upload
            // queue.
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
                {
                    FolderBrowserDialog nFolderDialog = new FolderBrowserDialog();
                    nFolderDialog.Description = LanguageResx.GetLanResx("selFolderMsf");
                    if (nFolderDialog.ShowDialog() == DialogResult.OK)
                    {
                        string strLocalFilePath = nFolderDialog.SelectedPath;
                        FileConflictProcess nFileConflict = new FileConflictProcess();
                        nFileConflict.DeteleTransCompleteList += new FileConflictProcess.EventDeleteTransList(OnDeteleTransCompleteList);
                        nFileConflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                        string nSrcPath = DataInfoManager.GetCurrentPath();
                        if (!string.IsNullOrEmpty(strLocalFilePath))
                        {
                            FileTransmit.SetUpLoadFromDatabase(false);
                        }
                        string strTempPath = strLocalFilePath.Replace("%", "%25");
                        string strOri = DataInfoManager.GetCurrentPath() + "%2f" + Path.GetFileName(strTempPath);
                        string strdest = strOri;
                        UploadDirectory nFile = FileFactory.Instance().CreateUploadDirectory(strLocalFilePath, strdest);
                        nFileConflict.AddUpLoadFile(nFile, nSrcPath);
                        nFileConflict.ConflictProcess();
                        for (int i = 0; i < nFileConflict.GetProcessFileMap().Count(); i++)
                        {
                            baseFile nProcessFile = nFileConflict.GetProcessFileMap()[i];
                            m_queUploadFile.Enqueue(nProcessFile);
                        }
                    }
                }
            }
        }

        /* Except 单文件操作 */
        private void OnMenuIncreaseClick(object sender, EventArgs e)
        {
            // A click on the direction that is already checked does nothing. Otherwise the checked
            // column's flag is flipped and the list re-sorts, reporting the localized increase
            // text. Unlike the column handlers, this leaves the other flags as they are.
            if (ToolStripMenuIncrease.Checked == true)
            {
                return;
            }
            if (SortByName.Checked)
            {
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.NAME_SORT, true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
            }
            else if (SortByModifyTime.Checked)
            {
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.MODIFY_SORT, true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
            }
            else if (SortBySize.Checked)
            {
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.SIZE_SORT, true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
            }
            else if (SortByType.Checked)
            {
                ToolStripMenuIncrease.Checked = true;
                ToolStripMenuDecrease.Checked = false;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.TYPE_SORT, true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
            }


        }
        /* Decrease 单文件操作 */
        private void OnMenuDecreaseClick(object sender, EventArgs e)
        {
            // Mirror of OnMenuIncreaseClick for the decrease direction.
            if (ToolStripMenuDecrease.Checked == true)
            {
                return;
            }
            if (SortByName.Checked)
            {
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.NAME_SORT, true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
            }
            else if (SortByModifyTime.Checked)
            {
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.MODIFY_SORT, true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
            }
            else if (SortBySize.Checked)
            {
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.SIZE_SORT, true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
            }
            else if (SortByType.Checked)
            {
                ToolStripMenuIncrease.Checked = false;
                ToolStripMenuDecrease.Checked = true;
                dorderixCurFileList.SetSortType(DorderixShareListView.SORT_TYPE.TYPE_SORT, true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
            }


        }
        /* 排序方式改变时的状态变化 */
        private void OnMenuSortStateChange(object sender, EventArgs e)
        {
            // The list reports sort changes as localized text. Column texts apply the same
            // check-then-flip steps as the column menu handlers, without sorting again. Increase
            // and decrease texts flip the checked column's flag unless that direction is already
            // checked.
            string strTmp = sender as string;
            if (strTmp == (LanguageResx.GetLanResx("nameMsf")))
            {
                SortByName.Checked = true;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = false;
                if (m_bSortByNameAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (strTmp == (LanguageResx.GetLanResx("sizeMsf")))
            {
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = true;
                SortByType.Checked = false;
                if (m_bSortBySizeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
            else if (strTmp == LanguageResx.GetLanResx("typeMsf"))
            {
                SortByName.Checked = false;
                SortByModifyTime.Checked = false;
                SortBySize.Checked = false;
                SortByType.Checked = true;
                if (m_bSortByTypeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
            else if (strTmp == LanguageResx.GetLanResx("mtMsf"))
            {
                SortByName.Checked = false;
                SortByModifyTime.Checked = true;
                SortBySize.Checked = false;
                SortByType.Checked = false;
                if (m_bSortByyMTimeAndIncrease)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                }
                else
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                }
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
            else if (strTmp == LanguageResx.GetLanResx("incMsf"))
            {
                if (ToolStripMenuIncrease.Checked == true)
                {
                    return;
                }
                if (SortByName.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (SortByModifyTime.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (SortBySize.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (SortByType.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }

            }
            else if (strTmp == LanguageResx.GetLanResx("decMsf"))
            {
                if (ToolStripMenuDecrease.Checked == true)
                {
                    return;
                }
                if (SortByName.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (SortByModifyTime.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (SortBySize.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (SortByType.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
        }


        //清空回收站
        private void BtnClearRecycleFileClick(object sender, MouseEventArgs e)
        {
            // Needs rows in the current data and a login, then a warning that includes a
            // no-recovery note. On OK the clear request is sent, a loading circle shown, the local
            // recycle data cleared and the recycle list requested.
            List<baseFile> nFileList = DataInfoManager.GetCurrentFilesList();
            if (nFileList.Count > 0 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                DorderixDialogResult result = DorderixMessageBox.ShowWarningdeleteMessageBox(LanguageResx.GetLanResx("ClearRecycleTipsMsf"),
                    LanguageResx.GetLanResx("ClearRecycleNoRecoverAf"),
                    LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (result == DorderixDialogResult.OK)
                {
                    RequestManager.RecyFileClear(ACTION_FROM.FROM_DEFAULT);
                    dorderixCurFileList.SetLoadingCircle(true);
                    DataInfoManager.ClearAllFile(ACTION_FROM.FROM_RECYCLE, "");
                    RequestManager.GetRecycleFileList(ACTION_FROM.FROM_RECYCLE);
                }
            }
        }


        #region Copy from SoldeMexForm

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion
    }
}
