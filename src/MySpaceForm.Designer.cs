namespace SoldeMex
{
    partial class MySpaceForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnLastPath = new DorderixButton();
            this.BtnNextPath = new DorderixButton();
            this.BtnHome = new DorderixButton();
            this.dorderixFilePathCtrl = new DorderixFilePathCtrl();
            this.SearchBox = new DorderixTextButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BtnUploadFiles = new DorderixMenuButton();
            this.BtnDownloadFile = new DorderixButton();
            this.BtnCreateFile = new DorderixMenuButton();
            this.BtnShareFile = new DorderixButton();
            this.BtnDeleteFile = new DorderixButton();
            this.BtnSort = new DorderixMenuButton();
            this.BtnView = new DorderixMenuButton();
            this.dorderixCurFileList = new DorderixListView();
            this.MenuStripBtnCreateFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuStripBtnSort = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SortByName = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByModifyTime = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByType = new System.Windows.Forms.ToolStripMenuItem();
            this.SortBySize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuIncrease = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuDecrease = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripBtnView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LargeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.SmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.Detials = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripBtnUpload = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.timerSpace = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.MenuStripBtnSort.SuspendLayout();
            this.MenuStripBtnView.SuspendLayout();
            this.MenuStripBtnUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: back, forward, home, path bar and search box
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.BtnLastPath);
            this.panel1.Controls.Add(this.BtnNextPath);
            this.panel1.Controls.Add(this.BtnHome);
            this.panel1.Controls.Add(this.dorderixFilePathCtrl);
            this.panel1.Controls.Add(this.SearchBox);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(801, 33);
            this.panel1.TabIndex = 0;
            // 
            // BtnLastPath
            // 
            this.BtnLastPath.BackColor = System.Drawing.Color.White;
            this.BtnLastPath.ForText = "<";
            this.BtnLastPath.ForTextPosition = new System.Drawing.Point(9, 8);
            this.BtnLastPath.Location = new System.Drawing.Point(5, 3);
            this.BtnLastPath.Name = "BtnLastPath";
            this.BtnLastPath.Size = new System.Drawing.Size(28, 28);
            this.BtnLastPath.TabIndex = 0;
            this.BtnLastPath.Click += new System.EventHandler(this.OnBtnLastPathClick);
            // 
            // BtnNextPath
            // 
            this.BtnNextPath.BackColor = System.Drawing.Color.White;
            this.BtnNextPath.ForText = ">";
            this.BtnNextPath.ForTextPosition = new System.Drawing.Point(9, 8);
            this.BtnNextPath.Location = new System.Drawing.Point(35, 3);
            this.BtnNextPath.Name = "BtnNextPath";
            this.BtnNextPath.Size = new System.Drawing.Size(28, 28);
            this.BtnNextPath.TabIndex = 1;
            this.BtnNextPath.Click += new System.EventHandler(this.OnBtnNextPathClick);
            // 
            // BtnHome
            // 
            this.BtnHome.BackColor = System.Drawing.Color.White;
            this.BtnHome.ForText = "⌂";
            this.BtnHome.ForTextPosition = new System.Drawing.Point(8, 8);
            this.BtnHome.Location = new System.Drawing.Point(65, 3);
            this.BtnHome.Name = "BtnHome";
            this.BtnHome.Size = new System.Drawing.Size(28, 28);
            this.BtnHome.TabIndex = 2;
            this.BtnHome.Click += new System.EventHandler(this.OnBtnHomeClick);
            // 
            // dorderixFilePathCtrl
            // 
            this.dorderixFilePathCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixFilePathCtrl.Location = new System.Drawing.Point(98, 3);
            this.dorderixFilePathCtrl.Name = "dorderixFilePathCtrl";
            this.dorderixFilePathCtrl.Size = new System.Drawing.Size(503, 28);
            this.dorderixFilePathCtrl.TabIndex = 3;
            this.dorderixFilePathCtrl.ItemClick += new DorderixFilePathCtrl.ItemEventHandle(this.OnPathItemClick);
            this.dorderixFilePathCtrl.ItemBtnClick += new DorderixFilePathCtrl.ItemEventHandle(this.OnPathItemBtnClick);
            this.dorderixFilePathCtrl.RefreshBtnClick += new DorderixFilePathCtrl.ItemEventHandle(this.OnBtnRefreshClick);
            this.dorderixFilePathCtrl.Click += new System.EventHandler(this.OnPathBoxClick);
            // 
            // SearchBox
            // 
            this.SearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchBox.Location = new System.Drawing.Point(606, 3);
            this.SearchBox.Name = "SearchBox";
            this.SearchBox.Size = new System.Drawing.Size(190, 28);
            this.SearchBox.TabIndex = 4;
            this.SearchBox.baseTxtBox.Click += new System.EventHandler(this.OnSearchBoxClick);
            this.SearchBox.baseTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchBoxKeyDown);
            // 
            // panel2: the toolbar
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.BtnUploadFiles);
            this.panel2.Controls.Add(this.BtnDownloadFile);
            this.panel2.Controls.Add(this.BtnCreateFile);
            this.panel2.Controls.Add(this.BtnShareFile);
            this.panel2.Controls.Add(this.BtnDeleteFile);
            this.panel2.Controls.Add(this.BtnSort);
            this.panel2.Controls.Add(this.BtnView);
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(801, 33);
            this.panel2.TabIndex = 1;
            // 
            // BtnUploadFiles
            // 
            this.BtnUploadFiles.BackColor = System.Drawing.Color.White;
            this.BtnUploadFiles.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnUploadFiles.ForText = "上传";
            this.BtnUploadFiles.ForTextPosition = new System.Drawing.Point(12, 9);
            this.BtnUploadFiles.IsDorp = true;
            this.BtnUploadFiles.Location = new System.Drawing.Point(5, 2);
            this.BtnUploadFiles.Name = "BtnUploadFiles";
            this.BtnUploadFiles.Size = new System.Drawing.Size(80, 30);
            this.BtnUploadFiles.TabIndex = 0;
            this.BtnUploadFiles.Click += new System.EventHandler(this.OnUpLoadClick);
            this.BtnUploadFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BtnUploadFiles_MouseDoubleClick);
            // 
            // BtnDownloadFile
            // 
            this.BtnDownloadFile.BackColor = System.Drawing.Color.White;
            this.BtnDownloadFile.ButtonbackImage = global::SoldeMex.Properties.Resources.downloadnormal;
            this.BtnDownloadFile.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.downloadhover;
            this.BtnDownloadFile.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.downloadhover;
            this.BtnDownloadFile.EnableImage = global::SoldeMex.Properties.Resources.downloadnouse;
            this.BtnDownloadFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnDownloadFile.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnDownloadFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnDownloadFile.ForText = "下载";
            this.BtnDownloadFile.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnDownloadFile.Location = new System.Drawing.Point(90, 2);
            this.BtnDownloadFile.Name = "BtnDownloadFile";
            this.BtnDownloadFile.Size = new System.Drawing.Size(80, 30);
            this.BtnDownloadFile.TabIndex = 1;
            this.BtnDownloadFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnDownLoadClick);
            // 
            // BtnCreateFile
            // 
            this.BtnCreateFile.BackColor = System.Drawing.Color.White;
            this.BtnCreateFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnCreateFile.ForText = "新建文件夹";
            this.BtnCreateFile.ForTextPosition = new System.Drawing.Point(12, 9);
            this.BtnCreateFile.Location = new System.Drawing.Point(85, 2);
            this.BtnCreateFile.Name = "BtnCreateFile";
            this.BtnCreateFile.Size = new System.Drawing.Size(90, 30);
            this.BtnCreateFile.TabIndex = 2;
            this.BtnCreateFile.Click += new System.EventHandler(this.OnBtnCreateFileClick);
            // 
            // BtnShareFile
            // 
            this.BtnShareFile.BackColor = System.Drawing.Color.White;
            this.BtnShareFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnShareFile.ForText = "分享";
            this.BtnShareFile.ForTextPosition = new System.Drawing.Point(12, 9);
            this.BtnShareFile.Location = new System.Drawing.Point(280, 2);
            this.BtnShareFile.Name = "BtnShareFile";
            this.BtnShareFile.Size = new System.Drawing.Size(68, 30);
            this.BtnShareFile.TabIndex = 3;
            this.BtnShareFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnShareFile_MouseClick);
            this.BtnShareFile.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BtnShareFile_MouseDoubleClick);
            // 
            // BtnDeleteFile
            // 
            this.BtnDeleteFile.BackColor = System.Drawing.Color.White;
            this.BtnDeleteFile.ButtonbackImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.EnableImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnDeleteFile.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnDeleteFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnDeleteFile.ForText = "删除";
            this.BtnDeleteFile.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnDeleteFile.Location = new System.Drawing.Point(353, 2);
            this.BtnDeleteFile.Name = "BtnDeleteFile";
            this.BtnDeleteFile.Size = new System.Drawing.Size(80, 30);
            this.BtnDeleteFile.TabIndex = 4;
            this.BtnDeleteFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnDeleteFile);
            // 
            // BtnSort
            // 
            this.BtnSort.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnSort.BackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonbackImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnSort.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnSort.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnSort.ForText = "排序";
            this.BtnSort.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnSort.IsDorp = true;
            this.BtnSort.Location = new System.Drawing.Point(659, 2);
            this.BtnSort.Name = "BtnSort";
            this.BtnSort.Size = new System.Drawing.Size(66, 30);
            this.BtnSort.TabIndex = 5;
            this.BtnSort.Click += new System.EventHandler(this.OnBtnSortClick);
            // 
            // BtnView
            // 
            this.BtnView.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnView.BackColor = System.Drawing.Color.White;
            this.BtnView.ButtonbackImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnView.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnView.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnView.ForText = "视图";
            this.BtnView.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnView.Location = new System.Drawing.Point(730, 2);
            this.BtnView.Name = "BtnView";
            this.BtnView.Size = new System.Drawing.Size(66, 30);
            this.BtnView.TabIndex = 6;
            this.BtnView.Click += new System.EventHandler(this.OnBtnViewClick);
            // 
            // dorderixCurFileList
            // 
            this.dorderixCurFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixCurFileList.BeSort = true;
            this.dorderixCurFileList.Location = new System.Drawing.Point(3, 72);
            this.dorderixCurFileList.Name = "dorderixCurFileList";
            this.dorderixCurFileList.Size = new System.Drawing.Size(798, 428);
            this.dorderixCurFileList.TabIndex = 2;
            this.dorderixCurFileList.ItemContinueDrag += new BaseList.ItemHandle(this.OnFileContinueDrag);
            this.dorderixCurFileList.ItemDragDropOut += new BaseList.ItemHandle(this.OnFileDragDropOut);
            this.dorderixCurFileList.ItemMenuClick += new BaseList.ItemHandle(this.OnCreateFileItemClick);
            this.dorderixCurFileList.ItemCreateClick += new BaseList.ItemHandle(this.OnCreateDir);
            this.dorderixCurFileList.ItemPoupMenuClickEvent += new BaseList.ItemHandle(this.OnItemPoupMenuClick);
            this.dorderixCurFileList.ItemFileMoveCopy += new BaseList.ItemHandle(this.OnFileMoveCopy);
            this.dorderixCurFileList.ItemFilePreCut += new BaseList.ItemHandle(this.OnFilePreCut);
            this.dorderixCurFileList.ItemFilePreCopy += new BaseList.ItemHandle(this.OnFilePreCopy);
            this.dorderixCurFileList.ItemCliBorard += new BaseList.ItemHandle(this.OnCliBoard);
            this.dorderixCurFileList.ItemSortState += new BaseList.ItemHandle(this.OnMenuSortStateChange);
            this.dorderixCurFileList.ItemDisplayState += new BaseList.ItemHandle(this.OnMenuDisplayModeStateChange);
            this.dorderixCurFileList.ItemNameChange += new BaseList.ItemHandle(this.OnItemFileNameChange);
            this.dorderixCurFileList.Load += new System.EventHandler(this.OnhikCurFileListLoad);
            this.dorderixCurFileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnFileListDbClick);
            this.dorderixCurFileList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileListMouseDown);
            this.dorderixCurFileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFileListKeyDown);
            // 
            // MenuStripBtnCreateFile
            // 
            this.MenuStripBtnCreateFile.BackColor = System.Drawing.Color.White;
            this.MenuStripBtnCreateFile.Name = "MenuStripBtnCreateFile";
            this.MenuStripBtnCreateFile.Size = new System.Drawing.Size(61, 4);
            // 
            // MenuStripBtnSort
            // 
            this.MenuStripBtnSort.BackColor = System.Drawing.Color.White;
            this.MenuStripBtnSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SortByName,
            this.SortByModifyTime,
            this.SortByType,
            this.SortBySize,
            this.toolStripMenuItem3,
            this.ToolStripMenuIncrease,
            this.ToolStripMenuDecrease});
            this.MenuStripBtnSort.Name = "MenuStripBtnSort";
            this.MenuStripBtnSort.ShowCheckMargin = true;
            this.MenuStripBtnSort.ShowImageMargin = false;
            this.MenuStripBtnSort.Size = new System.Drawing.Size(125, 142);
            this.SortByName.Name = "SortByName";
            this.SortByName.Size = new System.Drawing.Size(124, 22);
            this.SortByName.Text = "名称";
            this.SortByName.Click += new System.EventHandler(this.OnSortByNameClick);
            this.SortByModifyTime.Name = "SortByModifyTime";
            this.SortByModifyTime.Size = new System.Drawing.Size(124, 22);
            this.SortByModifyTime.Text = "修改日期";
            this.SortByModifyTime.Click += new System.EventHandler(this.OnSortByMTimeClick);
            this.SortByType.Name = "SortByType";
            this.SortByType.Size = new System.Drawing.Size(124, 22);
            this.SortByType.Text = "类型";
            this.SortByType.Click += new System.EventHandler(this.OnSortByTypeClick);
            this.SortBySize.Name = "SortBySize";
            this.SortBySize.Size = new System.Drawing.Size(124, 22);
            this.SortBySize.Text = "大小";
            this.SortBySize.Click += new System.EventHandler(this.OnSortBySizeClick);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            this.ToolStripMenuIncrease.Name = "ToolStripMenuIncrease";
            this.ToolStripMenuIncrease.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuIncrease.Text = "递增(A)";
            this.ToolStripMenuIncrease.Click += new System.EventHandler(this.OnMenuIncreaseClick);
            this.ToolStripMenuDecrease.Name = "ToolStripMenuDecrease";
            this.ToolStripMenuDecrease.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuDecrease.Text = "递减(D)";
            this.ToolStripMenuDecrease.Click += new System.EventHandler(this.OnMenuDecreaseClick);
            // 
            // MenuStripBtnView
            // 
            this.MenuStripBtnView.BackColor = System.Drawing.Color.White;
            this.MenuStripBtnView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LargeIcon,
            this.SmallIcon,
            this.Detials});
            this.MenuStripBtnView.Name = "MenuStripBtnView";
            this.MenuStripBtnView.ShowCheckMargin = true;
            this.MenuStripBtnView.ShowImageMargin = false;
            this.MenuStripBtnView.Size = new System.Drawing.Size(125, 70);
            this.LargeIcon.Name = "LargeIcon";
            this.LargeIcon.Size = new System.Drawing.Size(124, 22);
            this.LargeIcon.Text = "大图标";
            this.LargeIcon.Click += new System.EventHandler(this.OnLargeIconClick);
            this.SmallIcon.Name = "SmallIcon";
            this.SmallIcon.Size = new System.Drawing.Size(124, 22);
            this.SmallIcon.Text = "中等图标";
            this.SmallIcon.Click += new System.EventHandler(this.OnMidIconClick);
            this.Detials.Name = "Detials";
            this.Detials.Size = new System.Drawing.Size(124, 22);
            this.Detials.Text = "详细信息";
            this.Detials.Click += new System.EventHandler(this.OnDetialsClick);
            // 
            // MenuStripBtnUpload
            // 
            this.MenuStripBtnUpload.BackColor = System.Drawing.Color.White;
            this.MenuStripBtnUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.MenuStripBtnUpload.Name = "MenuStripBtnUpload";
            this.MenuStripBtnUpload.Size = new System.Drawing.Size(137, 48);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem1.Text = "上传文件";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.OnBtnUploadFilesClick);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem2.Text = "上传文件夹";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.OnBtnUploadDirectoryClick);
            // 
            // timerSpace
            // 
            this.timerSpace.Enabled = true;
            this.timerSpace.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // MySpaceForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(803, 500);
            this.Controls.Add(this.dorderixCurFileList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MySpaceForm";
            this.Text = "MySpaceForm";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnShown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.Move += new System.EventHandler(this.OnMouseMove);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.MenuStripBtnSort.ResumeLayout(false);
            this.MenuStripBtnView.ResumeLayout(false);
            this.MenuStripBtnUpload.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Enter in the search box starts a search for its text.
        /// </summary>
        private void OnSearchBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                OnSearchBoxBtnClick(this.SearchBox.GetText(), e);
            }
        }

        /// <summary>
        /// The Delete key deletes the selected items.
        /// </summary>
        private void OnFileListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                dorderixCurFileList_deleteKeydown(sender, e);
            }
        }
    }
}
