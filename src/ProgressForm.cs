using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Progress window of a delete, copy, move, restore or permanent-delete task. It polls the task
    /// in FileTransmit by its thread id; when the task is done it raises finishClick and closes,
    /// and the close button raises closeClick. Both pass the task id as sender.
    /// </summary>
    public class ProgressForm : SoldeMex.Forms.DorderixBaseForm
    {
        public delegate void BtnEventHandle(object sender, EventArgs e);

        public event BtnEventHandle finishClick;
        public event BtnEventHandle closeClick;

        /// <summary>
        /// Count of delete replies MainForm has seen.
        /// </summary>
        private static int m_nDeleteFileNum = 0;

        private MessageBoxType m_type = MessageBoxType.Delete;
        private int m_nTaskThreadID = -1;
        private bool m_bFinished = false;

        private Label labelTip;
        private Label labelProgress;
        private DorderixProgressBar progressBar;
        private DorderixButton btnClose;
        private Timer timerProgress;
        private System.ComponentModel.IContainer components;

        public ProgressForm()
        {
            InitializeComponent();
            this.btnClose.ForText = LanguageResx.GetLanResx("cancelHmb");
        }

        public static int GetDeleteFileNum()
        {
            return m_nDeleteFileNum;
        }

        public static void SetDeleteFileNum(int num)
        {
            m_nDeleteFileNum = num;
        }

        public void SetDeleteFile(MessageBoxType type)
        {
            m_type = type;
            string key;
            switch (type)
            {
                case MessageBoxType.Copy: key = "cpMsf"; break;
                case MessageBoxType.Cut: key = "cutMsf"; break;
                case MessageBoxType.Recover: key = "recoveryMsf"; break;
                case MessageBoxType.DeleteComplete: key = "DeleteForeverMsf"; break;
                default: key = "delMsf"; break;
            }
            this.Text = LanguageResx.GetLanResx(key);
            this.labelTip.Text = this.Text;
        }

        public void SetTaskThreadID(int nThreadID)
        {
            m_nTaskThreadID = nThreadID;
            this.timerProgress.Enabled = true;
        }

        private int GetProgress()
        {
            switch (m_type)
            {
                case MessageBoxType.Copy:
                case MessageBoxType.Cut:
                    // Finished move/copy tasks are removed from FileTransmit, which leaves no file.
                    if (FileTransmit.GetCopytaskFileCount(m_nTaskThreadID) == 0)
                    {
                        return 100;
                    }
                    return FileTransmit.GetMoveCopyProgress(m_nTaskThreadID);
                case MessageBoxType.Recover:
                    return FileTransmit.GetRecoveryProgress(m_nTaskThreadID);
                case MessageBoxType.DeleteComplete:
                    return FileTransmit.GetRecoveryDelProgress(m_nTaskThreadID);
                default:
                    return FileTransmit.GetMyspaceDelProgress(m_nTaskThreadID);
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            int nProgress = GetProgress();
            if (nProgress > 100)
            {
                nProgress = 100;
            }
            this.progressBar.SetProgressStep(nProgress);
            this.labelProgress.Text = nProgress + "%";
            if (nProgress >= 100 && !m_bFinished)
            {
                m_bFinished = true;
                this.timerProgress.Enabled = false;
                if (finishClick != null)
                {
                    finishClick(m_nTaskThreadID, new EventArgs());
                }
                this.Close();
            }
        }

        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            this.timerProgress.Enabled = false;
            if (!m_bFinished && closeClick != null)
            {
                closeClick(m_nTaskThreadID, new EventArgs());
            }
            m_bFinished = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelTip = new Label();
            this.labelProgress = new Label();
            this.progressBar = new DorderixProgressBar();
            this.btnClose = new DorderixButton();
            this.timerProgress = new Timer(this.components);
            this.SuspendLayout();
            this.labelTip.Location = new Point(30, 50);
            this.labelTip.Size = new Size(280, 20);
            this.labelTip.Font = new Font("Microsoft YaHei", 9F);
            this.labelProgress.Location = new Point(320, 50);
            this.labelProgress.Size = new Size(50, 20);
            this.labelProgress.Font = new Font("Microsoft YaHei", 9F);
            this.progressBar.Location = new Point(30, 80);
            this.progressBar.Size = new Size(340, 16);
            this.btnClose.Location = new Point(280, 115);
            this.btnClose.Size = new Size(90, 30);
            this.btnClose.Click += new EventHandler(this.OnBtnCloseClick);
            this.timerProgress.Interval = 200;
            this.timerProgress.Tick += new EventHandler(this.OnTimerTick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 165);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnClose);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.Name = "ProgressForm";
            this.ResumeLayout(false);
        }
    }
}
