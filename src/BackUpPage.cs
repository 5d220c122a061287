using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Backup page of the LAN setup wizard; the wizard creates it but does not show it.
    /// </summary>
    public class BackUpPage : Form
    {
        private Label labelTip;

        public BackUpPage()
        {
            InitializeComponent();
            ApplyResource();
        }

        public void ApplyResource()
        {
            this.labelTip.Text = LanguageResx.GetLanResx("BtnAutoBackUp.ForText");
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
            this.Name = "BackUpPage";
            this.ResumeLayout(false);
        }
    }
}
