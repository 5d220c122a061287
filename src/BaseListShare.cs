using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Base of the share list. It is the file list base plus the chosen row (choseindex): with
    /// m_listtype set, the chosen row opens a 48 px band below it that shows the cells from index
    /// 5 on (link, extraction code and the copy button), which the view lays out at fixed places.
    /// </summary>
    public class BaseListShare : BaseList
    {
        public int choseindex = -1;     //展开的行
        public bool m_listtype = false; //分享列表样式(可展开行)

        protected int IcoIndex(string strName, bool bDir, bool bMultiFile)
        {
            return DataInfoManager.IcoIndex(strName, bDir, bMultiFile);
        }

        protected override void DrawItem(PaintEventArgs e, Item item)
        {
            bool bOpen = m_listtype && item.m_bChose;
            Rectangle rectItem = item.m_rectItem;
            rectItem.Offset(m_nHViewOfset, m_nVViewOfset);
            if (bOpen)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(242, 247, 255)))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(rectItem.X, rectItem.Y, rectItem.Width, rectItem.Height + 48));
                }
            }
            for (int i = 5; i < item.m_listCell.Count; i++)
            {
                item.m_listCell[i].IsVisible = false;
            }
            base.DrawItem(e, item);
            if (!bOpen)
            {
                return;
            }
            Font font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            for (int i = 5; i < item.m_listCell.Count; i++)
            {
                Cell cell = item.m_listCell[i];
                cell.IsVisible = true;
                Rectangle rect = cell.m_rectCell;
                rect.Offset(m_nHViewOfset, m_nVViewOfset);
                if (i == item.m_listCell.Count - 1)
                {
                    // The last cell is the copy button.
                    Color colorBack = cell.Ismoveonbutton ? Color.FromArgb(58, 105, 231) : Color.FromArgb(101, 145, 255);
                    using (SolidBrush brush = new SolidBrush(colorBack))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                    TextRenderer.DrawText(e.Graphics, cell.m_strText, font, rect, Color.White,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, cell.m_strText, font, rect, Color.FromArgb(102, 102, 102),
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
