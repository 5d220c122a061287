using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Combo box face: the chosen text (forText) in a frame and a drop button (m_btn) at the right
    /// end. The caller opens its own list from m_btn.MouseClick or Click and sets m_btn.isimage1
    /// while the list is open, which turns the button image upside down.
    /// </summary>
    public class DorderixCombox : Control
    {
        public class ComboxButton : Control
        {
            private bool m_bMouseOver = false;
            private bool m_bMouseDown = false;
            private bool m_isimage1 = false;
            public DorderixCombox m_owner;

            public bool isimage1
            {
                get { return m_isimage1; }
                set { m_isimage1 = value; this.Invalidate(); }
            }

            public ComboxButton()
            {
                base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                Color back = m_bMouseDown ? m_owner.ButtonMouseDownbackColor : m_bMouseOver ? m_owner.ButtonMouseOverbackColor : m_owner.ButtonbackColor;
                g.Clear(back);
                Image image = m_owner.ButtonbackImage;
                if (image == null)
                    return;
                Rectangle rect = new Rectangle(this.Width / 2 - image.Width / 2, this.Height / 2 - image.Height / 2, image.Width, image.Height);
                if (m_isimage1)
                {
                    g.TranslateTransform(0, this.Height);
                    g.ScaleTransform(1, -1);
                }
                g.DrawImage(image, rect);
                g.ResetTransform();
            }

            protected override void OnMouseEnter(EventArgs e) { m_bMouseOver = true; Invalidate(); base.OnMouseEnter(e); }
            protected override void OnMouseLeave(EventArgs e) { m_bMouseOver = false; m_bMouseDown = false; Invalidate(); base.OnMouseLeave(e); }
            protected override void OnMouseDown(MouseEventArgs e) { m_bMouseDown = true; Invalidate(); base.OnMouseDown(e); }
            protected override void OnMouseUp(MouseEventArgs e) { m_bMouseDown = false; Invalidate(); base.OnMouseUp(e); }
        }

        public ComboxButton m_btn = new ComboxButton();

        private string m_forText = "";
        public string forText
        {
            get { return m_forText; }
            set { m_forText = value; this.Invalidate(); }
        }
        public Font forFont { get; set; }
        public Color TextBackColor { get; set; } = Color.Black;
        public Color ForeBackColor { get; set; } = Color.White;
        public Color BorderBackColor { get; set; } = Color.Gray;
        public Color ButtonbackColor { get; set; } = Color.White;
        public Color ButtonMouseOverbackColor { get; set; } = Color.White;
        public Color ButtonMouseDownbackColor { get; set; } = Color.White;
        public Image ButtonbackImage { get; set; }
        public bool IsHasBorder { get; set; }
        /// <summary>
        /// Text at the left end when set, centred otherwise.
        /// </summary>
        public bool IsLeft { get; set; }
        public bool IsTextRoundRect { get; set; }
        public int Radius { get; set; } = 4;
        public int TextHeitht { get; set; } = 20;

        public DorderixCombox()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            m_btn.m_owner = this;
            this.Controls.Add(m_btn);
        }

        public void SetText(string text)
        {
            forText = text;
        }

        public string GetText()
        {
            return m_forText;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int size = Math.Max(1, this.Height - 2);
            m_btn.Bounds = new Rectangle(this.Width - size - 1, 1, size, size);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (GraphicsPath path = new GraphicsPath())
            {
                int d = Math.Max(1, Math.Min(Radius * 2, rect.Height));
                if (IsTextRoundRect)
                {
                    path.AddArc(rect.X, rect.Y, d, d, 180, 90);
                    path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
                    path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
                    path.CloseFigure();
                }
                else
                {
                    path.AddRectangle(rect);
                }
                using (SolidBrush brush = new SolidBrush(ForeBackColor))
                    g.FillPath(brush, path);
                if (IsHasBorder)
                {
                    using (Pen pen = new Pen(BorderBackColor))
                        g.DrawPath(pen, path);
                }
            }
            Rectangle textRect = new Rectangle(4, this.Height / 2 - TextHeitht / 2, m_btn.Left - 4, TextHeitht);
            TextRenderer.DrawText(g, m_forText, forFont ?? this.Font, textRect, TextBackColor,
                (IsLeft ? TextFormatFlags.Left : TextFormatFlags.HorizontalCenter) | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
