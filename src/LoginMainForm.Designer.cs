namespace SoldeMex
{
    partial class LoginMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginMainForm));
            this.panel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.loginTimer = new System.Windows.Forms.Timer(this.components);
            this.btnHelp = new DorderixButton();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.label1);
            this.panel.Location = new System.Drawing.Point(2, 76);
            this.panel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(350, 365);
            this.panel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(299, 349);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "V1.6.6";
            // 
            // loginTimer
            // 
            this.loginTimer.Enabled = true;
            this.loginTimer.Tick += new System.EventHandler(this.OnLoginTimer);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnHelp.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.BorderBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.btnHelp.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.btnHelp.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(119)))), ((int)(((byte)(240)))));
            this.btnHelp.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.ButtonBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.btnHelp.ButtonbackImage = global::SoldeMex.Properties.Resources.help_nor_1_;
            this.btnHelp.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnHelp.ButtonImageSize = new System.Drawing.Size(25, 20);
            this.btnHelp.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(91)))), ((int)(((byte)(40)))));
            this.btnHelp.ButtonMouseDownImage = global::SoldeMex.Properties.Resources.help_hov;
            this.btnHelp.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(140)))), ((int)(((byte)(252)))));
            this.btnHelp.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.btnHelp.ButtonMouseOverImage = global::SoldeMex.Properties.Resources.help_hov;
            this.btnHelp.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnHelp.EnableBackColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.btnHelp.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnHelp.EnableBorderColorLeft = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.btnHelp.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnHelp.EnableImage = null;
            this.btnHelp.Font = new System.Drawing.Font("Microsoft YaHei", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHelp.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.btnHelp.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btnHelp.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btnHelp.ForText = "";
            this.btnHelp.ForTextend = null;
            this.btnHelp.ForTextEndPosition = new System.Drawing.Point(0, 0);
            this.btnHelp.ForTextPosition = new System.Drawing.Point(4, 1);
            this.btnHelp.HasBorder = false;
            this.btnHelp.Highlight = false;
            this.btnHelp.IsChangingColor = false;
            this.btnHelp.IsLeft = false;
            this.btnHelp.IsRoundRect = false;
            this.btnHelp.Location = new System.Drawing.Point(276, 5);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Radius = 3;
            this.btnHelp.Size = new System.Drawing.Size(28, 20);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Click += new System.EventHandler(this.OnBtnHelpClick);
            // 
            // LoginMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = false;
            this.ClientSize = new System.Drawing.Size(356, 451);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "LoginMainForm";
            this.Padding = new System.Windows.Forms.Padding(33, 95, 33, 32);
            this.ReSizable = false;
            this.Text = "Nimbus私有网盘";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClose);
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Timer loginTimer;
        private DorderixButton btnHelp;
        private System.Windows.Forms.Label label1;
    }
}
