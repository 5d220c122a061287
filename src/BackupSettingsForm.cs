using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Asks for the daily auto-backup window as whole hours, start 0-23 and end 1-24, with the
    /// start before the end. GetExitResault tells whether it was confirmed with OK.
    /// </summary>
    public class BackupSettingsForm : SoldeMex.Forms.DorderixBaseForm
    {
        private DialogResult m_exitResault = DialogResult.Cancel;
        private Label labelStart;
        private Label labelEnd;
        private Label labelError;
        private ComboBox comboStart;
        private ComboBox comboEnd;
        private DorderixButton btnOK;
        private DorderixButton btnCancel;

        public BackupSettingsForm()
        {
            InitializeComponent();
            for (int i = 0; i < 24; i++)
            {
                comboStart.Items.Add(i + ":00");
                comboEnd.Items.Add((i + 1) + ":00");
            }
            comboStart.SelectedIndex = 0;
            comboEnd.SelectedIndex = 23;
            this.Text = LanguageResx.GetLanResx("dorderixBtnSetBackTimeAbuf");
            this.labelStart.Text = LanguageResx.GetLanResx("startAbf");
            this.btnOK.ForText = LanguageResx.GetLanResx("okHmb");
            this.btnCancel.ForText = LanguageResx.GetLanResx("cancelHmb");
        }

        public void SetStartTime(int nStart)
        {
            if (nStart >= 0 && nStart < 24)
            {
                comboStart.SelectedIndex = nStart;
            }
        }

        public void SetEndTime(int nEnd)
        {
            if (nEnd >= 1 && nEnd <= 24)
            {
                comboEnd.SelectedIndex = nEnd - 1;
            }
        }

        public int GetStartTime()
        {
            return comboStart.SelectedIndex;
        }

        public int GetEndTime()
        {
            return comboEnd.SelectedIndex + 1;
        }

        public DialogResult GetExitResault()
        {
            return m_exitResault;
        }

        private void OnBtnOKClick(object sender, EventArgs e)
        {
            if (GetStartTime() >= GetEndTime())
            {
                labelError.Visible = true;
                return;
            }
            m_exitResault = DialogResult.OK;
            this.Close();
        }

        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            m_exitResault = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelStart = new Label();
            this.labelEnd = new Label();
            this.labelError = new Label();
            this.comboStart = new ComboBox();
            this.comboEnd = new ComboBox();
            this.btnOK = new DorderixButton();
            this.btnCancel = new DorderixButton();
            this.SuspendLayout();
            this.labelStart.Location = new Point(30, 65);
            this.labelStart.Size = new Size(120, 20);
            this.comboStart.Location = new Point(150, 62);
            this.comboStart.Size = new Size(90, 24);
            this.comboStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelEnd.Location = new Point(250, 65);
            this.labelEnd.Size = new Size(20, 20);
            this.labelEnd.Text = "-";
            this.comboEnd.Location = new Point(275, 62);
            this.comboEnd.Size = new Size(90, 24);
            this.comboEnd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelError.Location = new Point(30, 100);
            this.labelError.Size = new Size(340, 20);
            this.labelError.ForeColor = Color.Red;
            this.labelError.Text = "The start must be before the end.";
            this.labelError.Visible = false;
            this.btnOK.Location = new Point(170, 140);
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            this.btnCancel.Location = new Point(275, 140);
            this.btnCancel.Size = new Size(90, 30);
            this.btnCancel.Click += new EventHandler(this.OnBtnCancelClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 190);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.comboStart);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.comboEnd);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "BackupSettingsForm";
            this.ResumeLayout(false);
        }
    }
}
