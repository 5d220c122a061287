using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Shown while the client is locked. It asks for the account password and raises UnLockForm;
    /// the owner checks the password and answers with setLableString/setLbStatue on failure.
    /// </summary>
    public class LockTipForm : SoldeMex.Forms.DorderixBaseForm
    {
        public delegate void EventUnLock(object sender, EventArgs e);

        public event EventUnLock UnLockForm;

        private Label labelUser;
        private Label labelStatus;
        private DorderixPassWord textPassword;
        private DorderixButton btnUnLock;

        public LockTipForm()
        {
            InitializeComponent();
            this.Text = LanguageResx.GetLanResx("Locked");
            this.labelUser.Text = DataInfoManager.GetCurrentUserName();
            this.textPassword.EmptyTextTip = LanguageResx.GetLanResx("dorderixPassWordLf");
            this.btnUnLock.ForText = LanguageResx.GetLanResx("unLockTip1");
        }

        public string getPassword()
        {
            return this.textPassword.GetText();
        }

        public void setLableString(string str)
        {
            this.labelStatus.Text = str;
        }

        public void setLbStatue(bool bVisible)
        {
            this.labelStatus.Visible = bVisible;
        }

        /// <summary>
        /// The owner disposes this dialog from its UnLockForm handler once the password is
        /// accepted; the dialog result ends the modal loop, which Mono does not end on Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Modal)
            {
                this.DialogResult = DialogResult.OK;
            }
            base.Dispose(disposing);
        }

        private void OnBtnUnLockClick(object sender, EventArgs e)
        {
            setLbStatue(false);
            if (string.IsNullOrEmpty(getPassword()))
            {
                return;
            }
            if (UnLockForm != null)
            {
                UnLockForm(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.labelUser = new Label();
            this.labelStatus = new Label();
            this.textPassword = new DorderixPassWord();
            this.btnUnLock = new DorderixButton();
            this.SuspendLayout();
            this.labelUser.Location = new Point(60, 55);
            this.labelUser.Size = new Size(280, 20);
            this.labelUser.Font = new Font("Microsoft YaHei", 9F);
            this.textPassword.Location = new Point(60, 85);
            this.textPassword.Size = new Size(280, 30);
            this.labelStatus.Location = new Point(60, 120);
            this.labelStatus.Size = new Size(280, 36);
            this.labelStatus.ForeColor = Color.Red;
            this.labelStatus.Font = new Font("Microsoft YaHei", 9F);
            this.labelStatus.Visible = false;
            this.btnUnLock.Location = new Point(60, 165);
            this.btnUnLock.Size = new Size(280, 32);
            this.btnUnLock.Click += new EventHandler(this.OnBtnUnLockClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 225);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnUnLock);
            this.Name = "LockTipForm";
            this.ResumeLayout(false);
        }
    }
}
