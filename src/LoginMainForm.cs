/*
 * Runs the login window: three child forms share one panel, a background thread starts each login
 * attempt, and a timer on the UI thread polls for its outcome. loginthread reads the device entry
 * as an IP, a UID or a model/serial pair. It chooses a local, database or remote path through
 * RequestManager, sends the login and stores a timestamp in m_strCurTime. Each timer tick uses
 * that timestamp, the account status from DataInfoManager and the MessageManager queue to retry,
 * report errors, or save the account and close. A picked QR image is decoded with ZXing and ZBar
 * and parsed into m_QRDeviceInfo for loginthread to use.
 */
using DSkin;
using DSkin.DirectUI;
using SoldeMex.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using WebRequestAPP;
using ZXing.Client.Result;

namespace SoldeMex
{
    public partial class LoginMainForm : SoldeMex.Forms.BaseLoginForm
    {
        /// <summary>
        /// OnLoad replaces this with a fresh instance, and only that instance is hosted in the
        /// panel and has the button handlers attached.
        /// </summary>
        public LoginForm m_loginForm = new LoginForm();
        /// <summary>
        /// Shown while a login is pending. Its cancel button routes to OnBtnCancelLogin, and the
        /// timer or OnBtnConfirmLogin swaps it in for the login form.
        /// </summary>
        private LoggingInForm m_loggingForm = new LoggingInForm();
        /// <summary>
        /// Waiting form for the QR-code online check. Unlike the other two it keeps its field
        /// instance, and hiding it fires CheckFormVisableChanged.
        /// </summary>
        private OrbwebSearchPage m_checkWaitingForm = new OrbwebSearchPage();
        /// <summary>
        /// Timestamp string of the last login request, from WinApi.GetTimeStamp. Null or empty
        /// means no login is pending, so the timer skips its polling block. loginthread sets it
        /// after sending the login; errors, timeouts and cancel clear it.
        /// </summary>
        private string m_strCurTime = null;
        /// <summary>
        /// Set once, on the first tick that sees a LOGIN status while base-one is active and the
        /// server IP is 127.0.0.1. Later ticks leave it unchanged.
        /// </summary>
        private string m_strCurTimebase = null;
        /// <summary>
        /// Set by loginthread when an auto-login attempt has finished its request phase. The timer
        /// waits for it before swapping to the logging-in form.
        /// </summary>
        public bool finishAutoLogin = false;
        /// <summary>
        /// Starts true and is cleared after the timer shows the logging-in form for an auto-login,
        /// so that swap happens only once.
        /// </summary>
        public bool finishLoginINForm = true;
        /// <summary>
        /// Cleared at the start of loginthread. Set by Baseonethread after its server query, or by
        /// either helper thread when it throws.
        /// </summary>
        public bool baseoneget = false;
        // 登陆超时计数器
        private int nTimeoutCount = 0;
        /// <summary>
        /// Copy of the SADP search list taken by AddSadpSearchedDevice; CheckSadpSearchRet matches
        /// the entered device against it.
        /// </summary>
        private List<DeviceInfo> m_listSadpDevice = new List<DeviceInfo>();
        /// <summary>
        /// Key/value pairs from the last decoded QR code, filled by ParseString. The keys model,
        /// sn, info and mac are required for a usable scan, and rct is optional.
        /// </summary>
        private Dictionary<string, string> m_QRDeviceInfo = new Dictionary<string, string>();
        bool m_bRemoteLogin = false;
        /// <summary>
        /// Guards the extra login the timer sends once the Orbweb connection comes up. It is reset
        /// on each remote retry so that login can be sent again.
        /// </summary>
        private bool m_bSendOrbWebLogin = false;
        /// <summary>
        /// Written on the UI thread by OnBtnCancelLogin and read on the login thread. It is
        /// volatile so the worker sees the change before it decides whether to store m_strCurTime.
        /// </summary>
        private volatile bool m_bLoginCancelled = false;

        /// <summary>
        /// Allowed gap, in GetTimeStamp units, between m_strCurTime and now before the timer treats
        /// the request as timed out. It is 10 by default, 20 after RemoteLogin, and 40 after the
        /// extra Orbweb login is sent.
        /// </summary>
        private int m_nLoginTimeLimit = 10;
        /// <summary>
        /// Sets the default language after the controls are built. The localized texts themselves
        /// are applied by ApplyResource, called from OnLoad.
        /// </summary>
        public LoginMainForm()
        {
            m_bRemoteLogin = false;
            InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            LanguageResx.SetDefaultLanguage();
        }

        /// <summary>
        /// Starts the SADP search and hosts the three child forms inside the panel. TopLevel must
        /// be false before a form can be given a Parent. Dock Fill makes each form cover the panel,
        /// so showing one and hiding the others swaps the view. Any tutk or Orbweb session still
        /// open is shut down before the first login.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            ServerMsg.GetMAC();
            SadpApi.StartSearch();

            m_loginForm = new LoginForm();
            m_loginForm.TopLevel = false;
            m_loginForm.Parent = this.panel;
            m_loginForm.Dock = DockStyle.Fill;
            m_loginForm.BtnLoginClick += new LoginForm.BtnEventHandle(OnBtnConfirmLogin);
            m_loginForm.LoginNowClick += new LoginForm.BtnEventHandle(OnLoginNowClick);
            m_loginForm.QRCodeLoginClick += new LoginForm.BtnEventHandle(OnQRCodeLoginClick);
            m_loginForm.AutoLoginClick += new LoginForm.BtnEventHandle(OnAutoLoginClick);

            m_loggingForm = new LoggingInForm();
            m_loggingForm.TopLevel = false;
            m_loggingForm.Parent = this.panel;
            m_loggingForm.Dock = DockStyle.Fill;
            m_loggingForm.BtnCancelLoginClick += new LoggingInForm.BtnClickEventHandle(OnBtnCancelLogin);

            m_checkWaitingForm.TopLevel = false;
            m_checkWaitingForm.Parent = this.panel;
            m_checkWaitingForm.Dock = DockStyle.Fill;
            // Hiding the waiting form, which the timer does when the check succeeds, is what
            // brings the user back to the login form.
            m_checkWaitingForm.VisibleChanged += new EventHandler(CheckFormVisableChanged);
            // Called only after every child form exists, since ApplyResource forwards to the login
            // and logging-in forms.
            ApplyResource();
            m_loginForm.Show();
            tutk.StopTutk();
            DataInfoManager.CloseOrbWeb();
        }

        /// <summary>
        /// Sets the window title and the two child forms' texts from the current language, then
        /// repaints.
        /// </summary>
        public void ApplyResource()
        {
            this.Text = LanguageResx.GetLanResx("headerMf");
            m_loginForm.ApplyResource();
            m_loggingForm.ApplyResource();
            this.Refresh();
        }

        /// <summary>
        /// Runs on every visibility change but acts only when the waiting form has just been
        /// hidden. It closes whichever online check matches the device type, then shows the login
        /// form again. After a failed check the device entry is cleared first, so the login form
        /// comes back empty.
        /// </summary>
        void CheckFormVisableChanged(object sender, EventArgs e)
        {
            if (!m_checkWaitingForm.Visible)
            {
                if (!m_loginForm.m_deviceInfo.IsOrbweb())
                {
                    DataInfoManager.OrbwebCheckClose();
                }
                else
                {
                    tutk.TutkCheckClose();
                }
                if (m_checkWaitingForm.GetFailed())
                {
                    m_loginForm.SetDeviceSerialsNo("");
                    m_loginForm.Show();
                }
                else
                {
                    m_loginForm.Show();
                }
            }
        }

