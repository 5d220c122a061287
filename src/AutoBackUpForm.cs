/*
 * A window that lists the folders set up for automatic backup, lets the user add up to 10 of them
 * and set the daily backup hours, and offers pause, delete and open buttons on each row. Each
 * folder record from DataInfoManager is a '|'-separated string; row i of the list is built from
 * entry i of m_listBackupDir. The designer's 50 ms timer drives UpdateAutoBackupStatus, which
 * reads the running task's state from FileTransmit, rewrites each row's status text and icon, and
 * stores those texts in DataInfoManager.g_AutobackCurSatusRec. UpdateAutoBackupList rebuilds the
 * whole list from that stored array on load, after an add or delete, and whenever the current
 * backup index changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SoldeMex.Forms;
using System.Drawing;

namespace SoldeMex
{
    public partial class AutoBackUpForm : DorderixBaseForm
    {
        public delegate void FormHandle(object sender, EventArgs e);
        /// <summary>
        /// Raised by the openLocalFile row button after the current path has been switched to the
        /// folder's local copy; the sender passed is the boxed int 0, not this form.
        /// </summary>
        public event FormHandle EventToMainForm = null;
        /// <summary>
        /// Shared across all instances; UpdateAutoBackupStatus only ever writes 0 or 1 here, 1 only
        /// while a row is actively backing up.
        /// </summary>
        public static int backupnums = 0;//备份执行线程的开启数量
        /// <summary>
        /// Loaded once in the constructor and reused as the status-column icon for every completed
        /// row.
        /// </summary>
        Image m_imgCompleted = null;
        /// <summary>
        /// Whole hours of the daily backup window, shown in labelBackupTime as "start:00-end:00"; 0
        /// and 24 together mean the whole day.
        /// </summary>
        int m_nStartBackupTime = 0;
        int m_nEndBackupTime = 24;
        /// <summary>
        /// The FileTransmit backup index seen on the last timer tick, or -1 when none is known; a
        /// mismatch with the live index makes the next tick rebuild the list.
        /// </summary>
        int m_nCurrentBackIndex = -1;
        /// <summary>
        /// Records in the form "sourcePath|localPath|seconds"; the index into this list is the row
        /// number used by the list view, the row buttons and DataInfoManager's delete calls.
        /// </summary>
        List<string> m_listBackupDir = new List<string>();

        public AutoBackUpForm()
        {
            m_nStartBackupTime = 0;//默认从0点开始
            m_nEndBackupTime = 24;
            // InitializeComponent must run first so that the controls exist before ApplyResource
            // writes their texts.
            InitializeComponent();
            // Mono grows an auto-sized form with its anchored list without end; the controls fit this size
            this.AutoSize = false;
            this.Size = new Size(600,440);
            // ApplyResource replaces the fixed designer captions with the strings for the current
            // language.
            m_imgCompleted = Properties.Resources.completed;
            ApplyResource();
        }

        /// <summary>
        /// 初始化按钮数组
        /// </summary>
        /// <param name="dorderixButtonArray"></param>
        public void InitDorderixButtonArray(DorderixButton[] dorderixButtonArray)
        {
            // Fills the array only when it has exactly three slots; any other length is left
            // untouched. The slot order matters: OnCellButtonClick dispatches on each button's
            // Name, and SetPauseButtonImage changes the image of button index 0.
            if (dorderixButtonArray.Length == 3)
            {
                // Slot 0 is the pause/resume button; its image is swapped between stop and d_drive
                // by SetPauseButtonImage.
                dorderixButtonArray[0] = new DorderixButton();
                dorderixButtonArray[0].BorderBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[0].BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[0].BorderMouseOverBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[0].ButtonBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[0].ButtonMouseDownBackColor = Color.FromArgb(255, 255, 255);//Color.White;
                dorderixButtonArray[0].ButtonMouseOverBackColor = Color.FromArgb(255, 255, 255);//Color.White;
                dorderixButtonArray[0].Radius = 2;
                dorderixButtonArray[0].HasBorder = true;
                dorderixButtonArray[0].IsRoundRect = true;
                dorderixButtonArray[0].Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                dorderixButtonArray[0].Name = "stopBackup";
                dorderixButtonArray[0].ButtonbackImage = Properties.Resources.stop;
                dorderixButtonArray[0].ButtonMouseDownImage = Properties.Resources.stop;
                dorderixButtonArray[0].ButtonMouseOverImage = Properties.Resources.stop;
                dorderixButtonArray[0].ButtonImageSize = new Size(20, 20);
                dorderixButtonArray[0].ButtonImagePosition = new Point(3, 1);

                // Slot 1 deletes the row's backup folder; OnCellButtonClick recognises it by the
                // name "deleteBackup".
                dorderixButtonArray[1] = new DorderixButton();
                dorderixButtonArray[1].BorderBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[1].BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[1].BorderMouseOverBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[1].ButtonBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[1].ButtonMouseDownBackColor = Color.FromArgb(255, 255, 255);//Color.White;
                dorderixButtonArray[1].ButtonMouseOverBackColor = Color.FromArgb(255, 255, 255);//Color.White;
                dorderixButtonArray[1].Radius = 2;
                dorderixButtonArray[1].HasBorder = true;
                dorderixButtonArray[1].IsRoundRect = true;
                dorderixButtonArray[1].Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
                dorderixButtonArray[1].Name = "deleteBackup";
                dorderixButtonArray[1].ButtonbackImage = Properties.Resources.del1;
                dorderixButtonArray[1].ButtonMouseDownImage = Properties.Resources.del1;
                dorderixButtonArray[1].ButtonMouseOverImage = Properties.Resources.del1;
                dorderixButtonArray[1].ButtonImageSize = new Size(20, 20);
                dorderixButtonArray[1].ButtonImagePosition = new Point(3, 1);

                // Slot 2 opens the folder's local copy in the main window; unlike the other two
                // slots, its hover and press colours have alpha 0 and so are fully transparent.
                dorderixButtonArray[2] = new DorderixButton();
                dorderixButtonArray[2].BorderBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[2].BorderMouseDownBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[2].BorderMouseOverBackColor = Color.FromArgb(31, 111, 190);//0xff1f6fbe;
                dorderixButtonArray[2].ButtonBackColor = Color.FromArgb(224, 238, 250);//0xffe0eefa;
                dorderixButtonArray[2].ButtonMouseDownBackColor = Color.FromArgb(0, 255, 255, 255);
                dorderixButtonArray[2].ButtonMouseOverBackColor = Color.FromArgb(0, 255, 255, 255);
                dorderixButtonArray[2].Radius = 2;
                dorderixButtonArray[2].HasBorder = true;
                dorderixButtonArray[2].IsRoundRect = true;
                dorderixButtonArray[2].Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                dorderixButtonArray[2].Name = "openLocalFile";
                dorderixButtonArray[2].ButtonbackImage = Properties.Resources.d_folder;
                dorderixButtonArray[2].ButtonMouseDownImage = Properties.Resources.d_folder;
                dorderixButtonArray[2].ButtonMouseOverImage = Properties.Resources.d_folder;
                dorderixButtonArray[2].ButtonImageSize = new Size(20, 20);
                dorderixButtonArray[2].ButtonImagePosition = new Point(3, 1);
            }
        }

        private void dorderixViewAutoBackup_Load(object sender, EventArgs e)
        {
            // Internal column keys; the matching entries in strHeadTextsValue are the localized
            // captions, and the fourth caption is empty because that column holds the row buttons.
            string[] strHeadTexts = {"Name", "BackupDate", "Status", "button"};
            string[] strHeadTextsValue = { LanguageResx.GetLanResx("folderMsf"),LanguageResx.GetLanResx("latestBtAbf"), LanguageResx.GetLanResx("statusAbf"), "" };
            int nHeadCount = 4;
            // If either config value is missing or not an integer, both hours fall back to the
            // full 0 to 24 window, even when the start hour parsed successfully.
            try
            {
                m_nStartBackupTime = int.Parse(DataInfoManager.GetConfig("AutoBackupStart"));
                m_nEndBackupTime = int.Parse(DataInfoManager.GetConfig("AutoBackupEnd"));
            }
            catch (Exception)
            {
                m_nStartBackupTime = 0;
                m_nEndBackupTime = 24;
            }
            //埋点：记录备份时间设置
            BuriedPoint.updateBackupStatInfo("starttime", m_nStartBackupTime.ToString());
            BuriedPoint.updateBackupStatInfo("endtime", m_nEndBackupTime.ToString());
            dorderixViewAutoBackup.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            // The list is set to list mode and given its keys, captions and column count before
            // the head cells are added, and the head cells must exist before their widths can be
            // set below.
            dorderixViewAutoBackup.InitList(strHeadTexts);
            dorderixViewAutoBackup.InitHead(strHeadTextsValue);
            dorderixViewAutoBackup.SetColumnCount(nHeadCount);
            for(int i = 0; i < nHeadCount; i++)
            {
                dorderixViewAutoBackup.m_listHead.AddHeadCell(strHeadTextsValue[i]);
            }

            // Column widths are set only when exactly the four head cells added above are present.
            if (dorderixViewAutoBackup.m_listHead.m_listHeadCells.Count == 4)
            {
                // At a DPI outside 96 to 192 on either axis, the warning is shown and the method
                // returns early, so the hours label and the rows are not filled in.
                if (!(BaseForm.DpiX >= 96 && BaseForm.DpiY >= 96 && BaseForm.DpiX <= 192 && BaseForm.DpiY <= 192))//在这范围内的DPI适应
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    return;
                }
                // Widths are given for 96 DPI and scaled by DpiX/96; at 144 DPI, for example, the
                // 160-pixel name column becomes 160*144/96 = 240.
                dorderixViewAutoBackup.SetHeadCellWidthByIndex(0, 160 * BaseForm.DpiX / 96);
                dorderixViewAutoBackup.SetHeadCellWidthByIndex(1, 120 * BaseForm.DpiX / 96);
                dorderixViewAutoBackup.SetHeadCellWidthByIndex(2, 150 * BaseForm.DpiX / 96);
                dorderixViewAutoBackup.SetHeadCellWidthByIndex(3, 120 * BaseForm.DpiX / 96);
            }

            labelBackupTime.Text = LanguageResx.GetLanResx("startAbf")+ m_nStartBackupTime + ":00-" + m_nEndBackupTime + ":00";

            // The rows start from the status texts last saved by UpdateAutoBackupStatus, so a
            // reopened window shows the last known state before the first timer tick.
            UpdateAutoBackupList(DataInfoManager.g_AutobackCurSatusRec);
        }

        public void ApplyResource()
        {
            // Overwrites the captions set in the designer with the texts for the current language,
            // keyed by per-control resource names.
            this.Text = LanguageResx.GetLanResx("thisAbuf");
            dorderixBtnAddDirectory.ForText = LanguageResx.GetLanResx("dorderixBtnAddDirectoryAbuf");
            dorderixBtnSetBackTime.ForText = LanguageResx.GetLanResx("dorderixBtnSetBackTimeAbuf");
            label1.Text = LanguageResx.GetLanResx("label1Abuf");
            label2.Text = LanguageResx.GetLanResx("label2Abuf");
            this.Refresh();
        }

        private void ApplyResxToControls(Control con, System.ComponentModel.ComponentResourceManager res)
        {
            // Walks the control tree depth first, applying the resource entries keyed by each
            // control's Name to that control and then to its children.
            foreach (Control c in con.Controls)
            {
                res.ApplyResources(c, c.Name);
                if (c.Controls != null && c.Controls.Count > 0)
                {
                    ApplyResxToControls(c, res);
                }
            }
        }

        /// <summary>
        /// 更新list信息
        /// </summary>
        private void UpdateAutoBackupList(string[] tempAutoBackStatus)
        {
            // One buffer is reused for every row; AddFile receives it after each row's four texts
            // have been filled in.
            string[] strTexts = new string[4];
            // The folder list is read again on every rebuild, so rows follow the stored table
            // rather than any earlier copy.
            m_listBackupDir = DataInfoManager.GetBackupDirectory();
            //埋点：记录备份文件夹个数
            BuriedPoint.updateBackupStatInfo("dirnum", m_listBackupDir.Count.ToString());
            // Every row is removed first, so the list is rebuilt from scratch each time.
            dorderixViewAutoBackup.ClearAllFile();
            if (m_listBackupDir.Count > 0)
            {
                for (int i = 0; i < m_listBackupDir.Count; i++)
                {
                    string[] strInfo =  m_listBackupDir[i].Split('|');
                    // Records with fewer than three fields get no row, but i keeps counting, so
                    // every row added still has the same index as its record.
                    if (strInfo.Length < 3)
                    {
                        continue;
                    }
                    // Only the last path segment is shown, and each percent sign in it is written
                    // as %25 before it reaches the list.
                    strTexts[0] = System.IO.Path.GetFileName(strInfo[0]);
                    strTexts[0] = strTexts[0].Replace("%", "%25");
                    // A stored time of "0" means the folder has never been backed up, so dashes
                    // are shown instead of a date.
                    if (strInfo[2] == "0")
                    {
                        strTexts[1] = "-----:--";
                    }
                    else
                    {
                        long longvalue = 0;
                        try
                        {
                            // Appending seven zeros multiplies the seconds by 10,000,000, which
                            // turns them into 100-nanosecond ticks for TimeSpan; "60" becomes
                            // 600000000 ticks, exactly one minute. If parsing fails, longvalue
                            // stays 0 and the date shown is the 1970 base itself.
                            longvalue = long.Parse(strInfo[2] + "0000000");
                        }
                        catch (Exception)
                        { }
                        // Field 2 counts seconds from 1970-01-01. The elapsed span is added to
                        // that base first, and the result is shifted to local time afterwards.
                        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        TimeSpan toNow = new TimeSpan(longvalue);
                        dt = dt.Add(toNow).ToLocalTime();
                        // The date part always has the form yyyy/MM/dd, while the time part
                        // follows the short time format of the current culture.
                        strTexts[1] = dt.ToString("yyyy/MM/dd") + " " + dt.ToShortTimeString();
                    }
                    // A null slot means no status has been recorded for that row yet, so it first
                    // shows the waiting text.
                    if (tempAutoBackStatus[i] == null)
                    {
                        strTexts[2] = LanguageResx.GetLanResx("waitAbf");
                    }
                    else
                    {
                        strTexts[2] = tempAutoBackStatus[i];
                    }
                    
                    strTexts[3] = "";
                    dorderixViewAutoBackup.AddFile(i, strTexts, false);

                }
                
                // Row images and buttons are set only after UpdateListDisplay has laid out the
                // rows added above.
                dorderixViewAutoBackup.UpdateListDisplay();
                for (int i = 0; i < m_listBackupDir.Count; i++)
                {
                    // Rows with no recorded status get the completed icon, and rows that have a
                    // status get the backup icon; the status text added above is not changed here.
                    if (tempAutoBackStatus[i] == null)
                    {
                        strTexts[2] = LanguageResx.GetLanResx("completedAbf");
                        dorderixViewAutoBackup.SetItemImage(i, 2, m_imgCompleted);
                    }
                    else
                    {
                        strTexts[2] = tempAutoBackStatus[i];
                        dorderixViewAutoBackup.SetItemImage(i, 2, Properties.Resources.cg_backup);
                    }

                    // Each row gets its own three new buttons; InitCellButtonPos then places them
                    // in column 3 of that row.
                    DorderixButton[] dorderixButtonArray = new DorderixButton[3];
                    InitDorderixButtonArray(dorderixButtonArray);
                    dorderixViewAutoBackup.SetItemButton(i, 3, dorderixButtonArray);                    
                    dorderixViewAutoBackup.InitCellButtonPos(i, 3); // 第1个参数是行号，第2个参数是列号
                }

                // The buttons are added to the form once, after every row has its buttons set.
                dorderixViewAutoBackup.AddCellButtonToForm();
            }
                
            dorderixViewAutoBackup.Refresh();
        }

        /// <summary>
        /// 设置暂停按钮图标
        /// </summary>
        /// <param name="row"></param>
        private void SetPauseButtonImage(int row, int cellIndex,int btnIndex, bool pause)
        {
            // pause true puts the d_drive image on the button and false restores the stop image;
            // callers pass column 3 and button 0, the slot created first by
            // InitDorderixButtonArray.
            if (pause)
            {
                dorderixViewAutoBackup.SetCellButtonImage(row, cellIndex,btnIndex, SoldeMex.Properties.Resources.d_drive);
            }
            else
            {
                dorderixViewAutoBackup.SetCellButtonImage(row, cellIndex,btnIndex, SoldeMex.Properties.Resources.stop);
            }
        }

        //列表页按钮点击事件处理
        private void OnCellButtonClick(object sender, EventArgs e)
        {
            // Right clicks are ignored; only other mouse buttons go on to the per-button actions.
            MouseEventArgs mouseEvt = e as MouseEventArgs;
            if (mouseEvt.Button == MouseButtons.Right)//判断右键还是左键点击
            {
                return;
            }

            DorderixButton btn = sender as DorderixButton;
            // The row number is read from the button's Tag, which must hold an int.
            int row = (int)btn.Tag;
            if (btn.Name == "stopBackup")
            {
                // Only the row FileTransmit reports as currently backing up can be paused or
                // resumed; clicks on any other row do nothing.
                if (row != FileTransmit.GetCurrentbackIndex())
                {
                    return;
                }
                // Toggles the task: a paused task is resumed and its button gets the stop image
                // back, while a running task is paused and its button shows d_drive.
                if (FileTransmit.IsAutoBackupTaskPase())
                {
                    SetPauseButtonImage(row,3,0, false);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "备份暂停2: 手动按钮", false, "business");
                    FileTransmit.SetAutobackupPause(false);
                }
                else
                {
                    SetPauseButtonImage(row, 3, 0,true);
                    FileTransmit.SetAutobackupPause(true);
                }
            }
            else if (btn.Name == "deleteBackup")
            {
                // The row this form last saw as current cannot be deleted while its backup is
                // running; it has to be paused first.
                if (m_nCurrentBackIndex == row)
                {
                    if (!FileTransmit.IsAutoBackupTaskPase())
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("setBtTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        return;
                    }
                }

                if (m_listBackupDir.Count > row)
                {
                    string[] strTemp = m_listBackupDir[row].Split('|');
                    string[] strP_A_Recbak = new string[10];
                    // The status texts are copied before anything is deleted, so
                    // UpdateStatusRecArr can build the new array from the state before the row was
                    // removed.
                    strP_A_Recbak = (string[])DataInfoManager.g_AutobackCurSatusRec.Clone();
                    if (DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cBpTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel) == DorderixDialogResult.OK)
                    {
                        // Deleting the running row stops the task. Deleting a row above it shifts
                        // the current index down by one here and in FileTransmit; with current row
                        // 3, deleting row 1 makes it 2.
                        if (m_nCurrentBackIndex == row)
                        {
                            FileTransmit.StopAutoBackTask();
                        }else if( m_nCurrentBackIndex > row)
                        {
                            m_nCurrentBackIndex--;
                            FileTransmit.CurrentBackUpIndexChange(-1);
                        }

                        // The watch is removed by source path, while the stored file and table
                        // entry are removed by row index; the list is then rebuilt from the
                        // adjusted status array.
                        FileTransmit.deleteWatch(strTemp[0]);
                        DataInfoManager.deleteAutoFile(row);
                        DataInfoManager.DeleteBackupDirectory(row);
                        UpdateAutoBackupList(DataInfoManager.UpdateStatusRecArr(row, strP_A_Recbak));
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Delete AutoBackFile : " + row, false, "business");
                    }

                    // Reset whether the user confirmed or cancelled, so the next timer tick sees a
                    // different index and rebuilds the list if FileTransmit reports a current row.
                    m_nCurrentBackIndex = -1;
                }
            }
            else if (btn.Name == "openLocalFile")
            {
                if (m_listBackupDir.Count > row)
                {
                    string[] strTemp = m_listBackupDir[row].Split('|');
                    if (strTemp.Length < 2)
                    {
                        return;
                    }

                    // Field 1 of the record is the local path the folder is backed up to; the main
                    // window is pointed at it.
                    string strLocalPath = strTemp[1];
                    DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
                    // The cached file list is cleared only when the main window is moving to a
                    // different path.
                    if (DataInfoManager.GetCurrentPath() != strLocalPath)
                    {
                        DataInfoManager.ClearAllCurFile(ACTION_FROM.FROM_FILELIST);
                    }
                    DataInfoManager.SetCurrentPath(strLocalPath,ACTION_FROM.FROM_FILELIST);
                    if (EventToMainForm != null)
                    {
                        EventToMainForm(0, new EventArgs());
                    }
                }
                // The window closes after any click on this button, even when the row is out of
                // range and nothing was opened.
                this.Close();
            }
            
        }

        /// <summary>
        /// 更新自动备份状态
        /// </summary>
        public void UpdateAutoBackupStatus()
        {
            try
            {
                // Runs on every timer tick. The live index from FileTransmit decides which row
                // shows progress; every other row gets waiting, checking or completed.
                int nCurIndex = FileTransmit.GetCurrentbackIndex();
                // Ten slots, one per row, matching the 10-folder limit in OnBtnAddDirectoryClick;
                // slots left null here are read later by UpdateAutoBackupList as no recorded
                // status.
                string[] strP_A_CurBak = new string[10];
                int nbackupnums = AutoBackUpForm.backupnums;
                if (nCurIndex > -1 && nCurIndex < dorderixViewAutoBackup.GetItemCount())
                {
                    if (DataInfoManager.GetAccountStatus() != ACCOUNT_STATUS.LOGINOUT)
                    {
                        // While logged in, the current row is in one of three states: waiting for
                        // the backup hours, paused, or backing up. Only the last one records the
                        // row as m_nOffLineCurIdx and sets the counter to 1.
                        if (FileTransmit.m_TimeToWait)
                        {
                            strP_A_CurBak[nCurIndex] = LanguageResx.GetLanResx("waitAbf");
                            dorderixViewAutoBackup.SetItemText(nCurIndex, 2, LanguageResx.GetLanResx("waitAbf"));
                            dorderixViewAutoBackup.SetItemImage(nCurIndex, 2, Properties.Resources.cg_backup);
                            SetPauseButtonImage(nCurIndex, 3, 0, false);
                            nbackupnums = 0;
                        }
                        else if (FileTransmit.IsAutoBackupTaskPase())
                        {
                            // The progress text is the localized state, "..." and the task's step
                            // with a percent sign, for example a step of 42 gives "...42%" after
                            // the state text.
                            string str = LanguageResx.GetLanResx("pausedFtf") + "..." + FileAutoBackupTask.GetBackUpStep().ToString() + "%";
                            strP_A_CurBak[nCurIndex] = str;
                            dorderixViewAutoBackup.SetItemText(nCurIndex, 2, str);
                            SetPauseButtonImage(nCurIndex, 3, 0, true);
                            nbackupnums = 0;
                        }
                        else
                        {
                            string str = LanguageResx.GetLanResx("backingAbf") + "..." + FileAutoBackupTask.GetBackUpStep().ToString() + "%";
                            strP_A_CurBak[nCurIndex] = str;
                            dorderixViewAutoBackup.SetItemText(nCurIndex, 2, str);
                            SetPauseButtonImage(nCurIndex, 3, 0, false);
                            DataInfoManager.m_nOffLineCurIdx = nCurIndex;
                            nbackupnums = 0;
                            nbackupnums++;
                        }
                    }
                    else
                    {
                        nbackupnums = 0;
                    }

                    // After a logout, the task is stopped and the row that was last backing up is
                    // shown as waiting again.
                    if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT && DataInfoManager.m_nOffLineCurIdx != -1)
                    {
                        FileTransmit.StopAutoBackTask();
                        strP_A_CurBak[DataInfoManager.m_nOffLineCurIdx] = LanguageResx.GetLanResx("waitAbf");
                        dorderixViewAutoBackup.SetItemText(DataInfoManager.m_nOffLineCurIdx, 2, LanguageResx.GetLanResx("waitAbf"));
                        dorderixViewAutoBackup.SetItemImage(DataInfoManager.m_nOffLineCurIdx, 2, Properties.Resources.cg_backup);
                        SetPauseButtonImage(DataInfoManager.m_nOffLineCurIdx, 3, 0, false);
                    }


                    dorderixViewAutoBackup.SetItemImage(nCurIndex, 2, Properties.Resources.cg_backup);
                }

                AutoBackUpForm.backupnums = nbackupnums;
                // Every row except the current one is updated here.
                for (int i = 0; i < dorderixViewAutoBackup.GetItemCount(); i++)
                {
                    if (i != nCurIndex)
                    {
                        if (DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGINOUT)
                        {
                            // While logged out, the row that was backing up at logout stays in the
                            // waiting state and skips the checks below.
                            if (i == DataInfoManager.m_nOffLineCurIdx && DataInfoManager.m_nOffLineCurIdx != -1)
                            {
                                strP_A_CurBak[DataInfoManager.m_nOffLineCurIdx] = LanguageResx.GetLanResx("waitAbf");
                                dorderixViewAutoBackup.SetItemText(DataInfoManager.m_nOffLineCurIdx, 2, LanguageResx.GetLanResx("waitAbf"));
                                dorderixViewAutoBackup.SetItemImage(DataInfoManager.m_nOffLineCurIdx, 2, Properties.Resources.cg_backup);
                                continue;
                            }
                        }
                        else
                        {
                            // While logged in, with no current row and an empty wait list, the
                            // remembered row is cleared and the counter goes back to 0.
                            if (FileTransmit.GetBackupWaitlistCount() == 0 && nCurIndex == -1)
                            {
                                DataInfoManager.m_nOffLineCurIdx = -1;
                                nbackupnums = 0;
                                AutoBackUpForm.backupnums = nbackupnums;
                            }
                        }

                        // The checks run in order, so a folder that is both queued and being
                        // checked shows as waiting; a folder that is neither shows as completed.
                        if (FileTransmit.CheckBackupWait(m_listBackupDir[i]))
                        {
                            strP_A_CurBak[i] = LanguageResx.GetLanResx("waitAbf");
                            dorderixViewAutoBackup.SetItemText(i, 2, LanguageResx.GetLanResx("waitAbf"));
                            dorderixViewAutoBackup.SetItemImage(i, 2, Properties.Resources.cg_backup);
                        }
                        else if (FileTransmit.AutoBackupCheckingDir(m_listBackupDir[i]))
                        {
                            strP_A_CurBak[i] = LanguageResx.GetLanResx("checkingAbf");
                            dorderixViewAutoBackup.SetItemText(i, 2, LanguageResx.GetLanResx("checkingAbf"));
                            dorderixViewAutoBackup.SetItemImage(i, 2, Properties.Resources.cg_backup);
                        }
                        else
                        {
                            strP_A_CurBak[i] = LanguageResx.GetLanResx("completedAbf");
                            dorderixViewAutoBackup.SetItemText(i, 2, LanguageResx.GetLanResx("completedAbf"));
                            dorderixViewAutoBackup.SetItemImage(i, 2, m_imgCompleted);
                        }
                    }
                }

                // The snapshot is stored globally, so UpdateAutoBackupList and later windows can
                // show these texts without querying FileTransmit.
                DataInfoManager.g_AutobackCurSatusRec = (string[])strP_A_CurBak.Clone();
                // The list is rebuilt only when the current index changes, and never while logged
                // out, but the new index is remembered in both cases.
                if (m_nCurrentBackIndex != nCurIndex)
                {
                    if (DataInfoManager.GetAccountStatus() != ACCOUNT_STATUS.LOGINOUT)
                    {
                        UpdateAutoBackupList(DataInfoManager.g_AutobackCurSatusRec);
                    }
                    m_nCurrentBackIndex = nCurIndex;
                }
            }catch(Exception e)
            {
                 // Any exception is logged and swallowed, so a failing tick does not stop the
                 // timer from calling again.
                 RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "备份错误" + e.ToString(), false, "business");   
            }
        }

        private void OnBtnSetBackupTimeClick(object sender, EventArgs e)
        {
            // The modal settings dialog opens with the current hours; nothing changes unless it
            // reports OK.
            BackupSettingsForm settingForm = new BackupSettingsForm();
            settingForm.SetStartTime(m_nStartBackupTime);
            settingForm.SetEndTime(m_nEndBackupTime);
            settingForm.ShowDialog();
            if (System.Windows.Forms.DialogResult.OK == settingForm.GetExitResault())
            {
                // The new hours are shown in the label, written to the same config keys that
                // dorderixViewAutoBackup_Load reads, and handed to DataInfoManager.
                SetBackupTime(settingForm.GetStartTime(), settingForm.GetEndTime());
                DataInfoManager.ModifyConfig("AutoBackupStart", m_nStartBackupTime.ToString());
                DataInfoManager.ModifyConfig("AutoBackupEnd", m_nEndBackupTime.ToString());
                DataInfoManager.SetAutoBackupTime(m_nStartBackupTime, m_nEndBackupTime);
            }
        }

        private void OnBtnAddDirectoryClick(object sender, MouseEventArgs e)
        {

            // The limit is checked against the stored table, read again here, rather than against
            // the rows on screen.
            if (DataInfoManager.GetBackupDirectory().Count() >= 10)
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("mostBpTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
            else
            {
                FolderBrowserDialog FSelected = new FolderBrowserDialog();
                FSelected.Description = LanguageResx.GetLanResx("selBpTipAbf");
                if (FSelected.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Checks run in order: at least one disk present, a backup destination path
                    // set, and a selected folder with a final name. GetFileName returns an empty
                    // string for a drive root such as "C:\", so a root is rejected.
                    if (DataInfoManager.GetDiskCount() > 0)
                    {
                        string strLocalPath = DataInfoManager.GetAutoBackupPath();
                        if (!string.IsNullOrEmpty(strLocalPath))
                        {
                            if (!string.IsNullOrEmpty(System.IO.Path.GetFileName(FSelected.SelectedPath)))
                            {
                                //选取的备份目录的名字不能重复
                                foreach (string strTemp in m_listBackupDir)
                                {
                                    string[] strInfo = strTemp.Split('|');
                                    if (strInfo.Length == 0)
                                    {
                                        continue;
                                    }
                                    // An exact match with a folder already in the list is rejected
                                    // with one message, and a match on the last path segment alone
                                    // with another. For example, "D:\work\photos" and "E:\photos"
                                    // both end in "photos".
                                    if (strInfo[0] == FSelected.SelectedPath)
                                    {
                                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("addFailTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                        return;
                                    }

                                    string[] s1 = strInfo[0].Split('\\', '/');
                                    string[] s2 = FSelected.SelectedPath.Split('\\', '/');
                                    if (s1[s1.Length - 1] == s2[s2.Length - 1])
                                    {
                                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("addFailTipFSM"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                                        return;
                                    }
                                }
                                // The folder is stored with its destination, queued for backup,
                                // and the list is rebuilt so the new row and its buttons appear.
                                DataInfoManager.InsertDirIntoBackupTable(FSelected.SelectedPath, strLocalPath);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"添加自动备份源路径" + System.IO.Path.GetFileName(FSelected.SelectedPath), false, "business");
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加自动备份目的路径" + System.IO.Path.GetFileName(strLocalPath), false, "business");
                                FileTransmit.AddNewBackupFileToWait(FSelected.SelectedPath);
                                UpdateAutoBackupList(DataInfoManager.g_AutobackCurSatusRec);
                            }
                            else
                            {
                                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("selFolderTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("pathFailTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("noHddTipAbf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// 设置备份时间
        /// </summary>
        /// <param name="nStart"></param>
        /// <param name="nEnd"></param>
        public void SetBackupTime(int nStart, int nEnd)
        {
            // Only stores the hours and updates the label; persisting them is left to the caller,
            // as OnBtnSetBackupTimeClick does.
            m_nStartBackupTime = nStart;
            m_nEndBackupTime = nEnd;
            // The null check lets this be called even when labelBackupTime has not been created.
            if (labelBackupTime != null)
            {
                labelBackupTime.Text =  LanguageResx.GetLanResx("startAbf") + m_nStartBackupTime + ":00-" + m_nEndBackupTime + ":00";
            }
        }

        /// <summary>
        /// 外部更新列表状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateListState(object sender, EventArgs e)
        {
            // Fired every 50 ms by the designer's timer, which is enabled from the start, so
            // status polling begins as soon as the form is created.
            UpdateAutoBackupStatus();
        }
    }
}
