using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Owner-drawn base of the file list views. It keeps the rows (m_listItems), the header
    /// (m_listHead), the view offsets and the two scroll bars, paints the rows, and handles
    /// selection, scrolling, the rename box and the per-row spinners and cell buttons. The views
    /// lay the rows out; row rectangles are unscrolled, and m_nHViewOfset/m_nVViewOfset (zero or
    /// negative) are added when painting and hit testing. The views' own Paint handlers draw the
    /// header and the scroll bars over the rows.
    /// </summary>
    public class BaseList : UserControl
    {
        public delegate void ItemHandle(object sender, EventArgs e);
        public delegate void CellButtonEventHandle(object sender, EventArgs e);

        /// <summary>
        /// Raised when the rename box is closed with a name; GetItemRename returns the old and new
        /// names.
        /// </summary>
        public event ItemHandle ItemNameChange;
        /// <summary>
        /// Raised by a click on a cell button; the sender is the button (Tag = row index) and the
        /// arguments are the MouseEventArgs of the click.
        /// </summary>
        public event CellButtonEventHandle CellButtonClick;

        public List<Item> m_listItems = new List<Item>();
        public ListHead m_listHead = new ListHead();
        public DISPLAY_MODE m_nDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
        public DorderixTransmitList.DorderixScrollBar m_DorderixVscroll;
        public DorderixTransmitList.DorderixScrollBar m_DorderixHscroll;
        public TextBox m_txtFileNameBox = new TextBox();
        public int boderWidth = 1;                  //非0时画边框
        public bool IsMyspaceSelectAll = false;     //我的空间全选
        public bool IsShareSpaceSelectAll = false;  //共享空间全选
        public bool IsSelectAll = false;            //全选
        public bool Isupdate = false;
        public bool renamedispear = false;

        protected int m_nItemWidth;
        protected int m_nItemHeight;
        protected int m_nHViewOfset = 0;            //水平视野偏移(<=0)
        protected int m_nVViewOfset = 0;            //垂直视野偏移(<=0)
        protected int m_nHViewWidth;                //内容总宽
        protected int m_nVViewHeight;               //内容总高
        protected bool m_bVScroll = false;
        protected bool m_bHScroll = false;
        protected bool m_bNeedRefresh = false;
        protected bool m_bMouseDown = false;
        protected bool m_bMutiSelect = false;       //Ctrl/Shift 多选
        protected bool m_bSliderMouseDown = false;
        protected bool m_bPreDragDropOut = false;
        protected List<string> m_strItemIndexInfo = new List<string>();  //列对应的 m_ItemInfo 键
        protected string strDateAndSize;
        Image m_mainImageSource;                    //GetItemMainImage 最近复制的单元图标
        Image m_mainImageCopy;

        private int m_nLastClickItem = -1;
        private int m_nEditItem = -1;
        private string m_strRenameOld = "";
        private string m_strRenameNew = "";
        private Timer timerRefresh;
        private Font m_fontItem = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);

        public BaseList()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;

            m_DorderixVscroll.nWidth = 18;
            m_DorderixVscroll.nSliderWidth = 10;
            m_DorderixVscroll.nSliderHeight = 80;
            m_DorderixHscroll.bHScrollBar = true;
            m_DorderixHscroll.nHeight = 18;
            m_DorderixHscroll.nSliderWidth = 80;
            m_DorderixHscroll.nSliderHeight = 10;

            m_txtFileNameBox.Visible = false;
            m_txtFileNameBox.BorderStyle = BorderStyle.FixedSingle;
            m_txtFileNameBox.Font = m_fontItem;
            m_txtFileNameBox.KeyDown += new KeyEventHandler(OnEditBoxKeyDown);
            m_txtFileNameBox.Leave += new EventHandler(OnEditBoxLeave);
            this.Controls.Add(m_txtFileNameBox);

            timerRefresh = new Timer();
            timerRefresh.Interval = 50;
            timerRefresh.Tick += new EventHandler(OnTimerRefresh);
            timerRefresh.Start();
        }

        /// <summary>
        /// The image list shared with DataInfoManager: three images (64, 32, 16 px) per icon,
        /// IcoIndex(...) * 3 + 0/1/2 picks large icon, icon and list image.
        /// </summary>
        protected ImageList m_imgList
        {
            get { return DataInfoManager.GetFileImageList(); }
        }

        #region 数据
        /// <summary>
        /// Sets the m_ItemInfo keys of the columns, in the order AddItem receives the values.
        /// </summary>
        public void InitList(string[] strIndexInfo)
        {
            m_strItemIndexInfo.Clear();
            if (strIndexInfo != null)
            {
                m_strItemIndexInfo.AddRange(strIndexInfo);
            }
        }

        protected void AddItem(int nRow, string[] itemInfo)
        {
            Item item = new Item(nRow, m_strItemIndexInfo.Count);
            for (int i = 0; i < m_strItemIndexInfo.Count && i < itemInfo.Length; i++)
            {
                item.AddInfo(m_strItemIndexInfo[i], itemInfo[i]);
            }
            if (nRow < 0 || nRow > m_listItems.Count)
            {
                nRow = m_listItems.Count;
            }
            m_listItems.Insert(nRow, item);
        }

        public int GetItemCount()
        {
            return m_listItems.Count;
        }

        public Item GetItemByFileName(string strFileName)
        {
            foreach (Item item in m_listItems)
            {
                if (item.m_ItemInfo.ContainsKey("Name") && item.m_ItemInfo["Name"] == strFileName)
                {
                    return item;
                }
            }
            return null;
        }

        public Item GetCreateFileItem()
        {
            return m_listItems.Find(item => item.m_bCreate);
        }

        public Item GetRenameFileItem()
        {
            return m_listItems.Find(item => item.m_bRename);
        }

        public bool IsItemMainImageRefresh(int nRow)
        {
            return nRow >= 0 && nRow < m_listItems.Count && m_listItems[nRow].ItemMainIconRefresh();
        }

        /// <summary>
        /// A copy of the row's icon, made once per icon: the status bar keeps showing it after a
        /// clear has disposed the cells' own images.
        /// </summary>
        public Image GetItemMainImage(int nRow)
        {
            if (nRow < 0 || nRow >= m_listItems.Count || m_listItems[nRow].m_listCell.Count == 0)
            {
                return null;
            }
            Image image = m_listItems[nRow].m_listCell[0].GetImage();
            if (image != null && image != m_mainImageSource)
            {
                m_mainImageSource = image;
                m_mainImageCopy = new Bitmap(image);
            }
            return image == null ? null : m_mainImageCopy;
        }

        public void SetImageTransparency(int nRow, int nCol, float tran)
        {
            if (nRow >= 0 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellImageTransparency(nCol, tran);
                m_bNeedRefresh = true;
            }
        }

        protected int IcoIndex(string strName, bool bDir)
        {
            return DataInfoManager.IcoIndex(strName, bDir);
        }

        /// <summary>
        /// 1024-based units with up to two decimals: 1536 gives "1.5KB".
        /// </summary>
        protected string SizeToString(long nSize)
        {
            if (nSize < 1024)
            {
                return nSize + "B";
            }
            else if (nSize < 1024 * 1024)
            {
                return String.Format("{0:0.##}", nSize / 1024f) + "KB";
            }
            else if (nSize < 1024 * 1024 * 1024)
            {
                return String.Format("{0:0.##}", nSize / 1024f / 1024f) + "MB";
            }
            return String.Format("{0:0.##}", nSize / 1024f / 1024f / 1024f) + "GB";
        }
        #endregion

        #region 选择
        public int[] GetSelectFileIndex()
        {
            List<int> listSel = new List<int>();
            for (int i = 0; i < m_listItems.Count; i++)
            {
                if (m_listItems[i].m_bSelect)
                {
                    listSel.Add(i);
                }
            }
            return listSel.ToArray();
        }

        public int GetSelectCount()
        {
            return GetSelectFileIndex().Length;
        }

        public void SelectAll(bool bSelect)
        {
            foreach (Item item in m_listItems)
            {
                item.m_bSelect = bSelect;
            }
            m_bNeedRefresh = true;
        }

        public void ClearSelectedFile(int[] nIndex)
        {
            foreach (int n in nIndex)
            {
                if (n >= 0 && n < m_listItems.Count)
                {
                    m_listItems[n].m_bSelect = false;
                }
            }
            SetAllInselect(false);
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Sets the header select-all box of the current data source.
        /// </summary>
        public void SetAllInselect(bool bSelect)
        {
            if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
            {
                IsShareSpaceSelectAll = bSelect;
            }
            else
            {
                IsMyspaceSelectAll = bSelect;
            }
            IsSelectAll = bSelect;
        }

        public void setmyspaceInselect(bool bSelect)
        {
            IsMyspaceSelectAll = bSelect;
            IsShareSpaceSelectAll = bSelect;
            IsSelectAll = bSelect;
            m_bNeedRefresh = true;
        }

        private int HitItem(Point point)
        {
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST && point.Y < m_listHead.m_rectHead.Height)
            {
                return -1;
            }
            foreach (int n in GetVisableItemIdx())
            {
                Rectangle rect = m_listItems[n].m_rectItem;
                rect.Offset(m_nHViewOfset, m_nVViewOfset);
                if (rect.Contains(point))
                {
                    return n;
                }
            }
            return -1;
        }

        private bool HitCheckBox(int nRow, Point point)
        {
            if (m_nDisplayMode != DISPLAY_MODE.MODE_LIST || m_listItems[nRow].m_listCell.Count == 0)
            {
                return false;
            }
            Rectangle rect = m_listItems[nRow].m_listCell[0].m_rectcheck;
            rect.Offset(m_nHViewOfset, m_nVViewOfset);
            return rect.Contains(point);
        }

        private void UpdateSelectAllFlag()
        {
            SetAllInselect(m_listItems.Count > 0 && GetSelectCount() == m_listItems.Count);
        }
        #endregion

        #region 视野与滚动条
        /// <summary>
        /// Indices of the rows that intersect the client area at the current offsets.
        /// </summary>
        public int[] GetVisableItemIdx()
        {
            List<int> listIdx = new List<int>();
            Rectangle rectClient = this.ClientRectangle;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Rectangle rect = m_listItems[i].m_rectItem;
                rect.Offset(m_nHViewOfset, m_nVViewOfset);
                if (rect.Width > 0 && rect.IntersectsWith(rectClient))
                {
                    listIdx.Add(i);
                }
            }
            return listIdx.ToArray();
        }

        /// <summary>
        /// How many rows one screen holds, counting a partly shown last row.
        /// </summary>
        public int GetViewItemCount()
        {
            if (m_nItemHeight <= 0)
            {
                return 0;
            }
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                return (this.Height - m_listHead.m_rectHead.Height) / m_nItemHeight + 1;
            }
            int nCol = m_nItemWidth > 0 ? Math.Max(1, (this.Width - (m_bVScroll ? m_DorderixVscroll.nWidth : 0)) / m_nItemWidth) : 1;
            return nCol * (this.Height / m_nItemHeight + 1);
        }

        private int ViewHeight
        {
            get { return this.Height - (m_bHScroll ? m_DorderixHscroll.nHeight : 0); }
        }

        private int ViewWidth
        {
            get { return this.Width - (m_bVScroll ? m_DorderixVscroll.nWidth : 0); }
        }

        /// <summary>
        /// Keeps the offsets between 0 and the amount the content exceeds the view.
        /// </summary>
        protected void LimitViewOfst()
        {
            int nMinV = Math.Min(0, ViewHeight - m_nVViewHeight);
            int nMinH = Math.Min(0, ViewWidth - m_nHViewWidth);
            m_nVViewOfset = Math.Max(nMinV, Math.Min(0, m_nVViewOfset));
            m_nHViewOfset = Math.Max(nMinH, Math.Min(0, m_nHViewOfset));
            if (!m_bVScroll)
            {
                m_nVViewOfset = 0;
            }
            if (!m_bHScroll)
            {
                m_nHViewOfset = 0;
            }
        }

        protected void UpdateScroll()
        {
            if (m_bVScroll && m_bHScroll)
            {
                m_DorderixHscroll.UpdateBtn(this.Width - m_DorderixVscroll.nWidth, this.Height);
                m_DorderixVscroll.UpdateBtn(this.Width, this.Height - m_DorderixHscroll.nHeight);
            }
            else if (m_bVScroll)
            {
                m_DorderixVscroll.UpdateBtn(this.Width, this.Height);
            }
            else if (m_bHScroll)
            {
                m_DorderixHscroll.UpdateBtn(this.Width, this.Height);
            }
        }

        /// <summary>
        /// Slider length follows the visible share of the content and its position the offset.
        /// </summary>
        protected void CorrelateViewScroll()
        {
            if (m_nVViewHeight > 0)
            {
                m_DorderixVscroll.SetSliderHeight(Math.Min(1f, (float)ViewHeight / m_nVViewHeight));
                m_DorderixVscroll.SetCurPos((float)-m_nVViewOfset / m_nVViewHeight);
            }
            if (m_nHViewWidth > 0)
            {
                m_DorderixHscroll.SetSliderWidth(Math.Min(1f, (float)ViewWidth / m_nHViewWidth));
                m_DorderixHscroll.SetCurPos((float)-m_nHViewOfset / m_nHViewWidth);
            }
        }

        /// <summary>
        /// Scrolls so that the last row is in view, e.g. after a new folder row was appended.
        /// In list mode the horizontal bar's height is kept free below it.
        /// </summary>
        public void updateCreateScroll(bool bList)
        {
            if (m_listItems.Count == 0)
            {
                return;
            }
            int nBottom = m_listItems[m_listItems.Count - 1].m_rectItem.Bottom;
            int nView = bList ? ViewHeight : this.Height;
            if (nBottom + m_nVViewOfset > nView)
            {
                m_nVViewOfset = nView - nBottom - 2;
            }
            LimitViewOfst();
            CorrelateViewScroll();
            m_bNeedRefresh = true;
        }

        private void ScrollFromSlider()
        {
            if (m_DorderixVscroll.rectSliderArea.Height > 0)
            {
                m_nVViewOfset = -(int)((float)m_DorderixVscroll.nCurPos / m_DorderixVscroll.rectSliderArea.Height * m_nVViewHeight);
            }
            if (m_DorderixHscroll.rectSliderArea.Width > 0)
            {
                m_nHViewOfset = -(int)((float)m_DorderixHscroll.nCurPos / m_DorderixHscroll.rectSliderArea.Width * m_nHViewWidth);
            }
            LimitViewOfst();
        }

        protected void DrawVScrollBar(PaintEventArgs e)
        {
            DrawScrollBar(e.Graphics, ref m_DorderixVscroll);
        }

        protected void DrawHScrollBar(PaintEventArgs e)
        {
            DrawScrollBar(e.Graphics, ref m_DorderixHscroll);
        }

        private void DrawScrollBar(Graphics g, ref DorderixTransmitList.DorderixScrollBar bar)
        {
            Color colorUnHover = Color.FromArgb(255, 132, 132, 136);
            Color colorHover = Color.FromArgb(255, 28, 151, 234);
            Color colorDown = Color.FromArgb(255, 0, 122, 204);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, 232, 232, 236)))
            {
                g.FillRectangle(brush, bar.GetScrollArea());
            }
            // The arrows are triangles in the two button rectangles, pointing outwards.
            Rectangle[] rectBtn = { bar.rectUpBtn, bar.rectDownBtn };
            bool[] bDown = { bar.GetBtnUpClk(), bar.GetBtnDownClk() };
            bool[] bHover = { bar.GetBtnUpHov(), bar.GetBtnDownHov() };
            for (int i = 0; i < 2; i++)
            {
                Rectangle r = rectBtn[i];
                Point[] points;
                if (!bar.bHScrollBar)
                {
                    int nTip = i == 0 ? r.Top + 4 : r.Bottom - 4;
                    int nBase = i == 0 ? r.Bottom - 5 : r.Top + 5;
                    points = new Point[] { new Point(r.Left, nBase), new Point(r.Right, nBase), new Point(r.Left + r.Width / 2, nTip) };
                }
                else
                {
                    int nTip = i == 0 ? r.Left + 4 : r.Right - 4;
                    int nBase = i == 0 ? r.Right - 5 : r.Left + 5;
                    points = new Point[] { new Point(nBase, r.Top), new Point(nBase, r.Bottom), new Point(nTip, r.Top + r.Height / 2) };
                }
                using (SolidBrush brush = new SolidBrush(bDown[i] ? colorDown : (bHover[i] ? colorHover : colorUnHover)))
                {
                    g.FillPolygon(brush, points);
                }
            }
            Color colorSlider = bar.bMouseDown ? Color.FromArgb(255, 91, 91, 91) : (bar.bMouseHover ? Color.FromArgb(255, 104, 104, 104) : Color.FromArgb(255, 194, 195, 201));
            using (SolidBrush brush = new SolidBrush(colorSlider))
            {
                g.FillRectangle(brush, bar.rectSlider);
            }
        }

        public void NeedRefresh()
        {
            m_bNeedRefresh = true;
        }

        private void OnTimerRefresh(object sender, EventArgs e)
        {
            if (m_bNeedRefresh)
            {
                m_bNeedRefresh = false;
                this.Refresh();
            }
        }
        #endregion

        #region 重命名
        /// <summary>
        /// Opens the rename box over the name of the row.
        /// </summary>
        public void ModifyFileName(int nRow)
        {
            if (nRow < 0 || nRow >= m_listItems.Count || m_listItems[nRow].m_listCell.Count == 0)
            {
                return;
            }
            DistoryEditBox();
            Item item = m_listItems[nRow];
            string strName = item.m_ItemInfo.ContainsKey("Name") ? item.m_ItemInfo["Name"] : item.m_listCell[0].m_strText;
            Rectangle rect = item.m_listCell[0].m_rectText;
            rect.Offset(m_nHViewOfset, m_nVViewOfset);
            m_txtFileNameBox.Multiline = false;
            m_txtFileNameBox.Location = new Point(rect.X, rect.Y + Math.Max(0, (rect.Height - m_txtFileNameBox.Height) / 2));
            m_txtFileNameBox.Width = Math.Max(60, Math.Min(rect.Width, this.Width - rect.X - 2));
            m_txtFileNameBox.Text = strName;
            m_nEditItem = nRow;
            item.bEditName = true;
            m_txtFileNameBox.Visible = true;
            m_txtFileNameBox.BringToFront();
            m_txtFileNameBox.Focus();
            // The name is selected without its extension, so typing keeps the file type.
            int nDot = item.m_ItemInfo.ContainsKey("IsDir") && item.m_ItemInfo["IsDir"] == "True" ? -1 : strName.LastIndexOf('.');
            m_txtFileNameBox.Select(0, nDot > 0 ? nDot : strName.Length);
            m_bNeedRefresh = true;
        }

        public void ModifyFileName(string strFileName)
        {
            Item item = GetItemByFileName(strFileName);
            if (item != null)
            {
                ModifyFileName(m_listItems.IndexOf(item));
            }
        }

        /// <summary>
        /// Hides the rename box without applying it.
        /// </summary>
        public void EditBoxHide()
        {
            if (m_nEditItem >= 0 && m_nEditItem < m_listItems.Count)
            {
                m_listItems[m_nEditItem].bEditName = false;
            }
            m_nEditItem = -1;
            m_txtFileNameBox.Visible = false;
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Closes an open rename box and applies it: the row takes the new name and
        /// ItemNameChange is raised (GetItemRename returns false for a blank name).
        /// </summary>
        public void DistoryEditBox()
        {
            if (!m_txtFileNameBox.Visible)
            {
                return;
            }
            int nRow = m_nEditItem;
            string strNew = m_txtFileNameBox.Text.Trim();
            EditBoxHide();
            if (nRow < 0 || nRow >= m_listItems.Count)
            {
                return;
            }
            Item item = m_listItems[nRow];
            m_strRenameOld = item.m_ItemInfo.ContainsKey("Name") ? item.m_ItemInfo["Name"] : "";
            m_strRenameNew = strNew;
            if (strNew.Length > 0 && strNew != m_strRenameOld)
            {
                item.SetCellValue("Name", strNew);
                item.m_listCell[0].SetText(strNew);
            }
            if (ItemNameChange != null)
            {
                ItemNameChange(this, new EventArgs());
            }
        }

        public bool GetItemRename(ref string strSrcName, ref string strDestName)
        {
            strSrcName = m_strRenameOld;
            strDestName = m_strRenameNew;
            return !string.IsNullOrEmpty(m_strRenameNew);
        }

        private void OnEditBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                DistoryEditBox();
                this.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                EditBoxHide();
                this.Focus();
            }
        }

        private void OnEditBoxLeave(object sender, EventArgs e)
        {
            DistoryEditBox();
        }

        /// <summary>
        /// Shows or hides the spinner over a row while its rename is being carried out.
        /// </summary>
        public void SetRenameLoadingCircle(string strFileName, bool bShow)
        {
            Item item = GetItemByFileName(strFileName);
            if (item == null)
            {
                return;
            }
            if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                item.SetRenameLoadingCircle(20, 5, 16, 22, bShow);
            }
            else if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
            {
                item.SetRenameLoadingCircle(15, 3, 6, 12, bShow);
            }
            else
            {
                item.SetRenameLoadingCircle(12, 2, 4, 6, bShow);
            }
            if (bShow && item.reNameLoadingCircle != null)
            {
                if (!this.Controls.Contains(item.reNameLoadingCircle))
                {
                    this.Controls.Add(item.reNameLoadingCircle);
                }
                item.reNameLoadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
                item.reNameLoadingCircle.BringToFront();
            }
            m_bNeedRefresh = true;
        }
        #endregion

        #region 单元格按钮
        /// <summary>
        /// Places the buttons of one cell and tags them with the row index.
        /// </summary>
        public void InitCellButtonPos(int nRow, int nCol)
        {
            if (nRow < 0 || nRow >= m_listItems.Count || nCol < 0 || nCol >= m_listItems[nRow].m_listCell.Count)
            {
                return;
            }
            Cell cell = m_listItems[nRow].m_listCell[nCol];
            foreach (DorderixButton btn in cell.m_listBtn)
            {
                btn.Tag = nRow;
            }
            cell.updateCellButtonPos();
        }

        /// <summary>
        /// Adds every cell button to this control and routes its clicks to CellButtonClick.
        /// </summary>
        public void AddCellButtonToForm()
        {
            foreach (Item item in m_listItems)
            {
                foreach (Cell cell in item.m_listCell)
                {
                    foreach (DorderixButton btn in cell.m_listBtn)
                    {
                        if (!this.Controls.Contains(btn))
                        {
                            btn.MouseClick += new MouseEventHandler(OnCellButtonMouseClick);
                            this.Controls.Add(btn);
                        }
                    }
                }
            }
            m_bNeedRefresh = true;
        }

        public void SetCellButtonImage(int nRow, int nCol, int nBtn, Image image)
        {
            if (nRow >= 0 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellButtonImage(nCol, nBtn, image);
                m_bNeedRefresh = true;
            }
        }

        private void OnCellButtonMouseClick(object sender, MouseEventArgs e)
        {
            if (CellButtonClick != null)
            {
                CellButtonClick(sender, e);
            }
        }
        #endregion

        #region 绘制
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
            Region clipOld = e.Graphics.Clip;
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                e.Graphics.SetClip(new Rectangle(0, m_listHead.m_rectHead.Height, this.Width, this.Height), System.Drawing.Drawing2D.CombineMode.Intersect);
            }
            foreach (int n in GetVisableItemIdx())
            {
                DrawItem(e, m_listItems[n]);
            }
            e.Graphics.Clip = clipOld;
            // Child controls of the rows follow the scroll offsets.
            foreach (Item item in m_listItems)
            {
                if (item.reNameLoadingCircle != null)
                {
                    item.reNameLoadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
                }
                foreach (Cell cell in item.m_listCell)
                {
                    foreach (DorderixButton btn in cell.m_listBtn)
                    {
                        cell.updateCellButtonPos();
                        if (btn.Parent == this)
                        {
                            btn.Location = new Point(btn.Location.X + m_nHViewOfset, btn.Location.Y + m_nVViewOfset);
                        }
                    }
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws one row: the selection or hover background and every visible cell.
        /// </summary>
        protected virtual void DrawItem(PaintEventArgs e, Item item)
        {
            Rectangle rectItem = item.m_rectItem;
            rectItem.Offset(m_nHViewOfset, m_nVViewOfset);
            if (item.m_bSelect)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(204, 232, 255)))
                {
                    e.Graphics.FillRectangle(brush, rectItem);
                }
                using (Pen pen = new Pen(Color.FromArgb(153, 209, 255)))
                {
                    e.Graphics.DrawRectangle(pen, rectItem);
                }
            }
            else if (item.m_bMouseMove)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(229, 243, 255)))
                {
                    e.Graphics.FillRectangle(brush, rectItem);
                }
            }
            for (int i = 0; i < item.m_listCell.Count; i++)
            {
                if (item.m_listCell[i].IsVisible)
                {
                    DrawCell(e, item, item.m_listCell[i], i);
                }
            }
        }

        protected void DrawCell(PaintEventArgs e, Item item, Cell cell, int nCol)
        {
            Color colorText = item.m_bEnable ? Color.FromArgb(51, 51, 51) : Color.FromArgb(160, 160, 160);
            Rectangle rectText = cell.m_rectText;
            rectText.Offset(m_nHViewOfset, m_nVViewOfset);
            Rectangle rectImage = cell.m_rectImage;
            rectImage.Offset(m_nHViewOfset, m_nVViewOfset);
            bool bDrawText = !(nCol == 0 && item.bEditName);
            switch (cell.m_style)
            {
                case CellStyle.IMAGETOP_TXTBOTTOM:
                    DrawCellImage(e.Graphics, cell, rectImage);
                    if (bDrawText)
                    {
                        TextRenderer.DrawText(e.Graphics, cell.m_strText, m_fontItem, rectText, colorText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                    }
                    break;
                case CellStyle.IMAGELEFT_TXTRIGHT:
                case CellStyle.IMAGELEFT_TXTRIGHT_NOFIRST:
                    if (cell.m_style == CellStyle.IMAGELEFT_TXTRIGHT && m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        Rectangle rectCheck = cell.m_rectcheck;
                        rectCheck.Offset(m_nHViewOfset, m_nVViewOfset);
                        drawcheckbox(e, rectCheck, item.m_bSelect, cell.Ismoveoncheck);
                    }
                    DrawCellImage(e.Graphics, cell, rectImage);
                    if (bDrawText)
                    {
                        TextRenderer.DrawText(e.Graphics, cell.m_strText, m_fontItem, rectText, colorText,
                            TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                    }
                    break;
                default:
                    // A text cell may carry a small status image in front of its text.
                    if (cell.m_image != null)
                    {
                        Rectangle rectIcon = new Rectangle(rectText.X + 4, rectText.Y + rectText.Height / 2 - 8, 16, 16);
                        DrawCellImage(e.Graphics, cell, rectIcon);
                        rectText = new Rectangle(rectText.X + 24, rectText.Y, Math.Max(0, rectText.Width - 24), rectText.Height);
                    }
                    if (cell.m_listBtn.Count == 0)
                    {
                        TextRenderer.DrawText(e.Graphics, cell.m_strText, m_fontItem, rectText, colorText,
                            TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                    }
                    break;
            }
            if (cell.m_progBar.m_bHasProBar)
            {
                Rectangle rectBar = cell.m_progBar.m_rectProgressBar;
                rectBar.Offset(m_nHViewOfset, m_nVViewOfset);
                e.Graphics.FillRectangle(Brushes.LightGray, rectBar);
                rectBar.Width = rectBar.Width * Math.Max(0, Math.Min(100, cell.m_progBar.m_nStep)) / 100;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 122, 204)))
                {
                    e.Graphics.FillRectangle(brush, rectBar);
                }
            }
        }

        /// <summary>
        /// Draws the cell image centred in rect, scaled down to fit, at the cell's transparency.
        /// </summary>
        private void DrawCellImage(Graphics g, Cell cell, Rectangle rect)
        {
            Image img = cell.m_image;
            if (img == null || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            float fScale = Math.Min(1f, Math.Min((float)rect.Width / img.Width, (float)rect.Height / img.Height));
            int nW = Math.Max(1, (int)(img.Width * fScale));
            int nH = Math.Max(1, (int)(img.Height * fScale));
            Rectangle rectDest = new Rectangle(rect.X + (rect.Width - nW) / 2, rect.Y + (rect.Height - nH) / 2, nW, nH);
            if (cell.GetTransparency() < 1f)
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = cell.GetTransparency();
                using (ImageAttributes attr = new ImageAttributes())
                {
                    attr.SetColorMatrix(matrix);
                    g.DrawImage(img, rectDest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
                }
            }
            else
            {
                g.DrawImage(img, rectDest);
            }
        }

        /// <summary>
        /// A 12 px check box: blue with a white tick when checked, blue border on hover.
        /// </summary>
        protected void drawcheckbox(PaintEventArgs e, Rectangle rect, bool bChecked, bool bHover)
        {
            Color colorBlue = Color.FromArgb(73, 119, 240);
            if (bChecked)
            {
                using (SolidBrush brush = new SolidBrush(colorBlue))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
                using (Pen pen = new Pen(Color.White, 2))
                {
                    e.Graphics.DrawLines(pen, new Point[] {
                        new Point(rect.X + 2, rect.Y + rect.Height / 2),
                        new Point(rect.X + rect.Width / 2 - 1, rect.Bottom - 3),
                        new Point(rect.Right - 2, rect.Y + 3) });
                }
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, rect);
                using (Pen pen = new Pen(bHover ? colorBlue : Color.FromArgb(180, 180, 180)))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }
        #endregion

        #region 鼠标
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            if (m_txtFileNameBox.Visible && !m_txtFileNameBox.Bounds.Contains(e.Location))
            {
                DistoryEditBox();
            }
            if (e.Button == MouseButtons.Left && ScrollBarMouseDown(e.Location))
            {
                m_bNeedRefresh = true;
                base.OnMouseDown(e);
                return;
            }
            bool bCtrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            bool bShift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            m_bMutiSelect = bCtrl || bShift;
            int nHit = HitItem(e.Location);
            foreach (Item item in m_listItems)
            {
                item.m_bMouseDown = false;
            }
            if (nHit >= 0 && m_listItems[nHit].m_bEnable)
            {
                Item item = m_listItems[nHit];
                item.m_bMouseDown = e.Button == MouseButtons.Left;
                if (e.Button == MouseButtons.Right)
                {
                    if (!item.m_bSelect)
                    {
                        SelectAll(false);
                        item.m_bSelect = true;
                    }
                }
                else if (bCtrl || HitCheckBox(nHit, e.Location))
                {
                    item.m_bSelect = !item.m_bSelect;
                }
                else if (bShift && m_nLastClickItem >= 0 && m_nLastClickItem < m_listItems.Count)
                {
                    SelectAll(false);
                    for (int i = Math.Min(nHit, m_nLastClickItem); i <= Math.Max(nHit, m_nLastClickItem); i++)
                    {
                        m_listItems[i].m_bSelect = true;
                    }
                }
                else if (!item.m_bSelect)
                {
                    SelectAll(false);
                    item.m_bSelect = true;
                }
                if (!bShift)
                {
                    m_nLastClickItem = nHit;
                }
                UpdateSelectAllFlag();
            }
            else if (nHit < 0 && !bCtrl && !(m_nDisplayMode == DISPLAY_MODE.MODE_LIST && e.Y < m_listHead.m_rectHead.Height))
            {
                SelectAll(false);
                UpdateSelectAllFlag();
            }
            if (e.Button == MouseButtons.Left)
            {
                m_bMouseDown = true;
            }
            m_bNeedRefresh = true;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Handles a press on a scroll bar: the slider starts a drag, the arrows step, and the
        /// track pages. Returns false when the press is not on a shown bar.
        /// </summary>
        private bool ScrollBarMouseDown(Point point)
        {
            if (m_bVScroll && m_DorderixVscroll.GetScrollArea().Contains(point))
            {
                if (m_DorderixVscroll.rectSlider.Contains(point))
                {
                    m_DorderixVscroll.bMouseDown = true;
                    m_DorderixVscroll.SetPointDown(point);
                    m_bSliderMouseDown = true;
                }
                else if (m_DorderixVscroll.rectSliderArea.Contains(point))
                {
                    m_nVViewOfset += point.Y < m_DorderixVscroll.rectSlider.Y ? ViewHeight : -ViewHeight;
                    LimitViewOfst();
                    CorrelateViewScroll();
                }
                else
                {
                    m_nVViewOfset += m_DorderixVscroll.rectUpBtn.Contains(point) ? m_nItemHeight : -m_nItemHeight;
                    LimitViewOfst();
                    CorrelateViewScroll();
                    m_DorderixVscroll.BtnClkCheck(point);
                    m_DorderixVscroll.SetCurPos((float)-m_nVViewOfset / m_nVViewHeight);
                }
                return true;
            }
            if (m_bHScroll && m_DorderixHscroll.GetScrollArea().Contains(point))
            {
                if (m_DorderixHscroll.rectSlider.Contains(point))
                {
                    m_DorderixHscroll.bMouseDown = true;
                    m_DorderixHscroll.SetPointDown(point);
                    m_bSliderMouseDown = true;
                }
                else if (m_DorderixHscroll.rectSliderArea.Contains(point))
                {
                    m_nHViewOfset += point.X < m_DorderixHscroll.rectSlider.X ? ViewWidth : -ViewWidth;
                    LimitViewOfst();
                    CorrelateViewScroll();
                }
                else
                {
                    m_nHViewOfset += m_DorderixHscroll.rectUpBtn.Contains(point) ? 20 : -20;
                    LimitViewOfst();
                    CorrelateViewScroll();
                    m_DorderixHscroll.BtnClkCheck(point);
                    m_DorderixHscroll.SetCurPos((float)-m_nHViewOfset / m_nHViewWidth);
                }
                return true;
            }
            return false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (m_DorderixVscroll.bMouseDown)
            {
                m_DorderixVscroll.UpdateSliderPos(e.Location);
                ScrollFromSlider();
                m_txtFileNameBox.Visible = false;
            }
            else if (m_DorderixHscroll.bMouseDown)
            {
                m_DorderixHscroll.UpdateSliderPos(e.Location);
                ScrollFromSlider();
                m_txtFileNameBox.Visible = false;
            }
            m_DorderixVscroll.BtnHovCheck(e.Location);
            m_DorderixHscroll.BtnHovCheck(e.Location);
            m_DorderixVscroll.bMouseHover = m_DorderixVscroll.bMouseDown || (m_bVScroll && m_DorderixVscroll.rectSlider.Contains(e.Location));
            m_DorderixHscroll.bMouseHover = m_DorderixHscroll.bMouseDown || (m_bHScroll && m_DorderixHscroll.rectSlider.Contains(e.Location));

            int nHit = m_bSliderMouseDown ? -1 : HitItem(e.Location);
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Item item = m_listItems[i];
                item.m_bMouseMove = (i == nHit);
                if (item.m_listCell.Count > 0)
                {
                    item.m_listCell[0].Ismoveoncheck = (i == nHit) && HitCheckBox(i, e.Location);
                }
            }
            m_bNeedRefresh = true;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A plain click on one of several selected rows keeps only that row selected.
            if (e.Button == MouseButtons.Left && m_bMouseDown && !m_bMutiSelect && !m_bSliderMouseDown)
            {
                int nHit = HitItem(e.Location);
                if (nHit >= 0 && m_listItems[nHit].m_bMouseDown && m_listItems[nHit].m_bSelect
                    && !HitCheckBox(nHit, e.Location) && GetSelectCount() > 1)
                {
                    SelectAll(false);
                    m_listItems[nHit].m_bSelect = true;
                    UpdateSelectAllFlag();
                }
            }
            m_DorderixVscroll.bMouseDown = false;
            m_DorderixHscroll.bMouseDown = false;
            m_DorderixVscroll.BtnClkCheck(new Point(0, 0));
            m_DorderixHscroll.BtnClkCheck(new Point(0, 0));
            foreach (Item item in m_listItems)
            {
                item.m_bMouseDown = false;
            }
            m_bSliderMouseDown = false;
            m_bMouseDown = false;
            m_bMutiSelect = false;
            m_bNeedRefresh = true;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_bVScroll)
            {
                DistoryEditBox();
                // One notch (Delta 120) moves one row.
                m_nVViewOfset += e.Delta * Math.Max(m_nItemHeight, 12) / 120;
                LimitViewOfst();
                CorrelateViewScroll();
                m_bNeedRefresh = true;
            }
            base.OnMouseWheel(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            foreach (Item item in m_listItems)
            {
                item.m_bMouseMove = false;
            }
            m_DorderixVscroll.bMouseHover = false;
            m_DorderixHscroll.bMouseHover = false;
            m_bNeedRefresh = true;
            base.OnMouseLeave(e);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timerRefresh.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
