/*
 * Collects a device identifier, a user name and a password, pre-fills them from Config.INI and the
 * device database, and raises events so an owner can perform the actual login. OnLoad initialises
 * DataInfoManager, lets ReadINI restore the saved fields and checkboxes, and then parses each
 * '|'-separated device record into m_deviceDrop and the device drop-down. It then lets SetFocus
 * choose the starting box from one-shot FocusControl flags. Selecting or typing a device clears
 * the credentials and, on a serial-number match, reloads the account drop-down through
 * DataInfoManager. Enter and Tab are handled at form level, and the owner reads results back
 * through the getters and m_result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using System.Management;
using SoldeMex.Properties;
using Newtonsoft.Json;
using System.Net;
using System.Text.RegularExpressions;
using WebRequestAPP;
using System.Diagnostics.CodeAnalysis;

namespace SoldeMex.Forms
{
	public partial class LoginForm : Form
	{
		/// <summary>
		/// One signature serves all four events; every raise passes the original sender, but
		/// QRCodeLoginClick substitutes a fresh EventArgs for the link arguments.
		/// </summary>
		public delegate void BtnEventHandle(object sender, EventArgs e);
		/// <summary>
		/// Raised only from OnLoginBtnClick, and only when the device, user name and password boxes
		/// are all non-empty; Enter reaches it through OnFormKeyPress.
		/// </summary>
		public event BtnEventHandle BtnLoginClick;
		/// <summary>
		/// Raised when the LAN scan dialog fires its ExperientClick event, which OnLinkLanScanClick
		/// wires to OnBtnExperientClick.
		/// </summary>
		public event BtnEventHandle LoginNowClick;
		public event BtnEventHandle QRCodeLoginClick;
        /// <summary>
        /// Raised at the end of OnLoad when Autologin and DataInfoManager.exitlogin are both true
        /// and all three boxes are non-empty.
        /// </summary>
        public event BtnEventHandle AutoLoginClick;
		/// <summary>
		/// The currently chosen device. It is reassigned by CheckDatabase, ReadINI, the LAN scan
		/// dialog and OnDeviceSerialsNoChanged, and ClearDeviceInfo resets it to a fresh instance.
		/// </summary>
		public DeviceInfo m_deviceInfo = new DeviceInfo();
		/// <summary>
		/// The position of a record here equals the Name of its device menu item, because each menu
		/// item is created right after its record is added.
		/// </summary>
		private List<DeviceInfo> m_deviceDrop = new List<DeviceInfo>();
        /// <summary>
        /// Stays Cancel unless the owner calls SetExitResault, and OnClosed tears down the server
        /// connection and threads when it is still Cancel at close.
        /// </summary>
        private DialogResult m_result = DialogResult.Cancel;
		private string m_strLoginUserName = ""; // 登云用户名
        /// <summary>
        /// Raw account records from DataInfoManager.GetAllAccount. OnUserMenuItemClick reads field
        /// 0 as the user name, field 2 as the password, field 4 as the remember flag and field 6 as
        /// the auto-login flag.
        /// </summary>
        public List<string> subItemCollection = new List<string>();
        /// <summary>
        /// Set by ReadINI from LoginSetting/autoLogin; OnLoad reads it only after ReadINI has run.
        /// </summary>
        public bool Autologin = false;
		public LoginForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
            StartPosition = FormStartPosition.CenterScreen;

            // The device box's inner text events are wired here because the designer only hooks
            // its drop-down button.
            dorderixDeviceSerialsNo.TextBoxKeyPress += new DorderixUserName.TextBoxKeyPressHandle(OnDeviceSerialsNoKeyPress);
            dorderixDeviceSerialsNo.TextBoxValidated += new DorderixUserName.TextBoxEventHandle(OnDeviceSerialsNoValidated);
            dorderixDeviceSerialsNo.TextChanged += new DorderixUserName.TextChangedHandle(OnDeviceSerialsNoChanged);
            WinApi.checkFIPS();
            WinApi.checkDrog();
            WebRequestAPP.HttpUtility.SetbreakSta(false);
		}

		/// <summary>
		/// 设置控件的显示信息为当前多语言的显示信息
		/// </summary>
		public void ApplyResource()
		{
            btnLogin.ForText = LanguageResx.GetLanResx("btnLoginLf");
            checkBoxAutoLogin.Text = LanguageResx.GetLanResx("checkBoxAutoLoginLf");
            checkBoxPerservePassword.Text = LanguageResx.GetLanResx("checkBoxPerservePasswordLf");
            dorderixDeviceSerialsNo.EmptyTextTip = LanguageResx.GetLanResx("dorderixDeviceSerialsNoLf");
            dorderixPassWord.EmptyTextTip = LanguageResx.GetLanResx("dorderixPassWordLf");
            dorderixUserName.EmptyTextTip = LanguageResx.GetLanResx("dorderixUserNameLf");
            linkLanScan.Text = LanguageResx.GetLanResx("linkLanScanLf");
            linkQRCodeLogin.Text = LanguageResx.GetLanResx("linkQRCodeLoginLf");
            // Each caption is looked up by key in LanguageResx; Refresh repaints at once so the
            // new empty-text tips and the login button text show without waiting for another
            // paint.
            this.Refresh();
		}

        /// <summary>
        /// 用户输入设备序列号(不是通过下拉菜单选取的)时，
        /// 检测该设备是否在设备数据库中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnDeviceSerialsNoKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter, which arrives as a carriage return, triggers the lookup; all other keys
            // pass through untouched.
            if (e.KeyChar == '\r')
            {
                SetDeviceSerialsNoTextBox(dorderixDeviceSerialsNo.GetText());
            }
        }

        /// <summary>
        /// Runs when the device box is validated on leaving it, so a typed value gets the same
        /// lookup as pressing Enter.
        /// </summary>
        public void OnDeviceSerialsNoValidated(object sender, EventArgs e)
        {
            SetDeviceSerialsNoTextBox(dorderixDeviceSerialsNo.GetText());
        }

        /// <summary>
        /// The format of the input decides how it is matched against m_deviceDrop: a UID is
        /// compared with GetUUID, a parsable IP with m_strIPv4Address, and anything else with
        /// "description/serial". Only a UID match rewrites the box, for example a UID belonging to
        /// description "Cam" and serial "123" becomes "Cam/123". The other two branches only stop
        /// at the first match.
        /// </summary>
        public void SetDeviceSerialsNoTextBox(string deviceSerialsNo)
        {   
            string strDeviceSerialsNo = deviceSerialsNo;
            if (m_deviceDrop == null)
                return;

            // The UID test comes first, so a string that passes CheckUID is never tried as an IP
            // address.
            if (CheckUID(strDeviceSerialsNo))
            {
                // 如果是UID，设备名为UID
                // deviceNo为UID
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].GetUUID())
                    {
                        dorderixDeviceSerialsNo.SetText(m_deviceDrop[i].m_strDeviceDesc + "/" + m_deviceDrop[i].m_strSerialNo);
                        break;
                    }
                }
            }
            else if (CheckIPAddress(strDeviceSerialsNo))
            {
                            // 如果是IP地址
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].m_strIPv4Address)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].m_strDeviceDesc + "/" + m_deviceDrop[i].m_strSerialNo)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 检查用户输入的SerialNo是否在数据库中
        /// </summary>
        /// <param name="deviceSerialsNo"></param>
        /// <returns></returns>
        public bool CheckDatabase(string deviceSerialsNo)
        {
            // Uses the same three-way matching as SetDeviceSerialsNoTextBox, but the first match
            // is stored in m_deviceInfo and reported as true. On a miss m_deviceInfo keeps its
            // previous value and the method returns false.
            bool bChecked = false;
            string strDeviceSerialsNo = deviceSerialsNo;
            if (m_deviceDrop == null)
                return bChecked;

            if(CheckUID(strDeviceSerialsNo))
            {
                // 如果是UID，设备名为UID
                // deviceNo为UID
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].GetUUID())
                    {
                        bChecked = true;
                        m_deviceInfo = m_deviceDrop[i];
                        break;
                    }
                }
            }
            else if (CheckIPAddress(strDeviceSerialsNo))
            {
                // 如果是IP地址
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].m_strIPv4Address)
                    {
                        bChecked = true;
                        m_deviceInfo = m_deviceDrop[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_deviceDrop.Count; ++i)
                {
                    if (strDeviceSerialsNo == m_deviceDrop[i].m_strDeviceDesc + "/" + m_deviceDrop[i].m_strSerialNo)
                    {
                        bChecked = true;
                        m_deviceInfo = m_deviceDrop[i];
                        break;
                    }
                }
            }

            return bChecked;
        }

		/// <summary>
		/// 获取设备序列号
		/// </summary>
		/// <returns></returns>
		public string GetDeviceSerialsNo()
		{
            return dorderixDeviceSerialsNo.GetText();
		}
		
		/// <summary>
		/// 设置设备序列号
		/// </summary>
		/// <param name="strSerialsNo">序列号</param>
		public void SetDeviceSerialsNo(string strSerialsNo)
		{
            dorderixDeviceSerialsNo.SetText(strSerialsNo);
		}
		
		/// <summary>
		/// 设置HikUserName控件的用户名
		/// </summary>
		public void SetUserName(string strUserName)
		{
            dorderixUserName.SetText(strUserName);
		}
		
		/// <summary>
		/// 设置控件的密码
		/// </summary>
		public void SetPassword(string strPassword)
		{
			dorderixPassWord.SetText(strPassword);
		}
		
		/// <summary>
		/// 获取控件HikUserName中的文本
		/// </summary>
		/// <returns></returns>
		public string GetUserName()
		{
			string sRet = dorderixUserName.GetText();
			return dorderixUserName.GetText();
		}
		
		/// <summary>
		/// 获取控件HikPassWord中的文本
		/// </summary>
		/// <returns></returns>
		public string GetPassword()
		{
			return dorderixPassWord.GetText();
		}
		
		
		/// <summary>
		/// 设置记住密码checkbox是否勾选
		/// </summary>
		public void SetPerservePasswordCheck(bool bChecked)
		{
            checkBoxPerservePassword.Checked = bChecked;
		}
		
		/// <summary>
		/// 设置自动登录checkbox是否勾选
		/// </summary>
		public void SetAutoLoginCheck(bool bChecked)
		{
            checkBoxAutoLogin.Checked = bChecked;
		}
		
		/// <summary>
		/// 是否记住密码
		/// </summary>
		/// <returns></returns>
		public bool GetPerservePasswordCheck()
		{
            return checkBoxPerservePassword.Checked;
		}
		
		/// <summary>
		/// 是否自动登录
		/// </summary>
		/// <returns></returns>
		public bool GetAutoLoginCheck()
		{
            return checkBoxAutoLogin.Checked;
		}
		
		/// <summary>
		/// 检查序列号是否是UID
		/// </summary>
		/// <param name="strUID">UID</param>
		/// <returns></returns>
		public bool CheckUID(string strUID)
		{
			// A UID is exactly 20 ASCII letters or digits: "ABCDEFGHIJ0123456789" passes, while a
			// 19-character string or one containing '-' fails.
			bool bRet = false;
			if (strUID.Length == 20)
			{
				if (Regex.IsMatch(strUID,@"^[0-9a-zA-Z]+$"))
				{
					bRet = true;
				}
			}
			return bRet;
		}

        /// <summary>
        /// Anything IPAddress.Parse accepts counts, including IPv6 and shortened IPv4 forms such as
        /// "10.1", so this is looser than a dotted-quad check.
        /// </summary>
        public bool CheckIPAddress(string strIP)
        {
            bool bRet = false;
            try
            {
                IPAddress ipAddr = IPAddress.Parse(strIP);
                bRet = true;
            }
            catch (System.FormatException ex)
            {
                // Logs the declaring class, the method and the current line before returning
                // false; the line number comes from StackFrame(true) and is 0 when no symbol file
                // is present.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name
                + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                bRet = false;
            }
            return bRet;
        }
		
		public void OnLoginBtnClick(object sender, EventArgs e)
		{
            // Set before any validation, so the flag is raised even when an empty box only moves
            // the focus.
            DataInfoManager.exitlogin = true;
			if (BtnLoginClick != null)
			{
				// Boxes are checked in on-screen order, and focus goes to the first empty one
				// instead of raising BtnLoginClick.
				if (dorderixDeviceSerialsNo.GetText() == "")
				{
					dorderixDeviceSerialsNo.Focus();
				}
				else if (dorderixUserName.GetText() == "")
				{
					dorderixUserName.Focus();
				}
				else if (dorderixPassWord.GetText() == "")
				{
					dorderixPassWord.Focus();
				}
				else
				{
					BtnLoginClick(sender, e);					
				}
			}
		}

        /// <summary>
        /// 体验用户登录按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void OnBtnExperientClick(object sender, EventArgs e)
		{
			// Forwards to LoginNowClick subscribers only when at least one is attached.
			if (LoginNowClick != null)
			{
				LoginNowClick(sender, e);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
            // The drop-down menus are widened to the boxes they open under.
            UserNameMenuStrip.Width = dorderixUserName.Width;
            DeviceMenuStrip.Width = dorderixDeviceSerialsNo.Width;
            // Places the auto-login checkbox 5 px right of the remember-password checkbox's actual
            // width; for example X 26 plus width 72 gives X 103, which keeps the two apart when
            // translated text changes the width.
            checkBoxAutoLogin.Location = new Point(checkBoxPerservePassword.Location.X + checkBoxPerservePassword.Width + 5, checkBoxAutoLogin.Location.Y);

            // DataInit runs before any INI or database read below, including those inside ReadINI.
            DataInfoManager.DataInit();
            DataInfoManager.faildclose = DataInfoManager.IniReadValue("LoginSetting", "Exitsuess1");
			// ReadINI runs while m_deviceDrop is still empty, which is why it looks the saved
			// device up in the database itself.
			ReadINI();
			List<string> deviceDrop = DataInfoManager.GetAllDeviceFromDataBase();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初始化1", false, "business");
			foreach (string strDevice in deviceDrop)
			{
				string[] strDeviceInfo = strDevice.Split('|');
				// Records with fewer than 11 fields are skipped, so index 10 exists for every
				// record kept; field 7 is never read.
				if (strDeviceInfo.Length < 11)
				{
					continue;
				}
				DeviceInfo deviceInfo = new DeviceInfo();
				deviceInfo.m_strMAC = strDeviceInfo[0];
				deviceInfo.m_strIPv4Address = strDeviceInfo[1];
				deviceInfo.m_strSerialNo = strDeviceInfo[2];
				deviceInfo.m_strDeviceSoftVersion = strDeviceInfo[3];
				deviceInfo.m_strDeviceDesc = strDeviceInfo[4];
				deviceInfo.m_strDSPVersion = strDeviceInfo[5];
				deviceInfo.m_strDeviceType = strDeviceInfo[6];
				deviceInfo.m_bActived = bool.Parse(strDeviceInfo[8]);
                deviceInfo.m_strUID = strDeviceInfo[9];
                deviceInfo.m_strUserDesc = strDeviceInfo[10];
				m_deviceDrop.Add(deviceInfo);
				ToolStripItem subItem = new ToolStripMenuItem();
                // A description that is itself a UID is shown alone; any other is shown as
                // "description/serial".
                if (CheckUID(deviceInfo.m_strDeviceDesc))
                {
                    subItem.Text = deviceInfo.m_strDeviceDesc;
                }
                else
                {
                    subItem.Text = deviceInfo.m_strDeviceDesc + "/" + deviceInfo.m_strSerialNo;
                }
				// The record was added just before this point, so Count - 1 is its index in
				// m_deviceDrop; for example the third accepted record is named "2".
				subItem.Name = (m_deviceDrop.Count - 1).ToString();
				subItem.Click += new EventHandler(OnDeviceMenuItemClick);
				DeviceMenuStrip.Items.Add(subItem);
			}
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初始化2", false, "business");
            this.Invalidate();
            SetFocus();
            // Auto-login needs both the INI setting that ReadINI stored in Autologin and the
            // exitlogin flag. It then repeats the login button's empty-field checks, so a missing
            // password only focuses the password box.
            if (Autologin && DataInfoManager.exitlogin)
            {
                object o = new object();
                EventArgs et = new EventArgs();
                if (AutoLoginClick != null)
                {
                    if (dorderixDeviceSerialsNo.GetText() == "")
                    {
                        dorderixDeviceSerialsNo.Focus();
                    }
                    else if (dorderixUserName.GetText() == "")
                    {
                        dorderixUserName.Focus();
                    }
                    else if (dorderixPassWord.GetText() == "")
                    {
                        dorderixPassWord.Focus();
                    }
                    else
                    {

                        AutoLoginClick(sender, e);
                    }
                }
            }
		}

        protected override void OnPaint(PaintEventArgs e)
        {
            // Lines up the QR link's right edge with the login button's right edge on every paint;
            // for example a button right edge of 336 and a link width of 68 give Left 268.
            linkQRCodeLogin.Left = btnLogin.Right - linkQRCodeLogin.Width;
        }

		public void ReadINI()
		{
            // Without Config.INI nothing is restored, and the boxes and checkboxes keep their
            // designer state.
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
			    dorderixDeviceSerialsNo.SetText(DataInfoManager.IniReadValue("LoginDetial", "deviceSerialNo"));
			    dorderixUserName.SetText(DataInfoManager.IniReadValue("LoginDetial", "userName"));
			    string strPassword = DataInfoManager.IniReadValue("LoginDetial", "remberPassword");
                string strAutoLogin = DataInfoManager.IniReadValue("LoginSetting", "autoLogin");
                // An empty or false remberPassword value clears the password and both checkboxes.
                // A true value with an empty stored password does the same, so remember-password
                // is only ticked when a password was actually loaded.
                if (strPassword == "")
                {
                    dorderixPassWord.SetText("");
                    SetPerservePasswordCheck(false);
                    SetAutoLoginCheck(false);
                }

                else
                {
                    bool rember = bool.Parse(strPassword);
                    if (rember)
                    {
                        string pwd = DataInfoManager.IniReadValue("LoginDetial", "password");
                        dorderixPassWord.SetText(pwd);
                        if (pwd == "")
                        {
                            SetPerservePasswordCheck(false);
                            SetAutoLoginCheck(false);
                        }
                        else
                            SetPerservePasswordCheck(true);
                    }
                    else
                    {
                        dorderixPassWord.SetText("");
                        SetPerservePasswordCheck(false);
                        SetAutoLoginCheck(false);
                    }
                }


                // A non-empty MAC in the looked-up record means the saved device was found in the
                // database; the account drop-down is then filled for that device.
                m_deviceInfo = GetDeviceBySerialsNo(dorderixDeviceSerialsNo.GetText());
                if (!string.IsNullOrEmpty(m_deviceInfo.m_strMAC))
                {
                    DataInfoManager.SetLoginDevice(m_deviceInfo);
                    subItemCollection = DataInfoManager.GetAllAccount();
                    AddUserMenuItem(subItemCollection);
                }

                // The auto-login box is ticked only when autoLogin is true and a password is
                // stored, and ticking it also ticks remember-password. Autologin keeps the parsed
                // INI value even when an empty password leaves the box unticked.
                if (strAutoLogin == "")
                {
                    SetAutoLoginCheck(false);
                }
                else
                {
                    Autologin = bool.Parse(strAutoLogin);
                    if (Autologin)
                    {
                        string pwd = DataInfoManager.IniReadValue("LoginDetial", "password");
                        if (pwd == "")
                        {
                            SetAutoLoginCheck(false);
                        }
                        else
                        {
                            SetAutoLoginCheck(true);
                            SetPerservePasswordCheck(true);
                        }
                    }
                    else
                    {
                        SetAutoLoginCheck(false);
                    }
                }
            }
		}

        /// <summary>
        /// The first true FocusControl flag wins, in the order changeDevice, changeAccount,
        /// exitAccount, modifyPassword. The chosen control gets the focus and the lowest TabIndex,
        /// and all four flags are written back as False so each request applies to one showing
        /// only. An empty value skips its bool.Parse.
        /// </summary>
        public void SetFocus()
        {
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                //设置设备IP框聚焦
                //返回登录界面聚焦于设备IP框/表单退出聚焦于设备IP/修改密码
                if (DataInfoManager.IniReadValue("FocusControl", "changeDevice") != ""
                    && bool.Parse(DataInfoManager.IniReadValue("FocusControl", "changeDevice")))
                {
                    dorderixDeviceSerialsNo.Focus();
                    dorderixDeviceSerialsNo.TabIndex = 0;
                    dorderixUserName.TabIndex = 1;
                    dorderixPassWord.TabIndex = 2;

                }

                //设置账户框聚焦
                //修改设备IP后，自动弹出密码框时，聚焦于用户名
                else if (DataInfoManager.IniReadValue("FocusControl", "changeAccount") != ""
                    && bool.Parse(DataInfoManager.IniReadValue("FocusControl", "changeAccount")))
                {
                    dorderixUserName.Focus();
                    dorderixUserName.TabIndex = 0;
                    dorderixDeviceSerialsNo.TabIndex = 2;
                    dorderixPassWord.TabIndex = 1;
                }

                //设置登录界面父容器聚焦
                //用户点击“登录界面”弹出登录框，此时聚焦于父容器
                else if (DataInfoManager.IniReadValue("FocusControl", "exitAccount") != ""
                    && bool.Parse(DataInfoManager.IniReadValue("FocusControl", "exitAccount")))
                {
                    // The exitAccount case and the fallback focus the form itself, so no input box
                    // starts focused.
                    this.Focus();
                    this.TabIndex = 0;
                    dorderixDeviceSerialsNo.TabIndex = 1;
                    dorderixUserName.TabIndex = 2;
                    dorderixPassWord.TabIndex = 3;
                }

                //设置密码框聚焦
                else if (DataInfoManager.IniReadValue("FocusControl", "modifyPassword") != ""
                    && bool.Parse(DataInfoManager.IniReadValue("FocusControl", "modifyPassword")))
                {
                    dorderixPassWord.Focus();
                    dorderixPassWord.TabIndex = 0;
                    dorderixDeviceSerialsNo.TabIndex = 1;
                    dorderixUserName.TabIndex = 2;
                    btnLogin.TabIndex = 3;
                }
                else
                {
                    this.Focus();
                    this.TabIndex = 0;
                    dorderixDeviceSerialsNo.TabIndex = 1;
                    dorderixUserName.TabIndex = 2;
                    dorderixPassWord.TabIndex = 3;
                }

                DataInfoManager.IniWriteValue("FocusControl", "changeDevice", false.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "changeAccount", false.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "exitAccount", false.ToString());
                DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", false.ToString()); 
            }
        }

		/// <summary>
		/// Searches the database rather than m_deviceDrop, matching the input against
		/// "description/serial" (fields 4 and 2), the IP address (field 1) or the UID (field 9).
		/// There is no break, so when several records match, the last one supplies the fields.
		/// Empty input returns a fresh DeviceInfo without reading the database.
		/// </summary>
		public DeviceInfo GetDeviceBySerialsNo(string dorderixDeviceSerialsNo)
		{
			DeviceInfo deviceInfo = new DeviceInfo();
			string deviceSerialNo = dorderixDeviceSerialsNo;
			if ("" == deviceSerialNo)
			{
				return deviceInfo;
			}
			List<string> deviceDrop = DataInfoManager.GetAllDeviceFromDataBase();
			//遍历已登录序列号，匹配上返回该记录	
			foreach (string strDevice in deviceDrop)
			{
				string[] strDeviceInfo = strDevice.Split('|');
				// A record needs only 10 fields here, and m_strUserDesc is not copied into the
				// result.
				if (strDeviceInfo.Length < 10)
				{
					continue;
				}
                if (deviceSerialNo == strDeviceInfo[4] + "/" + strDeviceInfo[2] || deviceSerialNo == strDeviceInfo[1] || deviceSerialNo == strDeviceInfo[9])
				{
					deviceInfo.m_strMAC = strDeviceInfo[0];
					deviceInfo.m_strIPv4Address = strDeviceInfo[1];
					deviceInfo.m_strSerialNo = strDeviceInfo[2];
					deviceInfo.m_strDeviceSoftVersion = strDeviceInfo[3];
					deviceInfo.m_strDeviceDesc = strDeviceInfo[4];
					deviceInfo.m_strDSPVersion = strDeviceInfo[5];
					deviceInfo.m_strDeviceType = strDeviceInfo[6];
                    deviceInfo.m_strUID = strDeviceInfo[9];                    
					deviceInfo.m_bActived = bool.Parse(strDeviceInfo[8]);
                    
				}
			}
			return deviceInfo;
		}
		
		void OnLinkLanScanClick(object sender, EventArgs e)
		{
			LANScanForm lANScanForm = new LANScanForm();
			lANScanForm.ExperientClick +=new LANScanForm.LANScanEvent(OnBtnExperientClick);
			// Modal; the dialog's result is read only after it closes.
			lANScanForm.ShowDialog();
			if (DialogResult.OK == lANScanForm.GetExitResault())
			{
				string deviceIp = lANScanForm.GetDeviceIP();
				int selectIndex = lANScanForm.GetSelectDeviceIndex();
				// The device comes from SadpApi by the index selected in the dialog; a null result
				// leaves all boxes untouched.
				m_deviceInfo = SadpApi.GetDeviceByIndex(selectIndex);

				if (m_deviceInfo != null)
				{
					dorderixDeviceSerialsNo.SetText(m_deviceInfo.m_strDeviceDesc + "/" + m_deviceInfo.m_strSerialNo);
					// Stored credentials are restored only when the chosen device is the one saved
					// as the last login. The password is filled only when remberPassword is
					// exactly the string "True"; any other device clears both boxes.
					if (m_deviceInfo.m_strDeviceDesc + "/" + m_deviceInfo.m_strSerialNo == DataInfoManager.IniReadValue("LoginDetial", "deviceSerialNo"))
					{
						dorderixUserName.SetText(DataInfoManager.IniReadValue("LoginDetial", "userName"));
						if ("True" == DataInfoManager.IniReadValue("LoginDetial", "remberPassword"))
						{
							dorderixPassWord.SetText(DataInfoManager.IniReadValue("LoginDetial", "password"));
						}
						else
						{
							dorderixPassWord.SetText("");
						}
					}
					else
					{
						dorderixPassWord.SetText("");
						dorderixUserName.SetText("");
					}
				}
			}
		}
		
		/// <summary>
		/// 获取登录返回值
		/// </summary>
		/// <returns></returns>
        public DialogResult GetExitResault()
		{
			return m_result;
		}
		
		/// <summary>
		/// 设置登录返回状态
		/// </summary>
		/// <param name="dialogRet"></param>
        public void SetExitResault(DialogResult dialogRet)
		{
			m_result = dialogRet;
		}
		
		public string GetLoginUserName()
		{
			return m_strLoginUserName;
		}
		
		public void SetLoginUserName(string userName)
		{
			m_strLoginUserName = userName;
		}
		
		void OnClosed(object sender, FormClosedEventArgs e)
		{
            // Only a Cancel result clears the server and disposes the ThreadManager, so the owner
            // must call SetExitResault with another value before closing after a successful login.
            if (DialogResult.Cancel == m_result)
			{
				WebRequestAPP.HttpUtility.ClearServer();
				ThreadManager.Dispose();
			}
        }
		
		void OnDeviceSelectClick(object sender, EventArgs e)
		{
			// Drops the device menu just below the box, aligned with the left edge of its inner
			// text area.
			DeviceMenuStrip.Show(dorderixDeviceSerialsNo, new Point(dorderixDeviceSerialsNo.m_rectTextBox.X, dorderixDeviceSerialsNo.Height));
		}
		
		void OnDeviceMenuItemClick(object sender, EventArgs e)
		{
            // Picking a device clears the old credentials first; the item's text, either
            // "description/serial" or a bare UID description, then becomes the box's text.
            dorderixUserName.SetText("");
            dorderixPassWord.SetText("");
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			dorderixDeviceSerialsNo.SetText(toolStripItem.Text);
		}
		
		public void OnDeviceSerialsNoChanged(object sender, EventArgs e)
		{
            dorderixUserName.SetText("");
            dorderixPassWord.SetText("");
            // The sender must be a TextBox, since the cast throws for anything else.
            TextBox cuteTextBox = (TextBox)sender;
			string strDeviceNo = cuteTextBox.Text;
			dorderixDeviceSerialsNo.SetText(strDeviceNo);
            // Takes the text after the first '/', so "Cam/123" gives "123". Without a '/', IndexOf
            // returns -1, the start index becomes 0, and the whole text is used as the serial
            // number.
            string deviceSerialNo = strDeviceNo.Substring(strDeviceNo.IndexOf("/") + 1);
			int findDeviceIndex = 0;
            bool isFound = FindDeviceIndex(deviceSerialNo, m_deviceDrop, ref findDeviceIndex);
			if (isFound)
			{
				if (findDeviceIndex < m_deviceDrop.Count)
				{
				    m_deviceInfo = m_deviceDrop[findDeviceIndex];
				    DataInfoManager.SetLoginDevice(m_deviceInfo);
				    subItemCollection = DataInfoManager.GetAllAccount();
				    AddUserMenuItem(subItemCollection);
				}
			}
			else
			{
				// An unknown serial number empties the account drop-down so that no other device's
				// accounts are offered.
				UserNameMenuStrip.Items.Clear();
			}
		}
		
		/// <summary>
		/// Returns the first device whose serial number equals the input exactly, leaving Index
		/// unchanged when there is no match. The loop reads m_deviceDrop, the same list
		/// OnDeviceSerialsNoChanged passes in.
		/// </summary>
		private bool FindDeviceIndex(string StrDeviceNo, List<DeviceInfo> deviceDrop, ref int Index)
		{
			if (string.IsNullOrEmpty(StrDeviceNo) || deviceDrop == null)
			{
				return false;
			}
			for (int i = 0; i < m_deviceDrop.Count; i++)
			{
				if (StrDeviceNo == m_deviceDrop[i].m_strSerialNo)
				{
					Index = i;
					return true;
				}
			}
			return false;
		}
		
		void OnhikUserNameBtnClick(object sender, EventArgs e)
		{
			// Opens the account menu under the user name box, in the same way as the device menu.
			UserNameMenuStrip.Show(dorderixUserName, new Point(dorderixUserName.m_rectTextBox.X, dorderixUserName.Height));
		}
		
		private void AddUserMenuItem(List<string> subItemCollection)
		{
            // The menu is rebuilt from scratch, and the first field of each record becomes both
            // the text and the Name of its item, so duplicate user names give duplicate items.
            UserNameMenuStrip.Items.Clear();
			foreach (string strItem in subItemCollection)
			{
				ToolStripItem subItem = new ToolStripMenuItem();
				string[] accountInfo = strItem.Split('|');
                if (accountInfo.Length == 0)
                {
                    continue;
                }
                subItem.Text = accountInfo[0];
				subItem.Name = accountInfo[0];
				subItem.Click += new System.EventHandler(this.OnUserMenuItemClick);
				UserNameMenuStrip.Items.Add(subItem);
			}
		}
		
		void OnUserMenuItemClick(object sender, EventArgs e)
		{
			ToolStripItem toolStripItem = (ToolStripItem)sender;
            dorderixUserName.SetText(toolStripItem.Text);

            // Scans for a record with this user name and a true remember flag; a match fills the
            // password, ticks remember-password, sets auto-login from field 6 and stops. Each
            // non-matching record resets both checkboxes and the password, so without a match
            // everything ends cleared. Records under 7 fields are skipped.
            foreach (string strItem in subItemCollection)
            {
                string[] accountInfo = strItem.Split('|');
                if (accountInfo.Length < 7)
                {
                    continue;
                }
                try
                {
                    if (accountInfo[0] == toolStripItem.Text && bool.Parse(accountInfo[4]))
                    {
                        checkBoxPerservePassword.Checked = true;
                        if (accountInfo[6] != "" && bool.Parse(accountInfo[6]))
                        {
                            checkBoxAutoLogin.Checked = true;
                        }
                        else
                        {
                            checkBoxAutoLogin.Checked = false;
                        }
                        dorderixPassWord.baseTxtBox.Text = accountInfo[2];
                        break;
                    }
                    else
                    {
                        checkBoxPerservePassword.Checked = false;
                        checkBoxAutoLogin.Checked = false;
                        dorderixPassWord.baseTxtBox.Text = "";
                    }
                }
                catch
                { }
            }
		}
		
		/// <summary>
		/// KeyPreview is on, so the form sees Enter before the focused box. The same empty-field
		/// checks run here, then OnLoginBtnClick, which checks again.
		/// </summary>
		void OnFormKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				if (dorderixDeviceSerialsNo.GetText() == "")
				{
					dorderixDeviceSerialsNo.Focus();
				}
				else if (dorderixUserName.GetText() == "")
				{
					dorderixUserName.Focus();
				}
				else if (dorderixPassWord.GetText() == "")
				{
					dorderixPassWord.Focus();
				}
				else
				{
					OnLoginBtnClick(sender, e);
				}
			}
			
		}
		
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only a plain Tab is redirected; Shift+Tab has a different key value and falls
			// through to the default handling. The cycle runs device, user name, password and back
			// to device, and the login button also jumps to device.
			if (keyData == Keys.Tab)
			{
				if (ActiveControl == btnLogin)
				{
					dorderixDeviceSerialsNo.Focus();
					return false;
				}
				if (ActiveControl == dorderixPassWord)
				{
					dorderixDeviceSerialsNo.Focus();
				}
				else if (ActiveControl == dorderixDeviceSerialsNo)
				{
					dorderixUserName.Focus();
				}
				else if (ActiveControl == dorderixUserName)
				{
					dorderixPassWord.Focus();
				}
				return false;
			}
			return base.ProcessDialogKey(keyData);
		}

        /// <summary>
        /// Reads the INI setting directly, regardless of the checkbox state; it returns false when
        /// the file or the value is missing.
        /// </summary>
        public bool CheckAutoLogin()
        {
            bool bRet = false;
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                if (DataInfoManager.IniReadValue("LoginSetting", "autoLogin") != "")
                {
                    bRet = bool.Parse(DataInfoManager.IniReadValue("LoginSetting", "autoLogin"));
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        public void ClearDeviceInfo()
        {
            // A fresh DeviceInfo makes later lookups see no chosen device.
            m_deviceInfo = new DeviceInfo();
        }

        void OnQRCodeLoginClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (QRCodeLoginClick != null)
            {
                // The link-specific arguments are replaced by plain EventArgs to fit the shared
                // delegate.
                QRCodeLoginClick(sender, new EventArgs());
            }
        }

        private void checkBoxPerservePassword_Click(object sender, EventArgs e)
        {
            // CheckBox updates Checked before Click fires, so this reads the new state. Unticking
            // remember-password also unticks auto-login, which keeps auto-login from being on
            // without a remembered password.
            if (!checkBoxPerservePassword.Checked)
            {
                checkBoxAutoLogin.Checked = false;
            }
        }

        private void checkBoxAutoLogin_Click(object sender, EventArgs e)
        {
            // Ticking auto-login also ticks remember-password, the other half of the same rule.
            if (checkBoxAutoLogin.Checked)
            {
                checkBoxPerservePassword.Checked = true;
            }
        }
	}
}
