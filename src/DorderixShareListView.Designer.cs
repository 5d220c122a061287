using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SoldeMex
{
    /// <summary>
    /// 类名：DorderixListView 
    /// 功能：资源浏览器列表控件
    /// 版本：20130097
    /// </summary>
    public class DorderixShareListView : BaseListShare
    {
        private List<string>       m_strHeadCell;
        public LIST_MODE           m_nListMode;
        protected int              m_nColCount;
        protected int              m_nRowCount;
        protected bool             m_bAutoSort;
        protected SORT_TYPE        m_sortType;
        protected bool             m_bOrderSeq;
        public int                 m_nCellOffset;
        protected String           m_strCurrentPath;
        public int                 m_nCntCol;
        public int                 m_nMinimumColoumSpacing;

        private CNPOPSOFT.Controls.LoadingCircle loadingCircle;
        private bool bTriangelForword = true;

        private CNPOPSOFT.Controls.LoadingCircle createFileLoadingCircle;
        /// <summary>
        /// 是否排序
        /// </summary>
        [CategoryAttribute("是否排序")]
        public bool BeSort
        {
            set { m_bSort = value; Invalidate(); }
            get { return m_bSort; }
        }
        private bool m_bSort = true;

        public int moseMove = 0;

        private bool m_bInvaildMenuPoup = true;//若在菜单高亮文件存在false

        protected int m_nContinueDragCount = 0;
        #region CLASS
        public enum LIST_MODE
        {
            LIST_FILE = 0,
            LIST_SEARCH,
            LIST_DISK,
            LIST_SHARE
        }

        public enum SORT_TYPE
        {
            DEFAULT_SORT = 0,
            NAME_SORT,
            MODIFY_SORT,
            TYPE_SORT,
            SIZE_SORT
        }
        #endregion

        #region Action
        public event ItemHandle ItemContinueDrag;
        public event ItemHandle ItemDragDropOut;
        #endregion
        #region Menu
        public event ItemHandle ItemMenuClick;
        #endregion
        #region Item Menu Poup
        public event ItemHandle ItemPoupMenuClickEvent;
        #endregion
        #region Move Copy
        public event ItemHandle ItemFileMoveCopy;
        public event ItemHandle ItemFileCutMove;
        public event ItemHandle ItemFilePreCut;
        public event ItemHandle ItemFilePreCopy;
        #endregion

        private bool m_bSortByNameAndIncrease = true;
        private bool m_bSortByyMTimeAndIncrease = true;
        private bool m_bSortByTypeAndIncrease = true;
        private bool m_bSortBySizeAndIncrease = true;

        protected ContextMenuStrip  m_MenuPoup = new ContextMenuStrip();
        protected ContextMenuStrip  m_MenuItemPoup = new ContextMenuStrip();

        public System.Windows.Forms.ToolTip m_ToolTip1 = new System.Windows.Forms.ToolTip();
        #region Event

        public event ItemHandle ItemDisplayMode;
        public event ItemHandle ItemSortState;
        public event ItemHandle ItemDisplayState;

        #endregion
        #region Widget
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Action
        /// <summary>
        /// 构造
        /// </summary>
        public DorderixShareListView()
        {
            InitializeComponent();
            m_ToolTip1.AutoPopDelay = 10000;
        }
        #endregion

        #region Event

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            m_nColCount = 0;
            m_nRowCount = 0;
            m_nCntCol = 0;
            m_nCellOffset = 0;
            m_nItemHeight = 0;
            m_nItemWidth = 0;
            m_nMinimumColoumSpacing = 80;
            m_bAutoSort = true;
            m_bOrderSeq = true;
            m_bPreDragDropOut = false;

            m_sortType = SORT_TYPE.MODIFY_SORT;

            m_nDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            m_nListMode = LIST_MODE.LIST_FILE;
            m_strHeadCell = new List<string>();
            SetListHead();

            m_imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            m_imgList.ImageSize = new Size(64, 64);
            CalRowAndCol();

            loadingCircle.Hide();
            createFileLoadingCircle.Hide();

            m_ToolTip1.Hide(this);
        }

        public void SetLoadingCircle(bool bShow = true)
        {
            loadingCircle.Width = 300;
            loadingCircle.Height = 300;
            loadingCircle.SetLocation(new Point((this.Width - loadingCircle.Width) / 2, (this.Height - loadingCircle.Height) / 2));
            loadingCircle.SetCircleAppearance(20, 5, 35, 45);
            if (bShow)
            {
                loadingCircle.Show();
            }
            else
            {
                loadingCircle.Hide();
            }
        }

        public void SetLoadingCircle(int nRow, bool bShow = true)
        {
            if (nRow < m_listItems.Count)
            {
                Item item = m_listItems[nRow];
                if (item.m_listCell.Count > 0)
                {
                    loadingCircle.SetLocation(new Point(item.m_listCell[0].m_rectImage.Location.X, item.m_listCell[0].m_rectImage.Location.Y));
                    loadingCircle.Width = item.m_listCell[0].m_rectImage.Width;
                    loadingCircle.Height = item.m_listCell[0].m_rectImage.Height;
                    if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        loadingCircle.SetCircleAppearance(20, 5, 16, 22);
                    }
                    else if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                    {
                        loadingCircle.SetCircleAppearance(15, 3, 6, 12);
                    }
                    else
                    {
                        loadingCircle.SetCircleAppearance(12, 2, 4, 6);
                    }
                }
            }
            if (bShow)
            {
                loadingCircle.Show();
            }
            else
            {
                loadingCircle.Hide();
            }
        }
        /// <summary>
        /// 新建文件夹加载事件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="bShow"></param>
        public void SetCreateFileLoadingCircle(string fileName, bool bShow = true)
        {
            Item tmpItem = GetItemByFileName(fileName);
            if (tmpItem != null && tmpItem.m_listCell.Count > 0)
            {
                createFileLoadingCircle.SetLocation(new Point(tmpItem.m_listCell[0].m_rectImage.Location.X, tmpItem.m_listCell[0].m_rectImage.Location.Y));
                createFileLoadingCircle.Width = tmpItem.m_listCell[0].m_rectImage.Width;
                createFileLoadingCircle.Height = tmpItem.m_listCell[0].m_rectImage.Height;
                if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                {
                    createFileLoadingCircle.SetCircleAppearance(20, 5, 16, 22);
                }
                else if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                {
                    createFileLoadingCircle.SetCircleAppearance(15, 3, 6, 12);
                }
                else
                {
                    createFileLoadingCircle.SetCircleAppearance(12, 2, 4, 6);
                }
            }
            
            if (tmpItem != null)
            {
                if (bShow)
                {
                    createFileLoadingCircle.Show();
                    tmpItem.m_bCreate = true;
                }
                else
                {
                    createFileLoadingCircle.Hide();
                    tmpItem.m_bCreate = false;
                }
            }
            if (bShow)
            {
                createFileLoadingCircle.Show();
            }
            else
            {
                createFileLoadingCircle.Hide();
            }
        }

        public bool IsCreateLoadCircleVisible()
        {
            return createFileLoadingCircle.Visible;
        }

        /// <summary>
        /// 设置列数
        /// </summary>
        /// <param name="cntCol">列数</param>
        public void SetColumnCount(int cntCol)
        {
            m_nCntCol = cntCol;
        }

        /// <summary>
        /// 初始化首行
        /// </summary>
        /// <param name="strHeadCell"></param>
        ///
        public void InitHead(string[] strHeadCell)
        {
            if(null==strHeadCell||strHeadCell.Length==0)
            {
                return;
            }
            foreach (string str in strHeadCell)
            {
                m_strHeadCell.Add(str);
            }
        }

        /// <summary>
        /// 鼠标 右键弹出菜单
        /// </summary>
        public void InitMenuStrip()
        {
            m_MenuPoup = null;
            m_MenuPoup = new ContextMenuStrip();
            m_MenuItemPoup = null;
            m_MenuItemPoup = new ContextMenuStrip();
            m_MenuPoup.BackColor = Color.FromArgb(255, 255, 255);

            ToolStripMenuItem item = new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf"));
            item.Click += new EventHandler(ItemMenuClick.Invoke);
            m_MenuPoup.Items.Add(item);
 
        /************************************************************************/
        // * 分享图标菜单栏选项
        /************************************************************************/
            item = new ToolStripMenuItem(LanguageResx.GetLanResx("copylinkAsf"));
            item.Click += ItemPoupMenuClick;
            m_MenuItemPoup.Items.Add(item);

            item = new ToolStripMenuItem(LanguageResx.GetLanResx("cancelshareAsf"));
            item.Click += ItemPoupMenuClick;
            m_MenuItemPoup.Items.Add(item);
           
        }
        public void RefreshMenuItem()
        {
            if (m_MenuItemPoup.Items.Count > 1)
            {
                m_MenuItemPoup.Items[0].Text = LanguageResx.GetLanResx("copylinkAsf");
                m_MenuItemPoup.Items[1].Text = LanguageResx.GetLanResx("cancelshareAsf");
            }

            if (m_MenuPoup.Items.Count > 0)
            {
                m_MenuPoup.Items[0].Text = LanguageResx.GetLanResx("rfMsf");
            }
        }
        public void RefreshHeadCell()
        {
            if (m_strHeadCell != null && m_strHeadCell.Count > 0)
            {
            } 
        }
        private void MenuClickHandle(Object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            if(item.Text==LanguageResx.GetLanResx("cutMsf"))
            {
                 
            }
        }

        public void EnableMenuPoup(bool bEnable)
        {
            m_bInvaildMenuPoup = bEnable;
        }

        public void LoadMenuStripCreateFile(string[] strListDrop, string[] strListDropExt)
        {
            if (m_MenuPoup != null)
            {
                if (m_MenuPoup.Items.Count > 4 && m_MenuPoup.Items[4] != null)
                {
                    ToolStripItem item;
                    int i = 0; 

                    item = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
                    int nIndex = IcoIndex("文件夹", true) * 3 + 1;
                    if (nIndex >= 0 && nIndex < m_imgList.Images.Count)
                    {
                        item.Image = m_imgList.Images[nIndex];
                    }
                    if (ItemMenuClick != null)
                    {
                        item.Click += new EventHandler(ItemMenuClick.Invoke);
                    }

                    ((ToolStripDropDownItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                    foreach (string str in strListDrop)
                    {
                        if (null == str)
                        {
                            continue;
                        }
                        item = new ToolStripMenuItem(str);
                        nIndex = IcoIndex(strListDropExt[i], false) * 3 + 1;
                        if (nIndex >= 0 && nIndex < m_imgList.Images.Count)
                        {
                            item.Image = m_imgList.Images[nIndex];
                        }
                        if (ItemMenuClick != null)
                        {
                            item.Click += new EventHandler(ItemMenuClick.Invoke);
                        }

                        ((ToolStripDropDownItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 显示模式菜单响应
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void DisPlayModeChange(Object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            string strMenu = item.Text;
            
            DisPlayModeChangeAndSetMenuState(strMenu);
            if (LanguageResx.GetLanResx("lIconMsf") == item.Text)
            {
                if (ItemDisplayState != null)
                {
                    ItemDisplayState(LanguageResx.GetLanResx("lIconMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("mIconMsf") == item.Text)
            {
                if (ItemDisplayState != null)
                {
                    ItemDisplayState(LanguageResx.GetLanResx("mIconMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("detailMsf") == item.Text)
            {
                if (ItemDisplayState != null)
                {
                    ItemDisplayState(LanguageResx.GetLanResx("detailMsf"), new EventArgs());
                }
            }
        }

        public void DisPlayModeChangeAndSetMenuState(string strMenu, bool bSetMode = true)
        {
            if (m_MenuPoup == null || m_MenuPoup.Items.Count == 0)
            {
                return;
            }
            if (((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems.Count < 3)
            {
                return;
            }
            ToolStripMenuItem item0 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[0];
            ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[1];
            ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[2];

            if (LanguageResx.GetLanResx("lIconMsf") == strMenu)
            {
                item0.Checked = true;
                item1.Checked = false;
                item2.Checked = false;
                if (bSetMode)
                {
                    SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
                }
            }
            else if (LanguageResx.GetLanResx("mIconMsf") == strMenu)
            {
                item1.Checked = true;
                item0.Checked = false;
                item2.Checked = false; 
                if (bSetMode)
                {
                    SetDisplayMode(DISPLAY_MODE.MODE_ICON);
                }
            }
            else if (LanguageResx.GetLanResx("detailMsf") == strMenu)
            {
                item2.Checked = true;
                item1.Checked = false;
                item0.Checked = false;
                if (bSetMode)
                {
                    SetDisplayMode(DISPLAY_MODE.MODE_LIST);
                }
            }
        }
        /// <summary>
        /// 文件排序菜单响应
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void SortList(Object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;

            SortListAndSetMenuState(item.Text);
            
            if (LanguageResx.GetLanResx("nameMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("nameMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("sizeMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("mtMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("mtMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("typeMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("typeMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("incMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("incMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == item.Text)
            {
                if (ItemSortState != null)
                {
                    ItemSortState(LanguageResx.GetLanResx("decMsf"), new EventArgs());
                }
            }
        }

        public void SetIncreaseFlag(bool bSortByNameAndIncrease, bool bSortByyMTimeAndIncrease,
                                     bool bSortByTypeAndIncrease, bool bSortBySizeAndIncrease)
        {
            m_bSortByNameAndIncrease = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease = bSortBySizeAndIncrease;
        }

        /// <summary>
        /// 设置排序菜单状态以及菜单栏，根据名字，大小，类型，修改时间，增序，降序
        /// </summary>
        /// <param name="strMenu"></param>
        public void SortListAndSetMenuState(string strMenu, bool bSort = true)
        {
            if (m_MenuPoup == null || m_MenuPoup.Items.Count < 2)
            {
                return;
            }
            if (((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
            {
                return;
            }
            ToolStripMenuItem item0 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0];
            ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[1];
            ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[2];
            ToolStripMenuItem item3 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[3];
            ToolStripMenuItem item5 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5];
            ToolStripMenuItem item6 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[6];
            if (LanguageResx.GetLanResx("nameMsf") == strMenu)
            {
                item0.Checked = true;
                item1.Checked = false;
                item2.Checked = false;
                item3.Checked = false;
                if (m_bSortByNameAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                if (bSort)
                {
                    SetSortType(SORT_TYPE.NAME_SORT);
                }

                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = false;
                item2.Checked = false;
                item3.Checked = true;
                if (m_bSortBySizeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                if (bSort)
                {
                    SetSortType(SORT_TYPE.SIZE_SORT);
                }

                m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);                                       
            }
            else if (LanguageResx.GetLanResx("mtMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = true;
                item2.Checked = false;
                item3.Checked = false;
                if (m_bSortByyMTimeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                if (bSort)
                {
                    SetSortType(SORT_TYPE.MODIFY_SORT);
                }
                m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
            else if (LanguageResx.GetLanResx("typeMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = false;
                item2.Checked = true;
                item3.Checked = false;
                if (m_bSortByTypeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                if (bSort)
                {
                    SetSortType(SORT_TYPE.TYPE_SORT);
                }
                m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
            else if (LanguageResx.GetLanResx("incMsf") == strMenu)
            {
                if (item5.Checked)
                {
                    return;
                }
                if (item0.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.NAME_SORT);
                    }
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (item1.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.MODIFY_SORT);
                    }
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (item3.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.SIZE_SORT);
                    }
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (item2.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.TYPE_SORT);
                    }
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == strMenu)
            {
                if (item6.Checked)
                {
                    return;
                }
                if (item0.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    if(bSort){
                    SetSortType(SORT_TYPE.NAME_SORT);
                    }
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (item1.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    if(bSort){
                    SetSortType(SORT_TYPE.MODIFY_SORT);
                    }
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (item3.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.SIZE_SORT);
                    }
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (item2.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.TYPE_SORT);
                    }
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
        }
        /// <summary>
        /// 设置排序菜单状态以及菜单栏，根据名字，大小，类型，修改时间，增序，降序
        /// </summary>
        /// <param name="strMenu"></param>
        public void SetMenuState(string strMenu,bool bOrder = true)
        {
            if (m_MenuPoup == null || m_MenuPoup.Items.Count < 2)
            {
                return;
            }
            if (((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
            {
                return;
            }
            ToolStripMenuItem item0 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0];
            ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[1];
            ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[2];
            ToolStripMenuItem item3 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[3];
            ToolStripMenuItem item5 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5];
            ToolStripMenuItem item6 = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[6];
            if (LanguageResx.GetLanResx("nameMsf") == strMenu)
            {
                item0.Checked = true;
                item1.Checked = false;
                item2.Checked = false;
                item3.Checked = false;
                if (m_bSortByNameAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                m_bSortByNameAndIncrease = bOrder;
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = false;
                item2.Checked = false;
                item3.Checked = true;
                if (m_bSortBySizeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                m_bSortBySizeAndIncrease = bOrder;
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);  
            }
            else if (LanguageResx.GetLanResx("mtMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = true;
                item2.Checked = false;
                item3.Checked = false;
                if (m_bSortByyMTimeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                m_bSortByyMTimeAndIncrease = bOrder;
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
            else if (LanguageResx.GetLanResx("typeMsf") == strMenu)
            {
                item0.Checked = false;
                item1.Checked = false;
                item2.Checked = true;
                item3.Checked = false;
                if (m_bSortByTypeAndIncrease)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                }
                else
                {
                    item5.Checked = false;
                    item6.Checked = true;
                }
                m_bSortByTypeAndIncrease = bOrder;
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
            else if (LanguageResx.GetLanResx("incMsf") == strMenu)
            {
                if (item5.Checked)
                {
                    return;
                }
                if (item0.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    m_bSortByNameAndIncrease = bOrder;
                }
                else if (item1.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    m_bSortByyMTimeAndIncrease = bOrder;
                }
                else if (item3.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    m_bSortBySizeAndIncrease = bOrder;
                }
                else if (item2.Checked)
                {
                    item5.Checked = true;
                    item6.Checked = false;
                    m_bSortByTypeAndIncrease = bOrder;
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == strMenu)
            {
                if (item6.Checked)
                {
                    return;
                }
                if (item0.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    m_bSortByNameAndIncrease = bOrder;
                }
                else if (item1.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    m_bSortByyMTimeAndIncrease = bOrder;
                }
                else if (item3.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    m_bSortBySizeAndIncrease = bOrder;
                }
                else if (item2.Checked)
                {
                    item5.Checked = false;
                    item6.Checked = true;
                    m_bSortByTypeAndIncrease = bOrder;
                }
            }
        }

        /// <summary>
        /// 菜单栏点击事件，item菜单
        /// </summary>
        private void ItemPoupMenuClick(Object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            if (ItemPoupMenuClickEvent != null)
            {
                ItemPoupMenuClickEvent(item.Text, e);
            }
        }

        /// <summary>
        /// 设置列表 列表头
        /// </summary>
        public void SetListHead() 
        {
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_listHead.m_rectHead.Location = new Point(2, 0);
                m_listHead.m_rectHead.Height = 25;
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    m_listHead.m_rectHead.Width = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X
                                                    + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
                
            }

            else if(m_nDisplayMode == DISPLAY_MODE.MODE_ICON)
            {
                
                m_listHead.m_rectHead.Location = new Point(0, 0);
                m_listHead.m_rectHead.Height = 0;
                m_listHead.m_rectHead.Width = 0;
            }

            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }

        /// <summary>
        /// 设置listhead每个head的宽度
        /// </summary>
        /// <param name="nCellIndex"></param>
        /// <param name="nWidth"></param>
        public void SetHeadCellWidthByIndex(int nCellIndex, int nWidth)
        {
            m_listHead.SetHeadCellWidth(nCellIndex, nWidth);
            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }

        /// <summary>
        /// 检查文件名是否存在
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public bool CheckFileIsExistInList(string strFileName)
        {
            bool bExist = false;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Item item = m_listItems[i];
                string strItemFileName = item.GetCellValue("Name");
                if (strItemFileName == strFileName)
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }

        private void CheckFileName(ref string strFileName)
        {
            bool bFindName = false;
            int nAddNum = 1;
            while (!bFindName)
            {
                bFindName = true;
                foreach (Item item in m_listItems)
                {
                    string strItemFileName = item.GetCellValue("Name");
                    if (strFileName == strItemFileName)
                    {
                        if (strFileName.Contains("(" + (nAddNum-1) + ")"))
                        {
                            strFileName = strFileName.Replace("(" + (nAddNum - 1) + ")", "(" + nAddNum + ")");
                            bFindName = false;

                            nAddNum++;
                        }
                        else
                        {
                            if (strFileName.Contains("."))
                            {
                                strFileName = strFileName.Replace(".", "("+ nAddNum + ").");
                                bFindName = false;

                                nAddNum++;
                            }
                            else
                            {
                                strFileName += "(" + nAddNum + ")";
                                bFindName = false;

                                nAddNum++;
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// 添加文件
        /// </summary>
        /// <param name="Fileinfo">文件信息</param>
        /// <param name="bForce">是否强制添加，强制添加自动在添加文件后面加上标记</param>
        public void AddFile(int rowIndex, string[] itemInfo, bool bForce = false)
        {
            if (bForce)
            {
                CheckFileName(ref itemInfo[0]);
            }

            AddItem(rowIndex, itemInfo);
        }

        public void AppendFile(string[] itemInfo, bool bForce = false)
        {
            int nRowIndex = m_listItems.Count;
            AddFile(nRowIndex, itemInfo, bForce);
            RefreshItemCell(nRowIndex);
            NeedRefresh();
        }

        /// <summary>
        /// 简易更新list显示，针对列表动作
        /// </summary>
        public void UpdateListDisplay()
        {
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                SetListHead();
            }

            CalRowAndCol();

            InitCell();

            UpdateItemRect();

            CorrelateViewScroll();

            UpdateScroll();

            loadingCircle.Hide();
        }

        public void UpdateList(int nItemIdx)
        {
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                SetListHead();
            }

            CalRowAndCol();

            UpdateItem(nItemIdx);

            CorrelateViewScroll();

            UpdateScroll();

            loadingCircle.Hide();
        }

        /// <summary>
        /// 清空列表文件
        /// </summary>
        public void ClearAllFile()
        {
            if (m_listItems != null)
            {
                foreach (Item item in m_listItems)
                {
                    foreach (Cell cell in item.m_listCell)
                    {
                        if (cell.m_image != null)
                        {
                            cell.m_image.Dispose();
                        }
                    }
                    if (item.CellHasButton())
                    {
                        foreach (Cell cell in item.m_listCell)
                        {
                            if (cell.GetCellBtnCount() > 0)
                            {
                                for (int i = 0; i < cell.GetCellBtnCount(); i++)
                                {
                                    DorderixButton btn = cell.GetCellButtonInstance(i);
                                    Controls.Remove(btn);
                                }
                            }
                        }
                    }
                }
                for (int i = 0; i < m_listItems.Count; i++) 
                {
                    Controls.Remove(m_listItems[i].reNameLoadingCircle);
                }
                m_listItems.Clear();
            }
            choseindex = -1;
            CalRowAndCol();

            m_nVViewOfset = 0;
            m_nHViewOfset = 0;
            EditBoxHide();
        }

        public bool UpdateListItem(int nRowNum, string strCellDesc, string strValue)
        {
            bool bRet = false;

            m_listItems[nRowNum].ModifyInfoValue(strCellDesc, strValue);

            UpdateText(nRowNum);
            return bRet;
        }

        /// <summary>
        /// 清空列表头和信息序列部分
        /// </summary>
        public void ClearHeadAndInfoIndex()
        {
            if (m_strHeadCell!=null)
            {
                m_strHeadCell.Clear();
            }

            if (m_strItemIndexInfo != null)
            {
                m_strItemIndexInfo.Clear();
            }

            if (m_listHead.m_listHeadCells != null)
            {
                m_listHead.m_listHeadCells.Clear();
            }
        }

        /// <summary>
        /// 计算一个资源浏览器
        /// </summary>
        /// <returns></returns>
        private void CalRowAndCol()
        {
            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
            {
                m_nItemHeight = 64;
                m_nItemWidth = 64;
                if (m_bVScroll)
                {
                    m_nColCount = (this.Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    if ((this.Width - m_DorderixVscroll.nWidth) - m_nColCount * m_nItemWidth < (m_nItemWidth / 2))
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = this.Width / m_nItemWidth;
                    if (this.Width - m_nColCount * m_nItemWidth < (m_nItemWidth / 2))
                    {
                        m_nColCount--;
                    }
                }
                
                
                if (m_nColCount < 1)
                {
                    m_nColCount = 1;
                }
                
                m_nRowCount = this.Height / m_nItemHeight;
            }
            else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                m_nItemHeight = 128;
                m_nItemWidth = 128;
                if (m_bVScroll)
                {
                    m_nColCount = (this.Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    if ((this.Width - m_DorderixVscroll.nWidth) - m_nColCount * m_nItemWidth < (m_nItemWidth/2))
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = this.Width / m_nItemWidth;
                    if (this.Width- m_nColCount * m_nItemWidth < (m_nItemWidth / 2))
                    {
                        m_nColCount--;
                    }
                }
                
                if (m_nColCount < 1)
                {
                    m_nColCount = 1;
                }

                m_nRowCount = this.Height / m_nItemHeight;
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_nItemHeight = 28;
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    m_nItemWidth = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X
                                                + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
                m_nColCount = 1;
            }

            if ((DISPLAY_MODE.MODE_ICON == m_nDisplayMode) || (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode))
            {
                if (m_listItems != null)
                {
                    if (m_listItems.Count > m_nRowCount * m_nColCount)
                    {
                        m_bVScroll = true;
                        m_nVViewHeight = (int)((float)(m_listItems.Count / (float)m_nColCount + 1) * m_nItemHeight);
                        m_nHViewWidth = Width;
                    }
                    else
                    {
                        m_bVScroll = false;
                        m_nVViewHeight = this.Height;
                        m_nHViewWidth = this.Width;
                    }
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                if (m_bHScroll)
                {
                    m_nRowCount = (this.Height - m_listHead.m_rectHead.Height - m_DorderixHscroll.nHeight) / m_nItemHeight;
                    if (m_listItems != null)
                    {
                        if (m_listItems.Count > m_nRowCount * m_nColCount)
                        {
                            m_bVScroll = true;
                            m_nVViewHeight = (int)((float)m_listItems.Count / m_nColCount *m_nItemHeight + m_DorderixHscroll.nHeight + m_listHead.m_rectHead.Height);                            
                        }
                        else
                        {
                            m_bVScroll = false;
                            m_nVViewHeight = this.Height;
                            m_nHViewWidth = this.Width;
                        }
                    }
                }
                else
                {
                    m_nRowCount = (this.Height - m_listHead.m_rectHead.Height) / m_nItemHeight;
                    if (m_listItems != null)
                    {
                        if (m_listItems.Count > m_nRowCount*m_nColCount)
                        {
                            m_bVScroll = true;
                            if (choseindex == -1)
                            {
                                m_nVViewHeight = (int)((float)(m_listItems.Count) / m_nColCount * m_nItemHeight) + m_listHead.m_rectHead.Height;
                            }
                            else
                            {
                                m_nVViewHeight = (int)((float)(m_listItems.Count) / m_nColCount * m_nItemHeight + 48) + m_listHead.m_rectHead.Height;
                            }                                                        
                        }
                        else
                        {
                            m_bVScroll = false;
                            m_nVViewHeight = this.Height;
                        }
                    }
                }
                if (m_bVScroll)
                {
                    if (m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width + m_DorderixVscroll.nWidth > Width)
                    {
                        m_bHScroll = true;
                        m_nHViewWidth = m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width + m_DorderixVscroll.nWidth;
                    }
                    else
                    {
                        m_bHScroll = false;
                        m_nHViewWidth = Width;
                    }
                }
                else
                {
                    if (m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width > Width)
                    {
                        m_bHScroll = true;
                        m_nHViewWidth = m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width;
                    }
                    else
                    {
                        m_bHScroll = false;
                        m_nHViewWidth = Width;
                    }
                }
            }             
        }

        /// <summary>
        /// 初始化map数组
        /// </summary>
        private void InitCell()
        {
            int i = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (i = 0; i < m_listItems.Count; i++)
                {
                    RefreshItemCell(i);
                }
            }
        }

        /// <summary>
        /// 刷新单条文件项
        /// </summary>
        /// <param name="n"></param>
        public void RefreshItemCell(int n)
        {
            int barlen = 0;
            if (m_bVScroll)
            {
                barlen = m_DorderixVscroll.nWidth;
            }
            if (m_listItems.Count <= n)
            {
                return;
            }
            Item item;
            Rectangle rectTmpItem = new Rectangle(0, 0, m_nItemWidth-2,m_nItemHeight-2);
            item = m_listItems[n].Clone();
            item.m_listCell.Clear();
            if ((DISPLAY_MODE.MODE_ICON == m_nDisplayMode) || (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode))
            {
                int nIcon = 0;
                if (item.m_ItemInfo.ContainsKey("Format"))
                {
                    if (item.m_ItemInfo.ContainsKey("Type"))
                    {
                        if (item.m_ItemInfo["Type"].Contains("udisk"))
                        {
                            nIcon = IcoIndex("usb_normal", false) * 3;
                        }
                        else if (item.m_ItemInfo["Type"].Contains("sd"))
                        {
                            nIcon = IcoIndex("sd_normal", false) * 3;
                        }
                        else
                        {
                            nIcon = IcoIndex("disk", false) * 3;
                        }
                    }
                    else
                    {
                        nIcon = IcoIndex("disk", false) * 3;
                    }
                    
                }
                else if (item.m_ItemInfo.ContainsKey("IsDir"))
                {
                    if (item.m_ItemInfo.ContainsKey("FilesNumbers"))
                    {
                        if ("1" == item.m_ItemInfo["FilesNumbers"])
                        {
                            nIcon = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"])) * 3;
                        }
                        else
                        {
                            nIcon = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"]), true) * 3;
                        }
                    }
                    else
                    { //如果没有文件数目键值，默认文件
                        nIcon = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"])) * 3;
                    }
                }
                if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                {
                    nIcon++;
                }

                //设置item矩形框
                rectTmpItem.X = (int)(m_nItemWidth * (n % m_nColCount) + 2 + (Width - barlen - m_nColCount * m_nItemWidth) / 2);
                rectTmpItem.Y = (int)(m_nItemHeight * (n/ m_nColCount) + 2);
                item.m_rectItem = rectTmpItem;
                if (rectTmpItem.Y < Height)
                {
                    if (nIcon >= m_imgList.Images.Count)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Icon");
                        return;
                    }
                    Image img = m_imgList.Images[nIcon];
                    item.AddCell(item.m_ItemInfo["Name"], img, item.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                }
                else
                {
                    item.AddCell(item.m_ItemInfo["Name"], nIcon, item.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                item.m_rectItem = rectTmpItem;
                rectTmpItem.Y += m_nItemHeight;
                //设置文件使用的图片索引
                int nIcon = 0;
                if (item.m_ItemInfo.ContainsKey("Format"))
                {
                    if (item.m_ItemInfo["Type"].Contains("udisk"))
                    {
                        nIcon = IcoIndex("usb_normal", false) * 3 + 2;
                    }
                    else if ((item.m_ItemInfo["Type"].Contains("sd")))
                    {
                        nIcon = IcoIndex("sd_normal", false) * 3 + 2;
                    }
                    else
                    {
                        nIcon = IcoIndex("disk", false) * 3 + 2;
                    }
                }
                else if (item.m_ItemInfo.ContainsKey("IsDir"))
                {
                    if (!item.m_ItemInfo.ContainsKey("FilesNumbers") || "1" == item.m_ItemInfo["FilesNumbers"])
                    {
                        nIcon = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"])) * 3 + 2;
                    }
                    else
                    {
                        nIcon = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"]), true) * 3 + 2;
                    }
                }
                else
                {   //没有文件类值，默认设置为文件夹
                    nIcon = IcoIndex(item.m_ItemInfo["Name"], true) * 3 + 2;
                }
                //添加item cell，
                Rectangle rectCell;
                for (int i = 0; i < m_strItemIndexInfo.Count; i++)
                {
                    
                    bool bIsVisible = true;
                    if (i < 5)
                    {
                        rectCell = new Rectangle(m_listHead.m_listHeadCells[i].m_rectHeadCell.X,
                                                item.m_rectItem.Y,
                                                m_listHead.m_listHeadCells[i].m_rectHeadCell.Width,
                                                item.m_rectItem.Height);
                    }
                    else if (m_strItemIndexInfo[i] == "linkpath")
                    {
                        rectCell = new Rectangle(63, 49, 160, 13);
                        bIsVisible = false;
                    }
                    else if (m_strItemIndexInfo[i] == "Excode")
                    {
                        rectCell = new Rectangle(260, 46, 110, 13);
                        bIsVisible = false;
                    }
                    else
                    {
                        continue;
                    }
                    strDateAndSize = item.m_ItemInfo[m_strItemIndexInfo[i]];
                    
                    
                    if (m_strItemIndexInfo[i] == "ShareTime")
                    {
                        DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        long lTime = 0;
                        try
                        {
                            lTime = long.Parse(item.m_ItemInfo[m_strItemIndexInfo[i]].Substring(0, 10)+"0000000");  //精确到毫秒
                        }
                        catch(Exception ex)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lTime Exception"+ex.Message);
                            lTime = 0;
                        }
                        TimeSpan toNow = new TimeSpan(lTime);
                        time = time.Add(toNow);
                        strDateAndSize = time.ToShortDateString() + " " + time.ToShortTimeString();
                    }
                    else if (m_strItemIndexInfo[i] == "FTime")
                    {
                        if (item.m_ItemInfo[m_strItemIndexInfo[i]] == "-1")
                        {
                            strDateAndSize = LanguageResx.GetLanResx("effectiveTime3");
                        }
                        else
                        {
                            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                            long lTime = 0;
                            long lcurTime = 0;
                            try
                            {
                                lTime = long.Parse(item.m_ItemInfo[m_strItemIndexInfo[i]] + "0000");  //精确到毫秒
                            }
                            catch (Exception ex)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lTime Exception" + ex.Message);
                                lTime = 0;
                            }
                            try
                            {
                                lcurTime = long.Parse(item.m_ItemInfo["CurrentTime"] + "0000");  //精确到毫秒
                            }
                            catch
                            {
                                lcurTime = 0;
                            }
                            TimeSpan toFTime = new TimeSpan(lTime);
                            DateTime fTime = time.Add(toFTime);
                            TimeSpan tsfTime = new TimeSpan(fTime.Ticks);
                            TimeSpan toCurTime = new TimeSpan(lcurTime);
                            DateTime curTime = time.Add(toCurTime);
                            TimeSpan tscurTime = new TimeSpan(curTime.Ticks);
                            TimeSpan cha = tsfTime.Subtract(tscurTime);
                            double day = cha.TotalDays; //相差的天数
                            if (day <= 0)
                            {
                                strDateAndSize = LanguageResx.GetLanResx("shareovertimeAsf");
                            }
                            else if (day >= 1)
                            {
                                strDateAndSize = ((int)day).ToString() + LanguageResx.GetLanResx("daysasf") + LanguageResx.GetLanResx("intimeasf");
                            }
                            else
                            {
                                double hour = cha.TotalHours;
                                if (hour >= 1)
                                {
                                    if (LanguageResx.GetLanguage() == LanguageResx.Language.EN){
                                        strDateAndSize = LanguageResx.GetLanResx("overtimeasf") + ((int)hour).ToString() + LanguageResx.GetLanResx("hoursAsf");
                                                                     }
                                    else
                                    {
                                        strDateAndSize = ((int)hour).ToString() + LanguageResx.GetLanResx("hoursAsf") + LanguageResx.GetLanResx("overtimeasf");
                                    }
                                }
                                else if (hour < 1)
                                {
                                    double minute = cha.TotalMinutes;
                                    if (minute >= 1)
                                    {
                                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                                        {
                                            strDateAndSize = LanguageResx.GetLanResx("overtimeasf") + ((int)minute).ToString() + LanguageResx.GetLanResx("minsAsf");
                                        }
                                        else
                                        {
                                            strDateAndSize = ((int)minute).ToString() + LanguageResx.GetLanResx("minsAsf") + LanguageResx.GetLanResx("overtimeasf");
                                        }
                                    }
                                    else
                                    {
                                        double sec = cha.TotalSeconds;
                                        if (LanguageResx.GetLanguage() == LanguageResx.Language.EN)
                                        {
                                            strDateAndSize = LanguageResx.GetLanResx("overtimeasf") + ((int)sec).ToString() + LanguageResx.GetLanResx("secAsf");
                                        }
                                        else
                                        {
                                            strDateAndSize = ((int)sec).ToString() + LanguageResx.GetLanResx("secAsf") + LanguageResx.GetLanResx("overtimeasf");
                                        }
                                    }
                                }
                            }
                        }
                    }       
                    if (i == 0)
                    {
                        if (item.m_ItemInfo.ContainsKey("Name"))
                        {
                            if (rectTmpItem.Y * n < Height)
                            {
                                if (nIcon >= m_imgList.Images.Count)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error List");
                                    return;
                                }
                                if (nIcon > 0 && nIcon < m_imgList.Images.Count)
                                {
                                    Image img = m_imgList.Images[nIcon];
                                    item.AddCell(item.m_ItemInfo["Name"], img, rectCell, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                                }
                            }
                            else
                            {
                            
                                item.AddCell(item.m_ItemInfo["Name"], nIcon, rectCell, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                            }

                        }
                    }
                    else
                    {
                        //文件选项中，增加文件大小
                        item.AddCell(strDateAndSize, rectCell, CellStyle.ONLYTXT, TextAlignment.TXT_LEFT, bIsVisible);
                    }
                    
                }
                //增加分享操作复制按钮
                Rectangle btnRect = new Rectangle(470, 39, 70, 26);

                //默认按钮不可见，在鼠标移动事件中决定是否显示按钮，而参数控制当前是否可以交互操作
                item.AddCell("复制", btnRect, CellStyle.ONLYTXT, TextAlignment.TXT_LEFT, false);
            }

            m_listItems[n] = item.Clone();
        }
        /// <summary>
        /// 更新列表中单项的信息
        /// </summary>
        /// <param name="nItem"></param>
        private void UpdateText(int nItem)
        {
            Item tmpItem = m_listItems[nItem].Clone();
            for (int i = 0; i < m_strItemIndexInfo.Count; i++)
            {
                if (m_strItemIndexInfo[i] == "Size")
                {
                    strDateAndSize = SizeToString(long.Parse(tmpItem.m_ItemInfo[m_strItemIndexInfo[i]]));
                    tmpItem.SetCellValue("Size", strDateAndSize);
                }
            }
            m_listItems[nItem] = tmpItem.Clone();
        }

        /// <summary>
        /// 更新item的坐标值
        /// </summary>
        private void UpdateItemRect()
        {
            CalRowAndCol();
            int i = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (i = 0; i < m_listItems.Count; i++)
                {
                    Item tmpItem = m_listItems[i].Clone();
                    if ((DISPLAY_MODE.MODE_ICON == m_nDisplayMode) || (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode))
                    {
                        if (m_bVScroll)
                        {
                            tmpItem.m_rectItem = new Rectangle((int)(m_nItemWidth * (i % m_nColCount) + 2 + (Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) / 2),
                                                            (m_nItemHeight * (i / m_nColCount) + 2),
                                                            m_nItemWidth-2,
                                                            m_nItemHeight-2);
                        }
                        else
                        {
                            tmpItem.m_rectItem = new Rectangle((int)(m_nItemWidth * (i % m_nColCount) + 2 + (Width - m_nColCount * m_nItemWidth) / 2),
                                                            (m_nItemHeight * (i / m_nColCount) + 2),
                                                            m_nItemWidth - 2,
                                                            m_nItemHeight - 2);
                        }                
                        tmpItem.UpdateShareCellRect(tmpItem.m_rectItem);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        //添加文件名cell
                        tmpItem.m_rectItem = new Rectangle(2, m_nItemHeight * i + 2+m_listHead.m_rectHead.Height, m_listHead.m_rectHead.Width, m_nItemHeight-2);
                        tmpItem.UpdateShareCellRect(tmpItem.m_rectItem);
                        //更新每个Cell 的宽度
                        for (int j = 0; j < m_listHead.m_listHeadCells.Count; j++)
                        {
                            tmpItem.m_listCell[j].m_rectCell.X = m_listHead.m_listHeadCells[j].m_rectHeadCell.X;
                            tmpItem.m_listCell[j].m_rectCell.Width = m_listHead.m_listHeadCells[j].m_rectHeadCell.Width; 
                        }
                        if (tmpItem.m_listCell.Count > 0) 
                        {
                            tmpItem.m_rectItem.Width = tmpItem.m_listCell[4].m_rectCell.X+tmpItem.m_listCell[4].m_rectCell.Width;
                        }
                    }
                    m_listItems[i] = tmpItem.Clone();
                }
            }
     
        }

        /// <summary>
        /// 更新item的坐标值
        /// </summary>
        private void UpdateItem(int nItem)
        {
            if (nItem < m_listItems.Count)
            {
                Item tmpItem = m_listItems[nItem].Clone();
                if ((DISPLAY_MODE.MODE_ICON == m_nDisplayMode) || (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode))
                {
                    tmpItem.m_rectItem = new Rectangle((int)(m_nItemWidth * (nItem % m_nColCount) + 2 + (Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) / 2),
                                                        (m_nItemHeight * (nItem / m_nColCount) + 2),
                                                        m_nItemWidth - 2,
                                                        m_nItemHeight - 2);
                    tmpItem.UpdateShareCellRect(tmpItem.m_rectItem);
                }
                else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                {
                    //添加文件名cell
                    if (choseindex == -1 || nItem<=choseindex)
                    {
                        tmpItem.m_rectItem = new Rectangle(2, m_nItemHeight * nItem + 2 + m_listHead.m_rectHead.Height, m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                    }
                    else
                    {
                        tmpItem.m_rectItem = new Rectangle(2, m_nItemHeight * nItem + 2 + m_listHead.m_rectHead.Height + 48, m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                    }
                    
                    tmpItem.UpdateShareCellRect(tmpItem.m_rectItem);
                    //更新每个Cell 的宽度
                    for (int j = 0; j < m_listHead.m_listHeadCells.Count; j++)
                    {
                            tmpItem.m_listCell[j].m_rectCell.X = m_listHead.m_listHeadCells[j].m_rectHeadCell.X;
                            tmpItem.m_listCell[j].m_rectCell.Width = m_listHead.m_listHeadCells[j].m_rectHeadCell.Width;
                    }
                    if (tmpItem.m_listCell.Count > 0)
                    {
                        tmpItem.m_rectItem.Width = tmpItem.m_listCell[4].m_rectCell.X + tmpItem.m_listCell[4].m_rectCell.Width;
                    }
                }
                m_listItems[nItem] = tmpItem.Clone();
            }
        }

        private void UpdateRenameCircle()
        {
            if (m_listItems != null && m_listItems.Count > 0)
            {
                Item item;
                for (int i = 0; i < m_listItems.Count; i++)
                {
                    item = m_listItems[i];
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                    {
                        item.SetRenameLoadingCircle(15, 3, 6, 12, item.m_bRename); 
                    }
                    else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        item.SetRenameLoadingCircle(20, 5, 16, 22, item.m_bRename); 
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        item.SetRenameLoadingCircle(12, 2, 4, 6, item.m_bRename); 
                    }
                }
            }
        }

        private void UpdateCreateFileCircle()
        {
            Item tmpItem = GetCreateFileItem();
            if (tmpItem != null && createFileLoadingCircle != null)
            {
                createFileLoadingCircle.SetLocation(new Point(tmpItem.m_listCell[0].m_rectImage.Location.X, tmpItem.m_listCell[0].m_rectImage.Location.Y));
                createFileLoadingCircle.Width = tmpItem.m_listCell[0].m_rectImage.Width;
                createFileLoadingCircle.Height = tmpItem.m_listCell[0].m_rectImage.Height;
                if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                {
                    createFileLoadingCircle.SetCircleAppearance(20, 5, 16, 22);
                }
                else if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                {
                    createFileLoadingCircle.SetCircleAppearance(15, 3, 6, 12);
                }
                else
                {
                    createFileLoadingCircle.SetCircleAppearance(12, 2, 4, 6);
                }
            }
        }

        /// <summary>
        /// 窗体尺寸改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSize(object sender, EventArgs e)
        {
            if (Height == 0 || Width == 0) return;
            CalRowAndCol();
            if (m_bHScroll && m_DorderixHscroll.rectSlider.Right == m_DorderixHscroll.rectSliderArea.Right)
            {
                m_nHViewOfset += 1;
            }
            if (m_bVScroll && m_DorderixVscroll.rectSlider.Bottom == m_DorderixVscroll.rectSliderArea.Bottom)
            {
                m_nVViewOfset += 1;
            }
            LimitViewOfst();
            UpdateItemRect();
            UpdateScroll();
            CorrelateViewScroll();
            if (m_listItems != null) Refresh();
        }

        /// <summary>  
        /// list item 交换
        /// </summary>
        /// <param n1="n1"></param>
        /// <param n2="n2"></param>
        /// <returns></returns>
        private void SwapListItem(int n1, int n2)
        {
            if (n1 == n2)
            {
                return;
            }
            Item item = m_listItems[n1].Clone();
            m_listItems[n1] = m_listItems[n2].Clone();
            m_listItems[n2] = item.Clone();
        }

        public void SetAllItemImageInvaild()
        {
            foreach (Item item in m_listItems)
            {
                item.ItemMainIconInvaild();
            }
        }

        public void SetAutoSort(bool bAutoSort)
        {
            m_bAutoSort = bAutoSort;
            Refresh();
        }

        public void SetSortType(SORT_TYPE sortType, bool bSort = true)
        {
            if (m_sortType == sortType)
            {
                m_bOrderSeq = !m_bOrderSeq;
            }
            else
            {
                m_bOrderSeq = true;
                m_sortType = sortType;
            }
            if (bSort)
            {
                SortTable();
            }
            Refresh();
        }

        public SORT_TYPE GetSortType()
        {
            return m_sortType;
        }

        public bool GetSortOrder()
        {
            return m_bOrderSeq;
        }

        public int comparestring(string first,string second)
        {
            int nOrder = 1;
            try
            {
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                {
                    return nOrder;
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(first, @"^\d+") && System.Text.RegularExpressions.Regex.IsMatch(second, @"^\d+"))
                {
                    var sortedList = new[] { first, second }.OrderBy(s => int.Parse(System.Text.RegularExpressions.Regex.Match(s, @"\d+").Value)).ToArray();
                    if (sortedList[0] == sortedList[1])
                    {
                        return 0;
                    } if (sortedList[0] == first)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return String.Compare(first, second);
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
        public void SortTable()
        {
            if (!m_bSort)
                return;
            int nOrder = 1;
            if (m_bOrderSeq)
            {
                nOrder = 1;
            }
            else
            {
                nOrder = -1;
            }

            switch (m_sortType)
            {
                case SORT_TYPE.MODIFY_SORT:
                    {
                        m_listItems.Sort(delegate(Item x, Item y)
                        {
                            if (x == null || y == null)
                            {
                                return nOrder;
                            }
                            if (x.m_ItemInfo.ContainsKey("IsDir") && y.m_ItemInfo.ContainsKey("IsDir"))
                            {
                                return nOrder * -1*(string.Compare(x.m_ItemInfo["ShareTime"],y.m_ItemInfo["ShareTime"]));
                            }
                            return 0;
                        });
                    }
                    break;
            }
            UpdateItemRect();
            UpdateCreateFileCircle();
        }
        #endregion

        #region Action

        public void SetCurrentFilePath(String strPath)
        {
            m_strCurrentPath = strPath;
        }

        /// <summary>
        /// 把所有图片都恢复
        /// </summary>
        public void RestoreFileImageTransparency()
        {
            foreach (Item item in m_listItems)
            {
                item.SetCellImageTransparency(0, 1.0f);
            }
        }

        /// <summary>
        /// 设置文件剪切状态
        /// </summary>
        /// <param name="nIndex">文件索引</param>
        /// <returns></returns>
        public bool SetFileItamCut(int[] nIndex)
        {
            bool bRet = true;
            foreach (int item in nIndex)
            {
                SetImageTransparency(item, 0, 0.42f);
            }
            if (ItemFilePreCut != null)
            {
                ItemFilePreCut(nIndex, new EventArgs());
            }
            return bRet;
        }

        /// <summary>
        /// 设置文件复制状态
        /// </summary>
        /// <param name="nIndex">文件索引</param>
        /// <returns></returns>
        public bool SetFileItamCopy(int[] nIndex)
        {
            bool bRet = true;
            if (ItemFilePreCopy != null)
            {
                ItemFilePreCopy(nIndex, new EventArgs());
            }
            return bRet;
        }
        /// <summary>
        /// 设置单行文件图片
        /// </summary>
        /// <param name="strFilename"></param>
        /// <param name="nIndex"></param>
        public bool SetFileItemImage(string strFilename, Image img)
        {
            bool bRet = false;
            int nIndex = FindItemByCellValue(0, "Name", strFilename);
            if (nIndex != -1)
            {
                m_listItems[nIndex].SetCellImage(0, img);
                bRet = true;
            }
            m_bNeedRefresh = true;
            return bRet;
        }

        /// <summary>
        /// 设置文件某列图片
        /// </summary>
        /// <param name="strFilename"></param>
        /// <param name="nCol"></param>
        /// <param name="img"></param>
        public void SetItemImage(string strFilename, int nCol, Image img)
        {
            int nIndex = FindItemByCellValue(0, "Name", strFilename);
            if (nIndex != -1)
            {
                m_listItems[nIndex].SetCellImage(nCol, img);
            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// 根据item 的列表序号 设置文件图片
        /// </summary>
        /// <param name="nRow">item列表中的序号</param>
        /// <param name="nCol">图片所在列</param>
        /// <param name="img"></param>
        public void SetItemImage(int nRow, int nCol, Image img)
        {
            if (nRow != -1)
            {
                if (m_listItems == null)
                {
                    return;
                }
                m_listItems[nRow].SetCellImage(nCol, img);
                m_listItems[nRow].SetCellStyle(nCol, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
            }
            m_bNeedRefresh = true;
        }

        public void SetItemText(int nRow, int nCol, string strText)
        {
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(nCol, strText);
            }
            m_bNeedRefresh = true;
        }

        public void SetItemText(int nRow,string strInfo, string strText)
        {
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(strInfo, strText);
            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// 设置功能按钮
        /// </summary>
        /// <param n="nRow">行</param>
        /// <param n="nCol">列</param>
        /// <param n="cellButtons">按钮组合数组</param>
        public void SetItemButton(int nRow, int nCol, DorderixButton[] cellButtons)
        {
            if (nRow != -1)
            {
                if (m_listItems == null)
                {
                    return;
                }
                m_listItems[nRow].SetCellButton(nCol, cellButtons);
                m_listItems[nRow].SetCellStyle(nCol, CellStyle.BUTTONS, TextAlignment.TXT_LEFT);
            }
            m_bNeedRefresh = true;
        }

        public String GetItemValue(int nRow, int nCol)
        {
            String strName = "";
            try
            {
                if (nRow < m_listItems.Count)
                {
                    strName = m_listItems[nRow].GetCellValue(nCol);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName +
                                    "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "]"
                                    + " : " + e.Message);
            }
            return strName;
        }

        /// <summary>
        /// 获得item的info值
        /// </summary>
        /// <param name="nRow"></param>
        /// <param name="strIndex"></param>
        /// <returns></returns>
        public string GetItemValue(int nRow, string strIndex)
        {
            string strRet = "";
            if (nRow < m_listItems.Count)
            {
                strRet = m_listItems[nRow].GetCellValue(strIndex);
            }
            return strRet;
        }

        /// <summary>
        /// 获取显示模式
        /// </summary>
        public DISPLAY_MODE GetDisplayMode()
        {
            return m_nDisplayMode;
        }

        /// <summary>
        /// 获取当前目录
        /// </summary>
        /// <returns>当前目录字符串</returns>
        public string GetCurrentFielPath()
        {
            return m_strCurrentPath;
        }

        /// <summary>
        /// 获取行为选中的文件
        /// </summary>
        /// <returns>文件名</returns>
        public string GetSelectFileName()
        {
            string strFileName = "";
            foreach (Item item in m_listItems)
            {
                if (item.m_bSelect)
                {
                    strFileName = item.m_ItemInfo["Name"];
                    break;
                }
            }
            return strFileName;
        }
        //返回选中文件所在行的static值
        public String GetSelectstatic()
        {
            String strstatic = "";
            foreach (Item item in m_listItems)
            {
                if (item.m_bSelect && item.m_listCell.Count > 2)
                {
                    strstatic = item.m_listCell[2].m_strText;
                    break;
                }
            }
            return strstatic;
        }
        public bool IsDirectory(string strFileName)
        {
            bool bRet = false;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Item listItem = m_listItems[i];
                if (listItem.m_ItemInfo.ContainsKey("IsDir") && listItem.m_ItemInfo.ContainsKey("Name"))
                {
                    if (listItem.m_ItemInfo["Name"] == strFileName)
                    {
                        bRet = bool.Parse(listItem.m_ItemInfo["IsDir"]);
                        break;
                    }
                }
            }
            return bRet;
        }

        public String GetCellValue(int nRow, string strInfo)
        {
            string strRet = null;
            try
            {
                if (nRow < m_listItems.Count)
                {
                    if (m_listItems[nRow].m_ItemInfo.ContainsKey(strInfo))
                    {
                        strRet = m_listItems[nRow].GetCellValue(strInfo);
                    }

                }
            }
            catch (Exception)
            {

            }
            return strRet;
        }

        /// <summary>
        /// 查找行，从文件名，起始行查起
        /// </summary>
        /// <param n="strFileName">要查找的文件名</param>
        /// <param n="n">起始行</param>
        /// <returns></returns>
        public int FindItemByCellValue(int nFrom, string strCellDesc, string strValue)
        {
            int nRet = -1;
            if (nFrom < m_listItems.Count)
            {
                for (int i = nFrom; i < m_listItems.Count; i++)
                {
                    if (m_listItems[i].GetCellValue(strCellDesc) == strValue)
                    {
                        nRet = i;
                        break;
                    }
                }
            }

            return nRet;
        }

        /// <summary>
        /// 设置item的选中状态
        /// </summary>
        /// <param name="n">行号</param>
        /// <param name="bSel">选中/未选中</param>
        public void SetSelectFile(int n, bool bSel = true)
        {
            Item item = m_listItems[n].Clone();
            item.m_bSelect = bSel;
            m_listItems[n] = item.Clone();
        }
        public void SetSelectFileByName(string filename, bool bSel = true)
        {
            foreach (Item item in m_listItems)
            {   
                if (filename == item.m_ItemInfo["Name"])
                {
                    item.m_bSelect = bSel;
                    SetScrollPos(item.m_rectItem.Y);
                    break;
                }
            }
        }

        public void SetScrollPos(int y)
        {
            DistoryEditBox();
            m_nVViewOfset = -y;
            LimitViewOfst();
            m_DorderixVscroll.SetCurPos((float)(-m_nVViewOfset) / (float)(m_nVViewHeight));
            Refresh();
        }

        public void SetItemProgress(string strFileName, bool bProg)
        {
            int nItemIndex = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item newItem = item.Clone();
                    if (newItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in newItem.m_listCell)
                        {
                            cell.m_progBar.m_bHasProBar = bProg;
                        }

                        m_listItems[nItemIndex] = newItem.Clone();
                        break;
                    }
                }
                nItemIndex++;
            }
        }

        public bool IsItemProgressShow(string strFileName)
        {
            bool bProg = false;
            int nItemIndex = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item newItem = item.Clone();
                    if (newItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in newItem.m_listCell)
                        {
                            bProg = cell.m_progBar.m_bHasProBar;
                            break;
                        }

                        m_listItems[nItemIndex] = newItem.Clone();
                        break;
                    }
                    break;
                }
                nItemIndex++;
            }
            return bProg;
        }

        public void SetItemProgressStep(string strFileName, int nStep)
        {
            int nItemIndex = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item newItem = item.Clone();
                    if (newItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in newItem.m_listCell)
                        {
                            cell.m_progBar.m_nStep = nStep % 101;
                        }

                        m_listItems[nItemIndex] = newItem.Clone();
                        break;
                    }
                }
                nItemIndex++;
            }
            m_bNeedRefresh = true;
        }

        public void SetDisplayMode(DISPLAY_MODE mode)
        {
            m_nHViewOfset = 0;
            m_nVViewOfset = 0;
            m_DorderixHscroll.nCurPos = 0;
            m_DorderixVscroll.nCurPos = 0;
            EditBoxHide();
            m_nDisplayMode = mode;
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_nItemHeight = 28;
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    m_nItemWidth = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X
                                                + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
                SetListHead();
            }
            else if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
            {
                m_nItemHeight = 64;
                m_nItemWidth = 64;
                SetListHead();
            }
            else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                m_nItemHeight = 128;
                m_nItemWidth = 128;
                SetListHead();
            }
            SetAllItemImageInvaild();
            UpdateListDisplay();
            SetColoumTextAlignment(-1);
            UpdateRenameCircle();
            UpdateCreateFileCircle();
            m_bNeedRefresh = true;
        }

        public void SetColoumTextAlignment(int nRow = -1)
        {
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                if (m_nListMode == LIST_MODE.LIST_FILE || m_nListMode == LIST_MODE.LIST_DISK)
                {
                    if (nRow == -1)
                    {
                        for (int i = 0; i < m_listItems.Count; i++)
                        {
                            m_listItems[i].m_listCell[1].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_LEFT);
                        }
                    }
                    else
                    {
                        m_listItems[nRow].m_listCell[1].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_CENTER);
                    }
                }
                else if (m_nListMode == LIST_MODE.LIST_SEARCH)
                {
                    if (nRow == -1)
                    {
                        for (int i = 0; i < m_listItems.Count; i++)
                        {
                            m_listItems[i].m_listCell[3].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_LEFT);
                            m_listItems[i].m_listCell[4].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_RIGHT);
                        }
                    }
                    else
                    {
                        m_listItems[nRow].m_listCell[3].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_LEFT);
                        m_listItems[nRow].m_listCell[4].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_RIGHT);
                    } 
                }
            }
        }
        #endregion

        #region Draw

        public void OnPaint(Object sender, PaintEventArgs e)
        {
            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);  

            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                DorderixDrawTitleBar(e);
            }

            
            if (m_bHScroll)
            {
                DrawHScrollBar(e);
                 
            }
            if (m_bVScroll)
            {
                DrawVScrollBar(e);               
            }
            if (boderWidth != 0)
            {
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(220, 220, 220)), 0, 0, Width - 1, Height - 1);
            }
            int[] nVisableItemIdx = GetVisableItemIdx();
            foreach (int n in nVisableItemIdx)
            {
                if (n < m_listItems.Count)
                {
                    int nMainIcon = m_listItems[n].GetMainImageIndex();
                    if (nMainIcon != -1)
                    {
                        m_listItems[n].InitMainImage(m_imgList.Images[nMainIcon]);
                    }
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName +
                                 "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Visable List Item Paint Error !");
                }
                

            }

            if (loadingCircle.Visible)
            {
                loadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
            }

            if (createFileLoadingCircle.Visible)
            {
                createFileLoadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
            }
        }

        private void DrawTitleTriangle(PaintEventArgs e, HeadCell headCell, bool isUpTriangle)
        {
            GraphicsPath path3 = new GraphicsPath();
            Point[] pointsTriangle = new Point[3];
            if (isUpTriangle)
            {
                pointsTriangle[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 8);
                pointsTriangle[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 3);
                pointsTriangle[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 8);
            }
            else
            {
                pointsTriangle[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 3);
                pointsTriangle[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 7);
                pointsTriangle[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 3);
            }
            
            path3.AddPolygon(pointsTriangle);
            Color color;
            if (headCell.m_bMouseMove && (!headCell.m_bMouseDown))
            {
                color = Color.FromArgb(255, 28, 151, 234);
            }
            else if (headCell.m_bMouseDown)
            {
                color = Color.FromArgb(255, 0, 122, 204);
            }
            else
            {
                color = Color.FromArgb(255, 132, 132, 136);
            }
            e.Graphics.FillPath(new SolidBrush(color), path3);
        }

        private  void DorderixDrawTitleBar(PaintEventArgs e)
        {
            Color coltext = Color.FromArgb(255, 76, 96, 122);
            Pen pen = new Pen(Color.FromArgb(255, 227, 232, 238));
            Color cl1;
            Color cl2;
            Font ft = new Font("宋体", 9);
            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            e.Graphics.FillRectangle(new SolidBrush(Color.White), headTmp.m_rectHead.Left, headTmp.m_rectHead.Top, headTmp.m_rectHead.Width, headTmp.m_rectHead.Height);
            for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
            {
                if (headTmp.m_listHeadCells[i].m_bMouseMove && (!headTmp.m_listHeadCells[i].m_bMouseDown))
                {
                    cl1 = Color.FromArgb(255, 240, 245, 250);
                    cl2 = Color.FromArgb(255, 227, 232, 238);
                }
                else if (headTmp.m_listHeadCells[i].m_bMouseDown)
                {
                    cl1 = Color.FromArgb(255, 240, 240, 240);
                    cl2 = Color.FromArgb(255, 192, 203, 217);
                }
                else
                {
                    cl1 = Color.FromArgb(0, 194, 220, 252);
                    cl2 = Color.FromArgb(0, 125, 162, 206);
                }

                e.Graphics.FillRectangle(new SolidBrush(cl1), headTmp.m_listHeadCells[i].m_rectHeadCell);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(cl2), 1), headTmp.m_listHeadCells[i].m_rectHeadCell);
                if (i == 0)
                {
                    Rectangle rectText0 = new Rectangle(headTmp.m_listHeadCells[i].m_rectHeadCell.X + 28,
                                                    headTmp.m_listHeadCells[i].m_rectHeadCell.Y,
                                                    headTmp.m_listHeadCells[i].m_rectHeadCell.Width,
                                                    headTmp.m_listHeadCells[i].m_rectHeadCell.Height);
                    TextRenderer.DrawText(e.Graphics, headTmp.m_listHeadCells[i].m_strText, ft, rectText0, coltext,
                    TextFormatFlags.VerticalCenter);
                    Rectangle rectText1 =new Rectangle(headTmp.m_listHeadCells[i].m_rectHeadCell.X + 9,
                    headTmp.m_listHeadCells[i].m_rectHeadCell.Y + 6, 12, 12);
                    Rectangle bounds = rectText1;
                    if (GetItemCount() > 0)
                    {
                        drawcheckbox(e, bounds, IsSelectAll, headTmp.m_listHeadCells[i].ismovecheck);
                    }
                }
                else
                {
                    Rectangle rectText = new Rectangle(headTmp.m_listHeadCells[i].m_rectHeadCell.X + 4,
                                            headTmp.m_listHeadCells[i].m_rectHeadCell.Y,
                                            headTmp.m_listHeadCells[i].m_rectHeadCell.Width,
                                            headTmp.m_listHeadCells[i].m_rectHeadCell.Height);
                    TextRenderer.DrawText(e.Graphics, headTmp.m_listHeadCells[i].m_strText, ft, rectText, coltext,
                    TextFormatFlags.VerticalCenter);
                    e.Graphics.DrawLine(pen, new Point(headTmp.m_listHeadCells[i].m_rectHeadCell.X, 2), new Point(
                                                   headTmp.m_listHeadCells[i].m_rectHeadCell.X,
                                                   headTmp.m_rectHead.Height * 3 / 4));
                }
            }

            e.Graphics.DrawLine(pen, new Point(headTmp.m_rectHead.X + headTmp.m_rectHead.Width, 2), new Point(
                                                       headTmp.m_rectHead.X + headTmp.m_rectHead.Width,
                                                       headTmp.m_rectHead.Height * 3 / 4));

            if (BeSort)
            {
                for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
                {
                    
                    if (headTmp.m_listHeadCells[i].m_bSelect)
                    {
                    }
                }
            }

        }

        /// <summary>
        /// 检查判断鼠标位置点是否在两列的交界线上 有则使鼠标箭头变形
        /// </summary>
        /// <param name="pointLocation">列表控件所在位置</param>
        private void CheckListColoumLineSelect(Point pointLocation)
        {
            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            if (pointLocation.Y < headTmp.m_rectHead.Height)
            {
                for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
                {
                    if (Math.Abs(pointLocation.X - (headTmp.m_listHeadCells[i].m_rectHeadCell.X + headTmp.m_listHeadCells[i].m_rectHeadCell.Width))
                         < 5)
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.VSplit;
                        headTmp.m_listHeadCells[i].m_bDrap = true;
                    }
                }
            }

            headTmp.m_rectHead.X -= m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            m_listHead = headTmp;
        }

        /// <summary>
        /// 检查判断鼠标位置点是否在两列的交界线上 有则使鼠标箭头变形
        /// </summary>
        /// <param name="pointLocation">列表控件所在位置</param>
        private void AdjustMouseStyle(Point pointLocation)
        {
            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            if (pointLocation.Y < headTmp.m_rectHead.Height)
            {
                for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
                {
                    if (Math.Abs(pointLocation.X - (headTmp.m_listHeadCells[i].m_rectHeadCell.X + headTmp.m_listHeadCells[i].m_rectHeadCell.Width))
                         < 5)
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.VSplit;
                    }
                }
            }
        }

        private void AdjustSpacing()
        {
            Point pointNow = this.PointToClient(MousePosition);

            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset; 
            for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
            {
                if (Cursor.Current == System.Windows.Forms.Cursors.VSplit && headTmp.m_listHeadCells[i].m_bDrap)
                {
                    m_nCellOffset = 0;
                    if (pointNow.X - headTmp.m_rectHead.X > headTmp.m_listHeadCells[i].m_rectHeadCell.X + m_nMinimumColoumSpacing)
                    {
                        m_nCellOffset = (headTmp.m_listHeadCells[i].m_rectHeadCell.X + headTmp.m_listHeadCells[i].m_rectHeadCell.Width) - (pointNow.X - headTmp.m_rectHead.X);
                        headTmp.m_listHeadCells[i].m_rectHeadCell.Width -= m_nCellOffset;
                        for (int j = i + 1; j < headTmp.m_listHeadCells.Count; j++)
                        {
                            headTmp.m_listHeadCells[j].m_rectHeadCell.X -= m_nCellOffset;
                        }
                        headTmp.m_rectHead.Width -= m_nCellOffset;
                    }
                }
            }
            headTmp.m_rectHead.X -= m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            m_listHead = headTmp;
        }

        public void SortItem(String strHeadCellName)
        {
            if (strHeadCellName == LanguageResx.GetLanResx("nameMsf"))
            {
                SetSortType(SORT_TYPE.NAME_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("deleteTime"))
            {
                SetSortType(SORT_TYPE.MODIFY_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("typeMsf"))
            {
                SetSortType(SORT_TYPE.TYPE_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("sizeMsf"))
            {
                SetSortType(SORT_TYPE.SIZE_SORT);
            }
        }  
        /// <summary>
        /// 鼠标是否单击在滚动条区域内
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ClikScrollArea(System.Windows.Forms.MouseEventArgs e)
        {
            if (!m_DorderixVscroll.GetScrollArea().Contains(e.Location) &&
               !m_DorderixHscroll.GetScrollArea().Contains(e.Location))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            #region Pop Menu right
            if (System.Windows.Forms.MouseButtons.Right == e.Button)
            {
                if (choseindex != -1)
                {
                    if (!m_listItems[choseindex].m_rectItem.Contains(e.Location))
                    {
                        m_listItems[choseindex].m_bChose = false;
                        choseindex = -1;
                        OnMouseMove(sender, e);
                    }
                }
            }
            #endregion
            #region Select All list
            else
            {
                if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                {
                    CheckListColoumLineSelect(e.Location);
                    ListHead headTmp = m_listHead.Clone();
                    headTmp.m_rectHead.X += m_nHViewOfset;
                    Rectangle bounds = new Rectangle(
                         headTmp.m_listHeadCells[0].m_rectHeadCell.X + 9,
                         headTmp.m_listHeadCells[0].m_rectHeadCell.Y + 6, 12, 12);
                    if (bounds.Contains(e.Location))
                    {
                        IsSelectAll = !IsSelectAll;
                        if (IsSelectAll)
                        {
                            SelectAll(true);
                           
                        }
                        else
                        {
                            SelectAll(false);
                        }
                        Isupdate = false;
                    }
                }

                #endregion
                #region Select Item
                int[] nSelectFile = GetSelectFileIndex();
                m_bPreDragDropOut = false;
                Rectangle rectTmp = new Rectangle();
                foreach (int n in nSelectFile)
                {
                    rectTmp = m_listItems[n].m_rectItem;
                    rectTmp.X += m_nHViewOfset;
                    rectTmp.Y += m_nVViewOfset;
                    if (rectTmp.Contains(e.Location))
                    {
                        m_bPreDragDropOut = true;
                        break;
                    }
                }
                #endregion
                m_bNeedRefresh = true;
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            int[] visabeindex = GetVisableItemIdx();
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)//*当排列方式为列表排列时*/
            {
                for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
                {
                    if (headTmp.m_listHeadCells[i].m_rectHeadCell.Contains(e.Location))
                    {
                        headTmp.m_listHeadCells[i].m_bMouseMove = true;
                        if (i == 0)
                        {
                            Rectangle bounds = new Rectangle(
                                headTmp.m_listHeadCells[i].m_rectHeadCell.X + 9,
                                headTmp.m_listHeadCells[i].m_rectHeadCell.Y + 6, 12, 12);
                            if (bounds.Contains(e.Location))
                            {
                                headTmp.m_listHeadCells[i].ismovecheck = true;
                            }
                            else
                            {
                                headTmp.m_listHeadCells[i].ismovecheck = false;
                            }
                        }
                    }
                    else
                    {
                        headTmp.m_listHeadCells[i].m_bMouseMove = false;
                    }
                }
            }
            headTmp.m_rectHead.X -= m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            m_listHead = headTmp;
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                AdjustMouseStyle(e.Location);
                AdjustSpacing();

                CalRowAndCol();
                CorrelateViewScroll();
                UpdateScroll();
                for (int i = 0; i < m_listItems.Count; i++)
                {
                    UpdateItem(i);//update cell width
                }
            }
            int[] nSelectFile = GetSelectFileIndex();
            Rectangle rectTmp = new Rectangle();
            if (nSelectFile.Length > 0 && nSelectFile[0] < m_listItems.Count)
            {
                rectTmp = m_listItems[nSelectFile[0]].m_rectItem;
            }
            //鼠标移动在复制按钮区域时的状态
            int[] visableIndex = GetVisableItemIdx();
            for (int n = 0; n < visableIndex.Length; n++)
            {
                if(m_listItems[visableIndex[n]].m_listCell.Count > 7 && m_listItems[visableIndex[n]].m_listCell[7].IsVisible)
                { 
                   if (m_listItems[visableIndex[n]].m_listCell[7].m_rectCell.Contains(e.Location))
                   {
                      m_listItems[visableIndex[n]].m_listCell[7].Ismoveonbutton = true;
                   }
                   else
                   {
                      m_listItems[visableIndex[n]].m_listCell[7].Ismoveonbutton = false;
                   }
                }
            }

            if (m_bMouseDown && (!m_bPreDragDropOut))//若鼠标按下且不是拖动出去则预备拖动操作判断
            {
                int[] visableIndex1 = GetVisableItemIdx();
                for (int n = 0; n < visableIndex1.Length; n++)
                {
                    rectTmp = m_listItems[visableIndex1[n]].m_rectItem;
                    rectTmp.X += m_nHViewOfset;
                    rectTmp.Y += m_nVViewOfset;
                    if (m_listItems[visableIndex1[n]].m_bMouseDown && (rectTmp.Contains(e.Location)) && (!m_DorderixVscroll.GetScrollArea().Contains(e.Location)) && (!m_DorderixHscroll.GetScrollArea().Contains(e.Location)) && (!m_bSliderMouseDown) && ((ModifierKeys & Keys.Control) != Keys.Control) && ((ModifierKeys & Keys.Shift) != Keys.Shift)&& !m_listItems[visableIndex1[n]].m_listCell[0].m_rectText.Contains(e.Location) && e.Button != MouseButtons.Right)
                    {
                        if (m_nDisplayMode != DISPLAY_MODE.MODE_LIST
                            || (!m_listItems[visableIndex1[n]].m_listCell[0].m_rectcheck.Contains(e.Location) && e.Location.X > 23))
                        { //详细列表模式下点击勾选框时不清空已选择，可以同时选择多个文件
                            ClearSelectedFile(GetSelectFileIndex());
                        }
                        if (!m_listItems[visableIndex1[n]].m_listCell[0].m_rectcheck.Contains(e.Location) && e.Location.X > 23)
                        {
                                 if (m_listItems[visableIndex1[n]].m_listCell.Count > 2 && m_listItems[visableIndex1[n]].m_listCell[2].m_strText != LanguageResx.GetLanResx("shareovertimeAsf"))
                                {
                                    m_listItems[visableIndex1[n]].m_bChose = true;
                                    if (choseindex != -1)
                                    {
                                        m_listItems[choseindex].m_bChose = false;
                                    }
                                    choseindex = visableIndex1[n];
                                }
                                else
                                {
                                    if (choseindex != -1)
                                    {
                                        m_listItems[choseindex].m_bChose = false;
                                    }
                                    choseindex = -1;
                                }
                                m_listItems[visableIndex1[n]].m_bSelect = true;
                        }
                        else
                        {
                            if (m_listItems[visableIndex1[n]].m_bChose)
                            {
                                m_listItems[visableIndex1[n]].m_bChose = false;
                                choseindex = -1;
                            }
                          }
                        m_bPreDragDropOut = true;
                        break;
                    }                         
                }
            }
            rectTmp.X += m_nHViewOfset;
            rectTmp.Y += m_nVViewOfset;
            if (GetSelectFileName() != "" && m_bMouseDown && m_bPreDragDropOut && !rectTmp.Contains(e.Location) && !m_bMutiSelect)
            {
                ShellDataObject data = new ShellDataObject();
                data.SetData(DataFormats.FileDrop, "DorderixFileDrop");
                data.SetData("Preferred DropEffect", DragDropEffects.Move);
                data.SetData("InShellDragLoop", 1);
                

                (this).DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);

                m_bPreDragDropOut = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "--------------DoDragDrop");
            }
            foreach (int i in visabeindex)
            {
                if (i < m_listItems.Count)
                {
                int nMainIcon = m_listItems[i].GetMainImageIndex();
                if (nMainIcon != -1)
                {
                    if (nMainIcon < m_imgList.Images.Count )
                    {
                        m_listItems[i].InitMainImage(m_imgList.Images[nMainIcon]);
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Move");
                    }
                }
              }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName +
                                 "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Visable List Item Error !");
                }
            }
            #region ToolTip
            Item item = new Item();
            int moveRect = 0;
            int[] visableIndex2 = GetVisableItemIdx();
            for (int n = 0; n < visableIndex2.Length; n++)
            {
                if (n < m_listItems.Count)
                {
                    item = m_listItems[n].Clone();
                }
              if (item.m_listCell[0].m_rectText.Contains(e.Location)&&(moveRect!=moseMove))
              {
                  moseMove = moveRect;
                  m_ToolTip1.Show(m_listItems[visableIndex2[n]].m_listCell[0].m_strText, this);
                  break;
               }
              else if (!item.m_listCell[0].m_rectText.Contains(e.Location)&&moseMove==moveRect)
              {
                  m_ToolTip1.Hide(this);
                  moseMove++;
              }
           moveRect= moveRect +1;

            }
            #endregion
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// 鼠标滚动
        /// </summary>
        /// <param n="sender"></param>
        /// <param n="e"></param>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            OnMouseMove(sender, e);
        }

        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param n="sender"></param>
        /// <param n="e"></param>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ListHead headTmp = m_listHead.Clone();
            headTmp.m_rectHead.X += m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                for (int i = 0; i < headTmp.m_listHeadCells.Count; i++)
                {
                    headTmp.m_listHeadCells[i].m_bMouseDown = false;
                    headTmp.m_listHeadCells[i].m_bDrap = false;
                }
                m_bNeedRefresh = true;
            }
            headTmp.m_rectHead.X -= m_nHViewOfset;
            headTmp.UpdateHeadCellRect(headTmp.m_rectHead);
            m_listHead = headTmp;
            #region Mouse Right
            bool bIfShare = false;
            if (MouseButtons.Right == e.Button)
            {
                int[] nSelectFile = GetSelectFileIndex();
                int[] visabeindex = GetVisableItemIdx();
                if (m_bInvaildMenuPoup)
                {
                    if (nSelectFile.Length != 0)
                    {
                        bool bSelectIn = false;
                        for (int i = 0; i < nSelectFile.Length; i++)
                        {
                            Item tmpItem = m_listItems[nSelectFile[i]].Clone();
                            tmpItem.m_rectItem.Y += m_nVViewOfset;
                            tmpItem.m_rectItem.X += m_nHViewOfset;
                            if (tmpItem.m_rectItem.Contains(e.Location))
                            {
                                bSelectIn=true;
                                if (tmpItem.m_listCell.Count > 2 && tmpItem.m_listCell[2].m_strText == LanguageResx.GetLanResx("shareovertimeAsf"))
                                {
                                    bIfShare = true;
                                }
                                m_MenuItemPoup.Show(this, e.Location);
                                break;
                            }
                        }
                        if (!bSelectIn)
                        {
                            m_MenuPoup.Show(this, e.Location);
                        }

                    }
                    else
                    {
                        m_MenuPoup.Show(this, e.Location);
                    }
                if (GetSelectCount()>1)
                {
                    m_MenuItemPoup.Items[0].Enabled = false;
                    m_MenuItemPoup.Items[1].Enabled = true;
                } 
                else if (GetSelectCount() == 1)
                {
                    if (!bIfShare)
                    {
                        m_MenuItemPoup.Items[0].Enabled = true;
                    }
                    else
                    {
                        m_MenuItemPoup.Items[0].Enabled = false;
                    }
                    m_MenuItemPoup.Items[1].Enabled = true;
                    }
                    else
                    {
                    m_MenuItemPoup.Items[0].Enabled = false;
                    m_MenuItemPoup.Items[1].Enabled = false;
                    }
                 }
                m_bNeedRefresh = true;
            }
            #endregion
        }

        private void OnQueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            // Cancel the drag if Escape is pressed.
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
            else if (e.KeyState == 0)
            {
                if(ItemDragDropOut!=null)
                {
                    int[] nSelectFile = GetSelectFileIndex();
                    ItemDragDropOut(nSelectFile, new EventArgs());
                }
                e.Action = DragAction.Drop;
            }
            else
            {
    
                if (e.KeyState == 1)
                {
                    m_nContinueDragCount++;
                    Point pointClient = PointToClient(MousePosition);
                    MouseButtons btns = new MouseButtons();
                    btns = MouseButtons.Left;
                    MouseEventArgs e2 = new MouseEventArgs(btns, 0, pointClient.X, pointClient.Y, 0);
                    if (m_nContinueDragCount == 10)
                    {
                        base.OnMouseMove(e2);
                        m_nContinueDragCount = 0;
                    }
                }
                if (ItemContinueDrag != null)
                {
                    ItemContinueDrag(GetSelectFileName(), new EventArgs());
                }
                e.Action = DragAction.Continue;
            }
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {

        }

        public void DealDragDrop()
        {
            Point pointMouse = PointToClient(MousePosition);
            Item item = null;
            int nDragOutIndex = -1;
            Rectangle rectTmp=new Rectangle ();
            for (int i = 0; i < m_listItems.Count; i++)
            {
                rectTmp = m_listItems[i].m_rectItem;
                rectTmp.X += m_nHViewOfset;
                rectTmp.Y += m_nVViewOfset;
                nDragOutIndex++;
                if (rectTmp.Contains(pointMouse))
                {
                    if (m_listItems[i].m_ItemInfo.ContainsKey("IsDir") && m_listItems[i].m_ItemInfo["IsDir"] == "True")
                    {
                        item = m_listItems[i];
                        nDragOutIndex = i;
                        break;
                    }
                }
            }
            if (item != null)
            {
                int[] nSelectFile = GetSelectFileIndex();
                if(ItemFilePreCut!=null)
                {
                }
                if (ItemFileMoveCopy != null)
                {
                }
            }
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
        }
        #endregion

        #region Key

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == 24)
            {
            }
            else if (e.KeyChar == 3)
            {

                return;
            }
            else if (e.KeyChar == 22)
            {
            }


        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Widget
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.loadingCircle = new CNPOPSOFT.Controls.LoadingCircle();
            this.createFileLoadingCircle = new CNPOPSOFT.Controls.LoadingCircle();
            this.SuspendLayout();
            this.loadingCircle.Active = true;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.InnerCircleRadius = 18;
            this.loadingCircle.Location = new System.Drawing.Point(50, 31);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 18;
            this.loadingCircle.OuterCircleRadius = 24;
            this.loadingCircle.RotationSpeed = 50;
            this.loadingCircle.Size = new System.Drawing.Size(75, 62);
            this.loadingCircle.SpokeThickness = 5;
            this.loadingCircle.StylePreset = CNPOPSOFT.Controls.LoadingCircle.StylePresets.IE7;
            this.loadingCircle.TabIndex = 0;
            this.loadingCircle.Text = "loadingCircle1";
            this.createFileLoadingCircle.Active = true;
            this.createFileLoadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.createFileLoadingCircle.Color = System.Drawing.Color.DarkGray;
            this.createFileLoadingCircle.InnerCircleRadius = 18;
            this.createFileLoadingCircle.Location = new System.Drawing.Point(14, 73);
            this.createFileLoadingCircle.Name = "createFileLoadingCircle";
            this.createFileLoadingCircle.NumberSpoke = 18;
            this.createFileLoadingCircle.OuterCircleRadius = 24;
            this.createFileLoadingCircle.RotationSpeed = 50;
            this.createFileLoadingCircle.Size = new System.Drawing.Size(75, 62);
            this.createFileLoadingCircle.SpokeThickness = 5;
            this.createFileLoadingCircle.StylePreset = CNPOPSOFT.Controls.LoadingCircle.StylePresets.IE7;
            this.createFileLoadingCircle.TabIndex = 1;
            this.createFileLoadingCircle.Text = "loadingCircle1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.createFileLoadingCircle);
            this.Controls.Add(this.loadingCircle);
            this.DoubleBuffered = true;
            this.Name = "DorderixListView";
            this.Load += new System.EventHandler(this.OnLoad);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinueDrag);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.Resize += new System.EventHandler(this.OnSize);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
