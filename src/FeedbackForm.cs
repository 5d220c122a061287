using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Feedback window: a description, a contact and up to three pictures are sent to the server
    /// log upload as a "feedback" log (the device is asked for its log under the same id). The
    /// server thread writes the reply code to errorcode and sets autoEvent.
    /// </summary>
    public class FeedbackForm : SoldeMex.Forms.DorderixBaseForm
    {
        public static int errorcode = -1;
        public static AutoResetEvent autoEvent = new AutoResetEvent(false);

        private delegate void ResultUI(int code);

        private Label labelContent;
        private TextBox textContent;
        private Label labelContact;
        private TextBox textContact;
        private DorderixPictureBox[] pictureBoxes = new DorderixPictureBox[3];
        private Label labelStatus;
        private DorderixButton btnSend;
        private DorderixButton btnCancel;

        public FeedbackForm()
        {
            InitializeComponent();
            DataInfoManager.picturepathlist.Clear();
            this.Text = LanguageResx.GetLanResx("feedback");
            this.btnSend.ForText = LanguageResx.GetLanResx("okHmb");
            this.btnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
        }

        private void OnBtnSendClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textContent.Text.Trim()))
            {
                return;
            }
            btnSend.Enabled = false;
            labelStatus.Text = "...";
            string[] param = { textContact.Text, textContent.Text };
            Thread thread = new Thread(new ParameterizedThreadStart(SendFeedback));
            thread.IsBackground = true;
            thread.Start(param);
        }

        private void SendFeedback(object obj)
        {
            string[] param = (string[])obj;
            int code = -1;
            try
            {
                Dictionary<string, Stream> dicStream = new Dictionary<string, Stream>();
                foreach (string path in DataInfoManager.picturepathlist)
                {
                    if (File.Exists(path) && !dicStream.ContainsKey(path))
                    {
                        dicStream.Add(path, new MemoryStream(File.ReadAllBytes(path)));
                    }
                }
                Stream packageZipStream = null;
                string jStruct = null;
                if (dicStream.Count > 0)
                {
                    jStruct = ServerMsg.PackageManyZip(dicStream, ref packageZipStream, true);
                }
                autoEvent.Reset();
                errorcode = -1;
                RequestManager.SendMSGTOServer(param[0], "feedback", "business", 0, param[1], true, jStruct, packageZipStream);
                if (autoEvent.WaitOne(30000))
                {
                    code = errorcode;
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "feedback " + ex.Message, false, "business");
            }
            try
            {
                this.Invoke(new ResultUI(ShowResult), code);
            }
            catch
            {
            }
        }

        private void ShowResult(int code)
        {
            btnSend.Enabled = true;
            if (code == (int)SERVER_ERR_CODE.OPERATION_SUCCESS)
            {
                labelStatus.Text = "";
                DataInfoManager.picturepathlist.Clear();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                labelStatus.Text = LanguageResx.GetLanResx("submit_tips3");
            }
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            DataInfoManager.picturepathlist.Clear();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelContent = new Label();
            this.textContent = new TextBox();
            this.labelContact = new Label();
            this.textContact = new TextBox();
            this.labelStatus = new Label();
            this.btnSend = new DorderixButton();
            this.btnCancel = new DorderixButton();
            this.SuspendLayout();
            this.labelContent.Location = new Point(30, 50);
            this.labelContent.Size = new Size(440, 20);
            this.labelContent.Text = "Description";
            this.textContent.Location = new Point(30, 72);
            this.textContent.Size = new Size(440, 100);
            this.textContent.Multiline = true;
            this.textContent.MaxLength = 500;
            this.labelContact.Location = new Point(30, 180);
            this.labelContact.Size = new Size(440, 20);
            this.labelContact.Text = "Contact";
            this.textContact.Location = new Point(30, 202);
            this.textContact.Size = new Size(440, 24);
            this.textContact.MaxLength = 100;
            for (int i = 0; i < pictureBoxes.Length; i++)
            {
                pictureBoxes[i] = new DorderixPictureBox();
                pictureBoxes[i].Location = new Point(30 + i * 130, 236);
                pictureBoxes[i].Size = new Size(120, 112);
                this.Controls.Add(pictureBoxes[i]);
            }
            this.labelStatus.Location = new Point(30, 360);
            this.labelStatus.Size = new Size(230, 30);
            this.labelStatus.ForeColor = Color.Red;
            this.btnSend.Location = new Point(275, 358);
            this.btnSend.Size = new Size(90, 30);
            this.btnSend.Click += new EventHandler(this.OnBtnSendClick);
            this.btnCancel.Location = new Point(380, 358);
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(500, 405);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.textContent);
            this.Controls.Add(this.labelContact);
            this.Controls.Add(this.textContact);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FeedbackForm";
            this.ResumeLayout(false);
        }
    }
}
