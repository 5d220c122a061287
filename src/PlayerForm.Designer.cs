using System;
using System.Windows.Forms;

namespace SoldeMex
{
    partial class PlayerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerForm));
            panel1 = new mypanel();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Black;
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1125, 632);
            panel1.TabIndex = 0;
            panel1.MouseMove += panel1_MouseMove;
            // 
            // PlayerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Black;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new System.Drawing.Size(1125, 632);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "PlayerForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "TestForm";
            Activated += PlayerForm_Activated;
            FormClosed += PlayerForm_FormClosed;
            Paint += TestForm_Paint;
            ResumeLayout(false);

        }

        #endregion

        public delegate void MessengerDelegate(IntPtr o);//声明一个委托  
        public MessengerDelegate frontclick;
        public delegate void CloseForm(object o, EventArgs e);
        public CloseForm closeplayform;
        public delegate void ShowFormAndBright();
        public ShowFormAndBright showBroght;

        private mypanel panel1;
        private System.Drawing.Image musicImage = SoldeMex.Properties.Resources.music;
        public const Int32 WM_SYSCOMMAND = 0x112;
        public const Int32 SC_MOVE = 0xF010;
        public const Int32 HTCAPTION = 0x0002;



        private void TestForm_Paint(object sender, PaintEventArgs e)
        {

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "TestForm_Paint" + Size.ToString(), false, "business");
            if (frontclick != null)
            {
                frontclick(this.Handle);
            }

        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (!this.DesignMode)
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    if (m.WParam.ToInt64() == 0xF120)
                    {
                        if (showBroght != null)
                        {
                            showBroght();
                        }

                    }

                }

            }
        }

        public void miniclick()
        {
            this.WindowState = FormWindowState.Minimized;

        }


        public void setFormText(String name)
        {
            this.Text = name;
        }



        public void setmusicbackupNULL()
        {
            this.panel1.BackgroundImage = null;
            this.BackgroundImage = null;
        }

        public void setmusicbackup()
        {
            this.panel1.BackgroundImage = musicImage;
            this.BackgroundImage = musicImage;
        }
        public bool isBackMusic()
        {
            bool isback = false;
            if (this.panel1.BackgroundImage == musicImage && this.BackgroundImage == musicImage)
            {
                isback = true;
            }
            return isback;
        }

        public void setmusicbackupFinish()
        {
            this.panel1.BackgroundImage = SoldeMex.Properties.Resources.def_vid;
            this.BackgroundImage = SoldeMex.Properties.Resources.def_vid;
        }

        public void Setsize(System.Drawing.Size newsize)
        {
        }

        public IntPtr Gethande()
        {
            return panel1.Handle;
        }

        private void PlayerForm_Activated(object sender, EventArgs e)
        {
            if (frontclick != null)
            {
                frontclick(this.Handle);
            }

        }

        private void PlayerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (closeplayform != null)
            {
                closeplayform(sender, e);
            }
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
        }

    }
}
