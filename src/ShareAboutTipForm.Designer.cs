using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    partial class ShareAboutTipForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label tipText;
        [Category("是否圆角")]
        private bool isRadius = true;
        public bool IsRadius
        {
            set { if (isRadius != value) { isRadius = value; this.Invalidate(); } }
            get { return isRadius; }
        }
        [Category("半径大小")]
        private int radius = 4;
        public int Radius
        {
            set { if (radius != value) { radius = value; this.Invalidate(); } }
            get { return radius; }
        }


        private double second = 1; //显示1秒就自动消失
        private System.Windows.Forms.Timer m_showTimer = null;  //显示间隔定时器

        private System.DateTime m_startTime = System.DateTime.Now;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareAboutTipForm));
            this.tipText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tipText
            // 
            this.tipText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tipText.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tipText.ForeColor = System.Drawing.Color.White;
            this.tipText.Location = new System.Drawing.Point(23, 18);
            this.tipText.Name = "tipText";
            this.tipText.Size = new System.Drawing.Size(108, 35);
            this.tipText.TabIndex = 0;
            this.tipText.Text = "链接和提取码已复制到剪切板";
            // 
            // ShareAboutTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(148, 64);
            this.Controls.Add(this.tipText);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShareAboutTipForm";
            this.Text = "提示";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
