/*
 * Drives a four-step wizard that finds a device on the local network, sets its admin password,
 * shows its disks and ends on a connected page. Page forms are hosted inside mainPanel, and
 * m_nPageIndex chooses which one is visible. The Next button moves forward, and on the password
 * step it starts a worker that runs DeviceActive. That worker creates the admin account, logs in
 * and fetches the disk list, waiting for each reply from MessageManager. The worker reports
 * success through flags that a 50 ms UI timer polls, and the timer also re-lays out and re-enables
 * the step buttons on every tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoldeMex.Forms;
using SoldeMex.LANScanPage;

namespace SoldeMex
{
    /// <summary>
    /// The only external inputs are the device search page's selection and the password page's
    /// input. The only outputs are the getters, ExperientClick and the form's exit result.
    /// </summary>
    public class LANScanForm : LanScanBaseForm
    {
        private BackUpPage m_backUpPage;
        private ConnectSuccessPage m_connectSuccessPage;
        private DeviceSearchPage m_deviceSearchPage;
        private HardDiskManagePage m_hardDiskManagePage;
        private SetLoginPasswordPage m_setLoginPasswordPage;
        private StateSelectPage m_stateSelectPage;
        /// <summary>
        /// Index in this list is the page index: 0 search, 1 password, 2 disks, 3 connected. The
        /// caption and link lists are read with the same index, so all of them must stay in step.
        /// </summary>
        private List<Form> m_listForms = new List<Form>();
        private List<string> m_listCaptions = new List<string>();
        private List<string> m_listLabels = new List<string>();
        private List<string> m_listLinks = new List<string>();
        /// <summary>
        /// Captions for pages 0 to 3 in order. Entry 0 is overwritten at runtime once devices are
        /// found.
        /// </summary>
        private string[] m_strCaptions = {
            LanguageResx.GetLanResx("scanLanLsp"),
            LanguageResx.GetLanResx("createPsdLsp"), LanguageResx.GetLanResx("hddManLsp"),
            LanguageResx.GetLanResx("connectedLsp")
        };

        private string[] m_strLabels = {
            "", LanguageResx.GetLanResx("resetPsdTipLsp"), "",
            ""
        };

        private string[] m_strLinks = {"", "", "", ""};
        /// <summary>
        /// Static, so every instance of this wizard shares the same selected device. It is refilled
        /// by ref from the search page on each timer tick while page 0 is shown.
        /// </summary>
        public static DeviceInfo m_checkedDeviceItem = new DeviceInfo();
        private string strPassword = "";
        /// <summary>
        /// Stays Cancel unless the user leaves through the final step, which sets OK.
        /// </summary>
        private DialogResult m_resault = DialogResult.Cancel;
        private int m_nPageIndex = 0;
        /// <summary>
        /// Set when the chosen device is already activated. Going back from page 3 then returns to
        /// page 0, because pages 1 and 2 were skipped.
        /// </summary>
        private bool m_bHasActived = false;
        /// <summary>
        /// Written by the worker thread and consumed once by OnTimerTick, which moves to the disk
        /// page and clears it.
        /// </summary>
        private bool m_bActiveSuccess = false;
        /// <summary>
        /// Set only when admin creation, login and disk listing all succeed. It gates the
        /// ExperientClick event on the final step.
        /// </summary>
        private bool m_bDirectLogin = false;
        private DorderixThread m_activeDeviceThread = null;
        /// <summary>
        /// True while DeviceActive runs. SetStepButtonEnable reads it to lock both buttons and show
        /// the activating text.
        /// </summary>
        private bool m_bIsActiving = false;

        public LANScanForm()
        {
            InitializeComponent();
            // Outer size matches the ClientSize set in InitializeComponent, so Width is 554 in the
            // centring maths below.
            Size = new Size(554, 494);
        }


        /// <summary>
        /// Appends rather than replaces, so a second call adds entries after the first set, and
        /// indexes 0 to 3 keep the first values. All three arrays must exist: a null array throws
        /// on Count().
        /// </summary>
        public void InitCaptionList(string[] strCaptions, string[] strLabels, string[] strLinks)
        {
            if (m_listCaptions == null || m_listLabels == null || m_listLinks == null)
            {
                return;
            }

            for (int i = 0; i < strCaptions.Count(); i++)
            {
                m_listCaptions.Add(strCaptions[i]);
            }
            for (int i = 0; i < strLabels.Count(); i++)
            {
                m_listLabels.Add(strLabels[i]);
            }
            for (int i = 0; i < strLinks.Count(); i++)
            {
                m_listLinks.Add(strLinks[i]);
            }
        }

        /// <summary>
        /// Each page is made non-top-level so it can be parented into mainPanel and fill it. Only
        /// four of the six pages go into m_listForms, and that list defines the navigable steps.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            m_deviceSearchPage = new DeviceSearchPage();
            m_deviceSearchPage.TopLevel = false;
            m_deviceSearchPage.Parent = mainPanel;
            m_deviceSearchPage.Dock = DockStyle.Fill;

            m_stateSelectPage = new StateSelectPage();
            m_stateSelectPage.TopLevel = false;
            m_stateSelectPage.Parent = mainPanel;
            m_stateSelectPage.Dock = DockStyle.Fill;

            m_setLoginPasswordPage = new SetLoginPasswordPage();
            m_setLoginPasswordPage.TopLevel = false;
            m_setLoginPasswordPage.Parent = mainPanel;
            m_setLoginPasswordPage.Dock = DockStyle.Fill;

            m_hardDiskManagePage = new HardDiskManagePage();
            m_hardDiskManagePage.TopLevel = false;
            m_hardDiskManagePage.Parent = mainPanel;
            m_hardDiskManagePage.Dock = DockStyle.Fill;

            m_backUpPage = new BackUpPage();
            m_backUpPage.TopLevel = false;
            m_backUpPage.Parent = mainPanel;
            m_backUpPage.Dock = DockStyle.Fill;

            m_connectSuccessPage = new ConnectSuccessPage();
            m_connectSuccessPage.TopLevel = false;
            m_connectSuccessPage.Parent = mainPanel;
            m_connectSuccessPage.Dock = DockStyle.Fill;

            m_listForms.Clear();
            m_listForms.Add(m_deviceSearchPage);
            m_listForms.Add(m_setLoginPasswordPage);
            m_listForms.Add(m_hardDiskManagePage);
            m_listForms.Add(m_connectSuccessPage);

            // Both step buttons start hidden and disabled. SetStepButtonLocation and
            // SetStepButtonEnable reveal them on later timer ticks once the search page reports
            // devices.
            btnNextStep.ForText = LanguageResx.GetLanResx("nextLsp");
            btnLastStep.Enabled = false;
            btnNextStep.Enabled = false;

            btnLastStep.Visible = false;
            btnNextStep.Visible = false;

            // Must run before the caption lookup below, since m_listCaptions is empty until
            // filled.
            InitCaptionList(m_strCaptions, m_strLabels, m_strLinks);
            Text = m_listCaptions[0];

            if (m_deviceSearchPage != null)
            {
                m_deviceSearchPage.Show();
            }

            ApplyResource();
        }

        public void ApplyResource()
        {
            LanguageResx.SetDefaultLanguage();
        }
        
        

        /// <summary>
        /// Signature used to marshal the per-model activation dialogs from the worker onto the UI
        /// thread with Invoke.
        /// </summary>
        public delegate void InitMainUI();

        /// <summary>
        /// Raised after the final step closes the form, and only when activation logged in
        /// directly.
        /// </summary>
        public LANScanEvent ExperientClick;

        /// <summary>
        /// Moves one step back, except that page 3 jumps to 0 for an already activated device. For
        /// example, page 1 becomes 0, which disables Back. The page at the new index is then shown
        /// and all others are hidden.
        /// </summary>
        private void OnBtnLastStepClick(object sender, EventArgs e)
        {
            if (m_nPageIndex == 3 && m_bHasActived)
            {
                m_nPageIndex = 0;
            }
            else
            {
                m_nPageIndex--;
            }
            btnNextStep.Enabled = true;
            if (m_nPageIndex == 0)
            {
                btnLastStep.Enabled = false;
            }

            if (m_listForms == null || m_listForms.Count == 0)
            {
                return;
            }

            for (int i = 0; i < m_listForms.Count; i++)
            {
                if (i == m_nPageIndex)
                {
                    if (m_nPageIndex == 3)
                    {
                        btnNextStep.ForText = LanguageResx.GetLanResx("tryNowTipLsp");
                        btnNextStep.ForTextPosition = new Point(7, 5);
                    }
                    else
                    {
                        btnNextStep.ForText = LanguageResx.GetLanResx("nextLsp");
                        btnNextStep.ForTextPosition = new Point(18, 5);
                    }
                    m_listForms[i].Show();
                    Text = m_listCaptions[i];
                    manualLinkLabel.Text = m_listLinks[i];

                    // With no link text, the hint label is centred horizontally. For a 100-pixel
                    // label on the 554-wide form, x = 277 - 50 = 227.
                    if (manualLinkLabel.Text == "")
                    {
                        remindLabel.Location = new Point(Width / 2 - remindLabel.Size.Width / 2, remindLabel.Location.Y);
                    }
                    Refresh();
                }
                else
                {
                    m_listForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// GetCheckedDevice fills m_checkedDeviceItem and returns whether a device is checked. An
        /// activated device jumps straight to page 3 and an unactivated one goes to page 1. With
        /// nothing checked the index does not change.
        /// </summary>
        public void SearchDevice()
        {
            bool bSearchSuccess = m_deviceSearchPage.GetCheckedDevice(ref m_checkedDeviceItem);
            if (bSearchSuccess)
            {
                if (m_checkedDeviceItem.m_bActived)
                {
                    m_bHasActived = true;
                    m_nPageIndex = 3;
                }
                else
                {
                    m_nPageIndex++;
                }
            }
        }

        /// <summary>
        /// Runs on the DorderixThread worker, never on the UI thread. Results reach the UI through
        /// flags the timer polls, or through Invoke for the model dialogs.
        /// </summary>
        public void DeviceActive()
        {
            try
            {
                m_bIsActiving = true;
                // The password is captured here, so GetPassword returns an empty string until
                // activation has started.
                strPassword = m_setLoginPasswordPage.GetPassWord();

                DataInfoManager.SetLoginDevice(m_checkedDeviceItem);
                RequestManager.RequestInit(false);
                RequestManager.CreateAdmin("admin", strPassword);

                // Each request is followed by exactly one wait. WaitHttpResault takes the next
                // queued message regardless of which request produced it, so replies pair with
                // requests only by order.
                ERR_CODE errorCode = WaitHttpResault();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Err_Code:" + errorCode, false, "business");
                ApplyResource();
                // The model checks below run in this order and the first description match wins.
                // Each shows its dialog on the UI thread through Invoke, which blocks until that
                // dialog and this form close, and then returns; the finally block still clears
                // m_bIsActiving.
                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("H101"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUIH101);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }
                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("H99"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUI);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }
                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("H90"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUIH90);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }
                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("H200"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUIH200);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }

                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("MAGE10"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUIHmage10);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }
                if (errorCode == ERR_CODE.CGI_Request_invilid && m_checkedDeviceItem.m_strDeviceDesc.Contains("MAGE20"))
                {
                    try
                    {
                        myMainUI = new InitMainUI(updateUIHmage20);
                        this.Invoke(myMainUI);
                    }
                    catch
                    {
                    }
                    return;
                }

                // No message is shown for this code; the finally block just re-enables the
                // buttons.
                if (errorCode == ERR_CODE.OPERATION_NOT_ACTIVE)
                {
                }
                else if (errorCode == ERR_CODE.OPERATION_PASSWDERR)
                {
                    MessageBox.Show(LanguageResx.GetLanResx("invalidUserOrPsdLsp"),
                        LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);
                }
                else if (errorCode == ERR_CODE.OPERATION_SUCCESS || errorCode == ERR_CODE.OPERATION_ACCOUNTEXISTS)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "登录1 admin", false, "business");
                    RequestManager.Login("admin", strPassword);

                    errorCode = WaitHttpResault();
                    if (errorCode == ERR_CODE.OPERATION_SUCCESS)
                    {
                        bool bHttpJson = RequestManager.GetAllDiskList(ACTION_FROM.FROM_DEFAULT);
                        errorCode = WaitHttpResault();
                        // Only this full chain sets m_bActiveSuccess. If the disk list reply is
                        // anything else, no flag is set and the timer leaves the wizard on the
                        // password step.
                        if (errorCode == ERR_CODE.OPERATION_SUCCESS)
                        {
                            m_bActiveSuccess = true;
                            m_bDirectLogin = true;
                            m_bIsActiving = false;
                        }
                    }
                    else
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("netExLsp"),
                            LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        m_bActiveSuccess = false;
                        m_bDirectLogin = false;
                        m_bIsActiving = false;
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failActiLsp"),
                        LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    m_bActiveSuccess = false;
                    m_bDirectLogin = false;
                    m_bIsActiving = false;
                }
            }
            catch
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("failActiLsp"),
                    LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
            finally
            {
                // Runs on every exit path, including the early returns after Invoke, so the
                // buttons unlock.
                m_bIsActiving = false;
            }
        }

        /// <summary>
        /// Shows the activation dialog modally with the model name as its title, then closes this
        /// wizard once it returns. The sibling methods below differ only in the title.
        /// </summary>
        public void updateUI()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            H90Forms.Text = "H99";
            DialogResult reslut = H90Forms.ShowDialog();
            Close();
            
        }

        public void updateUIH200()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            H90Forms.Text = "H200";
            DialogResult reslut = H90Forms.ShowDialog();
            Close();
            
        }

        public void updateUIH101()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            H90Forms.Text = "H101";
            DialogResult reslut = H90Forms.ShowDialog();
            Close();

        }

        public void updateUIHmage10()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            H90Forms.Text = "MAGE10";
            DialogResult reslut = H90Forms.ShowDialog();
            Close();

        }
        public void updateUIHmage20()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            H90Forms.Text = "MAGE20";
            DialogResult reslut = H90Forms.ShowDialog();
            Close();

        }

        /// <summary>
        /// Leaves the dialog's own default title, unlike the other variants.
        /// </summary>
        public void updateUIH90()
        {
            H90ActiveForm H90Forms = new H90ActiveForm();
            DialogResult reslut = H90Forms.ShowDialog();
            Close();
            
        }

        /// <summary>
        /// Blocks the calling thread, polling the queue until a message arrives, and returns that
        /// message's code. The OPERATION_FAILED default is never returned, because the loop only
        /// exits through break. It must run on the worker, since calling it on the UI thread would
        /// freeze the form until a reply came.
        /// </summary>
        private ERR_CODE WaitHttpResault()
        {
            ERR_CODE errCode = ERR_CODE.OPERATION_FAILED;
            while (true)
            {
                if (MessageManager.GetMsgCount() > 0)
                {
                    MSG msg = MessageManager.DeQueueMsg();
                    errCode = msg.errCode;
                    break;
                }
            }
            return errCode;
        }

        public void DiskManage()
        {
        }

        /// <summary>
        /// Before any paging, an unactivated device is sorted by its description on every click.
        /// Descriptions containing H90, H99, MAGE10 or MAGE20 open the activation dialog and return
        /// without advancing. H100, H101 and H200 only set the password page's picture and then
        /// continue.
        /// </summary>
        private void OnBtnNextStepClick(object sender, EventArgs e)
        {
            if (m_checkedDeviceItem.m_strDeviceDesc.Contains("H90") && !m_checkedDeviceItem.m_bActived)
            {
                H90ActiveForm H90Forms = new H90ActiveForm();
                DialogResult reslut = H90Forms.ShowDialog();
                return;
            }
            else
            if (m_checkedDeviceItem.m_strDeviceDesc.Contains("H100") && !m_checkedDeviceItem.m_bActived)
            {
                m_setLoginPasswordPage.setpic(false);
            }
            else if (m_checkedDeviceItem.m_strDeviceDesc.Contains("H101") && !m_checkedDeviceItem.m_bActived)
            {
                m_setLoginPasswordPage.setpic(true);
            }
            else if ( m_checkedDeviceItem.m_strDeviceDesc.Contains("H99") && !m_checkedDeviceItem.m_bActived)
            {
                H90ActiveForm H90Forms = new H90ActiveForm();
                H90Forms.Text = "H99";
                DialogResult reslut = H90Forms.ShowDialog();
                return;
            }
            else if (m_checkedDeviceItem.m_strDeviceDesc.Contains("MAGE10") && !m_checkedDeviceItem.m_bActived)
            {
                H90ActiveForm H90Forms = new H90ActiveForm();
                H90Forms.Text = "MAGE10";
                DialogResult reslut = H90Forms.ShowDialog();
                return;
            }
            else if (m_checkedDeviceItem.m_strDeviceDesc.Contains("MAGE20") && !m_checkedDeviceItem.m_bActived)
            {
                H90ActiveForm H90Forms = new H90ActiveForm();
                H90Forms.Text = "MAGE20";
                DialogResult reslut = H90Forms.ShowDialog();
                return;
            }
            else if (m_checkedDeviceItem.m_strDeviceDesc.Contains("H200") && !m_checkedDeviceItem.m_bActived)
            {
                m_setLoginPasswordPage.setdevpic(4);
            }
            
            // Pages 0 to 2 advance here. Page 1 does not change the index itself: the worker's
            // success flag makes OnTimerTick move to page 2.
            if (m_nPageIndex < 3)
            {
                if (m_nPageIndex == 0)
                {
                    SearchDevice();
                }
                else if (m_nPageIndex == 1)
                {
                    bool bCheckPassword = m_setLoginPasswordPage.CheckPassword();
                    if (bCheckPassword)
                    {
                        // A new worker is created on each valid click. m_bIsActiving disables Next
                        // while it runs, which keeps a second activation from starting through the
                        // button.
                        m_activeDeviceThread = new DorderixThread();
                        m_activeDeviceThread.AddTask(new DorderixTask(DeviceActive));
                        m_activeDeviceThread.TaskStart(0);
                    }
                }
                else if (m_nPageIndex == 2)
                {
                    m_nPageIndex++;
                }
                ShowPage(m_nPageIndex);
            }
            else
            {
                string IP = m_checkedDeviceItem.m_strIPv4Address;

                // Final step: set the OK result and close, then fire ExperientClick only after a
                // direct login. The flag is reset so the event fires once.
                m_resault = DialogResult.OK;
                Close();
                if (ExperientClick != null && m_bDirectLogin)
                {
                    ExperientClick(sender, e);
                    m_bDirectLogin = false;
                }
            }
         }

        public string GetPassword()
        {
            return strPassword;
        }

        public string GetDeviceIP()
        {
            return m_checkedDeviceItem.m_strIPv4Address;
        }

        /// <summary>
        /// Delegates to the search page, so this reflects its current selection rather than
        /// m_checkedDeviceItem.
        /// </summary>
        public int GetSelectDeviceIndex()
        {
            return m_deviceSearchPage.GetSelectDeviceIndex();
        }

        /// <summary>
        /// OK only after the final step; any other way of closing leaves Cancel.
        /// </summary>
        public DialogResult GetExitResault()
        {
            return m_resault;
        }

        private void OnManualLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AddDeviceForm addDeviceForm = new AddDeviceForm();
            addDeviceForm.ShowDialog();
        }

        /// <summary>
        /// Shows the page at m_nPageIndex; every caller passes that same value as pageIndex. It
        /// enables Back, labels Next for the final page, skips a null or disposed page form, and
        /// hides all the others.
        /// </summary>
        public void ShowPage(int pageIndex)
        {
            btnLastStep.Enabled = true;
            if (m_nPageIndex == 3)
            {
                btnNextStep.ForText = LanguageResx.GetLanResx("tryNowTipLsp");
                btnNextStep.ForTextPosition = new Point(7, 5);
            }
            else
            {
                btnNextStep.ForText = LanguageResx.GetLanResx("nextLsp");
                btnNextStep.ForTextPosition = new Point(18, 5);
            }

            for (int i = 0; i < m_listForms.Count; i++)
            {
                if (i == m_nPageIndex)
                {
                    if (m_listForms[i] != null && !m_listForms[i].IsDisposed)
                    {
                        m_listForms[i].Show();
                    }
                    Text = m_listCaptions[i];
                    manualLinkLabel.Text = m_listLinks[i];

                    if (manualLinkLabel.Text == "")
                    {
                        remindLabel.Location = new Point(Width / 2 - remindLabel.Size.Width / 2, remindLabel.Location.Y);
                    }
                    Refresh();
                }
                else
                {
                    m_listForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// Fires every 50 ms. A pending activation success is handled once: move to the disk page,
        /// fill its disk boxes, then clear the flag. Button layout and enablement are then
        /// recomputed on every tick.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (m_bActiveSuccess)
            {
                btnNextStep.Enabled = true;
                m_nPageIndex = 2;
                ShowPage(m_nPageIndex);
                m_hardDiskManagePage.AddAllDiskInfoBox();
                Refresh();
                m_bActiveSuccess = false;
            }
            SetStepButtonLocation();
            SetStepButtonEnable();
        }

        /// <summary>
        /// Visibility depends on the page. Page 0 shows Next only once the search page counts at
        /// least one device, and swaps the window title to the scanned caption. m_listCaptions
        /// keeps the load-time text, so ShowPage for page 0 restores it until the next tick.
        /// </summary>
        public void SetStepButtonLocation()
        {
            if (m_nPageIndex == 0)
            {
                if (m_deviceSearchPage.GetSearchDeviceCount() > 0)
                {
                    btnNextStep.Visible = true;
                    m_strCaptions[0] = LanguageResx.GetLanResx("lanScannedLsp");
                    Text = m_strCaptions[0];
                    btnLastStep.Visible = false;

                    Refresh();
                }
            }
            else if (m_nPageIndex == 1)
            {
                btnNextStep.Visible = true;
                btnLastStep.Visible = true;
                
                btnLastStep.ForText = LanguageResx.GetLanResx("backLsp");
            }
            else if (m_nPageIndex == 2)
            {
                btnNextStep.Visible = true;
                btnLastStep.Visible = false;
            }
            else if (m_nPageIndex == 3)
            {
                btnNextStep.Visible = true;
                btnLastStep.Visible = false;
                btnNextStep.ForText = LanguageResx.GetLanResx("tryNowTipLsp");
                btnLastStep.ForText = LanguageResx.GetLanResx("backLsp");
            }

            // With both buttons visible, Back sits at x=80 and Next at 80 + 136 + 60 = 276. With
            // Next alone it is centred at 554/2 - 220/2 = 167.
            if (btnNextStep.Visible && btnLastStep.Visible)
            {
                btnLastStep.Location = new Point(80, btnNextStep.Location.Y);
                btnNextStep.Location = new Point(80 + btnLastStep.Width + 60, btnNextStep.Location.Y);
            }
            else if (btnNextStep.Visible && !btnLastStep.Visible)
            {
                btnNextStep.Location = new Point(Width / 2 - btnNextStep.Width / 2, btnNextStep.Location.Y);
            }
        }

        /// <summary>
        /// Page 0 enables Next only while a device is checked, and the call also refreshes
        /// m_checkedDeviceItem. Page 1 locks both buttons during activation and otherwise follows
        /// the password input check. Page 2 disables Back, and page 3 is left unchanged.
        /// </summary>
        public void SetStepButtonEnable()
        {
            if (m_nPageIndex == 0)
            {
                bool bCheck = false;
                if (m_deviceSearchPage != null)
                {
                    bCheck = m_deviceSearchPage.GetCheckedDevice(ref m_checkedDeviceItem);
                }

                if (bCheck)
                {
                    btnNextStep.Enabled = true;
                }
                else
                {
                    btnNextStep.Enabled = false;
                }
            }
            else if (m_nPageIndex == 1)
            {
                bool bCheck = m_setLoginPasswordPage.CheckPassWordInput();
                if (bCheck)
                {
                    if (m_bIsActiving)
                    {
                        btnLastStep.Enabled = false;
                        btnNextStep.Enabled = false;
                        btnNextStep.ForText = LanguageResx.GetLanResx("activatingLsp");
                    }
                    else
                    {
                        btnNextStep.Enabled = true;
                        btnNextStep.ForText = LanguageResx.GetLanResx("nextLsp");
                    }
                }
                else
                {
                    btnNextStep.Enabled = false;
                    btnNextStep.ForText = LanguageResx.GetLanResx("nextLsp");
                }
            }
            else if (m_nPageIndex == 2)
            {
                btnLastStep.Enabled = false;
            }
        }

        /// <summary>
        /// Stops the activation worker if one was started, logs it, then disposes the hosted page
        /// forms.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_activeDeviceThread != null)
            {
                m_activeDeviceThread.TaskStop();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "============ Close Active Thread =========", false, "business");
            }

            //关闭窗口后，清楚资源防止内存泄漏预览内容为空问题
            m_deviceSearchPage.Dispose();
            m_connectSuccessPage.Dispose();
            m_deviceSearchPage.Dispose();
            m_hardDiskManagePage.Dispose();
            m_setLoginPasswordPage.Dispose();
            m_stateSelectPage.Dispose();
        }

        /// <summary>
        /// Signature of ExperientClick; it receives the Next button's sender and event arguments.
        /// </summary>
        public delegate void LANScanEvent(object sender, EventArgs e);

        private Panel mainPanel;
        private DorderixButton btnLastStep;
        private DorderixButton btnNextStep;
        private Label remindLabel;
        private LinkLabel manualLinkLabel;
        private Timer timer;
        private InitMainUI myMainUI;
        #region 组件设计器生成的代码

        private IContainer components = null;

        /// <summary>
        /// Disposes the container holding the timer before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires them up. mainPanel at (1,45) hosts the pages, the
        /// two step buttons route to the click handlers, and the timer is enabled with a 50 ms
        /// interval so polling starts with the message loop. Load and FormClosed are also hooked
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LANScanForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.btnLastStep = new SoldeMex.DorderixButton();
            this.btnNextStep = new SoldeMex.DorderixButton();
            this.remindLabel = new System.Windows.Forms.Label();
            this.manualLinkLabel = new System.Windows.Forms.LinkLabel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Location = new System.Drawing.Point(1, 45);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(551, 364);
            this.mainPanel.TabIndex = 0;
            // 
            // btnLastStep
            // 
            this.btnLastStep.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnLastStep.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnLastStep.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnLastStep.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnLastStep.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.btnLastStep.ButtonbackImage = null;
            this.btnLastStep.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnLastStep.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnLastStep.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnLastStep.ButtonMouseDownImage = null;
            this.btnLastStep.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.btnLastStep.ButtonMouseOverImage = null;
            this.btnLastStep.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.btnLastStep.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.btnLastStep.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.btnLastStep.EnableImage = null;
            this.btnLastStep.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLastStep.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLastStep.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLastStep.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnLastStep.ForText = "返回";
            this.btnLastStep.ForTextPosition = new System.Drawing.Point(43, 9);
            this.btnLastStep.HasBorder = true;
            this.btnLastStep.Highlight = false;
            this.btnLastStep.IsRoundRect = true;
            this.btnLastStep.Location = new System.Drawing.Point(58, 414);
            this.btnLastStep.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLastStep.Name = "btnLastStep";
            this.btnLastStep.Radius = 3;
            this.btnLastStep.Size = new System.Drawing.Size(136, 42);
            this.btnLastStep.TabIndex = 1;
            this.btnLastStep.Click += new System.EventHandler(this.OnBtnLastStepClick);
            // 
            // btnNextStep
            // 
            this.btnNextStep.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnNextStep.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(128)))), ((int)(((byte)(245)))));
            this.btnNextStep.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(114)))), ((int)(((byte)(219)))));
            this.btnNextStep.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(153)))), ((int)(((byte)(247)))));
            this.btnNextStep.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(128)))), ((int)(((byte)(245)))));
            this.btnNextStep.ButtonbackImage = null;
            this.btnNextStep.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btnNextStep.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btnNextStep.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(114)))), ((int)(((byte)(219)))));
            this.btnNextStep.ButtonMouseDownImage = null;
            this.btnNextStep.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(153)))), ((int)(((byte)(247)))));
            this.btnNextStep.ButtonMouseOverImage = null;
            this.btnNextStep.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(204)))), ((int)(((byte)(251)))));
            this.btnNextStep.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(204)))), ((int)(((byte)(251)))));
            this.btnNextStep.EnableForColor = System.Drawing.Color.White;
            this.btnNextStep.EnableImage = null;
            this.btnNextStep.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextStep.ForBackColor = System.Drawing.Color.White;
            this.btnNextStep.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btnNextStep.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btnNextStep.ForText = "下一步";
            this.btnNextStep.ForTextPosition = new System.Drawing.Point(76, 9);
            this.btnNextStep.HasBorder = true;
            this.btnNextStep.Highlight = false;
            this.btnNextStep.IsRoundRect = true;
            this.btnNextStep.Location = new System.Drawing.Point(262, 414);
            this.btnNextStep.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Radius = 2;
            this.btnNextStep.Size = new System.Drawing.Size(220, 42);
            this.btnNextStep.TabIndex = 2;
            this.btnNextStep.Click += new System.EventHandler(this.OnBtnNextStepClick);
            // 
            // remindLabel
            // 
            this.remindLabel.AutoSize = true;
            this.remindLabel.BackColor = System.Drawing.Color.White;
            this.remindLabel.Location = new System.Drawing.Point(111, 396);
            this.remindLabel.Name = "remindLabel";
            this.remindLabel.Size = new System.Drawing.Size(0, 17);
            this.remindLabel.TabIndex = 3;
            // 
            // manualLinkLabel
            // 
            this.manualLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(91)))), ((int)(((byte)(174)))));
            this.manualLinkLabel.AutoSize = true;
            this.manualLinkLabel.BackColor = System.Drawing.Color.White;
            this.manualLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.manualLinkLabel.Location = new System.Drawing.Point(249, 396);
            this.manualLinkLabel.Name = "manualLinkLabel";
            this.manualLinkLabel.Size = new System.Drawing.Size(0, 17);
            this.manualLinkLabel.TabIndex = 4;
            this.manualLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnManualLinkClick);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // LANScanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 494);
            this.Controls.Add(this.manualLinkLabel);
            this.Controls.Add(this.remindLabel);
            this.Controls.Add(this.btnLastStep);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.mainPanel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LANScanForm";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.Text = "LANScanForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
