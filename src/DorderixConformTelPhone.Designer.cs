namespace SoldeMex
{
    partial class DorderixConformTelPhone
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DorderixConformTelPhone));
            this.ConfirmLb = new System.Windows.Forms.Label();
            this.ConfirmLb2 = new System.Windows.Forms.Label();
            this.dorderixConfirmCode1 = new DorderixConfirmCode();
            this.sendConfirmBt = new DorderixButton();
            this.dorderixButton1 = new DorderixButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.errorlb = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ConfirmLb
            // 
            this.ConfirmLb.AutoSize = true;
            this.ConfirmLb.BackColor = System.Drawing.Color.White;
            this.ConfirmLb.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ConfirmLb.Location = new System.Drawing.Point(20, 73);
            this.ConfirmLb.Name = "ConfirmLb";
            this.ConfirmLb.Size = new System.Drawing.Size(69, 25);
            this.ConfirmLb.TabIndex = 0;
            this.ConfirmLb.Text = "验证码";
            // 
            // ConfirmLb2
            // 
            this.ConfirmLb2.AutoSize = true;
            this.ConfirmLb2.BackColor = System.Drawing.Color.White;
            this.ConfirmLb2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ConfirmLb2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(155)))), ((int)(((byte)(176)))));
            this.ConfirmLb2.Location = new System.Drawing.Point(22, 100);
            this.ConfirmLb2.Name = "ConfirmLb2";
            this.ConfirmLb2.Size = new System.Drawing.Size(176, 17);
            this.ConfirmLb2.TabIndex = 1;
            this.ConfirmLb2.Text = "已经发送至手机100000000000";
            // 
            // dorderixConfirmCode1
            // 
            this.dorderixConfirmCode1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dorderixConfirmCode1.ClearLocation = new System.Drawing.Point(0, 0);
            this.dorderixConfirmCode1.EmptyTextLocation = new System.Drawing.Point(17, 17);
            this.dorderixConfirmCode1.EmptyTextTip = "验证码";
            this.dorderixConfirmCode1.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.dorderixConfirmCode1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.dorderixConfirmCode1.IsOnlyRead = false;
            this.dorderixConfirmCode1.IsRoundRect = true;
            this.dorderixConfirmCode1.Location = new System.Drawing.Point(25, 128);
            this.dorderixConfirmCode1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixConfirmCode1.Name = "dorderixConfirmCode1";
            this.dorderixConfirmCode1.Radius = 3;
            this.dorderixConfirmCode1.Size = new System.Drawing.Size(178, 48);
            this.dorderixConfirmCode1.TabIndex = 2;
            // 
            // sendConfirmBt
            // 
            this.sendConfirmBt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.sendConfirmBt.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.sendConfirmBt.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.sendConfirmBt.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(93)))), ((int)(((byte)(224)))));
            this.sendConfirmBt.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.sendConfirmBt.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            this.sendConfirmBt.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.sendConfirmBt.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(146)))), ((int)(((byte)(255)))));
            this.sendConfirmBt.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.sendConfirmBt.ButtonbackImage = null;
            this.sendConfirmBt.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.sendConfirmBt.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.sendConfirmBt.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(93)))), ((int)(((byte)(224)))));
            this.sendConfirmBt.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.sendConfirmBt.ButtonMouseDownImage = null;
            this.sendConfirmBt.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            this.sendConfirmBt.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.sendConfirmBt.ButtonMouseOverImage = null;
            this.sendConfirmBt.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.sendConfirmBt.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.sendConfirmBt.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.sendConfirmBt.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.sendConfirmBt.EnableForColor = System.Drawing.Color.White;
            this.sendConfirmBt.EnableImage = null;
            this.sendConfirmBt.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.sendConfirmBt.ForBackColor = System.Drawing.Color.White;
            this.sendConfirmBt.ForMouseDownBackColor = System.Drawing.Color.White;
            this.sendConfirmBt.ForMouseOverBackColor = System.Drawing.Color.White;
            this.sendConfirmBt.ForText = "发送验证码";
            this.sendConfirmBt.ForTextend = null;
            this.sendConfirmBt.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.sendConfirmBt.ForTextPosition = new System.Drawing.Point(16, 14);
            this.sendConfirmBt.HasBorder = false;
            this.sendConfirmBt.Highlight = false;
            this.sendConfirmBt.IsChangingColor = true;
            this.sendConfirmBt.IsLeft = false;
            this.sendConfirmBt.IsRoundRect = true;
            this.sendConfirmBt.Location = new System.Drawing.Point(221, 128);
            this.sendConfirmBt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.sendConfirmBt.Name = "sendConfirmBt";
            this.sendConfirmBt.Radius = 3;
            this.sendConfirmBt.Size = new System.Drawing.Size(110, 48);
            this.sendConfirmBt.TabIndex = 0;
            this.sendConfirmBt.Click += new System.EventHandler(this.sendConfirmBt_Click);
            // 
            // dorderixButton1
            // 
            this.dorderixButton1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixButton1.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dorderixButton1.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.dorderixButton1.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(93)))), ((int)(((byte)(224)))));
            this.dorderixButton1.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.dorderixButton1.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            this.dorderixButton1.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.dorderixButton1.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(146)))), ((int)(((byte)(255)))));
            this.dorderixButton1.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.dorderixButton1.ButtonbackImage = null;
            this.dorderixButton1.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixButton1.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixButton1.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(93)))), ((int)(((byte)(224)))));
            this.dorderixButton1.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.dorderixButton1.ButtonMouseDownImage = null;
            this.dorderixButton1.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(105)))), ((int)(((byte)(231)))));
            this.dorderixButton1.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(86)))), ((int)(((byte)(204)))));
            this.dorderixButton1.ButtonMouseOverImage = null;
            this.dorderixButton1.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.dorderixButton1.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.dorderixButton1.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(234)))), ((int)(((byte)(238)))));
            this.dorderixButton1.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.dorderixButton1.Enabled = false;
            this.dorderixButton1.EnableForColor = System.Drawing.Color.White;
            this.dorderixButton1.EnableImage = null;
            this.dorderixButton1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.dorderixButton1.ForBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixButton1.ForText = "确认绑定";
            this.dorderixButton1.ForTextend = null;
            this.dorderixButton1.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.dorderixButton1.ForTextPosition = new System.Drawing.Point(121, 8);
            this.dorderixButton1.HasBorder = false;
            this.dorderixButton1.Highlight = false;
            this.dorderixButton1.IsChangingColor = true;
            this.dorderixButton1.IsLeft = false;
            this.dorderixButton1.IsRoundRect = true;
            this.dorderixButton1.Location = new System.Drawing.Point(24, 216);
            this.dorderixButton1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dorderixButton1.Name = "dorderixButton1";
            this.dorderixButton1.Radius = 3;
            this.dorderixButton1.Size = new System.Drawing.Size(306, 36);
            this.dorderixButton1.TabIndex = 3;
            this.dorderixButton1.Click += new System.EventHandler(this.dorderixButton1_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // errorlb
            // 
            this.errorlb.AutoSize = true;
            this.errorlb.BackColor = System.Drawing.Color.White;
            this.errorlb.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.errorlb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(99)))), ((int)(((byte)(84)))));
            this.errorlb.Location = new System.Drawing.Point(23, 184);
            this.errorlb.Name = "errorlb";
            this.errorlb.Size = new System.Drawing.Size(43, 17);
            this.errorlb.TabIndex = 4;
            this.errorlb.Text = "label1";
            this.errorlb.Visible = false;
            // 
            // DorderixConformTelPhone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 42;
            this.ClientSize = new System.Drawing.Size(348, 291);
            this.Controls.Add(this.errorlb);
            this.Controls.Add(this.dorderixButton1);
            this.Controls.Add(this.sendConfirmBt);
            this.Controls.Add(this.dorderixConfirmCode1);
            this.Controls.Add(this.ConfirmLb2);
            this.Controls.Add(this.ConfirmLb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.m_font = new System.Drawing.Font("Microsoft YaHei", 11.25F);
            this.M_size = new System.Drawing.Size(30, 25);
            this.M_X = 35;
            this.M_Y = 10;
            this.Name = "DorderixConformTelPhone";
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "验证手机号";
            this.TitleLocation = new System.Drawing.Point(19, 12);
            this.Click += new System.EventHandler(this.DorderixConformTelPhone_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ConfirmLb;
        private System.Windows.Forms.Label ConfirmLb2;
        private DorderixConfirmCode dorderixConfirmCode1;
        private DorderixButton sendConfirmBt;
        private DorderixButton dorderixButton1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label errorlb;
    }
}
