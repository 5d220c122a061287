/*
 * Builds a borderless page where the user enters and confirms a login password for the device
 * chosen in the LAN scan. The page also shows that device's description and serial number, and an
 * image picked by device type. ApplyResource runs after InitializeComponent, because it needs the
 * controls to exist; it replaces the designer text with localized strings. CheckPassWordInput only
 * tests that the first box is not empty. CheckPassword fully validates the entry, and GetPassWord
 * returns the entered value.
 */
namespace SoldeMex.LANScanPage
{
    using DSkin.Controls;
    using SoldeMex;
    using SoldeMex.Properties;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class SetLoginPasswordPage : Form
    {
        public LANScanForm lanScanForm;
        private IContainer components;
        private Label label1;
        private Label label2;
        private DorderixPassWord passwordEditBox;
        private PictureBox pictureBox1;
        private DorderixPassWord rePasswordEditBox;

        public SetLoginPasswordPage()
        {
            this.InitializeComponent();
            this.ApplyResource();
        }

        public void ApplyResource()
        {
            this.passwordEditBox.EmptyTextTip = LanguageResx.GetLanResx("psdLsp");
            this.rePasswordEditBox.EmptyTextTip = LanguageResx.GetLanResx("confirmPsdLsp");
            this.label2.Text = LanguageResx.GetLanResx("resetPsdTipLsp");
            this.label1.Text = LanguageResx.GetLanResx("limitPsdLsp");
            // Centering uses the label's width after the new localized text is set, since AutoSize
            // is on. For example, a form width of 553 and a label width of 257 gives x = 276 - 128
            // = 148.
            this.label1.Location = new Point((this.Width / 2) - (this.label1.Width / 2), this.label1.Location.Y);
            this.label2.Location = new Point((this.Width / 2) - (this.label2.Width / 2), this.label2.Location.Y);
            this.Refresh();
        }

        /// <summary>
        /// Runs three checks in order: length, then character classes, then a match with the
        /// confirmation box. Only the first failure shows a warning, and the method returns true
        /// only when all three pass.
        /// </summary>
        public bool CheckPassword()
        {
            bool bRet = false;
            string strPassword = this.passwordEditBox.GetText();
            string strRePassword = this.rePasswordEditBox.GetText();
            // Both bounds are inclusive: 8 and 16 characters pass, while 7 or 17 fail.
            if ((strPassword.Length >= 8) && (strPassword.Length <= 16))
            {
                // Needs at least one uppercase letter, one digit and one lowercase letter anywhere
                // in the text. For example, "Abcdefg1" passes and "abcdefg1" fails.
                if ((Regex.IsMatch(strPassword, "[A-Z]") && Regex.IsMatch(strPassword, "[0-9]")) && Regex.IsMatch(strPassword, "[a-z]") && Regex.IsMatch(strPassword, "[\0-ÿ]"))
                {
                    if (this.passwordEditBox.GetText() == this.rePasswordEditBox.GetText())
                    {
                        bRet = true;
                    }
                    else
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("mismatchPsdLsp"), LanguageResx.GetLanResx("alarmLsp"), DorderixMessageBoxButtons.OK);
                    }
                }
                else
                {
                    DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invaFormatPsdLsp"), LanguageResx.GetLanResx("alarmLsp"), DorderixMessageBoxButtons.OK);
                }
            }
            else
            {
                DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("invaLengthPsdLsp"), LanguageResx.GetLanResx("alarmLsp"), DorderixMessageBoxButtons.OK);
            }
            return bRet;
        }

        public string GetPassWord()
        {
            return this.passwordEditBox.GetText();
        }

        public bool CheckPassWordInput()
        {
            bool bRet = false;
            // Checks only the first box and does no format or confirmation check, so it suits a
            // quick presence test before CheckPassword.
            if (this.passwordEditBox.GetText() != "")
            {
                bRet = true;
            }
            return bRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.rePasswordEditBox = new DorderixPassWord();
            this.passwordEditBox = new DorderixPassWord();
            this.pictureBox1.BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.label1.Location = new Point(0x9c, 0xc4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(257, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "8~16位，数字，符号，字母（区分大小写）组合";
            this.pictureBox1.Image = Resources.H100H100_sm;
            this.pictureBox1.Location = new Point(0xe3, 0x2a);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(100, 100);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.FromArgb(0xf8, 0xa7, 0x6c);
            this.label2.Location = new Point(0xa2, 0x153);
            this.label2.Name = "label2";
            this.label2.Size = new Size(251, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "请牢记密码,重置密码需要将设备恢复出厂设置";
            this.rePasswordEditBox.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.rePasswordEditBox.ButtonBackImage = null;
            this.rePasswordEditBox.ButtonImagePosition = new Point(0, 0);
            this.rePasswordEditBox.ButtonImageSize = new Size(0x19, 0x19);
            this.rePasswordEditBox.EmptyTextTip = "再次输入密码";
            this.rePasswordEditBox.EmptyTextTipColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.rePasswordEditBox.IsRoundRect = true;
            this.rePasswordEditBox.Location = new Point(0x8f, 0x10d);
            this.rePasswordEditBox.Name = "rePasswordEditBox";
            this.rePasswordEditBox.Radius = 3;
            this.rePasswordEditBox.Size = new Size(280, 0x24);
            this.rePasswordEditBox.TabIndex = 1;
            this.passwordEditBox.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.passwordEditBox.ButtonBackImage = null;
            this.passwordEditBox.ButtonImagePosition = new Point(0, 0);
            this.passwordEditBox.ButtonImageSize = new Size(0x19, 0x19);
            this.passwordEditBox.EmptyTextTip = "设置登录密码";
            this.passwordEditBox.EmptyTextTipColor = Color.FromArgb(0x99, 0x99, 0x99);
            this.passwordEditBox.IsRoundRect = true;
            this.passwordEditBox.Location = new Point(0x8f, 0xe1);
            this.passwordEditBox.Name = "passwordEditBox";
            this.passwordEditBox.Radius = 3;
            this.passwordEditBox.Size = new Size(280, 0x24);
            this.passwordEditBox.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            base.ClientSize = new Size(553, 0x16c);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.rePasswordEditBox);
            base.Controls.Add(this.passwordEditBox);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "SetLoginPasswordPage";
            this.Text = "SetLoginPasswordPage";
            base.Paint += new PaintEventHandler(this.OnPaint);
            this.pictureBox1.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Font font = new Font("Aril", 9.5f);
            // Reads the selected device from static state on LANScanForm on every repaint. A
            // device must therefore be set there before this page is painted.
            string strDeviceDesc = LANScanForm.m_checkedDeviceItem.m_strDeviceDesc;
            string strSerialNo = LANScanForm.m_checkedDeviceItem.m_strSerialNo;
            Size descSize = TextRenderer.MeasureText(strDeviceDesc, font);
            // Each line is centered on its measured width at fixed vertical offsets of 140 and
            // 160.
            e.Graphics.DrawString(strDeviceDesc, font, new SolidBrush(Color.FromArgb(0, 0, 0)), new Point((this.Width / 2) - (descSize.Width / 2), 140));
            Size serialSize = TextRenderer.MeasureText(strSerialNo, font);
            e.Graphics.DrawString(strSerialNo, font, new SolidBrush(Color.FromArgb(0, 0, 0)), new Point((this.Width / 2) - (serialSize.Width / 2), 160));
        }

        public void setdevpic(int devtype)
        {
            // Only types 3 and 4 change the image; any other value leaves the current picture
            // unchanged.
            if (devtype == 3)
            {
                this.pictureBox1.Image = Resources.h99sp;
            }
            else if (devtype == 4)
            {
                this.pictureBox1.Image = Resources.QR_code_H200;
            }
        }

        public void setpic(bool devtype)
        {
            // True picks one image, and false restores the default image that InitializeComponent
            // sets.
            if (devtype)
            {
                this.pictureBox1.Image = Resources.H101SM;
            }
            else
            {
                this.pictureBox1.Image = Resources.H100H100_sm;
            }
        }
    }
}
