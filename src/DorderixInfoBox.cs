using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// A column of info boxes (one per disk), each holding texts with their own position, font and
    /// color, images and buttons. A box is known by the index given to CalculateInfoBoxBound; a
    /// click on one of its buttons raises DorderixButtonClick with the button as sender and the
    /// index in its Tag.
    /// </summary>
    public class DorderixInfoBox : Control
    {
        public delegate void DorderixButtonEventHandle(object sender, EventArgs e);
        public event DorderixButtonEventHandle DorderixButtonClick;

        private class InfoBox
        {
            public int m_nIndex = -1;
            public Rectangle m_rect;
            public string[] m_texts;
            public Point[] m_textPositions;
            public Font[] m_fonts;
            public Color[] m_colors;
            public DorderixButton[] m_buttons;
            public Point[] m_buttonPositions;
            public Image[] m_images;
            public Point[] m_imagePositions;
        }

        private const int BoxSpace = 10;
        private List<InfoBox> m_listBoxes = new List<InfoBox>();
        private int m_nBoxWidth = 400;
        private int m_nBoxHeight = 100;

        public Color BorderBackColor { get; set; } = Color.WhiteSmoke;
        public Color BoxBackColor { get; set; } = Color.White;

        public DorderixInfoBox()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void SetInfoBoxWidth(int nWidth)
        {
            m_nBoxWidth = nWidth;
        }

        public void SetInfoBoxHeight(int nHeight)
        {
            m_nBoxHeight = nHeight;
        }

        /// <summary>
        /// The arrays are copied, so the caller may refill its own for the next box.
        /// </summary>
        public void AddInfoBox(string[] texts, Point[] textPositions, Font[] fonts, Color[] colors, DorderixButton[] buttons, Point[] buttonPositions, Image[] images, Point[] imagePositions)
        {
            InfoBox box = new InfoBox();
            box.m_buttons = (DorderixButton[])buttons.Clone();
            box.m_buttonPositions = (Point[])buttonPositions.Clone();
            SetBoxContent(box, texts, textPositions, fonts, colors, images, imagePositions);
            m_listBoxes.Add(box);
        }

        private void SetBoxContent(InfoBox box, string[] texts, Point[] textPositions, Font[] fonts, Color[] colors, Image[] images, Point[] imagePositions)
        {
            box.m_texts = (string[])texts.Clone();
            box.m_textPositions = (Point[])textPositions.Clone();
            box.m_fonts = (Font[])fonts.Clone();
            box.m_colors = (Color[])colors.Clone();
            box.m_images = (Image[])images.Clone();
            box.m_imagePositions = (Point[])imagePositions.Clone();
        }

        private InfoBox FindBox(int nIndex)
        {
            return m_listBoxes.Find(box => box.m_nIndex == nIndex);
        }

        /// <summary>
        /// Gives the box added last the index nIndex and places it under the boxes before it.
        /// </summary>
        public void CalculateInfoBoxBound(int nIndex)
        {
            if (m_listBoxes.Count == 0)
                return;
            int nPos = m_listBoxes.Count - 1;
            InfoBox box = m_listBoxes[nPos];
            box.m_nIndex = nIndex;
            box.m_rect = new Rectangle(0, nPos * (m_nBoxHeight + BoxSpace), m_nBoxWidth, m_nBoxHeight);
        }

        public void AddButtonToInfoBox(int nIndex)
        {
            InfoBox box = FindBox(nIndex);
            if (box == null)
                return;
            for (int i = 0; i < box.m_buttons.Length && i < box.m_buttonPositions.Length; i++)
            {
                DorderixButton button = box.m_buttons[i];
                if (button == null)
                    continue;
                button.Location = new Point(box.m_rect.X + box.m_buttonPositions[i].X, box.m_rect.Y + box.m_buttonPositions[i].Y);
                button.Tag = nIndex;
                button.Click += OnButtonClick;
                this.Controls.Add(button);
            }
        }

        public void UpdateInfoBox(int nIndex, string[] texts, Point[] textPositions, Font[] fonts, Color[] colors, Image[] images, Point[] imagePositions)
        {
            InfoBox box = FindBox(nIndex);
            if (box == null)
                return;
            SetBoxContent(box, texts, textPositions, fonts, colors, images, imagePositions);
            this.Invalidate();
        }

        public void AllClear()
        {
            foreach (InfoBox box in m_listBoxes)
            {
                foreach (DorderixButton button in box.m_buttons)
                {
                    if (button != null && this.Controls.Contains(button))
                    {
                        this.Controls.Remove(button);
                        button.Dispose();
                    }
                }
            }
            m_listBoxes.Clear();
            this.Invalidate();
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            if (DorderixButtonClick != null)
                DorderixButtonClick(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (InfoBox box in m_listBoxes)
            {
                using (SolidBrush brush = new SolidBrush(BoxBackColor))
                    g.FillRectangle(brush, box.m_rect);
                using (Pen pen = new Pen(BorderBackColor))
                    g.DrawRectangle(pen, box.m_rect.X, box.m_rect.Y, box.m_rect.Width - 1, box.m_rect.Height - 1);
                for (int i = 0; i < box.m_images.Length && i < box.m_imagePositions.Length; i++)
                {
                    if (box.m_images[i] != null)
                        g.DrawImage(box.m_images[i], box.m_rect.X + box.m_imagePositions[i].X, box.m_rect.Y + box.m_imagePositions[i].Y, box.m_images[i].Width, box.m_images[i].Height);
                }
                for (int i = 0; i < box.m_texts.Length && i < box.m_textPositions.Length; i++)
                {
                    if (string.IsNullOrEmpty(box.m_texts[i]))
                        continue;
                    Font font = i < box.m_fonts.Length ? box.m_fonts[i] : this.Font;
                    Color color = i < box.m_colors.Length ? box.m_colors[i] : this.ForeColor;
                    TextRenderer.DrawText(g, box.m_texts[i], font, new Point(box.m_rect.X + box.m_textPositions[i].X, box.m_rect.Y + box.m_textPositions[i].Y), color);
                }
            }
        }
    }
}
