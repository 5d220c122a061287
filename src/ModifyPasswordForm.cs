/*
 * Shows a dialog where a logged-in user changes their password and waits for the result. The
 * confirm path checks the three entered fields, finds the stored account record for the current
 * user and login device, and checks the old password against it. It then sends the change request
 * and records a start timestamp. Completion is asynchronous: other code reports server success
 * through SetModifySuccess, and a timer that runs from construction polls for it. On success the
 * timer updates the stored account, writes Config.INI and closes with OK. If the wait runs too
 * long, it reports failure instead.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SoldeMex
{
    /// <summary>
    /// DpiX, DpiY and ReSizable are not declared here and come from the inherited form type.
    /// </summary>
    public class ModifyPasswordForm : Forms.DorderixBaseForm
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private DorderixPassWord oldPassWordTextBox;
        private System.Windows.Forms.Label label2;
        private DorderixPassWord newPassWordTextBox;
        private DorderixPassWord newRePassWordTextBox;
        private DorderixButton dorderixBtnOK;
        private DorderixButton dorderixBtnCancel;
        private System.Windows.Forms.Timer modifyPwdTimer;
        
        private System.Windows.Forms.Label label4;
        
        /// <summary>
        /// Written only through SetModifySuccess, and read and cleared by OnModifyPwdTimer.
        /// </summary>
        private bool bModifySuccess = false;//密码修改是否成功
        /// <summary>
        /// Holds the result of UpdateAccount. The timer retries that call on each tick until it
        /// returns true.
        /// </summary>
        private bool bSqlModifySuccess = false;//sql密码修改是否成功
        /// <summary>
        /// Captured when the request is sent, so the timer stores the same value even if the text
        /// boxes are edited afterwards.
        /// </summary>
        private string m_strSentPassword = "";//已发送的新密码
        /// <summary>
        /// OnPaint runs repeatedly, and this flag limits the DPI warning to one per form instance.
        /// </summary>
        private bool m_bDpiWarned = false;//DPI提示是否已显示
        /// <summary>
        /// A non-empty value means a change request is pending. The timer ignores ticks while it is
        /// null or empty, and sets it to null to stop polling.
        /// </summary>
        private string m_strCurTime = "";//密码修改开始时间
        /// <summary>
        /// Stays Cancel unless the timer's success path sets it to OK.
        /// </summary>
        private DialogResult m_dialogRet = DialogResult.Cancel;
        private System.ComponentModel.IContainer components = null;

        public ModifyPasswordForm()
        {
            InitializeComponent();
            m_dialogRet = DialogResult.Cancel;
            // Forces a paint so that OnPaint lays out the controls for the current DPI.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Layout is applied only between 96 and 192 DPI on both axes. Outside that range the
            // designer positions stay, and the warning is shown once.
            if (DpiX < 96 || DpiY < 96 || DpiX > 192 || DpiY > 192)
            {
                if (!m_bDpiWarned)
                {
                    m_bDpiWarned = true;
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
                return;
            }
            // Offsets are designer pixels scaled by DpiX/96. At 144 DPI the gap after label2 is
            // 4*144/96 = 6 pixels.
            oldPassWordTextBox.Left = label2.Right + (4 * DpiX) / 96;
            newPassWordTextBox.Left = oldPassWordTextBox.Left;
            newRePassWordTextBox.Left = oldPassWordTextBox.Left;
            // Width keeps the designer ratio of 302 to 469. For a form 600 wide, integer math
            // gives 302*600/469 = 386.
            oldPassWordTextBox.Size = new System.Drawing.Size((302 * this.Size.Width) / 469, 43);
            newPassWordTextBox.Size = new System.Drawing.Size((302 * this.Size.Width) / 469, 43);
            newRePassWordTextBox.Size = new System.Drawing.Size((302 * this.Size.Width) / 469, 43);

            label4.Left = oldPassWordTextBox.Left;

            // Cancel sits 109 scaled pixels right of OK. At 96 DPI, OK is 28 pixels right of the
            // text boxes.
            dorderixBtnOK.Left = oldPassWordTextBox.Left + (28 * DpiX) / 96;
            dorderixBtnCancel.Left = dorderixBtnOK.Left + (109 * DpiX) / 96;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            ApplyResource();
            // Runs after ApplyResource, so it measures the localized text. For a form 469 wide and
            // text 332 wide, x = (469-332)/2 = 68, and y stays 225.
            SizeF size = System.Windows.Forms.TextRenderer.MeasureText(this.label4.Text, this.label4.Font);
            label4.Location = new Point((this.Width - (int)size.Width) / 2, 225);

        }

        /// <summary>
        /// Called from outside when the server confirms the change. Nothing happens until the next
        /// timer tick reads it.
        /// </summary>
        public void SetModifySuccess(bool modifySuccess)
        {
            this.bModifySuccess = modifySuccess;
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }


        private void OnBtnConfirmClick(object sender, EventArgs e)
        {
            // When logged out, the click is only logged and the user sees no message.
            if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改掉线", false, "business");
                return;
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改000", false, "business");
                ModifyPassword();//modify password  
            }

        }



        //修改
        public void ModifyPassword()
        {
            string strOldPassword = oldPassWordTextBox.GetText();
            string strNewPassword = newPassWordTextBox.GetText();
            string strNewPasswordRe = newRePassWordTextBox.GetText();
            try
            {
                if (CheckPasswordFormat(strOldPassword))
                {
                    if (CheckPasswordFormat(strNewPassword))
                    {
                        // Both new-password boxes are read again here rather than using the local
                        // copies.
                        if (newPassWordTextBox.GetText() == newRePassWordTextBox.GetText())
                        {
                            if (strOldPassword != strNewPassword)
                            {
                                DeviceInfo loginDevice = DataInfoManager.GetLoginDevice();

                                RequestManager.RequestInit(false);
                                System.Collections.Generic.List<string> allAccount = DataInfoManager.GetAllAccount();


                                if (allAccount != null && allAccount.Count > 0)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改111", false, "business");
                                    foreach (string strItem in allAccount)
                                    {
                                        // An account record is a '|' separated string. Records
                                        // with fewer than 8 fields are skipped. Field 0 is the
                                        // user name, 2 the stored password, 5 the MAC address
                                        // (compared case-insensitively) and 7 the serial number.
                                        string[] splitStringArray = strItem.Split('|');
                                        if (splitStringArray.Length < 8)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            if ((splitStringArray[0] == DataInfoManager.GetCurrentUserName()) &&
                                                ((splitStringArray[5].ToUpper() == loginDevice.m_strMAC.ToUpper()) ||
                                                    (splitStringArray[7] == loginDevice.m_strSerialNo)))
                                            {
                                                // A record matches on user name plus either MAC or
                                                // serial. If no record matches, the method ends with
                                                // no request and no message.
                                                if (strOldPassword == splitStringArray[2])
                                                {
                                                    DataInfoManager.m_bismodifypsw = true;
                                                    // Resets the local-update flag and captures the new
                                                    // password before sending, so the timer starts from
                                                    // a clean state.
                                                    bSqlModifySuccess = false;
                                                    m_strSentPassword = strNewPassword;

                                                    RequestManager.LoginChange(DataInfoManager.GetCurrentUserName(),
                                                        strOldPassword,
                                                        DataInfoManager.GetCurrentUserName(),
                                                        strNewPassword);

                                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改222", false, "business");


                                                    // Setting the timestamp last arms the timer. Until
                                                    // now m_strCurTime is empty and ticks do nothing.
                                                    m_strCurTime = WinApi.GetTimeStamp();
                                                }
                                                else
                                                {
                                                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("erroOldPsdLsp"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                              
                            }
                            else
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("newSameOldPsdLsp"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("mismatchPsdLsp"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("erroNewPsdLsp"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("erroOldPsdLsp"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
            catch (System.Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, e.ToString(), false, "business");
            }
        }


        //检测密码格式
        public bool CheckPasswordFormat(string strPassword)
        {
            // A password passes only if it is 8 to 16 characters long and contains at least one
            // uppercase letter, digit and lowercase letter. "Abcdefg1" passes, while "abcdefg1"
            // fails for lack of an uppercase letter.
            bool bRet = false;


            if (strPassword.Length < 8 || strPassword.Length > 16)
            {
                bRet = false;
            }
            else
            {
                if (Regex.IsMatch(strPassword, @"[A-Z]") &&
                    Regex.IsMatch(strPassword, @"[0-9]") &&
                    Regex.IsMatch(strPassword, @"[a-z]") &&
                    Regex.IsMatch(strPassword, @"[\x00-\xFF]"))
                    bRet = true;

            }
            return bRet;
        }


        /// <summary>
        /// Returns OK only after the timer's success path has run, otherwise Cancel.
        /// </summary>
        public DialogResult GetExitResult()
        {
            return m_dialogRet;
        }

        /// <summary>
        /// Completion needs both flags. The server flag arrives through SetModifySuccess, and only
        /// then is the local account updated, retried on each tick until it succeeds.
        /// </summary>
        private void OnModifyPwdTimer(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_strCurTime))
            {
                if (bModifySuccess && !bSqlModifySuccess)
                {
                    bSqlModifySuccess = DataInfoManager.UpdateAccount(DataInfoManager.GetCurrentUserName(), m_strSentPassword);
                }
                if (bSqlModifySuccess && bModifySuccess)
                {
                    // State is cleared before MessageBox.Show. A WinForms timer keeps ticking
                    // while the modal box is open, and this stops those ticks from repeating the
                    // success path.
                    m_strCurTime = null;
                    bSqlModifySuccess = false;
                    bModifySuccess = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改成功", false, "business");

                    // The settings are written only when Config.INI already exists. Along with the
                    // focus flags, the new password goes into the LoginDetial section.
                    if (DataInfoManager.ExistINIFile("Config.INI"))
                    {
                        DataInfoManager.IniWriteValue("FocusControl", "changeDevice", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "changeAccount", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "exitAccount", false.ToString());
                        DataInfoManager.IniWriteValue("FocusControl", "modifyPassword", true.ToString());
                        DataInfoManager.IniWriteValue("LoginDetial", "password", m_strSentPassword);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####写入INI", false, "business");
                    }

                    MessageBox.Show(LanguageResx.GetLanResx("editedPsdLsp"), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);
                    m_dialogRet = DialogResult.OK;
                    Close();
                }
                else if (long.Parse(WinApi.GetTimeStamp()) - long.Parse(m_strCurTime) > 30) // 超时30秒
                {
                    // On timeout only the pending marker is cleared, so polling stops. The form
                    // stays open and GetExitResult still returns Cancel.
                    m_strCurTime = null;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####密码修改超时失败", false, "business");
                    MessageBox.Show(LanguageResx.GetLanResx("failEditedPsdLsp"), LanguageResx.GetLanResx("promptMsf"), MessageBoxButtons.OK);
                }
            }
        }


        /// <summary>
        /// KeyPreview is set, so Enter typed in any field reaches this handler. Enter moves focus
        /// to the first empty field, and submits as if OK were clicked once all three fields are
        /// filled.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if ('\r' == e.KeyChar)
            {
                if (oldPassWordTextBox.GetText() == "")
                {
                    oldPassWordTextBox.Focus();
                }
                else if (newPassWordTextBox.GetText() == "")
                {
                    newPassWordTextBox.Focus();
                }
                else if (newRePassWordTextBox.GetText() == "")
                {
                    newRePassWordTextBox.Focus();
                }
                else
                {
                    OnBtnConfirmClick(this, new EventArgs());
                }
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the designer's Chinese texts, tips and title with localized strings looked up
        /// by key, then repaints.
        /// </summary>
        private void ApplyResource()
        {
            this.dorderixBtnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
            this.dorderixBtnOK.ForText = LanguageResx.GetLanResx("okHmb");
            label1.Text = LanguageResx.GetLanResx("label1Mpf");
            label2.Text = LanguageResx.GetLanResx("label2Mpf");
            label3.Text = LanguageResx.GetLanResx("label3Mpf");

            label4.Text =  LanguageResx.GetLanResx("label4Mpf");

            newPassWordTextBox.EmptyTextTip = LanguageResx.GetLanResx("newPassWordTextBoxMpf");
            newRePassWordTextBox.EmptyTextTip = LanguageResx.GetLanResx("newRePassWordTextBoxMpf");
            oldPassWordTextBox.EmptyTextTip = LanguageResx.GetLanResx("oldPassWordTextBoxMpf");

            this.Text = LanguageResx.GetLanResx("headerMpf");

            this.Refresh();
        }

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

        /// <summary>
        /// Builds the controls and wires the Load, KeyPress, button and timer handlers. The timer
        /// is enabled here with the default interval, so it polls from construction onward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyPasswordForm));
            this.modifyPwdTimer = new System.Windows.Forms.Timer(this.components);
            this.dorderixBtnCancel = new DorderixButton();
            this.dorderixBtnOK = new DorderixButton();
            this.newRePassWordTextBox = new DorderixPassWord();
            this.newPassWordTextBox = new DorderixPassWord();
            this.label2 = new System.Windows.Forms.Label();
            this.oldPassWordTextBox = new DorderixPassWord();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // modifyPwdTimer
            // 
            this.modifyPwdTimer.Enabled = true;
            this.modifyPwdTimer.Tick += new System.EventHandler(this.OnModifyPwdTimer);
            // 
            // dorderixBtnCancel
            // 
            this.dorderixBtnCancel.AutoSize = true;
            this.dorderixBtnCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixBtnCancel.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.dorderixBtnCancel.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.dorderixBtnCancel.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(209)))), ((int)(((byte)(234)))));
            this.dorderixBtnCancel.ButtonBackColor = System.Drawing.Color.White;
            this.dorderixBtnCancel.ButtonbackImage = null;
            this.dorderixBtnCancel.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixBtnCancel.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixBtnCancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.dorderixBtnCancel.ButtonMouseDownImage = null;
            this.dorderixBtnCancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(209)))), ((int)(((byte)(234)))));
            this.dorderixBtnCancel.ButtonMouseOverImage = null;
            this.dorderixBtnCancel.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dorderixBtnCancel.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dorderixBtnCancel.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dorderixBtnCancel.EnableImage = null;
            this.dorderixBtnCancel.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixBtnCancel.ForBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(140)))), ((int)(((byte)(223)))));
            this.dorderixBtnCancel.ForMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(140)))), ((int)(((byte)(223)))));
            this.dorderixBtnCancel.ForMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(140)))), ((int)(((byte)(223)))));
            this.dorderixBtnCancel.ForText = "取消";
            this.dorderixBtnCancel.ForTextPosition = new System.Drawing.Point(16, 2);
            this.dorderixBtnCancel.HasBorder = true;
            this.dorderixBtnCancel.Highlight = false;
            this.dorderixBtnCancel.IsRoundRect = true;
            this.dorderixBtnCancel.Location = new System.Drawing.Point(261, 253);
            this.dorderixBtnCancel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dorderixBtnCancel.Name = "dorderixBtnCancel";
            this.dorderixBtnCancel.Radius = 3;
            this.dorderixBtnCancel.Size = new System.Drawing.Size(71, 25);
            this.dorderixBtnCancel.TabIndex = 18;
            this.dorderixBtnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // dorderixBtnOK
            // 
            this.dorderixBtnOK.AutoSize = true;
            this.dorderixBtnOK.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dorderixBtnOK.BorderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.dorderixBtnOK.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            this.dorderixBtnOK.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            this.dorderixBtnOK.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(111)))), ((int)(((byte)(190)))));
            this.dorderixBtnOK.ButtonbackImage = null;
            this.dorderixBtnOK.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.dorderixBtnOK.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.dorderixBtnOK.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(98)))), ((int)(((byte)(169)))));
            this.dorderixBtnOK.ButtonMouseDownImage = null;
            this.dorderixBtnOK.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(139)))), ((int)(((byte)(214)))));
            this.dorderixBtnOK.ButtonMouseOverImage = null;
            this.dorderixBtnOK.EnableBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dorderixBtnOK.EnableBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dorderixBtnOK.EnableForColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dorderixBtnOK.EnableImage = null;
            this.dorderixBtnOK.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixBtnOK.ForBackColor = System.Drawing.Color.White;
            this.dorderixBtnOK.ForMouseDownBackColor = System.Drawing.Color.White;
            this.dorderixBtnOK.ForMouseOverBackColor = System.Drawing.Color.White;
            this.dorderixBtnOK.ForText = "确定";
            this.dorderixBtnOK.ForTextPosition = new System.Drawing.Point(16, 2);
            this.dorderixBtnOK.HasBorder = true;
            this.dorderixBtnOK.Highlight = false;
            this.dorderixBtnOK.IsRoundRect = true;
            this.dorderixBtnOK.Location = new System.Drawing.Point(152, 253);
            this.dorderixBtnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixBtnOK.Name = "dorderixBtnOK";
            this.dorderixBtnOK.Radius = 3;
            this.dorderixBtnOK.Size = new System.Drawing.Size(71, 25);
            this.dorderixBtnOK.TabIndex = 17;
            this.dorderixBtnOK.Click += new System.EventHandler(this.OnBtnConfirmClick);
            // 
            // newRePassWordTextBox
            // 
            this.newRePassWordTextBox.AutoSize = true;
            this.newRePassWordTextBox.BackColor = System.Drawing.Color.White;
            this.newRePassWordTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_lock;
            this.newRePassWordTextBox.ButtonImagePosition = new System.Drawing.Point(10, 15);
            this.newRePassWordTextBox.ButtonImageSize = new System.Drawing.Size(15, 15);
            this.newRePassWordTextBox.EmptyTextTip = "请再输入一遍新密码";
            this.newRePassWordTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.newRePassWordTextBox.IsRoundRect = false;
            this.newRePassWordTextBox.Location = new System.Drawing.Point(124, 170);
            this.newRePassWordTextBox.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.newRePassWordTextBox.Name = "newRePassWordTextBox";
            this.newRePassWordTextBox.Radius = 3;
            this.newRePassWordTextBox.Size = new System.Drawing.Size(302, 43);
            this.newRePassWordTextBox.TabIndex = 16;
            // 
            // newPassWordTextBox
            // 
            this.newPassWordTextBox.AutoSize = true;
            this.newPassWordTextBox.BackColor = System.Drawing.Color.White;
            this.newPassWordTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_lock;
            this.newPassWordTextBox.ButtonImagePosition = new System.Drawing.Point(10, 15);
            this.newPassWordTextBox.ButtonImageSize = new System.Drawing.Size(15, 15);
            this.newPassWordTextBox.EmptyTextTip = "请输入新密码";
            this.newPassWordTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.newPassWordTextBox.IsRoundRect = false;
            this.newPassWordTextBox.Location = new System.Drawing.Point(124, 113);
            this.newPassWordTextBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.newPassWordTextBox.Name = "newPassWordTextBox";
            this.newPassWordTextBox.Radius = 3;
            this.newPassWordTextBox.Size = new System.Drawing.Size(302, 43);
            this.newPassWordTextBox.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label2.Location = new System.Drawing.Point(52, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 24);
            this.label2.TabIndex = 14;
            this.label2.Text = "旧密码";
            // 
            // oldPassWordTextBox
            // 
            this.oldPassWordTextBox.AutoSize = true;
            this.oldPassWordTextBox.BackColor = System.Drawing.Color.White;
            this.oldPassWordTextBox.ButtonBackImage = global::SoldeMex.Properties.Resources.cg_lock;
            this.oldPassWordTextBox.ButtonImagePosition = new System.Drawing.Point(10, 15);
            this.oldPassWordTextBox.ButtonImageSize = new System.Drawing.Size(15, 15);
            this.oldPassWordTextBox.EmptyTextTip = "请输入旧密码";
            this.oldPassWordTextBox.EmptyTextTipColor = System.Drawing.Color.DarkGray;
            this.oldPassWordTextBox.IsRoundRect = false;
            this.oldPassWordTextBox.Location = new System.Drawing.Point(124, 60);
            this.oldPassWordTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oldPassWordTextBox.Name = "oldPassWordTextBox";
            this.oldPassWordTextBox.Radius = 3;
            this.oldPassWordTextBox.Size = new System.Drawing.Size(302, 43);
            this.oldPassWordTextBox.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(42, 181);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 24);
            this.label1.TabIndex = 12;
            this.label1.Text = "确认密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft YaHei", 10.5F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label3.Location = new System.Drawing.Point(52, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 24);
            this.label3.TabIndex = 11;
            this.label3.Text = "新密码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(124, 225);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(332, 20);
            this.label4.TabIndex = 19;
            this.label4.Text = "8~16位，数字，符号，字母（区分大小写）组合";
            // 
            // ModifyPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(469, 301);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dorderixBtnCancel);
            this.Controls.Add(this.dorderixBtnOK);
            this.Controls.Add(this.newRePassWordTextBox);
            this.Controls.Add(this.newPassWordTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.oldPassWordTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ModifyPasswordForm";
            this.Padding = new System.Windows.Forms.Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
