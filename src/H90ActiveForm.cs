using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Tells that a model the wizard cannot activate (H90, H99, H101, H200, MAGE10, MAGE20)
    /// is activated outside this client. The caller sets the title to the model name.
    /// </summary>
    public class H90ActiveForm : SoldeMex.Forms.DorderixBaseForm
    {
        protected Label labelTip;
        private DorderixButton btnOK;

        public H90ActiveForm()
        {
            InitializeComponent();
            this.Text = "H90";
            this.labelTip.Text = LanguageResx.GetLanResx("activeTipLf");
            this.btnOK.ForText = LanguageResx.GetLanResx("okHmb");
        }

        private void OnBtnOKClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelTip = new Label();
            this.btnOK = new DorderixButton();
            this.SuspendLayout();
            this.labelTip.Location = new Point(30, 60);
            this.labelTip.Size = new Size(340, 60);
            this.labelTip.Font = new Font("Microsoft YaHei", 9F);
            this.btnOK.Location = new Point(275, 140);
            this.btnOK.Size = new Size(90, 30);
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            this.ReSizable = false;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 190);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.btnOK);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "H90ActiveForm";
            this.ResumeLayout(false);
        }
    }
}
