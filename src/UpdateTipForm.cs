using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Tells that a newer version exists and asks whether to update. On OK the downloaded
    /// installer is started and Closeevent asks the main window to close; when the installer is
    /// not downloaded yet, the download window takes over.
    /// </summary>
    public class UpdateTipForm : SoldeMex.Forms.DorderixBaseForm
    {
        public delegate void EventDeleteFile(object sender, EventArgs e);

        public event EventDeleteFile Closeevent;

        private Label labelTip;
        private DorderixButton btnOK;
        private DorderixButton btnCancel;

        public UpdateTipForm()
        {
            InitializeComponent();
            this.Text = LanguageResx.GetLanResx("updatetipstitleAf");
            string strVersion = "";
            if (DataInfoManager.m_NewversionInfo != null)
            {
                strVersion = " " + DataInfoManager.m_NewversionInfo.m_Version;
            }
            this.labelTip.Text = LanguageResx.GetLanResx("updatenewversionAf") + strVersion;
            this.btnOK.ForText = LanguageResx.GetLanResx("okHmb");
            this.btnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
        }

        private void OnBtnOKClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
            string strUpdater = Application.StartupPath + "\\hikstorageupdate.exe";
            if (UpdateClass.Isnewproexist() && File.Exists(strUpdater))
            {
                try
                {
                    System.Diagnostics.Process.Start(strUpdater);
                    if (Closeevent != null)
                    {
                        Closeevent(this, e);
                    }
                }
                catch (Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "update start failed " + ex.Message, false, "business");
                }
            }
            else
            {
                UpdateClass.downupdatetask();
                DownloadupdateForm downloadForm = new DownloadupdateForm();
                downloadForm.Closeevent += new DownloadupdateForm.EventDeleteFile(OnDownloadClose);
                downloadForm.ShowDialog();
            }
            this.Close();
        }

        private void OnDownloadClose(object sender, EventArgs e)
        {
            if (Closeevent != null)
            {
                Closeevent(sender, e);
            }
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelTip = new Label();
            this.btnOK = new DorderixButton();
            this.btnCancel = new DorderixButton();
            this.SuspendLayout();
            this.labelTip.Location = new Point(30, 60);
            this.labelTip.Size = new Size(340, 60);
            this.labelTip.Font = new Font("Microsoft YaHei", 9F);
            this.btnOK.Location = new Point(170, 140);
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            this.btnCancel.Location = new Point(275, 140);
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 190);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "UpdateTipForm";
            this.ResumeLayout(false);
        }
    }
}
