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
    public class UpdateTipForm : CloseTipsForm
    {
        public delegate void EventDeleteFile(object sender, EventArgs e);

        public event EventDeleteFile Closeevent;

        public UpdateTipForm()
        {
            this.Name = "UpdateTipForm";
            this.Text = LanguageResx.GetLanResx("updatetipstitleAf");
            string strVersion = "";
            if (DataInfoManager.m_NewversionInfo != null)
            {
                strVersion = " " + DataInfoManager.m_NewversionInfo.m_Version;
            }
            this.labelTip.Text = LanguageResx.GetLanResx("updatenewversionAf") + strVersion;
        }

        protected override void OnBtnOKClick(object sender, EventArgs e)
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
    }
}
