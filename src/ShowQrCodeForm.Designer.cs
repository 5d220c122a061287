using SoldeMex.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoldeMex
{
    partial class ShowQrCodeForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DorderixButton btnSaveQRCode;
        private QRcodeControl qRcodeControl;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowQrCodeForm));
            this.qRcodeControl = new SoldeMex.QRcodeControl();
            this.btnSaveQRCode = new DorderixButton();
            this.SuspendLayout();
            // 
            // qRcodeControl
            // 
            this.qRcodeControl.BackColor = System.Drawing.Color.White;
            this.qRcodeControl.Location = new System.Drawing.Point(3, 36);
            this.qRcodeControl.Margin = new System.Windows.Forms.Padding(3, 23, 3, 23);
            this.qRcodeControl.Name = "qRcodeControl";
            this.qRcodeControl.Size = new System.Drawing.Size(379, 366);
            this.qRcodeControl.TabIndex = 25;
            // 
            // btnSaveQRCode
            // 
            this.btnSaveQRCode.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnSaveQRCode.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.btnSaveQRCode.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            this.btnSaveQRCode.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            this.btnSaveQRCode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.btnSaveQRCode.ButtonbackImage = null;
            this.btnSaveQRCode.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnSaveQRCode.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnSaveQRCode.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            this.btnSaveQRCode.ButtonMouseDownImage = null;
            this.btnSaveQRCode.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            this.btnSaveQRCode.ButtonMouseOverImage = null;
            this.btnSaveQRCode.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnSaveQRCode.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnSaveQRCode.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.btnSaveQRCode.EnableImage = null;
            this.btnSaveQRCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveQRCode.ForBackColor = System.Drawing.Color.White;
            this.btnSaveQRCode.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btnSaveQRCode.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btnSaveQRCode.ForText = "保存二维码";
            this.btnSaveQRCode.ForTextPosition = new System.Drawing.Point(75, 9);
            this.btnSaveQRCode.HasBorder = true;
            this.btnSaveQRCode.Highlight = false;
            this.btnSaveQRCode.IsRoundRect = true;
            this.btnSaveQRCode.Location = new System.Drawing.Point(69, 405);
            this.btnSaveQRCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSaveQRCode.Name = "btnSaveQRCode";
            this.btnSaveQRCode.Radius = 3;
            this.btnSaveQRCode.Size = new System.Drawing.Size(236, 40);
            this.btnSaveQRCode.TabIndex = 24;
            this.btnSaveQRCode.Click += new System.EventHandler(this.OnBtnSaveQRCode);
            // 
            // ShowQrCodeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(385, 480);
            this.Controls.Add(this.qRcodeControl);
            this.Controls.Add(this.btnSaveQRCode);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ShowQrCodeForm";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查看二维码";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
