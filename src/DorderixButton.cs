using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Owner-drawn button: back, border and text colors and an image for each of the normal,
    /// mouse-over, mouse-down and disabled states.
    /// </summary>
    public class DorderixButton : Control
    {
        protected bool m_bMouseOver = false;
        protected bool m_bMouseDown = false;

        private string forText = "";
        [Category("文字")]
        public string ForText
        {
            get { return forText; }
            set { forText = value; this.Invalidate(); }
        }
        public Point ForTextPosition { get; set; }
        /// <summary>
        /// A second text drawn at ForTextEndPosition in the same color as ForText.
        /// </summary>
        public string ForTextend { get; set; }
        public Point ForTextEndPosition { get; set; }

        public Color ButtonBackColor { get; set; } = Color.White;
        public Color ButtonMouseOverBackColor { get; set; } = Color.White;
        public Color ButtonMouseDownBackColor { get; set; } = Color.White;
        public Color BorderBackColor { get; set; } = Color.Gray;
        public Color BorderMouseOverBackColor { get; set; } = Color.Gray;
        public Color BorderMouseDownBackColor { get; set; } = Color.Gray;
        public Color ForBackColor { get; set; } = Color.Black;
        public Color ForMouseOverBackColor { get; set; } = Color.Black;
        public Color ForMouseDownBackColor { get; set; } = Color.Black;
        public Color EnableBackColor { get; set; } = Color.White;
        public Color EnableBorderColor { get; set; } = Color.Gray;
        public Color EnableForColor { get; set; } = Color.Gray;

        /// <summary>
        /// With IsChangingColor the back is a horizontal gradient from these colors (left) to the
        /// plain ones (right).
        /// </summary>
        public bool IsChangingColor { get; set; }
        public Color ButtonBackColorLeft { get; set; } = Color.White;
        public Color ButtonMouseOverBackColorLeft { get; set; } = Color.White;
        public Color ButtonMouseDownBackColorLeft { get; set; } = Color.White;
        public Color EnableBackColorLeft { get; set; } = Color.White;

        /// <summary>
        /// With IsLeft a 3-pixel bar in these colors is drawn along the left edge.
        /// </summary>
        public bool IsLeft { get; set; }
        public Color BorderBackColorLeft { get; set; } = Color.Gray;
        public Color BorderMouseOverBackColorLeft { get; set; } = Color.Gray;
        public Color BorderMouseDownBackColorLeft { get; set; } = Color.Gray;
        public Color EnableBorderColorLeft { get; set; } = Color.Gray;

        public bool HasBorder { get; set; }
        public bool IsRoundRect { get; set; }
        public int Radius { get; set; } = 2;

        private bool highlight = false;
        /// <summary>
        /// Keeps the mouse-over look while the mouse is away.
        /// </summary>
        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; this.Invalidate(); }
        }

        private Image buttonbackImage = null;
        [Category("图片")]
        public Image ButtonbackImage
        {
            get { return buttonbackImage; }
            set { buttonbackImage = value; this.Invalidate(); }
        }
        public Image ButtonMouseOverImage { get; set; }
        public Image ButtonMouseDownImage { get; set; }
        public Image EnableImage { get; set; }
        public Point ButtonImagePosition { get; set; }
        public Size ButtonImageSize { get; set; } = new Size(25, 25);

        public DorderixButton()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Disabled wins over pressed, pressed over hovered (or Highlight), hovered over normal.
        /// </summary>
        protected int GetState()
        {
            if (!this.Enabled)
                return 3;
            if (m_bMouseDown)
                return 2;
            if (m_bMouseOver || highlight)
                return 1;
            return 0;
        }

        protected static GraphicsPath GetRoundPath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int d = Math.Max(1, Math.Min(radius * 2, Math.Min(rect.Width, rect.Height)));
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int state = GetState();
            Color[] backs = { ButtonBackColor, ButtonMouseOverBackColor, ButtonMouseDownBackColor, EnableBackColor };
            Color[] backLefts = { ButtonBackColorLeft, ButtonMouseOverBackColorLeft, ButtonMouseDownBackColorLeft, EnableBackColorLeft };
            Color[] borders = { BorderBackColor, BorderMouseOverBackColor, BorderMouseDownBackColor, EnableBorderColor };
            Color[] borderLefts = { BorderBackColorLeft, BorderMouseOverBackColorLeft, BorderMouseDownBackColorLeft, EnableBorderColorLeft };
            Color[] fors = { ForBackColor, ForMouseOverBackColor, ForMouseDownBackColor, EnableForColor };
            Image[] images = { buttonbackImage, ButtonMouseOverImage, ButtonMouseDownImage, EnableImage };

            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (rect.Width > 0 && rect.Height > 0)
            {
                using (GraphicsPath path = IsRoundRect ? GetRoundPath(rect, Radius) : new GraphicsPath())
                {
                    if (!IsRoundRect)
                        path.AddRectangle(rect);
                    Brush brush = IsChangingColor ? (Brush)new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), backLefts[state], backs[state], LinearGradientMode.Horizontal)
                                                  : new SolidBrush(backs[state]);
                    g.FillPath(brush, path);
                    brush.Dispose();
                    if (HasBorder)
                    {
                        using (Pen pen = new Pen(borders[state]))
                            g.DrawPath(pen, path);
                    }
                }
                if (IsLeft)
                {
                    using (SolidBrush brush = new SolidBrush(borderLefts[state]))
                        g.FillRectangle(brush, 0, 0, 3, this.Height);
                }
            }

            // A state without its own image falls back to ButtonbackImage.
            Image image = images[state] ?? buttonbackImage;
            if (image != null)
                g.DrawImage(image, new Rectangle(ButtonImagePosition, ButtonImageSize));

            if (!string.IsNullOrEmpty(forText))
                TextRenderer.DrawText(g, forText, this.Font, ForTextPosition, fors[state]);
            if (!string.IsNullOrEmpty(ForTextend))
                TextRenderer.DrawText(g, ForTextend, this.Font, ForTextEndPosition, fors[state]);
            DrawExtra(g, fors[state]);
        }

        /// <summary>
        /// Hook for the derived buttons to draw on top with the state's text color.
        /// </summary>
        protected virtual void DrawExtra(Graphics g, Color forColor)
        {
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseOver = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOver = false;
            m_bMouseDown = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMouseDown = true;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            m_bMouseDown = false;
            this.Invalidate();
            base.OnEnabledChanged(e);
        }
    }
}
