/*
 * Runs a settings dialog that turns launch at Windows startup on or off, keeps an auto-update
 * flag, changes the download and cache folders, and empties the thumbnail cache. On Load it takes
 * the current paths and cache size from DataInfoManager and ThumbManage, restores the checkbox
 * states from the "CommonSetting" section of Config.INI, then applies localized text. A folder
 * change is stored and written to the INI as soon as it is picked. The checkbox states reach the
 * registry and INI only when OK is clicked, so Cancel keeps any path already changed. OnPaint
 * rescales several controls by the horizontal DPI on every repaint.
 */
using SoldeMex.Forms;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// 基本设置
    /// </summary>
    public class CommonSettingForm : DorderixBaseForm
    {
        //基本设置类构造函数
        public CommonSettingForm()
        {
            InitializeComponent();
            // The two underscore labels overlap the section headings and controls, so they are
            // sent to the back of the z-order to stay behind them.
            labelLineStart.SendToBack();
            labelLineFile.SendToBack();
        }
        /// <summary>
        /// 基本设置类 Load事件
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            //赋值文件下载位置
            textBoxFileDownLoadPath.Text = DataInfoManager.GetDownLoadPath();
            //赋值文件缓存位置
            textBoxFileCachePath.Text = DataInfoManager.GetCachePath();
            //赋值缓存文件夹大小  
            labelCacheSize.Text = WinApi.CapacityToString(ThumbManage.GetThumbFileSize());
            ReadCheckBoxFromINI();
            ApplyResource();
            this.Invalidate();
        }
        /// <summary>
        /// 应用语言资源
        /// </summary>
        public void ApplyResource()
        {
            // Both change-location buttons share the "modLocCsf" key. The Refresh at the end
            // forces an immediate repaint, which also reruns the DPI resizing in OnPaint.
            btnChangeCachePath.ForText = LanguageResx.GetLanResx("modLocCsf");
            btnChangeDownloadPath.ForText = LanguageResx.GetLanResx("modLocCsf");
            btnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
            dorderixBtnOK.ForText = LanguageResx.GetLanResx("okHmb");
            dorderixClearThumb.ForText = LanguageResx.GetLanResx("cTempCsf");
            this.Text = LanguageResx.GetLanResx("thisCsf");
            checkBoxAutoUpdate.Text = LanguageResx.GetLanResx("checkBoxAutoUpdateCsf");
            checkBoxStartUp.Text = LanguageResx.GetLanResx("checkBoxStartUpCsf");
            label1.Text = LanguageResx.GetLanResx("label1Csf");
            label2.Text = LanguageResx.GetLanResx("label2Csf");
            label3.Text = LanguageResx.GetLanResx("label3Csf");
            label4.Text = LanguageResx.GetLanResx("label4Csf");
            label5.Text = LanguageResx.GetLanResx("label5Csf");
            this.Refresh();
        }

        /// <summary>
        /// Event function for Confirm button click.
        /// </summary>
        private void OnBtnConfirmClick(object sender, EventArgs e)
        {   
            // The registry is written before the INI on purpose: if that write fails,
            // SetAutoStartUp corrects checkBoxStartUp.Checked, and RecordCheckBoxToINI then
            // records the corrected state instead of the user's request.
            SetAutoStartUp(checkBoxStartUp.Checked);
            RecordCheckBoxToINI();                       
            Close();
        }
         
        /// <summary>
        /// Event function for Change Path button click.
        /// </summary>
        private void OnBtnChangeDownloadPathClick(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string  path =dialog.SelectedPath;
                // Path.GetFileName returns an empty string when the selection is a drive root. The
                // backslashes are then removed, so "D:\" is stored as "D:".
                if (string.IsNullOrEmpty(Path.GetFileName(path)))
                {
                    textBoxFileDownLoadPath.Text =path.Replace("\\", "");
                }
                else
                {
                    textBoxFileDownLoadPath.Text = dialog.SelectedPath;
                }
                
                // The path always goes to DataInfoManager. The INI is written only when Config.INI
                // already exists, using the value read back from GetDownLoadPath.
                DataInfoManager.SetDownLoadPath(textBoxFileDownLoadPath.Text);
                if (DataInfoManager.ExistINIFile("Config.INI"))
                {
                    DataInfoManager.IniWriteValue("CommonSetting", "downLoadPath", DataInfoManager.GetDownLoadPath());
                }
            }
        }

        /// <summary>
        /// Unlike the download path, the chosen cache folder is stored exactly as the dialog
        /// returns it, so a drive root keeps its trailing backslash.
        /// </summary>
        private void OnBtnChangeCachePathClick(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFileCachePath.Text = dialog.SelectedPath;
                DataInfoManager.SetCachePath(textBoxFileCachePath.Text);
                if (DataInfoManager.ExistINIFile("Config.INI"))
                {
                    DataInfoManager.IniWriteValue("CommonSetting", "cachePath", DataInfoManager.GetCachePath());
                }
            }
        }
        /// <summary>
        /// Event function for Cancel button click.
        /// </summary>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            // Closes without saving the checkbox states; path changes already written by the
            // change-location buttons remain.
            Close();
        }

        /// <summary>
        /// Adds or removes the "DorderixSrotage" value under the machine-wide Run key in
        /// HKEY_LOCAL_MACHINE, which needs administrator rights. When the write fails, the checkbox
        /// is reset and a warning is shown, so the dialog never reports a state the registry did
        /// not accept.
        /// </summary>
        private void SetAutoStartUp(bool IsAutoStartUp)
        {
            if (IsAutoStartUp)
            {
                try
                {
                    string starupPath = Application.ExecutablePath;//获取启动路径
                    RegistryKey rk = Registry.LocalMachine;
                    RegistryKey run = rk.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    // The value holds the full path of the running executable, which Windows
                    // starts at logon.
                    run.SetValue("DorderixSrotage", starupPath);//DorderixSrotage_name表示修改键值，请尽量取复杂名称以尽量避免屏蔽
                    run.Close();
                    rk.Close();
                }
                catch (Exception ex)
                {
                    // Enabling failed, so the box is unchecked and OnBtnConfirmClick then saves
                    // false to the INI.
                    checkBoxStartUp.Checked = false; //获取管理员权限失败时把开机自启按钮状态改为false
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("requireAdmin"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                    new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString() + "] : " + ex.Message);
                }             
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开机自启动设置成功!");
            }
            else
            {
                try
                {
                    string starupPath = Application.ExecutablePath;//获取启动路径
                    RegistryKey rk = Registry.LocalMachine;
                    RegistryKey run = rk.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    // Passing false means a value that is already missing is not treated as an
                    // error.
                    run.DeleteValue("DorderixSrotage", false);//DorderixSrotage_name表示修改键值，请尽量取复杂名称以尽量避免屏蔽
                    run.Close();
                    rk.Close();
                }
                catch (Exception ex)
                {
                    // The key is reopened read-only to learn the real state. A missing key or
                    // value counts as not registered, so the checkbox ends up matching the
                    // registry.
                    RegistryKey runRead = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    checkBoxStartUp.Checked = runRead != null && runRead.GetValue("DorderixSrotage") != null;//获取管理员权限失败时把开机自启按钮状态恢复为注册表中的实际状态
                    if (runRead != null) runRead.Close();
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("requireAdmin"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" +
                    new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString() + "] : " + ex.Message);                 
                } 
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "取消开机自动!");
            }
        }

        //根据下面两个CheckBox的选中状态更改配置文件中的值
        private void RecordCheckBoxToINI()
        {
            // bool.ToString writes "True" or "False", which bool.Parse in ReadCheckBoxFromINI
            // reads back without regard to case.
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                DataInfoManager.IniWriteValue("CommonSetting", "autoStartUp", checkBoxStartUp.Checked.ToString());
                DataInfoManager.IniWriteValue("CommonSetting", "softwareAutoUpdate", checkBoxAutoUpdate.Checked.ToString());
            }
        }

        //从配置文件中读取Checkbox的选中状态
        private void ReadCheckBoxFromINI()
        {
            if (DataInfoManager.ExistINIFile("Config.INI"))
            {
                string strIsStartAutoUp = DataInfoManager.IniReadValue("CommonSetting", "autoStartUp");
                string strIsAutoUpdate = DataInfoManager.IniReadValue("CommonSetting", "softwareAutoUpdate");
                try
                {
                    // An empty value leaves the checkbox at its designer default, unchecked.
                    if (strIsStartAutoUp != "")
                    {
                        // If this parse throws, the catch below also skips the auto-update value,
                        // leaving that box unchanged too.
                        checkBoxStartUp.Checked = bool.Parse(strIsStartAutoUp);
                    }
                    if (strIsAutoUpdate != "")
                    {
                        checkBoxAutoUpdate.Checked = bool.Parse(strIsAutoUpdate);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        private void OnClearCacheBtnClick(object sender, EventArgs e)
        {
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cTempCsf")+"?", LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
            if (DorderixDialogResult.OK == result)
            {
                // Only files directly inside the thumbnail cache folder are deleted; subfolders
                // and their contents are left alone. Choosing Cancel in the prompt deletes
                // nothing.
                string[] files = Directory.GetFiles(ThumbManage.GetThumbCachePath(), "*.*");
                foreach (string file in files)
                {
                    WinApi.DeleteLocalFile(file);
                }
                //继续赋值缓存文件夹大小
                labelCacheSize.Text = WinApi.CapacityToString(ThumbManage.GetThumbFileSize());
            }
        }
        /// <summary>
        /// 绘制事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base form paints first; the sizing below then runs on every repaint, not only
            // once.
            base.OnPaint(e);
            // At DPI below 96 or above 192 the warning is shown once and the controls keep their
            // designer sizes.
            if (BaseForm.DpiX < 96 || BaseForm.DpiY < 96 || BaseForm.DpiX > 192 || BaseForm.DpiY > 192)
            {
                // dpiWarningShown keeps the warning to one box per form instance, even though
                // OnPaint runs repeatedly.
                if (!dpiWarningShown)
                {
                    dpiWarningShown = true;
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"),
                        DorderixMessageBoxButtons.OK);
                }
                return;
            }
            // Sizes scale by DpiX/96 with integer division, and both width and height use DpiX. At
            // 144 DPI, the width is 348*144/96 = 522 and the height is 3888/96 = 40.
            textBoxFileDownLoadPath.Size = new Size((348 * BaseForm.DpiX) / 96, (27 * BaseForm.DpiX) / 96);
            // Button widths scale but heights stay at 28. Each button is then placed 2 pixels
            // right of its text box, so it follows the box's new width.
            btnChangeDownloadPath.Size = new Size((102 * BaseForm.DpiX) / 96, 28);
            btnChangeDownloadPath.Left = textBoxFileDownLoadPath.Right + 2;
            textBoxFileCachePath.Size = new Size((348 * BaseForm.DpiX) / 96, (27 * BaseForm.DpiX) / 96);
            btnChangeCachePath.Size = new Size((102 * BaseForm.DpiX) / 96, 28);
            btnChangeCachePath.Left = textBoxFileCachePath.Right + 2;
            dorderixClearThumb.Size = new Size((80 * BaseForm.DpiX) / 96, 25);
            // The size label follows label5's right edge, so a longer localized caption does not
            // overlap it.
            labelCacheSize.Left = label5.Right + 2;

        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI, which OnPaint rescales later. It also wires the button Click
        /// handlers and the Load handler. checkBoxAutoUpdate is created hidden, yet its state is
        /// still read from and written to the INI.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommonSettingForm));
            this.checkBoxStartUp = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFileDownLoadPath = new DorderixTextBox();
            this.btnChangeCachePath = new DorderixButton();
            this.dorderixBtnOK = new DorderixButton();
            this.btnCancel = new DorderixButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLineStart = new System.Windows.Forms.Label();
            this.labelLineFile = new System.Windows.Forms.Label();
            this.btnChangeDownloadPath = new DorderixButton();
            this.textBoxFileCachePath = new DorderixTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dorderixClearThumb = new DorderixButton();
            this.label5 = new System.Windows.Forms.Label();
            this.labelCacheSize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxStartUp
            // 
            this.checkBoxStartUp.AutoSize = true;
            this.checkBoxStartUp.BackColor = Color.White;
            this.checkBoxStartUp.FlatStyle = FlatStyle.Flat;
            this.checkBoxStartUp.ForeColor = Color.FromArgb(75, 75, 75);
            this.checkBoxStartUp.Location = new Point(47, 78);
            this.checkBoxStartUp.Name = "checkBoxStartUp";
            this.checkBoxStartUp.Size = new Size(192, 24);
            this.checkBoxStartUp.TabIndex = 0;
            this.checkBoxStartUp.Text = "开机时启动蓝鲸私有网盘";
            this.checkBoxStartUp.UseVisualStyleBackColor = false;
            // 
            // checkBoxAutoUpdate
            // 
            this.checkBoxAutoUpdate.AutoSize = true;
            this.checkBoxAutoUpdate.BackColor = Color.White;
            this.checkBoxAutoUpdate.FlatStyle = FlatStyle.Flat;
            this.checkBoxAutoUpdate.ForeColor = Color.FromArgb(75, 75, 75);
            this.checkBoxAutoUpdate.Location = new Point(252, 78);
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.Size = new Size(147, 24);
            this.checkBoxAutoUpdate.TabIndex = 1;
            this.checkBoxAutoUpdate.Text = "启动软件自动升级";
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = false;
            this.checkBoxAutoUpdate.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.White;
            this.label1.ForeColor = Color.FromArgb(75, 75, 75);
            this.label1.Location = new Point(49, 149);
            this.label1.Name = "label1";
            this.label1.Size = new Size(69, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "下载位置";
            // 
            // textBoxFileDownLoadPath
            // 
            this.textBoxFileDownLoadPath.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxFileDownLoadPath.EmptyTextTip = null;
            this.textBoxFileDownLoadPath.EmptyTextTipColor = Color.DarkGray;
            this.textBoxFileDownLoadPath.EnableKeyboard = false;
            this.textBoxFileDownLoadPath.HotColor = Color.Black;
            this.textBoxFileDownLoadPath.IsOnlyNumber = false;
            this.textBoxFileDownLoadPath.KeyboardLocation = new Point(0, 0);
            this.textBoxFileDownLoadPath.Location = new Point(47, 174);
            this.textBoxFileDownLoadPath.Name = "textBoxFileDownLoadPath";
            this.textBoxFileDownLoadPath.Size = new Size(348, 27);
            this.textBoxFileDownLoadPath.TabIndex = 3;
            // 
            // btnChangeCachePath
            // 
            this.btnChangeCachePath.AutoSize = true;
            this.btnChangeCachePath.BackColor = SystemColors.ButtonHighlight;
            this.btnChangeCachePath.BorderBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeCachePath.BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeCachePath.BorderMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnChangeCachePath.ButtonBackColor = Color.White;
            this.btnChangeCachePath.ButtonbackImage = null;
            this.btnChangeCachePath.ButtonImagePosition = new Point(0, 0);
            this.btnChangeCachePath.ButtonImageSize = new Size(25, 25);
            this.btnChangeCachePath.ButtonMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeCachePath.ButtonMouseDownImage = null;
            this.btnChangeCachePath.ButtonMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnChangeCachePath.ButtonMouseOverImage = null;
            this.btnChangeCachePath.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.btnChangeCachePath.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.btnChangeCachePath.EnableForColor = Color.FromArgb(192, 155, 155);
            this.btnChangeCachePath.EnableImage = null;
            this.btnChangeCachePath.ForBackColor = Color.FromArgb(84, 140, 223);
            this.btnChangeCachePath.ForMouseDownBackColor = Color.White;
            this.btnChangeCachePath.ForMouseOverBackColor = Color.FromArgb(84, 140, 223);
            this.btnChangeCachePath.ForText = "更改位置...";
            this.btnChangeCachePath.ForTextPosition = new Point(11, 4);
            this.btnChangeCachePath.HasBorder = true;
            this.btnChangeCachePath.Highlight = false;
            this.btnChangeCachePath.IsRoundRect = true;
            this.btnChangeCachePath.Location = new Point(401, 232);
            this.btnChangeCachePath.Margin = new Padding(3, 4, 3, 4);
            this.btnChangeCachePath.Name = "btnChangeCachePath";
            this.btnChangeCachePath.Radius = 2;
            this.btnChangeCachePath.Size = new Size(102, 28);
            this.btnChangeCachePath.TabIndex = 4;
            this.btnChangeCachePath.Click += new EventHandler(this.OnBtnChangeCachePathClick);
            // 
            // dorderixBtnOK
            // 
            this.dorderixBtnOK.BackColor = SystemColors.ButtonHighlight;
            this.dorderixBtnOK.BorderBackColor = Color.FromArgb(31, 111, 190);
            this.dorderixBtnOK.BorderMouseDownBackColor = Color.FromArgb(38, 98, 169);
            this.dorderixBtnOK.BorderMouseOverBackColor = Color.FromArgb(41, 139, 214);
            this.dorderixBtnOK.ButtonBackColor = Color.FromArgb(31, 111, 190);
            this.dorderixBtnOK.ButtonbackImage = null;
            this.dorderixBtnOK.ButtonImagePosition = new Point(0, 0);
            this.dorderixBtnOK.ButtonImageSize = new Size(25, 25);
            this.dorderixBtnOK.ButtonMouseDownBackColor = Color.FromArgb(38, 98, 169);
            this.dorderixBtnOK.ButtonMouseDownImage = null;
            this.dorderixBtnOK.ButtonMouseOverBackColor = Color.FromArgb(41, 139, 214);
            this.dorderixBtnOK.ButtonMouseOverImage = null;
            this.dorderixBtnOK.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.dorderixBtnOK.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.dorderixBtnOK.EnableForColor = Color.FromArgb(192, 155, 155);
            this.dorderixBtnOK.EnableImage = null;
            this.dorderixBtnOK.Font = new Font("Microsoft YaHei", 9F);
            this.dorderixBtnOK.ForBackColor = Color.White;
            this.dorderixBtnOK.ForMouseDownBackColor = Color.White;
            this.dorderixBtnOK.ForMouseOverBackColor = Color.White;
            this.dorderixBtnOK.ForText = "确定";
            this.dorderixBtnOK.ForTextPosition = new Point(16, 2);
            this.dorderixBtnOK.HasBorder = true;
            this.dorderixBtnOK.Highlight = false;
            this.dorderixBtnOK.IsRoundRect = true;
            this.dorderixBtnOK.Location = new Point(328, 299);
            this.dorderixBtnOK.Margin = new Padding(3, 4, 3, 4);
            this.dorderixBtnOK.Name = "dorderixBtnOK";
            this.dorderixBtnOK.Radius = 3;
            this.dorderixBtnOK.Size = new Size(71, 25);
            this.dorderixBtnOK.TabIndex = 7;
            this.dorderixBtnOK.Click += new EventHandler(this.OnBtnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = SystemColors.ButtonHighlight;
            this.btnCancel.BorderBackColor = Color.FromArgb(31, 111, 190);
            this.btnCancel.BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnCancel.BorderMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnCancel.ButtonBackColor = Color.White;
            this.btnCancel.ButtonbackImage = null;
            this.btnCancel.ButtonImagePosition = new Point(0, 0);
            this.btnCancel.ButtonImageSize = new Size(25, 25);
            this.btnCancel.ButtonMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnCancel.ButtonMouseDownImage = null;
            this.btnCancel.ButtonMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnCancel.ButtonMouseOverImage = null;
            this.btnCancel.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.btnCancel.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.btnCancel.EnableForColor = Color.FromArgb(192, 155, 155);
            this.btnCancel.EnableImage = null;
            this.btnCancel.Font = new Font("Microsoft YaHei", 9F);
            this.btnCancel.ForBackColor = Color.FromArgb(84, 140, 223);
            this.btnCancel.ForMouseDownBackColor = Color.FromArgb(84, 140, 223);
            this.btnCancel.ForMouseOverBackColor = Color.FromArgb(84, 140, 223);
            this.btnCancel.ForText = "取消";
            this.btnCancel.ForTextPosition = new Point(16, 2);
            this.btnCancel.HasBorder = true;
            this.btnCancel.Highlight = false;
            this.btnCancel.IsRoundRect = true;
            this.btnCancel.Location = new Point(417, 299);
            this.btnCancel.Margin = new Padding(3, 6, 3, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 3;
            this.btnCancel.Size = new Size(71, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("Microsoft YaHei", 10.5F);
            this.label2.ForeColor = Color.FromArgb(75, 75, 75);
            this.label2.Location = new Point(26, 39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(46, 24);
            this.label2.TabIndex = 9;
            this.label2.Text = "启动";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("Microsoft YaHei", 10.5F);
            this.label3.ForeColor = Color.FromArgb(75, 75, 75);
            this.label3.Location = new Point(26, 113);
            this.label3.Name = "label3";
            this.label3.Size = new Size(190, 24);
            this.label3.TabIndex = 10;
            this.label3.Text = "私有网盘文件路径设置";
            // 
            // labelLineStart
            // 
            this.labelLineStart.AutoSize = true;
            this.labelLineStart.BackColor = Color.Transparent;
            this.labelLineStart.Font = new Font("SimSun", 5.25F);
            this.labelLineStart.ForeColor = Color.FromArgb(222, 224, 227);
            this.labelLineStart.Location = new Point(26, 59);
            this.labelLineStart.Name = "labelLineStart";
            this.labelLineStart.Size = new Size(580, 9);
            this.labelLineStart.TabIndex = 11;
            this.labelLineStart.Text = "___________________________________________________________________________________________________________________";
            // 
            // labelLineFile
            // 
            this.labelLineFile.AutoSize = true;
            this.labelLineFile.BackColor = Color.Transparent;
            this.labelLineFile.Font = new Font("SimSun", 5.25F);
            this.labelLineFile.ForeColor = Color.FromArgb(222, 224, 227);
            this.labelLineFile.Location = new Point(26, 133);
            this.labelLineFile.Name = "labelLineFile";
            this.labelLineFile.Size = new Size(580, 9);
            this.labelLineFile.TabIndex = 12;
            this.labelLineFile.Text = "___________________________________________________________________________________________________________________";
            // 
            // btnChangeDownloadPath
            // 
            this.btnChangeDownloadPath.AutoSize = true;
            this.btnChangeDownloadPath.BackColor = SystemColors.ButtonHighlight;
            this.btnChangeDownloadPath.BorderBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeDownloadPath.BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeDownloadPath.BorderMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnChangeDownloadPath.ButtonBackColor = Color.White;
            this.btnChangeDownloadPath.ButtonbackImage = null;
            this.btnChangeDownloadPath.ButtonImagePosition = new Point(0, 0);
            this.btnChangeDownloadPath.ButtonImageSize = new Size(25, 25);
            this.btnChangeDownloadPath.ButtonMouseDownBackColor = Color.FromArgb(31, 111, 190);
            this.btnChangeDownloadPath.ButtonMouseDownImage = null;
            this.btnChangeDownloadPath.ButtonMouseOverBackColor = Color.FromArgb(184, 209, 234);
            this.btnChangeDownloadPath.ButtonMouseOverImage = null;
            this.btnChangeDownloadPath.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.btnChangeDownloadPath.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.btnChangeDownloadPath.EnableForColor = Color.FromArgb(192, 155, 155);
            this.btnChangeDownloadPath.EnableImage = null;
            this.btnChangeDownloadPath.ForBackColor = Color.FromArgb(84, 140, 223);
            this.btnChangeDownloadPath.ForMouseDownBackColor = Color.White;
            this.btnChangeDownloadPath.ForMouseOverBackColor = Color.FromArgb(84, 140, 223);
            this.btnChangeDownloadPath.ForText = "更改位置...";
            this.btnChangeDownloadPath.ForTextPosition = new Point(11, 4);
            this.btnChangeDownloadPath.HasBorder = true;
            this.btnChangeDownloadPath.Highlight = false;
            this.btnChangeDownloadPath.IsRoundRect = true;
            this.btnChangeDownloadPath.Location = new Point(401, 172);
            this.btnChangeDownloadPath.Margin = new Padding(3, 6, 3, 6);
            this.btnChangeDownloadPath.Name = "btnChangeDownloadPath";
            this.btnChangeDownloadPath.Radius = 2;
            this.btnChangeDownloadPath.Size = new Size(102, 28);
            this.btnChangeDownloadPath.TabIndex = 15;
            this.btnChangeDownloadPath.Click += new EventHandler(this.OnBtnChangeDownloadPathClick);
            // 
            // textBoxFileCachePath
            // 
            this.textBoxFileCachePath.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxFileCachePath.EmptyTextTip = null;
            this.textBoxFileCachePath.EmptyTextTipColor = Color.DarkGray;
            this.textBoxFileCachePath.EnableKeyboard = false;
            this.textBoxFileCachePath.HotColor = Color.Black;
            this.textBoxFileCachePath.IsOnlyNumber = false;
            this.textBoxFileCachePath.KeyboardLocation = new Point(0, 0);
            this.textBoxFileCachePath.Location = new Point(47, 234);
            this.textBoxFileCachePath.Name = "textBoxFileCachePath";
            this.textBoxFileCachePath.Size = new Size(348, 27);
            this.textBoxFileCachePath.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.White;
            this.label4.ForeColor = Color.FromArgb(75, 75, 75);
            this.label4.Location = new Point(49, 209);
            this.label4.Name = "label4";
            this.label4.Size = new Size(69, 20);
            this.label4.TabIndex = 13;
            this.label4.Text = "缓存位置";
            // 
            // dorderixClearThumb
            // 
            this.dorderixClearThumb.AutoSize = true;
            this.dorderixClearThumb.BackColor = SystemColors.ButtonHighlight;
            this.dorderixClearThumb.BorderBackColor = Color.FromArgb(31, 111, 190);
            this.dorderixClearThumb.BorderMouseDownBackColor = Color.FromArgb(38, 98, 169);
            this.dorderixClearThumb.BorderMouseOverBackColor = Color.FromArgb(41, 139, 214);
            this.dorderixClearThumb.ButtonBackColor = Color.FromArgb(31, 111, 190);
            this.dorderixClearThumb.ButtonbackImage = null;
            this.dorderixClearThumb.ButtonImagePosition = new Point(0, 0);
            this.dorderixClearThumb.ButtonImageSize = new Size(25, 25);
            this.dorderixClearThumb.ButtonMouseDownBackColor = Color.FromArgb(38, 98, 169);
            this.dorderixClearThumb.ButtonMouseDownImage = null;
            this.dorderixClearThumb.ButtonMouseOverBackColor = Color.FromArgb(41, 139, 214);
            this.dorderixClearThumb.ButtonMouseOverImage = null;
            this.dorderixClearThumb.EnableBackColor = Color.FromArgb(192, 255, 192);
            this.dorderixClearThumb.EnableBorderColor = Color.FromArgb(192, 155, 155);
            this.dorderixClearThumb.EnableForColor = Color.FromArgb(192, 155, 155);
            this.dorderixClearThumb.EnableImage = null;
            this.dorderixClearThumb.Font = new Font("Microsoft YaHei", 9F);
            this.dorderixClearThumb.ForBackColor = Color.White;
            this.dorderixClearThumb.ForMouseDownBackColor = Color.White;
            this.dorderixClearThumb.ForMouseOverBackColor = Color.White;
            this.dorderixClearThumb.ForText = "清除缓存";
            this.dorderixClearThumb.ForTextPosition = new Point(6, 2);
            this.dorderixClearThumb.HasBorder = true;
            this.dorderixClearThumb.Highlight = false;
            this.dorderixClearThumb.IsRoundRect = true;
            this.dorderixClearThumb.Location = new Point(47, 299);
            this.dorderixClearThumb.Margin = new Padding(3, 4, 3, 4);
            this.dorderixClearThumb.Name = "dorderixClearThumb";
            this.dorderixClearThumb.Radius = 3;
            this.dorderixClearThumb.Size = new Size(80, 25);
            this.dorderixClearThumb.TabIndex = 16;
            this.dorderixClearThumb.Click += new EventHandler(this.OnClearCacheBtnClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.White;
            this.label5.ForeColor = Color.FromArgb(75, 75, 75);
            this.label5.Location = new Point(47, 264);
            this.label5.Name = "label5";
            this.label5.RightToLeft = RightToLeft.No;
            this.label5.Size = new Size(84, 20);
            this.label5.TabIndex = 17;
            this.label5.Text = "缓存大小：";
            // 
            // labelCacheSize
            // 
            this.labelCacheSize.AutoSize = true;
            this.labelCacheSize.BackColor = Color.White;
            this.labelCacheSize.ForeColor = Color.FromArgb(75, 75, 75);
            this.labelCacheSize.Location = new Point(146, 264);
            this.labelCacheSize.Name = "labelCacheSize";
            this.labelCacheSize.RightToLeft = RightToLeft.No;
            this.labelCacheSize.Size = new Size(27, 20);
            this.labelCacheSize.TabIndex = 18;
            this.labelCacheSize.Text = "0B";
            // 
            // CommonSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(529, 344);
            this.Controls.Add(this.labelCacheSize);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dorderixClearThumb);
            this.Controls.Add(this.btnChangeDownloadPath);
            this.Controls.Add(this.textBoxFileCachePath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelLineFile);
            this.Controls.Add(this.labelLineStart);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dorderixBtnOK);
            this.Controls.Add(this.btnChangeCachePath);
            this.Controls.Add(this.textBoxFileDownLoadPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxAutoUpdate);
            this.Controls.Add(this.checkBoxStartUp);
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(0, 0);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "CommonSettingForm";
            this.Padding = new Padding(23, 85, 23, 28);
            this.ReSizable = false;
            this.Text = "基本设置";
            this.Load += new EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        /// <summary>
        /// Per-instance flag set the first time the out-of-range DPI warning is shown.
        /// </summary>
        private bool dpiWarningShown;
       private System.Windows.Forms.CheckBox checkBoxStartUp;
       private System.Windows.Forms.CheckBox checkBoxAutoUpdate;
        private System.Windows.Forms.Label label1;
        private DorderixTextBox textBoxFileDownLoadPath;
        private DorderixButton btnChangeCachePath;
        private DorderixButton dorderixBtnOK;
        private DorderixButton btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelLineStart;
        private System.Windows.Forms.Label labelLineFile;
        private DorderixButton btnChangeDownloadPath;
        private DorderixTextBox textBoxFileCachePath;
        private System.Windows.Forms.Label label4;
        private DorderixButton dorderixClearThumb;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelCacheSize;
    }
}
