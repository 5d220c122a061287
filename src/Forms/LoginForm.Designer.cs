namespace SoldeMex.Forms
{
	partial class LoginForm
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.UserNameMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.checkBoxAutoLogin = new System.Windows.Forms.CheckBox();
			this.checkBoxPerservePassword = new System.Windows.Forms.CheckBox();
			this.DeviceMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.linkLanScan = new System.Windows.Forms.LinkLabel();
			this.linkQRCodeLogin = new System.Windows.Forms.LinkLabel();
			this.dorderixUserName = new DorderixUserName();
			this.dorderixDeviceSerialsNo = new DorderixUserName();
			this.btnLogin = new DorderixButton();
			this.dorderixPassWord = new DorderixPassWord();
			this.SuspendLayout();
			// 
			// UserNameMenuStrip
			// 
			this.UserNameMenuStrip.Name = "UserNameMenuStrip";
			this.UserNameMenuStrip.ShowImageMargin = false;
			this.UserNameMenuStrip.Size = new System.Drawing.Size(36, 4);
			// 
			// checkBoxAutoLogin
			// 
			this.checkBoxAutoLogin.AutoSize = true;
			this.checkBoxAutoLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxAutoLogin.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
			this.checkBoxAutoLogin.ForeColor = System.Drawing.Color.FromArgb(99, 99, 99);
			this.checkBoxAutoLogin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxAutoLogin.Location = new System.Drawing.Point(128, 213);
			this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
			this.checkBoxAutoLogin.Size = new System.Drawing.Size(72, 21);
			this.checkBoxAutoLogin.TabIndex = 9;
			this.checkBoxAutoLogin.TabStop = false;
			this.checkBoxAutoLogin.Text = "自动登录";
			this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
			this.checkBoxAutoLogin.Click += new System.EventHandler(this.checkBoxAutoLogin_Click);
			// 
			// checkBoxPerservePassword
			// 
			this.checkBoxPerservePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxPerservePassword.AutoSize = true;
			this.checkBoxPerservePassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxPerservePassword.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
			this.checkBoxPerservePassword.ForeColor = System.Drawing.Color.FromArgb(99, 99, 99);
			this.checkBoxPerservePassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxPerservePassword.Location = new System.Drawing.Point(26, 213);
			this.checkBoxPerservePassword.Name = "checkBoxPerservePassword";
			this.checkBoxPerservePassword.Size = new System.Drawing.Size(72, 21);
			this.checkBoxPerservePassword.TabIndex = 9;
			this.checkBoxPerservePassword.TabStop = false;
			this.checkBoxPerservePassword.Text = "记住密码";
			this.checkBoxPerservePassword.UseVisualStyleBackColor = true;
			this.checkBoxPerservePassword.Click += new System.EventHandler(this.checkBoxPerservePassword_Click);
			// 
			// DeviceMenuStrip
			// 
			this.DeviceMenuStrip.Name = "DeviceMenuStrip";
			this.DeviceMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// linkLanScan
			// 
			this.linkLanScan.ActiveLinkColor = System.Drawing.Color.FromArgb(24, 91, 174);
			this.linkLanScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLanScan.AutoSize = true;
			this.linkLanScan.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
			this.linkLanScan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkLanScan.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLanScan.LinkColor = System.Drawing.Color.FromArgb(31, 111, 190);
			this.linkLanScan.Location = new System.Drawing.Point(15, 321);
			this.linkLanScan.Name = "linkLanScan";
			this.linkLanScan.Size = new System.Drawing.Size(68, 17);
			this.linkLanScan.TabIndex = 10;
			this.linkLanScan.TabStop = true;
			this.linkLanScan.Text = "局域网扫描";
			this.linkLanScan.Click += new System.EventHandler(this.OnLinkLanScanClick);
			// 
			// linkQRCodeLogin
			// 
			this.linkQRCodeLogin.ActiveLinkColor = System.Drawing.Color.FromArgb(24, 91, 174);
			this.linkQRCodeLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.linkQRCodeLogin.AutoSize = true;
			this.linkQRCodeLogin.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
			this.linkQRCodeLogin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.linkQRCodeLogin.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkQRCodeLogin.LinkColor = System.Drawing.Color.FromArgb(31, 111, 190);
			this.linkQRCodeLogin.Location = new System.Drawing.Point(268, 321);
			this.linkQRCodeLogin.Name = "linkQRCodeLogin";
			this.linkQRCodeLogin.Size = new System.Drawing.Size(68, 17);
			this.linkQRCodeLogin.TabIndex = 10;
			this.linkQRCodeLogin.TabStop = true;
			this.linkQRCodeLogin.Text = "扫描二维码";
			this.linkQRCodeLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnQRCodeLoginClick);
			// 
			// dorderixUserName
			// 
			this.dorderixUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dorderixUserName.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_adm;
			this.dorderixUserName.ButtonImagePosition = new System.Drawing.Point(10, 9);
			this.dorderixUserName.ButtonImageSize = new System.Drawing.Size(25, 25);
			this.dorderixUserName.EmptyTextTip = "用户名(管理员为admin)";
			this.dorderixUserName.EmptyTextTipColor = System.Drawing.Color.DarkGray;
			this.dorderixUserName.Font = new System.Drawing.Font("Verdana", 9F);
			this.dorderixUserName.HasDorpTranigle = true;
			this.dorderixUserName.Location = new System.Drawing.Point(18, 81);
			this.dorderixUserName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.dorderixUserName.Name = "dorderixUserName";
			this.dorderixUserName.Size = new System.Drawing.Size(318, 47);
			this.dorderixUserName.TabIndex = 2;
			this.dorderixUserName.BtnClick += new DorderixUserName.buttonEventHandle(this.OnhikUserNameBtnClick);
			// 
			// dorderixDeviceSerialsNo
			// 
			this.dorderixDeviceSerialsNo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dorderixDeviceSerialsNo.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_ser_def1;
			this.dorderixDeviceSerialsNo.ButtonImagePosition = new System.Drawing.Point(10, 9);
			this.dorderixDeviceSerialsNo.ButtonImageSize = new System.Drawing.Size(25, 25);
			this.dorderixDeviceSerialsNo.EmptyTextTip = "输入设备IP";
			this.dorderixDeviceSerialsNo.EmptyTextTipColor = System.Drawing.Color.DarkGray;
			this.dorderixDeviceSerialsNo.Font = new System.Drawing.Font("Microsoft YaHei", 11.25F);
			this.dorderixDeviceSerialsNo.HasDorpTranigle = true;
			this.dorderixDeviceSerialsNo.Location = new System.Drawing.Point(18, 13);
			this.dorderixDeviceSerialsNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.dorderixDeviceSerialsNo.Name = "dorderixDeviceSerialsNo";
			this.dorderixDeviceSerialsNo.Size = new System.Drawing.Size(318, 47);
			this.dorderixDeviceSerialsNo.TabIndex = 1;
			this.dorderixDeviceSerialsNo.BtnClick += new DorderixUserName.buttonEventHandle(this.OnDeviceSelectClick);
			// 
			// btnLogin
			// 
			this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLogin.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.btnLogin.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			this.btnLogin.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(35, 123, 198);
			this.btnLogin.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(24, 91, 174);
			this.btnLogin.ButtonBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
			this.btnLogin.ButtonbackImage = null;
			this.btnLogin.ButtonImagePosition = new System.Drawing.Point(0, 0);
			this.btnLogin.ButtonImageSize = new System.Drawing.Size(25, 25);
			this.btnLogin.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(35, 123, 198);
			this.btnLogin.ButtonMouseDownImage = null;
			this.btnLogin.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(24, 91, 174);
			this.btnLogin.ButtonMouseOverImage = null;
			this.btnLogin.EnableBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnLogin.EnableBorderColor = System.Drawing.Color.FromArgb(192, 155, 155);
			this.btnLogin.EnableForColor = System.Drawing.Color.FromArgb(192, 155, 155);
			this.btnLogin.EnableImage = null;
			this.btnLogin.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Bold);
			this.btnLogin.ForBackColor = System.Drawing.Color.White;
			this.btnLogin.ForMouseDownBackColor = System.Drawing.Color.White;
			this.btnLogin.ForMouseOverBackColor = System.Drawing.Color.White;
			this.btnLogin.ForText = "登录";
			this.btnLogin.ForTextPosition = new System.Drawing.Point(138, 12);
			this.btnLogin.HasBorder = true;
			this.btnLogin.Highlight = false;
			this.btnLogin.IsRoundRect = true;
			this.btnLogin.Location = new System.Drawing.Point(18, 246);
			this.btnLogin.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Radius = 2;
			this.btnLogin.Size = new System.Drawing.Size(318, 47);
			this.btnLogin.TabIndex = 0;
			this.btnLogin.Click += new System.EventHandler(this.OnLoginBtnClick);
			// 
			// dorderixPassWord
			// 
			this.dorderixPassWord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dorderixPassWord.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.dorderixPassWord.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_lock;
			this.dorderixPassWord.ButtonImagePosition = new System.Drawing.Point(10, 9);
			this.dorderixPassWord.ButtonImageSize = new System.Drawing.Size(25, 25);
			this.dorderixPassWord.EmptyTextTip = "密码";
			this.dorderixPassWord.EmptyTextTipColor = System.Drawing.Color.DarkGray;
			this.dorderixPassWord.IsRoundRect = false;
			this.dorderixPassWord.Location = new System.Drawing.Point(18, 147);
			this.dorderixPassWord.Name = "dorderixPassWord";
			this.dorderixPassWord.Radius = 3;
			this.dorderixPassWord.Size = new System.Drawing.Size(318, 47);
			this.dorderixPassWord.TabIndex = 3;
			// 
			// LoginForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(356, 367);
			this.Controls.Add(this.linkQRCodeLogin);
			this.Controls.Add(this.linkLanScan);
			this.Controls.Add(this.dorderixUserName);
			this.Controls.Add(this.dorderixDeviceSerialsNo);
			this.Controls.Add(this.checkBoxAutoLogin);
			this.Controls.Add(this.checkBoxPerservePassword);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.dorderixPassWord);
			this.Font = new System.Drawing.Font("Microsoft YaHei", 11F, System.Drawing.FontStyle.Bold);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "LoginForm";
			this.Text = "海康私有网盘";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
			this.Load += new System.EventHandler(this.OnLoad);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnFormKeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DorderixButton btnLogin;
		private DorderixPassWord dorderixPassWord;
		private System.Windows.Forms.ContextMenuStrip UserNameMenuStrip;
		private System.Windows.Forms.CheckBox checkBoxPerservePassword;
		private System.Windows.Forms.CheckBox checkBoxAutoLogin;
		private DorderixUserName dorderixDeviceSerialsNo;
		private System.Windows.Forms.ContextMenuStrip DeviceMenuStrip;
		private DorderixUserName dorderixUserName;
		private System.Windows.Forms.LinkLabel linkLanScan;
		private System.Windows.Forms.LinkLabel linkQRCodeLogin;
	}
}
