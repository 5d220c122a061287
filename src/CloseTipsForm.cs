using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Asks whether to leave while transfer tasks are still running. OK leaves, Cancel stays.
    /// </summary>
    public class CloseTipsForm : SoldeMex.Forms.DorderixBaseForm
    {
        protected Label labelTip;
        private DorderixButton btnOK;
        private DorderixButton btnCancel;

        public CloseTipsForm()
        {
            InitializeComponent();
            this.Text = LanguageResx.GetLanResx("promptMsf");
            this.btnOK.ForText = LanguageResx.GetLanResx("okHmb");
            this.btnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
        }

        /// <summary>
        /// Shows the tip for the given number of running tasks and returns OK or Cancel.
        /// </summary>
        public static DialogResult ShowWarningMessageBox(int tasknums)
        {
            using (CloseTipsForm form = new CloseTipsForm())
            {
                form.labelTip.Text = tasknums + " transfer task(s) are still running. Leave anyway?";
                return form.ShowDialog();
            }
        }

        protected virtual void OnBtnOKClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.Name = "CloseTipsForm";
            this.ResumeLayout(false);
        }
    }
}
