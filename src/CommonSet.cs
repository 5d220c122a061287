/*
 * Settings form. On load it fills the language drop-down with three localized names, selects the
 * current language, and sets the check boxes from Config.INI. It then applies localized captions
 * and hooks the drop-down button and the list selection. Check box clicks write their values to
 * the INI, and the start-up box also adds or removes a Run value in the machine registry. Picking
 * a language switches LanguageResx and raises changeLan with the chosen text. The drop-down is a
 * separate list control that is shown and hidden by hand, and m_bListVisible tracks whether it is
 * open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using SoldeMex.Properties;
using System.Diagnostics;
using System.Reflection;
namespace SoldeMex
{
    public partial class CommonSet : Form
    {
        /// <summary>
        /// Raised after a language pick, carrying the selected item's display text. It is only
        /// raised when something has subscribed.
        /// </summary>
        public event DataInfoManager.changeLanEventHandle changeLan;
        /// <summary>
        /// True while dorderixListBox1 is shown as the open drop-down. The button image flag
        /// isimage1 is kept equal to it.
        /// </summary>
        private bool m_bListVisible = false;
        public CommonSet()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {


            // On the first load, iniControl runs before the textchange handler below is attached,
            // so filling the list and setting the combo text do not reach SetComBoxText.
            iniControl();
            ApplyResource();
            // The combo's own button (m_btn) gets a separate mouse handler, so clicks there toggle
            // the list like clicks on the combo body.
            dorderixCombox1.m_btn.MouseClick += new MouseEventHandler(OnBtnList);
            dorderixListBox1.textchange += new DorderixListBox.ChangeEventHandle(SetComBoxText);
            this.Invalidate();
            
        }
       /// <summary>
       /// Reads every caption from LanguageResx by key for whichever language is current, then
       /// repaints.
       /// </summary>
       public void ApplyResource() 
        {
            this.Text = LanguageResx.GetLanResx("thisCsf");
            checkBoxAutoUpdate.Text = LanguageResx.GetLanResx("checkBoxAutoUpdateCsf");
            checkBoxStartUp.Text = LanguageResx.GetLanResx("checkBoxStartUpCsf");
            checkBoxAutoLogin.Text = LanguageResx.GetLanResx("checkBoxAutoLoginLf");
            checkBox_Log.Text = LanguageResx.GetLanResx("logrecord");
            checkBox_Mini.Text = LanguageResx.GetLanResx("exit_tips2") ;
            label1.Text = LanguageResx.GetLanResx("common") ;
            label2.Text = LanguageResx.GetLanResx("language");
            this.Refresh();
        }
       /// <summary>
       /// Rebuilds the three language items, clearing old ones first so repeated calls do not
       /// duplicate them. It then shows the current language in the combo and loads the check
       /// boxes.
       /// </summary>
       private void iniControl()
       {


           if (dorderixListBox1.GetItemCount() != 0)
            {
                dorderixListBox1.ClearItem();
            }
            dorderixListBox1.AddItem(LanguageResx.GetLanResx("zhCNLanMenuItem.Text"));
            dorderixListBox1.AddItem(LanguageResx.GetLanResx("zhTWLanMenuItem.Text"));
            dorderixListBox1.AddItem(LanguageResx.GetLanResx("enLanMenuItem.Text"));

            // Any language other than CN or TW shows the English item.
            LanguageResx.Language language = SoldeMex.LanguageResx.GetLanguage();

            if (language == LanguageResx.Language.CN)
            {
                dorderixCombox1.SetText(LanguageResx.GetLanResx("zhCNLanMenuItem.Text"));
            }
            else if (language == LanguageResx.Language.TW)
            {
                dorderixCombox1.SetText(LanguageResx.GetLanResx("zhTWLanMenuItem.Text"));
            }
            else
            {
                dorderixCombox1.SetText(LanguageResx.GetLanResx("enLanMenuItem.Text"));
            }
           ReadCheckBoxFromINI();
        }
        /// <summary>
        /// Toggles the drop-down, so closed becomes open and open becomes closed. It updates the
        /// list visibility, the button image flag and the state field together.
        /// </summary>
        public void OnBtnList(object sender, MouseEventArgs e)
        {
            if (m_bListVisible)
            {
                m_bListVisible = false;
                dorderixCombox1.m_btn.isimage1 = false;
                dorderixListBox1.Visible = false;
            }
            else
            {
                m_bListVisible = true;
                dorderixCombox1.m_btn.isimage1 = true;
                dorderixListBox1.Visible = true;
            }
            this.Refresh();
        }
        /// <summary>
        /// Handles a list pick. The combo text is compared with the CN and TW names in the current
        /// language, which are the same strings iniControl put in the list. Any other text selects
        /// EN. For example, picking the second item matches the TW name and switches to TW.
        /// </summary>
        private void SetComBoxText(object sender,System.EventArgs e)
        {
            dorderixCombox1.SetText(dorderixListBox1.Text);
            if (dorderixCombox1.GetText() == LanguageResx.GetLanResx("zhCNLanMenuItem.Text"))
            {
                LanguageResx.SwitchLanguage(LanguageResx.Language.CN);
            }
            else if (dorderixCombox1.GetText() == LanguageResx.GetLanResx("zhTWLanMenuItem.Text"))
            {
                LanguageResx.SwitchLanguage(LanguageResx.Language.TW);
            }
            else
            {
                LanguageResx.SwitchLanguage(LanguageResx.Language.EN);
            }
            // The event fires after SwitchLanguage, so subscribers already see the new language.
            if (changeLan != null)
            {
                this.changeLan(dorderixCombox1.GetText());
            }
            // Closes the list directly instead of toggling, so it ends closed whatever the state
            // was.
            dorderixListBox1.Visible = false;
            m_bListVisible = false;
            this.Refresh();
        }
        /// <summary>
        /// Runs only when Config.INI exists. An empty value leaves its box unchanged, except
        /// software update and MINI. Those two default to checked and write "True" back to the INI.
        /// </summary>
        private void ReadCheckBoxFromINI()
        {
            if (DataInfoManager.ExistINIFile("Config.INI") == true)
            {
                string sAutoStartUp = DataInfoManager.IniReadValue("CommonSetting", "autoStartUp");
                string sAutoUpdate = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");  
                string sAutoLogin = DataInfoManager.IniReadValue("LoginSetting", "autoLogin");
                string sLog = DataInfoManager.IniReadValue("LoginSetting", "Log");
                string sMini = DataInfoManager.IniReadValue("LoginSetting", "MINI");
                // bool.Parse accepts "True" or "False" in any letter case, which matches what
                // bool.ToString writes. A value it rejects throws into the empty catch, which also
                // skips every key after it. If autoStartUp holds "1", no other box is set and no
                // default is written.
                try
                {
                    if(sAutoStartUp!="")
                        checkBoxStartUp.Checked = bool.Parse(sAutoStartUp);
                    if (sAutoUpdate != "")
                        checkBoxAutoUpdate.Checked = bool.Parse(sAutoUpdate);
                    else
                    {
                        checkBoxAutoUpdate.Checked = true;
                        DataInfoManager.IniWriteValue("CommonSetting", "softwareAutoUpdate", true.ToString());
                    }
                    if (sAutoLogin != "")
                        checkBoxAutoLogin.Checked = bool.Parse(sAutoLogin);
                    if (sLog != "")
                        checkBox_Log.Checked = bool.Parse(sLog);
                    if (sMini != "")
                        checkBox_Mini.Checked = bool.Parse(sMini);
                    else
                    {
                        checkBox_Mini.Checked = true;
                        DataInfoManager.IniWriteValue("LoginSetting", "MINI", true.ToString());
                    }
                }
                catch { }
               
            }

        }

        /// <summary>
        /// Draws two 2x12 accent bars at x 40, one at y 28 and one at y 112. They sit just left of
        /// the language heading (label2 at 50,26) and the general heading (label1 at 50,109).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush fBrush = new SolidBrush(Color.FromArgb(92, 137, 255)))
            {
                Rectangle un_rect = new Rectangle(40, 28, 2, 12);
                e.Graphics.FillRectangle(fBrush, un_rect);
                Rectangle rect = new Rectangle(40, 112, 2, 12);
                e.Graphics.FillRectangle(fBrush, rect);
            }
        }
        /// <summary>
        /// Runs when the list loses focus and flips the same state as OnBtnList.
        /// </summary>
        private void dorderixListBox1_Leave(object sender, EventArgs e)
        {
            if (m_bListVisible)
            {
                m_bListVisible = false;
                dorderixCombox1.m_btn.isimage1 = false;
                dorderixListBox1.Visible = false;
            }
            else
            {
                m_bListVisible = true;
                dorderixCombox1.m_btn.isimage1 = true;
                dorderixListBox1.Visible = true;
            }
            this.Refresh();
        }

        /// <summary>
        /// Adds or removes the "DorderixSrotage" value under the LocalMachine Run key, which
        /// normally needs administrator rights.
        /// </summary>
        private void SetAutoStartUp(bool IsAutoStartUp)
        {
            // Writes the executable path under the Run key. If that throws, the box is unchecked
            // and a warning is shown, so the box reflects that nothing was written.
            if (IsAutoStartUp)
            {
                try
                {
                    string fileName = Application.ExecutablePath;
                    RegistryKey rk = Registry.LocalMachine;
                    RegistryKey rk2 = rk.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    rk2.SetValue("DorderixSrotage", fileName);
                    rk2.Close();
                    rk.Close();
                }
                catch (Exception ex)
                {
                    checkBoxStartUp.Checked = false;
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("requireAdmin"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    // The log text names the class, the method and a line number taken from a
                    // StackFrame with file info. That number is 0 when no symbol file is present.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开机自启动设置成功!", false, "business");
            }
            else
            {
                try
                {
                    string fileName = Application.ExecutablePath;
                    RegistryKey rk = Registry.LocalMachine;
                    RegistryKey rk2 = rk.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    // Passing false means a missing value is not an error, so turning start-up off
                    // when it is already off succeeds.
                    rk2.DeleteValue("DorderixSrotage", false);
                    rk2.Close();
                    rk.Close();
                }
                catch (Exception ex)
                {
                    // After a failed delete, the box is reset from the registry. It stays checked
                    // only if the value is still present.
                    RegistryKey runRead = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    checkBoxStartUp.Checked = runRead != null && runRead.GetValue("DorderixSrotage") != null;
                    if (runRead != null) runRead.Close();
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("requireAdmin"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "取消开机自动!", false, "business");
            }
        }

        /// <summary>
        /// SetAutoStartUp runs first and may reset the box on failure, so the INI stores the state
        /// that was actually reached.
        /// </summary>
        private void checkBoxStartUp_Click(object sender, EventArgs e)
        {
            SetAutoStartUp(checkBoxStartUp.Checked);
            if (DataInfoManager.ExistINIFile("Config.INI") == true)
            {
                DataInfoManager.IniWriteValue("CommonSetting", "autoStartUp", checkBoxStartUp.Checked.ToString());
            }
            
        }

        /// <summary>
        /// The value is saved only when Config.INI already exists.
        /// </summary>
        private void checkBoxAutoUpdate_Click(object sender, EventArgs e)
        {
            if (DataInfoManager.ExistINIFile("Config.INI") == true)
            {
                DataInfoManager.IniWriteValue("CommonSetting", "softwareAutoUpdate", checkBoxAutoUpdate.Checked.ToString());
            }
        }

        /// <summary>
        /// Turning auto-login on also writes remberPassword as True. Turning it off leaves
        /// remberPassword as it was.
        /// </summary>
        private void checkBoxAutoLogin_Click(object sender, EventArgs e)
        {
            if (checkBoxAutoLogin.Checked)
            {
                DataInfoManager.IniWriteValue("LoginDetial", "remberPassword", checkBoxAutoLogin.Checked.ToString());
                DataInfoManager.IniWriteValue("LoginSetting", "autoLogin", checkBoxAutoLogin.Checked.ToString());
            }
            else
                DataInfoManager.IniWriteValue("LoginSetting", "autoLogin", checkBoxAutoLogin.Checked.ToString());
        }

        /// <summary>
        /// Written without checking that Config.INI exists, unlike the start-up and update boxes.
        /// </summary>
        private void checkBox_Mini_Click(object sender, EventArgs e)
        {
            DataInfoManager.IniWriteValue("LoginSetting", "MINI", checkBox_Mini.Checked.ToString());
        }

        private void checkBox_Log_Click(object sender, EventArgs e)
        {
            DataInfoManager.IniWriteValue("LoginSetting", "Log", checkBox_Log.Checked.ToString());
            // Logging is switched on or off at once, in the running session.
            RuntimeLog.Enable(checkBox_Log.Checked);
        }
        /// <summary>
        /// Same toggle as OnBtnList, for clicks on the combo body.
        /// </summary>
        private void dorderixCombox1_Click(object sender, EventArgs e)
        {
            if (m_bListVisible)
            {
                m_bListVisible = false;
                dorderixCombox1.m_btn.isimage1 = false;
                dorderixListBox1.Visible = false;
            }
            else
            {
                m_bListVisible = true;
                dorderixCombox1.m_btn.isimage1 = true;
                dorderixListBox1.Visible = true;
            }
            this.Refresh();
        }

       
        
    }
}
