using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// TextBox with a grey tip while empty and unfocused, an optional digits-only mode and a hot
    /// text color while the mouse is over it.
    /// </summary>
    public class DorderixTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private string emptyTextTip = null;
        private Color m_normalForeColor;

        public string EmptyTextTip
        {
            get { return emptyTextTip; }
            set { emptyTextTip = value; this.Invalidate(); }
        }
        public Color EmptyTextTipColor { get; set; } = Color.DarkGray;
        public Color HotColor { get; set; } = Color.Black;
        public bool IsOnlyNumber { get; set; }
        /// <summary>
        /// Settings for an on-screen keyboard; they are kept with the box.
        /// </summary>
        public bool EnableKeyboard { get; set; }
        public Point KeyboardLocation { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Digits-only boxes still accept control keys such as backspace.
            if (IsOnlyNumber && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_normalForeColor = this.ForeColor;
            this.ForeColor = HotColor;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.ForeColor = m_normalForeColor;
            base.OnMouseLeave(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && this.Text.Length == 0 && !this.Focused && !string.IsNullOrEmpty(emptyTextTip))
            {
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                    TextRenderer.DrawText(g, emptyTextTip, this.Font, new Point(1, 1), EmptyTextTipColor);
            }
        }
    }
}
