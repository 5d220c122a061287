/*
 * A borderless waiting dialog with a spinning indicator, a greeting, the user's name and a cancel
 * button, its texts coming from LanguageResx. The owner assigns BtnCancelLoginClick to learn of a
 * cancel and may call SetUserName or SetButtonEnable while the dialog shows. On load the greeting
 * is filled, and the name is read from DataInfoManager only if none was set beforehand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SoldeMex
{
    public class LoggingInForm : Form
    {

        public delegate void BtnClickEventHandle(object sender, EventArgs e);
        /// <summary>
        /// This is a plain delegate field, not an event, so any holder can assign or invoke it. It
        /// stays null until the owner sets it, and then the click is dropped.
        /// </summary>
        public BtnClickEventHandle BtnCancelLoginClick;

        public LoggingInForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the controls it localizes are created
            // there. Their designer texts are overwritten here.
            ApplyResource();
        }

        public void ApplyResource()
        {
            this.btnCancerLogin.ForText = LanguageResx.GetLanResx("btnCancerLoginLif");
            this.label2.Text = LanguageResx.GetLanResx("label2Lif");
            Refresh();
        }


        private void OnBtnCancerLoginClick(Object sender, EventArgs e)
        {
            if (null != this.BtnCancelLoginClick)
            {
                BtnCancelLoginClick(sender, e);
            }
        }

        public void SetButtonEnable(Boolean enable)
        {
            this.btnCancerLogin.Enabled = enable;
        }

        public void SetUserName(string userName)
        {
                // A null name leaves the previous text in place, while an empty string is still
                // applied.
                if (null != userName)
                {
                    this.lableUserName.Text = userName;
                }
        }

        private void OnLoad(Object sender, EventArgs e)
        {
            this.labelHellow.Text = GetCurrentTime();
            // A name given through SetUserName before the form loads takes precedence over the
            // stored current user.
            if (this.lableUserName.Text == "")
            {
                this.lableUserName.Text = DataInfoManager.GetCurrentUserName();
            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初始化5", false, "business");
        }

        /// <summary>
        /// Returns the localized greeting resource as it is; no clock is read.
        /// </summary>
        private string GetCurrentTime()
        {
            string showedText = "";

            showedText = LanguageResx.GetLanResx("morLf");

            return showedText;
        }

        private void OnKeyPress(Object sender, KeyPressEventArgs e)
        {
            
        }

        private void OnKeyDown(Object sender, KeyEventArgs e)
        {
           
        }

        private void OnPreKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            
        }

        #region Windows Form Designer generated code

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoggingInForm));
            this.labelHellow = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lableUserName = new System.Windows.Forms.Label();
            this.btnCancerLogin = new SoldeMex.DorderixButton();
            this.loadingCircle2 = new CNPOPSOFT.Controls.LoadingCircle();
            this.SuspendLayout();

            this.labelHellow.AutoSize = true;
            this.labelHellow.Font = new System.Drawing.Font("Microsoft YaHei", 12);
            this.labelHellow.ForeColor = System.Drawing.Color.FromArgb(5, 67, 124);
            this.labelHellow.Location = new System.Drawing.Point(118, 24);
            this.labelHellow.Name = "labelHellow";
            this.labelHellow.Size = new System.Drawing.Size(0, 21);
            this.labelHellow.TabIndex = 3;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 9);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(75,75,75);
            this.label2.Location = new System.Drawing.Point(120, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "正在登录，请稍候...";

            this.lableUserName.AutoSize = true;
            this.lableUserName.Font = new System.Drawing.Font("Microsoft YaHei", 12);
            this.lableUserName.ForeColor = System.Drawing.Color.FromArgb(5, 67, 124);
            this.lableUserName.Location = new System.Drawing.Point(187, 24);
            this.lableUserName.Name = "lableUserName";
            this.lableUserName.Size = new System.Drawing.Size(0, 21);
            this.lableUserName.TabIndex = 5;
            //
            // btnCancerLogin
            //
            this.btnCancerLogin.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCancerLogin.BorderBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.btnCancerLogin.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(35, 123, 198);
            this.btnCancerLogin.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(24, 91, 174);
            this.btnCancerLogin.ButtonBackColor = System.Drawing.Color.FromArgb(31, 111, 190);
            this.btnCancerLogin.ButtonbackImage = null;
            this.btnCancerLogin.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnCancerLogin.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnCancerLogin.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(35, 123, 198);
            this.btnCancerLogin.ButtonMouseDownImage = null;
            this.btnCancerLogin.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(24, 91, 174);
            this.btnCancerLogin.ButtonMouseOverImage = null;
            this.btnCancerLogin.EnableBackColor = System.Drawing.Color.FromArgb(204, 206, 219);
            this.btnCancerLogin.EnableBorderColor = System.Drawing.Color.FromArgb(204, 206, 219);
            this.btnCancerLogin.EnableForColor = System.Drawing.Color.White;
            this.btnCancerLogin.EnableImage = null;
            this.btnCancerLogin.Font = new System.Drawing.Font("Microsoft YaHei", 12, System.Drawing.FontStyle.Bold);
            this.btnCancerLogin.ForBackColor = System.Drawing.Color.White;
            this.btnCancerLogin.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btnCancerLogin.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btnCancerLogin.ForText = "取消";
            this.btnCancerLogin.ForTextPosition = new System.Drawing.Point(138, 12);
            this.btnCancerLogin.HasBorder = true;
            this.btnCancerLogin.Highlight = false;
            this.btnCancerLogin.IsRoundRect = true;
            this.btnCancerLogin.Location = new System.Drawing.Point(18, 276);
            this.btnCancerLogin.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnCancerLogin.Name = "btnCancerLogin";
            this.btnCancerLogin.Radius = 2;
            this.btnCancerLogin.Size = new System.Drawing.Size(318, 47);
            this.btnCancerLogin.TabIndex = 1;
            this.btnCancerLogin.Click += new System.EventHandler(this.OnBtnCancerLoginClick);
            //
            // loadingCircle2
            //
            this.loadingCircle2.Active = true;
            this.loadingCircle2.Color = System.Drawing.Color.FromArgb(74, 120, 240);
            this.loadingCircle2.InnerCircleRadius = 15;
            this.loadingCircle2.Location = new System.Drawing.Point(37, 24);
            this.loadingCircle2.Name = "loadingCircle2";
            this.loadingCircle2.NumberSpoke = 13;
            this.loadingCircle2.OuterCircleRadius = 13;
            this.loadingCircle2.RotationSpeed = 50;
            this.loadingCircle2.Size = new System.Drawing.Size(63, 56);
            this.loadingCircle2.SpokeThickness = 6;
            this.loadingCircle2.StylePreset = CNPOPSOFT.Controls.LoadingCircle.StylePresets.IE7;
            this.loadingCircle2.TabIndex = 7;

            //
            // LoggingInForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(356, 367);
            this.Controls.Add(this.loadingCircle2);
            this.Controls.Add(this.lableUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelHellow);
            this.Controls.Add(this.btnCancerLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LoggingInForm";
            this.Text = "LoggingForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnPreKeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private SoldeMex.DorderixButton btnCancerLogin;
        private CNPOPSOFT.Controls.LoadingCircle loadingCircle2;
        private Label labelHellow;
        private Label label2;
        private Label lableUserName;
    }
}
