using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// A DorderixButton that opens a menu: with HasDorpTranigle a small triangle is drawn right
    /// of the text; with IsDorp it points up while the button is pressed.
    /// </summary>
    public class DorderixMenuButton : DorderixButton
    {
        public bool HasDorpTranigle { get; set; }
        public bool IsDorp { get; set; }

        protected override void DrawExtra(Graphics g, Color forColor)
        {
            if (!HasDorpTranigle)
                return;
            Size textSize = TextRenderer.MeasureText(ForText ?? "", this.Font);
            int x = ForTextPosition.X + textSize.Width + 4;
            int y = ForTextPosition.Y + textSize.Height / 2;
            Point[] points = (IsDorp && m_bMouseDown)
                ? new Point[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 2) }
                : new Point[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 2) };
            using (SolidBrush brush = new SolidBrush(forColor))
                g.FillPolygon(brush, points);
        }
    }
}
