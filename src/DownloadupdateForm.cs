/*
 * Shows the progress of an update download and, once it finishes, offers to launch the installer.
 * A one-second timer, started in the constructor, polls shared static state (the expected size in
 * DataInfoManager.m_NewversionInfo plus UpdateClass.translen and UpdateClass.downfinsh) and
 * updates the label and progress bar. On completion the timer stops and the user is asked. OK
 * kills a running soldemexupdate process, starts hikstorageupdate.exe, raises Closeevent and exits
 * the application. Close and cancel stop the timer and close the form, and both may clear
 * UpdateClass.autodown.
 */
using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DownloadupdateForm : Form
    {

        public DownloadupdateForm()
        {
            InitializeComponent();
            // Polling starts here, before Load, and each tick also calls ApplyResource.
            this.timer1.Enabled = true;
          
            this.TopMost = true;
            ApplyResource();
        }

        /// <summary>
        /// Overwrites the designer texts with localized strings. It runs from the constructor, from
        /// Load and on every tick, so a language change appears within about a second.
        /// </summary>
        public void ApplyResource()
        {
            this.label1.Text = LanguageResx.GetLanResx("updatenewversionAf");
            this.Text = LanguageResx.GetLanResx("updatetipstitleAf");
            this.dorderixButtoncancel.ForText = LanguageResx.GetLanResx("cancelHmb");
            this.label2.Text = LanguageResx.GetLanResx("updateisdownAf") + "...";
            this.Refresh();

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ApplyResource();
            if (DataInfoManager.m_NewversionInfo != null)
            {
                if (DataInfoManager.m_NewversionInfo.firmwareSize != 0.0)
                {
                    // The percentage is translen*100 divided by the size, truncated to an int. For
                    // example, 512000 of 2048000 gives 51200000/2048000 = 25. The nonzero check
                    // above prevents dividing by zero.
                    int num = (int)(UpdateClass.translen * 100L / DataInfoManager.m_NewversionInfo.firmwareSize);
                    // Caps the value so the label and bar never show more than 100.
                    if (num >= 100)
                    {
                        num = 100;
                    }
                    this.label2.Text = LanguageResx.GetLanResx("updateisdownAf") + "..." + num.ToString() + "%";
                    this.dorderixProgressBar1.SetProgressStep(num);

                    // Reaching 100% is not enough on its own; downfinsh must also be set,
                    // otherwise polling continues.
                    if (num == 100 && UpdateClass.downfinsh)
                    {
                        // Stops the timer before the modal prompt so later ticks cannot open a
                        // second prompt while it is showing.
                        timer1.Enabled = false;
                        this.TopMost = false;

                       
                        {
                            //三个参数分别是显示的文字（content）、对话框的标题（caption）、按钮的组合（button），button是一个枚举类型，里面包含有
                            //OK、OKCancel、YesNoCancel、YesNo等选项
                            if (DorderixDialogResult.OK == DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("updateaskAf"), LanguageResx.GetLanResx("updatetipstitleAf"), DorderixMessageBoxButtons.CancelOK))
                            {
                                try
                                {
                                    System.Diagnostics.Process[] applst = System.Diagnostics.Process.GetProcesses();
                                    foreach (System.Diagnostics.Process appit in applst)
                                    {
                                        // Matches the name case-insensitively, and the break kills
                                        // only the first match.
                                        if (appit.ProcessName.Equals("soldemexupdate", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            appit.Kill();
                                            break;
                                        }
                                    }
                                    //windows 上开启安装版本选择界面
                                    string InstroManagerpath = Application.StartupPath + "\\hikstorageupdate.exe";
                                    // If the installer file is absent, nothing more happens: the
                                    // form stays open with its timer stopped.
                                    if (System.IO.File.Exists(InstroManagerpath))
                                    {
                                        System.Diagnostics.Process MyProcess = new System.Diagnostics.Process();
                                        MyProcess.StartInfo.FileName = InstroManagerpath;
                                        MyProcess.Start();
                                        //关闭主程序
                                        if (this.Closeevent != null)
                                        {
                                            // Closeevent may be null; it is raised before
                                            // Application.Exit so a subscriber can react first.
                                            this.Closeevent(sender, e);
                                        }
                                        Application.Exit();
                                    }

                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Declining only closes this form; no download flags are
                                    // changed here.
                                    this.Close();

                                }
                                catch
                                {
                                }
                            }
                        }

                    }

                }
            }

        }


        private void dorderixButton_mini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void dorderixButton_close_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing always turns off automatic download, unlike the cancel button.
                UpdateClass.autodown = false;
                timer1.Enabled = false;
                this.Close();
            }
            catch
            {

            }
        }

        public delegate void EventDeleteFile(object sender, System.EventArgs e);
        /// <summary>
        /// Public delegate field set by the form's user; it is invoked only after the installer has
        /// been started.
        /// </summary>
        public DownloadupdateForm.EventDeleteFile Closeevent;

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    return;//最大化后禁止拖拽窗体
                }
                // SC_MOVE + HTCAPTION (0xF012) asks Windows to drag the window as if by its title
                // bar, which moves this borderless form. Releasing the mouse capture first lets
                // that system move take over.
                ReleaseCapture();
                SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        private void dorderixButtoncancel_Click(object sender, EventArgs e)
        {
            //只有在自动下载时取消按钮逻辑有点改变，其他时候正常取消下载升级界面
            try
            {
                // Only the exact string "False" clears autodown; any other value, including an
                // empty or missing setting, leaves it unchanged.
                string autoupdatestr = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
                if (autoupdatestr == "False")
                {
                    UpdateClass.autodown = false;
                }

                timer1.Enabled = false;
                this.Close();
            }
            catch { }


        }

        private void DownloadupdateForm_Load(object sender, EventArgs e)
        {
            ApplyResource();
        }
    }
}
