using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// The settings window. It hosts the common settings page (CommonSet, language and start-up
    /// switches), the device information page and the about page, and offers the account actions. The account
    /// actions close this window and are raised as events for the main window to carry out.
    /// </summary>
    public class DorderixSetting : SoldeMex.Forms.DorderixBaseForm
    {
        public CommonSet m_commonset;
        public DeviceInfoPage m_deviceInfoPage;
        public about m_about;

        public event EventHandler ModifyPwdClick;
        public event EventHandler DeviceInfoClick;
        public event EventHandler CommonSettingClick;
        public event EventHandler ChangeAccountClick;
        public event EventHandler ChangeDeviceClick;

        private DorderixButton btnCommon;
        private DorderixButton btnDeviceInfo;
        private DorderixButton btnAbout;
        private DorderixButton btnCommonSetting;
        private DorderixButton btnDeviceDetail;
        private DorderixButton btnModifyPwd;
        private DorderixButton btnChangeAccount;
        private DorderixButton btnChangeDevice;
        private Panel panelPage;

        public DorderixSetting()
        {
            InitializeComponent();
            m_commonset = new CommonSet();
            m_commonset.TopLevel = false;
            m_commonset.FormBorderStyle = FormBorderStyle.None;
            m_commonset.Parent = panelPage;
            m_commonset.Dock = DockStyle.Fill;

            m_deviceInfoPage = new DeviceInfoPage();
            m_deviceInfoPage.TopLevel = false;
            m_deviceInfoPage.FormBorderStyle = FormBorderStyle.None;
            m_deviceInfoPage.Parent = panelPage;
            m_deviceInfoPage.Dock = DockStyle.Fill;

            m_about = new about();
            m_about.TopLevel = false;
            m_about.Parent = panelPage;
            m_about.Dock = DockStyle.Fill;

            ShowPage(m_commonset);
            ApplyResource();
        }

        public void ApplyResource()
        {
            this.Text = LanguageResx.GetLanResx("SettingForm.Text");
            btnCommon.ForText = LanguageResx.GetLanResx("common");
            btnDeviceInfo.ForText = LanguageResx.GetLanResx("deviceinfo");
            btnAbout.ForText = LanguageResx.GetLanResx("AboutStripMenuItem.Text");
            btnCommonSetting.ForText = LanguageResx.GetLanResx("thisCsf");
            btnDeviceDetail.ForText = LanguageResx.GetLanResx("deviceInfoToolStripMenu.Text");
            btnModifyPwd.ForText = LanguageResx.GetLanResx("headerMpf");
            btnChangeAccount.ForText = LanguageResx.GetLanResx("changeAccountToolStripMenu.Text");
            btnChangeDevice.ForText = LanguageResx.GetLanResx("changeDeviceToolStripMenu.Text");
            m_commonset.ApplyResource();
            m_deviceInfoPage.ApplyResource();
            m_about.ApplyResource();
            this.Refresh();
        }

        private void ShowPage(Form page)
        {
            m_commonset.Visible = (page == m_commonset);
            m_deviceInfoPage.Visible = (page == m_deviceInfoPage);
            m_about.Visible = (page == m_about);
        }

        /// <summary>
        /// Mono disables the other forms while a dialog is modal, the hosted pages among them the
        /// first time; the pages belong to this dialog and take input again.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_commonset.Enabled = true;
            m_deviceInfoPage.Enabled = true;
            m_about.Enabled = true;
        }

        private void OnBtnCommonClick(object sender, EventArgs e)
        {
            ShowPage(m_commonset);
        }

        private void OnBtnDeviceInfoClick(object sender, EventArgs e)
        {
            ShowPage(m_deviceInfoPage);
        }

        private void OnBtnAboutClick(object sender, EventArgs e)
        {
            ShowPage(m_about);
        }

        /// <summary>
        /// Closes this window and raises the action once the modal loop has returned.
        /// </summary>
        private void RaiseAfterClose(EventHandler handler, EventArgs e)
        {
            if (handler != null)
            {
                this.BeginInvoke(handler, this, e);
            }
            this.Close();
        }

        private void OnBtnCommonSettingClick(object sender, EventArgs e)
        {
            RaiseAfterClose(CommonSettingClick, e);
        }

        private void OnBtnDeviceDetailClick(object sender, EventArgs e)
        {
            RaiseAfterClose(DeviceInfoClick, e);
        }

        private void OnBtnModifyPwdClick(object sender, EventArgs e)
        {
            RaiseAfterClose(ModifyPwdClick, e);
        }

        private void OnBtnChangeAccountClick(object sender, EventArgs e)
        {
            RaiseAfterClose(ChangeAccountClick, e);
        }

        private void OnBtnChangeDeviceClick(object sender, EventArgs e)
        {
            RaiseAfterClose(ChangeDeviceClick, e);
        }

        private DorderixButton NewButton(int y, EventHandler handler)
        {
            DorderixButton btn = new DorderixButton();
            btn.Location = new Point(10, y);
            btn.Size = new Size(130, 30);
            btn.Click += handler;
            this.Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.panelPage = new Panel();
            this.panelPage.Location = new Point(150, 40);
            this.panelPage.Size = new Size(441, 337);
            this.panelPage.BackColor = Color.White;
            this.Controls.Add(this.panelPage);
            this.btnCommon = NewButton(50, new EventHandler(this.OnBtnCommonClick));
            this.btnDeviceInfo = NewButton(85, new EventHandler(this.OnBtnDeviceInfoClick));
            this.btnAbout = NewButton(120, new EventHandler(this.OnBtnAboutClick));
            this.btnCommonSetting = NewButton(175, new EventHandler(this.OnBtnCommonSettingClick));
            this.btnDeviceDetail = NewButton(210, new EventHandler(this.OnBtnDeviceDetailClick));
            this.btnModifyPwd = NewButton(245, new EventHandler(this.OnBtnModifyPwdClick));
            this.btnChangeAccount = NewButton(280, new EventHandler(this.OnBtnChangeAccountClick));
            this.btnChangeDevice = NewButton(315, new EventHandler(this.OnBtnChangeDeviceClick));
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(600, 390);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "DorderixSetting";
            this.ResumeLayout(false);
        }
    }
}
