/*
 * A dialog that draws a QR code for text given through SetQRCodeContent. Its button saves the
 * image into a folder the user picks. The button and title are set to the current language when
 * the form loads.
 */
using DSkin.Forms;
using SoldeMex.Forms;
using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class ShowQrCodeForm : DorderixBaseForm
    {
        public ShowQrCodeForm()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.ApplyResource();
        }


        public void ApplyResource()
        {
            this.btnSaveQRCode.ForText = LanguageResx.GetLanResx("saveQRDif");
            this.Text = LanguageResx.GetLanResx("viewQRDif");
            // The button draws its own ForText, so a repaint is needed for the new caption to
            // appear.
            this.Refresh();
        }

        public void SetQRCodeContent(string context)
        {
            this.qRcodeControl.SetQRcodeContent(context);
        }

        //保存二维码控件中的图像
        private void OnBtnSaveQRCode(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // If the folder dialog is cancelled, nothing is saved.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.qRcodeControl.SaveQRcodeImage(folderBrowserDialog.SelectedPath);
            }

        }
    }
}
