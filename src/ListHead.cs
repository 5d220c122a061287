using System;
using System.Collections.Generic;
using System.Drawing;

namespace SoldeMex
{
    /// <summary>
    /// The header of a list view in list mode: a row of cells laid out left to right from
    /// m_rectHead. Positions are kept unscrolled; the views shift a clone by their offset.
    /// </summary>
    public class ListHead
    {
        public Rectangle m_rectHead;                //表头区域
        public List<HeadCell> m_listHeadCells;      //表头单元格

        public ListHead()
        {
            m_rectHead = new Rectangle();
            m_listHeadCells = new List<HeadCell>();
        }

        /// <summary>
        /// Appends a cell 100 px wide after the last one.
        /// </summary>
        public void AddHeadCell(string strText)
        {
            HeadCell cell = new HeadCell(strText);
            int nX = m_rectHead.X;
            if (m_listHeadCells.Count > 0)
            {
                nX = m_listHeadCells[m_listHeadCells.Count - 1].m_rectHeadCell.Right;
            }
            cell.m_rectHeadCell = new Rectangle(nX, m_rectHead.Y, 100, m_rectHead.Height);
            m_listHeadCells.Add(cell);
        }

        public void SetHeadCellWidth(int nIndex, int nWidth)
        {
            if (nIndex < 0 || nIndex >= m_listHeadCells.Count)
            {
                return;
            }
            m_listHeadCells[nIndex].m_rectHeadCell.Width = nWidth;
        }

        /// <summary>
        /// Lays the cells out again from rectHead: each keeps its width and follows the previous
        /// one, with the header's top and height.
        /// </summary>
        public void UpdateHeadCellRect(Rectangle rectHead)
        {
            int nX = rectHead.X;
            foreach (HeadCell cell in m_listHeadCells)
            {
                cell.m_rectHeadCell = new Rectangle(nX, rectHead.Y, cell.m_rectHeadCell.Width, rectHead.Height);
                nX += cell.m_rectHeadCell.Width;
            }
        }

        public ListHead Clone()
        {
            ListHead pNew = new ListHead();
            pNew.m_rectHead = m_rectHead;
            foreach (HeadCell cell in m_listHeadCells)
            {
                pNew.m_listHeadCells.Add(cell.Clone());
            }
            return pNew;
        }
    }

    public class HeadCell
    {
        public string m_strText;            //表头文字
        public Rectangle m_rectHeadCell;    //单元格区域
        public bool m_bMouseMove;           //鼠标在单元格上
        public bool m_bMouseDown;           //鼠标按下
        public bool m_bSelect;              //排序列
        public bool m_bDrap;                //正在拖动分割线
        public bool ismovecheck;            //鼠标在全选框上

        public HeadCell(string strText)
        {
            m_strText = strText;
            m_rectHeadCell = new Rectangle();
        }

        public HeadCell Clone()
        {
            return (HeadCell)MemberwiseClone();
        }
    }
}
