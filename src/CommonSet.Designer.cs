namespace SoldeMex
{
    partial class CommonSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSet));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dorderixListBox1 = new SoldeMex.DorderixListBox();
            this.dorderixCombox1 = new SoldeMex.DorderixCombox();
            this.checkBoxAutoUpdate = new SoldeMex.DorderixCheck();
            this.checkBox_Log = new SoldeMex.DorderixCheck();
            this.checkBox_Mini = new SoldeMex.DorderixCheck();
            this.checkBoxAutoLogin = new SoldeMex.DorderixCheck();
            this.checkBoxStartUp = new SoldeMex.DorderixCheck();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(50, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "通用";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label2.Location = new System.Drawing.Point(50, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 9;
            this.label2.Text = "语言";
            // 
            // dorderixListBox1
            // 
            this.dorderixListBox1.BackColor = System.Drawing.Color.White;
            this.dorderixListBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.dorderixListBox1.ButBackColor = System.Drawing.Color.White;
            this.dorderixListBox1.ButMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.dorderixListBox1.ButMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.dorderixListBox1.ButTextColor = System.Drawing.Color.Black;
            this.dorderixListBox1.ButTextMouseMoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.dorderixListBox1.ItemSize = new System.Drawing.Size(205, 24);
            this.dorderixListBox1.Location = new System.Drawing.Point(52, 71);
            this.dorderixListBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixListBox1.Name = "dorderixListBox1";
            this.dorderixListBox1.Size = new System.Drawing.Size(209, 150);
            this.dorderixListBox1.TabIndex = 16;
            this.dorderixListBox1.TextFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixListBox1.Visible = false;
            this.dorderixListBox1.Leave += new System.EventHandler(this.dorderixListBox1_Leave);
            // 
            // dorderixCombox1
            // 
            this.dorderixCombox1.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.dorderixCombox1.ButtonbackColor = System.Drawing.Color.White;
            this.dorderixCombox1.ButtonbackImage = global::SoldeMex.Properties.Resources.listdown;
            this.dorderixCombox1.ButtonMouseDownbackColor = System.Drawing.Color.White;
            this.dorderixCombox1.ButtonMouseOverbackColor = System.Drawing.Color.White;
            this.dorderixCombox1.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixCombox1.ForeBackColor = System.Drawing.Color.White;
            this.dorderixCombox1.forFont = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixCombox1.forText = "";
            this.dorderixCombox1.IsHasBorder = true;
            this.dorderixCombox1.IsLeft = true;
            this.dorderixCombox1.IsTextRoundRect = true;
            this.dorderixCombox1.Location = new System.Drawing.Point(53, 47);
            this.dorderixCombox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixCombox1.Name = "dorderixCombox1";
            this.dorderixCombox1.Radius = 4;
            this.dorderixCombox1.Size = new System.Drawing.Size(207, 24);
            this.dorderixCombox1.TabIndex = 15;
            this.dorderixCombox1.TextBackColor = System.Drawing.Color.Black;
            this.dorderixCombox1.TextHeitht = 20;
            this.dorderixCombox1.Click += new System.EventHandler(this.dorderixCombox1_Click);
            // 
            // checkBoxAutoUpdate
            // 
            this.checkBoxAutoUpdate.AutoSize = true;
            this.checkBoxAutoUpdate.bText = false;
            this.checkBoxAutoUpdate.bUserMode = false;
            this.checkBoxAutoUpdate.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBoxAutoUpdate.HoverImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoUpdate.HoverImage")));
            this.checkBoxAutoUpdate.Location = new System.Drawing.Point(50, 190);
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.NoImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoUpdate.NoImage")));
            this.checkBoxAutoUpdate.Size = new System.Drawing.Size(99, 21);
            this.checkBoxAutoUpdate.TabIndex = 14;
            this.checkBoxAutoUpdate.Text = "软件自动更新";
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = true;
            this.checkBoxAutoUpdate.YesImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoUpdate.YesImage")));
            this.checkBoxAutoUpdate.Click += new System.EventHandler(this.checkBoxAutoUpdate_Click);
            // 
            // checkBox_Log
            // 
            this.checkBox_Log.AutoSize = true;
            this.checkBox_Log.bText = false;
            this.checkBox_Log.bUserMode = false;
            this.checkBox_Log.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBox_Log.HoverImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Log.HoverImage")));
            this.checkBox_Log.Location = new System.Drawing.Point(50, 215);
            this.checkBox_Log.Name = "checkBox_Log";
            this.checkBox_Log.NoImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Log.NoImage")));
            this.checkBox_Log.Size = new System.Drawing.Size(75, 21);
            this.checkBox_Log.TabIndex = 13;
            this.checkBox_Log.Text = "记录日志";
            this.checkBox_Log.UseVisualStyleBackColor = true;
            this.checkBox_Log.YesImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Log.YesImage")));
            this.checkBox_Log.Click += new System.EventHandler(this.checkBox_Log_Click);
            // 
            // checkBox_Mini
            // 
            this.checkBox_Mini.AutoSize = true;
            this.checkBox_Mini.bText = false;
            this.checkBox_Mini.bUserMode = false;
            this.checkBox_Mini.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBox_Mini.HoverImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Mini.HoverImage")));
            this.checkBox_Mini.Location = new System.Drawing.Point(50, 240);
            this.checkBox_Mini.Name = "checkBox_Mini";
            this.checkBox_Mini.NoImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Mini.NoImage")));
            this.checkBox_Mini.Size = new System.Drawing.Size(87, 21);
            this.checkBox_Mini.TabIndex = 12;
            this.checkBox_Mini.Text = "退出到托盘";
            this.checkBox_Mini.UseVisualStyleBackColor = true;
            this.checkBox_Mini.YesImage = ((System.Drawing.Image)(resources.GetObject("checkBox_Mini.YesImage")));
            this.checkBox_Mini.Click += new System.EventHandler(this.checkBox_Mini_Click);
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.AutoSize = true;
            this.checkBoxAutoLogin.bText = false;
            this.checkBoxAutoLogin.bUserMode = false;
            this.checkBoxAutoLogin.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBoxAutoLogin.HoverImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoLogin.HoverImage")));
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(50, 165);
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.NoImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoLogin.NoImage")));
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(75, 21);
            this.checkBoxAutoLogin.TabIndex = 11;
            this.checkBoxAutoLogin.Text = "自动登录";
            this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
            this.checkBoxAutoLogin.YesImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoLogin.YesImage")));
            this.checkBoxAutoLogin.Click += new System.EventHandler(this.checkBoxAutoLogin_Click);
            // 
            // checkBoxStartUp
            // 
            this.checkBoxStartUp.AutoSize = true;
            this.checkBoxStartUp.bText = false;
            this.checkBoxStartUp.bUserMode = false;
            this.checkBoxStartUp.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBoxStartUp.HoverImage = ((System.Drawing.Image)(resources.GetObject("checkBoxStartUp.HoverImage")));
            this.checkBoxStartUp.Location = new System.Drawing.Point(50, 140);
            this.checkBoxStartUp.Name = "checkBoxStartUp";
            this.checkBoxStartUp.NoImage = ((System.Drawing.Image)(resources.GetObject("checkBoxStartUp.NoImage")));
            this.checkBoxStartUp.Size = new System.Drawing.Size(159, 21);
            this.checkBoxStartUp.TabIndex = 10;
            this.checkBoxStartUp.Text = "开机时启动海康私有网盘";
            this.checkBoxStartUp.UseVisualStyleBackColor = true;
            this.checkBoxStartUp.YesImage = ((System.Drawing.Image)(resources.GetObject("checkBoxStartUp.YesImage")));
            this.checkBoxStartUp.Click += new System.EventHandler(this.checkBoxStartUp_Click);
            // 
            // CommonSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(441, 337);
            this.Controls.Add(this.dorderixListBox1);
            this.Controls.Add(this.dorderixCombox1);
            this.Controls.Add(this.checkBoxAutoUpdate);
            this.Controls.Add(this.checkBox_Log);
            this.Controls.Add(this.checkBox_Mini);
            this.Controls.Add(this.checkBoxAutoLogin);
            this.Controls.Add(this.checkBoxStartUp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CommonSet";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.Text = "基本设置";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DorderixCheck checkBoxStartUp;
        private DorderixCheck checkBoxAutoLogin;
        private DorderixCheck checkBox_Mini;
        private DorderixCheck checkBox_Log;
        private DorderixCheck checkBoxAutoUpdate;
        private DorderixCombox dorderixCombox1;
        private DorderixListBox dorderixListBox1;
    }
}
