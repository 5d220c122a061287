namespace SoldeMex
{
    partial class RecycleSpaceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecycleSpaceForm));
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
            this.dorderixCurFileList = new DorderixRecycleListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.BtnView = new DorderixMenuButton();
            this.BtnSort = new DorderixMenuButton();
            this.BtnClearFile = new DorderixButton();
            this.BtnDeleteFile = new DorderixButton();
            this.BtnRecoverFile = new DorderixButton();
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
            this.dorderixCurFileList.ItemContinueDrag += new BaseList.ItemHandle(this.OnFileContinueDrag);
            this.dorderixCurFileList.ItemDragDropOut += new BaseList.ItemHandle(this.OnFileDragDropOut);
            this.dorderixCurFileList.ItemMenuClick += new BaseList.ItemHandle(this.OnCreateFileItemClick);
            this.dorderixCurFileList.ItemPoupMenuClickEvent += new BaseList.ItemHandle(this.OnItemPoupMenuClick);
            this.dorderixCurFileList.ItemFileMoveCopy += new BaseList.ItemHandle(this.OnFileMoveCopy);
            this.dorderixCurFileList.ItemFilePreCut += new BaseList.ItemHandle(this.OnFilePreCut);
            this.dorderixCurFileList.ItemFilePreCopy += new BaseList.ItemHandle(this.OnFilePreCopy);
            this.dorderixCurFileList.ItemSortState += new BaseList.ItemHandle(this.OnMenuSortStateChange);
            this.dorderixCurFileList.ItemDisplayState += new BaseList.ItemHandle(this.OnMenuDisplayModeStateChange);
            this.dorderixCurFileList.ItemNameChange += new BaseList.ItemHandle(this.OnItemFileNameChange);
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
            this.panel2.Controls.Add(this.BtnDeleteFile);
            this.panel2.Controls.Add(this.BtnRecoverFile);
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
            this.BtnView.ButtonbackImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnView.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnView.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnView.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnView.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_view;
            this.BtnView.EnableBackColor = System.Drawing.Color.White;
            this.BtnView.EnableBorderColor = System.Drawing.Color.White;
            this.BtnView.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.BtnView.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnView.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.BtnView.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnView.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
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
            this.BtnSort.ButtonbackImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnSort.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnSort.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnSort.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_transfer;
            this.BtnSort.EnableBackColor = System.Drawing.Color.White;
            this.BtnSort.EnableBorderColor = System.Drawing.Color.White;
            this.BtnSort.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.BtnSort.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnSort.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.BtnSort.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnSort.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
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
            this.BtnClearFile.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnClearFile.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnClearFile.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnClearFile.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnClearFile.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnClearFile.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnClearFile.ButtonBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnClearFile.ButtonbackImage = global::SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnClearFile.ButtonImageSize = new System.Drawing.Size(13, 13);
            this.BtnClearFile.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnClearFile.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnClearFile.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnClearFile.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.EnableBackColor = System.Drawing.Color.White;
            this.BtnClearFile.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnClearFile.EnableBorderColor = System.Drawing.Color.White;
            this.BtnClearFile.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnClearFile.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.BtnClearFile.EnableImage = global::SoldeMex.Properties.Resources.清空1;
            this.BtnClearFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnClearFile.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.BtnClearFile.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
            this.BtnClearFile.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
            this.BtnClearFile.ForText = "清空回收站";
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
            this.BtnClearFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnClearRecycleFileClick);
            // 
            // BtnDeleteFile
            // 
            this.BtnDeleteFile.AutoSize = true;
            this.BtnDeleteFile.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnDeleteFile.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnDeleteFile.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnDeleteFile.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnDeleteFile.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnDeleteFile.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnDeleteFile.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnDeleteFile.ButtonBackColor = System.Drawing.Color.White;
            this.BtnDeleteFile.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnDeleteFile.ButtonbackImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnDeleteFile.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnDeleteFile.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnDeleteFile.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnDeleteFile.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnDeleteFile.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnDeleteFile.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.EnableBackColor = System.Drawing.Color.White;
            this.BtnDeleteFile.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnDeleteFile.EnableBorderColor = System.Drawing.Color.White;
            this.BtnDeleteFile.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnDeleteFile.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.BtnDeleteFile.EnableImage = global::SoldeMex.Properties.Resources.t_del;
            this.BtnDeleteFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnDeleteFile.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.BtnDeleteFile.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnDeleteFile.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
            this.BtnDeleteFile.ForText = "彻底删除";
            this.BtnDeleteFile.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnDeleteFile.HasBorder = false;
            this.BtnDeleteFile.Highlight = false;
            this.BtnDeleteFile.IsChangingColor = false;
            this.BtnDeleteFile.IsLeft = false;
            this.BtnDeleteFile.IsRoundRect = false;
            this.BtnDeleteFile.Location = new System.Drawing.Point(97, 2);
            this.BtnDeleteFile.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BtnDeleteFile.Name = "BtnDeleteFile";
            this.BtnDeleteFile.Radius = 3;
            this.BtnDeleteFile.Size = new System.Drawing.Size(130, 30);
            this.BtnDeleteFile.TabIndex = 7;
            this.BtnDeleteFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnDeleteFile);
            // 
            // BtnRecoverFile
            // 
            this.BtnRecoverFile.AutoSize = true;
            this.BtnRecoverFile.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnRecoverFile.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecoverFile.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecoverFile.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnRecoverFile.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecoverFile.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnRecoverFile.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.BtnRecoverFile.ButtonBackColor = System.Drawing.Color.White;
            this.BtnRecoverFile.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnRecoverFile.ButtonbackImage = global::SoldeMex.Properties.Resources.组_273;
            this.BtnRecoverFile.ButtonImagePosition = new System.Drawing.Point(9, 9);
            this.BtnRecoverFile.ButtonImageSize = new System.Drawing.Size(14, 14);
            this.BtnRecoverFile.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.BtnRecoverFile.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.BtnRecoverFile.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.组_273;
            this.BtnRecoverFile.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.BtnRecoverFile.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.BtnRecoverFile.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.组_273;
            this.BtnRecoverFile.EnableBackColor = System.Drawing.Color.White;
            this.BtnRecoverFile.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.BtnRecoverFile.EnableBorderColor = System.Drawing.Color.White;
            this.BtnRecoverFile.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.BtnRecoverFile.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.BtnRecoverFile.EnableImage = global::SoldeMex.Properties.Resources.组_273;
            this.BtnRecoverFile.Font = new System.Drawing.Font("SimSun", 9F);
            this.BtnRecoverFile.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(141)))), ((int)(((byte)(141)))));
            this.BtnRecoverFile.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(107)))), ((int)(((byte)(255)))));
            this.BtnRecoverFile.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(138)))), ((int)(((byte)(254)))));
            this.BtnRecoverFile.ForText = "还原";
            this.BtnRecoverFile.ForTextPosition = new System.Drawing.Point(26, 9);
            this.BtnRecoverFile.HasBorder = false;
            this.BtnRecoverFile.Highlight = false;
            this.BtnRecoverFile.IsChangingColor = false;
            this.BtnRecoverFile.IsLeft = false;
            this.BtnRecoverFile.IsRoundRect = false;
            this.BtnRecoverFile.Location = new System.Drawing.Point(5, 2);
            this.BtnRecoverFile.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.BtnRecoverFile.Name = "BtnRecoverFile";
            this.BtnRecoverFile.Radius = 3;
            this.BtnRecoverFile.Size = new System.Drawing.Size(80, 30);
            this.BtnRecoverFile.TabIndex = 2;
            this.BtnRecoverFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnRecoverClick);
            // 
            // RecycleSpaceForm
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
            this.Name = "RecycleSpaceForm";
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
        private DorderixButton BtnDeleteFile;
        private DorderixButton BtnRecoverFile;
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
        private DorderixRecycleListView dorderixCurFileList;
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