        /// <summary>
        /// Polls the state that the login thread and the network layer leave behind. The designer
        /// enables the timer with the default interval, so this runs about every 100 ms on the UI
        /// thread. The catch swallows every exception, so a throw ends only the current tick and
        /// the next tick starts over.
        /// </summary>
        private void OnLoginTimer(object sender, EventArgs e)
        {
            try
            {
                // The copy is refreshed only when the search list has entries, so an empty search
                // keeps the last known devices.
                if (SadpApi.GetDeviceList().Count > 0)
                {
                    AddSadpSearchedDevice();
                }

                if (m_loginForm == null)
                {
                    return;
                }
                if (m_loginForm != null && m_loggingForm != null)
                {
                    if (m_loginForm.Autologin)
                    {
                        // Both flags must be true. loginthread sets finishAutoLogin at its end,
                        // and clearing finishLoginINForm below stops later ticks from showing the
                        // form again.
                        if (finishAutoLogin && finishLoginINForm)
                        {
                            m_loginForm.Hide();
                            // An empty user name means the QR path emptied the field, so the name
                            // shown comes from DataInfoManager instead.
                            if (m_loginForm.GetUserName() == "")//是Q码登入时
                            {
                                m_loggingForm.SetUserName(DataInfoManager.GetCurrentUserName());
                            }
                            else
                            {
                                m_loggingForm.SetUserName(m_loginForm.GetUserName());
                            }
                            m_loggingForm.Show();
                            finishLoginINForm = false;//每次登陆只弹出一次正在登入窗口
                        }
                    }
                }
                if (m_checkWaitingForm != null)
                {
                    // While the waiting form is visible, the check matching the device type is
                    // polled. A stopped or already existing check marks the form failed. An alive
                    // device closes the check and hides the form, which fires
                    // CheckFormVisableChanged.
                    if (m_checkWaitingForm.Visible)
                    {
                        if (m_loginForm.m_deviceInfo.IsOrbwebscn())
                        {
                            if (DataInfoManager.OrbwebCheckIsStop())
                            {
                                m_checkWaitingForm.SetFailed(true);
                            }
                            else if (DataInfoManager.OrbwebCheckAlive())
                            {
                                DataInfoManager.OrbwebCheckClose();
                                m_checkWaitingForm.Hide();
                            }
                        }
                        else
                        {
                            if (tutk.TutkCheckHasExisted())
                            {
                                m_checkWaitingForm.SetFailed(true);
                            }
                            else if (tutk.TutkCheckAlive())
                            {
                                tutk.TutkCheckClose();
                                m_checkWaitingForm.Hide();
                            }
                        }
                    }
                }
                // Everything in this block runs only while a login is pending; errors, timeouts
                // and cancel clear m_strCurTime to end it.
                if (!string.IsNullOrEmpty(m_strCurTime))
                {
                    // 登入中
                    if (ACCOUNT_STATUS.LOGINOUT != DataInfoManager.GetAccountStatus())
                    {
                        // Sends a second login once the Orbweb connection reports connected, at
                        // most once per attempt because of m_bSendOrbWebLogin. It also restarts
                        // the timeout window with the longer limit of 40.
                        if (DataInfoManager.IsOrbwebConnect() && !m_bSendOrbWebLogin)
                        {
                            m_bSendOrbWebLogin = true;
                            RuntimeLog.WriteLine(
                                  RuntimeLog.LogType.Normal,
                                  "登录2 " + m_loginForm.GetUserName(),
                                  false, "business");
                            RequestManager.Login(m_loginForm.GetUserName(), m_loginForm.GetPassword());
                            m_strCurTime = WinApi.GetTimeStamp();
                            m_nLoginTimeLimit = 40;
                        }

                        // 检查错误码
                        if (0 < MessageManager.GetMsgCount())
                        {
                            // Only one message is taken per tick, and codes not listed below are
                            // dequeued and dropped. Each error branch clears m_strCurTime before
                            // MessageBox.Show because the modal box keeps pumping messages and the
                            // timer keeps ticking. With the timestamp null, those ticks skip this
                            // block rather than handling the same login again.
                            MSG msg = MessageManager.DeQueueMsg();
                            if (ERR_CODE.OPERATION_NOT_ACTIVE == msg.errCode)
                            {
                                m_strCurTime = null;
                                MessageBox.Show(LanguageResx.GetLanResx("activeTipLf"), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);

                                OnBtnCancelLogin(this, new EventArgs());
                            }
                            else if (ERR_CODE.OPERATION_INAVILDACCOUNT == msg.errCode)
                            {
                                m_strCurTime = null;
                                MessageBox.Show(LanguageResx.GetLanResx("noUserTipLf"), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);

                                OnBtnCancelLogin(this, new EventArgs());
                            }
                            else if (ERR_CODE.OPERATION_PASSWDERR == msg.errCode)
                            {
                                m_strCurTime = null;
                                RuntimeLog.WriteLine(
                                    RuntimeLog.LogType.Normal,
                                    "密码错误  baseonesta="+ HttpUtility.GetBaseOneSta().ToString(),
                                    true, "Login");
                                // With base-one active, DataInfoManager.decbaseone(3) runs before
                                // the message. The message then appends
                                // DataInfoManager.GetAccountRemainingTime() to the attempt tip.
                                if (HttpUtility.GetBaseOneSta())
                                {
                                    DataInfoManager.decbaseone(3);
                                }
                                MessageBox.Show(LanguageResx.GetLanResx("attemptTipLf") + DataInfoManager.GetAccountRemainingTime(), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);

                                OnBtnCancelLogin(this, new EventArgs());
                            }
                            else if (ERR_CODE.OPERATION_UPPERLIMIT == msg.errCode)
                            {
                                m_strCurTime = null;
                                MessageBox.Show(LanguageResx.GetLanResx("lockTipLf"), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);

                                OnBtnCancelLogin(this, new EventArgs());
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_SUCCESS)
                            {
                                if (m_loggingForm != null)
                                {
                                    // A success code leaves m_strCurTime set and only re-enables
                                    // the logging-in form's button. The LOGIN status check further
                                    // down does the saving.
                                    m_loggingForm.SetButtonEnable(true);
                                }
                            }
                            else if (msg.errCode == ERR_CODE.OPERATION_FAILED)
                            {
                                if (m_bRemoteLogin)
                                {
                                    // A timestamp of 0 makes the elapsed time exceed any limit, so
                                    // the next tick with an empty queue goes straight to the
                                    // timeout retry. For example, now 5000 minus 0 gives 5000,
                                    // which is greater than 10.
                                    m_strCurTime = "0";     // 此处立即发起登陆请求
                                }
                            }
                        }
                        // 请求超时重发
                        else if (long.Parse(WinApi.GetTimeStamp()) - long.Parse(m_strCurTime) > m_nLoginTimeLimit)
                        {
                            // Elapsed time is the current GetTimeStamp minus m_strCurTime, both
                            // parsed as long. With m_strCurTime 1000, a limit of 10 and now 1011,
                            // 11 > 10 counts as a timeout. Non-remote logins fail on the first
                            // timeout, while remote ones keep retrying.
                            nTimeoutCount++;
                            if (m_bRemoteLogin)
                            {
                                //解决web端无法连接的问题
                                if ((nTimeoutCount - 1) % 3 == 0)
                                {
                                    // (nTimeoutCount - 1) % 3 == 0 holds on timeouts 1, 4, 7 and
                                    // 10. So the remote connection is rebuilt on every third
                                    // timeout, while the login itself is resent on each one.
                                    RemoteLogin();
                                }
                                m_strCurTime = WinApi.GetTimeStamp();

                                // After the tenth timeout the remote flag drops, so the next
                                // timeout takes the failure branch.
                                if (nTimeoutCount >= 10)
                                {
                                    m_bRemoteLogin = false;
                                }
                                // Cleared so the extra Orbweb login can be sent again for this
                                // retry.
                                m_bSendOrbWebLogin = false;
                                RuntimeLog.WriteLine(
                                    RuntimeLog.LogType.Normal,
                                    "登录3 " + m_loginForm.GetUserName(),
                                    false, "business");
                                RequestManager.Login(m_loginForm.GetUserName(), m_loginForm.GetPassword());
                                DataInfoManager.SetLoginUserName(m_loginForm.GetUserName());
                                DataInfoManager.SetAccountPasswd(m_loginForm.GetPassword());
                                // The timestamp is taken again after the calls above return, so
                                // their duration does not count against the next window.
                                m_strCurTime = WinApi.GetTimeStamp();
                            }
                            else
                            {
                                // Cleared before the modal message box for the same reason as in
                                // the error branches: ticks during the box then do nothing.
                                m_strCurTime = null;
                                RuntimeLog.WriteLine(
                                    RuntimeLog.LogType.Normal,
                                    "登录超时  baseonesta=" + HttpUtility.GetBaseOneSta().ToString()+
                                    " serverip:"+ HttpUtility.GetServerIP() + " baseoneip:"+HttpUtility.GetBaseoneIP()+
                                    "DataInfoManager.isonline="+DataInfoManager.isonline,
                                    true, "Login");
                                try
                                {
                                    // Any exception from this report is ignored, so the timeout
                                    // message and the cancel still follow.
                                    WinApi.updatefail(HttpUtility.GetBaseOneSta(), HttpUtility.GetServerIP(), DataInfoManager.isonline, m_loginForm.m_deviceInfo.IsOrbwebscn());
                                }
                                catch { }
                                MessageBox.Show(LanguageResx.GetLanResx("timeoutTipLf"));

                                OnBtnCancelLogin(this, new EventArgs());

                                // NetLog.sendTotal runs on a background thread, which does not
                                // keep the process alive on exit.
                                Thread thread4 = new Thread(new ThreadStart(NetLog.sendTotal));
                                thread4.IsBackground = true;
                                thread4.Start();
                                // Restores the default limit that RemoteLogin or the extra login
                                // may have raised.
                                m_nLoginTimeLimit = 10;
                            }
                        }
                    }

                    // 保存登录信息
                    if (ACCOUNT_STATUS.LOGIN == DataInfoManager.GetAccountStatus())
                    {
                        if (HttpUtility.GetBaseOneSta()&&HttpUtility.GetServerIP()== "127.0.0.1")
                        {
                            DataInfoManager.Updatetimes(7);
                            if (string.IsNullOrEmpty(m_strCurTimebase))
                            {
                                m_strCurTimebase = WinApi.GetTimeStamp();
                            }
                        }
                        // Account and device records are written only for LOGIN_NORMAL or
                        // LOGIN_REMOTE. An IP login skips straight to the settings below.
                        if (LOGIN_OPTIONS.LOGIN_NORMAL == DataInfoManager.GetLoginOption()
                            || LOGIN_OPTIONS.LOGIN_REMOTE == DataInfoManager.GetLoginOption())
                        {
                            DataInfoManager.InsertDeviceInfo(m_loginForm.m_deviceInfo);

                            // 记录帐号
                            // 设置登录监控线程的登录帐号；查询数据库记录建联帐号的最新锁定状态
                            bool bLock = DataInfoManager.GetIsLock(m_loginForm.GetUserName(),
                                DataInfoManager.GetLoginDevice().m_strSerialNo);

                            // bLock is read before InsertNewAccount and reapplied with
                            // SetLockStatue after the inserts, so the lock state stored for this
                            // user and device survives them.
                            DataInfoManager.InsertNewAccount(
                                m_loginForm.GetUserName(),
                                m_loginForm.GetPassword(),
                                m_loginForm.GetAutoLoginCheck().ToString());

                            // The share session id is looked up and stored on DataInfoManager
                            // first, because InsertShareAccount passes it along with the user
                            // details HttpUtility holds.
                            DataInfoManager.shareSessionId = DataInfoManager.GetShareSessionId(
                                DataInfoManager.GetCurrentUserName(),
                                DataInfoManager.GetLoginDevice().m_strSerialNo);

                            DataInfoManager.InsertShareAccount(
                                 DataInfoManager.GetCurrentUserName(),
                                 DataInfoManager.GetLoginDevice().m_strSerialNo,
                                 HttpUtility.gettelnumber(),
                                 HttpUtility.getarea_code(),
                                 HttpUtility.getuser_id(),
                                 HttpUtility.getaccount_id(),
                                 DataInfoManager.shareSessionId,
                                 HttpUtility.getrole());

                            DataInfoManager.SetLockStatue(bLock, m_loginForm.GetUserName());

                            DataInfoManager.UpdateAccount(m_loginForm.GetUserName(), m_loginForm.GetPassword());
                        }
                       
                       

                        // Setting the exit result to OK is what lets OnClose keep the server
                        // connection and ThreadManager when the form closes below.
                        DataInfoManager.RemeberPasswd(m_loginForm.GetPerservePasswordCheck());
                        DataInfoManager.RemeberAutoLogin(m_loginForm.GetAutoLoginCheck());
                        m_loginForm.SetExitResault(DialogResult.OK);
                        m_loginForm.SetLoginUserName(m_loginForm.GetUserName());

                        // These are the same INI entries the else branch blanks on other pending
                        // ticks, so they keep values only after a successful login.
                        DataInfoManager.IniWriteValue("LoginDetial", "deviceSerialNo", m_loginForm.GetDeviceSerialsNo()); 
                        DataInfoManager.IniWriteValue("LoginDetial", "userName", m_loginForm.GetUserName());
                        DataInfoManager.IniWriteValue("LoginDetial", "password", m_loginForm.GetPassword());
                        DataInfoManager.IniWriteValue("LoginDetial", "remberPassword", m_loginForm.GetPerservePasswordCheck().ToString());
                        DataInfoManager.IniWriteValue("LoginSetting", "autoLogin", m_loginForm.GetAutoLoginCheck().ToString());
                        HttpUtility.GetQRCodeDesc();
                        HttpUtility.GetEthIp();
                        if (m_loginForm.m_deviceInfo.m_strIPv4Address != "127.0.0.1" && !m_bRemoteLogin)
                        {
                            DataInfoManager.Updatetimes(8);
                        }
                        else if (m_loginForm.m_deviceInfo.IsOrbwebscn())
                        {
                            if(!HttpUtility.GetBaseOneSta())
                            {
                                 DataInfoManager.Updatetimes(6);
                            }
                        }
                        else if (!HttpUtility.GetBaseOneSta())
                        {
                             DataInfoManager.Updatetimes(5);
                        }
                        Close();
                    }
                    else
                    {
                        // Runs on every tick while a login is pending but not yet LOGIN. It blanks
                        // the saved device, user name and password while keeping the two check-box
                        // settings current.
                        DataInfoManager.IniWriteValue("LoginDetial", "deviceSerialNo", "");
                        DataInfoManager.IniWriteValue("LoginDetial", "userName", "");
                        DataInfoManager.IniWriteValue("LoginDetial", "password", "");
                        DataInfoManager.IniWriteValue("LoginDetial", "remberPassword", m_loginForm.GetPerservePasswordCheck().ToString());
                        DataInfoManager.IniWriteValue("LoginSetting", "autoLogin", m_loginForm.GetAutoLoginCheck().ToString());
                    }
                }

                // The save path and OnLoginNowClick set OK. This check sits outside the pending
                // block, so it runs on every tick even with no login in progress.
                if (m_loginForm.GetExitResault() == DialogResult.OK)
                {
                    Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Skips the server login. It records admin as the login user name, saves the entered
        /// fields, and closes with OK so OnClose keeps the connection state.
        /// </summary>
        public void OnLoginNowClick(object sender, EventArgs e)
        {
            DataInfoManager.SetLoginUserName("admin");

            DataInfoManager.IniWriteValue("LoginDetial", "deviceSerialNo", m_loginForm.GetDeviceSerialsNo());
            DataInfoManager.IniWriteValue("LoginDetial", "userName", m_loginForm.GetUserName());
            DataInfoManager.IniWriteValue("LoginDetial", "password", m_loginForm.GetPassword());

            m_loginForm.SetExitResault(DialogResult.OK);
            Close();
        }

        /// <summary>
        /// Replaces the local copy with the current SADP list. Clearing first means devices that
        /// dropped out of the search are removed rather than accumulated.
        /// </summary>
        public void AddSadpSearchedDevice()
        {
            List<DeviceInfo> newDevices = new List<DeviceInfo>();
            if (m_listSadpDevice == null || newDevices == null)
            {
                return;
            }
            newDevices = SadpApi.GetDeviceList();
            m_listSadpDevice.Clear();//2019-04-23 加载数据前清空列表
            for (int i = 0; i < newDevices.Count; i++)
            {
                m_listSadpDevice.Add(newDevices[i]);
            }
        }

        /// <summary>
        /// Tries every device in the SADP copy against the entered text as a UUID, an IPv4 address,
        /// model/serial (m_strDeviceDesc + "/" + m_strSerialNo) or a serial alone. Each match
        /// overwrites m_loginForm.m_deviceInfo, so the last match wins and the field changes even
        /// when the ping fails. Returns true once any matched device has an IPv4 address that
        /// answers WinApi.ping. For example, the text M1/12345 matches a device with desc M1 and
        /// serial 12345.
        /// </summary>
        public bool CheckSadpSearchRet()
        {
            bool bRet = false;
            string strDeviceUUID = m_loginForm.GetDeviceSerialsNo();
            for (int i = 0; i < m_listSadpDevice.Count; i++)
            {
                // 无扫描码，直接uuid/ip单独搜索
                // strScanDevice 是uuid的情况
                string strDeviceUuid = m_listSadpDevice[i].GetUUID();
                if (strDeviceUUID == m_listSadpDevice[i].GetUUID()
                    // strScanDevice 是IP的情况
                    || strDeviceUUID == m_listSadpDevice[i].m_strIPv4Address
                    // 以上两种情况，序列号使用查询到的；SN+DeviceDesc的情况，也是使用SADP查询到的序列号
                    || strDeviceUUID == m_listSadpDevice[i].m_strDeviceDesc + "/" + m_listSadpDevice[i].m_strSerialNo
                    // 序列号的情况
                    || strDeviceUUID == m_listSadpDevice[i].m_strSerialNo)
                {
                    m_loginForm.m_deviceInfo = m_listSadpDevice[i];
                    if (!string.IsNullOrEmpty(m_loginForm.m_deviceInfo.m_strIPv4Address))
                    {
                        if (WinApi.ping(m_loginForm.m_deviceInfo.m_strIPv4Address))
                        {
                            bRet = true;
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Starts loginthread in the background and swaps to the logging-in form at once, without
        /// waiting for the thread.
        /// </summary>
        void OnBtnConfirmLogin(object sender, EventArgs e)
        {
            Thread thread3 = new Thread(loginthread);
            thread3.IsBackground = true;
            thread3.Start();
            m_loginForm.Hide();
            if (m_loginForm.GetUserName() == "")//是Q码登入时
            {
                m_loggingForm.SetUserName(DataInfoManager.GetCurrentUserName());
            }
            else
            {
                m_loggingForm.SetUserName(m_loginForm.GetUserName());
            }

            m_loggingForm.Show();
        }
        /// <summary>
        /// Only the thread starts here. The timer swaps the forms once loginthread sets
        /// finishAutoLogin.
        /// </summary>
        void OnAutoLoginClick(object sender, EventArgs e)
        {
            Thread thread3 = new Thread(loginthread);
            thread3.IsBackground = true;
            thread3.Start();
        }
        /// <summary>
        /// Repeats the base-one server query of loginthread. On success with no reachable SADP
        /// device, it initialises HttpUtility and ThreadManager with the returned address and port;
        /// otherwise it sets baseone_orbweb. baseoneget becomes true on every exit, including an
        /// exception.
        /// </summary>
        public void Baseonethread()
        {
            try
            {
                string strIPv4Address = "";
                int nPortNumber = 0;
                bool success = RequestManager.GetServerInfo(111, ref strIPv4Address, ref nPortNumber);
                if (success && !CheckSadpSearchRet())
                {
                    HttpUtility.InitBaseOne(strIPv4Address, nPortNumber);
                    ThreadManager.InitThreadManagerbaseone(strIPv4Address, nPortNumber);
                    HttpUtility.setbaseone(true);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取到baseoneIP=" + strIPv4Address + "  port=" + nPortNumber.ToString(), false, "business");
                    DataInfoManager.Updatetimes(3);
                }
                else
                {
                    DataInfoManager.baseone_orbweb = true;
                }
                baseoneget=true;
            }
            catch (Exception)
            {
                baseoneget = true;
            }
        }
        /// <summary>
        /// Calls RequestManager.GetDeviceLocal on its own thread; only an exception sets baseoneget
        /// here.
        /// </summary>
        public void GetPosthread()
        {
            try
            {
                string strIPv4Address = "";
                int nPortNumber = 0;
                bool uuccess = RequestManager.GetDeviceLocal();
            }
            catch (Exception)
            {
                baseoneget = true;
            }
        }
        /// <summary>
        /// Runs on a background thread for each login attempt. A login is sent only when device,
        /// user name and password are all non-empty. The device text is stored as an IP, a UID or a
        /// model/serial pair. One of four cases then picks the connection: found by SADP or in the
        /// database, a scanned QR code, a bare UID or IP, or nothing at all, which warns and
        /// returns. The last step sends the login and stores m_strCurTime, which hands polling to
        /// the timer.
        /// </summary>
        public void loginthread()
        {
            // Reset at each start so a cancel from an earlier attempt does not suppress this one.
            m_bLoginCancelled = false;
            if (SadpApi.GetDeviceList().Count > 0)
            {
                AddSadpSearchedDevice();
            }
            DataInfoManager.SetAccountStatus(ACCOUNT_STATUS.LOGIN_CNANGE);
            // For a plain serial with no slash or dot, ServerMsg.DEVICESN is set before the
            // requests below.
            Is_SNLogin(m_loginForm.GetDeviceSerialsNo());
            baseoneget = false;
            // Resets the retry count that drives the timer's every-third-timeout reconnect and its
            // limit of ten.
            nTimeoutCount = 0;
            DataInfoManager.backinTime=0;//2018-08-29隐藏扫描二维码弹窗时间戳归零 sadp没有返回0

            if (m_loginForm.GetDeviceSerialsNo() != ""
                && m_loginForm.GetUserName() != ""
                && m_loginForm.GetPassword() != "")
            {
                /*----------------------------------------------------------
                 * 产品需求：登入前先发送消息获取地址
                 * 由于参数不要求同步，故另起线程获取
                 -------------------------------------------------------------*/
                // 发送消息
                Thread thread2 = new Thread(GetPosthread);
                thread2.IsBackground = true;
                // GetPosthread runs alongside, and nothing below waits for it.
                thread2.Start();
                DataInfoManager.Updatetimes(0);
                string strIPv4Address = "";
                int nPortNumber = 0;

                // Same query as Baseonethread, done inline so the base-one settings exist before
                // the device checks below.
                bool success = RequestManager.GetServerInfo(111, ref strIPv4Address, ref nPortNumber);
                DataInfoManager.backinTime=0;
                if (success && !CheckSadpSearchRet())
                {
                    HttpUtility.InitBaseOne(strIPv4Address, nPortNumber);
                    ThreadManager.InitThreadManagerbaseone(strIPv4Address, nPortNumber);
                    HttpUtility.setbaseone(true);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取到baseoneIP=" + strIPv4Address + "  port=" + nPortNumber.ToString(), false, "business");
                    DataInfoManager.Updatetimes(3);
                }
                else
                {
                    DataInfoManager.baseone_orbweb = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初始化3", false, "business");
                // 先判断是否为IP（有ip的情况， 无SADP、扫码的情况）
                if (m_loginForm.CheckIPAddress(m_loginForm.GetDeviceSerialsNo()))
                {  // 存储IP设备信息
                    m_loginForm.m_deviceInfo.m_strIPv4Address = m_loginForm.GetDeviceSerialsNo();
                }
                else if (m_loginForm.CheckUID(m_loginForm.GetDeviceSerialsNo()))        // 判断是否是UUID
                {   // 存储UUID设备信息
                    m_loginForm.m_deviceInfo.m_strUID = m_loginForm.GetDeviceSerialsNo();
                }
                else
                {   // 存储序列号设备信息            
                    // Any other text is split on '/', and only exactly two parts fill desc and
                    // serial. M1/12345 gives M1 and 12345, while 12345 or a/b/c leaves both fields
                    // unchanged.
                    String sUUIDSer = m_loginForm.GetDeviceSerialsNo();
                    String[] sUUIDString = sUUIDSer.Split('/');
                    if (sUUIDString != null && sUUIDString.Length == 2)
                    {
                        m_loginForm.m_deviceInfo.m_strDeviceDesc = sUUIDString[0];
                        m_loginForm.m_deviceInfo.m_strSerialNo = sUUIDString[1];
                    }
                }

                // uuid, sn, ip的本地发现，判断的方式不一样，存储的字段也有所不同。
                if (CheckSadpSearchRet() || m_loginForm.CheckDatabase(m_loginForm.GetDeviceSerialsNo()))
                {
                    // A SADP hit or a database record counts as a known device. An IP entry
                    // connects locally with LOGIN_IP, a UID only fills m_strUID, and anything else
                    // becomes LOGIN_NORMAL.
                    if (m_loginForm.CheckIPAddress(m_loginForm.GetDeviceSerialsNo()))
                    {  // 存储IP设备信息
                        m_loginForm.m_deviceInfo.m_strIPv4Address = m_loginForm.GetDeviceSerialsNo();

                        // 设置登录选项
                        DataInfoManager.SetLoginOption(LOGIN_OPTIONS.LOGIN_IP);

                        // 建立连接
                        RequestManager.RequestInit(false);
                        m_bRemoteLogin = false;
                    }
                    else if (m_loginForm.CheckUID(m_loginForm.GetDeviceSerialsNo()))        // 判断是否是UUID
                    {   // 存储UUID设备信息
                        m_loginForm.m_deviceInfo.m_strUID = m_loginForm.GetDeviceSerialsNo();
                    }
                    else
                    {   // 序列号设备
                        DataInfoManager.SetLoginOption(LOGIN_OPTIONS.LOGIN_NORMAL);
                    }

                    // 设置登录的设备
                    DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);

                    if (CheckSadpSearchRet())
                    {
                        // 建立连接
                        RequestManager.RequestInit(false);
                        m_bRemoteLogin = false;
                        DataInfoManager.Updatetimes(4);
                    }
                    else
                    {
                        if (!m_loginForm.CheckIPAddress(m_loginForm.GetDeviceSerialsNo()))
                        {
                            // 设置登录设备IP为127.0.0.1
                            m_loginForm.m_deviceInfo.m_strIPv4Address = "127.0.0.1";
                            DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);
                            // 建立连接
                            RequestManager.RequestInit(true);
                            m_bRemoteLogin = true;
                        }
                    }
                }
                /*-------------------------------------------------------
                 * 先搜索，再登陆（搜不到设备再使用二维码）
                 */
                else if (CheckQRCodeScanRet())
                {
                    // Reached when the entry is unknown locally but a decoded QR code supplied an
                    // info value. The remote connection is built only if the device's UUID passes
                    // CheckUID.
                    if (m_loginForm.CheckUID(m_loginForm.m_deviceInfo.GetUUID()))
                    {
                        {
                            if (!CheckSadpSearchRet())
                            {
                                // 设置登录设备IP为127.0.0.1
                                m_loginForm.m_deviceInfo.m_strIPv4Address = "127.0.0.1";
                            }

                            // 建立 tutk 、orb 连接
                            if (!m_loginForm.m_deviceInfo.IsOrbweb())
                            {
                                // When IsOrbweb() is false, StartOrbWeb opens the connection;
                                // otherwise tutk.StartTutk does. The Updatetimes code is recorded
                                // only when base-one is off.
                                DataInfoManager.StartOrbWeb(m_loginForm.m_deviceInfo.GetUUID());
                                RuntimeLog.WriteLine(
                              RuntimeLog.LogType.Normal,
                              "运行到361 ", false, "business");
                                if (!HttpUtility.GetBaseOneSta())
                                {
                                    DataInfoManager.Updatetimes(2);
                                }
                            }
                            else
                            {
                                tutk.StartTutk(m_loginForm.m_deviceInfo.GetUUID());
                                if (!HttpUtility.GetBaseOneSta())
                                {
                                    DataInfoManager.Updatetimes(1);
                                }
                            }
                            Thread.Sleep(200);
                            // 设置登录选项
                            DataInfoManager.SetLoginOption(LOGIN_OPTIONS.LOGIN_REMOTE);
                            // 建立连接
                            RequestManager.RequestInit(true);
                        }
                    }
                    // The device is registered even when CheckUID fails and no connection was set
                    // up.
                    DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);
                }
                else            // 输入的不是序列号
                {
                    // 先判断是否为UUID则启动远程连接
                    if (m_loginForm.CheckUID(m_loginForm.GetDeviceSerialsNo()))
                    {
                        {
                            // A bare UID goes straight to RemoteLogin, which also sets the login
                            // device and raises the timeout limit to 20.
                            RemoteLogin();
                        }
                    }
                    // 是否为ip的情况
                    else if (m_loginForm.CheckIPAddress(m_loginForm.GetDeviceSerialsNo()))
                    {
                        // 存储IP设备信息
                        m_loginForm.m_deviceInfo = new DeviceInfo();
                        // A fresh DeviceInfo drops any fields left from an earlier scan or search
                        // before the IP is stored.
                        m_loginForm.m_deviceInfo.m_strIPv4Address = m_loginForm.GetDeviceSerialsNo();
                        // 设置登录选项
                        DataInfoManager.SetLoginOption(LOGIN_OPTIONS.LOGIN_IP);

                        // 设置登录的设备
                        DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);

                        // 建立连接
                        RequestManager.RequestInit(false);

                        DataInfoManager.Updatetimes(4);
                    }
                    // 其它情况，提示找不到设备
                    else
                    {
                        // On this path no login is sent and m_strCurTime stays empty, so the timer
                        // does nothing. Auto-login still sets finishAutoLogin before returning.
                        DorderixMessageBox.ShowWarningMessageBox(
                            LanguageResx.GetLanResx("nodevTipLf"),
                            LanguageResx.GetLanResx("promptMsf"),
                            DorderixMessageBoxButtons.OK);
                        if (m_loginForm.Autologin)
                        {
                            finishAutoLogin = true;
                        }
                        return;
                    }
                }

                RuntimeLog.WriteLine(
                               RuntimeLog.LogType.Normal,
                               "登录5 " + m_loginForm.GetUserName(),
                               false, "business");
                // The return value only decides a log line; the timer judges the outcome from the
                // account status and the message queue.
                if (RequestManager.Login(m_loginForm.GetUserName(), m_loginForm.GetPassword()))
                {
                    RuntimeLog.WriteLine(
                              RuntimeLog.LogType.Normal,
                              "到了3", false, "business");
                }
                DataInfoManager.SetLoginUserName(m_loginForm.GetUserName());
                DataInfoManager.SetAccountPasswd(m_loginForm.GetPassword());
                // If the user cancelled while this thread was working, the timestamp is not
                // stored, so the timer does not start polling an abandoned attempt.
                if (!m_bLoginCancelled)
                {
                    m_strCurTime = WinApi.GetTimeStamp();
                }
            }
            // Set for auto-login whether or not the fields were filled, which lets the timer show
            // the logging-in form.
            if (m_loginForm.Autologin)
            {
                finishAutoLogin = true;
            }
            RuntimeLog.WriteLine(
                            RuntimeLog.LogType.Normal,
                            "初始化4", false, "business");
        }


        /// <summary>
        /// Opens the remote connection for the current device UUID: StartOrbWeb when IsOrbweb() is
        /// false, tutk.StartTutk when it is true. It then sets LOGIN_REMOTE and the login device
        /// and calls RequestInit(true). It is called both from loginthread and from timer retries;
        /// in a timer retry, the 200 ms sleep runs on the UI thread.
        /// </summary>
        public void RemoteLogin()
        {
            // 建立 tutk 、orb 连接
            if (!m_loginForm.m_deviceInfo.IsOrbweb())
            {
                DataInfoManager.StartOrbWeb(m_loginForm.m_deviceInfo.GetUUID());
                if (!HttpUtility.GetBaseOneSta())
                {
                    DataInfoManager.Updatetimes(2);
                }
            }
            else
            {
                tutk.StartTutk(m_loginForm.m_deviceInfo.GetUUID());
                if (!HttpUtility.GetBaseOneSta())
                {
                    DataInfoManager.Updatetimes(1);
                }
            }
            System.Threading.Thread.Sleep(200);
            // 设置登录选项
            DataInfoManager.SetLoginOption(LOGIN_OPTIONS.LOGIN_REMOTE);
            // 设置登录的设备
            DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);

            // 建立连接
            RequestManager.RequestInit(true);
            // Gives remote logins a wider timeout window than the default of 10.
            m_nLoginTimeLimit = 20;
        }

        /// <summary>
        /// Lets the user pick a QR image and fills the login form from it. Decoders run in turn
        /// until one returns text: ZXing, then ZBar, then QRCodeDecode. The result is parsed into
        /// m_QRDeviceInfo, the device entry becomes model/sn, and the user name and password are
        /// emptied. If the first parse lacks a required key, the file is scanned again with ZBar
        /// alone. On success that path also shows the waiting form and starts the online check.
        /// </summary>
        void OnQRCodeLoginClick(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = LanguageResx.GetLanResx("selQRTipLf");
            dlg.Multiselect = false;
            string imageFilter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png,*.gif,*.bmp,*.ico) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png;*.gif;*bmp;*ico";
            dlg.Filter = imageFilter;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string strFileName = dlg.FileName;
                // 获取二维码值：先Zxing解析，继而zbar解析
                string strScanDevice = ZxingReadQRcode(strFileName);
                if (string.IsNullOrEmpty(strScanDevice))
                {
                    strScanDevice = ZbarScanBarCode(strFileName);
                    if (string.IsNullOrEmpty(strScanDevice))
                    {
                        strScanDevice = QRCodeDecode(strFileName);                       
                    }
                }
                if (string.IsNullOrEmpty(strScanDevice))
                {
                    DorderixMessageBox.ShowWarningMessageBox(
                              LanguageResx.GetLanResx("erroQRTipLf"),
                              LanguageResx.GetLanResx("promptMsf"),
                              DorderixMessageBoxButtons.OK);
                    return;
                }
                ParseString(strScanDevice);
                // When all four keys exist but any value is empty, the device error tip is shown.
                // When keys are missing, the ZBar rescan further down runs instead.
                if (m_QRDeviceInfo.ContainsKey("model") && m_QRDeviceInfo.ContainsKey("sn") && m_QRDeviceInfo.ContainsKey("info") && m_QRDeviceInfo.ContainsKey("mac"))
                {
                    if (!string.IsNullOrEmpty(m_QRDeviceInfo["model"]) && !string.IsNullOrEmpty(m_QRDeviceInfo["sn"])
                        && !string.IsNullOrEmpty(m_QRDeviceInfo["info"]) && !string.IsNullOrEmpty(m_QRDeviceInfo["mac"]))
                    {   // 清除原有扫码结果
                        // Earlier scan results are cleared so fields from another device do not
                        // mix with this one.
                        m_loginForm.ClearDeviceInfo();
                        String strDeviceSerialNo = m_QRDeviceInfo["model"] + "/" + m_QRDeviceInfo["sn"];
                        m_loginForm.SetDeviceSerialsNo(strDeviceSerialNo);
                        // 用户名、口令未知，直接置空
                        m_loginForm.SetUserName("");
                        m_loginForm.SetPassword("");

                        // 重新存储扫码结果
                        if (m_QRDeviceInfo.ContainsKey("info") && m_QRDeviceInfo.ContainsKey("model") && m_QRDeviceInfo.ContainsKey("sn") && m_QRDeviceInfo.ContainsKey("mac"))
                        {
                            m_loginForm.m_deviceInfo.m_strDeviceDesc = m_QRDeviceInfo["model"];
                            m_loginForm.m_deviceInfo.m_strSerialNo = m_QRDeviceInfo["sn"];
                            ServerMsg.DEVICESN = m_loginForm.m_deviceInfo.m_strSerialNo;
                            // m_strUID takes info here only when it is empty. Either way it is
                            // reset below to info or info:rct, after InsertDeviceInfo and
                            // SetDEVInfo have run, so those two see the UID without the rct
                            // suffix.
                            if (string.IsNullOrEmpty(m_loginForm.m_deviceInfo.m_strUID))
                            {
                                m_loginForm.m_deviceInfo.m_strUID = m_QRDeviceInfo["info"];
                            }
                            m_loginForm.m_deviceInfo.m_strMAC = m_QRDeviceInfo["mac"];
                            // uuid需要搜索添加ip和端口号
                            bool bFlag = CheckSadpSearchRet();

                            DataInfoManager.InsertDeviceInfo(m_loginForm.m_deviceInfo);
                            ServerMsg.SetDEVInfo(m_loginForm.m_deviceInfo.m_strUID, m_loginForm.m_deviceInfo.m_strSerialNo,
                                m_loginForm.m_deviceInfo.m_strDeviceSoftVersion, m_loginForm.m_deviceInfo.m_strIPv4Address, m_loginForm.m_deviceInfo.m_strDeviceDesc);
                            if (m_QRDeviceInfo.ContainsKey("rct"))
                            {
                                // With rct present the UID becomes info:rct; for example, info ABC
                                // and rct o give ABC:o. A non-empty rct is also stored together
                                // with the device's MAC and serial.
                                m_loginForm.m_deviceInfo.m_strUID = m_QRDeviceInfo["info"] + ":" + m_QRDeviceInfo["rct"];
                                if (!string.IsNullOrEmpty(m_QRDeviceInfo["rct"]))
                                {
                                    DataInfoManager.UpdateDevicerct1(m_QRDeviceInfo["rct"],
                                        m_loginForm.m_deviceInfo.m_strMAC, m_loginForm.m_deviceInfo.m_strSerialNo);
                                }
                                if (m_QRDeviceInfo["rct"] == "o" && !bFlag)
                                {
                                    // When no reachable SADP device matched, the waiting form's
                                    // failed flag is reset. On this path the form is not shown and
                                    // no online check starts.
                                    m_checkWaitingForm.SetFailed(false);
                                }
                                else if (!bFlag)
                                {
                                    m_checkWaitingForm.SetFailed(false);
                                }
                            }
                            else
                            {
                                m_loginForm.m_deviceInfo.m_strUID = m_QRDeviceInfo["info"];
                                if (!bFlag)
                                {
                                    m_checkWaitingForm.SetFailed(false);
                                }
                            }
                            DataInfoManager.SetLoginDevice(m_loginForm.m_deviceInfo);
                        }
                    }
                    else
                    {
                        DorderixMessageBox.ShowWarningMessageBox(
                            LanguageResx.GetLanResx("devErroQRTipLf"),
                            LanguageResx.GetLanResx("promptMsf"),
                            DorderixMessageBoxButtons.OK);
                    }
                }
                else
                {
                    // Second attempt when the first parse lacked required keys: ZBar alone runs on
                    // the file, and its text is parsed again, replacing m_QRDeviceInfo.
                    strScanDevice = ZbarScanBarCode(strFileName);
                    ParseString(strScanDevice);
                    if (m_QRDeviceInfo.ContainsKey("model") && m_QRDeviceInfo.ContainsKey("sn") && m_QRDeviceInfo.ContainsKey("info") && m_QRDeviceInfo.ContainsKey("mac"))
                    {
                        if (!string.IsNullOrEmpty(m_QRDeviceInfo["model"]) && !string.IsNullOrEmpty(m_QRDeviceInfo["sn"])
                        && !string.IsNullOrEmpty(m_QRDeviceInfo["info"]) && !string.IsNullOrEmpty(m_QRDeviceInfo["mac"]))
                        {
                            // On this path, success is announced with the okQRTipLf message before
                            // the fields are filled.
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("okQRTipLf"),
                            LanguageResx.GetLanResx("promptMsf"),
                            DorderixMessageBoxButtons.OK);
                            String strDeviceSerialNo = m_QRDeviceInfo["model"] + "/" + m_QRDeviceInfo["sn"];
                            m_loginForm.SetDeviceSerialsNo(strDeviceSerialNo);
                            // 用户名、口令未知，直接置空
                            m_loginForm.SetUserName("");
                            m_loginForm.SetPassword("");

                            // 重新存储扫码结果
                            if (m_QRDeviceInfo.ContainsKey("info") && m_QRDeviceInfo.ContainsKey("model") && m_QRDeviceInfo.ContainsKey("sn") && m_QRDeviceInfo.ContainsKey("mac"))
                            {
                                m_loginForm.m_deviceInfo.m_strDeviceDesc = m_QRDeviceInfo["model"];
                                m_loginForm.m_deviceInfo.m_strSerialNo = m_QRDeviceInfo["sn"];
                                m_loginForm.m_deviceInfo.m_strMAC = m_QRDeviceInfo["mac"];

                                // uuid需要搜索添加ip和端口号
                                bool bFlag = CheckSadpSearchRet();

                                if (m_QRDeviceInfo.ContainsKey("rct"))
                                {
                                    m_loginForm.m_deviceInfo.m_strUID = m_QRDeviceInfo["info"] + ":" + m_QRDeviceInfo["rct"];

                                    // Without a reachable SADP device, the login form is swapped
                                    // for the waiting form and a check starts. An rct of o uses
                                    // DataInfoManager.CheckOrbwebDeviceOnLine; any other rct, or
                                    // none, uses tutk.StartTutkCheck. The timer then polls the
                                    // check and hides the waiting form.
                                    if (m_QRDeviceInfo["rct"] == "o" && !bFlag)
                                    {
                                        m_checkWaitingForm.SetFailed(false);
                                        m_loginForm.Hide();
                                        m_checkWaitingForm.Show();
                                        DataInfoManager.CheckOrbwebDeviceOnLine(m_loginForm.m_deviceInfo.GetUUID());
                                    }
                                    else if (!bFlag)
                                    {
                                        m_checkWaitingForm.SetFailed(false);
                                        m_loginForm.Hide();
                                        m_checkWaitingForm.Show();
                                        tutk.StartTutkCheck(m_loginForm.m_deviceInfo.GetUUID());
                                    }
                                }
                                else
                                {
                                    m_loginForm.m_deviceInfo.m_strUID = m_QRDeviceInfo["info"];
                                    if (!bFlag)
                                    {
                                        m_checkWaitingForm.SetFailed(false);
                                        m_loginForm.Hide();
                                        m_checkWaitingForm.Show();
                                        tutk.StartTutkCheck(m_loginForm.m_deviceInfo.GetUUID());
                                    }
                                }
                            }
                        }
                        else
                        {
                            DorderixMessageBox.ShowWarningMessageBox(
                             LanguageResx.GetLanResx("devErroQRTipLf"),
                             LanguageResx.GetLanResx("promptMsf"),
                             DorderixMessageBoxButtons.OK);
                        }
                    }
                    else {
                        DorderixMessageBox.ShowWarningMessageBox(
                         LanguageResx.GetLanResx("erroQRTipLf"),
                         LanguageResx.GetLanResx("promptMsf"),
                         DorderixMessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Turns QR text into key/value pairs. Braces, double quotes, CRLF pairs and spaces are
        /// removed, then the text is split on commas and each part on colons. For example,
        /// {"model":"M1","sn":"12345","mac":"aa:bb"} becomes model:M1,sn:12345,mac:aa:bb, giving
        /// model=M1, sn=12345 and mac=aa:bb.
        /// </summary>
        private void ParseString(string strQRContent)
        {
            m_QRDeviceInfo.Clear();
            if (!string.IsNullOrEmpty(strQRContent))
            {
                strQRContent = strQRContent.Replace("{", "");
                strQRContent = strQRContent.Replace("}", "");
                strQRContent = strQRContent.Replace("\"", "");//2018-08-17 添加"处理
                strQRContent = strQRContent.Replace("\r\n", "");//2018-08-17 添加换行处理
                strQRContent = strQRContent.Replace(" ", "");//2018-08-17 添加空格处理
                string[] strSource = strQRContent.Split(',');
                if (strSource == null || strSource.Length == 0)
                {
                    return;
                }

                for (int i = 0; i < strSource.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strSource[i]))
                    {
                        // Any part containing mac is taken as the MAC, with only the mac: prefix
                        // removed, because a MAC holds colons and would not split into two parts.
                        // A second such part reaches Dictionary.Add with an existing key, which
                        // throws ArgumentException to the caller.
                        if (strSource[i].Contains("mac"))
                        {
                            string str = strSource[i].Replace("mac:", "");
                            m_QRDeviceInfo.Add("mac", str.Trim());
                        }
                        else
                        {
                            string[] source = strSource[i].Split(':');
                            // Parts that do not split into exactly two pieces, such as a bare word
                            // or a:b:c, are skipped. A new key is added, and a repeated key is
                            // overwritten with the later value.
                            if (source.Length == 2)
                            {
                                if (!string.IsNullOrEmpty(source[0])
                                    && !m_QRDeviceInfo.ContainsKey(source[0]))
                                {
                                    m_QRDeviceInfo.Add(source[0].Trim(), source[1].Trim());
                                }
                                else
                                {
                                    m_QRDeviceInfo[source[0].Trim()] = source[1].Trim();
                                }

                            }
                        }
                    }

                }
            }


        }

        /// <summary>
        /// True only when the last parse produced an info key; loginthread uses this to choose its
        /// QR connection case.
        /// </summary>
        private bool CheckQRCodeScanRet()
        {
            bool bRet = false;
            if (m_QRDeviceInfo.Count > 0)
            {
                if (m_QRDeviceInfo.ContainsKey("info"))
                {
                    bRet = true;
                }
            }

            return bRet;
        }
        //图片的等比例放大缩小  
        public static Bitmap Image_Resize(Image img, int maxSize)
        {
            Bitmap resizedBitmap = null;
            try
            {
                int maxWidth = maxSize;
                // Height is scaled with integer arithmetic as height * maxSize / width, so
                // fractions are dropped; a 400x300 image with maxSize 1000 becomes 1000x750. Any
                // exception leaves the result null.
                Image bmp = new Bitmap(maxWidth, img.Height * maxWidth / img.Width);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(img, 0, 0, maxWidth, img.Height * maxSize / img.Width);
                resizedBitmap = (Bitmap)bmp;
            }
            catch (Exception)
            { }
            return resizedBitmap;
        }
        /// <summary>  
        /// 把彩色图片转换为灰度图  
        /// </summary>  
        /// <param name="bmp">源图像</param>  
        /// <returns>转换后的灰度图像</returns>  
        public static Bitmap ToGray(Bitmap bmp)
        {
            try
            {
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        Color c = bmp.GetPixel(i, j);
                        int gray = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
                        Color newColor = Color.FromArgb(gray, gray, gray);

                        bmp.SetPixel(i, j, newColor);
                    }
                }
            }
            catch { }
            return bmp;
        }
        /// <summary>  
        /// 转换图像为黑白二色的BMP  
        /// </summary>  
        /// <param name="bmp"></param>  
        /// <returns></returns>  
        public static Bitmap ConvertTo1Bpp1(Bitmap bmp)
        {
            try
            {

                int avg = 0;
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        Color c = bmp.GetPixel(i, j);
                        avg += c.B;
                    }
                }
                avg = avg / (bmp.Width * bmp.Height);
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        Color c = bmp.GetPixel(i, j);

                        int value = 255 - c.B;

                        Color color = value > avg ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);

                        bmp.SetPixel(i, j, color);
                    }
                }
            }
            catch (Exception)
            { }
            return bmp;
        }
        /// <summary>
        /// Tries ZXing on the file in up to four stages and stops at the first result. The stages
        /// are: the image as it is, enlarged copies sized by the original width, a copy shrunk to
        /// 500 and enlarged to 2000, and a crop for tall images. An exception while loading or
        /// decoding the original returns the empty string at once. The last stage also returns
        /// empty on any exception, while the middle stages swallow theirs.
        /// </summary>
        private static string ZxingReadQRcode(String filename)
        {
            ZXing.Result zresult = null;
            try
            {
                var reader = new ZXing.BarcodeReader();
                using (Bitmap bmp = new Bitmap(filename))
                {
                    zresult = reader.Decode(bmp);
                }
            }
            catch (Exception)
            {
                return "";
            }
            if (zresult == null)
            {

                try
                {
                    var readerc = new ZXing.BarcodeReader();
                    Bitmap zt = new Bitmap(filename);
                    Image tempImg = zt;
                    Bitmap resizedBitmap;
                    // Target widths follow the original width: up to 500 tries 1000 then 1500, up
                    // to 1000 tries 2000 then 3000, and up to 1500 tries 3000 then 4500. Wider
                    // images try three times their width once. A 400-pixel-wide image is therefore
                    // tried at 1000 and then at 1500.
                    if (tempImg.Width <= 500)
                    {
                        resizedBitmap = Image_Resize(tempImg, 1000);
                        zresult = readerc.Decode(resizedBitmap);
                        if (zresult == null)
                        {
                            resizedBitmap = Image_Resize(tempImg, 1500);
                            zresult = readerc.Decode(resizedBitmap);
                        }
                    }
                    else
                    {
                        if (tempImg.Width <= 1000)
                        {
                            resizedBitmap = Image_Resize(tempImg, 2000);
                            zresult = readerc.Decode(resizedBitmap);
                            if (zresult == null)
                            {
                                resizedBitmap = Image_Resize(tempImg, 3000);
                                zresult = readerc.Decode(resizedBitmap);
                            }
                        }
                        else
                        {
                            if (tempImg.Width <= 1500)
                            {
                                resizedBitmap = Image_Resize(tempImg, 3000);
                                zresult = readerc.Decode(resizedBitmap);
                                if (zresult == null)
                                {
                                    resizedBitmap = Image_Resize(tempImg, 4500);
                                    zresult = readerc.Decode(resizedBitmap);
                                }
                            }
                            else
                            {
                                resizedBitmap = Image_Resize(tempImg, tempImg.Width * 3);
                                zresult = readerc.Decode(resizedBitmap);
                            }
                        }
                    }
                    resizedBitmap.Dispose();
                    zt.Dispose();
                    GC.Collect();
                }
                catch (Exception eb)
                {
                    string ds = eb.ToString();
                }
            }
            if (zresult == null)
            {
                try
                {
                    var readerd = new ZXing.BarcodeReader();
                    Bitmap zt = new Bitmap(filename);
                    Image tempImg = zt;
                    // Images 500 pixels wide or less are left untouched by this stage.
                    if (tempImg.Width > 500)
                    {
                        // 先压缩图片宽度为500，再做等比放大。
                        Bitmap resizedBitmapStandard = Image_Resize(tempImg, 500);
                        Bitmap resizedBitmap = Image_Resize(resizedBitmapStandard, 2000);
                        zresult = readerd.Decode(resizedBitmap);
                        resizedBitmap.Dispose();
                    }
                    zt.Dispose();
                    GC.Collect();
                }
                catch (Exception)
                {
                }
            }
            if (zresult == null)
            {
                try
                {
                    var readerd = new ZXing.BarcodeReader();
                    Bitmap zt = new Bitmap(filename);

                    // Only when height over width lies strictly between 1.77 and 1.78, as with
                    // 1920/1080 = 1.777, is a fixed region cropped by fractions of the size with
                    // WinApi.img_tailor and decoded.
                    float height = (float)zt.Height / (float)zt.Width;
                    if (height > 1.77 && height < 1.78)
                    {
                        Bitmap img = WinApi.img_tailor(zt, new Rectangle((int)(0.3120 * zt.Width)
                        , (int)(0.2070 * zt.Height), (int)(0.3850 * zt.Width), (int)(0.3900 * zt.Width)));
                        zresult = readerd.Decode(img);
                    }
                    zt.Dispose();
                }
                catch (Exception)
                {
                    return "";
                }
            }

            // ZXing's Result.ToString gives the decoded text. No result gives the empty string,
            // which the caller treats as failure.
            return zresult == null ? "" : zresult.ToString();
        }
        public string QRCodeDecode(String filename)
        {
            String decoded = null;
            
            try
            {
                Bitmap zt = new Bitmap(filename);
            }
            catch (Exception)
            {
                decoded = null;
            }
            
            return decoded == null ? "" : decoded.ToString();
        }
        /// <summary>
        /// Scans the image with ZBar with QR codes enabled and joins the data of every symbol
        /// found, in order, into one string. It returns null when nothing is found or any exception
        /// occurs, which the caller treats like an empty result.
        /// </summary>
        private string ZbarScanBarCode(string fileName)
        {

            string returnstr = null;
            List<ZBar.Symbol> symbols;
            Stopwatch stopwatch;
            TimeSpan ts;
            try
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileName))
                using (ZBar.ImageScanner scanner = new ZBar.ImageScanner())
                {
                    scanner.SetConfiguration(ZBar.SymbolType.QRCODE, ZBar.Config.Enable, 1);
                    symbols = new List<ZBar.Symbol>();
                    stopwatch = new Stopwatch();
                    stopwatch.Start();
                    symbols = scanner.Scan(image);
                    stopwatch.Stop();
                    ts = stopwatch.Elapsed;
                    if (symbols != null && symbols.Count > 0)
                    {
                        string result = "";
                        symbols.ForEach(s => result += s.Data);
                        returnstr = result;
                    }
                }
            }
            catch
            { }
            return returnstr;
        }
        /// <summary>
        /// Ends the pending attempt; it runs on the user's cancel, the Return key, and the timer's
        /// error and timeout branches. Clearing m_strCurTime stops the timer's polling, and
        /// m_bLoginCancelled keeps a still-running loginthread from setting it again. Any Orbweb
        /// connection or device session is closed, and the login form comes back.
        /// </summary>
        void OnBtnCancelLogin(object sender, EventArgs e)
        {
            m_bLoginCancelled = true;
            m_strCurTime = null;

            if (ACCOUNT_STATUS.LOGINOUT != DataInfoManager.GetAccountStatus())
            {
                // 取消登录时丢弃登录结果消息，其它消息放回队列
                if (0 < MessageManager.GetMsgCount())
                {
                    // At most one queued message is looked at. Login results and invalid commands
                    // are dropped, and anything else is put back with AddMsg.
                    MSG msg = MessageManager.DeQueueMsg();
                    if (msg.cmdType != CmdType.INVALID_CMD && msg.actionType != ACTION_TYPE.LOGIN)//2018-08-15  登录取消需要返回登陆界面
                    {
                        MessageManager.AddMsg(msg);
                    }
                }
            }

            // 释放orbweb资源
            if (DataInfoManager.IsOrbwebConnect() || DataInfoManager.IsOrbwebDevice())
            {
                DataInfoManager.CloseOrbWeb();
            }

            // 若登录页面不为空，则关闭登录中的页面
            if (null != m_loggingForm)
            {
                m_loggingForm.Hide();
            }
            if (null != m_loginForm)
            {
                m_loginForm.Show();
            }
        }

        /// <summary>
        /// Always stops the SADP search. The server and ThreadManager are torn down only when the
        /// login form's exit result is not OK, so a successful login or OnLoginNowClick keeps them.
        /// </summary>
        private void OnClose(object sender, FormClosedEventArgs e)
        {
            SadpApi.StopSearch();


            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,
                "=============close", false, "business");
            if (DialogResult.OK != m_loginForm.GetExitResault())
            {
                HttpUtility.ClearServer();
                ThreadManager.Dispose();
            }
        }
        /// <summary>
        /// Pressing Return cancels the pending login; the key still goes to the base handling, and
        /// its result is returned.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                OnBtnCancelLogin(this, new EventArgs());
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// The help form is modal, so the login window waits until it closes while the timer keeps
        /// ticking.
        /// </summary>
        private void OnBtnHelpClick(object sender, EventArgs e)
        {
            HelpForm helpForm = new HelpForm();
            helpForm.ShowDialog();
        }
        public void Is_SNLogin(string sn)
        {
            if (!(string.IsNullOrEmpty(sn)))
            {
                if (!(sn.Contains("/"))&&!(sn.Contains(".")))
                {
                    ServerMsg.DEVICESN = sn;
                }
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {
            DataInfoManager.ReplaceTelnumber("123456781");
        }
    }
}
