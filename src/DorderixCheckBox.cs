using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Owner-drawn check box: a small square with a tick while m_bSelected, and ForText (plus the
    /// optional lines m_textNo and m_textAct) laid out as TextRectRelation says. A click toggles
    /// m_bSelected before MouseClick is raised.
    /// </summary>
    public class DorderixCheckBox : Control
    {
        public enum TextAndRectRelation
        {
            RectAboveText,
        }

        private const int RectSize = 14;
        private bool m_bMouseOver = false;
        private bool m_bMouseDown = false;
        private bool selected = false;

        public bool m_bSelected
        {
            get { return selected; }
            set { selected = value; this.Invalidate(); }
        }
        public string ForText { get; set; } = "";
        public string m_textNo { get; set; }
        public string m_textAct { get; set; }
        public TextAndRectRelation TextRectRelation { get; set; }

        public Color RectBackColor { get; set; } = Color.White;
        public Color RectMouseOverBackColor { get; set; } = Color.White;
        public Color RectMouseDownBackColor { get; set; } = Color.White;
        public Color RectBorderBackColor { get; set; } = Color.Gray;
        public Color RectBorderMouseOverBackColor { get; set; } = Color.Gray;
        public Color RectBorderMouseDownBackColor { get; set; } = Color.Gray;
        public Color TextBackColor { get; set; } = Color.Black;
        public Color TextMouseOverColor { get; set; } = Color.Black;
        public Color TextMouseDownColor { get; set; } = Color.Black;

        public DorderixCheckBox()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color back = m_bMouseDown ? RectMouseDownBackColor : m_bMouseOver ? RectMouseOverBackColor : RectBackColor;
            Color border = m_bMouseDown ? RectBorderMouseDownBackColor : m_bMouseOver ? RectBorderMouseOverBackColor : RectBorderBackColor;
            Color text = m_bMouseDown ? TextMouseDownColor : m_bMouseOver ? TextMouseOverColor : TextBackColor;

            // RectAboveText: the square is centred at the top and the text lines are centred below.
            Rectangle rect = new Rectangle(this.Width / 2 - RectSize / 2, 2, RectSize, RectSize);
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, rect);
            using (Pen pen = new Pen(border))
            {
                g.DrawRectangle(pen, rect);
                if (selected)
                {
                    pen.Width = 2;
                    g.DrawLines(pen, new Point[] { new Point(rect.X + 3, rect.Y + 7), new Point(rect.X + 6, rect.Y + 10), new Point(rect.X + 11, rect.Y + 4) });
                }
            }
            int y = rect.Bottom + 4;
            foreach (string line in new string[] { ForText, m_textNo, m_textAct })
            {
                if (string.IsNullOrEmpty(line))
                    continue;
                Size size = TextRenderer.MeasureText(line, this.Font);
                TextRenderer.DrawText(g, line, this.Font, new Rectangle(0, y, this.Width, size.Height), text, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                y += size.Height;
            }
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
            m_bMouseDown = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            m_bSelected = !selected;
            base.OnMouseClick(e);
        }
    }
}
