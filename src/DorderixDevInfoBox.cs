using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoldeMex.Properties;

namespace SoldeMex
{
    /// <summary>
    /// A column of disk cards: name and path, a usage bar with used/total capacity, a lock icon for
    /// a locked disk and a read-only mark. A card is placed by CalculateInfoBoxBound after it is
    /// added.
    /// </summary>
    public class DorderixDevInfoBox : Control
    {
        private class DiskCard
        {
            public string m_strType;
            public string m_strPath;
            public long m_lTotal;
            public long m_lUsed;
            public bool m_bLocked;
            public bool m_bReadOnly;
            public Rectangle m_rect;
        }

        private const int CardSpace = 10;
        private List<DiskCard> m_listCards = new List<DiskCard>();
        private int m_nCardWidth = 320;
        private int m_nCardHeight = 65;

        public DorderixDevInfoBox()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void SetInfoBoxWidth(int nWidth)
        {
            m_nCardWidth = nWidth;
        }

        public void SetInfoBoxHeight(int nHeight)
        {
            m_nCardHeight = nHeight;
        }

        public void AddInfoBox(string strType, string strPath, long lTotal, long lUsed, bool bLocked, bool bReadOnly)
        {
            DiskCard card = new DiskCard();
            card.m_strType = strType;
            card.m_strPath = strPath;
            card.m_lTotal = lTotal;
            card.m_lUsed = lUsed;
            card.m_bLocked = bLocked;
            card.m_bReadOnly = bReadOnly;
            m_listCards.Add(card);
        }

        /// <summary>
        /// Places the card added last under the cards before it.
        /// </summary>
        public void CalculateInfoBoxBound(int nIndex)
        {
            if (m_listCards.Count == 0)
                return;
            int nPos = m_listCards.Count - 1;
            m_listCards[nPos].m_rect = new Rectangle(0, nPos * (m_nCardHeight + CardSpace), m_nCardWidth, m_nCardHeight);
        }

        public void ClearDiskInfo()
        {
            m_listCards.Clear();
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Color textColor = Color.FromArgb(83, 83, 83);
            Color grayColor = Color.FromArgb(116, 116, 116);
            foreach (DiskCard card in m_listCards)
            {
                Rectangle rect = card.m_rect;
                g.FillRectangle(Brushes.White, rect);
                using (Pen pen = new Pen(Color.FromArgb(224, 224, 224)))
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                int x = rect.X + 10;
                if (card.m_bLocked)
                {
                    g.DrawImage(Resources.cg_lock, x, rect.Y + 8, 16, 16);
                    x += 20;
                }
                TextRenderer.DrawText(g, card.m_strType, this.Font, new Point(x, rect.Y + 8), textColor);
                Size typeSize = TextRenderer.MeasureText(card.m_strType ?? "", this.Font);
                TextRenderer.DrawText(g, card.m_strPath, this.Font, new Point(x + typeSize.Width + 6, rect.Y + 8), grayColor);
                if (card.m_bReadOnly)
                {
                    string strReadOnly = LanguageResx.GetLanResx("readOnlyDif");
                    Size size = TextRenderer.MeasureText(strReadOnly, this.Font);
                    TextRenderer.DrawText(g, strReadOnly, this.Font, new Point(rect.Right - size.Width - 10, rect.Y + 8), Color.Red);
                }

                // Usage bar: the used share of the total, e.g. 500 of 2000 fills a quarter.
                Rectangle bar = new Rectangle(rect.X + 10, rect.Y + rect.Height / 2 + 2, rect.Width - 20, 6);
                g.FillRectangle(new SolidBrush(Color.FromArgb(230, 230, 230)), bar);
                if (card.m_lTotal > 0)
                {
                    int nUsedWidth = (int)(bar.Width * Math.Min(1.0, (double)card.m_lUsed / card.m_lTotal));
                    g.FillRectangle(new SolidBrush(Color.FromArgb(97, 141, 252)), bar.X, bar.Y, nUsedWidth, bar.Height);
                }
                string strSpace = WinApi.CapacityToString(card.m_lUsed) + "/" + WinApi.CapacityToString(card.m_lTotal);
                TextRenderer.DrawText(g, strSpace, this.Font, new Point(bar.X, bar.Bottom + 2), grayColor);
            }
        }
    }
}
