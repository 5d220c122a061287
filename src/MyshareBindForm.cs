using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Page of the "My share" tab while the account has no share session: it asks to bind a
    /// phone number (tip 0), to confirm the bound number (tip 1), or tells that the device
    /// firmware has no sharing (tip 2). Its timer watches for the session and then raises
    /// changeForm so the main window shows the share list.
    /// </summary>
    public class MyshareBindForm : BaseForm
    {
        public delegate void EventStatusInfo(object sender, EventArgs e);
        public delegate void EventchangeForm(object sender, EventArgs e);

        public event EventStatusInfo SetStatusInfo;
        public event EventStatusInfo SetStatusImage;
        public event EventchangeForm changeForm;

        private int m_nTips = 0;
        private Label labelTip;
        private DorderixButton btnBind;
        private Timer timerCheck;
        private System.ComponentModel.IContainer components;

        public MyshareBindForm()
        {
            InitializeComponent();
        }

        public void settips(int nTips)
        {
            m_nTips = nTips;
            string tel = GetShareTel();
            if (nTips == 0)
            {
                labelTip.Text = LanguageResx.GetLanResx("noAddTel");
                btnBind.ForText = LanguageResx.GetLanResx("bindTel");
                btnBind.Visible = true;
            }
            else if (nTips == 1)
            {
                labelTip.Text = LanguageResx.GetLanResx("confirmnow1") + DataInfoManager.ReplaceTelnumber(tel) + LanguageResx.GetLanResx("confirmnow2");
                btnBind.ForText = LanguageResx.GetLanResx("confirmTel");
                btnBind.Visible = true;
            }
            else
            {
                labelTip.Text = "The device firmware does not support sharing. Update the device to use it.";
                btnBind.Visible = false;
            }
        }

        public void settimer(bool bEnable)
        {
            timerCheck.Enabled = bEnable;
        }

        private static string GetShareTel()
        {
            return DataInfoManager.GetShareTel(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
        }

        private void OnBtnBindClick(object sender, EventArgs e)
        {
            if (m_nTips == 0)
            {
                DorderixBindTelForm bindTelForm = new DorderixBindTelForm();
                bindTelForm.IsChangeFont = true;
                bindTelForm.StartPosition = FormStartPosition.CenterScreen;
                bindTelForm.ShowDialog();
            }
            else if (m_nTips == 1)
            {
                // as the share button does: the code is sent first, the form then counts down
                string area = DataInfoManager.GetAreaCode(DataInfoManager.GetCurrentUserName(), DataInfoManager.GetLoginDevice().m_strSerialNo);
                string code = RequestManager.SendVerification(GetShareTel(), area);
                DorderixConformTelPhone conformForm = new DorderixConformTelPhone();
                conformForm.ShowerrorMsg(code);
                conformForm.settimerText();
                conformForm.StartPosition = FormStartPosition.CenterScreen;
                conformForm.ShowDialog();
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            if (m_nTips == 2)
            {
                return;
            }
            string tel = GetShareTel();
            if (string.IsNullOrEmpty(tel))
            {
                return;
            }
            if (!string.IsNullOrEmpty(DataInfoManager.shareSessionId))
            {
                timerCheck.Enabled = false;
                if (changeForm != null)
                {
                    changeForm(this, e);
                }
            }
            else if (m_nTips == 0)
            {
                settips(1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelTip = new Label();
            this.btnBind = new DorderixButton();
            this.timerCheck = new Timer(this.components);
            this.SuspendLayout();
            this.labelTip.Location = new Point(100, 150);
            this.labelTip.Size = new Size(600, 60);
            this.labelTip.Font = new Font("Microsoft YaHei", 10F);
            this.labelTip.TextAlign = ContentAlignment.MiddleCenter;
            // set here: inside the main window the label would take its white text colour
            this.labelTip.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnBind.Location = new Point(325, 230);
            this.btnBind.Size = new Size(150, 34);
            this.btnBind.Click += new EventHandler(this.OnBtnBindClick);
            this.timerCheck.Interval = 1000;
            this.timerCheck.Tick += new EventHandler(this.OnTimerTick);
            this.BackColor = Color.White;
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.btnBind);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MyshareBindForm";
            this.ResumeLayout(false);
        }
    }
}
