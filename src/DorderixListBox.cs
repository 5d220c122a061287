using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Owner-drawn list: one ItemSize row per item, coloured per hover and press. A click on a row
    /// makes its text the Text of the list and raises textchange.
    /// </summary>
    public class DorderixListBox : Control
    {
        public delegate void ChangeEventHandle(object sender, EventArgs e);
        public event ChangeEventHandle textchange;

        private List<string> m_listItems = new List<string>();
        private int m_nHoverIndex = -1;
        private bool m_bMouseDown = false;

        public Color BorderColor { get; set; } = Color.Gray;
        public Color ButBackColor { get; set; } = Color.White;
        public Color ButMouseOverBackColor { get; set; } = Color.White;
        public Color ButMouseDownBackColor { get; set; } = Color.White;
        public Color ButTextColor { get; set; } = Color.Black;
        public Color ButTextMouseMoverColor { get; set; } = Color.Black;
        public Size ItemSize { get; set; } = new Size(205, 24);
        public Font TextFont { get; set; }

        public DorderixListBox()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // The list takes no focus: its owner's Leave handler toggles it, so a Leave after a
            // choice would open it again.
            base.SetStyle(ControlStyles.Selectable, false);
        }

        public void AddItem(string strItem)
        {
            m_listItems.Add(strItem);
            this.Invalidate();
        }

        public void ClearItem()
        {
            m_listItems.Clear();
            m_nHoverIndex = -1;
            this.Invalidate();
        }

        public int GetItemCount()
        {
            return m_listItems.Count;
        }

        private Rectangle GetItemRect(int nIndex)
        {
            return new Rectangle(2, 2 + nIndex * ItemSize.Height, ItemSize.Width - 2, ItemSize.Height);
        }

        private int HitTest(Point p)
        {
            for (int i = 0; i < m_listItems.Count; i++)
            {
                if (GetItemRect(i).Contains(p))
                    return i;
            }
            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                bool bHover = i == m_nHoverIndex;
                Color back = bHover ? (m_bMouseDown ? ButMouseDownBackColor : ButMouseOverBackColor) : ButBackColor;
                Rectangle rect = GetItemRect(i);
                using (SolidBrush brush = new SolidBrush(back))
                    g.FillRectangle(brush, rect);
                TextRenderer.DrawText(g, m_listItems[i], TextFont ?? this.Font, rect, bHover ? ButTextMouseMoverColor : ButTextColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            using (Pen pen = new Pen(BorderColor))
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int nIndex = HitTest(e.Location);
            if (nIndex != m_nHoverIndex)
            {
                m_nHoverIndex = nIndex;
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_nHoverIndex = -1;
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
            base.OnMouseClick(e);
            int nIndex = HitTest(e.Location);
            if (nIndex < 0)
                return;
            this.Text = m_listItems[nIndex];
            if (textchange != null)
                textchange(this, EventArgs.Empty);
        }
    }
}
