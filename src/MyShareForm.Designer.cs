namespace SoldeMex
{
    partial class MyShareForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyShareForm));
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
            this.timerSpace = new System.Windows.Forms.Timer(this.components);
            this.MenuStripBtnUpload = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dorderixCurFileList = new DorderixShareListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BtnView = new DorderixMenuButton();
            this.BtnSort = new DorderixMenuButton();
            this.BtnClearFile = new DorderixButton();
            this.BtnCancelShare = new DorderixButton();
            this.BtnCopy = new DorderixButton();
            this.MenuStripBtnSort.SuspendLayout();
            this.MenuStripBtnView.SuspendLayout();
            this.MenuStripBtnUpload.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            // 
            // SortByName
            // 
            this.SortByName.Name = "SortByName";
            this.SortByName.Size = new System.Drawing.Size(124, 22);
            this.SortByName.Text = "名称";
            this.SortByName.Click += new System.EventHandler(this.OnSortByNameClick);
            // 
            // SortByModifyTime
            // 
            this.SortByModifyTime.Name = "SortByModifyTime";
            this.SortByModifyTime.Size = new System.Drawing.Size(124, 22);
            this.SortByModifyTime.Text = "修改日期";
            this.SortByModifyTime.Click += new System.EventHandler(this.OnSortByMTimeClick);
            // 
            // SortByType
            // 
            this.SortByType.Name = "SortByType";
            this.SortByType.Size = new System.Drawing.Size(124, 22);
            this.SortByType.Text = "类型";
            this.SortByType.Click += new System.EventHandler(this.OnSortByTypeClick);
            // 
            // SortBySize
            // 
            this.SortBySize.Name = "SortBySize";
            this.SortBySize.Size = new System.Drawing.Size(124, 22);
            this.SortBySize.Text = "大小";
            this.SortBySize.Click += new System.EventHandler(this.OnSortBySizeClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            // 
            // ToolStripMenuIncrease
            // 
            this.ToolStripMenuIncrease.Name = "ToolStripMenuIncrease";
            this.ToolStripMenuIncrease.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuIncrease.Text = "递增(A)";
            this.ToolStripMenuIncrease.Click += new System.EventHandler(this.OnMenuIncreaseClick);
            // 
            // ToolStripMenuDecrease
            // 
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
            // 
            // LargeIcon
            // 
            this.LargeIcon.Name = "LargeIcon";
            this.LargeIcon.Size = new System.Drawing.Size(124, 22);
            this.LargeIcon.Text = "大图标";
            this.LargeIcon.Click += new System.EventHandler(this.OnLargeIconClick);
            // 
            // SmallIcon
            // 
            this.SmallIcon.Name = "SmallIcon";
            this.SmallIcon.Size = new System.Drawing.Size(124, 22);
            this.SmallIcon.Text = "中等图标";
            this.SmallIcon.Click += new System.EventHandler(this.OnMidIconClick);
            // 
            // Detials
            // 
            this.Detials.Name = "Detials";
            this.Detials.Size = new System.Drawing.Size(124, 22);
            this.Detials.Text = "详细信息";
            this.Detials.Click += new System.EventHandler(this.OnDetialsClick);
            // 
            // timerSpace
            // 
            this.timerSpace.Enabled = true;
            this.timerSpace.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // MenuStripBtnUpload
            // 
            this.MenuStripBtnUpload.BackColor = System.Drawing.Color.White;
            this.MenuStripBtnUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.MenuStripBtnUpload.Name = "MenuStripBtnView";
            this.MenuStripBtnUpload.Size = new System.Drawing.Size(137, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem1.Text = "上传文件";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.OnBtnUploadFilesClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem2.Text = "上传文件夹";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.OnBtnUploadDirectoryClick);
            // 
            // dorderixCurFileList
            // 
            this.dorderixCurFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixCurFileList.BeSort = true;
            this.dorderixCurFileList.boderWidth = 0;
            this.dorderixCurFileList.Location = new System.Drawing.Point(3, 36);
            this.dorderixCurFileList.Name = "dorderixCurFileList";
            this.dorderixCurFileList.Size = new System.Drawing.Size(798, 465);
            this.dorderixCurFileList.TabIndex = 8;
            this.dorderixCurFileList.ItemContinueDrag += new BaseListShare.ItemHandle(this.OnFileContinueDrag);
            this.dorderixCurFileList.ItemDragDropOut += new BaseListShare.ItemHandle(this.OnFileDragDropOut);
            this.dorderixCurFileList.ItemMenuClick += new BaseListShare.ItemHandle(this.OnCreateFileItemClick);
            this.dorderixCurFileList.ItemPoupMenuClickEvent += new BaseListShare.ItemHandle(this.OnItemPoupMenuClick);
            this.dorderixCurFileList.ItemFileMoveCopy += new BaseListShare.ItemHandle(this.OnFileMoveCopy);
            this.dorderixCurFileList.ItemFilePreCut += new BaseListShare.ItemHandle(this.OnFilePreCut);
            this.dorderixCurFileList.ItemFilePreCopy += new BaseListShare.ItemHandle(this.OnFilePreCopy);
            this.dorderixCurFileList.ItemSortState += new BaseListShare.ItemHandle(this.OnMenuSortStateChange);
            this.dorderixCurFileList.ItemDisplayState += new BaseListShare.ItemHandle(this.OnMenuDisplayModeStateChange);
            this.dorderixCurFileList.ItemNameChange += new BaseListShare.ItemHandle(this.OnItemFileNameChange);
            this.dorderixCurFileList.Load += new System.EventHandler(this.OnhikCurFileListLoad);
            this.dorderixCurFileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnFileListDbClick);
            this.dorderixCurFileList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileListMouseDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.BtnView);
            this.panel2.Controls.Add(this.BtnSort);
            this.panel2.Controls.Add(this.BtnClearFile);
            this.panel2.Controls.Add(this.BtnCancelShare);
            this.panel2.Controls.Add(this.BtnCopy);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(801, 33);
            this.panel2.TabIndex = 7;
            // 
            // BtnView
            // 
            this.BtnView.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnView.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnView.ButtonBackColor = System.Drawing.Color.White;
            this.BtnView.ButtonbackImage = SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnView.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnView.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnView.ButtonMouseDownImage = SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnView.ButtonMouseOverImage = SoldeMex.Properties.Resources.t_view;
            this.BtnView.EnableBackColor = System.Drawing.Color.White;
            this.BtnView.EnableBorderColor = System.Drawing.Color.White;
            this.BtnView.EnableForColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.BtnView.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnView.ForBackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.BtnView.ForMouseDownBackColor = System.Drawing.Color.FromArgb(108, 107, 255);
            this.BtnView.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnView.ForText = "视图";
            this.BtnView.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnView.HasDorpTranigle = false;
            this.BtnView.Highlight = false;
            this.BtnView.IsDorp = true;
            this.BtnView.Location = new System.Drawing.Point(595, 2);
            this.BtnView.Name = "BtnView";
            this.BtnView.Size = new System.Drawing.Size(66, 30);
            this.BtnView.TabIndex = 13;
            this.BtnView.Visible = false;
            this.BtnView.Click += new System.EventHandler(this.OnBtnViewClick);
            // 
            // BtnSort
            // 
            this.BtnSort.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnSort.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnSort.ButtonBackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonbackImage = SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnSort.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnSort.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonMouseDownImage = SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonMouseOverImage = SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.EnableBackColor = System.Drawing.Color.White;
            this.BtnSort.EnableBorderColor = System.Drawing.Color.White;
            this.BtnSort.EnableForColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.BtnSort.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnSort.ForBackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.BtnSort.ForMouseDownBackColor = System.Drawing.Color.FromArgb(108, 107, 255);
            this.BtnSort.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnSort.ForText = "排序";
            this.BtnSort.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnSort.HasDorpTranigle = false;
            this.BtnSort.Highlight = false;
            this.BtnSort.IsDorp = true;
            this.BtnSort.Location = new System.Drawing.Point(523, 2);
            this.BtnSort.Name = "BtnSort";
            this.BtnSort.Size = new System.Drawing.Size(66, 30);
            this.BtnSort.TabIndex = 12;
            this.BtnSort.Visible = false;
            this.BtnSort.Click += new System.EventHandler(this.OnBtnSortClick);
            // 
            // BtnClearFile
            // 
            this.BtnClearFile.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnClearFile.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnClearFile.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnClearFile.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnClearFile.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnClearFile.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnClearFile.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnClearFile.ButtonBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.BtnClearFile.ButtonbackImage = SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnClearFile.ButtonImageSize = new System.Drawing.Size(13, 13);
            this.BtnClearFile.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.BtnClearFile.ButtonMouseDownImage = SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.BtnClearFile.ButtonMouseOverImage = SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.EnableBackColor = System.Drawing.Color.White;
            this.BtnClearFile.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.BtnClearFile.EnableBorderColor = System.Drawing.Color.White;
            this.BtnClearFile.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.BtnClearFile.EnableForColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.BtnClearFile.EnableImage = SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnClearFile.ForBackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.BtnClearFile.ForMouseDownBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnClearFile.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnClearFile.ForText = "清空回收站";
            this.BtnClearFile.ForTextend = null;
            this.BtnClearFile.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnClearFile.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnClearFile.HasBorder = false;
            this.BtnClearFile.Highlight = false;
            this.BtnClearFile.IsChangingColor = false;
            this.BtnClearFile.IsLeft = false;
            this.BtnClearFile.IsRoundRect = false;
            this.BtnClearFile.Location = new System.Drawing.Point(691, 2);
            this.BtnClearFile.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BtnClearFile.Name = "BtnClearFile";
            this.BtnClearFile.Radius = 3;
            this.BtnClearFile.Size = new System.Drawing.Size(130, 30);
            this.BtnClearFile.TabIndex = 8;
            this.BtnClearFile.Visible = false;
            this.BtnClearFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnClearRecycleFileClick);
            // 
            // BtnCancelShare
            // 
            this.BtnCancelShare.AutoSize = true;
            this.BtnCancelShare.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnCancelShare.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnCancelShare.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCancelShare.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnCancelShare.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCancelShare.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnCancelShare.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCancelShare.ButtonBackColor = System.Drawing.Color.White;
            this.BtnCancelShare.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.BtnCancelShare.ButtonbackImage = SoldeMex.Properties.Resources.cancelshare;
            this.BtnCancelShare.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnCancelShare.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnCancelShare.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnCancelShare.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.BtnCancelShare.ButtonMouseDownImage = SoldeMex.Properties.Resources.cancelshare;
            this.BtnCancelShare.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnCancelShare.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.BtnCancelShare.ButtonMouseOverImage = SoldeMex.Properties.Resources.cancelshare;
            this.BtnCancelShare.EnableBackColor = System.Drawing.Color.White;
            this.BtnCancelShare.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.BtnCancelShare.EnableBorderColor = System.Drawing.Color.White;
            this.BtnCancelShare.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.BtnCancelShare.EnableForColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.BtnCancelShare.EnableImage = SoldeMex.Properties.Resources.cancelshare;
            this.BtnCancelShare.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnCancelShare.ForBackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.BtnCancelShare.ForMouseDownBackColor = System.Drawing.Color.FromArgb(108, 107, 255);
            this.BtnCancelShare.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnCancelShare.ForText = "取消分享";
            this.BtnCancelShare.ForTextend = null;
            this.BtnCancelShare.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnCancelShare.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnCancelShare.HasBorder = false;
            this.BtnCancelShare.Highlight = false;
            this.BtnCancelShare.IsChangingColor = false;
            this.BtnCancelShare.IsLeft = false;
            this.BtnCancelShare.IsRoundRect = false;
            this.BtnCancelShare.Location = new System.Drawing.Point(115, 2);
            this.BtnCancelShare.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BtnCancelShare.Name = "BtnCancelShare";
            this.BtnCancelShare.Radius = 3;
            this.BtnCancelShare.Size = new System.Drawing.Size(130, 30);
            this.BtnCancelShare.TabIndex = 7;
            this.BtnCancelShare.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnCancelShareFile);
            // 
            // BtnCopy
            // 
            this.BtnCopy.AutoSize = true;
            this.BtnCopy.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnCopy.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnCopy.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCopy.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.BtnCopy.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCopy.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.BtnCopy.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.BtnCopy.ButtonBackColor = System.Drawing.Color.White;
            this.BtnCopy.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.BtnCopy.ButtonbackImage = SoldeMex.Properties.Resources.copylink;
            this.BtnCopy.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnCopy.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnCopy.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnCopy.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.BtnCopy.ButtonMouseDownImage = SoldeMex.Properties.Resources.copylink;
            this.BtnCopy.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnCopy.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.BtnCopy.ButtonMouseOverImage = SoldeMex.Properties.Resources.copylink;
            this.BtnCopy.EnableBackColor = System.Drawing.Color.White;
            this.BtnCopy.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.BtnCopy.EnableBorderColor = System.Drawing.Color.White;
            this.BtnCopy.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.BtnCopy.EnableForColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.BtnCopy.EnableImage = SoldeMex.Properties.Resources.copylink;
            this.BtnCopy.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnCopy.ForBackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.BtnCopy.ForMouseDownBackColor = System.Drawing.Color.FromArgb(108, 107, 255);
            this.BtnCopy.ForMouseOverBackColor = System.Drawing.Color.FromArgb(111, 138, 254);
            this.BtnCopy.ForText = "复制链接";
            this.BtnCopy.ForTextend = null;
            this.BtnCopy.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.BtnCopy.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnCopy.HasBorder = false;
            this.BtnCopy.Highlight = false;
            this.BtnCopy.IsChangingColor = false;
            this.BtnCopy.IsLeft = false;
            this.BtnCopy.IsRoundRect = false;
            this.BtnCopy.Location = new System.Drawing.Point(5, 2);
            this.BtnCopy.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Radius = 3;
            this.BtnCopy.Size = new System.Drawing.Size(115, 30);
            this.BtnCopy.TabIndex = 2;
            this.BtnCopy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnCopyLinkClick);
            // 
            // MyShareForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(803, 500);
            this.Controls.Add(this.dorderixCurFileList);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MyShareForm";
            this.Text = "MySpaceForm";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnShown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.Move += new System.EventHandler(this.OnMouseMove);
            this.MenuStripBtnSort.ResumeLayout(false);
            this.MenuStripBtnView.ResumeLayout(false);
            this.MenuStripBtnUpload.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel2;
        private DorderixButton BtnClearFile;
        private DorderixButton BtnCancelShare;
        private DorderixButton BtnCopy;
        private DorderixMenuButton BtnView;
        private DorderixMenuButton BtnSort;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnCreateFile;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnSort;
        private System.Windows.Forms.ToolStripMenuItem SortByName;
        private System.Windows.Forms.ToolStripMenuItem SortBySize;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnView;
        private System.Windows.Forms.ToolStripMenuItem LargeIcon;
        private System.Windows.Forms.ToolStripMenuItem SmallIcon;
        private System.Windows.Forms.ToolStripMenuItem Detials;
        private System.Windows.Forms.Timer timerSpace;
        private DorderixShareListView dorderixCurFileList;
        private System.Windows.Forms.ToolStripMenuItem SortByModifyTime;
        private System.Windows.Forms.ToolStripMenuItem SortByType;
        private System.Windows.Forms.ContextMenuStrip MenuStripBtnUpload;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuIncrease;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuDecrease;
    }
}
