using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Last page of the LAN setup wizard: the device is activated and connected.
    /// </summary>
    public class ConnectSuccessPage : Form
    {
        protected Label labelTip;

        public ConnectSuccessPage()
        {
            InitializeComponent();
            ApplyResource();
        }

        public virtual void ApplyResource()
        {
            this.labelTip.Text = LanguageResx.GetLanResx("connectedLsp");
        }

        private void InitializeComponent()
        {
            this.labelTip = new Label();
            this.SuspendLayout();
            this.labelTip.Dock = DockStyle.Fill;
            this.labelTip.Font = new Font("Microsoft YaHei", 10F);
            this.labelTip.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.labelTip);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConnectSuccessPage";
            this.ResumeLayout(false);
        }
    }
}
