/*
 * Runs the file-browser panel of a form that lists remote folders, files or disks and lets the
 * user create folders or new files in the current path. The constructor sets up tooltips and, only
 * for a DPI between 96 and 192, lays out the share and delete buttons according to a version
 * check. ApplyResource re-reads every localized string, relabels the list headers for the current
 * list mode, reloads the current path or public list, and moves the toolbar buttons for the active
 * language. Creating a folder or file first adds a placeholder row with a loading circle to
 * dorderixCurFileList. It then registers a matching remote item with DataInfoManager for whichever
 * data source is active, and for files it also starts an upload task. ShowDiskView fills the same
 * list with disk rows, filtered by data source.
 */
using System.Collections.Concurrent;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;


namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        public EventDeleteFile DeleteFile;
        public EventDeleteFile DeleteTranCompleteFile;
        public EventStatusInfo SetStatusInfo;
        public EventStatusInfo SetStatusImage;
        public EventDeleteFile DeleteDownloadingFile;
        /// <summary>
        /// Created unowned. It is declared beside the search-result queue, which is a
        /// ConcurrentQueue and so is already thread-safe for single enqueue and dequeue calls.
        /// </summary>
        Mutex m_MutexSearchQue = new Mutex();
        private ConcurrentQueue<baseFile> m_queSearchResault = new ConcurrentQueue<baseFile>();
        int m_nSearchDisplayCount = 0;
        /// <summary>
        /// File names tracked for progress display. ClearFileList empties this list together with
        /// the rows.
        /// </summary>
        private System.Collections.Generic.List<string> m_listProgressFileName = new System.Collections.Generic.List<string>();
        public PictureForm1 m_picForm;
        /// <summary>
        /// Static, so one reference is shared by every instance of this form.
        /// </summary>
        public static TransForm m_videoForm;

        private System.Windows.Forms.Panel panel1;
        private DorderixTextButton SearchBox;
        private DorderixButton BtnNextPath;
        private DorderixButton BtnLastPath;
        private DorderixButton BtnHome;
        private System.Windows.Forms.Panel panel2;
        private DorderixButton BtnShareFile;
        private DorderixButton BtnDeleteFile;
        private DorderixButton BtnDownloadFile;
        private DorderixMenuButton BtnView;
        private DorderixMenuButton BtnSort;
        private DorderixMenuButton BtnCreateFile;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnCreateFile;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnSort;
        private System.Windows.Forms.ToolStripMenuItem SortByName;
        private System.Windows.Forms.ToolStripMenuItem SortBySize;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnView;
        private System.Windows.Forms.ToolStripMenuItem LargeIcon;
        private System.Windows.Forms.ToolStripMenuItem SmallIcon;
        private System.Windows.Forms.ToolStripMenuItem Detials;
        private System.Windows.Forms.Timer timerSpace;
        private DorderixFilePathCtrl dorderixFilePathCtrl;
        private DorderixListView dorderixCurFileList;
        private System.Windows.Forms.ToolStripMenuItem SortByModifyTime;
        private System.Windows.Forms.ToolStripMenuItem SortByType;
        private DorderixMenuButton BtnUploadFiles;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnUpload;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuIncrease;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuDecrease;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starting display mode. ShowDiskView applies it to the list after the disk rows are
        /// added.
        /// </summary>
        private DISPLAY_MODE m_nFileDisplayMode = DISPLAY_MODE.MODE_LARGEICON;

        public MySpaceForm()
        {
            // Must run first: the layout code below reads BtnShareFile.Location and sets BtnSort's
            // tooltip, and those controls only exist after InitializeComponent.
            InitializeComponent();
            
            //设置鼠标对控件的提醒
            //-------------------------
            this.toolTipMode.AutoPopDelay = 5000;
            this.toolTipMode.InitialDelay = 1000;
            this.toolTipMode.ReshowDelay = 500;
            this.toolTipMode.ShowAlways = true;// 
            // BtnView gets no tip text here. ApplyResource chooses it later from the list's
            // display mode.
            this.toolTipMode.RemoveAll();

            this.toolTipSort.AutoPopDelay = 5000;
            this.toolTipSort.InitialDelay = 1000;
            this.toolTipSort.ReshowDelay = 500;
            this.toolTipSort.ShowAlways = true;
            this.toolTipSort.RemoveAll();
            this.toolTipSort.SetToolTip(this.BtnSort, LanguageResx.GetLanResx("SortMsge"));

            // Accepts 100% to 200% scaling, bounds included. For example, 144 DPI enters this
            // branch, while 240 DPI shows the warning and leaves the buttons at their designer
            // positions.
            if (DpiX >= 96 && DpiY >= 96 && DpiX <= 192 && DpiY <= 192)
            {
                // When sharing is available, the delete button sits 73 px right of the share
                // button. Otherwise the share button is hidden and the delete button takes its
                // place, so no gap is left.
                if (DataInfoManager.Getversionwith1_33())
                {
                    this.BtnDeleteFile.Location = new System.Drawing.Point(this.BtnShareFile.Location.X+73, this.BtnShareFile.Location.Y);
                    this.BtnShareFile.Visible = true;
                }
                else
                {
                    this.BtnShareFile.Visible = false;
                    this.BtnDeleteFile.Location = this.BtnShareFile.Location;
                }
            }
            else
            {
                // Raised from the constructor, so the warning appears before the form is shown.
                DorderixMessageBox.ShowWarningMessageBox("当前DPI设置可能会导致界面UI不正常", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Re-applies all language-dependent text and layout; it is meant to run after the language
        /// changes. The order is strings, view tooltip, list menu refresh, reload of the current
        /// path, header relabeling, create-menu relabel, public reload, button positions, and
        /// finally a full repaint.
        /// </summary>
        public void ApplyResource()
        {
            // Cached in fields, so text built from total and item uses the current language.
            total = LanguageResx.GetLanResx("totalMsf");
            item = LanguageResx.GetLanResx("itemMsf");
            this.BtnCreateFile.ForText = LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf");
            this.BtnDeleteFile.ForText = LanguageResx.GetLanResx("BtnDeleteFileMsf");
            this.BtnDownloadFile.ForText = LanguageResx.GetLanResx("BtnDownloadFileMsf");
            this.BtnShareFile.ForText = LanguageResx.GetLanResx("ShareMsg");
            this.BtnUploadFiles.ForText = LanguageResx.GetLanResx("BtnUploadFilesMsf");
            this.Detials.Text = LanguageResx.GetLanResx("ListView");
            this.LargeIcon.Text = LanguageResx.GetLanResx("Thumbnail");
            this.SearchBox.EmptyTextTip = LanguageResx.GetLanResx("SearchBoxMsf");
            this.SmallIcon.Text = LanguageResx.GetLanResx("SmallIconMsf");
            this.SortByModifyTime.Text = LanguageResx.GetLanResx("mtMsf");
            this.SortByName.Text = LanguageResx.GetLanResx("SortByNameMsf");
            this.SortBySize.Text = LanguageResx.GetLanResx("SortBySizeMsf");
            this.SortByType.Text = LanguageResx.GetLanResx("SortByTypeMsf");
            this.ToolStripMenuDecrease.Text = LanguageResx.GetLanResx("ToolStripMenuDecreaseMsf");
            this.ToolStripMenuIncrease.Text = LanguageResx.GetLanResx("ToolStripMenuIncreaseMsf");
            this.toolStripMenuItem1.Text = LanguageResx.GetLanResx("toolStripMenuItem1Msf");
            this.toolStripMenuItem2.Text = LanguageResx.GetLanResx("toolStripMenuItem2Msf");
            this.toolTipSort.SetToolTip(this.BtnSort, LanguageResx.GetLanResx("SortMsge"));
            // The tooltip names the other mode: large-icon mode gets the ListModeMsg text and list
            // mode gets LargeIconMsg. Any other mode, such as small icon, keeps the previous
            // tooltip.
            if (this.dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LARGEICON)
            {
                this.toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("ListModeMsg"));
            }
            else if (this.dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
            {
                this.toolTipMode.SetToolTip(this.BtnView, LanguageResx.GetLanResx("LargeIconMsg"));
            }
            
            dorderixCurFileList.RefreshMenuItem();
            dorderixCurFileList.NeedRefresh();

            // Only the normal data source with a non-empty path is reloaded here. The bare value
            // "drives" is passed with a leading backslash, and any other path is passed unchanged.
            // OnPathItemClick refetches that folder in the new language.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
            {
                if (!string.IsNullOrEmpty(DataInfoManager.GetCurrentPath()))
                {
                    if (DataInfoManager.GetCurrentPath() == "drives")
                    {
                        OnPathItemClick("\\drives", new System.EventArgs());
                    }
                    else
                    {
                        string aa = DataInfoManager.GetCurrentPath();
                        OnPathItemClick(aa, new System.EventArgs());//调用此函数会刷新"我的空间"目录文件
                    }
                }
            }

            // Headers are relabeled only in list mode and only when header cells exist. Each list
            // mode has its own column set: file mode has 4 columns, disk mode names 5, and search
            // mode has 5 including the file path.
            if (dorderixCurFileList.m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                if ((dorderixCurFileList.m_listHead.m_listHeadCells != null) && (dorderixCurFileList.m_listHead.m_listHeadCells.Count > 0))
                {
                    if (dorderixCurFileList.m_nListMode ==  DorderixListView.LIST_MODE.LIST_FILE)
                    {
                        // Columns are name, modify time, type and size. The loop needs at least
                        // four header cells or indexing throws.
                        string[] strhead = new string[4] { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("mtMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf") };
                        for (int i = 0, j = 4; i < j; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = strhead[i];
                        }
                        // File rows are redrawn after relabeling so that localized cell text such
                        // as types is refreshed too.
                        this.UpDateFileList(true);
                    }

                    if (dorderixCurFileList.m_nListMode ==  DorderixListView.LIST_MODE.LIST_DISK)
                    {
                        // The first disk column is labeled as a space instead of a hard disk when
                        // DataInfoManager reports a space path.
                        string neme = LanguageResx.GetLanResx("hddMsf");
                        if (DataInfoManager.isSpacePath)
                        {
                            neme = LanguageResx.GetLanResx("spaceAsf");
                        }
                        string[] strhead = new string[5] { neme, LanguageResx.GetLanResx("formatMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf"), LanguageResx.GetLanResx("occupiedMsf") };
                        for (int i = 0, j = 4; i < j; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = strhead[i];
                        }
                    }
                    if (dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
                    {
                        // Only this header set contains the fPathMsf column. ISResearchForm relies
                        // on that column to detect the search view.
                        string[] strhead = new string[5] { LanguageResx.GetLanResx("nameMsf"), LanguageResx.GetLanResx("fPathMsf"), LanguageResx.GetLanResx("mtMsf"), LanguageResx.GetLanResx("typeMsf"), LanguageResx.GetLanResx("sizeMsf") };
                        for (int i = 0, j = 5; i < j; i++)
                        {
                            dorderixCurFileList.m_listHead.m_listHeadCells[i].m_strText = strhead[i];
                        }
                    }
                }
            }

            // Index 0 is the folder entry, because AddSubToolStripItem always adds it before any
            // file-type entry.
            if (this.MenuStripBtnCreateFile != null && this.MenuStripBtnCreateFile.Items.Count > 0)
            {
                this.MenuStripBtnCreateFile.Items[0].Text = LanguageResx.GetLanResx("folderMsf");
            }
            // The public data source is reloaded through the refresh handler rather than a path
            // click.
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                OnBtnRefreshClick(this, new System.EventArgs());
            }
            // Button widths depend on the language, so the offsets differ. In English, download
            // sits at x=175, share at 175+89=264 and delete at 264+70=334. Otherwise they sit at
            // 188, 265 and 339. When share is hidden, delete takes share's slot.
            if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
            {               
                this.BtnDownloadFile.Location = new System.Drawing.Point(175, 2);
                if (BtnShareFile.Visible)
                {
                    this.BtnShareFile.Location = new System.Drawing.Point(BtnDownloadFile.Location.X + 89, 2);
                    this.BtnDeleteFile.Location = new System.Drawing.Point(BtnShareFile.Location.X + 70, 2);
                }
                else
                {
                    this.BtnDeleteFile.Location = this.BtnShareFile.Location;
                }

            }
            else
            {
                this.BtnDownloadFile.Location = new System.Drawing.Point(188, 2);
                if (BtnShareFile.Visible)
                {
                    this.BtnShareFile.Location = new System.Drawing.Point(BtnDownloadFile.Location.X + 77, 2);
                    this.BtnDeleteFile.Location = new System.Drawing.Point(BtnShareFile.Location.X + 74, 2);
                }
                else
                {
                    this.BtnDeleteFile.Location = this.BtnShareFile.Location;
                }
            }
            // Forces an immediate repaint, so OnPaint redraws the bands with the new layout.
            this.Refresh();
        }

        /// <summary>
        /// Paints three flat bands in order: a 1 px grey line at y=35, a light band across the path
        /// area, and a grey line under the toolbar. Scaling uses integer division by 96. At 144 DPI
        /// the band is BtnHome.Height+9 tall and the lower line sits at y=99 with height 1.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(232, 232, 232)))
            {
                Rectangle rect2 = new Rectangle(0, 35, this.ClientRectangle.Width, 1);
                e.Graphics.FillRectangle(brush, rect2);
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(248, 248, 248)))
            {
                //画路径布局的90度圆角矩形
                Rectangle rect2 = new Rectangle(0, 0, this.ClientRectangle.Width, this.BtnHome.Height + 6 * DpiX / 96);
                e.Graphics.FillRectangle(brush, rect2);
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(232, 232, 232)))
            {
                //画上边框
                Rectangle rect2 = new Rectangle(0, 66 * DpiX / 96, this.ClientRectangle.Width, DpiX / 96);
                e.Graphics.FillRectangle(brush, rect2);
            }
        }

        private void OnBtnCreateFileClick(object sender, EventArgs e)
        {
            // Any open rename edit box is closed first. When the account is not logged in, the
            // click does nothing more.
            dorderixCurFileList.DistoryEditBox();
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                OnCreateDir(sender, e);
            }
        }

        /// <summary>
        /// Builds the create menu. The folder entry comes first, then one entry for each file-type
        /// name that has both a non-empty extension and an icon. For example, input {"", A, B},
        /// where A has an icon and an extension but B has no icon, yields a menu of folder followed
        /// by A.
        /// </summary>
        private void AddSubToolStripItem(string[] subItemCollection)
        {
            int id = 0;
            firstFlag = true;
            ToolStripItem item;
            // 32-bit depth keeps the icons' alpha channel when they are stored in the list.
            System.Windows.Forms.ImageList m_MenuStripImageList = new System.Windows.Forms.ImageList();
            m_MenuStripImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // First pass collects icons only for non-empty type names, keyed by type name; a type
            // whose icon lookup returns null adds no image.
            foreach (string strfiletype in subItemCollection)
            {
                if (String.IsNullOrEmpty(strfiletype))
                {
                    continue;
                }
                Image aa = DataInfoManager.GetFileImageByFileType(strfiletype);
                if (aa != null)
                {
                    m_MenuStripImageList.Images.Add(strfiletype, aa);
                }
            }
            // The folder entry's Tag is the localized folder name, not an extension.
            // OnCreateFileItemClick recognizes this entry by comparing its Text with the folder
            // string.
            item = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
            item.Image = global::SoldeMex.Properties.Resources.folder16;
            item.Click += new System.EventHandler(OnCreateFileItemClick);
            item.Tag = LanguageResx.GetLanResx("folderMsf");
            this.MenuStripBtnCreateFile.Items.Add(item);

            // id counts every entry of the input array, including skipped ones; an entry is added
            // only when an image was collected for its type name.
            foreach (string strfiletype in subItemCollection)
            {
                if (String.IsNullOrEmpty(strfiletype))
                {
                    id++;
                    continue;
                }
                // The item is built before the extension check. It is only added to the menu when
                // both the extension and an icon exist.
                item = new ToolStripMenuItem(strfiletype);
                string ext = DataInfoManager.GetFileExtByFileType(strfiletype);
                if (String.IsNullOrEmpty(ext))
                {
                    id++;
                    continue;
                }
                if (m_MenuStripImageList.Images.ContainsKey(strfiletype))
                {
                    item.Image = m_MenuStripImageList.Images[strfiletype];
                    item.Click += new System.EventHandler(OnCreateFileItemClick);
                    // The extension rides in Tag, so the click handler does not need to look it up
                    // again. The handler falls back to a lookup only when Tag is null.
                    item.Tag = ext;
                    this.MenuStripBtnCreateFile.Items.Add(item);
                }

                id++;
            }
        }
        String m_nRenameItemName = null;
        bool m_bSearchView = false;

        /*
         * 创建文件夹
         */
        private void OnCreateDir(object sender, EventArgs e)
        {

            // At the "drives" root, nothing is created and no message is shown. Below the root,
            // guards run in order: search mode returns silently, a users path or a read-only disk
            // gives a warning, and a visible create loading circle means a creation is still
            // pending, so only one can run at a time.
            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                //获得共享下根目录，不能创建
            }
            else
            {
                if (dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
                {//如果是搜索状态，不能创建
                    return;
                }

                if (IsUsersPath(DataInfoManager.GetCurrentPath()))
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }

                if (IsReadOnlyDisk())
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }

                if (dorderixCurFileList.IsCreateLoadCircleVisible())
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("taskTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;

                }

                // Row layout: name, creation timestamp, type, size, modify timestamp, and the
                // "True" directory flag. The file branch of OnCreateFileItemClick uses the same
                // six slots with "False".
                CreateNewFolder();
                string[] newItem = new string[6];

                newItem[0] = LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf"); //新文件夹             
                newItem[1] = WinApi.GetTimeStamp();
                newItem[2] = LanguageResx.GetLanResx("folderMsf");  //文件夹
                newItem[3] = "0";
                newItem[4] = WinApi.GetTimeStamp();
                newItem[5] = "True";                 
                // The placeholder is appended at the end, index GetItemCount(). Its loading circle
                // is keyed by the row name, and the scroll is adjusted for list or icon mode so
                // the new row is visible.
                dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), newItem, true);
                dorderixCurFileList.UpdateListDisplay();
                dorderixCurFileList.SetCreateFileLoadingCircle(newItem[0], true);
                if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
                {
                    dorderixCurFileList.updateCreateScroll(true);
                }
                else
                {
                    dorderixCurFileList.updateCreateScroll(false);
                }
                // long.Parse throws if the timestamp text is not numeric. The remote directory is
                // registered only for the normal or public source; for any other source the
                // placeholder row stays without a backing item.
                RemoteDirectory aa = FileFactory.Instance().CreateRemoteDirectory(newItem[0], long.Parse(newItem[1]), long.Parse(newItem[4]), 0);

                if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                {
                    DataInfoManager.AddFileItem(aa, ACTION_FROM.FROM_FILELIST);
                }
                else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                {
                    DataInfoManager.AddFileItem(aa, ACTION_FROM.FORM_PUBLICLIST);
                }

                // Marks every item image invalid so the list regenerates icons, including the one
                // for the new row.
                dorderixCurFileList.SetAllItemImageInvaild();
            }
        }

        private void OnCreateFileItemClick(object sender, EventArgs e)
        {
            // The cast assumes the handler is only attached to menu items.
            ToolStripItem item = (ToolStripItem)sender;

            if (DataInfoManager.GetCurrentPath() == "drives")
            {
                //获得共享下根目录，不能创建
            }
            else
            {
                if (dorderixCurFileList.m_nListMode == DorderixListView.LIST_MODE.LIST_SEARCH)
                {//如果是搜索状态，不能创建
                    return;
                }
                // An item whose text equals the localized refresh string reloads instead of
                // creating. It clears both the cached items and the visible rows before requesting
                // the list again, and it skips the users-path and read-only checks.
                if (LanguageResx.GetLanResx("rfMsf") == item.Text)
                {
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        DataInfoManager.ClearAllFile(ACTION_FROM.FROM_FILELIST, DataInfoManager.GetCurrentPath());
                        dorderixCurFileList.ClearAllFile();
                        RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);                        
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        DataInfoManager.ClearAllFile(ACTION_FROM.FORM_PUBLICLIST, DataInfoManager.GetCurrentPath());
                        dorderixCurFileList.ClearAllFile();
                        RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                    }
                    
                    // Records that the reload was started from the menu.
                    m_bMenuRefreshFileList = true;
                }
                else
                {
                    if (IsUsersPath(DataInfoManager.GetCurrentPath()))
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("userTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        return;
                    }

                    if (IsReadOnlyDisk())
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        return;
                    }

                    if (dorderixCurFileList.IsCreateLoadCircleVisible())
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("taskTipMsf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        return;
                    }
                    string filetype = item.Text;
                    string ext = (string)item.Tag;
                    string srcPath = "";
                    string DestName = "";
                    string DestNameInList = "";

                    if(ext == null)
                    {
                        // Covers items whose Tag was never set with an extension.
                        ext =DataInfoManager.GetFileExtByFileType(filetype);
                    }

                    // The folder entry repeats the OnCreateDir steps after the guards above.
                    if (LanguageResx.GetLanResx("folderMsf") == filetype)
                    {
                        CreateNewFolder();
                        string[] newItem = new string[6];
                        newItem[0] = LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf"); //新文件夹             
                        newItem[1] = WinApi.GetTimeStamp();
                        newItem[2] = LanguageResx.GetLanResx("folderMsf");  //文件夹 
                        newItem[3] = "0";
                        newItem[4] = WinApi.GetTimeStamp();
                        newItem[5] = "True";
                        dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), newItem, true);
                        dorderixCurFileList.UpdateListDisplay();
                        dorderixCurFileList.SetCreateFileLoadingCircle(newItem[0], true);
                        if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
                        {
                            dorderixCurFileList.updateCreateScroll(true);
                        }
                        else
                        {
                            dorderixCurFileList.updateCreateScroll(false);
                        }
                        RemoteDirectory aa = FileFactory.Instance().CreateRemoteDirectory(newItem[0], long.Parse(newItem[1]), long.Parse(newItem[4]), 0);

                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                        {
                            DataInfoManager.AddFileItem(aa, ACTION_FROM.FROM_FILELIST);
                        }
                        else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            DataInfoManager.AddFileItem(aa, ACTION_FROM.FORM_PUBLICLIST);
                        }
                    }
                    else
                    {

                        // DestName is "new" plus the type name plus the extension, concatenated
                        // with no separator. A null template path means no shell-new template
                        // exists, so an empty file of that name in the TEMP folder is used
                        // instead. An existing file of that name is reused as it is, so its size
                        // may not be zero.
                        srcPath = DataInfoManager.GetFileTypeShellNewFilePath(ext);
                        DestName = LanguageResx.GetLanResx("newMsf") + filetype + ext;
                        if (null == srcPath)
                        {
                            srcPath = System.Environment.GetEnvironmentVariable("TEMP") ;
                            srcPath = srcPath + "\\" + DestName;
                            if (!File.Exists(srcPath))
                            {
                                // File.Create returns an open stream. Closing it releases the
                                // handle, so FileInfo and the later upload can read the file.
                                File.Create(srcPath).Close();
                            }
                            FileInfo file = new FileInfo(srcPath);

                            // The epoch start is converted to local time so that subtracting the
                            // local CreationTime and LastWriteTime gives Unix seconds. For
                            // example, a file written one day after the epoch start yields 86400.
                            DateTime epochStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                            long creattime = (long)(file.CreationTime - epochStart).TotalSeconds;
                            long modifytime = (long)(file.LastWriteTime - epochStart).TotalSeconds;

                            string[] newItem = new string[6];
                            newItem[0] = DestName;
                            newItem[1] = creattime.ToString();
                            newItem[2] = DataInfoManager.GetFileType(DestName);
                            newItem[3] = file.Length.ToString();
                            newItem[4] = modifytime.ToString();
                            newItem[5] = "False";
                            dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), newItem, true);
                            dorderixCurFileList.UpdateListDisplay();
                            DestNameInList = newItem[0];
                            dorderixCurFileList.SetCreateFileLoadingCircle(newItem[0], true);
                            if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
                            {
                                dorderixCurFileList.updateCreateScroll(true);
                            }
                            else
                            {
                                dorderixCurFileList.updateCreateScroll(false);
                            }

                        }
                        else
                        {
                            // When a template exists, the placeholder uses the current timestamp
                            // for both times and a size of "0", because the file is not inspected.
                            string[] newItem = new string[6];
                            newItem[0] = DestName;
                            newItem[1] = WinApi.GetTimeStamp();
                            newItem[2] = DataInfoManager.GetFileType(DestName);
                            newItem[3] = "0";
                            newItem[4] = WinApi.GetTimeStamp();
                            newItem[5] = "False";
                            dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), newItem, true);
                            dorderixCurFileList.UpdateListDisplay();
                            DestNameInList = newItem[0];
                            dorderixCurFileList.SetCreateFileLoadingCircle(newItem[0], true);
                            if (dorderixCurFileList.GetDisplayMode() == DISPLAY_MODE.MODE_LIST)
                            {
                                dorderixCurFileList.updateCreateScroll(true);
                            }
                            else
                            {
                                dorderixCurFileList.updateCreateScroll(false);
                            }
                        }
                        // Whichever source was chosen, template or temp file, is uploaded. The
                        // destination joins the current path and the row name with an encoded
                        // slash, so the path "/a" and the name N become "/a%2fN". The task id is
                        // kept in m_taskIDCreateFile, which starts at -1.
                        UploadFile upload = FileFactory.Instance().CreateUploadFile(srcPath, false);
                        upload.SetDestPath(DataInfoManager.GetCurrentPath() + "%2f" + DestNameInList);
                        FileTransmit.StartUpLoadTask(BehaviorController.Instance().UploadFile(upload, false));
                        m_taskIDCreateFile = upload.GetTaskID();
                        // The RemoteFile from the upload is registered under the action of the
                        // active data source, so the cache matches the placeholder row.
                        RemoteFile aa = BehaviorController.UploadToRemote(upload);
                        
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                        {
                            DataInfoManager.AddFileItem(aa, ACTION_FROM.FROM_FILELIST);
                        }
                        else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            DataInfoManager.AddFileItem(aa, ACTION_FROM.FORM_PUBLICLIST);
                        }
                    }
                    
                    dorderixCurFileList.SetAllItemImageInvaild();
                }
            }
        }
        /// <summary>
        /// Fills the list with one row per disk: display name, format, type, space and used. The
        /// normal source hides "share" disks and the public source shows only them. A disk that
        /// throws is logged and skipped, and the loop continues with the rest. The input is copied
        /// first, so the loop walks its own list.
        /// </summary>
        public void ShowDiskView(List<diskInfo> listDiskInfo)
        {
            string[] strDiskInfo;
            strDiskInfo = new string[5];
            List<diskInfo> listdiff = new List<diskInfo>(listDiskInfo);

            SetDiskList();
            foreach (diskInfo diskinfo in listdiff)
            {
                try
                {
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        if (diskinfo.strDiskType == "share")
                            continue;//我的空间目录中不显示共享存储
                    }
                    else
                    {
                        if (diskinfo.strDiskType != "share")
                            continue;//数据共享目录中只显示共享存储
                    }
                    strDiskInfo[0] = DataInfoManager.GetDiskname(diskinfo.strDiskPath, diskinfo.strDiskName, diskinfo.disk_nickname, diskinfo.strDiskType,diskinfo.outdevicename);
                    strDiskInfo[1] = diskinfo.strDiskFormat;
                    strDiskInfo[2] = diskinfo.strDiskType;
                    strDiskInfo[3] = diskinfo.nSpace.ToString();
                    strDiskInfo[4] = diskinfo.nUsed.ToString();
                    dorderixCurFileList.AddFile(dorderixCurFileList.GetItemCount(), strDiskInfo,false);
                }
                catch(Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");

                }
            }
            // Redisplay, column alignment and display mode are applied once after all rows are
            // added.
            dorderixCurFileList.UpdateListDisplay();
            dorderixCurFileList.SetColoumTextAlignment(-1);
            dorderixCurFileList.SetDisplayMode(m_nFileDisplayMode);
        }
        private int m_taskIDCreateFile = -1;
        /// <summary>
        /// Field initializers run before the constructor body, so both tooltips already exist when
        /// the constructor configures them.
        /// </summary>
        System.Windows.Forms.ToolTip toolTipMode = new System.Windows.Forms.ToolTip();
        System.Windows.Forms.ToolTip toolTipSort = new System.Windows.Forms.ToolTip();
        private string total = "";
        private string item = "";
        /// <summary>
        /// Resets the rows, the list's in-selection flag and the tracked progress names together.
        /// </summary>
        public void ClearFileList()
        {
            this.dorderixCurFileList.ClearAllFile();
            this.dorderixCurFileList.setmyspaceInselect(false);
            m_listProgressFileName.Clear();
        }

        /// <summary>
        /// True when the header has the file-path column. Of the header sets ApplyResource assigns,
        /// only the search set contains it.
        /// </summary>
        public bool ISResearchForm()
        {
            return this.dorderixCurFileList.HeadListContain(LanguageResx.GetLanResx("fPathMsf"));
        }

        /// <summary>
        /// Thin forwarder to the list control; the same holds for the loading-circle methods below.
        /// </summary>
        public void SetSelectFileByName(string filename, bool bSel = true)
        {
            this.dorderixCurFileList.SetSelectFileByName(filename, bSel);
        }
        public void SetLoadingCircle(bool bShow = true)
        {
            dorderixCurFileList.SetLoadingCircle(bShow);
        }

        public void SetRenameLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetRenameLoadingCircle(strFileName, bShow);
        }

        public void SetCreateFileLoadingCircle(string strFileName, bool bShow)
        {
            dorderixCurFileList.SetCreateFileLoadingCircle(strFileName, bShow);
        }

        /// <summary>
        /// Sort direction flags, one per sort key. Each starts as increasing.
        /// </summary>
        private bool m_bSortByNameAndIncrease = true;
        private bool m_bSortByyMTimeAndIncrease = true;
        private bool m_bSortByTypeAndIncrease = true;
        private bool m_bSortBySizeAndIncrease = true;

        private string m_strWaitingRemoteFile;
        public int Deltaskid;

        private bool firstFlag = false;
        private int m_nTimeTick = 0;

        /// <summary>
        /// Concurrent queues holding rows and files to be handed to the list.
        /// </summary>
        ConcurrentQueue<string[]> m_queUploadFileToList = new ConcurrentQueue<string[]>();
        private ConcurrentQueue<baseFile> m_queUploadFile = new ConcurrentQueue<baseFile>();
        private ConcurrentQueue<DownloadFile> m_queDownloadFile = new ConcurrentQueue<DownloadFile>();
        private bool m_bMenuRefreshFileList=false;
    }
}
