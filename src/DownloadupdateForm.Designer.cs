namespace SoldeMex
{
    partial class DownloadupdateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadupdateForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dorderixButton_close = new DorderixButton();
            this.dorderixButton_mini = new DorderixButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dorderixButtoncancel = new DorderixButton();
            this.dorderixProgressBar1 = new DorderixProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::SoldeMex.Properties.Resources.InstallingBG01;
            this.panel1.Controls.Add(this.dorderixButton_close);
            this.panel1.Controls.Add(this.dorderixButton_mini);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 525);
            this.panel1.TabIndex = 0;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // dorderixButton_close
            // 
            this.dorderixButton_close.BackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.BorderBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_close.BorderMouseDownBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_close.BorderMouseOverBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_close.ButtonBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_close.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.dorderixButton_close.ButtonbackImage = global::SoldeMex.Properties.Resources.close_normal;
            this.dorderixButton_close.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButton_close.ButtonImageSize = new System.Drawing.Size(12, 12);
            this.dorderixButton_close.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_close.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.dorderixButton_close.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.close_hot;
            this.dorderixButton_close.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_close.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.dorderixButton_close.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.close_hot;
            this.dorderixButton_close.EnableBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.dorderixButton_close.EnableBorderColor = System.Drawing.Color.Transparent;
            this.dorderixButton_close.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.dorderixButton_close.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButton_close.EnableImage = global::SoldeMex.Properties.Resources.close_nouse;
            this.dorderixButton_close.ForBackColor = System.Drawing.Color.White;
            this.dorderixButton_close.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixButton_close.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixButton_close.ForText = null;
            this.dorderixButton_close.ForTextPosition = new System.Drawing.Point(6, 6);
            this.dorderixButton_close.HasBorder = false;
            this.dorderixButton_close.Highlight = false;
            this.dorderixButton_close.IsChangingColor = false;
            this.dorderixButton_close.IsLeft = false;
            this.dorderixButton_close.IsRoundRect = false;
            this.dorderixButton_close.Location = new System.Drawing.Point(862, 24);
            this.dorderixButton_close.Name = "dorderixButton_close";
            this.dorderixButton_close.Radius = 3;
            this.dorderixButton_close.Size = new System.Drawing.Size(12, 12);
            this.dorderixButton_close.TabIndex = 1;
            this.dorderixButton_close.Click += new System.EventHandler(this.dorderixButton_close_Click);
            // 
            // dorderixButton_mini
            // 
            this.dorderixButton_mini.BackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_mini.BorderBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_mini.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_mini.BorderMouseDownBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_mini.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_mini.BorderMouseOverBackColor = System.Drawing.Color.Transparent;
            this.dorderixButton_mini.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButton_mini.ButtonBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_mini.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.dorderixButton_mini.ButtonbackImage = global::SoldeMex.Properties.Resources.min_normal;
            this.dorderixButton_mini.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButton_mini.ButtonImageSize = new System.Drawing.Size(12, 12);
            this.dorderixButton_mini.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_mini.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.dorderixButton_mini.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.min_hot;
            this.dorderixButton_mini.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(49, 147, 254);
            this.dorderixButton_mini.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.dorderixButton_mini.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.min_hot;
            this.dorderixButton_mini.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.dorderixButton_mini.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.dorderixButton_mini.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButton_mini.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.dorderixButton_mini.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButton_mini.EnableImage = null;
            this.dorderixButton_mini.ForBackColor = System.Drawing.Color.White;
            this.dorderixButton_mini.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixButton_mini.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixButton_mini.ForText = null;
            this.dorderixButton_mini.ForTextPosition = new System.Drawing.Point(6, 6);
            this.dorderixButton_mini.HasBorder = false;
            this.dorderixButton_mini.Highlight = false;
            this.dorderixButton_mini.IsChangingColor = false;
            this.dorderixButton_mini.IsLeft = false;
            this.dorderixButton_mini.IsRoundRect = false;
            this.dorderixButton_mini.Location = new System.Drawing.Point(824, 24);
            this.dorderixButton_mini.Name = "dorderixButton_mini";
            this.dorderixButton_mini.Radius = 3;
            this.dorderixButton_mini.Size = new System.Drawing.Size(12, 12);
            this.dorderixButton_mini.TabIndex = 1;
            this.dorderixButton_mini.Click += new System.EventHandler(this.dorderixButton_mini_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 13.5F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(24, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "新版本";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 13.5F);
            this.label2.Location = new System.Drawing.Point(50, 583);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "安装包下载中...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dorderixButtoncancel
            // 
            this.dorderixButtoncancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixButtoncancel.BorderBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButtoncancel.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButtoncancel.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.dorderixButtoncancel.ButtonBackColor = System.Drawing.Color.White;
            this.dorderixButtoncancel.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.dorderixButtoncancel.ButtonbackImage = null;
            this.dorderixButtoncancel.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButtoncancel.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixButtoncancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(212, 223, 252);
            this.dorderixButtoncancel.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.dorderixButtoncancel.ButtonMouseDownImage = null;
            this.dorderixButtoncancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(212, 223, 252);
            this.dorderixButtoncancel.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.dorderixButtoncancel.ButtonMouseOverImage = null;
            this.dorderixButtoncancel.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.dorderixButtoncancel.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.dorderixButtoncancel.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButtoncancel.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.dorderixButtoncancel.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.dorderixButtoncancel.EnableImage = null;
            this.dorderixButtoncancel.Font = new System.Drawing.Font("Microsoft YaHei", 13.5F);
            this.dorderixButtoncancel.ForBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.ForeColor = System.Drawing.Color.FromArgb(63, 118, 255);
            this.dorderixButtoncancel.ForMouseDownBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.ForMouseOverBackColor = System.Drawing.Color.FromArgb(92, 137, 255);
            this.dorderixButtoncancel.ForText = "取消";
            this.dorderixButtoncancel.ForTextPosition = new System.Drawing.Point(61, 14);
            this.dorderixButtoncancel.HasBorder = true;
            this.dorderixButtoncancel.Highlight = false;
            this.dorderixButtoncancel.IsChangingColor = false;
            this.dorderixButtoncancel.IsLeft = false;
            this.dorderixButtoncancel.IsRoundRect = true;
            this.dorderixButtoncancel.Location = new System.Drawing.Point(704, 570);
            this.dorderixButtoncancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixButtoncancel.Name = "dorderixButtoncancel";
            this.dorderixButtoncancel.Radius = 8;
            this.dorderixButtoncancel.Size = new System.Drawing.Size(168, 52);
            this.dorderixButtoncancel.TabIndex = 0;
            this.dorderixButtoncancel.Click += new System.EventHandler(this.dorderixButtoncancel_Click);
            // 
            // dorderixProgressBar1
            // 
            this.dorderixProgressBar1.BackColor = System.Drawing.Color.White;
            this.dorderixProgressBar1.BackgroundImage = global::SoldeMex.Properties.Resources.progress;
            this.dorderixProgressBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixProgressBar1.HideProgressText = true;
            this.dorderixProgressBar1.Location = new System.Drawing.Point(0, 525);
            this.dorderixProgressBar1.Name = "dorderixProgressBar1";
            this.dorderixProgressBar1.Size = new System.Drawing.Size(900, 8);
            this.dorderixProgressBar1.TabIndex = 1;
            // 
            // DownloadupdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 659);
            this.Controls.Add(this.dorderixButtoncancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dorderixProgressBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DownloadupdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件升级";
            this.Load += new System.EventHandler(this.DownloadupdateForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private DorderixProgressBar dorderixProgressBar1;
        private DorderixButton dorderixButton_close;
        private DorderixButton dorderixButton_mini;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DorderixButton dorderixButtoncancel;
        private System.Windows.Forms.Timer timer1;
    }
}
