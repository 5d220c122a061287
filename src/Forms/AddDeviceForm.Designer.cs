namespace SoldeMex.Forms
{
    partial class AddDeviceForm
    {
        private System.Windows.Forms.ContextMenuStrip UserNameMenuStrip;
        private DorderixButton BtnAddDevice;
        private DorderixPassWord dorderixLoginPassWordTextBox;
        private DorderixUserName dorderixDeviceSerialNoTextBox;
        private DorderixUserName dorderixAccountIdentityTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UserNameMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dorderixAccountIdentityTextBox = new DorderixUserName();
            this.dorderixDeviceSerialNoTextBox = new DorderixUserName();
            this.BtnAddDevice = new DorderixButton();
            this.dorderixLoginPassWordTextBox = new DorderixPassWord();
            this.SuspendLayout();
            // 
            // UserNameMenuStrip
            // 
            this.UserNameMenuStrip.Name = "UserNameMenuStrip";
            this.UserNameMenuStrip.ShowImageMargin = false;
            this.UserNameMenuStrip.Size = new System.Drawing.Size(36, 4);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.label1.Location = new System.Drawing.Point(13, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "设备信息";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.label2.Location = new System.Drawing.Point(13, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 5;
            this.label2.Text = "账号身份";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.label3.Location = new System.Drawing.Point(13, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 21);
            this.label3.TabIndex = 6;
            this.label3.Text = "登录密码";
            // 
            // dorderixAccountIdentityTextBox
            // 
            this.dorderixAccountIdentityTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.firmware_upgrade_icon;
            this.dorderixAccountIdentityTextBox.ButtonImagePosition = new System.Drawing.Point(10, 9);
            this.dorderixAccountIdentityTextBox.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixAccountIdentityTextBox.EmptyTextTip = "管理员";
            this.dorderixAccountIdentityTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixAccountIdentityTextBox.Font = new System.Drawing.Font("Verdana", 9F);
            this.dorderixAccountIdentityTextBox.HasDorpTranigle = false;
            this.dorderixAccountIdentityTextBox.Location = new System.Drawing.Point(107, 147);
            this.dorderixAccountIdentityTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dorderixAccountIdentityTextBox.Name = "dorderixAccountIdentityTextBox";
            this.dorderixAccountIdentityTextBox.Size = new System.Drawing.Size(226, 47);
            this.dorderixAccountIdentityTextBox.TabIndex = 3;
            // 
            // dorderixDeviceSerialNoTextBox
            // 
            this.dorderixDeviceSerialNoTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.firmware_upgrade_icon;
            this.dorderixDeviceSerialNoTextBox.ButtonImagePosition = new System.Drawing.Point(10, 9);
            this.dorderixDeviceSerialNoTextBox.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixDeviceSerialNoTextBox.EmptyTextTip = "输入设备序列号";
            this.dorderixDeviceSerialNoTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixDeviceSerialNoTextBox.Font = new System.Drawing.Font("Verdana", 9F);
            this.dorderixDeviceSerialNoTextBox.HasDorpTranigle = false;
            this.dorderixDeviceSerialNoTextBox.Location = new System.Drawing.Point(107, 75);
            this.dorderixDeviceSerialNoTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dorderixDeviceSerialNoTextBox.Name = "dorderixDeviceSerialNoTextBox";
            this.dorderixDeviceSerialNoTextBox.Size = new System.Drawing.Size(226, 47);
            this.dorderixDeviceSerialNoTextBox.TabIndex = 2;
            this.dorderixDeviceSerialNoTextBox.BtnClick += new DorderixUserName.buttonEventHandle(this.OnhikUserNameBtnClick);
            // 
            // BtnAddDevice
            // 
            this.BtnAddDevice.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BtnAddDevice.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.BtnAddDevice.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(123)))), ((int)(((byte)(198)))));
            this.BtnAddDevice.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(91)))), ((int)(((byte)(174)))));
            this.BtnAddDevice.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.BtnAddDevice.ButtonbackImage = null;
            this.BtnAddDevice.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.BtnAddDevice.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.BtnAddDevice.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(123)))), ((int)(((byte)(198)))));
            this.BtnAddDevice.ButtonMouseDownImage = null;
            this.BtnAddDevice.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(91)))), ((int)(((byte)(174)))));
            this.BtnAddDevice.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.disk_def32;
            this.BtnAddDevice.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BtnAddDevice.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAddDevice.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.BtnAddDevice.EnableImage = global::SoldeMex.Properties.Resources.share_def1;
            this.BtnAddDevice.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold);
            this.BtnAddDevice.ForBackColor = System.Drawing.Color.White;
            this.BtnAddDevice.ForMouseDownBackColor = System.Drawing.Color.White;
            this.BtnAddDevice.ForMouseOverBackColor = System.Drawing.Color.White;
            this.BtnAddDevice.ForText = "完成";
            this.BtnAddDevice.ForTextPosition = new System.Drawing.Point(78, 12);
            this.BtnAddDevice.HasBorder = true;
            this.BtnAddDevice.Highlight = false;
            this.BtnAddDevice.IsRoundRect = true;
            this.BtnAddDevice.Location = new System.Drawing.Point(83, 314);
            this.BtnAddDevice.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.BtnAddDevice.Name = "BtnAddDevice";
            this.BtnAddDevice.Radius = 3;
            this.BtnAddDevice.Size = new System.Drawing.Size(199, 46);
            this.BtnAddDevice.TabIndex = 0;
            this.BtnAddDevice.Click += new System.EventHandler(this.OnLoginBtnClick);
            // 
            // dorderixLoginPassWordTextBox
            // 
            this.dorderixLoginPassWordTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.software_update;
            this.dorderixLoginPassWordTextBox.ButtonImagePosition = new System.Drawing.Point(10, 9);
            this.dorderixLoginPassWordTextBox.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixLoginPassWordTextBox.EmptyTextTip = "密码";
            this.dorderixLoginPassWordTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixLoginPassWordTextBox.IsRoundRect = false;
            this.dorderixLoginPassWordTextBox.Location = new System.Drawing.Point(107, 222);
            this.dorderixLoginPassWordTextBox.Name = "dorderixLoginPassWordTextBox";
            this.dorderixLoginPassWordTextBox.Radius = 3;
            this.dorderixLoginPassWordTextBox.Size = new System.Drawing.Size(226, 47);
            this.dorderixLoginPassWordTextBox.TabIndex = 1;
            // 
            // AddDeviceForm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(356, 405);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dorderixAccountIdentityTextBox);
            this.Controls.Add(this.dorderixDeviceSerialNoTextBox);
            this.Controls.Add(this.BtnAddDevice);
            this.Controls.Add(this.dorderixLoginPassWordTextBox);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "AddDeviceForm";
            this.Text = "手动添加设备";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
