using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Help window of the login screen: how a device is reached and logged in to.
    /// </summary>
    public class HelpForm : SoldeMex.Forms.DorderixBaseForm
    {
        private Label labelHelp;
        private DorderixButton btnOK;

        public HelpForm()
        {
            InitializeComponent();
            this.Text = LanguageResx.GetLanResx("promptMsf");
            this.btnOK.ForText = LanguageResx.GetLanResx("okHmb");
        }

        private void OnBtnOKClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelHelp = new Label();
            this.btnOK = new DorderixButton();
            this.SuspendLayout();
            this.labelHelp.Location = new Point(30, 50);
            this.labelHelp.Size = new Size(380, 130);
            this.labelHelp.Font = new Font("Microsoft YaHei", 9F);
            this.labelHelp.Text = "Enter the serial number, IP address or UID of the device, the user name and the password, then log in.\r\n\r\n"
                + "Use the LAN scan to find and activate a device on this network, or log in with a picture of the device QR code.";
            this.btnOK.Location = new Point(320, 195);
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(440, 245);
            this.Controls.Add(this.labelHelp);
            this.Controls.Add(this.btnOK);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "HelpForm";
            this.ResumeLayout(false);
        }
    }
}
