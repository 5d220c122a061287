namespace SoldeMex
{
    partial class AutoBackUpForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoBackUpForm));
            this.dorderixViewAutoBackup = new DorderixListView();
            this.dorderixBtnSetBackTime = new DorderixButton();
            this.labelBackupTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dorderixBtnAddDirectory = new DorderixButton();
            this.label1 = new System.Windows.Forms.Label();
            this.timerUpfate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // dorderixViewAutoBackup
            // 
            this.dorderixViewAutoBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixViewAutoBackup.BackColor = System.Drawing.Color.White;
            this.dorderixViewAutoBackup.BeSort = false;
            this.dorderixViewAutoBackup.boderWidth = 0;
            this.dorderixViewAutoBackup.Location = new System.Drawing.Point(20, 111);
            this.dorderixViewAutoBackup.Margin = new System.Windows.Forms.Padding(0);
            this.dorderixViewAutoBackup.Name = "dorderixViewAutoBackup";
            this.dorderixViewAutoBackup.Size = new System.Drawing.Size(569, 309);
            this.dorderixViewAutoBackup.TabIndex = 0;
            this.dorderixViewAutoBackup.CellButtonClick += new BaseList.CellButtonEventHandle(this.OnCellButtonClick);
            this.dorderixViewAutoBackup.Load += new System.EventHandler(this.dorderixViewAutoBackup_Load);
            // 
            // dorderixBtnSetBackTime
            // 
            this.dorderixBtnSetBackTime.AutoSize = true;
            this.dorderixBtnSetBackTime.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixBtnSetBackTime.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.dorderixBtnSetBackTime.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
            this.dorderixBtnSetBackTime.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
            this.dorderixBtnSetBackTime.ButtonBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.dorderixBtnSetBackTime.ButtonbackImage = null;
            this.dorderixBtnSetBackTime.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixBtnSetBackTime.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixBtnSetBackTime.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
            this.dorderixBtnSetBackTime.ButtonMouseDownImage = null;
            this.dorderixBtnSetBackTime.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
            this.dorderixBtnSetBackTime.ButtonMouseOverImage = null;
            this.dorderixBtnSetBackTime.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.dorderixBtnSetBackTime.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixBtnSetBackTime.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixBtnSetBackTime.EnableImage = null;
            this.dorderixBtnSetBackTime.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixBtnSetBackTime.ForBackColor = System.Drawing.Color.White;
            this.dorderixBtnSetBackTime.ForeColor = System.Drawing.Color.White;
            this.dorderixBtnSetBackTime.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixBtnSetBackTime.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixBtnSetBackTime.ForText = "设置备份时间";
            this.dorderixBtnSetBackTime.ForTextPosition = new System.Drawing.Point(17, 6);
            this.dorderixBtnSetBackTime.HasBorder = false;
            this.dorderixBtnSetBackTime.Highlight = false;
            this.dorderixBtnSetBackTime.IsRoundRect = true;
            this.dorderixBtnSetBackTime.Location = new System.Drawing.Point(442, 51);
            this.dorderixBtnSetBackTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixBtnSetBackTime.Name = "dorderixBtnSetBackTime";
            this.dorderixBtnSetBackTime.Radius = 3;
            this.dorderixBtnSetBackTime.Size = new System.Drawing.Size(115, 29);
            this.dorderixBtnSetBackTime.TabIndex = 1;
            this.dorderixBtnSetBackTime.Tag = "";
            this.dorderixBtnSetBackTime.Click += new System.EventHandler(this.OnBtnSetBackupTimeClick);
            // 
            // labelBackupTime
            // 
            this.labelBackupTime.AutoSize = true;
            this.labelBackupTime.BackColor = System.Drawing.Color.Transparent;
            this.labelBackupTime.ForeColor = System.Drawing.Color.DarkGray;
            this.labelBackupTime.Location = new System.Drawing.Point(306, 86);
            this.labelBackupTime.Name = "labelBackupTime";
            this.labelBackupTime.Size = new System.Drawing.Size(0, 17);
            this.labelBackupTime.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label2.Location = new System.Drawing.Point(23, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "自动备份文件夹";
            // 
            // dorderixBtnAddDirectory
            // 
            this.dorderixBtnAddDirectory.AutoSize = true;
            this.dorderixBtnAddDirectory.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixBtnAddDirectory.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.dorderixBtnAddDirectory.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
            this.dorderixBtnAddDirectory.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
            this.dorderixBtnAddDirectory.ButtonBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.dorderixBtnAddDirectory.ButtonbackImage = null;
            this.dorderixBtnAddDirectory.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixBtnAddDirectory.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixBtnAddDirectory.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(38, 98, 169);
            this.dorderixBtnAddDirectory.ButtonMouseDownImage = null;
            this.dorderixBtnAddDirectory.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(41, 139, 214);
            this.dorderixBtnAddDirectory.ButtonMouseOverImage = null;
            this.dorderixBtnAddDirectory.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.dorderixBtnAddDirectory.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixBtnAddDirectory.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixBtnAddDirectory.EnableImage = null;
            this.dorderixBtnAddDirectory.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixBtnAddDirectory.ForBackColor = System.Drawing.Color.White;
            this.dorderixBtnAddDirectory.ForeColor = System.Drawing.Color.White;
            this.dorderixBtnAddDirectory.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixBtnAddDirectory.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixBtnAddDirectory.ForText = "添加备份文件夹";
            this.dorderixBtnAddDirectory.ForTextPosition = new System.Drawing.Point(16, 6);
            this.dorderixBtnAddDirectory.HasBorder = false;
            this.dorderixBtnAddDirectory.Highlight = false;
            this.dorderixBtnAddDirectory.IsRoundRect = true;
            this.dorderixBtnAddDirectory.Location = new System.Drawing.Point(307, 51);
            this.dorderixBtnAddDirectory.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dorderixBtnAddDirectory.Name = "dorderixBtnAddDirectory";
            this.dorderixBtnAddDirectory.Radius = 3;
            this.dorderixBtnAddDirectory.Size = new System.Drawing.Size(125, 29);
            this.dorderixBtnAddDirectory.TabIndex = 4;
            this.dorderixBtnAddDirectory.Tag = "";
            this.dorderixBtnAddDirectory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnBtnAddDirectoryClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkGray;
            this.label1.Location = new System.Drawing.Point(24, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "最多备份10个文件夹";
            // 
            // timerUpfate
            // 
            this.timerUpfate.Enabled = true;
            this.timerUpfate.Interval = 50;
            this.timerUpfate.Tick += new System.EventHandler(this.OnUpdateListState);
            // 
            // AutoBackUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(600, 440);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dorderixBtnAddDirectory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelBackupTime);
            this.Controls.Add(this.dorderixBtnSetBackTime);
            this.Controls.Add(this.dorderixViewAutoBackup);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "AutoBackUpForm";
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自动备份";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DorderixListView dorderixViewAutoBackup;
        private DorderixButton dorderixBtnSetBackTime;
        private System.Windows.Forms.Label labelBackupTime;
        private System.Windows.Forms.Label label2;
        private DorderixButton dorderixBtnAddDirectory;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerUpfate;
    }
}
