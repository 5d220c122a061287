using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Page of the login window shown while a device read from a QR code is looked for on the
    /// remote channel. SetFailed(true) turns it into a failure notice; the back button hides the
    /// page, and the login window then reads GetFailed to decide what to show.
    /// </summary>
    public class OrbwebSearchPage : Form
    {
        private bool m_bFailed = false;
        private Label labelTip;
        private DorderixButton btnBack;

        public OrbwebSearchPage()
        {
            InitializeComponent();
            SetFailed(false);
        }

        public void SetFailed(bool bFailed)
        {
            m_bFailed = bFailed;
            this.labelTip.Text = bFailed ? LanguageResx.GetLanResx("offline") : LanguageResx.GetLanResx("scanningLsp");
            this.labelTip.ForeColor = bFailed ? Color.Red : Color.FromArgb(75, 75, 75);
            this.btnBack.ForText = LanguageResx.GetLanResx("backLsp");
        }

        public bool GetFailed()
        {
            return m_bFailed;
        }

        private void OnBtnBackClick(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void InitializeComponent()
        {
            this.labelTip = new Label();
            this.btnBack = new DorderixButton();
            this.SuspendLayout();
            this.labelTip.Location = new Point(20, 120);
            this.labelTip.Size = new Size(360, 40);
            this.labelTip.Font = new Font("Microsoft YaHei", 10F);
            this.labelTip.TextAlign = ContentAlignment.MiddleCenter;
            this.btnBack.Location = new Point(145, 200);
            this.btnBack.Size = new Size(110, 32);
            this.btnBack.Click += new EventHandler(this.OnBtnBackClick);
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.btnBack);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "OrbwebSearchPage";
            this.ResumeLayout(false);
        }
    }
}
