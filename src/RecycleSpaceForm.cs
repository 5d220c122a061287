/*
 * Shows a recycle-bin listing in a custom list control and turns toolbar, menu and list events
 * into requests on the shared static managers (DataInfoManager, RequestManager, FileTransmit). The
 * list is rebuilt from DataInfoManager's current-directory files by UpDateFileList; restore,
 * permanent delete and clear-all go out as background tasks or requests, and completion handlers
 * reload the listing. A designer timer calls OnTimerTick repeatedly to refresh the status bar,
 * button states, sort-menu checks, thumbnails and upload progress. A second loop, ViewUpdate1, is
 * registered with ThreadManager in OnFormLoad and drains the upload and download queues that
 * drag-drop and the upload dialogs fill. Four per-column direction flags, together with the list's
 * own sort state, decide which of the Increase and Decrease menu items is checked.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management.Instrumentation;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;

using SoldeMex.Properties;
using System.Linq.Expressions;

namespace SoldeMex
{
    public partial class RecycleSpaceForm : BaseForm
    {
        /// <summary>
        /// Signatures for the public callback fields below. The sender carries the payload:
        /// DeleteFile receives the deleted path string, SetStatusInfo a text string and
        /// SetStatusImage an Image.
        /// </summary>
        public delegate void EventDeleteFile(object sender, EventArgs e);
        public delegate void EventRecoveryFile(object sender, EventArgs e);
        public delegate void EventStatusInfo(object sender, EventArgs e);

        /// <summary>
        /// Taken around the enqueue in SearchResaultGet and around the dequeue plus the
        /// DataInfoManager list update in DisplaySearchResault, so each of those steps runs as one
        /// unit against the other.
        /// </summary>
        private Mutex m_MutexSearchQue = new Mutex();
        /// <summary>
        /// Search hits waiting to become list rows. SearchResaultGet fills it, DisplaySearchResault
        /// adds at most 50 per call, and SetSearchList, or a pass made outside search view, empties
        /// it without showing anything.
        /// </summary>
        private ConcurrentQueue<baseFile> m_queSearchResault = new ConcurrentQueue<baseFile>();
        /// <summary>
        /// Counts the rows added in the current DisplaySearchResault pass. The pass stops at 50 and
        /// the count goes back to 0 when the loop ends normally.
        /// </summary>
        private int m_nSearchDisplayCount = 0;
        /// <summary>
        /// Names of visible rows that have been seen with an unfinished upload. The timer uses it
        /// to switch a row's progress bar off again, and it is cleared whenever SetSearchList,
        /// SetDiskList or the list's Load handler rebuilds the layout.
        /// </summary>
        private List<string> m_listProgressFileName = new List<string>();
        /// <summary>
        /// Set to true by AddSubToolStripItem once the create menu has been built; OnShown reads
        /// it.
        /// </summary>
        bool firstFlag = false;
        /// <summary>
        /// Latches the DPI warning in OnPaint so the message box appears at most once for each form
        /// instance.
        /// </summary>
        private bool m_bDpiWarningShown = false;

        /// <summary>
        /// Hooks the host assigns. DeleteFile and DeleteTranCompleteFile are null-checked before
        /// use, but SetStatusBar calls SetStatusInfo and SetStatusImage directly in several
        /// branches, so the host must assign both before the timer starts ticking.
        /// </summary>
        public EventDeleteFile DeleteFile;
        public EventRecoveryFile RecoverFile;
        public EventDeleteFile DeleteTranCompleteFile;
        public EventStatusInfo SetStatusInfo;
        public EventStatusInfo SetStatusImage;
        public EventDeleteFile DeleteDownloadingFile;
       
        /// <summary>
        /// Remote path of a file that OpenFile asked to open. Each tick converts backslashes to
        /// %2f, polls FileTransmit.CheckFileIsOpen with it, and clears both the field and the
        /// loading circle once that returns true.
        /// </summary>
        private string m_strWaitingRemoteFile;
        /// <summary>
        /// Incremented once per tick. The upload-progress scan in OnTimerTick runs only when the
        /// count is even, so it runs on every second tick.
        /// </summary>
        private int m_nTimeTick = 0;

        /// <summary>
        /// Six-value rows (name, modify time, type, size, create time, directory flag) built by
        /// AddUpLoadFile. CheckUploadFileQue dequeues them and adds each one whose name is not
        /// already in the list.
        /// </summary>
        private ConcurrentQueue<string[]> m_queUploadFileToList = new ConcurrentQueue<string[]>();
        /// <summary>
        /// Files and directories that passed conflict processing in the drop and upload-dialog
        /// handlers. ViewUpdate1 drains it and hands each entry to UpLoadFile.
        /// </summary>
        private ConcurrentQueue<baseFile> m_queUploadFile = new ConcurrentQueue<baseFile>();
        /// <summary>
        /// Download requests, drained by ViewUpdate1 through DownLoadFile after the upload queue
        /// has been emptied.
        /// </summary>
        private ConcurrentQueue<DownloadFile> m_queDownloadFile = new ConcurrentQueue<DownloadFile>();

        /// <summary>
        /// Reset to null by UpDateFileList and by SetRenameLoadingCircleHide.
        /// </summary>
        private string m_nRenameItemName = null;
        /// <summary>
        /// Task id of the most recent permanent-delete task. OnBtnCloseclick passes it to
        /// FileRecoveryDelStop, and a later delete overwrites it.
        /// </summary>
        private int taskid;
        /// <summary>
        /// Task id of the most recent restore task, used by OnBtnRecoverycloseclick to stop it.
        /// </summary>
        private int taskRecoverId;

        /// <summary>
        /// True from SetSearchList until SetFileList or SetDiskList runs. While it is false,
        /// DisplaySearchResault throws queued hits away, and while it is true the timer stops
        /// copying the list's display mode.
        /// </summary>
        private bool m_bSearchView = false;
        /// <summary>
        /// Local copy of the list's display mode. View-menu clicks and the list's own notifications
        /// update it, the timer re-syncs it outside search view, and ShowDiskView applies it after
        /// loading disks.
        /// </summary>
        private DISPLAY_MODE m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
        /// <summary>
        /// Upload task that creates a new item. -1 means none is pending; CheckCreateFileStatus
        /// polls it and puts it back to -1 once the task reports TRANS_DONE.
        /// </summary>
        private int m_taskIDCreateFile = -1;
        /// <summary>
        /// Each sort flag is the direction the next click on that sort item applies: true checks
        /// Increase. A click reads the flag, flips it, then SetIncreaseFlag sets the other three to
        /// true. Starting with all true, two clicks on Size check Increase and then Decrease.
        /// </summary>
        private bool m_bSortByNameAndIncrease = true;
        private bool m_bSortByyMTimeAndIncrease = true;
        private bool m_bSortByTypeAndIncrease = true;
        private bool m_bSortBySizeAndIncrease = true;
        /// <summary>
        /// Text placed before and after the item count in the "N items" status line, loaded in
        /// ApplyResource.
        /// </summary>
        private string total = "";
        private string item = "";
        /// <summary>
        /// Set when the refresh menu path reloads the recycle list. The next UpDateFileList clears
        /// the list before refilling it and resets the flag.
        /// </summary>
        private bool m_bMenuRefreshFileList = false;

        /// <summary>
        /// Builds only the designer controls. Column layout comes later from the list's Load
        /// handler (OnhikCurFileListLoad), and settings and the view thread from OnFormLoad.
        /// </summary>
        public RecycleSpaceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-applies localized text to the buttons, menu items and list header cells, then in
        /// recycle mode re-navigates and reloads. OnFormLoad calls it, and so does every view-mode
        /// menu click.
        /// </summary>
        public void ApplyResource()
        {
            total = LanguageResx.GetLanResx("totalMsf");
            item = LanguageResx.GetLanResx("itemMsf");
            BtnDeleteFile.ForText = LanguageResx.GetLanResx("DeleteForeverMsf");
            BtnRecoverFile.ForText = LanguageResx.GetLanResx("recoveryMsf");
            BtnClearFile.ForText = LanguageResx.GetLanResx("clearRecycleMsf");
            BtnSort.ForText = LanguageResx.GetLanResx("BtnSortMsf");
            BtnView.ForText = LanguageResx.GetLanResx("BtnViewMsf");
            Detials.Text = LanguageResx.GetLanResx("DetialsMsf");
            LargeIcon.Text = LanguageResx.GetLanResx("LargeIconMsf");
            SmallIcon.Text = LanguageResx.GetLanResx("SmallIconMsf");
            SortByModifyTime.Text = LanguageResx.GetLanResx("SortBySizeMsf");
            SortByName.Text = LanguageResx.GetLanResx("SortByNameMsf");
            SortBySize.Text = LanguageResx.GetLanResx("oriLocation");
            SortByType.Text = LanguageResx.GetLanResx("deleteTime");
            ToolStripMenuDecrease.Text = LanguageResx.GetLanResx("ToolStripMenuDecreaseMsf");
            ToolStripMenuIncrease.Text = LanguageResx.GetLanResx("ToolStripMenuIncreaseMsf");
            toolStripMenuItem1.Text = LanguageResx.GetLanResx("toolStripMenuItem1Msf");
            toolStripMenuItem2.Text = LanguageResx.GetLanResx("toolStripMenuItem2Msf");
            // The list rebuilds its own popup-menu text first, then is marked for repaint.
            dorderixCurFileList.RefreshMenuItem();

            dorderixCurFileList.NeedRefresh();
            // In recycle mode the stored current path is passed back to OnPathItemClick as the
            // sender string; the stored value "drives" is passed as "\\drives".
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
            {
                if (!String.IsNullOrEmpty(DataInfoManager.GetCurrentPath()))
                {
                    if (DataInfoManager.GetCurrentPath() == "drives")
                    {
                        OnPathItemClick("\\drives", new EventArgs());
                    }
                    else
                    {
                        string path = DataInfoManager.GetCurrentPath();
                        OnPathItemClick(path, new EventArgs());
                    }
                }

            }
            // Header text is rewritten only in details (list) mode and only when header cells
            // exist. Which texts are used depends on the list mode: file, disk or search.
            if (dorderixCurFileList.m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                if (dorderixCurFileList.m_listHead.m_listHeadCells != null && dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
                {
                    if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_FILE)
                    {
                        // Same column order as SetFileList: name, size, delete time, original
                        // location. After the texts are set, UpDateFileList(true) refills the rows
                        // and sorts them.
                        string[] szTextArray = new string[]{
                        LanguageResx.GetLanResx("nameMsf"),
                        LanguageResx.GetLanResx("sizeMsf"),
                        LanguageResx.GetLanResx("deleteTime"),
                        LanguageResx.GetLanResx("oriLocation")
                        };

                        // Fixed at four because SetFileList creates exactly four header cells; a
                        // larger count would index past the header list.
                        int len = 4;
                        for (int i = 0; i < len; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = szTextArray[i];
                        }
                        UpDateFileList(true);
                    }

                    if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_DISK)
                    {
                        string diskOrSpace = LanguageResx.GetLanResx("hddMsf");
                        if (DataInfoManager.isSpacePath)
                        {
                            diskOrSpace = LanguageResx.GetLanResx("spaceAsf");
                        }

                        // Five texts are built, but the loop below copies only the first four,
                        // matching the four header cells SetDiskList creates.
                        string[] szTextArray = new string[]{
                        diskOrSpace,
                        LanguageResx.GetLanResx("formatMsf"),
                        LanguageResx.GetLanResx("typeMsf"),
                        LanguageResx.GetLanResx("sizeMsf"),
                        LanguageResx.GetLanResx("occupiedMsf")
                    };

                        int len = 4;
                        for (int i = 0; i < len; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = szTextArray[i];
                        }
                    }

                    // Search mode has five header cells, created by SetSearchList, so all five
                    // texts are copied.
                    if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_SEARCH)
                    {
                        string[] szTextArray = new string[]{
                        LanguageResx.GetLanResx("nameMsf"),
                        LanguageResx.GetLanResx("fPathMsf"),
                        LanguageResx.GetLanResx("mtMsf"),
                        LanguageResx.GetLanResx("typeMsf"),
                        LanguageResx.GetLanResx("sizeMsf")
                    };

                        int len = 5;
                        for (int i = 0; i < len; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = szTextArray[i];
                        }
                    }
                }
            }

            // Item 0 of the create menu is the folder entry that AddSubToolStripItem adds first,
            // so its text follows the current language.
            if (MenuStripBtnCreateFile != null && MenuStripBtnCreateFile.Items.Count > 0)
            {
                MenuStripBtnCreateFile.Items[0].Text = LanguageResx.GetLanResx("folderMsf");
            }

            // OnBtnRefreshClick returns early on the "drives" path and in search mode; otherwise
            // it clears and re-requests the recycle list.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
            {
                OnBtnRefreshClick(this, new EventArgs());
            }

            // Repaints the form so the new texts and the separator line appear at once.
            this.Refresh();
        }

        /// <summary>
        /// Draws a one-pixel grey line at y = 35. The toolbar panel covers y 0–32 and the list
        /// starts at y = 36, so the line sits in the gap between them. After that comes the
        /// one-time DPI check.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The using block disposes the brush after the single FillRectangle call.
            using (var brush = new SolidBrush(Color.FromArgb(232, 232, 232)))
            {
                var rt = new Rectangle(0, 35, this.ClientRectangle.Width, 1);
                e.Graphics.FillRectangle(brush, rt);
            }
            // 96 DPI is 100% scaling and 192 DPI is 200%. A warning box is shown once when either
            // axis falls outside that range.
            if (!m_bDpiWarningShown && (DpiX < 96 || DpiY < 96 || DpiX > 192 || DpiY > 192))
            {
                m_bDpiWarningShown = true;
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closes any open rename edit box before doing anything else, as most toolbar handlers
        /// here do.
        /// </summary>
        private void OnBtnCreateFileClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
            }
        }

        /// <summary>
        /// Builds the create menu: a folder entry first, then one entry per type. Images are kept
        /// under their type name; types whose icon is null add no image and get no entry. Sets
        /// firstFlag.
        /// </summary>
        private void AddSubToolStripItem(string[] subItemCollection)
        {
            int index = 0;
            firstFlag = true;

            ToolStripItem subItem;
            // 32-bit colour depth keeps the icons' alpha channel when they are stored in the
            // ImageList.
            var newFolder = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            foreach (var item in subItemCollection)
            {
                Image img = DataInfoManager.GetFileImageByFileType(item);
                if (img != null)
                {
                    newFolder.Images.Add(item, img);
                }
            }
            subItem = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
            subItem.Image = SoldeMex.Properties.Resources.folder16;
            subItem.Click += OnCreateFileItemClick;
            subItem.Tag = LanguageResx.GetLanResx("folderMsf");
            MenuStripBtnCreateFile.Items.Add(subItem);

            foreach (var item in subItemCollection)
            {
                subItem = new ToolStripMenuItem(item);
                if (newFolder.Images.ContainsKey(item))
                {
                    subItem.Image = newFolder.Images[item];
                    subItem.Click += OnCreateFileItemClick;
                    // File-type entries carry the extension for their type in Tag; the folder
                    // entry above carries the localized folder text instead.
                    subItem.Tag = DataInfoManager.GetFileExtByFileType(item);
                    MenuStripBtnCreateFile.Items.Add(subItem);
                }

                index++;
            }
        }

        /// <summary>
        /// Decides what to do by comparing the clicked item's text with localized strings. "rfMsf"
        /// reloads the recycle list (the timer also uses this path), "clearRecycleMsf" empties the
        /// bin, and any other text does nothing. Because of this, menu texts must be refreshed when
        /// the language changes.
        /// </summary>
        private void OnCreateFileItemClick(object sender, EventArgs e)
        {
            var curMenu = (ToolStripItem)sender;
            if (LanguageResx.GetLanResx("rfMsf") == curMenu.Text)
            {
                if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.GetCurrentDataSource())
                {
                    // Order matters: the DataInfoManager cache is cleared first so UpDateFileList
                    // cannot refill from stale data, then the list is cleared, repainted with a
                    // spinner, and the new list is requested.
                    DataInfoManager.ClearAllFile(ACTION_FROM.FROM_RECYCLE);
                    dorderixCurFileList.ClearAllFile();
                    this.Refresh();
                    dorderixCurFileList.SetLoadingCircle();
                    RequestManager.GetRecycleFileList();
                }
                // Set even when the current source is not the recycle bin, so the next
                // UpDateFileList clears the list before refilling.
                m_bMenuRefreshFileList = true;
            }
            else
            {
                if (LanguageResx.GetLanResx("clearRecycleMsf") == curMenu.Text)
                {
                    if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.GetCurrentDataSource())
                    {
                        // Builds a MouseEventArgs with no button and zero position; the clear
                        // handler does not read its arguments.
                        BtnClearRecycleFileClick(this, new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, 0));
                    }
                }
            }
        }

        /// <summary>
        /// Switches to disk columns and adds one row per disk that fits the current source. The
        /// input is copied first, so the loop runs over a snapshot of the caller's list.
        /// </summary>
        public void ShowDiskView(List<diskInfo> listDiskInfo)
        {
            string[] szItem = new string[5];
            List<diskInfo> listTemDiskInfo = new List<diskInfo>(listDiskInfo);
            SetDiskList();
            foreach (diskInfo item in listTemDiskInfo)
            {
                // In the normal source, disks of type "share" are skipped; in every other source,
                // only "share" disks are shown.
                if (ActiveDataSource.DATA_NORMAL == DataInfoManager.GetCurrentDataSource())
                {
                    if ("share" == item.strDiskType)
                    {
                        continue;
                    }
                }
                else
                {
                    if ("share" != item.strDiskType)
                    {
                        continue;
                    }
                }

                // name
                szItem[0] = DataInfoManager.GetDiskname(item.strDiskPath, item.strDiskName, item.disk_nickname, item.strDiskType, item.outdevicename);
                // format 
                szItem[1] = item.strDiskFormat;
                // type
                szItem[2] = item.strDiskType;
                // size
                szItem[3] = item.nSpace.ToString();
                // used
                szItem[4] = item.nUsed.ToString();
                // The same five-slot array is refilled for each disk and appended at the current
                // item count, so rows keep the order of the input list.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), szItem, false);
            }
            // After all rows are in: refresh the display, set column alignment, then apply the
            // remembered display mode.
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.SetColoumTextAlignment();
            dorderixCurFileList.SetDisplayMode(m_nFileDisplayMode);
        }
        /// <summary>
        /// Empties the list control only; DataInfoManager's data is left as it is.
        /// </summary>
        public void ClearFileList()
        {
            dorderixCurFileList.ClearAllFile();
        }

        /// <summary>
        /// Forwards to the list, which selects or deselects the row matching the name.
        /// </summary>
        public void SetSelectFileByName(string filename, bool bSel = true)
        {
            dorderixCurFileList.SetSelectFileByName(filename, bSel);
        }

        /// <summary>
        /// Shows or hides the list's loading spinner; the default argument shows it.
        /// </summary>
        public void SetLoadingCircle(bool bShow = true)
        {
            dorderixCurFileList.SetLoadingCircle(bShow);
        }

        /// <summary>
        /// Shows or hides the per-row spinner on the item being renamed.
        /// </summary>
        public void SetRenameLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetRenameLoadingCircle(strFileName, bShow);
        }

        /// <summary>
        /// Shows or hides the per-row spinner on a newly created item; called with an empty name it
        /// is used to hide it.
        /// </summary>
        public void SetCreateFileLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetCreateFileLoadingCircle(strFileName, bShow);
        }

        /// <summary>
        /// Rebuilds the rows from DataInfoManager, but only when it holds more files than the list
        /// shows. Example: list shows 3 and data holds 5 → the list is cleared and 5 rows are
        /// appended; list shows 3 and data holds 2 → the rows stay as they are. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        public void UpDateFileList(bool bSort = true)
        {
            try
            {
                bool bNeedUpdate = false;
                m_nRenameItemName = null;
                // Seven values in the order of SetFileList's info keys: Name, Size, DTime,
                // LastPosition, IsDir, realPath, MTime.
                string[] szItem = new string[7];
                bool bAdd = false;
                int nCount = dorderixCurFileList.GetItemCount();
                int pos = 0;
                int nFileCount = DataInfoManager.GetCurrentDirFilesCount();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####UpDateFileList个数" + nFileCount + "nListItemCount=" + nCount, false, RuntimeLog.LOG_MODULE_BUSINESS);
                // A refresh started from the menu clears the list even when the counts alone would
                // not trigger a rebuild.
                if (m_bMenuRefreshFileList)
                {
                    ClearFileList();
                    m_bMenuRefreshFileList = false;
                }
                // The "more data than rows" rule; an empty data set leaves the list unchanged.
                if (nFileCount > 0 && nFileCount > nCount)
                {
                    if (nCount != 0)
                    {
                        ClearFileList();
                    }
                    for (int i = 0; i < nFileCount; i++)
                    {
                        // Null records are skipped, so the list can end up with fewer rows than
                        // nFileCount.
                        baseFile file = DataInfoManager.GetFileByIndex(i);
                        if (file == null)
                        {
                            continue;
                        }
                        szItem[0] = file.FileName();
                        szItem[1] = file.Size().ToString();
                        szItem[2] = file.GetDelTime().ToString();
                        string strLocation = null;
                        // The original location comes from the record's source file with each %2f
                        // turned into a backslash.
                        if(null == file.GetSourceFile().ToString())
                        {
                            strLocation = null;
                        }
                        else
                        {
                            strLocation = file.GetSourceFile().ToString().Replace("%2f", "\\");
                        }
                        
                        // For a location of three or more backslash-separated segments, segment 2
                        // is passed through Getchangestring and the path is rebuilt. Example:
                        // "\a\b\c" splits into "", "a", "b", "c"; "b" is converted and the result
                        // is "\a\" + converted + "\c".
                        if (!String.IsNullOrEmpty(strLocation))
                        {
                            string[] FilePathArr = strLocation.Split(new char[] { '\\' });
                            if (FilePathArr != null && FilePathArr.Length > 2)
                            {
                                if (null != FilePathArr[2])
                                {
                                    FilePathArr[2] = DataInfoManager.Getchangestring(FilePathArr[2]);
                                    strLocation = "";

                                    // Puts a backslash after every segment except the last, so no
                                    // trailing separator is added.
                                    for (int j = 0; j < FilePathArr.Length; j++)
                                    {
                                        if (j != FilePathArr.Length - 1)
                                        {
                                            strLocation = strLocation + FilePathArr[j] + "\\";
                                        }
                                        else
                                        {
                                            strLocation += FilePathArr[j];
                                        }
                                    }
                                }
                            }
                        }

                        szItem[3] = strLocation;
                        // IsDir as "True"/"False", then the recycle-side path used later as
                        // realPath, then the modify time.
                        szItem[4] = file.IsDirectory().ToString();
                        szItem[5] = file.GetRecyleFile().ToString();
                        szItem[6] = file.ModifyTime().ToString();

                        dorderixCurFileList.AppendFile(szItem, false);
                        dorderixCurFileList.UpdateList(i);
                        bNeedUpdate = true;
                    }

                    // Sorting is skipped above 20000 rows. bNeedUpdate is cleared after a sort, so
                    // the second block below cannot sort the same list again in this call.
                    if (bSort && bNeedUpdate) 
                    {
                        if (dorderixCurFileList.GetItemCount() <= 20000)
                        {
                            dorderixCurFileList.SortTable();
                            bNeedUpdate = false;
                        }
                    }
                    // The thumbnail range starts at the first visible row (0 when nothing is
                    // visible) and spans the list's view item count, so it can reach past the last
                    // row.
                    int[] nVisableItems = dorderixCurFileList.GetVisableItemIdx();
                    int start = 0;
                    int end = 0;
                    if (nVisableItems.Length != 0)
                    {
                        start = nVisableItems[0];
                    }
                    end = dorderixCurFileList.GetViewItemCount() + start;

                    // No thumbnail work while a recycle restore or delete task is running.
                    if ((!DataInfoManager.isRecyRecoverTask) && (!DataInfoManager.isRecyDelTask))
                    {
                        for (int j = start; j < end; ++j)
                        {
                            // Columns 3 and 2 (original location and delete time in the file
                            // layout) form the key for the recycle record lookup. The first row
                            // without a record ends the scan.
                            string strFileName = dorderixCurFileList.GetItemValue(j, 3);
                            string strFileModifyTime = dorderixCurFileList.GetItemValue(j, 2);
                            baseFile recFile = DataInfoManager.GetRecycleFileItemByName(strFileName, strFileModifyTime);
                            if (recFile == null)
                            {
                                break;
                            } 
                            // Only non-directory records whose row image is not yet refreshed and
                            // whose source is an image or video. The thumbnail name is FileName +
                            // ThumbLable + ModifyTime.
                            if (!recFile.IsDirectory() && !dorderixCurFileList.IsItemMainImageRefresh(j))
                            {
                                string strFileNameThumbnail;
                                if ((WinApi.IsImage(recFile.GetSourceFile()) || WinApi.IsVideo(recFile.GetSourceFile())))
                                {
                                    strFileNameThumbnail = recFile.FileName() + ThumbManage.ThumbLable + recFile.ModifyTime();
                                    SetFilePicThumbnail(strFileNameThumbnail, false);
                                }

                            }
                        }
                    }
                    bAdd = true;
                }

                // Same guarded sort as above; it has an effect only if the block above did not
                // already clear bNeedUpdate.
                if (bSort && bNeedUpdate)
                {
                    if (dorderixCurFileList.GetItemCount() <= 20000)
                    {
                        dorderixCurFileList.SortTable();
                        bNeedUpdate = false;
                    }
                }

                // Runs whether or not rows were added, so spinners are always hidden when a
                // refresh finishes.
                dorderixCurFileList.SetColoumTextAlignment();
                dorderixCurFileList.SetLoadingCircle(0, false);
                dorderixCurFileList.SetCreateFileLoadingCircle("", false);
            }
            catch(Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "updatafilelistcuowu" + ex.ToString(),
                false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        /// <summary>
        /// Recomputes the layout, then repaints the list control straight away.
        /// </summary>
        public void RefreshFileList()
        {
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.Refresh();
        }

        /// <summary>
        /// Entries have the form "source|destination". A match needs the destination (with %2f read
        /// as backslash) to equal the current path and the last segment of the source to equal
        /// strFileName. Example: "C:\docs\photos|x%2fy" while at "x%2fy" matches name "photos".
        /// </summary>
        private bool DirIsUpLoading(string strFileName)
        {
            bool bUploading = false;
            string[] listDirArray = FileTransmit.GetUploadDirectoryList();
            if (listDirArray.Count() > 0)
            {
                for (
                    int i = 0;
                    i < (listDirArray.Count());
                    i++)
                {
                    string[] PairArray = listDirArray[i].Split(new char[] { '|' });
                    if (PairArray.Length != 0)
                    {
                        if (DataInfoManager.GetCurrentPath().Replace("%2f", "\\") == PairArray[1].Replace("%2f", "\\"))
                        {
                            if (strFileName == System.IO.Path.GetFileName(PairArray[0]))
                            {
                                bUploading = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bUploading;
        }

        /// <summary>
        /// Permanent delete of the selected rows. It needs a selection and a logged-in account,
        /// asks for confirmation, collects recycle paths, and starts one FileTransmit task followed
        /// by a progress window.
        /// </summary>
        private void OnBtnDeleteFile(object sender, MouseEventArgs e)
        {
            int[] indices = dorderixCurFileList.GetSelectFileIndex();
            int fileid = -1;
            ActiveDataSource activeDataSoure = DataInfoManager.GetCurrentDataSource();
            if (indices.Length != 0 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                string strText = "";
                // Non-English builds "prefix + count + suffix"; English picks a singular or plural
                // text by count.
                if (LanguageResx.Language.EN != LanguageResx.m_curLan)
                {
                    strText = LanguageResx.GetLanResx("delTipMsf") + indices.Count() + LanguageResx.GetLanResx("itemMsf");
                }
                else
                {
                    if (indices.Length > 1)
                    {
                        strText = LanguageResx.GetLanResx("delItemsTipMsf") + indices.Count() + LanguageResx.GetLanResx("itemsMsf");
                    }
                    else
                    {
                        strText = LanguageResx.GetLanResx("delTipMsf");
                    }
                }
                DorderixDialogResult res = DorderixMessageBox.ShowWarningdeleteMessageBox(LanguageResx.GetLanResx("DeleteSelectTipsMsf") + "?", LanguageResx.GetLanResx("DeleteCompleteTipsMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);

                if (DorderixDialogResult.OK == res)
                {
                    string strText1 = null;
                    Dictionary<int, string> filePathList = new Dictionary<int, string>();
                    Dictionary<int, Tuple<string, long>> fileInfoList = new Dictionary<int, Tuple<string, long>>();
                    int i = 0;
                    // Keys are a running counter, not row indices, so they stay 0..n-1 even when
                    // rows are skipped. Example: selected rows 4, 7 and 9 with no record for 7 →
                    // keys 0 (row 4) and 1 (row 9).
                    foreach (int idx in indices)
                    {
                        strText1 = dorderixCurFileList.GetItemValue(idx, 0);
                        bool isDir = false;
                        if (dorderixCurFileList.IsDirectory(strText1))
                        {
                            isDir = true;
                        }
                        // Looks the record up by the hidden realPath cell; rows without a record
                        // are left out of the task.
                        string filepath = dorderixCurFileList.GetCellValue(idx, "realPath");
                        baseFile file = DataInfoManager.getFileByPath(filepath);
                        if (null == file)
                        {
                            continue;
                        }
                        string recovername = file.GetSourceFile();
                        long deltime = file.GetDelTime();
                        var info = new Tuple<string, long>(recovername, deltime);
                        fileInfoList.Add(i, info);
                        filePathList.Add(i, filepath);
                        ++i;
                    }
                    // No task is started when none of the selected rows resolved to a record;
                    // fileid then stays -1 and no progress window opens.
                    if (filePathList.Count > 0)
                    {
                        fileid = FileTransmit.AddFileRecoveryDelTask(filePathList, fileInfoList, activeDataSoure);
                    }

                    // Finish reloads through OnBtnDelfinishclick, and close stops the task stored
                    // in taskid.
                    if (fileid != -1)
                    {
                        ProgressForm progressform = new ProgressForm();
                        progressform.SetDeleteFile(MessageBoxType.DeleteComplete);
                        progressform.SetTaskThreadID(fileid);
                        progressform.finishClick += OnBtnDelfinishclick;
                        taskid = fileid;
                        progressform.closeClick += OnBtnCloseclick;
                        // Centres the window over the form: client point (W/2 − w/2, H/2 − h/2),
                        // converted to screen coordinates. Example: form 803×500 with a 400×200
                        // window → client point (201, 150).
                        progressform.Location = this.PointToScreen(new Point(this.Width / 2 - progressform.Width / 2, this.Height / 2 - progressform.Height / 2));
                        progressform.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Stops the delete task, clears the rows, requests the recycle list, then refills from
        /// whatever DataInfoManager holds at that moment. Any exception is swallowed.
        /// </summary>
        public void OnBtnCloseclick(object o, EventArgs e)
        {
            try
            {
                FileTransmit.FileRecoveryDelStop(taskid);
                dorderixCurFileList.ClearAllFile();
                RequestManager.GetRecycleFileList();
                UpDateFileList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True if a running upload whose destination contains destpath as a substring is not done.
        /// Because this is a substring test, "a%2fb" also matches a destination under "a%2fbc".
        /// </summary>
        public bool CheckDirIsUploading(string destpath)
        {
            bool ret = false;
            List<baseFile> fileList = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            if (fileList != null)
            {
                for (int i = 0; i < fileList.Count; i++)
                {
                    UploadFile file = fileList[i] as UploadFile;
                    if (file.GetDestPath().Contains(destpath))
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Exact key lookup in the destination-path map. True only if the key exists, the entry is
        /// an UploadFile and its status is not TRANS_DONE.
        /// </summary>
        public bool CheckFileisUploading(string strFileDestPath)
        {
            bool bRet = false;
            Dictionary<string, baseFile> uploadFiles = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
            if (uploadFiles != null)
            {
                if (uploadFiles.ContainsKey(strFileDestPath))
                {
                    UploadFile file = uploadFiles[strFileDestPath] as UploadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Same test as CheckFileisUploading, but keyed by the combined source-and-destination
        /// string that the transfer map uses.
        /// </summary>
        public bool FileIsUploadingBySrcAndDestPath(string strSrcAndDestPath)
        {
            bool bRet = false;
            Dictionary<string, baseFile> uploadFiles = DataInfoManager.m_TransUpload.GetTransMapOfSrcAndDest();
            if (uploadFiles != null)
            {
                if (uploadFiles.ContainsKey(strSrcAndDestPath))
                {
                    UploadFile file = uploadFiles[strSrcAndDestPath] as UploadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Opens the sort menu directly under the button: the point (0, button height) is relative
        /// to the button.
        /// </summary>
        private void OnBtnSortClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                MenuStripBtnSort.Show(BtnSort, new Point(0, BtnSort.Height));
            }
        }

        /// <summary>
        /// Same as the sort button, for the view menu; nothing opens unless the account is logged
        /// in.
        /// </summary>
        private void OnBtnViewClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                MenuStripBtnView.Show(BtnView, new Point(0, BtnView.Height));
            }
        }

        /// <summary>
        /// Moves up to 50 queued search hits into the list per call. Outside search view the whole
        /// queue is dropped and the method returns without resetting the counter.
        /// </summary>
        private void DisplaySearchResault()
        {
            while (m_queSearchResault.Count > 0 && m_nSearchDisplayCount < 50)
            {
                if (!m_bSearchView)
                {
                    baseFile tFile = null;
                    while (m_queSearchResault.TryDequeue(out tFile))
                        ;
                    return;
                }
                m_nSearchDisplayCount++;
                // The mutex covers the dequeue and the DataInfoManager list update, matching the
                // lock taken by SearchResaultGet.
                m_MutexSearchQue.WaitOne();
                
                baseFile fileItem = null;
                m_queSearchResault.TryDequeue(out fileItem);
                
                fileItem.SetSearch(SEARCH_STATUS.SEARCH_STATUS_SEARCH);
                // Public-source hits go to the public file list. Normal-source hits go to the
                // current file list, and video hits are also removed from the current video list
                // by their full path.
                if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                {
                    DataInfoManager.m_listPublicFile.Add(fileItem);
                }
                else if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.m_lstCurrFile.Add(fileItem);
                    if (WinApi.IsVideolist(fileItem.FileName()))
                    {
                        DataInfoManager.m_lstCurrVideoFile.Remove(fileItem.FileFullPath());
                    }
                }
                m_MutexSearchQue.ReleaseMutex();

                string[] strItem = new string[7];

                // Display name is the last segment after %2f becomes a backslash. Example:
                // "a%2fb%2fc.txt" → "c.txt".
                strItem[0] = System.IO.Path.GetFileName(fileItem.FileName().Replace("%2f", "\\"));
                strItem[1] = fileItem.FileFullPath().Replace("%2f", "\\");
                strItem[2] = fileItem.ModifyTime().ToString();
                // Directories show the localized folder text as type and an empty size.
                if (fileItem.IsDirectory())
                {
                    strItem[3] = LanguageResx.GetLanResx("folderMsf");
                    strItem[4] = "";
                }
                else
                {
                    strItem[3] = DataInfoManager.GetFileType(fileItem.FileName());
                    strItem[4] = fileItem.Size().ToString();
                }
                strItem[5] = fileItem.CreateTime().ToString();
                strItem[6] = fileItem.IsDirectory().ToString();
                // The row order follows SetSearchList's info keys: Name, Location, MDate, Type,
                // Size, CTime, IsDir.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), strItem);
                dorderixCurFileList.RefreshItemCell(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.SetColoumTextAlignment();
                dorderixCurFileList.UpdateList(dorderixCurFileList.GetItemCount() - 1);
                dorderixCurFileList.NeedRefresh();
            }
            m_nSearchDisplayCount = 0;
        }

        /// <summary>
        /// Drains the upload-row queue. Null or empty rows are dropped, and a row whose first value
        /// (the name) is already listed is not added again.
        /// </summary>
        public void CheckUploadFileQue()
        {
            while (m_queUploadFileToList.Count > 0)
            {

                string[] fileItem = null;
                m_queUploadFileToList.TryDequeue(out fileItem);

                if (fileItem == null || fileItem.Length == 0)
                {
                    continue;
                }

                if (dorderixCurFileList.CheckFileIsExistInList(fileItem[0]) == false)
                {
                    int index = dorderixCurFileList.GetItemCount(); ;
                    dorderixCurFileList.AddFile(index, fileItem);
                    dorderixCurFileList.RefreshItemCell(index);
                    dorderixCurFileList.UpdateList(index);
                    dorderixCurFileList.SetColoumTextAlignment(index);
                }
            }
            // Marks the list for repaint once after the whole batch, not once per row.
            dorderixCurFileList.NeedRefresh();
        }

        /// <summary>
        /// Body of the task registered with ThreadManager in OnFormLoad. When the form is visible
        /// it requests missing thumbnails and then drains uploads before downloads; when hidden it
        /// just sleeps 100 ms.
        /// </summary>
        public void ViewUpdate1()
        {
            if (Visible)
            {
                GetPicRecThumbnail();

                if (m_queUploadFile.Count == 0 && m_queDownloadFile.Count == 0)
                {
                }

                while (m_queUploadFile.Count() > 0)
                {
                    baseFile upload = null;
                    m_queUploadFile.TryDequeue(out upload);
                    // UpLoadFile starts the transfer and adds the row for each dequeued entry.
                    UpLoadFile(upload);
                }

                while (m_queDownloadFile.Count() > 0)
                {
                    DownloadFile download = null;
                    m_queDownloadFile.TryDequeue(out download);
                    DownLoadFile(download);
                }
            }
            else 
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Empties the upload queue by dequeuing until TryDequeue returns false.
        /// </summary>
        public void ClearUploadQueue()
        {
            baseFile tFile = null;
            while (m_queUploadFile.TryDequeue(out tFile))
            { }
        }

        /// <summary>
        /// Empties the download queue the same way.
        /// </summary>
        public void ClearDownloadQueue()
        {
            DownloadFile tFile = null;
            while (m_queDownloadFile.TryDequeue(out tFile))
            { }
        }

        /// <summary>
        /// Builds the status text. On the "drives" path it shows the item count with a disk icon.
        /// Otherwise: details of a single selected row, "N selected" for several rows, or the total
        /// count when nothing is selected. Example with 12 rows and no selection: total + "12" +
        /// item.
        /// </summary>
        private void SetStatusBar()
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {

                if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.m_dataSource)
                {
                    string strInfo = total + dorderixCurFileList.GetItemCount() + item;
                    SetStatusImage(SoldeMex.Properties.Resources.disk_def16, new EventArgs());
                    SetStatusInfo(strInfo, new EventArgs());
                }
            }
            else
            {
                int[] indexs = dorderixCurFileList.GetSelectFileIndex();

                if (indexs.Length != 0)
                {
                    if (indexs.Length == 1)
                    {
                        string strName = dorderixCurFileList.GetItemValue(indexs[0], 0);
                        // Column 2 is parsed as a long and column 3 goes through changesoucepath;
                        // together they form the (path, size) tuple key of m_bufferRecycleFiles. A
                        // non-numeric value throws, and the timer's catch absorbs it.
                        long strsize = long.Parse(dorderixCurFileList.GetItemValue(indexs[0], 2));
                        string sourcepath = dorderixCurFileList.GetItemValue(indexs[0], 3);
                        string sourcpath = DataInfoManager.changesoucepath(sourcepath);
                        var srcAndSize = new Tuple<string, long>(sourcpath, strsize);

                        Image ImageItem = dorderixCurFileList.GetItemMainImage(indexs[0]);
                        // Details are shown only when both status hooks are assigned and the
                        // current source has a matching record.
                        if (SetStatusInfo != null && SetStatusImage != null)
                        {
                            if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.m_dataSource)
                            {
                                if (DataInfoManager.m_bufferRecycleFiles.ContainsKey(srcAndSize))
                                {
                                    baseFile fileitem = DataInfoManager.m_bufferRecycleFiles[srcAndSize];
                                    SetStatusBarTextAndImage(fileitem, ImageItem);
                                }
                            }
                            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
                            {
                                if (DataInfoManager.m_mapPublicFiles.ContainsKey(strName))
                                {
                                    baseFile fileitem = DataInfoManager.m_mapPublicFiles[strName];
                                    SetStatusBarTextAndImage(fileitem, ImageItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        string strInfo = LanguageResx.GetLanResx("selItemMsf") + indexs.Length + LanguageResx.GetLanResx("itemMsf");
                        if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.m_dataSource)
                        {
                            SetStatusImage(SoldeMex.Properties.Resources.folder16, new EventArgs());
                            SetStatusInfo(strInfo, new EventArgs());
                        }
                    }
                }
                else
                {
                    string strInfo = total + dorderixCurFileList.GetItemCount() + item;
                    if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.m_dataSource)
                    {
                        SetStatusImage(SoldeMex.Properties.Resources.folder16, new EventArgs());
                        SetStatusInfo(strInfo, new EventArgs());
                    }
                }
            }

        }

        /// <summary>
        /// Formats one record's name and modify date, and the size for files, into the status bar.
        /// It does this only in recycle mode.
        /// </summary>
        private void SetStatusBarTextAndImage(baseFile file, Image image)
        {
            System.DateTime dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the value by 10^7, turning seconds into 100-ns
            // ticks counted from the Unix epoch start. Example: 86400 → 864000000000 ticks = one
            // day later.
            long lTime = long.Parse(file.ModifyTime() + "0000" + "000");
            System.TimeSpan toNow = new System.TimeSpan(lTime);
            dtStart = dtStart.Add(toNow);

            if (ActiveDataSource.DATA_RECYCLE == DataInfoManager.m_dataSource)
            {
                if (file.IsDirectory())
                {
                    string strText = file.FileName() + "       " + LanguageResx.GetLanResx("mtMsf") + ": " + dtStart.ToShortDateString();
                    SetStatusImage(image, new EventArgs());
                    SetStatusInfo(strText, new EventArgs());
                }
                else
                {
                    string strText = file.FileName() + "       " + LanguageResx.GetLanResx("mtMsf") + ": " + dtStart.ToShortDateString() +
                                    "       " + LanguageResx.GetLanResx("sizeMsf") + ": " + WinApi.CapacityToString(file.Size());
                    SetStatusImage(image, new EventArgs());
                    SetStatusInfo(strText, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Called on every tick. Once the create-file upload reports TRANS_DONE, the spinner is
        /// hidden and the task id goes back to -1, so the check stops.
        /// </summary>
        public void CheckCreateFileStatus()
        {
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

        /// <summary>
        /// Runs the periodic refresh steps in a fixed order. The whole body is wrapped in a
        /// catch-all, so an exception in an early step skips the remaining steps for that tick
        /// only.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                SetStatusBar();
                EnableButton();
                CheckCreateFileStatus();
                CheckListSortChange();

                // Hides and destroys the rename edit box on every tick.
                dorderixCurFileList.m_txtFileNameBox.Visible = false;
                dorderixCurFileList.DistoryEditBox();

                var listRun = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
                int nCount = listRun.Count;
                List<string> listShowProgress = new List<string>();
                m_nTimeTick++;

                // Thumbnails are updated before the null-path check, so they refresh even when no
                // current path is set.
                UpdatePictureThumbnail();
                if (null == DataInfoManager.GetCurrentPath())
                {
                    return;
                }

                if (null == dorderixCurFileList)
                {
                    return;
                }

                // Adopts a display mode the list changed by itself, but not while search results
                // are shown.
                if (m_nFileDisplayMode != dorderixCurFileList.GetDisplayMode() && !m_bSearchView)
                {
                    m_nFileDisplayMode = dorderixCurFileList.GetDisplayMode();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "File List DisplayMode change!", false, RuntimeLog.LOG_MODULE_BUSINESS);
                }

                {
                    // Polls the file OpenFile is waiting for and removes the row spinner once
                    // FileTransmit reports it open.
                    if (!String.IsNullOrEmpty(m_strWaitingRemoteFile))
                    {
                        if (FileTransmit.CheckFileIsOpen(m_strWaitingRemoteFile.Replace(@"\", @"%2f")))
                        {
                            m_strWaitingRemoteFile = null;
                            dorderixCurFileList.SetLoadingCircle(0, false);
                        }
                    }

                }

                // On even ticks, for each visible row with an unfinished upload at current path +
                // "%2f" + name: the first time, the name is only remembered; on later scans it
                // lands in listShowProgress. The loop at the end turns off every remembered name
                // not in listShowProgress, so a row's bar stays on from its second scan onward.
                if (m_nTimeTick % 2 == 0 && this.Visible)
                {
                    int[] items = dorderixCurFileList.GetVisableItemIdx();
                    Dictionary<string, baseFile> uploadFiles = DataInfoManager.m_TransUpload.GetTransMapOfDestPath();
                    foreach (int i in items)
                    {
                        string itemValue = dorderixCurFileList.GetItemValue(i, 0);
                        string strCurrPathValue = DataInfoManager.GetCurrentPath();
                        if (null == uploadFiles)
                        {
                            continue;
                        }
                        if (uploadFiles.ContainsKey(strCurrPathValue + "%2f" + itemValue))
                        {
                            UploadFile file = uploadFiles[strCurrPathValue + "%2f" + itemValue] as UploadFile;
                            if (file.GetFileStatus() == FileStatus.TRANS_DONE)
                            {
                                continue;
                            }

                            if (!m_listProgressFileName.Contains(itemValue))
                            {
                                m_listProgressFileName.Add(itemValue);
                            }
                            else
                            {
                                listShowProgress.Add(itemValue);
                            }
                            dorderixCurFileList.SetItemProgress(itemValue);
                            dorderixCurFileList.SetItemProgressStep(itemValue, file.GetProgress());
                        }
                    }
                    foreach (string strShow in m_listProgressFileName)
                    {
                        if (!listShowProgress.Contains(strShow))
                        {
                            dorderixCurFileList.SetItemProgress(strShow, false);
                        }
                    }
                }

                // When a video transfer into the current folder reports finished, a reload is
                // triggered through the "rfMsf" menu path and the flag is cleared, so it fires
                // once.
                if (!String.IsNullOrEmpty(FileTransmit.m_strVideoDesPath) && FileTransmit.m_strVideoDesPath == DataInfoManager.GetCurrentPath())
                {
                    if (FileTransmit.m_bIsVideoFinished)
                    {
                        var subItem = new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf"));
                        subItem.Text = LanguageResx.GetLanResx("rfMsf");
                        OnCreateFileItemClick(subItem, null);
                        FileTransmit.m_bIsVideoFinished = false;
                    }
                }

                // Normal source on the "drives" path: each list row is compared with the disk at
                // the same index, and a nickname mismatch reloads the drives view.
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    if (DataInfoManager.GetCurrentPath() == "drives")
                    {
                        if (dorderixCurFileList != null)
                        {
                            if (dorderixCurFileList.m_listItems != null && DataInfoManager.m_lstDisk != null)
                            {
                                for (int index = 0; index < dorderixCurFileList.m_listItems.Count; index++)
                                {
                                    CompareFileItemandDiskInfo(dorderixCurFileList.m_listItems[index], DataInfoManager.m_lstDisk[index], index);
                                }

                            }
                        }
                    }
                    else
                    {
                        string temppath = "";
                        int diskindex = 2;
                        string diskname = GetDiskNamefromItem(temppath);
                        if (!String.IsNullOrEmpty(diskname) && DataInfoManager.m_lstDisk != null && DataInfoManager.m_lstDisk[diskindex] != null)
                        {
                            if (!String.IsNullOrEmpty(DataInfoManager.m_lstDisk[diskindex].disk_nickname))
                            {
                                if (DataInfoManager.m_lstDisk[diskindex].disk_nickname != "NULL")
                                {
                                    if (!DataInfoManager.CheckPathniskname(diskname, diskindex))
                                    {
                                        string currentpath = DataInfoManager.GetCurrentPath();
                                        OnPathItemClick(currentpath, new EventArgs());
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Index of the first disk whose path contains the given text, or 0 when none does; a match
        /// at index 0 looks the same as no match.
        /// </summary>
        private int Getdiskindex(string path)
        {
            int index = 0; 
            for (int i = 0; i < DataInfoManager.m_lstDisk.Count; i++)
            {
                if (DataInfoManager.m_lstDisk[i].strDiskPath.Contains(path))
                {
                    index = i;
                    break; 
                }
            }
            return index;
        }

        /// <summary>
        /// Returns the text between the first "(" and the first ")". Example: "Disk (Data)" →
        /// "Data". When ")" comes first the Substring length is negative, which throws; the
        /// exception is logged and "" is returned.
        /// </summary>
        private string GetDiskNamefromItem(string strItem)
        {
            string stritemtea = "";
            try
            {
                if (!String.IsNullOrEmpty(strItem))
                {
                    if (strItem.Contains("(") && strItem.Contains(")"))
                    {
                        int StrContainedindex = strItem.IndexOf("(");
                        int StrContainedindex1 = strItem.IndexOf(")");

                        stritemtea = strItem.Substring(StrContainedindex + 1, StrContainedindex1 - StrContainedindex - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "截取硬盘名称时出现异常", false, RuntimeLog.LOG_MODULE_BUSINESS);
                // The line number comes from a StackFrame built with file information; it reads 0
                // when debug symbols are not available.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString() + "] : " + ex.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
            return stritemtea;
        }

        /// <summary>
        /// Acts only for rows whose name contains the localized DISK text and disks with a nickname
        /// other than "NULL". If CheckPathniskname rejects the name taken from the row, the drives
        /// view is reloaded.
        /// </summary>
        private void CompareFileItemandDiskInfo(Item fileitem, diskInfo disk, int index)
        {
            if (fileitem.m_ItemInfo["Name"].Contains(LanguageResx.GetLanResx("DISK")) && (disk != null && !String.IsNullOrEmpty(disk.disk_nickname)))
            {
                if (disk.disk_nickname == "NULL")
                {
                    return;
                }
                string diskname = GetDiskNamefromItem(fileitem.m_ItemInfo["Name"]);
                if (!DataInfoManager.CheckPathniskname(diskname, index))
                {
                    OnPathItemClick("\\drives", new EventArgs());
                }
            }
        }

        /// <summary>
        /// With no rows, all four buttons are disabled. With rows, clear and sort are enabled, and
        /// restore and delete need at least one selected row.
        /// </summary>
        private void EnableButton()
        {
            if (dorderixCurFileList.GetItemCount() == 0)
            {
                BtnRecoverFile.Enabled = false;
                BtnDeleteFile.Enabled = false;
                BtnSort.Enabled = false;
                BtnClearFile.Enabled = false;
            }
            else
            {
                BtnClearFile.Enabled = true;
                BtnSort.Enabled = true;
                if (dorderixCurFileList.GetSelectCount() > 0)
                {
                    BtnRecoverFile.Enabled = true;
                    BtnDeleteFile.Enabled = true;
                }
                else
                {
                    BtnRecoverFile.Enabled = false;
                    BtnDeleteFile.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Exact string comparison against each entry; a null list counts as "not a users path".
        /// </summary>
        private bool IsUsersPath(string strPath)
        {
            bool bIsUsers = false;

            List<string> listUsersPath = DataInfoManager.GetUsersPathList();
            if (listUsersPath == null)
            {
                return bIsUsers;
            }
            for (int i = 0; i < listUsersPath.Count; i++)
            {
                if (strPath == listUsersPath[i])
                {
                    bIsUsers = true;
                    break;
                }
            }

            return bIsUsers;
        }

        /// <summary>
        /// Finds the first disk whose path, with "\/" replaced by %2f, appears inside the current
        /// path, and reports whether that disk is READONLY. Example: disk "vol\/" becomes "vol%2f",
        /// which matches current path "vol%2fdocs".
        /// </summary>
        private bool IsReadOnlyDisk()
        {
            bool bIsReadOnly = false;

            List<diskInfo> diskList = DataInfoManager.GetDeviceDiskInfoList();

            if (diskList == null)
            {
                return bIsReadOnly;
            }

            try
            {
                for (int i = 0; i < diskList.Count; i++)
                {
                    string strCurPath = DataInfoManager.GetCurrentPath();
                    if (!String.IsNullOrEmpty(strCurPath) && !String.IsNullOrEmpty(diskList[i].strDiskPath))
                    {
                        if (strCurPath.Contains(diskList[i].strDiskPath.Replace(@"\/", @"%2f")))
                        {
                            if (diskList[i].nStatus == DiskStatus.READONLY)
                            {
                                bIsReadOnly = true;
                            }
                            break;
                        }
                    }
                    else
                    {
                        // Disks without a path are skipped. If the current path is empty, the loop
                        // stops at the first disk that does have one, and the result stays false.
                        if (String.IsNullOrEmpty(diskList[i].strDiskPath))
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "判断路径是否是只读盘出现异常", false, RuntimeLog.LOG_MODULE_BUSINESS);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString() + "] : " + ex.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
            }

            return bIsReadOnly;
        }

        /// <summary>
        /// Ignored on the "drives" path. Checks Size, shows the direction from its flag, sets the
        /// list's sort type, flips the flag and re-sorts; SetIncreaseFlag then puts the other three
        /// flags back to true. Example: after clicking Size once, a click on Name still starts with
        /// Increase.
        /// </summary>
        private void OnSortBySizeClick(object sender, EventArgs e)
        {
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
                dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.SIZE_SORT, true);
                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("sizeMsf"), false);
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
        }

        /// <summary>
        /// Same sequence as the size handler, for names; only the name flag keeps its flipped
        /// value.
        /// </summary>
        private void OnSortByNameClick(object sender, EventArgs e)
        {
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
                dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.NAME_SORT, true);
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("nameMsf"), false);
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
        }

        /// <summary>
        /// Same sequence for modify time, using the mtMsf header text.
        /// </summary>
        private void OnSortByMTimeClick(object sender, EventArgs e)
        {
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
                dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.MODIFY_SORT, true);
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("mtMsf"), false);
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
        }

        /// <summary>
        /// Same sequence for type, using the typeMsf header text.
        /// </summary>
        private void OnSortByTypeClick(object sender, EventArgs e)
        {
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
                dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.TYPE_SORT, true);
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("typeMsf"), false);
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
        }

        /// <summary>
        /// Overwrites all four direction flags at once; the click handlers pass true for every
        /// column except the one just used.
        /// </summary>
        public void SetIncreaseFlag(bool bSortByNameAndIncrease, bool bSortByyMTimeAndIncrease, bool bSortByTypeAndIncrease, bool bSortBySizeAndIncrease)
        {
            m_bSortByNameAndIncrease = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease = bSortBySizeAndIncrease;
        }

        /// <summary>
        /// Called on every tick. It copies the list's current sort column and order (true =
        /// increasing) onto the menu checks and the list's own menu state. Any other sort type
        /// leaves the menus unchanged.
        /// </summary>
        public void CheckListSortChange()
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                switch (dorderixCurFileList.GetSortType())
                {
                    case DorderixRecycleListView.SORT_TYPE.NAME_SORT:
                        SortByName.Checked = true; SortByModifyTime.Checked = false; SortBySize.Checked = false; SortByType.Checked = false;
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
                    case DorderixRecycleListView.SORT_TYPE.SIZE_SORT:
                        SortByName.Checked = false; SortByModifyTime.Checked = false; SortBySize.Checked = true; SortByType.Checked = false;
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
                    case DorderixRecycleListView.SORT_TYPE.TYPE_SORT:
                        SortByName.Checked = false; SortByModifyTime.Checked = false; SortBySize.Checked = false; SortByType.Checked = true;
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
                    case DorderixRecycleListView.SORT_TYPE.MODIFY_SORT:
                        SortByName.Checked = false; SortByModifyTime.Checked = true; SortBySize.Checked = false; SortByType.Checked = false;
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
                    default: break;
                };
            }
        }

        /// <summary>
        /// Asks the server to create a directory under the current path, then writes a log line.
        /// </summary>
        private void CreateNewFolder()
        {
            RequestManager.CreateDirectory(DataInfoManager.GetCurrentPath());
            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹17 ", false, RuntimeLog.LOG_MODULE_BUSINESS);
        }

        private void OnItemFileNameChange(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides the rename spinner on the item the list reports as being renamed. Nothing happens
        /// when there is no such item.
        /// </summary>
        public void SetRenameLoadingCircleHide()
        {
            Item RenameFileItem = dorderixCurFileList.GetRenameFileItem();
            if (RenameFileItem != null)
            {
                dorderixCurFileList.SetRenameLoadingCircle(RenameFileItem.m_ItemInfo["Name"], false);

                m_nRenameItemName = null;
            }
        }

        /// <summary>
        /// For a newly created item: clears the selection, hides its spinner, then opens the rename
        /// editor on it by name.
        /// </summary>
        public void SetCreateFileLoadingCircleHide()
        {
            Item CreateFileItem = dorderixCurFileList.GetCreateFileItem();
            if (CreateFileItem != null)
            {
                dorderixCurFileList.ClearSelectedFile(dorderixCurFileList.GetSelectFileIndex());
                dorderixCurFileList.SetCreateFileLoadingCircle(CreateFileItem.m_ItemInfo["Name"], false);
                dorderixCurFileList.ModifyFileName(CreateFileItem.m_ItemInfo["Name"]);
            }
        }
        private void BtnUploadFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Resets a pending upload-cancel flag and does nothing in search mode.
        /// </summary>
        private void OnUpLoadClick(object sender, EventArgs e)//上传文件
        {
            dorderixCurFileList.DistoryEditBox();

            if (DataInfoManager.GetUpCancelTransmitFile())
            {
                DataInfoManager.SetUpCancelTransmitFile(false);
            }

            if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_SEARCH)
            {
                return;
            }

            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
            }
        }

        /// <summary>
        /// Hands the upload to BehaviorController. The list row and the DataInfoManager entry are
        /// added only when the destination's parent folder equals the current path, both compared
        /// with %2f read as backslash. Example: current "a%2fb" and destination "a%2fb%2fx.txt" →
        /// parent "a\b" matches.
        /// </summary>
        private void AddUpLoadFile(UploadFile uploadFile)
        {
            string[] szItem = new string[6];
            BehaviorController.Instance().UploadFile(uploadFile);
            if (DataInfoManager.GetCurrentPath().Replace("%2f","\\") == DataInfoManager.GetDirectoryName(uploadFile.GetDestPath().Replace("%2f","\\")))         // 上传文件界面，添加文件的分需要判断添加文件到的路径是不是当前路径。  20130512
            {
                szItem[0] = System.IO.Path.GetFileName(uploadFile.GetDestPath().Replace("%2f","\\"));
                szItem[1] = uploadFile.ModifyTime().ToString();
                szItem[2] = DataInfoManager.GetFileType(System.IO.Path.GetFileName(uploadFile.GetSrcPath()));
                szItem[3] = uploadFile.Size().ToString();   //此处为了方便添加远程文件到列表  应该填写为文件大小,排序是根据文件大小排序，0会导致排序错误      20130509
                szItem[4] = uploadFile.CreateTime().ToString();
                szItem[5] = false.ToString();

                // The row is queued for CheckUploadFileQue rather than added here, because this
                // method runs on the ViewUpdate1 loop.
                m_queUploadFileToList.Enqueue(szItem);
                RemoteFile file = BehaviorController.UploadToRemote(uploadFile);
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)  // 上传文件界面,添加文件到当前目录文件list。  20130512  
                {
                    DataInfoManager.AddFileItem(file, ACTION_FROM.FROM_FILELIST);
                }
                else
                {
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        DataInfoManager.AddFileItem(file, ACTION_FROM.FORM_PUBLICLIST);
                    }
                }
            }
        }

        /// <summary>
        /// Refuses empty paths and the "drives" view. It returns RequestManager's result, and the
        /// DeleteFile hook is raised whether or not the request succeeded.
        /// </summary>
        private bool DeleteFileByPathName(string strFilePathName)
        {
            bool bRet = false;
            if (!String.IsNullOrEmpty(strFilePathName) && DataInfoManager.GetCurrentPath() != "drives")
            {
                bRet = RequestManager.DeleteDirFile(strFilePathName);
                if (DeleteFile != null)
                {
                    DeleteFile(strFilePathName, new EventArgs());
                }
            }
            return bRet;
        }

        /// <summary>
        /// ApplyResource runs first, then the large-icon mode and the name sort checks are set. The
        /// name flag is flipped so the next name click sorts the other way. The view task is
        /// registered before the thread starts, then the create spinner is hidden.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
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
            ThreadManager.AddRecViewTask(new DorderixTask(ViewUpdate1));
            ThreadManager.StartRecViewThread();
            SetCreateFileLoadingCircle("", false);  
        }

        public void SetLastButtonEnable(bool enable)
        {

        }

        public void SetNextButtonEnable(bool enable)
        {

        }
        
        /// <summary>
        /// Saves the buffer, then goes to the root of the current source. Normal shows cached
        /// disks, or a spinner until the disk list arrives. Public opens the share path, or warns
        /// when there is none. Other sources do nothing.
        /// </summary>
        private void MoveToHomePage()
        {
            DataInfoManager.SaveToBuffer();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)   
            {
                SetDiskList();
                DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                RequestManager.GetAllDiskList();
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
                    dorderixCurFileList.SetLoadingCircle();
                }
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
            {
                string strPublicSharePath = DataInfoManager.GetPublicSharePath();
                if (!String.IsNullOrEmpty(strPublicSharePath))
                {
                    SetFileList();
                    DataInfoManager.SetCurrentPath(strPublicSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    RequestManager.GetFileList(strPublicSharePath, ACTION_FROM.FORM_PUBLICLIST);
                    // Both branches clear and refill from DataInfoManager; the spinner is added
                    // only when GetCurrFileList reports false.
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(strPublicSharePath);
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(strPublicSharePath);
                        dorderixCurFileList.SetLoadingCircle();
                    }
                }
                else
                {// Show tips  共享空间无共享文件
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("sharePathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
        }

        private void OnFileListDbClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Sends one directory-info request per directory DataInfoManager lists; nothing happens
        /// for a null list.
        /// </summary>
        public void UpDateDirSize()
        {
            List<string> strDirList = new System.Collections.Generic.List<string>();
            strDirList = DataInfoManager.GetAllDirList();

            if (strDirList == null)
            {
                return;
            }

            for (int i = 0; i < strDirList.Count; i++)
            {
                string strDir = strDirList[i];
                RequestManager.GetDirInfo(strDir);
            }

        }

        private void OnFileListMouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// For visible image or video rows not yet refreshed, queues a recycle thumbnail when none
        /// exists under name + ThumbLable + the record's modify time. If one does exist but the
        /// cache file named with the row's MTime cell is missing, it queues the thumbnail again.
        /// </summary>
        public void GetPicRecThumbnail()
        {
            int[] items = dorderixCurFileList.GetVisableItemIdx();
            foreach (int i in items)
            {
                string strFileName = dorderixCurFileList.GetItemValue(i, 3);
                string strFileModifyTime = dorderixCurFileList.GetItemValue(i, 2); 
                if (WinApi.IsImage(strFileName) || WinApi.IsVideo(strFileName))
                {
                    if (!dorderixCurFileList.IsItemMainImageRefresh(i))
                    {
                        baseFile recFile = DataInfoManager.GetRecycleFileItemByName(strFileName, strFileModifyTime);
                        if (recFile != null)
                        {
                            if (!ThumbManage.IsExist(strFileName + ThumbManage.ThumbLable + recFile.ModifyTime()))
                            {
                                ThumbManage.AddThumbFileRecy(recFile as RemoteFile);
                            }
                            else
                            {
                                string strFileFullPath = dorderixCurFileList.GetCellValue(i, "realPath");
                                string strTime = dorderixCurFileList.GetCellValue(i, "MTime");

                                if (String.IsNullOrEmpty(strFileFullPath))
                                {
                                    strFileFullPath = recFile.FileFullPath();
                                }
                                if (!String.IsNullOrEmpty(strFileFullPath) && !String.IsNullOrEmpty(strTime))
                                {
                                    if (!File.Exists(ThumbManage.GetThumbCachePath() + "\\" + strFileName + ThumbManage.ThumbLable + strTime)) ThumbManage.AddThumbFileRecy(recFile as RemoteFile);
                                }
                            }
                        }
                        else
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as GetPicRecThumbnail for ordinary listings, using column 0 and the Location/MDate
        /// cells. Rows with no DataInfoManager record are queued straight from their cell values.
        /// </summary>
        public void GetPicThumbnail()
        {
            int[] items = dorderixCurFileList.GetVisableItemIdx();
            foreach (int i in items)
            {
                string itemValue = dorderixCurFileList.GetItemValue(i, 0);

                if (WinApi.IsImage(itemValue) || WinApi.IsVideo(itemValue))
                {
                    if (!dorderixCurFileList.IsItemMainImageRefresh(i))
                    {
                        baseFile file = DataInfoManager.GetFileItemByName(itemValue);
                        if (file != null)
                        {
                            if (!ThumbManage.IsExist(itemValue + ThumbManage.ThumbLable + file.ModifyTime()))
                            {
                                ThumbManage.AddThumbFile(file as RemoteFile);
                            }
                            else
                            {
                                string strFileName = dorderixCurFileList.GetCellValue(i, "Location");
                                string strTime = dorderixCurFileList.GetCellValue(i, "MDate");
                                if (String.IsNullOrEmpty(strFileName))
                                {
                                    strFileName = file.FileFullPath();
                                }
                                if (!String.IsNullOrEmpty(strFileName) && !String.IsNullOrEmpty(strTime))
                                {
                                    if (!File.Exists(ThumbManage.GetThumbCachePath() + "\\" + itemValue + ThumbManage.ThumbLable + strTime)) ThumbManage.AddThumbFile(file as RemoteFile);
                                }
                            }
                        }
                        else
                        {
                            string strFileName = dorderixCurFileList.GetCellValue(i, "Location");
                            string strTime = dorderixCurFileList.GetCellValue(i, "MDate");
                            if (!String.IsNullOrEmpty(strFileName) && !String.IsNullOrEmpty(strTime))
                            {
                                if (!ThumbManage.IsExist(itemValue + ThumbManage.ThumbLable + strTime))
                                {
                                    ThumbManage.AddThumbFile(strFileName, strTime);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops any path-move state and closes the edit box, then goes to the root.
        /// </summary>
        private void OnBtnHomeClick(object sender, EventArgs e)
        {
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
            {
            }
            MoveToHomePage();
        }

        /// <summary>
        /// Steps back in path history. "drives" or an empty entry goes to the root. A path that no
        /// longer exists shows a warning, and for code -2025 the history is also reset to "drives".
        /// Any missing path ends the method before loading.
        /// </summary>
        public void OnBtnLastPathClick(object sender, EventArgs e)
        {
            if (DataInfoManager.m_dataSource == ActiveDataSource.DATA_NORMAL)
            {
            }
            else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource)
            {
            }
            dorderixCurFileList.DistoryEditBox();
            string strLastPath = DataInfoManager.MoveCurrentPath(true);
            

            // An empty string is treated the same as the drives root.
            if ("drives" == strLastPath || "" == strLastPath)
            {
                MoveToHomePage();
            }
            else
            {
                if (false == FileRequest.FileIsExisted(strLastPath))
                {
                    int code = FileRequest.GetLastCode();
                    string strTemp = strLastPath.Replace("%2f", "\\");
                    // Code -2009 shows a warning and steps the history forward again to match the
                    // shown folder, without loading it.
                    if (code == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            strTemp = strTemp.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }

                        DorderixMessageBox.ShowWarningMessageBox(strTemp + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);

                        strLastPath = DataInfoManager.MoveCurrentPath(false);
                    }
                    else if (code == -2025)
                    {
                        DorderixMessageBox.ShowWarningMessageBox(strTemp + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        MoveToHomePage();
                        DataInfoManager.ClearPathRecord();
                        DataInfoManager.SetCurrentPath("drives", ACTION_FROM.FROM_NONE);
                    }
                    return;
                }

                // Saves the buffer and switches to file columns before setting the path, so the
                // new rows land in the right layout.
                ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                DataInfoManager.SaveToBuffer();
                SetFileList();

                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    action= ACTION_FROM.FROM_FILELIST;
                    DataInfoManager.SetCurrentPath(strLastPath, action);
                    RequestManager.GetFileList(strLastPath);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(strLastPath, action);
                    RequestManager.GetFileList(strLastPath, ACTION_FROM.FORM_PUBLICLIST);
                }

                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(strLastPath);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(strLastPath);
                    dorderixCurFileList.SetLoadingCircle();
                }
            }

            // After stepping back, Next is enabled and Last stays enabled only while the history
            // index is above 0.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.m_bmyspaceNextBtnEnable = true;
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


        /// <summary>
        /// Mirror of OnBtnLastPathClick going forward; on code -2009 it steps back again.
        /// </summary>
        private void OnBtnNextPathClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            string strNextPath = DataInfoManager.MoveCurrentPath(false);
            if ("drives" == strNextPath || "" == strNextPath)
            {
                MoveToHomePage();
            }
            else
            {
                if (false == FileRequest.FileIsExisted(strNextPath))
                {
                    int code = FileRequest.GetLastCode();
                    string strTemp = strNextPath.Replace("%2f", "\\");
                    if (code == -2009)
                    {
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            strTemp = strTemp.Replace(DataInfoManager.GetPublicSharePath().Replace("%2f", "\\"), "\\" + LanguageResx.GetLanResx("shareSpaceMsf"));
                        }

                        DorderixMessageBox.ShowWarningMessageBox(strTemp + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);

                        strNextPath = DataInfoManager.MoveCurrentPath(true);
                    }
                    else if (code == -2025)
                    {
                        DorderixMessageBox.ShowWarningMessageBox(strTemp + LanguageResx.GetLanResx("invalidPathTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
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
                    DataInfoManager.SetCurrentPath(strNextPath, action);
                    RequestManager.GetFileList(strNextPath);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    action = ACTION_FROM.FORM_PUBLICLIST;
                    DataInfoManager.SetCurrentPath(strNextPath, action);
                    RequestManager.GetFileList(strNextPath, ACTION_FROM.FORM_PUBLICLIST);
                }

                if (DataInfoManager.GetCurrFileList())
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(strNextPath);
                }
                else
                {
                    ClearFileList();
                    UpDateFileList();
                    UpdateFullPath(strNextPath);
                    dorderixCurFileList.SetLoadingCircle();
                }
            }

            // After stepping forward, Last is enabled and Next only while index < count − 1.
            // Example: 3 entries at index 2 → Next disabled.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                DataInfoManager.m_bmyspaceLastBtnEnable = true;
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

        /// <summary>
        /// Asks for confirmation before checking the selection. With nothing selected, or no rows
        /// with a record, filePathList stays empty and no task or window appears.
        /// </summary>
        private void OnBtnRecoverClick(object sender, MouseEventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
            int fileid = -1;
            int[] indices = dorderixCurFileList.GetSelectFileIndex();
            ActiveDataSource activeDataSoure = DataInfoManager.GetCurrentDataSource();

            DorderixDialogResult res = DorderixMessageBox.ShowWarningdeleteMessageBox(LanguageResx.GetLanResx("RecoverTipMsf"), "", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
            if (res == DorderixDialogResult.OK)
            {
                Dictionary<int, string> filePathList = new Dictionary<int, string>();
                Dictionary<int, Tuple<string, long>> fileInfoList = new Dictionary<int, Tuple<string, long>>();
                // Keys are a running counter, as in the delete handler, so skipped rows leave no
                // gaps.
                int i = 0;
                foreach (int idx in indices)
                {
                    string filepath = dorderixCurFileList.GetCellValue(idx, "realPath");
                    baseFile file = DataInfoManager.getFileByPath(filepath);
                    if (null == file)
                    {
                        continue;
                    }
                    string recovername = file.GetSourceFile();
                    long deltime = file.GetDelTime();
                    var info = new Tuple<string, long>(recovername, deltime);
                    fileInfoList.Add(i, info);
                    filePathList.Add(i, filepath);
                    ++i;
                }
                if (filePathList.Count > 0)
                {
                    fileid = FileTransmit.AddFileRecoveryTask(filePathList, fileInfoList, activeDataSoure);
                }
                if (fileid != -1)
                {
                    ProgressForm progressform = new ProgressForm();
                    progressform.SetDeleteFile(MessageBoxType.Recover);
                    progressform.SetTaskThreadID(fileid);
                    progressform.finishClick += OnBtnRecoveryfinishclick;
                    taskRecoverId = fileid;
                    progressform.closeClick += OnBtnRecoverycloseclick;
                    progressform.Location = this.PointToScreen(new Point(this.Width / 2 - progressform.Width / 2, this.Height / 2 - progressform.Height / 2));
                    progressform.Show();
                }
            }
        }

        /// <summary>
        /// Stops the restore task, clears the rows, requests the recycle list and refills from
        /// current data; exceptions are swallowed.
        /// </summary>
        private void OnBtnRecoverycloseclick(object o, EventArgs e)
        {
            try
            {
                FileTransmit.FileRecoveryStop(taskRecoverId);
                dorderixCurFileList.ClearAllFile();                
                RequestManager.GetRecycleFileList();              
                UpDateFileList();
            }
            catch (Exception)
            {
            }        

        }

        /// <summary>
        /// Refills from DataInfoManager without sending a new request.
        /// </summary>
        private void OnBtnRecoveryfinishclick(object sender, EventArgs e)
        {
            dorderixCurFileList.ClearAllFile();
            UpDateFileList();
        }

        /// <summary>
        /// After a delete finishes, the recycle list is requested again and the rows are refilled.
        /// </summary>
        private void OnBtnDelfinishclick(object sender, EventArgs e)
        {
            dorderixCurFileList.ClearAllFile();
            RequestManager.GetRecycleFileList();
            UpDateFileList();
        }


        /// <summary>
        /// Compares the file-name part of each upload task's destination with strFilePath; the loop
        /// runs to the end even after a match.
        /// </summary>
        private bool ExistInUpLoadTask(string strFilePath)
        {
            bool bRet = false;
            if (FileTransmit.GetUpLoadTaskCount() > 0)
            {
                int count = FileTransmit.GetUpLoadTaskCount();
                List<int> threads = FileTransmit.GetUpLoadingTaskID();

                for (int i = 0; i < count; i++)
                {
                    string strDestFilePath = System.IO.Path.GetFileName((FileTransmit.GetUpLoadDestPathByIndex(i)).Replace("%2f", "\\"));
                    if (strDestFilePath == strFilePath)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// In recycle mode the argument is swapped for the localized recycle-space title; the
        /// method then repaints the form.
        /// </summary>
        public void UpdateFullPath(string strFullPath)        //更新地址栏
        {
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
                strFullPath = LanguageResx.GetLanResx("recyclespaceMsf");
            this.Refresh();
        }

        private void OnPathItemClick(object sender, EventArgs e)
        {
            string str = (string)sender;
           
        }

        private void OnPathItemBtnClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The sender is the search text. A non-empty text while logged in switches to the search
        /// layout and then starts the search.
        /// </summary>
        private void OnSearchBoxBtnClick(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty((string)sender) && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                SetSearchList();
                FileTransmit.StartSearch((string)sender);
            }
        }

        /// <summary>
        /// Closes the edit box and queues the hit under the mutex; rows are added later by
        /// DisplaySearchResault.
        /// </summary>
        private void SearchResaultGet(baseFile fileItem)
        {
            dorderixCurFileList.DistoryEditBox();
            m_MutexSearchQue.WaitOne();
            m_queSearchResault.Enqueue(fileItem);
            m_MutexSearchQue.ReleaseMutex();
        }

        /// <summary>
        /// Clears the header, rows and pending hits, then turns search view on. There are seven
        /// info keys but five header cells; widths (250/280/100/100/90) are applied only when
        /// exactly five cells exist.
        /// </summary>
        public void SetSearchList()
        {
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.ClearAllFile();
            {
                baseFile tFile = null;
                while (m_queSearchResault.TryDequeue(out tFile))
                    ;
            }
            m_bSearchView = true;
            string[] sInfoIndex = { "Name", "Location", "MDate", "Type", "Size", "CTime", "IsDir" };
            string[] sHeadText = {
                                     LanguageResx.GetLanResx("nameMsf"),
                                     LanguageResx.GetLanResx("fPathMsf"),
                                     LanguageResx.GetLanResx("mtMsf"),
                                     LanguageResx.GetLanResx("typeMsf"),
                                     LanguageResx.GetLanResx("sizeMsf")
                                 };
            int nColumnCount = sHeadText.Count();
            dorderixCurFileList.m_nListMode = DorderixRecycleListView.LIST_MODE.LIST_SEARCH;
            dorderixCurFileList.m_nDisplayMode = DISPLAY_MODE.MODE_LIST;
            dorderixCurFileList.InitList(sInfoIndex);
            dorderixCurFileList.InitHead(sHeadText);
            dorderixCurFileList.SetColumnCount(nColumnCount);
            for (int i = 0; i < nColumnCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(sHeadText[i]);
            }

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

        /// <summary>
        /// Stops any search and rebuilds the recycle layout. The seven info keys match the order
        /// UpDateFileList fills, with four visible columns (widths 250/110/180/160) shown in
        /// details mode.
        /// </summary>
        public void SetFileList()
        {
            FileTransmit.StopSearch();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            dorderixCurFileList.ClearAllFile();

            dorderixCurFileList.setmyspaceInselect(false);
            m_bSearchView = false;
            dorderixCurFileList.BeSort = true;

            string[] sInfoIndex = {"Name", "Size", "DTime", "LastPosition", "IsDir", "realPath", "MTime" };
            string[] sHeadText = {
                                     LanguageResx.GetLanResx("nameMsf"),
                                     LanguageResx.GetLanResx("sizeMsf"),
                                     LanguageResx.GetLanResx("deleteTime"),
                                     LanguageResx.GetLanResx("oriLocation")

                                 };
            int nColumnCount = 4;
            dorderixCurFileList.m_nListMode = DorderixRecycleListView.LIST_MODE.LIST_FILE;
            dorderixCurFileList.InitList(sInfoIndex);
            dorderixCurFileList.InitHead(sHeadText);
            dorderixCurFileList.SetColumnCount(nColumnCount);
            for (int i = 0; i < nColumnCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(sHeadText[i]);
            }

            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count == 4)
            {
                dorderixCurFileList.SetHeadCellWidthByIndex(0, 250);
                dorderixCurFileList.SetHeadCellWidthByIndex(1, 110);
                dorderixCurFileList.SetHeadCellWidthByIndex(2, 180);
                dorderixCurFileList.SetHeadCellWidthByIndex(3, 160);
            }

            if (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0)
            {
                dorderixCurFileList.m_listHead.m_listHeadCells[0].m_bSelect = true;
            }

            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            dorderixCurFileList.EnableMenuPoup(true);
        }

        /// <summary>
        /// Disk layout: five info keys, four header cells and sorting off. The popup menu is
        /// disabled, unlike in the file and search layouts.
        /// </summary>
        public void SetDiskList()
        {
            FileTransmit.StopSearch();
            dorderixCurFileList.ClearAllFile();
            dorderixCurFileList.ClearHeadAndInfoIndex();
            m_bSearchView = false;
            dorderixCurFileList.BeSort = false;
            string[] sInfoIndex = { "Name", "Format", "Type", "Size", "Used" };
            string diskOrSpace = LanguageResx.GetLanResx("hddMsf");
            if (DataInfoManager.isSpacePath)
            {
                diskOrSpace = LanguageResx.GetLanResx("spaceAsf");
            }
            string[] sHeadText = {
                                     diskOrSpace,
                                     LanguageResx.GetLanResx("formatMsf"),
                                     LanguageResx.GetLanResx("typeMsf"),
                                     LanguageResx.GetLanResx("sizeMsf"),
                                     LanguageResx.GetLanResx("occupiedMsf")
                                 };
            int nColumnCount = 4;
            dorderixCurFileList.m_nListMode = DorderixRecycleListView.LIST_MODE.LIST_DISK;
            dorderixCurFileList.InitList(sInfoIndex);
            dorderixCurFileList.InitHead(sHeadText);
            dorderixCurFileList.SetColumnCount(nColumnCount);
            for (int i = 0; i < nColumnCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(sHeadText[i]);
            }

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

            dorderixCurFileList.EnableMenuPoup(false);
        }

        /// <summary>
        /// Turns each "%25" back into "%" in the list DataInfoManager returns, undoing the encoding
        /// the upload paths apply. Example: "a%25b" → "a%b".
        /// </summary>
        public void PathItemDrop()
        {
            List<string> strDroppathList = DataInfoManager.GetAllPathDropFile();

            if (strDroppathList != null && strDroppathList.Count > 0)
            {
                for (int i = 0; i < strDroppathList.Count; i++)
                {
                    strDroppathList[i] = strDroppathList[i].Replace("%25", "%");
                }
            }
        }

        /// <summary>
        /// Sets the checks, switches the list to large icons, records the mode, informs the list's
        /// menu, then calls ApplyResource, which also reloads in recycle mode.
        /// </summary>
        private void OnLargeIconClick(object sender, EventArgs e)
        {
            LargeIcon.Checked = true; SmallIcon.Checked = false; Detials.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("lIconMsf"), false);
            ApplyResource();
        }

        /// <summary>
        /// Same sequence for medium icons.
        /// </summary>
        private void OnMidIconClick(object sender, EventArgs e)
        {
            SmallIcon.Checked = true; LargeIcon.Checked = false; Detials.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_ICON);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_ICON;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("mIconMsf"), false);
            // ApplyResource re-applies the header texts for the new mode.
            ApplyResource();
        }

        /// <summary>
        /// Same sequence for details (list) mode.
        /// </summary>
        private void OnDetialsClick(object sender, EventArgs e)
        {
            Detials.Checked = true; LargeIcon.Checked = false; SmallIcon.Checked = false;
            dorderixCurFileList.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
            dorderixCurFileList.DisPlayModeChangeAndSetMenuState(LanguageResx.GetLanResx("detailMsf"), false);
            ApplyResource();
        }

        /// <summary>
        /// The list reports a mode change by its localized menu text. Matching text updates the
        /// checks and the stored mode; any other text is ignored.
        /// </summary>
        private void OnMenuDisplayModeStateChange(object sender, EventArgs e)
        {
            string curMenu = sender as string;
            if (LanguageResx.GetLanResx("lIconMsf") == curMenu)
            {
                LargeIcon.Checked = true;
                SmallIcon.Checked = false;
                Detials.Checked = false;
                m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            }
            else
            {
                if (LanguageResx.GetLanResx("mIconMsf") == curMenu)
                {
                    SmallIcon.Checked = true;
                    LargeIcon.Checked = false;
                    Detials.Checked = false;
                    m_nFileDisplayMode = DISPLAY_MODE.MODE_ICON;
                }
                else
                {
                    if (LanguageResx.GetLanResx("detailMsf") == curMenu)
                    {
                        Detials.Checked = true;
                        LargeIcon.Checked = false;
                        SmallIcon.Checked = false;
                        m_nFileDisplayMode = DISPLAY_MODE.MODE_LIST;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a drag only when it carries file-drop data.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Uploads dropped files and folders into the current folder. It refuses users paths,
        /// read-only disks and search mode. Each item is sent through conflict processing, and the
        /// survivors are queued for ViewUpdate1.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives")
            {
                if (IsUsersPath(DataInfoManager.GetCurrentPath()))
                {
                     DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userUplTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }
                if (IsReadOnlyDisk())
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }

                if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_SEARCH)
                {
                    return;
                }

                try
                {
                    if (DataInfoManager.GetUpCancelTransmitFile())
                    {
                        DataInfoManager.SetUpCancelTransmitFile(false);
                    }
                    // Paths that are neither an existing directory nor an existing file are
                    // skipped.
                    string[] nameArray = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                    // 把文件加入上传文件列表，做冲突检查
                    FileConflictProcess conflict = new FileConflictProcess();
                    conflict.DeteleTransCompleteList += OnDeteleTransCompleteList;   
                    conflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                    string srcpath = DataInfoManager.GetCurrentPath();

                    if (nameArray.Length != 0)
                    {
                        FileTransmit.SetUpLoadFromDatabase(false);       //不从数据库读取上传任务
                    }

                    for (int i = 0; i < nameArray.Length; i++)   //循环遍历所有进来的文件
                    {
                        string strFileName = System.IO.Path.GetFileName(nameArray[i]);
                        string strFileCloudPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileName;
                        //添加所有文件目录，区分文件和目录
                        string strPathLocation = nameArray[i];
                        if (Directory.Exists(strPathLocation))  //目录
                        {
                            // "%" in the name becomes "%25" in the cloud path. Example: "50%.txt"
                            // → "x%2f50%25.txt" under current path "x".
                            string strFileNameCloud = strFileName.Replace("%", "%25");
                            strFileCloudPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileNameCloud;
                            UploadDirectory uploadDirectory = FileFactory.Instance().CreateUploadDirectory(strPathLocation, strFileCloudPath);
                            conflict.AddUpLoadFile(uploadDirectory, srcpath);
                        }
                        else if (File.Exists(strPathLocation))     //文件 
                        {
                            var uploadFile = FileFactory.Instance().CreateUploadFile(strPathLocation, true);
                            string strFileNameCloud = strFileName.Replace("%", "%25");
                            strFileCloudPath = DataInfoManager.GetCurrentPath() + "%2f" + strFileNameCloud;
                           
                            uploadFile.SetDestPath(strFileCloudPath);
                            conflict.AddUpLoadFile(uploadFile, srcpath);

                        }
                    }
                    // Only entries in the processed map after ConflictProcess are queued.
                    conflict.ConflictProcess();
                  
                    for (int i = 0; i < conflict.GetProcessFileMap().Count(); i++)
                    {
                        var bf = conflict.GetProcessFileMap()[i];
                        m_queUploadFile.Enqueue(bf);
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ex.Message, false, RuntimeLog.LOG_MODULE_BUSINESS);
                    // If the drop data is the list's own marker string, the list handles it as an
                    // internal drag.
                    string strFlag = e.Data.GetData(DataFormats.FileDrop, false) as string;
                    if ("DorderixFileDrop" == strFlag)
                    {
                        dorderixCurFileList.DealDragDrop();
                    }
                }
            }
        }

        /// <summary>
        /// Directories go to FileTransmit and get a row appended; files go through AddUpLoadFile.
        /// Every branch returns true.
        /// </summary>
        private bool UpLoadFile(baseFile uploadFile)
        {
            bool bRet = false;
            if (uploadFile.IsDirectory())
            {
                UploadDirectory dirUploadFile = uploadFile as UploadDirectory;
                FileTransmit.UpLoadDirectory(dirUploadFile);
                AppendUpLoadDirectory(dirUploadFile);
                bRet = true;
            }
            else
            {
                UploadFile fileUploadFile = uploadFile as UploadFile;
                AddUpLoadFile(fileUploadFile);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Appends a folder row with a %-encoded name, the localized folder type and size "0", and
        /// registers a remote directory of size 0 for normal or public sources.
        /// </summary>
        private void AppendUpLoadDirectory(UploadDirectory uploadfile)
        {
            string[] szItem = new string[6];
            szItem[0] = System.IO.Path.GetFileName(uploadfile.GetSrcPath()).Replace("%", "%25");
            szItem[1] = uploadfile.ModifyTime().ToString();
            szItem[2] = LanguageResx.GetLanResx("folderMsf"); // 获取本地化文件夹
            szItem[3] = "0";
            szItem[4] = uploadfile.CreateTime().ToString();
            szItem[5] = true.ToString();
            int index = dorderixCurFileList.m_listItems.Count;
            dorderixCurFileList.AppendFile(szItem, true);
            RemoteDirectory file = FileFactory.Instance().CreateRemoteDirectory(uploadfile.GetDestPath(), uploadfile.CreateTime(), uploadfile.ModifyTime(), 0);
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)  // 上传文件界面,添加文件到当前目录文件list。  20130512  
            {
                DataInfoManager.AddFileItem(file, ACTION_FROM.FROM_FILELIST);
            }
            else
            {
                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    DataInfoManager.AddFileItem(file, ACTION_FROM.FORM_PUBLICLIST);
                }
            }
        }

        #region Magnetic Adsorption相关

        private void OnShown(object sender, EventArgs e)
        {
            string[] szTemp = DataInfoManager.GetFileTypeItems();
            if (!firstFlag)
            {
            }
        }

        private void OnMouseMove(object sender, EventArgs e)
        {

        }
        #endregion

        #region 文件的持续拖放相关

        private void OnFileContinueDrag(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// A null request returns false. Directories go to FileTransmit and files to
        /// BehaviorController; both return true.
        /// </summary>
        private bool DownLoadFile(DownloadFile downloadfile)
        {
            bool bRet = false;

            if (downloadfile == null)
            {
                return false;
            }

            if (downloadfile.IsDirectory())
            {
                FileTransmit.DownLoadDirectory(downloadfile);
                bRet = true;
            }
            else
            {
                BehaviorController.Instance().DownloadFile(downloadfile);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Forwards the conflict processor's event to the host when the hook is assigned.
        /// </summary>
        private void OnDeteleTransCompleteList(object sender, EventArgs e)
        {
            if (DeleteTranCompleteFile != null)
            {
                DeleteTranCompleteFile(sender, e);
            }
        }

        #region 文件被拖出到应用程序界面之外
        private void OnFileDragDropOut(object sender, EventArgs e)
        {
         
        }
        #endregion

        /// <summary>
        /// True when the download keyed by this source path exists and is not TRANS_DONE; empty
        /// input returns false.
        /// </summary>
        private bool FileIsDownloading(string strFileSrcPath)
        {
            bool bRet = false;
            if (String.IsNullOrEmpty(strFileSrcPath))
            {
                return bRet;
            }

            Dictionary<string, baseFile> downloadFiles = DataInfoManager.m_TransDownload.GetTransMapOfSrcPath();
            if (downloadFiles != null)
            {
                if (downloadFiles.ContainsKey(strFileSrcPath))
                {
                    DownloadFile file = downloadFiles[strFileSrcPath] as DownloadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Same test keyed by the combined source-and-destination string.
        /// </summary>
        private bool FileIsDownloadingByMap(string strSrcAndDestPath)
        {
            bool bRet = false;
            if (String.IsNullOrEmpty(strSrcAndDestPath))
            {
                return bRet;
            }

            Dictionary<string, baseFile> downloadFiles = DataInfoManager.m_TransDownload.GetTransMapOfSrcAndDest();
            if (downloadFiles != null)
            {
                if (downloadFiles.ContainsKey(strSrcAndDestPath))
                {
                    DownloadFile file = downloadFiles[strSrcAndDestPath] as DownloadFile;
                    if (file != null)
                    {
                        if (file.GetFileStatus() != FileStatus.TRANS_DONE)
                        {
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Initial layout when the list loads: six info keys, four headers (widths 300/180/180/180)
        /// and the list's menu. SetFileList replaces it on navigation.
        /// </summary>
        private void OnhikCurFileListLoad(object sender, EventArgs e)
        {
            dorderixCurFileList.ClearHeadAndInfoIndex();
            string[] sInfoIndex = { "Name", "MDate", "Type", "Size", "CTime", "IsDir" };
            string[] sHeadText = {
                                     LanguageResx.GetLanResx("nameMsf"),
                                     LanguageResx.GetLanResx("mtMsf"),
                                     LanguageResx.GetLanResx("typeMsf"),
                                     LanguageResx.GetLanResx("sizeMsf")
                                 };
            int nColumnCount = 4;
            dorderixCurFileList.m_nListMode = DorderixRecycleListView.LIST_MODE.LIST_FILE;
            dorderixCurFileList.InitList(sInfoIndex);
            dorderixCurFileList.InitHead(sHeadText);
            dorderixCurFileList.SetColumnCount(nColumnCount);
            for (int i = 0; i < nColumnCount; i++)
            {
                dorderixCurFileList.m_listHead.AddHeadCell(sHeadText[i]);
            }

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

        /// <summary>
        /// Finds the row by its Name cell and updates its Size cell.
        /// </summary>
        public void ModifyFileSize(string strFileName, long nSize)
        {
            int nItem = dorderixCurFileList.FindItemByCellValue(0, "Name", strFileName);
            dorderixCurFileList.UpdateListItem(nItem, "Size", nSize.ToString());
        }

        /// <summary>
        /// Updates the Size cell of each current file found by name; names not in the list (-1) are
        /// skipped.
        /// </summary>
        public void UpdateFileSize()
        {
            var nFileCount = DataInfoManager.GetCurrentDirFilesCount();
            for (int i = 0; i < nFileCount; i++)
            {
                var fileItem = DataInfoManager.GetFileByIndex(i);
                var index = dorderixCurFileList.FindItemByCellValue(0, "Name", fileItem.FileName());
                if (index != -1)
                {
                    dorderixCurFileList.UpdateListItem(index, "Size", fileItem.Size().ToString());
                }
            }
        }

        /// <summary>
        /// Deletes each file directly in the thumbnail cache folder; GetFiles here does not descend
        /// into subfolders.
        /// </summary>
        private void ClearThumbnailDirectory()
        {
            string[] files = Directory.GetFiles(ThumbManage.GetThumbCachePath(), "*.*");
            foreach (string item in files)
            {
                WinApi.DeleteLocalFile(item);
            }
        }

        /// <summary>
        /// Creates the cache folder if needed, then applies cached thumbnails to visible rows not
        /// yet refreshed. The cache name comes from the record for files, or from the
        /// realPath/MTime cells for directories and rows without a record.
        /// </summary>
        private void UpdatePictureThumbnail()
        {
            try
            {
                if (!Directory.Exists(ThumbManage.GetThumbCachePath()))
                {
                    Directory.CreateDirectory(ThumbManage.GetThumbCachePath());
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "创建文件夹18 ", false, RuntimeLog.LOG_MODULE_BUSINESS);
                }
                int[] items = dorderixCurFileList.GetVisableItemIdx();
                if (items.Length != 0)
                {
                    foreach (int i in items)
                    {
                        if (!dorderixCurFileList.IsItemMainImageRefresh(i))
                        {
                            string strFileName = dorderixCurFileList.GetItemValue(i, 3);
                            string strFileModifyTime = dorderixCurFileList.GetItemValue(i, 2);
                            baseFile recFile = DataInfoManager.GetRecycleFileItemByName(strFileName, strFileModifyTime);
                            string strFilePath = String.Empty;
                            if (recFile != null && !recFile.IsDirectory())
                            {
                                strFilePath = ThumbManage.GetThumbCachePath() + @"\" + recFile.FileName() + ThumbManage.ThumbLable + recFile.ModifyTime();
                            }
                            else
                            {
                                string strFileFullPath = dorderixCurFileList.GetCellValue(i, "realPath");
                                string strTime = dorderixCurFileList.GetCellValue(i, "MTime");

                                if (!String.IsNullOrEmpty(strFileFullPath) && !String.IsNullOrEmpty(strTime))
                                {
                                    strFilePath = ThumbManage.GetThumbCachePath() + @"\" + Path.GetFileName(strFileFullPath) + ThumbManage.ThumbLable + strTime;
                                }
                            }

                            // Existing cache files are applied whatever their length, including
                            // empty ones.
                            if (File.Exists(strFilePath))
                            {
                                FileInfo fi = new FileInfo(strFilePath);
                                if (fi.Exists && fi.Length > 0)
                                {
                                    SetFilePicThumbnail(Path.GetFileName(strFilePath));
                                }
                                else if (fi.Exists && fi.Length == 0)
                                {
                                    SetFilePicThumbnail(Path.GetFileName(strFilePath));
                                }
                            }
                            else
                            {
                                // A file with the "DorderixTmp" suffix that has not been accessed
                                // for more than 60 units of WinApi.GetTimeStamp is deleted.
                                FileInfo fi = new FileInfo(strFilePath + "DorderixTmp");
                                if (fi.Exists)
                                {
                                    long now = long.Parse(WinApi.GetTimeStamp());
                                    long last = long.Parse(WinApi.GetTimeStamp(fi.LastAccessTime));

                                    if (now - last > 60)
                                        WinApi.DeleteLocalFile(strFilePath + "DorderixTmp");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, ex.ToString(), false, RuntimeLog.LOG_MODULE_BUSINESS);
            }
        }

        /// <summary>
        /// Loads a thumbnail by cache name and assigns it to the matching row. The loader is called
        /// at most five times, with 10 ms pauses in between; the result of the fifth call is not
        /// used. Exceptions are swallowed.
        /// </summary>
        public void SetFilePicThumbnail(string strFileName, bool bCatchException = true)
        {
            Stream memStream = null;
            try
            {
                Image image = ThumbManage.GetThumbImage(strFileName);
                int nRetryTimes = 0;
                while (image == null)
                {

                    image = ThumbManage.GetThumbImage(strFileName);
                    nRetryTimes++;
                    if (nRetryTimes > 3)
                        return;
                    Thread.Sleep(10);
                }

                if (image != null)
                {   //会导致偶发异常
                    // Finds the last "." and then the first "Th" after it, and cuts the name
                    // there. Example: "a.b.jpgTh42" → dot at 3, "Th" at 7 → "a.b.jpg". Without
                    // "Th" the Remove throws and the catch ends the call.
                    int nIndex = strFileName.IndexOf(".", 0);
                    while (nIndex + 1 < strFileName.Length)
                    {
                        if (strFileName.IndexOf(".", nIndex + 1) == -1)
                            break;
                        nIndex = strFileName.IndexOf(".", nIndex + 1);
                    }
                    nIndex = strFileName.IndexOf("Th", nIndex + 1);
                    strFileName = strFileName.Remove(nIndex, strFileName.Length - nIndex);

                    if (dorderixCurFileList.GetItemCount() > 0)
                    {
                        if (!dorderixCurFileList.SetFileItemImage(strFileName, image))
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Entries are "source|destination"; the backup folder is destination + "%2f" + the last
        /// segment of the source. Example: "D:\pics|a%2fb" gives "a%2fb%2fpics", which also matches
        /// anything inside it. A null list lands in the catch and the result is false.
        /// </summary>
        public bool Isbackupfile(string path)
        {
            List<string> backuppath = DataInfoManager.GetBackupDirectory();
            bool bret = false;
            try
            {
                if (backuppath.Count > 0)
                {
                    for (int i = 0; i < backuppath.Count; i++)
                    {
                        string[] backuppathstr = backuppath[i].Split(new char[] { '|' });
                        if (backuppathstr.Length > 1)
                        {
                            string _backuppath = backuppathstr[1] + "%2f" + System.IO.Path.GetFileName(backuppathstr[0]);
                            if (path == _backuppath || path.Contains(_backuppath))
                            {
                                bret = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {


            }
            return bret;
        }


        /// <summary>
        /// Decides what to do from the clicked menu text. Rename is refused for backup folders and
        /// items still downloading, and otherwise opens the editor on the first selected row.
        /// </summary>
        private void OnItemPoupMenuClick(object sender, EventArgs e)
        {
            string curMenu = (string)sender;
            if (curMenu == LanguageResx.GetLanResx("openMsf"))
            {
                OpenFile();
            }
            else if (curMenu == LanguageResx.GetLanResx("recoveryMsf"))
            {
                OnBtnRecoverClick(this, new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, 0));
            }
            else if (curMenu == LanguageResx.GetLanResx("DeleteForeverMsf"))
            {
                OnBtnDeleteFile(this, new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, 0));
            }
            else if (curMenu == LanguageResx.GetLanResx("rnMsf"))
            {
                int[] indices = dorderixCurFileList.GetSelectFileIndex();
                if (indices.Length != 0)
                {
                    string selName = dorderixCurFileList.GetItemValue(indices[0], 0);
                    string strCurrPath = DataInfoManager.GetCurrentPath();
                    bool isbackupfile = Isbackupfile(strCurrPath + "%2f" + selName);
                    if (isbackupfile)
                    {
                        DorderixMessageBox msg = new DorderixMessageBox();
                        msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("backuptips1"), LanguageResx.GetLanResx("promptMsf"));
                        return;
                    }
                    if (FileIsDownloading(strCurrPath + "%2f" + selName))
                    {
                        DorderixMessageBox msg = new DorderixMessageBox();
                        msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                        return;
                    }
                    dorderixCurFileList.ModifyFileName(indices[0]);
                }
            }
            else if (curMenu == LanguageResx.GetLanResx("delMsf"))
            {
                OnBtnDeleteFile(this, new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Opens the selected row. It refuses items that are uploading, being renamed or being
        /// created. A disk row on the drives view is entered; otherwise a folder is entered or a
        /// file is opened through FileTransmit. Finally Last is enabled and Next disabled.
        /// </summary>
        public void OpenFile()
        {
            DataInfoManager.SetPathMove(DataInfoManager.PATHMOVE.Stop);
            string strCurrPath = DataInfoManager.GetCurrentPath();
            string selName = dorderixCurFileList.GetSelectFileName();
            if (String.IsNullOrEmpty(selName))
            {
                return;
            }

            if (CheckFileisUploading(DataInfoManager.GetCurrentPath() + "%2f" + selName))
            {
                DorderixMessageBox msg = new DorderixMessageBox();
                msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                return;
            }

            int[] indices = dorderixCurFileList.GetSelectFileIndex();
            Item item = dorderixCurFileList.GetItemByFileName(selName);
            if (item != null)
            {
                if (item.m_bEnable == false)
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("reninglTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                    return;
                }
                if (item.m_bCreate == true)
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("creingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                    return;
                }
            }

            string selloacation = dorderixCurFileList.GetCellValue(indices[0], "Location"); //realPathLocation record in file list  20130512
            string size = dorderixCurFileList.GetCellValue(indices[0], "Size");
            long isize = 0;
            try
            {
                // A Size cell that does not parse is logged and the size stays 0.
                isize = long.Parse(size);
            }
            catch (System.Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "文件列表获取Size 解析异常: " + ex.Message, false, RuntimeLog.LOG_MODULE_BUSINESS); 
            }
            bool isdir = (dorderixCurFileList.GetCellValue(indices[0], "Type") == LanguageResx.GetLanResx("folderMsf"));
            // A drives-view row with no Location is a disk: it is matched by index, and it is
            // entered only when its formatted name equals the selected name and its format check
            // passes.
            if ("drives" == strCurrPath && selloacation == null)
            {
                diskInfo disk = DataInfoManager.GetDiskByIndex(indices[0]);
                string strdiskname = DataInfoManager.GetDiskname(disk.strDiskPath, disk.strDiskName, disk.disk_nickname, disk.strDiskType,disk.outdevicename);
                if (strdiskname != selName)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Open disk Error!", false, RuntimeLog.LOG_MODULE_BUSINESS);
                }
                if (disk.CheckDiskFormat() && (strdiskname == selName))
                {
                    DataInfoManager.SaveToBuffer();
                    ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;

                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        action = ACTION_FROM.FROM_FILELIST;
                        DataInfoManager.SetCurrentPath(disk.strDiskPath.Replace(@"\/", @"%2f"), action);
                        RequestManager.GetFileList(disk.strDiskPath.Replace(@"\/", @"%2f"));
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        action = ACTION_FROM.FORM_PUBLICLIST;
                        DataInfoManager.SetCurrentPath(disk.strDiskPath.Replace(@"\/", @"%2f"), action);
                        RequestManager.GetFileList(disk.strDiskPath.Replace(@"\/", @"%2f"), ACTION_FROM.FORM_PUBLICLIST);
                    }

                    SetFileList();
                    if (DataInfoManager.GetCurrFileList())
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(disk.strDiskPath.Replace(@"\/", @"%2f"));
                    }
                    else
                    {
                        ClearFileList();
                        UpDateFileList();
                        UpdateFullPath(disk.strDiskPath.Replace(@"\/", @"%2f"));
                        dorderixCurFileList.SetLoadingCircle();
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("formExTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(strCurrPath) && !String.IsNullOrEmpty(selName))
                {
                    // Without a Location cell, the path is current path + "%2f" + name and the
                    // size comes from DataInfoManager.
                    if (null == selloacation)
                    {
                        selloacation = strCurrPath + "%2f" + selName;
                        isize = DataInfoManager.GetFileSize(selName);
                    }
                    else
                    {
                        if (System.IO.Path.GetFileName((selloacation.Replace("%2f", @"\"))) != selName)
                        {
                            // When the location's last segment differs from the displayed name,
                            // Replace substitutes the name for every occurrence of that segment in
                            // the location. Example: "x%2fold.txt" with name "new.txt" →
                            // "x%2fnew.txt".
                            selloacation = selloacation.Replace(System.IO.Path.GetFileName(selloacation.Replace("%2f", @"\")), selName);
                        }
                    }

                    // The non-short-circuit | evaluates both tests; either one marks the row as a
                    // folder.
                    if (DataInfoManager.IsDirectory(selName) | isdir)
                    {
                        ACTION_FROM action = ACTION_FROM.FROM_DEFAULT;
                        DataInfoManager.SaveToBuffer();
                        dorderixCurFileList.ClearAllFile();
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                        {
                            action = ACTION_FROM.FROM_FILELIST;
                            DataInfoManager.SetCurrentPath(selloacation.Replace(@"\", @"%2f"), action);
                            RequestManager.GetFileList(selloacation.Replace(@"\", @"%2f"));
                        }
                        else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            action = ACTION_FROM.FORM_PUBLICLIST;
                            DataInfoManager.SetCurrentPath(selloacation.Replace(@"\", @"%2f"), action);
                            RequestManager.GetFileList(selloacation.Replace(@"\", @"%2f"), ACTION_FROM.FORM_PUBLICLIST);
                        }

                        SetFileList();
                        if (DataInfoManager.GetCurrFileList())
                        {
                            ClearFileList();
                            UpDateFileList();
                            UpdateFullPath(selloacation.Replace(@"\", @"%2f"));
                        }
                        else
                        {
                            ClearFileList();
                            UpDateFileList();
                            UpdateFullPath(selloacation.Replace(@"\", @"%2f"));
                            dorderixCurFileList.SetLoadingCircle();
                        }
                    }
                    else
                    {
                        bool NeedDownload = false;
                        if (FileTransmit.FileIsOPen(selloacation.Replace(@"\", @"%2f")))
                        {
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("openingTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        }
                        else
                        {
                            // False is reported as "file too large". On success the row gets a
                            // spinner, and the path is stored for the timer to poll.
                            bool bret = FileTransmit.OpenAndEdit(selloacation.Replace(@"\", @"%2f"), isize);
                            if (!bret)
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("fLargeTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                            else
                            {
                                dorderixCurFileList.SetLoadingCircle(indices[0]);
                                m_strWaitingRemoteFile = selloacation;
                            }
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

        /// <summary>
        /// Pastes the clipboard into a target: the folder at row sender, or the current folder when
        /// sender is -1. Depending on a DataInfoManager version check, a dialog first lets the user
        /// pick cover, retain or skip for conflicts; cancel clears the clipboard.
        /// </summary>
        private void OnFileMoveCopy(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                return;
            }
            int nItem = (int)sender;
            int taskid = -1;
            List<string> pathloaction = DataInfoManager.GetClipboardInfo();
            List<baseFile> currentfiles = DataInfoManager.GetCurrentFilesList();
            Copystatus docover = Copystatus.Retain;
            string strDestPath = "";
            if (nItem != -1 && nItem < dorderixCurFileList.GetItemCount())
            {
                strDestPath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nItem, 0);
            }
            else if (-1 == nItem)
            {
                strDestPath = DataInfoManager.GetCurrentPath();
            }

            if (IsUsersPath(strDestPath))
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userDragTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                return;
            }
            
            Dictionary<int, string> srcidx = new Dictionary<int, string>();
            Dictionary<int, string> destidx = new Dictionary<int, string>();
            Dictionary<int, bool> isdir = new Dictionary<int, bool>();
            MessageBoxType msgtype = MessageBoxType.Copy;
            if (DataInfoManager.Getversionwith1_25())   //Show MessageBox
            {
                DorderixMessageBoxCopy Msg = new DorderixMessageBoxCopy();
                string tip = "";
                if (DataInfoManager.ClipboardCut())
                {
                    tip = LanguageResx.GetLanResx("copytipscut");
                    Msg.SetMsgType(DorderixMessageType.Cut);
                }
                else
                {
                    tip = LanguageResx.GetLanResx("copytipscopy");
                    Msg.SetMsgType(DorderixMessageType.Copy);
                }
                Msg.SetMessageBox(LanguageResx.GetLanResx("copycuttips4"), tip, LanguageResx.GetLanResx("confictsOperation"), DorderixMessageBoxButtons.CoverRetainSkipCheckBox);
                Msg.ShowDialog();

                switch (Msg.GetMessageBoxResult())
                {
                    case DorderixDialogResult.Cover:
                        docover = Copystatus.Cover;
                        break;
                    case DorderixDialogResult.Retain:
                        docover = Copystatus.Retain;
                        break;
                    case DorderixDialogResult.Skip:
                        docover = Copystatus.Skip;
                        break;
                    case DorderixDialogResult.Cancel:
                        DataInfoManager.ClearClipboardInfo();
                        return;
                    default:
                        docover = Copystatus.Skip;
                        break;
                }

            }

            for (int i = 0; i < pathloaction.Count; i++)
            {
                string strSrcPath = pathloaction[i];
                // Contains plus equal length means the two paths are identical; such items are
                // refused with a warning and skipped.
                if (strDestPath.Contains(strSrcPath) && strDestPath.Length == strSrcPath.Length)
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("interruptTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);

                    continue;
                }

                string itemValue = strSrcPath;
                // Destination = target + "%2f" + last source segment. Example: source
                // "a%2fb%2fc.txt" into "d" → "d%2fc.txt".
                string strLocationDestPath = strDestPath + "%2f" + System.IO.Path.GetFileName(strSrcPath.Replace("%2f", @"\"));
                bool bIsDir = DataInfoManager.ClipboardInfoIsDir(strSrcPath);
                // A cut whose destination equals its source is skipped silently.
                if (itemValue == strLocationDestPath && DataInfoManager.ClipboardCut())
                {
                    continue;
                }

                // Keys are clipboard indices, so skipped items leave gaps, unlike the delete and
                // restore dictionaries.
                srcidx.Add(i, itemValue);
                destidx.Add(i, strLocationDestPath);
                isdir.Add(i, bIsDir);
            }


            if (srcidx.Count > 0)
            {
                DataInfoManager.SaveToBuffer();
                if (DataInfoManager.ClipboardCut())
                {
                    taskid = FileTransmit.AddFileMoveCopyTask(srcidx, destidx, isdir, docover, true);
                    msgtype = MessageBoxType.Cut;
                }
                else
                {
                    taskid = FileTransmit.AddFileMoveCopyTask(srcidx, destidx, isdir, docover, false);
                    msgtype = MessageBoxType.Copy;
                }
            }
            else
            {
                DataInfoManager.ClearClipboardInfo();
            }

            if (taskid != -1)
            {
                ProgressForm progressform = new ProgressForm();
                progressform.SetDeleteFile(msgtype);
                progressform.SetTaskThreadID(taskid);

                progressform.finishClick += OnBtncopyfinishclick;

                progressform.Location = this.PointToScreen(new Point(this.Width / 2 - progressform.Width / 2, this.Height / 2 - progressform.Height / 2));

                progressform.Show();
            }

            // The list is cleared and re-requested as soon as the task is queued, not when it
            // finishes.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                dorderixCurFileList.ClearAllFile();
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath());
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                dorderixCurFileList.ClearAllFile();
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            }
        }

        /// <summary>
        /// Clears the rows and requests the current folder again for the active source.
        /// </summary>
        private void OnBtncopyfinishclick(object sender, EventArgs e) 
        {
            dorderixCurFileList.ClearAllFile();
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath());
            }
            else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
            }
        }

        /// <summary>
        /// Fills the clipboard for a cut from row indices. An uploading or downloading item shows a
        /// tip and ends the loop, keeping the items already added; an item with no record also ends
        /// the loop.
        /// </summary>
        private void OnFilePreCut(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                return;
            }
            int[] nIndices = (int[])sender;
            DataInfoManager.ClearClipboardInfo();
            DataInfoManager.SetClipboardCut(true);
            DataInfoManager.SaveToBuffer();
            foreach (int nItem in nIndices)
            {
                string strPath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nItem, 0);
                if (CheckFileisUploading(strPath) || CheckDirIsUploading(strPath))
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                    return;
                }
                else if (FileIsDownloading(strPath) || DataInfoManager.CheckDirIsDownloading(strPath))
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("dlingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                    return;
                }
                else
                {
                    baseFile file = DataInfoManager.GetFileItemByName(dorderixCurFileList.GetItemValue(nItem, 0));
                    baseFile copyfile = null;
                    if (file == null)
                    {
                        break;
                    }

                    if (file.IsDirectory())
                    {
                        copyfile = FileFactory.Instance().CreateRemoteDirectory(strPath, file.CreateTime(), file.ModifyTime(), file.Size());
                    }
                    else
                    {
                        copyfile = FileFactory.Instance().CreateRemoteFile(strPath, file.CreateTime(), file.ModifyTime(), file.Size());
                    }
                    DataInfoManager.ClipboardInfoInsert(copyfile);
                }
            }
        }

        /// <summary>
        /// Like OnFilePreCut but for copy. Uploading items are skipped with a tip while the loop
        /// continues, downloads are not checked, and items with no record are skipped.
        /// </summary>
        private void OnFilePreCopy(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                return;
            }
            int[] nIndices = (int[])sender;
            DataInfoManager.ClearClipboardInfo();
            DataInfoManager.SetClipboardCut(false);
            DataInfoManager.SaveToBuffer();
            foreach (int nItem in nIndices)
            {
                string strPath = DataInfoManager.GetCurrentPath() + "%2f" + dorderixCurFileList.GetItemValue(nItem, 0);
                
                if (CheckFileisUploading(strPath) || CheckDirIsUploading(strPath))
                {
                    DorderixMessageBox msg = new DorderixMessageBox();
                    msg.ShowToolTipMessageBox(LanguageResx.GetLanResx("uplingTipMsf"), LanguageResx.GetLanResx("promptMsf"));
                }
                else
                {
                    baseFile file = DataInfoManager.GetFileItemByName(dorderixCurFileList.GetItemValue(nItem, 0));
                    if (file != null)
                    {
                        baseFile copyfile = null;
                        if (file.IsDirectory())
                        {
                            copyfile = FileFactory.Instance().CreateRemoteDirectory(strPath, file.CreateTime(), file.ModifyTime(), file.Size());

                        }
                        else
                        {
                            copyfile = FileFactory.Instance().CreateRemoteFile(strPath, file.CreateTime(), file.ModifyTime(), file.Size());
                        }
                        DataInfoManager.ClipboardInfoInsert(copyfile);
                    }

                }
            }
        }

        /// <summary>
        /// Re-enables the list control.
        /// </summary>
        public void Enable()
        {
            dorderixCurFileList.Enabled = true;
        }

        /// <summary>
        /// Sets each row's image transparency to 0.3; the control's Enabled state is not changed.
        /// </summary>
        public void Disable()
        {
            for (int i = 0; i < dorderixCurFileList.GetItemCount(); i++)
            {
                dorderixCurFileList.SetImageTransparency(i, 0, 0.3f);
            }
        }

        /// <summary>
        /// Closes the list's rename edit box.
        /// </summary>
        public void DistoryReNameEditBox()
        {
            dorderixCurFileList.DistoryEditBox();
        }

        #region after test remove event

        /// <summary>
        /// Clicking the path box closes any open rename editor.
        /// </summary>
        private void OnPathBoxClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
        }

        /// <summary>
        /// Clicking the search box closes any open rename editor.
        /// </summary>
        private void OnSearchBoxClick(object sender, EventArgs e)
        {
            dorderixCurFileList.DistoryEditBox();
        }

        #endregion

        #region Refresh Event

        /// <summary>
        /// Does nothing on the drives view or in search mode. In recycle mode it runs the same
        /// clear-then-request sequence as the menu refresh.
        /// </summary>
        private void OnBtnRefreshClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                return;
            }
            if (dorderixCurFileList.m_nListMode == DorderixRecycleListView.LIST_MODE.LIST_SEARCH)
            {
                return;
            }

            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_RECYCLE)
            {
                 DataInfoManager.ClearAllFile(ACTION_FROM.FROM_RECYCLE);
                 dorderixCurFileList.ClearAllFile();
                 this.Refresh();
                 dorderixCurFileList.SetLoadingCircle();
                 RequestManager.GetRecycleFileList();
            }
        }

        #endregion

        #region DropDownMenu Event

        /// <summary>
        /// Uploads files picked in a multi-select dialog. The free-space check runs per file, and
        /// the first failure warns and returns before conflict processing, so none of the picked
        /// files are queued.
        /// </summary>
        private void OnBtnUploadFilesClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives" && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                var openFileDialog = new OpenFileDialog { Multiselect = true };
                openFileDialog.Title = LanguageResx.GetLanResx("selFileMsf");
                openFileDialog.Filter = LanguageResx.GetLanResx("allFilesMsf") + "(*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] nameArray = openFileDialog.FileNames;
                    FileConflictProcess conflict = new FileConflictProcess();
                    conflict.DeteleTransCompleteList += OnDeteleTransCompleteList;
                    conflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                    string srcpath = DataInfoManager.GetCurrentPath();
                    if (nameArray.Length != 0)
                    {
                        FileTransmit.SetUpLoadFromDatabase(false);       //不从数据库读取上传任务
                    }

                    for (int i = 0; i < nameArray.Length; i++)   //循环遍历所有进来的文件，添加过程中，任何的错误都退出这个函数    20130603
                    {
                        // "%" in the name is encoded as "%25" before it is appended to the current
                        // path.
                        string strFileFullCloudPath = DataInfoManager.GetCurrentPath() + "%2f" + System.IO.Path.GetFileName(nameArray[i]).Replace("%", "%25");

                        // 提示上传文件名
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "刷新界面" + System.IO.Path.GetFileName(nameArray[i]), false, RuntimeLog.LOG_MODULE_BUSINESS);
                        // 判断云盘容量，给出上传文件大小提示
                        if (DataInfoManager.CheckDiskFreeSpace(nameArray[i], strFileFullCloudPath) == false)
                        {
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noSpaceTipMsf"), LanguageResx.GetLanResx("noSpaceMsf"), DorderixMessageBoxButtons.OK);
                            return;
                        }
                        string strPathLocation = nameArray[i];
                        var uploadFile = FileFactory.Instance().CreateUploadFile(strPathLocation, true);
                        uploadFile.SetDestPath(strFileFullCloudPath); 
                        // The directory flag comes from whether the picked path is an existing
                        // directory.
                        uploadFile.SetDirectory(Directory.Exists(nameArray[i]));
                        conflict.AddUpLoadFile(uploadFile, srcpath);

                    }
                    conflict.ConflictProcess();
                    for (int i = 0; i < conflict.GetProcessFileMap().Count(); i++)
                    {
                        var bf = conflict.GetProcessFileMap()[i];
                        m_queUploadFile.Enqueue(bf);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads one picked folder through conflict processing into the current folder.
        /// </summary>
        private void OnBtnUploadDirectoryClick(object sender, EventArgs e)
        {
            if (DataInfoManager.GetCurrentPath() != "drives" && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                var folderBrowserDialog = new FolderBrowserDialog { Description = LanguageResx.GetLanResx("selFolderMsf") };
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    string strPath = folderBrowserDialog.SelectedPath;
                    FileConflictProcess conflict = new FileConflictProcess();
                    conflict.DeteleTransCompleteList += OnDeteleTransCompleteList;
                    conflict.SetLoadMark(FileConflictProcess.LOADMARK.Upload);
                    string srcpath = DataInfoManager.GetCurrentPath();
                    if (!String.IsNullOrEmpty(strPath))
                    {
                        FileTransmit.SetUpLoadFromDatabase(false);           //不从数据库读取上传任务
                    }
                    // The whole path is encoded, but only its last segment is used. Example:
                    // "C:\x\50%" → cloud name "50%25".
                    string s = strPath.Replace("%", "%25");
                    string strFilePath = DataInfoManager.GetCurrentPath() + "%2f" + System.IO.Path.GetFileName(s);
                    UploadDirectory uploadDirectory = FileFactory.Instance().CreateUploadDirectory(strPath, strFilePath);
                    conflict.AddUpLoadFile(uploadDirectory, srcpath);

                    conflict.ConflictProcess();
                    for (int i = 0; i < conflict.GetProcessFileMap().Count(); i++)
                    {
                        var bf = conflict.GetProcessFileMap()[i];
                        m_queUploadFile.Enqueue(bf);
                    }
                }

            }
        }
        #endregion

        #region ToolStripMenu Event

        /// <summary>
        /// Does nothing if Increase is already checked. Otherwise it applies increasing order to
        /// whichever sort item is checked, flips that item's flag and re-sorts. If no sort item is
        /// checked, nothing changes.
        /// </summary>
        private void OnMenuIncreaseClick(object sender, EventArgs e)
        {
            if (ToolStripMenuIncrease.Checked)
            {
                return;
            }
            else
            {
                if (SortByName.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.NAME_SORT, true);
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
                }
                else if (SortByModifyTime.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.MODIFY_SORT, true);
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
                }
                else if (SortBySize.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.SIZE_SORT, true);
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
                }
                else if (SortByType.Checked)
                {
                    ToolStripMenuIncrease.Checked = true;
                    ToolStripMenuDecrease.Checked = false;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.TYPE_SORT, true);
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("incMsf"), false);
                }
            }
        }

        /// <summary>
        /// Mirror of OnMenuIncreaseClick for decreasing order.
        /// </summary>
        private void OnMenuDecreaseClick(object sender, EventArgs e)
        {
            if (ToolStripMenuDecrease.Checked)
            {
                return;
            }
            else
            {
                if (SortByName.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.NAME_SORT, true);
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
                }
                else if (SortByModifyTime.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.MODIFY_SORT, true);
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
                }
                else if (SortBySize.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.SIZE_SORT, true);
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
                }
                else if (SortByType.Checked)
                {
                    ToolStripMenuIncrease.Checked = false;
                    ToolStripMenuDecrease.Checked = true;
                    dorderixCurFileList.SetSortType(DorderixRecycleListView.SORT_TYPE.TYPE_SORT, true);
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                    dorderixCurFileList.SortListAndSetMenuState(LanguageResx.GetLanResx("decMsf"), false);
                }
            }
        }

        #endregion

        #region Msg StateChange Event

        /// <summary>
        /// The list reports sort changes by localized text. Column names update the checks and
        /// flags the way the click handlers do, but without sorting again. "incMsf" and "decMsf"
        /// switch the direction of the checked column and flip its flag. Other text is ignored.
        /// </summary>
        private void OnMenuSortStateChange(object sender, EventArgs e)
        {
            string curMenu = sender as string;
            if (curMenu == LanguageResx.GetLanResx("nameMsf"))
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
            else
            {
                if (curMenu == LanguageResx.GetLanResx("sizeMsf"))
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
                else
                {
                    if (curMenu == LanguageResx.GetLanResx("typeMsf"))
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
                    else
                    {
                        if (curMenu == LanguageResx.GetLanResx("mtMsf"))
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
                        else
                        {
                            if (curMenu == LanguageResx.GetLanResx("incMsf"))
                            {
                                if (ToolStripMenuIncrease.Checked)
                                {
                                    return;
                                }
                                else
                                {
                                    if (SortByName.Checked)
                                    {
                                        ToolStripMenuIncrease.Checked = true;
                                        ToolStripMenuDecrease.Checked = false;
                                        m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                                    }
                                    else
                                    {
                                        if (SortByModifyTime.Checked)
                                        {
                                            ToolStripMenuIncrease.Checked = true;
                                            ToolStripMenuDecrease.Checked = false;
                                            m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                                        }
                                        else
                                        {
                                            if (SortBySize.Checked)
                                            {
                                                ToolStripMenuIncrease.Checked = true;
                                                ToolStripMenuDecrease.Checked = false;
                                                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                                            }
                                            else
                                            {
                                                if (SortByType.Checked)
                                                {
                                                    ToolStripMenuIncrease.Checked = true;
                                                    ToolStripMenuDecrease.Checked = false;
                                                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (curMenu == LanguageResx.GetLanResx("decMsf"))
                                {
                                    if (ToolStripMenuDecrease.Checked)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        if (SortByName.Checked)
                                        {
                                            ToolStripMenuIncrease.Checked = false;
                                            ToolStripMenuDecrease.Checked = true;
                                            m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                                        }
                                        else
                                        {
                                            if (SortByModifyTime.Checked)
                                            {
                                                ToolStripMenuIncrease.Checked = false;
                                                ToolStripMenuDecrease.Checked = true;
                                                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                                            }
                                            else
                                            {
                                                if (SortBySize.Checked)
                                                {
                                                    ToolStripMenuIncrease.Checked = false;
                                                    ToolStripMenuDecrease.Checked = true;
                                                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                                                }
                                                else
                                                {
                                                    if (SortByType.Checked)
                                                    {
                                                        ToolStripMenuIncrease.Checked = false;
                                                        ToolStripMenuDecrease.Checked = true;
                                                        m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Needs a non-empty current file list and a logged-in account, then asks for confirmation.
        /// It sends the clear request, shows the spinner, drops the cached recycle data, and
        /// requests the list again in that order.
        /// </summary>
        private void BtnClearRecycleFileClick(object sender, MouseEventArgs e)
        {
            List<baseFile> currentlist = DataInfoManager.GetCurrentFilesList();
            if (currentlist.Count > 0 && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                DorderixDialogResult res = DorderixMessageBox.ShowWarningdeleteMessageBox(LanguageResx.GetLanResx("ClearRecycleTipsMsf"), LanguageResx.GetLanResx("ClearRecycleNoRecoverAf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (res == DorderixDialogResult.OK)
                {
                    RequestManager.RecyFileClear();
                    dorderixCurFileList.SetLoadingCircle();
                    DataInfoManager.ClearAllFile(ACTION_FROM.FROM_RECYCLE);
                    RequestManager.GetRecycleFileList();
                }
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
