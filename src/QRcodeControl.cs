using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode;

namespace SoldeMex
{
    /// <summary>
    /// Shows the QR code of the content last given to SetQRcodeContent, as large as the control
    /// allows, and saves it as a PNG.
    /// </summary>
    public class QRcodeControl : Control
    {
        private Bitmap m_qrImage = null;

        public QRcodeControl()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void SetQRcodeContent(string strContent)
        {
            if (m_qrImage != null)
            {
                m_qrImage.Dispose();
                m_qrImage = null;
            }
            if (!string.IsNullOrEmpty(strContent))
            {
                int nSize = Math.Max(50, Math.Min(this.Width, this.Height));
                BarcodeWriter writer = new BarcodeWriter();
                writer.Format = BarcodeFormat.QR_CODE;
                writer.Options = new QrCodeEncodingOptions { CharacterSet = "UTF-8", Width = nSize, Height = nSize, Margin = 1 };
                m_qrImage = writer.Write(strContent);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Writes QRcode.png into the folder strPath; nothing is written before a content is set.
        /// </summary>
        public void SaveQRcodeImage(string strPath)
        {
            if (m_qrImage == null)
                return;
            m_qrImage.Save(Path.Combine(strPath, "QRcode.png"), ImageFormat.Png);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_qrImage == null)
                return;
            e.Graphics.DrawImage(m_qrImage, this.Width / 2 - m_qrImage.Width / 2, this.Height / 2 - m_qrImage.Height / 2, m_qrImage.Width, m_qrImage.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_qrImage != null)
                m_qrImage.Dispose();
            base.Dispose(disposing);
        }
    }
}
