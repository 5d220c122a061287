/*
 * Shows the transfer window: four transfer lists (uploading, downloading, uploaded, downloaded)
 * are placed as pages of a page control, which sits inside a tab control, and are kept in step
 * with the transfer stores held by DataInfoManager. UpdateListView is handed to ThreadManager on
 * load and compares the running transfers with the per-direction list and dictionary pairs, each
 * guarded by a Mutex; it posts added and removed keys to concurrent queues. A 500 ms WinForms
 * timer drains those queues into the list controls, refreshes progress for the rows on screen, and
 * appends newly finished records. Button handlers pause, cancel, reorder or delete tasks through
 * FileTransmit, DataInfoManager and BehaviorController, then drop the key from the tracked
 * collections under the same mutex. The timer also drives an optional shutdown once the directions
 * that were last seen unfinished have all completed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SoldeMex.Properties;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
namespace SoldeMex
{
    /// <summary>
    /// Keys used by the rows and by the tracked collections are built as destination path, "|" and
    /// timestamp, for example "X%2fa.txt|stamp".
    /// </summary>
    public class FileTransmitForm : BaseForm
    {
        /// <summary>
        /// Shared signature for the two cancel callbacks below, which the owner of the form
        /// assigns.
        /// </summary>
        public delegate void EventCancelFile(object sender, System.EventArgs e);
        /// <summary>
        /// Plain delegate fields, not events, invoked by the cancel-all handlers so the owner can
        /// drop cancelled entries from its own file list; Invoke is called without a null check, so
        /// both must be assigned before a cancel-all button can be pressed.
        /// </summary>
        public EventCancelFile CancelUploadFile;
        public EventCancelFile CancelDownloadFile;
        private DorderixTransmitList dorderixUpLoadList;
        private System.Windows.Forms.Timer timerUpdate;
        private DorderixTransmitList dorderixDownLoadList;
        private DorderixPageControl dorderixPageControl1;
        private DorderixTabControl transmitTabControl;
        private DorderixTransmitList dorderixUploadCompleted;
        private DorderixTransmitList dorderixDownloadCompleted;
        private CheckBox checkBoxAutoShutOff;
        public delegate void TransEventHandle(object sender, System.EventArgs e);
        /// <summary>
        /// Raised by OnUploadCompBtnFileClick with the uploaded file's destination path boxed as
        /// the sender, after the current data source and path have been switched to that file's
        /// directory.
        /// </summary>
        public event TransEventHandle EventToParent;

        /// <summary>
        /// Ordered keys of the uploads this form tracks; the background reconcile appends and
        /// removes entries, and the UI handlers remove entries; every access is made while holding
        /// m_MutexUpload.
        /// </summary>
        private List<string> m_listUploadFiles = new List<string>();
        /// <summary>
        /// Membership index for m_listUploadFiles, so Add never sees a duplicate key; only
        /// ContainsKey and Remove are used, and the stored int is the list count at insertion time,
        /// which is not renumbered when earlier entries are removed.
        /// </summary>
        private Dictionary<string, int> m_mapUploadFiles = new Dictionary<string, int>();
        //文件下载相关
        private List<string> m_listDownloadFiles = new List<string>();
        /// <summary>
        /// Download counterpart of m_mapUploadFiles, guarded by m_MutexDownload.
        /// </summary>
        private Dictionary<string, int> m_mapDownloadFiles = new Dictionary<string, int>();
        /// <summary>
        /// Keys found running by UpdateUploadMapList that still need a row; filled by the reconcile
        /// task and drained on the timer, so the two threads never share a plain collection here.
        /// </summary>
        private ConcurrentQueue<string> m_queueNewUpload = new ConcurrentQueue<string>();
        /// <summary>
        /// Keys that UpdateUploadMapList dropped from tracking because they finished or vanished
        /// from the manager; UpdateUploadView removes their rows.
        /// </summary>
        private ConcurrentQueue<string> m_queueDeleteUpload = new ConcurrentQueue<string>();
        /// <summary>
        /// Download keys waiting for a row, filled by UpdateDownloadMapList.
        /// </summary>
        private ConcurrentQueue<string> m_queueNewDownload = new ConcurrentQueue<string>();
        /// <summary>
        /// Download keys whose rows UpdateDownloadView should remove.
        /// </summary>
        private ConcurrentQueue<string> m_queueDeleteDownload = new ConcurrentQueue<string>();
        /// <summary>
        /// Key/message pairs meant for the virtual upload list; addvirList fills the Translistmsg
        /// half.
        /// </summary>
        private List<KeyValuePair<string, Translistmsg>> m_virtualqueueUpload = new List<KeyValuePair<string, Translistmsg>>();
        /// <summary>
        /// Guards m_listUploadFiles and m_mapUploadFiles. A Mutex is owned by the thread that
        /// acquired it, so each WaitOne must be paired with ReleaseMutex on the same thread.
        /// </summary>
        private Mutex m_MutexUpload = new Mutex();
        /// <summary>
        /// Guards the download list and map the same way m_MutexUpload guards the upload pair.
        /// </summary>
        private Mutex m_MutexDownload = new Mutex();
        // 上传、下载完关机相关变量
        bool bShutOff = false;
        /// <summary>
        /// Snapshots taken by OnAutoCheckedChanged of which directions were unfinished; the timer
        /// uses them to choose which completion to wait for before shutting down.
        /// </summary>
        bool m_bUploading = false;
        bool m_bDownloading = false;
        /// <summary>
        /// True once any unfinished transfer has been seen; without it a ticked checkbox with
        /// nothing running would shut down at the next tick, since IsUploadComplete and
        /// IsDownloadComplete both report true when nothing is queued.
        /// </summary>
        bool m_hasTransmittingFile = false;
        /// <summary>
        /// Makes OnPaint show the unsupported-DPI warning only once, since paints repeat.
        /// </summary>
        bool m_bDpiWarned = false;
        private System.ComponentModel.IContainer components = null;

        public FileTransmitForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-reads the localized strings for the checkbox and page titles and repaints; call it
        /// after the UI language changes.
        /// </summary>
        public void ApplyResource()
        {
            checkBoxAutoShutOff.Text = LanguageResx.GetLanResx("pOffFtf");
            dorderixPageControl1.RefreshPageControl();
            transmitTabControl.RefreshTabControl();
            Refresh();
        }

        /// <summary>
        /// Marks all four list controls for redraw without changing their contents.
        /// </summary>
        public void MiNiLoad(object sender, System.EventArgs e)
        {
            this.dorderixUpLoadList.NeedRefresh();
            this.dorderixDownLoadList.NeedRefresh();
            this.dorderixDownloadCompleted.NeedRefresh();
            this.dorderixUploadCompleted.NeedRefresh();
        }

        /// <summary>
        /// Load handler: sets each list's mode, enables the timer, hands over the one-shot flags
        /// that mark lists restored from the database, and starts the background reconcile. Calls
        /// after load go through the timer and UpdateListView.
        /// </summary>
        private void dorderixTransmissionList_Load(object sender, EventArgs e)
        {
            //上传列表
            this.dorderixUpLoadList.m_transmitState = DorderixTransmitList.TransmitState.TRABSMITTING;
            //文件显示是否按顺序排列标记
            this.dorderixUpLoadList.LastAtTop = false;
            //下载列表
            this.dorderixDownLoadList.m_transmitState = DorderixTransmitList.TransmitState.TRABSMITTING;
            //文件显示是否按顺序排列标记
            this.dorderixDownLoadList.LastAtTop = false;
            //下载完成列表
            this.dorderixDownloadCompleted.m_transmitState = DorderixTransmitList.TransmitState.COMPLETE;
            this.dorderixDownloadCompleted.LastAtTop = true;
            //上传完成列表
            this.dorderixUploadCompleted.m_transmitState = DorderixTransmitList.TransmitState.COMPLETE;
            this.dorderixUploadCompleted.LastAtTop = true;

            // Switches the two finished lists into completed-record mode, which their rows rely on
            // for date and size display instead of progress.
            this.dorderixUploadCompleted.SetCompletedList(true);
            this.dorderixDownloadCompleted.SetCompletedList(true);

            this.timerUpdate.Enabled = true;
            // FileTransmit.m_bLoadRecordDownload is a static one-shot flag: it is passed to the
            // list and then cleared, so only the first load after records were restored treats its
            // rows as loaded from the database.
            if (FileTransmit.m_bLoadRecordDownload == true)
            {
                this.dorderixDownLoadList.SetLoadFromDatabaseFlag(true);
                FileTransmit.m_bLoadRecordDownload = false;
            }
            if (FileTransmit.m_bLoadRecordUpload == true)
            {
                this.dorderixUpLoadList.SetLoadFromDatabaseFlag(true);
                FileTransmit.m_bLoadRecordUpload = false;
            }
            // Registers UpdateListView with ThreadManager under the id 11 and starts that task;
            // the work it does reaches the UI only through the mutex-guarded collections and the
            // concurrent queues.
            ThreadManager.AddNewTaskToMThread(11, new DorderixTask(UpdateListView));
            ThreadManager.StartMultiTaskThread(11);
        }
    
        // 高DPI适应进度条等控件大小
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // AutoScaleMode is None, so sizes are scaled here by DpiX/96 or DpiY/96, and only
            // between 96 and 192 DPI. Multiplying before the integer division keeps precision: at
            // 144 DPI the checkbox moves to Left 230*144/96 = 345 and the list buttons become
            // 89*144/96 = 133 by 31*144/96 = 46 (46.5 truncated). Button heights and the bar
            // height use DpiX, not DpiY.
            if (((DpiX >= 96) && (DpiY >= 96) && (DpiX <= 192) && (DpiY <= 192)))
            {
                checkBoxAutoShutOff.Left = 230 * DpiX / 96;
                checkBoxAutoShutOff.Top = 21 * DpiY / 96;
                this.dorderixUpLoadList.SetButtonSize(new System.Drawing.Size(89 * DpiX / 96, 31 * DpiX / 96));
                this.dorderixDownLoadList.SetButtonSize(new System.Drawing.Size(89 * DpiX / 96, 31 * DpiX / 96));
                this.dorderixDownloadCompleted.SetButtonSize(new System.Drawing.Size(131 * DpiX / 96, 31 * DpiX / 96));
                this.dorderixUploadCompleted.SetButtonSize(new System.Drawing.Size(131 * DpiX / 96, 31 * DpiX / 96));
                this.dorderixPageControl1.SetPageBarHeight(30 * DpiX / 96);
            }
            else if (!m_bDpiWarned)
            {
                // The flag is set before the box is shown, so a paint that happens while it is
                // open does not queue a second warning.
                m_bDpiWarned = true;
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        // 获取文件在列表中的索引
        private int GetMapIndexByDestPath(string strDestPath, bool bUpload = true)
        {
            // Linear search of the chosen tracked list for an exact key match; returns the first
            // matching index, or -1 when the key is absent or the list is empty.
            int nIdx = -1;
            if (bUpload)
            {
                for (int i = 0; i < m_listUploadFiles.Count; ++i)
                {
                    if (strDestPath == m_listUploadFiles[i])
                    {
                        nIdx = i;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_listDownloadFiles.Count; ++i)
                {
                    if (strDestPath == m_listDownloadFiles[i])
                    {
                        nIdx = i;
                        break;
                    }
                }
            }
            return nIdx;
        }

        /// <summary>
        /// Returns the upload and download counts through the ref parameters and their sum. The
        /// upload count comes from the tracked keys, which may include keys not yet given a row,
        /// while the download count is the rows actually present in the control.
        /// </summary>
        public int Getitemcount(ref int uplaoditemnums, ref int downloaditems)
        {
            uplaoditemnums = m_listUploadFiles.Count;
            downloaditems = this.dorderixDownLoadList.GetItemCount();
            int itemnums = uplaoditemnums + downloaditems;
            return itemnums;
        }

        /// <summary>
        /// Timer-side upload refresh, in three stages: add rows for queued new keys, remove rows
        /// for queued finished keys, then, only while the form is visible, push progress, speed,
        /// length and state for the rows on screen.
        /// </summary>
        private void UpdateUploadView()
        {
            /*****************************更新上传列表***************************/
            Dictionary<string, baseFile> UploadMap = DataInfoManager.m_TransUpload.GetTransmitMapOfDestToFile();
            int nItem = dorderixUpLoadList.GetItemCount();
            int nline = this.dorderixUpLoadList.GetItemline();
            // The loop stops adding once the control holds more items than GetItemline reports,
            // and the rest wait for later ticks. The counts are re-read after the check, so two
            // extra items can get through: with 10 items and 10 lines, two passes run and leave 12
            // rows before 11 <= 10 fails.
            while (m_queueNewUpload.Count > 0 && (nItem <= nline))
            {
                nItem = dorderixUpLoadList.GetItemCount();
                nline = this.dorderixUpLoadList.GetItemline();
                string strDestAndStamp = null;
                try
                {
                    // TryDequeue leaves null when another consumer emptied the queue after the
                    // Count check; the null test below skips that case.
                    m_queueNewUpload.TryDequeue(out strDestAndStamp);
                }
                catch (Exception e)
                {
                    continue;
                }

                if (strDestAndStamp == null)
                {
                    continue;
                }
                // A key can be untracked between being queued and dequeued, either by the
                // reconcile task or by a delete handler; such keys get no row.
                m_MutexUpload.WaitOne();
                bool bTracked = m_mapUploadFiles.ContainsKey(strDestAndStamp);
                m_MutexUpload.ReleaseMutex();
                if (!bTracked)
                {
                    continue;
                }

                UploadFile file = null;
                // When the manager has no file for the key yet, the key goes back to the tail and
                // the loop ends for this tick, so the same key is not tried again in a busy loop.
                if (UploadMap.ContainsKey(strDestAndStamp))
                {
                    file = UploadMap[strDestAndStamp] as UploadFile;
                }
                else
                {
                    m_queueNewUpload.Enqueue(strDestAndStamp);
                    break;
                }
                
                if (file != null)
                {
                    string strPath = file.FileFullPath();
                    long nSize = file.Size();
                    string strDest = file.GetDestPath();
                    // The row key is rebuilt from the file itself as destination path, "|" and
                    // timestamp, the same format the delete, pause and top handlers later read
                    // back from the row.
                    strDestAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();

                    if (!string.IsNullOrEmpty(strPath) && !string.IsNullOrEmpty(strDestAndStamp))
                    {
                        // Rows restored from the database and new rows differ only in the sixth
                        // and seventh AddFile arguments, which are swapped (false/true versus
                        // true/false).
                        if (FileTransmit.IsUpLoadFromDatabase())
                        {
                            dorderixUpLoadList.AddFile(strPath, "", "", false, nSize, false, true, strDest, strDestAndStamp, false);
                            dorderixUpLoadList.SetProgressByDestAndStamp(strDestAndStamp, true);
                        }
                        else
                        {
                            dorderixUpLoadList.AddFile(strPath, "", "", false, nSize, true, false, strDest, strDestAndStamp, false);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "增加上传列表" + nItem.ToString(),false,"business");
                            dorderixUpLoadList.SetProgressByDestAndStamp(strDestAndStamp, true);
                        }
                    }
                }

            }

            // The delete queue is drained completely on every tick with no item cap, and only rows
            // still present are removed, so a key queued twice is harmless.
            while (m_queueDeleteUpload.Count > 0)
            {
                string strDestAndStamp = null;
                m_queueDeleteUpload.TryDequeue(out strDestAndStamp);
                if (string.IsNullOrEmpty(strDestAndStamp))
                {
                    continue;
                }
                if (dorderixUpLoadList.ContainsDestPathAndStamp(strDestAndStamp))
                {
                    dorderixUpLoadList.DeleteItemByDestAndStamp(strDestAndStamp);
                }
            }
            // Progress values are pushed only while visible, but NeedRefresh at the end runs on
            // every call.
            if (this.Visible == true)
            {
                dorderixUpLoadList.m_nFilesNumberOfTransmitting = m_listUploadFiles.Count;
                // Header total taken from the aggregate store of all uploads, truncated to int;
                // the value 100 is tested below.
                dorderixUpLoadList.m_nTotalStep = (int)DataInfoManager.m_AllUploadFile.GetSumProcessOfTransmit();
                int start = 0;
                int end = 0;
                dorderixUpLoadList.GetVisableItems(ref start, ref end);

                //文件列表上传滑动只读取可见的item
                for (int nIdx = start; nIdx <= (end + 2); ++nIdx)
                {
                    if (nIdx < 0)
                    {
                        continue;
                    }
                    string strDestAndStamp = dorderixUpLoadList.GetItemPathAndStampByIndex(nIdx);
                    UploadFile file = null;
                    // Rows whose key no longer maps to an UploadFile are skipped instead of
                    // cleared; the delete queue removes them.
                    if (UploadMap.ContainsKey(strDestAndStamp))
                    {
                        file = UploadMap[strDestAndStamp] as UploadFile;
                    }
                    if (file == null)
                    {
                        continue;
                    }
                    dorderixUpLoadList.SetProStepByDestAndStamp(strDestAndStamp, file.GetProgress());
                    dorderixUpLoadList.SetSpeedByDestAndStamp(strDestAndStamp, (int)file.GetSpeed(), file.GetCheckState());
                    dorderixUpLoadList.SetTransmitLenByDestAndStamp(strDestAndStamp, file.GetTransmitLength());
                    // Running clears both the wait and pause marks, paused sets only pause, and
                    // TRANS_INIT sets only wait; any other status, such as done, leaves the row's
                    // marks as they are.
                    if (file.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        dorderixUpLoadList.SetItemWaitTrans(nIdx, false);
                        dorderixUpLoadList.SetItemPause(nIdx, false);
                    }
                    else if (file.GetFileStatus() == FileStatus.TRANS_PAUSE)
                    {
                        dorderixUpLoadList.SetItemPause(nIdx, true);
                    }
                    else if (file.GetFileStatus() == FileStatus.TRANS_INIT)
                    {
                        dorderixUpLoadList.SetItemWaitTrans(nIdx, true);
                    }
                    
                    // When the aggregate progress reaches 100, m_AllUploadFile is cleared on both
                    // branches, whatever the row's check state or status.
                    if (dorderixUpLoadList.m_nTotalStep == 100)
                    {
                        if (dorderixUpLoadList.GetItemCheck(nIdx) == false
                            || file.GetFileStatus() == FileStatus.TRANS_DONE)
                        {
                            DataInfoManager.m_AllUploadFile.Clear();
                        }
                        else
                        {
                            DataInfoManager.m_AllUploadFile.Clear();
                        }
                    }
                }
                // Per-row setters only change item data; UpdateAllItem applies them to the control
                // in one pass.
                dorderixUpLoadList.UpdateAllItem();
            }
            dorderixUpLoadList.NeedRefresh();
        }

        /// <summary>
        /// Copies the row fields into the caller's Translistmsg through ref; strDestpath,
        /// strDestPathAndStamp and bCheck default to empty strings and false.
        /// </summary>
        public void addvirList(string strName, string strCTime, string strMDate, bool bDir, long nSize, bool bWait, bool bPause,ref Translistmsg temptransmsg,string strDestpath = "",string strDestPathAndStamp = "", bool bCheck = false)
        {
            temptransmsg.strName = strName;
            temptransmsg.strCTime = strCTime;
            temptransmsg.strMDate = strMDate;
            temptransmsg.bDir = bDir;
            temptransmsg.nSize = nSize;
            temptransmsg.bWait = bWait;
            temptransmsg.bPause = bPause;
            temptransmsg.strDestpath = strDestpath;//下载目的路径为文件路径
            temptransmsg.strDestPathAndStamp = strDestPathAndStamp;//下载目的路径不带时间戳
            temptransmsg.bCheck = bCheck;
        }
        //根据manager的最新数据更新上传列表
        private void UpdateUploadMapList()
        {
            // Runs on the ThreadManager task. The mutex is held for the whole method: first it
            // appends running keys not yet tracked and queues them for rows, then it drops tracked
            // keys that are done or no longer in the manager map and queues them for row removal.
            m_MutexUpload.WaitOne();
            //更新要显示的文件列表
            List<string> runningfile = DataInfoManager.m_TransUpload.GetRunningFileDestAndStamp();            
            for (int nNewIndex = 0; nNewIndex < runningfile.Count; ++nNewIndex)
            {
                string strDestPath = runningfile[nNewIndex];
                try
                {
                    // The map check keeps duplicate keys out of both the list and the map, so
                    // Dictionary.Add never throws for a duplicate here.
                    if (!string.IsNullOrEmpty(strDestPath) && (!m_mapUploadFiles.ContainsKey(strDestPath)))
                    {
                        if (m_listUploadFiles == null)
                        {
                            continue;
                        }
                        // The map value is the index the key is about to take in the list, that is
                        // the count before the append.
                        m_mapUploadFiles.Add(strDestPath, m_listUploadFiles.Count);
                        m_listUploadFiles.Add(strDestPath);
                        m_queueNewUpload.Enqueue(strDestPath);
                    }
                }
                catch (Exception)
                {
                }
            }
            //list只保留正在迁移的文件
            Dictionary<string, baseFile> UploadMap = DataInfoManager.m_TransUpload.GetTransmitMapOfDestToFile();
            if (m_listUploadFiles == null) return;
            // Removing with Remove(string) hits index i, because the map keeps keys unique; i--
            // then re-examines the entry that shifted into slot i. For [A, B, C] with A done, A
            // goes, i goes from 0 to -1 and back to 0, and B is checked next.
            for (int i = 0; i < m_listUploadFiles.Count; ++i)
            {
                try
                {
                    string strDestPath = m_listUploadFiles[i];
                    if (strDestPath != "")
                    {
                        UploadFile file = null;
                        if (UploadMap.ContainsKey(strDestPath))
                        {
                            file = UploadMap[strDestPath] as UploadFile;
                        }
                        if (file != null)
                        {
                            if (file.GetFileStatus() == FileStatus.TRANS_DONE
                            && !string.IsNullOrEmpty(strDestPath))
                            {
                                m_queueDeleteUpload.Enqueue(strDestPath);
                                m_mapUploadFiles.Remove(strDestPath);
                                m_listUploadFiles.Remove(strDestPath);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表111" + strDestPath, false, "business");
                                i--;
                            }
                        }
                        else
                        {
                            // A key missing from the manager map, for example one cancelled or
                            // deleted elsewhere, is untracked too, so uploads leave the list both
                            // on completion and on disappearance.
                            m_queueDeleteUpload.Enqueue(strDestPath);
                            m_mapUploadFiles.Remove(strDestPath);
                            m_listUploadFiles.Remove(strDestPath);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表222" + strDestPath, false, "business");
                            i--;
                        }
                    }
                }
                catch
                {

                }
            }
            m_MutexUpload.ReleaseMutex();
        }

        /// <summary>
        /// Download reconcile. Unlike uploads, the try/catch surrounds the whole body, so
        /// ReleaseMutex below is reached even after an exception, and keys that vanish from the
        /// manager map stay tracked; only TRANS_DONE entries are removed.
        /// </summary>
        private void UpdateDownloadMapList()
        {
            m_MutexDownload.WaitOne();
            try
            {
                //更新要显示的文件列表
                List<string> runningfile = DataInfoManager.m_TransDownload.GetRunningFileDestAndStamp();

                for (int nNewIndex = 0; nNewIndex < runningfile.Count; ++nNewIndex)
                {
                    string strDestPath = runningfile[nNewIndex];
                    if (!string.IsNullOrEmpty(strDestPath) && (!m_mapDownloadFiles.ContainsKey(strDestPath)))
                    {
                        // The key is queued before it is added to the map, but the timer's
                        // membership check waits on the same mutex, so it cannot see the key
                        // before the map holds it.
                        m_queueNewDownload.Enqueue(strDestPath);
                        m_mapDownloadFiles.Add(strDestPath, m_listDownloadFiles.Count);
                        m_listDownloadFiles.Add(strDestPath);
                    }
                }
                //list只保留正在迁移的文件
                Dictionary<string, baseFile> UploadMap = DataInfoManager.m_TransDownload.GetTransmitMapOfDestToFile();
                // Same shift-and-recheck removal as the upload reconcile: after Remove, i--
                // revisits the slot.
                for (int i = 0; i < m_listDownloadFiles.Count; ++i)
                {
                    string strDestPath = m_listDownloadFiles[i];
                    if (strDestPath != "")
                    {
                        DownloadFile file = null;
                        if (UploadMap.ContainsKey(strDestPath))
                        {
                            file = UploadMap[strDestPath] as DownloadFile;
                        }
                        if (file != null && strDestPath != "")
                        {
                            if (file.GetFileStatus() == FileStatus.TRANS_DONE)
                            {
                                m_queueDeleteDownload.Enqueue(strDestPath);
                                m_listDownloadFiles.Remove(strDestPath);
                                m_mapDownloadFiles.Remove(strDestPath);
                                i--;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            m_MutexDownload.ReleaseMutex();
        }

        /// <summary>
        /// Timer-side download refresh. It has the same three stages as UpdateUploadView, but new
        /// keys are drained without a row cap, and a total of 100 also clears the list.
        /// </summary>
        private void UpdateDownloadView()
        {
            /*****************************更新下载列表***************************/
            Dictionary<string, baseFile> UploadMap = DataInfoManager.m_TransDownload.GetTransmitMapOfDestToFile();
           
            while (m_queueNewDownload.Count > 0)
            {
                string strDestAndStamp = null;
                try
                {
                    strDestAndStamp = null;
                    m_queueNewDownload.TryDequeue(out strDestAndStamp);
                }                
                catch(Exception e)
                {
                    continue;
                }
                m_MutexDownload.WaitOne();
                bool bTracked = m_mapDownloadFiles.ContainsKey(strDestAndStamp);
                m_MutexDownload.ReleaseMutex();
                if (!bTracked)
                {
                    continue;
                }

                DownloadFile file = null;
                if (UploadMap.ContainsKey(strDestAndStamp))
                {
                    file = UploadMap[strDestAndStamp] as DownloadFile;
                }
                else
                {
                    // A key whose file is not yet in the manager map is put back and the loop
                    // stops until the next tick, as in the upload view.
                    m_queueNewDownload.Enqueue(strDestAndStamp);
                    break;
                }

                if (file != null)
                {
                    string strPath = file.FileFullPath();
                    long nSize = file.Size();
                    string strDest = file.GetDestPath();
                    strDestAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();

                    if (!string.IsNullOrEmpty(strPath) && !string.IsNullOrEmpty(strDestAndStamp))
                    {
                        if (FileTransmit.IsDownLoadFromDatabase())
                        {
                            dorderixDownLoadList.AddFile(strPath, "", "", false, nSize, false, true, strDest, strDestAndStamp, false);
                        }
                        else
                        {
                            dorderixDownLoadList.AddFile(strPath, "", "", false, nSize, true, false, strDest, strDestAndStamp, false);
                        }
                        dorderixDownLoadList.SetProgressByDestAndStamp(strDestAndStamp, true);
                    }
                }
            }

            // Drains every key queued for removal and deletes the matching row when the control
            // still holds it.
            while (m_queueDeleteDownload.Count > 0)
            {
                string strDestAndStamp = null;
                m_queueDeleteDownload.TryDequeue(out strDestAndStamp);
                if (dorderixDownLoadList.ContainsDestPathAndStamp(strDestAndStamp))
                {
                    dorderixDownLoadList.DeleteItemByDestAndStamp(strDestAndStamp);
                }
            }
            if (this.Visible == true)
            {
                // Here the transmitting count is the number of rows in the control; uploads use
                // the tracked key count.
                dorderixDownLoadList.m_nFilesNumberOfTransmitting = dorderixDownLoadList.GetItemCount();
                dorderixDownLoadList.m_nTotalStep = (int)DataInfoManager.m_AllDownloadFile.GetSumProcessOfTransmit();
                // When the summed download progress reaches 100, both the aggregate store and
                // every row of the downloading list are cleared before the visible rows are
                // refreshed.
                if (dorderixDownLoadList.m_nTotalStep == 100)
                {
                    DataInfoManager.m_AllDownloadFile.Clear();
                    dorderixDownLoadList.ClearAllFile();
                }
                int start = 0;
                int end = 0;
                dorderixDownLoadList.GetVisableItems(ref start, ref end);
                //文件列表下载滑动只读取可见的item
                for (int nIdx = start; nIdx < end; ++nIdx)
                {
                    if (nIdx < 0)
                    {
                        continue;
                    }
                    string strDestAndStamp = dorderixDownLoadList.GetItemPathAndStampByIndex(nIdx);
                    DownloadFile file = null;
                    if (UploadMap.ContainsKey(strDestAndStamp))
                    {
                        file = UploadMap[strDestAndStamp] as DownloadFile;
                    }
                    if (file == null)
                    {
                        continue;
                    }
                    dorderixDownLoadList.SetProStepByDestAndStamp(strDestAndStamp, file.GetProgress());
                    // Downloads always pass false as the check state; uploads pass
                    // file.GetCheckState().
                    dorderixDownLoadList.SetSpeedByDestAndStamp(strDestAndStamp, (int)(file.GetSpeed()), false);
                    dorderixDownLoadList.SetTransmitLenByDestAndStamp(strDestAndStamp, file.GetTransmitLength());
                    if (file.GetFileStatus() == FileStatus.TRANS_RUNNING)
                    {
                        dorderixDownLoadList.SetItemWaitTrans(nIdx, false);
                        dorderixDownLoadList.SetItemPause(nIdx, false);
                    }
                    else if (file.GetFileStatus() == FileStatus.TRANS_PAUSE)
                    {
                        dorderixDownLoadList.SetItemPause(nIdx, true);
                    }
                    else if (file.GetFileStatus() == FileStatus.TRANS_INIT)
                    {
                        dorderixDownLoadList.SetItemWaitTrans(nIdx, true);
                    }
                }
                dorderixDownLoadList.UpdateAllItem();
            }
            dorderixDownLoadList.NeedRefresh();
        }

        // 上传完成列表刷新
        private void UpdateUploadCompleteList()
        {
            List<baseFile> completefile = DataInfoManager.m_TransUpload.GetTransmitFileDone();
            if (dorderixUploadCompleted.GetItemCount() != completefile.Count)
            {
                for (int i = dorderixUploadCompleted.GetItemCount(); i < completefile.Count; ++i)
                {
                    UploadFile file = completefile[i] as UploadFile;
                    string strPath = file.FileFullPath();
                    string strDest = file.GetDestPath();
                    // Finished rows show the transferred length rather than Size().
                    long nSize = file.GetTransmitLength();
                    string strDateTime = file.GetTimeStamp();
                    string strDestPathAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();
                    dorderixUploadCompleted.AddFile(strPath, "", strDateTime, false, nSize, strDest, strDestPathAndStamp);
                }
                dorderixUploadCompleted.UpdateAllItem();
            }
            // Header count is taken from the rows after the sync, not from the manager.
            dorderixUploadCompleted.m_nFilesNumberOfCompleted = dorderixUploadCompleted.GetItemCount();
            dorderixUploadCompleted.NeedRefresh();
        }

        // 下载完成列表刷新
        private void UpdateDownloadCompleteList()
        {
            // Same prefix-append sync as UpdateUploadCompleteList, for finished downloads.
            List<baseFile> completefile = DataInfoManager.m_TransDownload.GetTransmitFileDone();
            if (dorderixDownloadCompleted.GetItemCount() != completefile.Count)
            {
                for (int i = dorderixDownloadCompleted.GetItemCount(); i < completefile.Count; ++i)
                {
                    DownloadFile file = completefile[i] as DownloadFile;
                    string strPath = file.FileFullPath();
                    string strDest = file.GetDestPath();
                    long nSize = file.GetTransmitLength();
                    string strDateTime = file.GetTimeStamp();
                    string strDestPathAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();
                    dorderixDownloadCompleted.AddFile(strPath, "", strDateTime, false, nSize, strDest, strDestPathAndStamp);
                }
                dorderixDownloadCompleted.UpdateAllItem();
            }
            dorderixDownloadCompleted.m_nFilesNumberOfCompleted = dorderixDownloadCompleted.GetItemCount();
            dorderixDownloadCompleted.NeedRefresh();
        }

        //下载完成列表->全部清除
        private void OnDownloadCompletedBtnDeleteAllClick(object sender, System.EventArgs e)
        {
            // Only on OK: the rows are cleared first, then the manager's completed entries, then
            // the records FileTransmit keeps, so the timer's count-based sync finds both sides at
            // zero.
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cRecordsTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
            if (result == DorderixDialogResult.OK)
            {
                dorderixDownloadCompleted.ClearAllFile();
                //数据库保存最新下载状态
                DataInfoManager.m_TransDownload.DeleteAllTransmitCompleteFile();
                //传输记录保存war文件删除
                FileTransmit.ClearAllDownloadCompletedRecord();
            }
        }

        //上传完成列表->全部清除
        private void OnUploadCompletedBtnDeleteAllClick(object sender, System.EventArgs e)
        {
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cRecordsTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
            if (result == DorderixDialogResult.OK)
            {
                dorderixUploadCompleted.ClearAllFile();
                //数据库保存最新上传状态
                DataInfoManager.m_TransUpload.DeleteAllTransmitCompleteFile();
                //传输记录保存war文件删除
                FileTransmit.ClearAllUploadCompletedRecord();
            }
        }

        //上传列表暂停按钮事件响应函数
        private void OnUploadBtnPauseAllClick(object sender, System.EventArgs e)
        {
            // GetAllPauseFlag is the control's pause-all state. It is applied to the rows at once,
            // and FileTransmit.SetAllUploadTaskPause runs on a background thread with the flag
            // read again and boxed, so the click does not wait for it. Downloads make the same
            // call on the UI thread.
            dorderixUpLoadList.SetAllItemPause(dorderixUpLoadList.GetAllPauseFlag());
            Thread thread = new Thread(new ParameterizedThreadStart(setthreadt));
            thread.IsBackground = true;
            thread.Start(dorderixUpLoadList.GetAllPauseFlag());
        }

        /// <summary>
        /// Thread entry for the upload pause-all; unboxes the bool passed to Thread.Start.
        /// </summary>
        public void setthreadt(object o)
        {
            bool o1 = (bool)o;
            FileTransmit.SetAllUploadTaskPause(o1);
        }

        //上传列表清空按钮事件响应函数
        private void OnUploadBtnCancelAllClick(object sender, System.EventArgs e)
        {
            // All uploads are paused with SetAllUpPause(true, true) before the confirmation box.
            // OK cancels everything; otherwise SetAllUpPause(true, false) is applied only when the
            // pause-all flag is set. The do/while(false) is a breakable block: the final "sAllFtf"
            // text is set only when the user declined and the flag was not set.
            FileTransmit.SetAllUpPause(true, true);
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cUpTasksTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
            // Built before the box but posted only on the OK path, after the directory listing
            // refresh has been requested.
            MSG msg = new MSG();
            msg.cmdType = CmdType.FILE;
            msg.paramType = PARAM_TYPE.ACTION;
            msg.actionType = ACTION_TYPE.COPY;
            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
            msg.from = ACTION_FROM.FROM_FILETRANS;
            do
            {
                if (result == DorderixDialogResult.OK)
                {
                    // The cancel flag is raised and the owner notified before any local state is
                    // dropped, so the owner removes its entries while the manager still has them.
                    DataInfoManager.SetUpCancelTransmitFile(true);
                    CancelUploadFile.Invoke(sender, e);//发消息给当前训话列表删除
                    this.dorderixUpLoadList.ClearAllFile();

                    DataInfoManager.m_TransUpload.DeleteAllRunningFile();
                    //清空当前目录下file列表数据CurFile,并发送list请求
                    if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                    {
                        // The "drives" path is not refreshed; for any other current path the
                        // cached listing of the active source (normal or public) is cleared and
                        // requested again.
                        if (DataInfoManager.GetCurrentPath() != "drives")
                        {
                            DataInfoManager.ClearAllCurFile(ACTION_FROM.FROM_FILELIST);
                            RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FROM_FILELIST);
                        }
                    }
                    else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                    {
                        if (DataInfoManager.GetCurrentPath() != "drives")
                        {
                            DataInfoManager.ClearAllCurFile(ACTION_FROM.FORM_PUBLICLIST);
                            RequestManager.GetFileList(DataInfoManager.GetCurrentPath(), ACTION_FROM.FORM_PUBLICLIST);
                        }
                    }
                    MessageManager.AddMsg(msg);
                    //清理buf数据
                    DataInfoManager.ClearAllTransUpload();
                    // The tracked collections are cleared under the mutex so the reconcile task
                    // never sees a half-cleared list and map.
                    m_MutexUpload.WaitOne();
                    m_mapUploadFiles.Clear();
                    m_listUploadFiles.Clear();
                    m_MutexUpload.ReleaseMutex();
                    FileTransmit.SetAllUpDelete(true);
                    FileTransmit.SetAllUpPause(true, false);
                    dorderixUpLoadList.SetPauseAllFlag(true);
                    dorderixUpLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                    break;
                }
                else
                {
                    if (this.dorderixUpLoadList.GetAllPauseFlag())
                    {
                        FileTransmit.SetAllUpPause(true, false);
                        dorderixUpLoadList.SetPauseAllFlag(true);
                        dorderixUpLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                        break;
                    }
                }
                dorderixUpLoadList.SetPauseButtonText(LanguageResx.GetLanResx("sAllFtf"));
            } while (false);
        }

        /// <summary>
        /// Starts setalltaskthread on a background thread so the 5 second wait does not block the
        /// caller.
        /// </summary>
        public void setliststart()
        {
            Thread thread = new Thread(new ThreadStart(setalltaskthread));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Pauses all uploads and downloads, waits 5000 ms, then resumes both, with log lines
        /// before and after.
        /// </summary>
        public void setalltaskthread()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始", false, "business");
            FileTransmit.SetAllUploadTaskPause(true);
            FileTransmit.SetAllDownloadTaskPause(true);
            Thread.Sleep(5000);
            FileTransmit.SetAllUploadTaskPause(false);
            FileTransmit.SetAllDownloadTaskPause(false);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击全部暂停与全部开始操作完成", false, "business");
        }

        /// <summary>
        /// Pauses rows and tasks in both directions synchronously, with no confirmation.
        /// </summary>
        public void setliststop()
        {
            dorderixUpLoadList.SetAllItemPause(true);
            FileTransmit.SetAllUploadTaskPause(true);
            dorderixDownLoadList.SetAllItemPause(true);
            FileTransmit.SetAllDownloadTaskPause(true);
        }

        //下载列表暂停按钮事件响应函数
        private void OnDownLoadBtnPauseAllClick(object sender, System.EventArgs e)
        {
            // Applies the control's pause-all state to the rows and then to every download task,
            // both on the UI thread.
            dorderixDownLoadList.SetAllItemPause(dorderixDownLoadList.GetAllPauseFlag());
            FileTransmit.SetAllDownloadTaskPause(dorderixDownLoadList.GetAllPauseFlag());
        }

        //下载列表清空按钮事件响应函数
        private void OnDownLoadBtnCancelAllClick(object sender, System.EventArgs e)
        {
            // Download cancel-all: same structure as the upload version, but with no directory
            // refresh and no message posted. CancelDownloadFile is invoked without a null check.
            FileTransmit.SetAllDownPause(true, true);
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("cDlTasksTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
            do
            {
                if (result == DorderixDialogResult.OK)
                {
                    DataInfoManager.SetDownCancelTransmitFile(true);
                    CancelDownloadFile.Invoke(sender, e);//发消息给当前文件列表删除征程操作
                    this.dorderixDownLoadList.ClearAllFile();
                    DataInfoManager.m_TransDownload.DeleteAllRunningFile();
                    DataInfoManager.ClearAllTransDownload();
                    m_MutexDownload.WaitOne();
                    m_mapDownloadFiles.Clear();
                    m_listDownloadFiles.Clear();
                    m_MutexDownload.ReleaseMutex();
                    FileTransmit.SetAllDownDelete(true);
                    FileTransmit.SetAllDownPause(true, false);
                    dorderixDownLoadList.SetPauseAllFlag(true);
                    dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                    break;
                }
                else
                {
                    if (this.dorderixDownLoadList.GetAllPauseFlag())
                    {
                        FileTransmit.SetAllDownPause(true, false);
                        dorderixDownLoadList.SetPauseAllFlag(true);
                        dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                        break;
                    }
                }
                dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("sAllFtf"));
            } while (false);
        }

        //更新列表视图
        public void UpdateListView()
        {
            //更新上传列表至map
            UpdateUploadMapList();
            UpdateDownloadMapList();
            Thread.Sleep(1);
        }

        /// <summary>
        /// Sets each visible transfer list's pause-all flag and button text: when something is
        /// running the flag is true and the text is "pAllFtf", otherwise the flag is false and the
        /// text is "sAllFtf".
        /// </summary>
        private void SetPauseAllButtonText()
        {
            if (dorderixUpLoadList.Visible == true)
            {
                if (DataInfoManager.m_TransUpload.HasTransmitFileRunning())
                {
                    dorderixUpLoadList.SetPauseAllFlag(true);
                    dorderixUpLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                }
                else
                {
                    dorderixUpLoadList.SetPauseAllFlag(false);
                    dorderixUpLoadList.SetPauseButtonText(LanguageResx.GetLanResx("sAllFtf"));
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "没有任务执行 设置为全部暂停", false, "business");
                }
            }
            if (dorderixDownLoadList.Visible == true)
            {
                // The first branch only consumes the one-shot DataInfoManager.isFirstDownd. Trace:
                // running and first, so the flag is set and isFirstDownd cleared; the next test,
                // running and not first, then holds as well and sets the same values. The net
                // result always follows HasTransmitFileRunning alone.
                if (DataInfoManager.m_TransDownload.HasTransmitFileRunning() && DataInfoManager.isFirstDownd)
                {
                    dorderixDownLoadList.SetPauseAllFlag(true);
                    DataInfoManager.isFirstDownd = false;
                    dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                }
                if (DataInfoManager.m_TransDownload.HasTransmitFileRunning() && !DataInfoManager.isFirstDownd)
                {
                    dorderixDownLoadList.SetPauseAllFlag(true);
                    dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("pAllFtf"));
                }
                else
                {
                    dorderixDownLoadList.SetPauseAllFlag(false);
                    dorderixDownLoadList.SetPauseButtonText(LanguageResx.GetLanResx("sAllFtf"));
                }
            }
        }

        //更新界面
        private void timerUpdate_Tick(object sender, System.EventArgs e)
        {
            // Runs every 500 ms on the UI thread. Lists refresh only while the form is visible and
            // the account is logged in, and only the list pages currently shown; the shutdown
            // check below runs on every tick.
            if (this.Visible == true
                   && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                SetPauseAllButtonText();
                //处理过渡状态，把去掉时间戳的改为带时间戳传输的显示
                if (dorderixUpLoadList.Visible == true)
                {
                    UpdateUploadView();
                }
                if (dorderixDownLoadList.Visible == true)
                {
                    UpdateDownloadView();
                }
                if (dorderixUploadCompleted.Visible == true)
                {
                    UpdateUploadCompleteList();
                }
                if (dorderixDownloadCompleted.Visible == true)
                {
                    UpdateDownloadCompleteList();
                }
            }

            // While anything is unfinished, the shutdown snapshot is taken again on every tick, so
            // m_bUploading and m_bDownloading hold the last directions seen unfinished. Once
            // everything is done, this block stops running and those values stay as they were.
            if (!IsUploadComplete() || !IsDownloadComplete())
            {
                m_hasTransmittingFile = true;
                OnAutoCheckedChanged(this,new EventArgs());
            }
            // Trace: box ticked while only an upload runs, so the ticks keep m_bUploading true and
            // m_bDownloading false. When the upload finishes, the first branch sees
            // IsUploadComplete and issues the shutdown. If both flags are false, because the box
            // was unticked, no branch matches.
            if (checkBoxAutoShutOff.Checked == true)
            {
                if ((bShutOff == false) && m_hasTransmittingFile)
                {
                    if (m_bUploading && !m_bDownloading)
                    {
                        if (IsUploadComplete())
                        {
                            bShutOff = true;
                            // Windows shutdown with -s -t 60 powers off after a 60 second delay;
                            // bShutOff keeps later ticks from issuing it again.
                            Process.Start("shutdown", "-s -t 60");
                        }
                    }
                    else if (!m_bUploading && m_bDownloading)
                    {
                        if (IsDownloadComplete())
                        {
                            bShutOff = true;
                            Process.Start("shutdown", "-s -t 60");
                        }
                    }
                    else if (m_bUploading && m_bDownloading)
                    {
                        if (IsUploadComplete() && IsDownloadComplete())
                        {
                            bShutOff = true;
                            Process.Start("shutdown", "-s -t 60");
                        }
                    }
                }
            }
        }
        //传输tabPage回调
        private void dorderixPageControl1_Load_1(object sender, System.EventArgs e)
        {
            // Page order is uploading, downloading, uploaded, downloaded; the titles are localized
            // through LanguageResx.
            this.dorderixPageControl1.AddPage(LanguageResx.GetLanResx("upldingFtf"), this.dorderixUpLoadList);
            this.dorderixPageControl1.AddPage(LanguageResx.GetLanResx("dnldingFtf"), this.dorderixDownLoadList);
            this.dorderixPageControl1.AddPage(LanguageResx.GetLanResx("upldedFtf"), this.dorderixUploadCompleted);
            this.dorderixPageControl1.AddPage(LanguageResx.GetLanResx("dnldedFtf"), this.dorderixDownloadCompleted);
        }

        private void transmitTabControl_Load(object sender, System.EventArgs e)
        {
            // Sizes the tab bar from DpiX, for example 35*120/96 = 43 by 180*120/96 = 225 at 120
            // DPI. This warning is not guarded by m_bDpiWarned, so outside 96 to 192 DPI it can
            // appear alongside the one from OnPaint.
            this.transmitTabControl.AddPage(LanguageResx.GetLanResx("netTranFtf"), this.dorderixPageControl1);
            if (((DpiX >= 96) && (DpiY >= 96) && (DpiX <= 192) && (DpiY <= 192)))
            {
                this.transmitTabControl.SetPageBarSize(35 * DpiX / 96, 180 * DpiX / 96);
            }
            else
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("DPIError"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        //下载列表暂停按钮事件响应函数
        private void OnDownloadItemPauseClick(object sender, System.EventArgs e)
        {
            // The list control passes the row index boxed as the sender. The row's current pause
            // state is applied to the task found through the destination path, without the
            // timestamp.
            int nItem = (int)sender;
            bool paused = dorderixDownLoadList.GetItemPause(nItem);
            string destpathnotimestamp = dorderixDownLoadList.GetDestPathByIndex(nItem);//下载destpath不带时间戳
            int nTaskID = FileTransmit.GetDownLoadTaskIDByDest(destpathnotimestamp);
            FileTransmit.SetDownloadPauseByTaskID(nTaskID, paused);
            
        }

        //上传列表暂停按钮事件响应函数
        private void OnUploadItemPauseClick(object sender, System.EventArgs e)
        {
            // Same as the download case: the row index comes from the sender, and the task id is
            // found by destination path without the timestamp.
            int nItem = (int)sender;
            bool paused = dorderixUpLoadList.GetItemPause(nItem);
            string strDest = dorderixUpLoadList.GetDestPathByIndex(nItem);
            int nTaskID = FileTransmit.GetUpLoadTaskIDByDest(strDest);
            
            FileTransmit.SetUploadListPauseByTaskID(nTaskID, paused);
        }

        //上传列表停止按钮事件响应函数
        private void OnUploadItemStopClick(object sender, System.EventArgs e)
        {
            // Stop on an uploading row. A task with an id above 0 that FileTransmit reports as
            // running is paused before the confirmation and resumed if the user declines. Any
            // other task is confirmed without pausing. Both OK paths remove the row, untrack the
            // key, delete the manager and aggregate entries, the listing item, the buffer entry
            // and the task record, then post the message.
            int nItem = (int)sender;
            string strDestPathAndStamp1 = dorderixUpLoadList.GetItemPathAndStampByIndex(nItem);//通过索引获得文件路径
            MSG msg = new MSG();
            msg.cmdType = CmdType.FILE;
            msg.paramType = PARAM_TYPE.ACTION;
            msg.actionType = ACTION_TYPE.COPY;
            msg.errCode = ERR_CODE.OPERATION_SUCCESS;
            msg.from = ACTION_FROM.FROM_FILETRANS;
            // The row may have been removed by the reconcile or another handler since the click;
            // with no matching file there is nothing to delete.
            UploadFile file = DataInfoManager.m_TransUpload.GetTransmitFile(strDestPathAndStamp1) as UploadFile;//通过filepath获得文件标准格式  正在上传或是正在等待上传i
            if (file == null)
            {
                return;
            }
            do
            {
                int tem = file.GetTaskID();
                // %2f is the percent-encoding of '/'. Replacing it with "//" lets Path.GetFileName
                // take the last segment: "X%2fdocs%2fa.txt" becomes "X//docs//a.txt" and then
                // "a.txt".
                var filedel = Path.GetFileName(file.GetDestPath().Replace("%2f", "//"));
                // The directory part is computed with backslashes and encoded back to %2f, the
                // form DeleteFileFromBuffer receives.
                var diskname = DataInfoManager.GetDirectoryName(file.GetDestPath().Replace("%2f", "\\")).Replace("\\", "%2f");
                if (tem > 0 && FileTransmit.IsUploadTaskRunningID(tem))
                {
                    FileTransmit.SetUploadListPauseByTaskID(tem, true);
                    DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delUplingTipMsf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
                    if (result == DorderixDialogResult.OK)
                    {
                        this.dorderixUpLoadList.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        m_MutexUpload.WaitOne();
                        m_mapUploadFiles.Remove(strDestPathAndStamp1);
                        m_listUploadFiles.Remove(strDestPathAndStamp1);
                        m_MutexUpload.ReleaseMutex();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表333" + strDestPathAndStamp1, false, "business");
                        DataInfoManager.m_TransUpload.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        DataInfoManager.m_AllUploadFile.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        string destpath = file.GetDestPath().Replace("%2f", "//");
                        if (destpath == null)
                        {
                            break;
                        }
                        var filename = Path.GetFileName(destpath);
                        if (filename == null)
                        {
                            break;
                        }
                        DataInfoManager.DeleteFileItem(filename, null, ActiveDataSource.DATA_NORMAL);
                        DataInfoManager.DeleteFileFromBuffer(filedel,diskname);
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
                        MessageManager.AddMsg(msg);

                        // When nothing runs in either direction, the shutdown box is unticked.
                        // Setting Checked raises CheckedChanged only on a real change, so the
                        // explicit OnAutoCheckedChanged call also resets the direction flags when
                        // the box was already clear.
                        if (DataInfoManager.m_TransUpload.GetRunningTransmitFile().Count == 0 && DataInfoManager.m_TransDownload.GetRunningTransmitFile().Count == 0)
                        {
                            checkBoxAutoShutOff.Checked = false;
                            OnAutoCheckedChanged(this, new EventArgs());
                        }
                        
                    }
                    else
                    {
                        FileTransmit.SetUploadListPauseByTaskID(tem, false);
                    }
                    break;
                }
                else
                {
                    // Not running, or no valid task id: the entry is only confirmed and removed,
                    // and the shutdown checkbox is left alone.
                    DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delTaskTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
                    if (result == DorderixDialogResult.OK)
                    {
                        this.dorderixUpLoadList.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        m_MutexUpload.WaitOne();
                        m_mapUploadFiles.Remove(strDestPathAndStamp1);
                        m_listUploadFiles.Remove(strDestPathAndStamp1);
                        m_MutexUpload.ReleaseMutex();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表444" + strDestPathAndStamp1, false, "business");
                        DataInfoManager.m_TransUpload.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        DataInfoManager.m_AllUploadFile.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                        DataInfoManager.DeleteFileItem(Path.GetFileName(file.GetDestPath().Replace("%2f", "//")), null, ActiveDataSource.DATA_NORMAL);
                        DataInfoManager.DeleteFileFromBuffer(filedel, diskname);
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
                        MessageManager.AddMsg(msg);
                    }
                }
            } while (false);
        }

        // 主动删除盘时删除盘下的传输任务
        public void DeleteTransmitByDiskName(string strDiskName)
        {
            // Matching is by substring: an upload whose destination contains strDiskName anywhere
            // is deleted, and for downloads the source path is tested.
            List<baseFile> runningfile = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
            if (runningfile != null)
            {
                for (int i = 0; i < runningfile.Count; ++i)
                {
                    UploadFile file = runningfile[i] as UploadFile;
                    if (file.GetDestPath().Contains(strDiskName))
                    {
                        DeleteSingleUploadingFile(file);
                    }
                }
            }

            List<baseFile> downloadingfile = DataInfoManager.m_TransDownload.GetRunningTransmitFile();
            if (downloadingfile != null)
            {
                for (int i = 0; i < downloadingfile.Count; ++i)
                {
                    DownloadFile file = downloadingfile[i] as DownloadFile;
                    if (file.GetSrcPath().Contains(strDiskName))
                    {
                        DeleteSingleDownloadingFile(file);
                    }
                }
            }
        }

        // 主动删除已下载的文件
        public void DeleteTransmitFile(string strDestpathAndIsDir)
        {
            // The argument is either "path|True/False" or a bare path. With exactly two parts the
            // second goes through bool.Parse, which throws for anything but true or false in any
            // letter case. Otherwise the whole string is the path and it is treated as a file.
            string path = strDestpathAndIsDir;
            bool isDir = false;

            if (path == "")
            {
                return;
            }

            //将目的路径中的isdir 和 目的路径分开
            string[] strs = strDestpathAndIsDir.Split('|');
            if (strs != null && strs.Length == 2)
            {
                path = strs[0];
                isDir = bool.Parse(strs[1]);
            }
            // Folder: every running upload whose destination contains the path as a substring is
            // deleted. File: only exact destination matches are deleted.
            if (isDir)  // 处理文件夹类型
            {
                List<baseFile> runningfile = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
                if (runningfile != null)
                {
                    for (int i = 0; i < runningfile.Count; ++i)
                    {
                        UploadFile file = runningfile[i] as UploadFile;
                        if (file != null && file.GetDestPath().Contains(path))
                        {
                            DeleteSingleUploadingFile(file);
                        }
                    }
                }
            }
            else  // 处理文件类型
            {
                List<baseFile> runningfile = DataInfoManager.m_TransUpload.GetRunningTransmitFile();
                if (runningfile != null)
                {
                    for (int i = 0; i < runningfile.Count; ++i)
                    {
                        UploadFile file = runningfile[i] as UploadFile;
                        if (file != null && file.GetDestPath() == path)
                        {
                            DeleteSingleUploadingFile(file);
                        }
                    }
                }
            }
        }

        // 下载时主动删除未下载完的文件
        public void DeleteDownloadingFile(string strSrcpathAndIsDir)
        {
            // Same "path|bool" parsing as DeleteTransmitFile, but it works on running downloads
            // and their source paths.
            string path = strSrcpathAndIsDir;
            bool isDir = false;

            if (path == "")
            {
                return;
            }

            //将目的路径中的isdir 和 目的路径分开
            string[] strs = strSrcpathAndIsDir.Split('|');
            if (strs != null && strs.Length == 2)
            {
                path = strs[0];
                isDir = bool.Parse(strs[1]);
            }

            if (isDir)
            {
                List<baseFile> runningfile = DataInfoManager.m_TransDownload.GetRunningTransmitFile();
                if (runningfile != null)
                {
                    for (int i = 0; i < runningfile.Count; ++i)
                    {
                        DownloadFile file = runningfile[i] as DownloadFile;
                        // The length test excludes a download whose source equals the folder path
                        // itself, so only longer paths that contain it are deleted.
                        if (file != null && file.GetSrcPath().Contains(path) && (file.GetSrcPath().Length > path.Length))
                        {
                            DeleteSingleDownloadingFile(file);
                        }
                    }
                }

            }
            else
            {
                // File case: a direct lookup by source path deletes at most one download.
                DownloadFile file = DataInfoManager.m_TransDownload.GetTransmitFileBySrcPath(path) as DownloadFile;
                if (file != null)
                {
                    DeleteSingleDownloadingFile(file);
                }
            }

            
        }

        /// <summary>
        /// A task id of -1 means no FileTransmit task exists, so only the tracked key is dropped.
        /// Otherwise the task is paused, and the row, manager, aggregate entries and record are
        /// deleted. The shutdown box is unticked when both directions are idle afterwards.
        /// </summary>
        private void DeleteSingleDownloadingFile(DownloadFile file)
        {
            int TaskID = file.GetTaskID();
            string strDestAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();
            if (TaskID != -1)
            {
                FileTransmit.SetDownloadPauseByTaskID(TaskID, true);
                dorderixDownLoadList.DeleteItemByDestAndStamp(strDestAndStamp);
                DataInfoManager.m_TransDownload.DeleteFileBySrcPath(file.GetSrcPath());
                DataInfoManager.m_AllDownloadFile.DeleteFileBySrcPath(file.GetSrcPath());
                BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
            }
            m_MutexDownload.WaitOne();
            m_mapDownloadFiles.Remove(strDestAndStamp);
            m_listDownloadFiles.Remove(strDestAndStamp);
            m_MutexDownload.ReleaseMutex();
            if (DataInfoManager.m_TransUpload.GetRunningTransmitFile().Count == 0 && DataInfoManager.m_TransDownload.GetRunningTransmitFile().Count == 0)
            {
                checkBoxAutoShutOff.Checked = false;
                OnAutoCheckedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Upload counterpart of DeleteSingleDownloadingFile. The manager and aggregate entries are
        /// removed by destination path, without the timestamp, while the row and tracked key use
        /// destination plus timestamp.
        /// </summary>
        private void DeleteSingleUploadingFile(UploadFile file)
        {
            int taskID = file.GetTaskID();
            string taskPath = FileTransmit.GetFileSrcPathByID(taskID);
            string strDestAndStamp = file.GetDestPath() + "|" + file.GetTimeStamp();
            if (taskID != -1)
            {
                FileTransmit.SetUploadListPauseByTaskID(taskID, true);
                dorderixUpLoadList.DeleteItemByDestAndStamp(strDestAndStamp);
                DataInfoManager.m_TransUpload.DeleteFileByDestPath(file.GetDestPath());
                DataInfoManager.m_AllUploadFile.DeleteFileByDestPath(file.GetDestPath());
                BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);                
            }
            m_MutexUpload.WaitOne();
            m_mapUploadFiles.Remove(strDestAndStamp);
            m_listUploadFiles.Remove(strDestAndStamp);
            m_MutexUpload.ReleaseMutex();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表555" + file.GetDestPath(), false, "business");
            if (DataInfoManager.m_TransUpload.GetRunningTransmitFile().Count == 0 && DataInfoManager.m_TransDownload.GetRunningTransmitFile().Count == 0)
            {
                checkBoxAutoShutOff.Checked = false;
                OnAutoCheckedChanged(this, new EventArgs());
            }
        }

        //下载列表停止按钮事件响应函数
        private void OnDownloadItemStopClick(object sender, System.EventArgs e)
        {
            // Stop on a downloading row: only a TRANS_RUNNING file is paused before asking and
            // resumed if the user declines. Any other file, including one no longer found, gets
            // the plain confirmation, and that path leaves the shutdown checkbox alone.
            int nItem = (int)sender;
            string strDestPathAndStamp1 = dorderixDownLoadList.GetItemPathAndStampByIndex(nItem);
            DownloadFile file = DataInfoManager.m_TransDownload.GetTransmitFile(strDestPathAndStamp1) as DownloadFile;
            if (file != null && file.GetFileStatus() == FileStatus.TRANS_RUNNING)
            {
                FileTransmit.SetDownloadPauseByTaskID(file.GetTaskID(), true);
                DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delDlingTipMsf"),LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
                if (result == DorderixDialogResult.OK)
                {
                    this.dorderixDownLoadList.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                    m_MutexDownload.WaitOne();
                    m_mapDownloadFiles.Remove(strDestPathAndStamp1);
                    m_listDownloadFiles.Remove(strDestPathAndStamp1);
                    m_MutexDownload.ReleaseMutex();
                    BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
                    DataInfoManager.m_TransDownload.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                    DataInfoManager.m_AllDownloadFile.DeleteFileByDestAndStamp(strDestPathAndStamp1);

                    if (DataInfoManager.m_TransUpload.GetRunningTransmitFile().Count == 0 && DataInfoManager.m_TransDownload.GetRunningTransmitFile().Count == 0)
                    {
                        checkBoxAutoShutOff.Checked = false;
                        OnAutoCheckedChanged(this, new EventArgs());
                    }
                }
                else
                {
                    FileTransmit.SetDownloadPauseByTaskID(file.GetTaskID(), false);
                }
            }
            else
            {
                DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delTaskTipFtf"),LanguageResx.GetLanResx("promptMsf"),DorderixMessageBoxButtons.OKCancel);
                if (result == DorderixDialogResult.OK)
                {
                    this.dorderixDownLoadList.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                    m_MutexDownload.WaitOne();
                    m_mapDownloadFiles.Remove(strDestPathAndStamp1);
                    m_listDownloadFiles.Remove(strDestPathAndStamp1);
                    m_MutexDownload.ReleaseMutex();
                    BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
                    DataInfoManager.m_TransDownload.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                    DataInfoManager.m_AllDownloadFile.DeleteFileByDestAndStamp(strDestPathAndStamp1);
                }
            }
        }

        //上传列表置顶按钮事件响应函数
        private void OnUploadItemToTopClick(object sender, System.EventArgs e)
        {
            // The row's destination path, without the timestamp, finds the file.
            // PlaceUpLoadTaskToTheTopByTaskID fills templist with the task ids it paused. Those
            // tasks are resumed at once for files up to 5242880 bytes; for larger files they are
            // resumed by a background thread after 3000 ms. Exceptions are swallowed, so a failed
            // move leaves the current order.
            int nItem = (int)sender;
            try
            {
                string strDestPathAndStamp = dorderixUpLoadList.GetDestPathByIndex(nItem);
                if (string.IsNullOrEmpty(strDestPathAndStamp))
                {
                    return;
                }

                UploadFile file = DataInfoManager.m_TransUpload.GetTransmitFileByDestPath(strDestPathAndStamp) as UploadFile;
                if (file == null)
                {
                    return;
                }
                //置顶时暂停所有任务，top返回需要暂停的任务                
                List<int> templist = new List<int>();
                FileTransmit.PlaceUpLoadTaskToTheTopByTaskID(file.GetTaskID(), ref templist);
                // The control's row index is used directly as an index into m_listUploadFiles,
                // which assumes the tracked order matches the row order.
                PlaceUpLoadTaskToMapListTop(nItem);
                dorderixUpLoadList.PlaceItemToTop(nItem);
                var q = file.Size();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "置顶文件大小" + file.Size().ToString(), false, "business");
                if (q > 5242880L)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(tasktopchangethread));
                    thread.IsBackground = true;
                    thread.Start(templist);
                }
                else
                {
                    for (int i = 0; i < templist.Count; i++)
                    {
                        FileTransmit.SetUploadListPauseByTaskID(templist[i], false);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Thread entry that waits 3000 ms and then resumes each upload task id in the boxed list.
        /// </summary>
        public void tasktopchangethread(object obj)
        {
            List<int> o1 = (List<int>)obj;
            Thread.Sleep(3000);
            if (o1.Count > 0)
            {
                for (int i = 0; i < o1.Count; i++)
                {
                    FileTransmit.SetUploadListPauseByTaskID(o1[i], false);
                }
            }
        }

        /// <summary>
        /// Download version of tasktopchangethread: it waits 3000 ms, then resumes each task id.
        /// </summary>
        public void tasktopchangedownthread(object obj)
        {
            List<int> o1 = (List<int>)obj;
            Thread.Sleep(3000);
            if (o1.Count > 0)
            {
                for (int i = 0; i < o1.Count; i++)
                {
                    FileTransmit.SetDownloadPauseByTaskID(o1[i], false);
                }
            }
        }
        //根据上传列表中索引将该项置顶
        private void PlaceUpLoadTaskToMapListTop(int nIdx)
        {
            // Here "top" means the last index of m_listUploadFiles. For [A, B, C] and nIdx 0 the
            // result is [B, C, A] with map value 2 for A. Out-of-range or already-last indices
            // change nothing, and the return inside try still goes through finally, so the mutex
            // is released.
            m_MutexUpload.WaitOne();
            try
            {
                if (nIdx < 0 || nIdx >= m_listUploadFiles.Count)
                {
                    return;
                }
                string strText = m_listUploadFiles[nIdx];
                if (nIdx == (m_listUploadFiles.Count - 1))
                {
                    return;
                }
                m_mapUploadFiles.Remove(strText);
                m_listUploadFiles.Remove(strText);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "删除上传列表666" + strText, false, "business");
                m_mapUploadFiles.Add(strText, m_listUploadFiles.Count);
                m_listUploadFiles.Add(strText);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "任务置顶时异常", false, "business");
            }
            finally
            {
                m_MutexUpload.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same move-to-end as the upload version, but each re-add happens only when the matching
        /// Remove reported the key present.
        /// </summary>
        private void PlaceDownloadTaskToMapListTop(int nIdx)
        {
            m_MutexDownload.WaitOne();
            try
            {
                if (nIdx < 0 || nIdx >= m_listDownloadFiles.Count)
                {
                    return;
                }
                string strText = m_listDownloadFiles[nIdx];

                if (nIdx == (m_listDownloadFiles.Count - 1))
                {
                    return;
                }

                if (m_mapDownloadFiles.Remove(strText))
                {
                    m_mapDownloadFiles.Add(strText, m_listDownloadFiles.Count);
                }
                if (m_listDownloadFiles.Remove(strText))
                {
                    m_listDownloadFiles.Add(strText);
                }
            }
            catch
            { }
            finally
            {
                m_MutexDownload.ReleaseMutex();
            }
        }
        //下载列表置顶按钮事件响应函数
        private void OnDownloadItemToTopClick(object sender, System.EventArgs e)
        {
            try
            {
                int nItem = (int)sender;
                string strDestPathAndStamp = dorderixDownLoadList.GetDestPathByIndex(nItem);
                if (string.IsNullOrEmpty(strDestPathAndStamp))
                {
                    return;
                }
                DownloadFile file = DataInfoManager.m_TransDownload.GetTransmitFileByDestPath(strDestPathAndStamp) as DownloadFile;
                if (file == null)
                {
                    return;
                }
                
                //置顶时暂停所有任务，top返回需要暂停的任务                
                List<int> templist = new List<int>();
                // Unlike the upload call, the row index is passed along with the task id.
                FileTransmit.PlaceDownLoadTaskToTheTopByTaskID(file.GetTaskID(), ref templist,nItem);                
                PlaceDownloadTaskToMapListTop(nItem);                
                dorderixDownLoadList.PlaceItemToTop(nItem);
                if (file.Size() > 5242880L)
                {
                    Thread thread = new Thread(new ParameterizedThreadStart(tasktopchangedownthread));
                    thread.IsBackground = true;
                    thread.Start(templist);
                }
                else
                {
                    for (int i = 0; i < templist.Count; i++)
                    {
                        FileTransmit.SetDownloadPauseByTaskID(templist[i], false);
                    }
                }
            }
            catch
            { }
        }

        //下载完成列表打开按钮事件响应函数
        private void OnDownloadCompleteOpen(object sender, System.EventArgs e)
        {
            // explorer.exe with /select,"path" opens the folder with the file highlighted. A
            // missing file or a failed start shows the same warning.
            int nItem = (int)sender;
            string strDest = dorderixDownloadCompleted.GetDestPathByIndex(nItem);
            if (File.Exists(strDest))
            {
                try
                {
                    Process process1 = new Process();
                    process1.StartInfo.FileName = "explorer.exe";
                    process1.StartInfo.Arguments = " /select,\"" + strDest + "\"";
                    process1.StartInfo.CreateNoWindow = true;
                    process1.EnableRaisingEvents = true;
                    process1.Start();
                }
                catch (Exception ex)
                {
                    // The log line names the class, method and a line number from
                    // StackFrame(true); the number is 0 when no debug symbols are available.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delOrChaTipFtf"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
            else
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delOrChaTipFtf"),LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
            }
        }

        //上传完成列表打开按钮事件响应函数
        private void OnUploadCompBtnFileClick(object sender, System.EventArgs e)
        {
            // Moves the main file list to the uploaded file's directory, switching to the normal
            // data source. The cached listing is cleared only when the current path differs from
            // the translated directory name, while SetCurrentPath receives the untranslated name.
            // EventToParent is then raised with the full destination path.
            int nItem = (int)sender;
            string strDest = dorderixUploadCompleted.GetDestPathByIndex(nItem);
            var diskname = DataInfoManager.GetDirectoryName(strDest.Replace("%2f", "\\")).Replace("\\", "%2f");
            var newDisk = RequestManager.translation(diskname);
            if (!string.IsNullOrEmpty(diskname))
            {
               
                DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_NORMAL);
                string strCurPath = DataInfoManager.GetCurrentPath();
                if (DataInfoManager.GetCurrentPath() != newDisk)
                {
                    DataInfoManager.ClearAllCurFile(ACTION_FROM.FROM_FILELIST);
                }
                DataInfoManager.SetCurrentPath(diskname, ACTION_FROM.FROM_FILELIST);

                object o = strDest;

                if (EventToParent != null)
                {
                    EventToParent.Invoke(o, e);
                }
            }
        }

        //上传完成列表删除单条删除按钮响应函数
        private void OnUploadCompDeleteRecord(object sender, System.EventArgs e)
        {
            // Deletes one finished-upload record after confirmation. The task record is deleted
            // only when the file is still found and the key splits on '|' into exactly two parts.
            // The manager entry and the row are always removed, and the resync then finds equal
            // counts and adds nothing.
            int nItem = (int)sender;
            string strDestPathAndStamp = dorderixUploadCompleted.GetItemPathAndStampByIndex(nItem);
            string name = dorderixUploadCompleted.GetFileNameByIndex(nItem);
            DorderixDialogResult result = DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delUpRecTipFtf") + "\r\n" + Path.GetFileName(name),LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OKCancel);
            if (result == DorderixDialogResult.OK)
            {
                UploadFile file = DataInfoManager.m_TransUpload.GetTransmitFile(strDestPathAndStamp) as UploadFile;
                if (!string.IsNullOrEmpty(strDestPathAndStamp) && file != null)
                {
                    string[] strarray = strDestPathAndStamp.Split('|');
                    if (strarray.Length == 2)
                    {
                        BehaviorController.Instance().DeleteTransmitTaskAndRecord(file);
                    }
                }
                DataInfoManager.m_TransUpload.DeleteFileByDestAndStamp(strDestPathAndStamp);
                dorderixUploadCompleted.DeleteFileByDestAndStamp(strDestPathAndStamp);
                UpdateUploadCompleteList();
            }
        }

        //下载完成列表“删除”按钮响应函数
        private void OnDownloadCompleteDelete(object sender, System.EventArgs e)
        {
            // Deletes one finished-download record through a message box with a checkbox. When it
            // is ticked, the local file is deleted first; the non-short-circuit & evaluates
            // File.Exists even when the box is clear. Keys that do not split into exactly two
            // parts are ignored.
            int nItem = (int)sender;
            string strDestPathAndStamp = dorderixDownloadCompleted.GetItemPathAndStampByIndex(nItem);
            string name = dorderixDownloadCompleted.GetFileNameByIndex(nItem);
            if (!string.IsNullOrEmpty(strDestPathAndStamp))
            {
                string[] strarray = strDestPathAndStamp.Split('|');
                if (strarray.Length == 2)
                {
                    DorderixMessageBox boxFrm = new DorderixMessageBox();
                    boxFrm.SetMessageBox(LanguageResx.GetLanResx("delDnRecTipFtf") + "\r\n" + Path.GetFileName(strarray[0]), LanguageResx.GetLanResx("promptMsf"), LanguageResx.GetLanResx("delLocfTipFtf"), DorderixMessageBoxButtons.OKCancel, null);
                    boxFrm.ShowDialog();
                    bool checkbox = boxFrm.GetCheckBoxResult();
                    DorderixDialogResult result = boxFrm.GetMessageBoxResult();

                    if (result == DorderixDialogResult.OK)
                    {
                        //“同时删除本地文件”放在删除传输记录之前，否则可能因为正在写入该文件而导致无法删除
                        if (checkbox & System.IO.File.Exists(strarray[0]))
                        {
                            WinApi.DeleteLocalFile(strarray[0]);
                        }
                        // strarray[0] is the local destination path and strarray[1] the timestamp,
                        // split from the row key.
                        DataInfoManager.DeleteFileTransmitRecord(name, strarray[0], strarray[1]);
                        DataInfoManager.m_TransDownload.DeleteFileByDestAndStamp(strDestPathAndStamp);
                        this.dorderixDownloadCompleted.DeleteFileByDestAndStamp(strDestPathAndStamp);
                        UpdateDownloadCompleteList();
                    }
                }
            }
        }

        /// <summary>
        /// Removes a finished-download row from outside the form with the rebuilt
        /// destination-and-timestamp key, then runs the count-based sync again.
        /// </summary>
        public void DeleteDownloadCompleteFile(DownloadFile file)
        {
            dorderixDownloadCompleted.DeleteFileByDestAndStamp(file.GetDestPath() + "|" + file.GetTimeStamp());
            UpdateDownloadCompleteList();
        }

        /// <summary>
        /// Upload version of DeleteDownloadCompleteFile.
        /// </summary>
        public void DeleteUploadCompleteFile(UploadFile file)
        {
            dorderixUploadCompleted.DeleteFileByDestAndStamp(file.GetDestPath() + "|" + file.GetTimeStamp());
            UpdateUploadCompleteList();
        }

        // 判断是否上传完成
        public bool IsUploadComplete()
        {
            // Complete means the manager's total count equals its done count. With nothing queued
            // both are 0, so the result is true.
            bool isComplete = false;
            List<baseFile> completefile = DataInfoManager.m_TransUpload.GetTransmitFileDone();          
            // 上传完成：文件都处于完成状态
            if (DataInfoManager.m_TransUpload.GetTransmitCount() == completefile.Count)
            {
                isComplete = true;
            }
            return isComplete;
        }

        // 判断是否下载完成
        public bool IsDownloadComplete()
        {
            // Same rule as IsUploadComplete, applied to the download store; an empty store counts
            // as complete.
            bool isComplete = false;   
            List<baseFile> completefile = DataInfoManager.m_TransDownload.GetTransmitFileDone(); 
            // 下载完成：文件全部处于完成状态
            if (DataInfoManager.m_TransDownload.GetTransmitCount() == completefile.Count)
            {
                isComplete = true;
            }

            return isComplete;
        }

        // 复选框状态标志对应的操作

        private void OnAutoCheckedChanged(object sender, System.EventArgs e)
        {
            // While the box is ticked, records which directions are unfinished and whether any
            // are. Unticking clears both direction flags but leaves m_hasTransmittingFile as it
            // was, so no shutdown branch in the timer can match.
            if (checkBoxAutoShutOff.Checked == true)
            {
                // 分开判断
                if (IsUploadComplete() == true)
                {
                    m_bUploading = false;
                }
                else
                {
                    m_bUploading = true;
                }

                if (IsDownloadComplete() == true)
                {
                    m_bDownloading = false;
                }
                else
                {
                    m_bDownloading = true;
                }

                if ((m_bDownloading == false) && (m_bUploading == false))
                {
                    m_hasTransmittingFile = false;
                }
                else
                {
                    m_hasTransmittingFile = true;
                }
            }
            else
            {
                m_bUploading = false;
                m_bDownloading = false;
            }
        }

        private void OnDownloadCompMouseDbClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Left double-click on a finished download, while logged in, starts a process with the
            // downloaded file itself as FileName. Start failures are swallowed silently, unlike
            // the open button, and a missing file shows the warning.
            if (MouseButtons.Left == e.Button && DataInfoManager.GetAccountStatus() == ACCOUNT_STATUS.LOGIN)
            {
                int nItem = dorderixDownloadCompleted.GetSelectFileIndex();
                string strDest = dorderixDownloadCompleted.GetDestPathByIndex(nItem);
                if (File.Exists(strDest))
                {
                    try
                    {
                        Process process1 = new Process();
                        process1.StartInfo.FileName = strDest;
                        process1.StartInfo.CreateNoWindow = true;
                        process1.EnableRaisingEvents = true;
                        process1.Start();
                    }
                    catch
                    { }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("delOrChaTipFtf"),LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns timerUpdate, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout. The timer is created enabled with a 500 ms interval. The four lists'
        /// button events are wired to the handlers above. The small sizes and positions are
        /// replaced once the lists become pages, and AutoScaleMode None leaves DPI scaling to
        /// OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransmitForm));
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.checkBoxAutoShutOff = new System.Windows.Forms.CheckBox();
            this.dorderixDownloadCompleted = new SoldeMex.DorderixTransmitList();
            this.dorderixUploadCompleted = new SoldeMex.DorderixTransmitList();
            this.transmitTabControl = new SoldeMex.DorderixTabControl();
            this.dorderixPageControl1 = new SoldeMex.DorderixPageControl();
            this.dorderixUpLoadList = new SoldeMex.DorderixTransmitList();
            this.dorderixDownLoadList = new SoldeMex.DorderixTransmitList();
            this.SuspendLayout();
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 500;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // checkBoxAutoShutOff
            // 
            this.checkBoxAutoShutOff.AutoSize = true;
            this.checkBoxAutoShutOff.BackColor = System.Drawing.Color.White;
            this.checkBoxAutoShutOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxAutoShutOff.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkBoxAutoShutOff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.checkBoxAutoShutOff.Location = new System.Drawing.Point(230, 21);
            this.checkBoxAutoShutOff.Name = "checkBoxAutoShutOff";
            this.checkBoxAutoShutOff.Size = new System.Drawing.Size(144, 21);
            this.checkBoxAutoShutOff.TabIndex = 10;
            this.checkBoxAutoShutOff.Text = "本次传输完成自动关机";
            this.checkBoxAutoShutOff.UseVisualStyleBackColor = false;
            this.checkBoxAutoShutOff.CheckedChanged += new System.EventHandler(this.OnAutoCheckedChanged);
            // 
            // dorderixDownloadCompleted
            // 
            this.dorderixDownloadCompleted.BHasOpenFileButton = true;
            this.dorderixDownloadCompleted.FileImage = global::SoldeMex.Properties.Resources.d_folder;
            this.dorderixDownloadCompleted.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixDownloadCompleted.LastAtTop = false;
            this.dorderixDownloadCompleted.Location = new System.Drawing.Point(140, 54);
            this.dorderixDownloadCompleted.Name = "dorderixDownloadCompleted";
            this.dorderixDownloadCompleted.PauseImage = null;
            this.dorderixDownloadCompleted.PlayImage = null;
            this.dorderixDownloadCompleted.PriorityImage = null;
            this.dorderixDownloadCompleted.Size = new System.Drawing.Size(48, 47);
            this.dorderixDownloadCompleted.StopImage = global::SoldeMex.Properties.Resources.del1;
            this.dorderixDownloadCompleted.TabIndex = 9;
            this.dorderixDownloadCompleted.WaitImage = null;
            this.dorderixDownloadCompleted.ItemBtnStopClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnDownloadCompleteDelete);
            this.dorderixDownloadCompleted.ItemBtnFileClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnDownloadCompleteOpen);
            this.dorderixDownloadCompleted.HeadBtnDeleteAllCompleteRecordClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnDownloadCompletedBtnDeleteAllClick);
            this.dorderixDownloadCompleted.MouseDoubleClick += OnDownloadCompMouseDbClick;
            // 
            // dorderixUploadCompleted
            // 
            this.dorderixUploadCompleted.BHasOpenFileButton = true;
            this.dorderixUploadCompleted.FileImage = global::SoldeMex.Properties.Resources.d_folder;
            this.dorderixUploadCompleted.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.dorderixUploadCompleted.LastAtTop = false;
            this.dorderixUploadCompleted.Location = new System.Drawing.Point(71, 66);
            this.dorderixUploadCompleted.Name = "dorderixUploadCompleted";
            this.dorderixUploadCompleted.PauseImage = null;
            this.dorderixUploadCompleted.PlayImage = null;
            this.dorderixUploadCompleted.PriorityImage = null;
            this.dorderixUploadCompleted.Size = new System.Drawing.Size(48, 51);
            this.dorderixUploadCompleted.StopImage = global::SoldeMex.Properties.Resources.del1;
            this.dorderixUploadCompleted.TabIndex = 8;
            this.dorderixUploadCompleted.WaitImage = null;
            this.dorderixUploadCompleted.ItemBtnStopClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnUploadCompDeleteRecord);
            this.dorderixUploadCompleted.ItemBtnFileClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnUploadCompBtnFileClick);
            this.dorderixUploadCompleted.HeadBtnDeleteAllCompleteRecordClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnUploadCompletedBtnDeleteAllClick);
            // 
            // transmitTabControl
            // 
            this.transmitTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transmitTabControl.BackColor = System.Drawing.Color.White;
            this.transmitTabControl.Location = new System.Drawing.Point(0, 0);
            this.transmitTabControl.Name = "transmitTabControl";
            this.transmitTabControl.Size = new System.Drawing.Size(803, 500);
            this.transmitTabControl.TabIndex = 7;
            this.transmitTabControl.Load += new System.EventHandler(this.transmitTabControl_Load);
            // 
            // dorderixPageControl1
            // 
            this.dorderixPageControl1.BackColor = System.Drawing.Color.White;
            this.dorderixPageControl1.Location = new System.Drawing.Point(182, 151);
            this.dorderixPageControl1.Name = "dorderixPageControl1";
            this.dorderixPageControl1.Size = new System.Drawing.Size(175, 182);
            this.dorderixPageControl1.TabIndex = 3;
            this.dorderixPageControl1.Load += new System.EventHandler(this.dorderixPageControl1_Load_1);
            // 
            // dorderixUpLoadList
            // 
            this.dorderixUpLoadList.BHasOpenFileButton = false;
            this.dorderixUpLoadList.FileImage = global::SoldeMex.Properties.Resources.d_folder;
            this.dorderixUpLoadList.LastAtTop = false;
            this.dorderixUpLoadList.Location = new System.Drawing.Point(71, 195);
            this.dorderixUpLoadList.Name = "dorderixUpLoadList";
            this.dorderixUpLoadList.PauseImage = global::SoldeMex.Properties.Resources.stop;
            this.dorderixUpLoadList.PlayImage = global::SoldeMex.Properties.Resources.d_drive;
            this.dorderixUpLoadList.PriorityImage = global::SoldeMex.Properties.Resources.up;
            this.dorderixUpLoadList.Size = new System.Drawing.Size(48, 41);
            this.dorderixUpLoadList.StopImage = global::SoldeMex.Properties.Resources.del1;
            this.dorderixUpLoadList.TabIndex = 2;
            this.dorderixUpLoadList.WaitImage = global::SoldeMex.Properties.Resources.trans_wait;
            this.dorderixUpLoadList.ItemBtnPriorityClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnUploadItemToTopClick);
            this.dorderixUpLoadList.ItemBtnPauseClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnUploadItemPauseClick);
            this.dorderixUpLoadList.ItemBtnStopClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnUploadItemStopClick);
            this.dorderixUpLoadList.HeadBtnPauseAllTransmitClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnUploadBtnPauseAllClick);
            this.dorderixUpLoadList.HeadBtnCancelAllTransmitClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnUploadBtnCancelAllClick);
            // 
            // dorderixDownLoadList
            // 
            this.dorderixDownLoadList.BHasOpenFileButton = false;
            this.dorderixDownLoadList.FileImage = global::SoldeMex.Properties.Resources.d_folder;
            this.dorderixDownLoadList.LastAtTop = false;
            this.dorderixDownLoadList.Location = new System.Drawing.Point(71, 123);
            this.dorderixDownLoadList.Name = "dorderixDownLoadList";
            this.dorderixDownLoadList.PauseImage = global::SoldeMex.Properties.Resources.stop;
            this.dorderixDownLoadList.PlayImage = global::SoldeMex.Properties.Resources.d_drive;
            this.dorderixDownLoadList.PriorityImage = global::SoldeMex.Properties.Resources.up;
            this.dorderixDownLoadList.Size = new System.Drawing.Size(37, 66);
            this.dorderixDownLoadList.StopImage = global::SoldeMex.Properties.Resources.del2;
            this.dorderixDownLoadList.TabIndex = 4;
            this.dorderixDownLoadList.WaitImage = global::SoldeMex.Properties.Resources.trans_wait;
            this.dorderixDownLoadList.ItemBtnPriorityClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnDownloadItemToTopClick);
            this.dorderixDownLoadList.ItemBtnPauseClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnDownloadItemPauseClick);
            this.dorderixDownLoadList.ItemBtnStopClick += new SoldeMex.DorderixTransmitList.ItemNameChangeHandle(this.OnDownloadItemStopClick);
            this.dorderixDownLoadList.HeadBtnPauseAllTransmitClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnDownLoadBtnPauseAllClick);
            this.dorderixDownLoadList.HeadBtnCancelAllTransmitClick += new SoldeMex.DorderixTransmitList.ProgressEventHandle(this.OnDownLoadBtnCancelAllClick);
            // 
            // FileTransmitForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(803, 500);
            this.Controls.Add(this.checkBoxAutoShutOff);
            this.Controls.Add(this.dorderixDownloadCompleted);
            this.Controls.Add(this.dorderixUploadCompleted);
            this.Controls.Add(this.transmitTabControl);
            this.Controls.Add(this.dorderixPageControl1);
            this.Controls.Add(this.dorderixUpLoadList);
            this.Controls.Add(this.dorderixDownLoadList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FileTransmitForm";
            this.Load += new System.EventHandler(this.dorderixTransmissionList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
