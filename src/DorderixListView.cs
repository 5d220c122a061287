/*
 * A WinForms list control, derived from BaseList, that shows file, disk, search or share entries
 * as large icons, small icons or a multi-column list with a resizable, clickable header. Rows live
 * in the inherited m_listItems, and many edits clone a row, change the clone and store it back at
 * the same index. Layout runs from CalRowAndCol (grid size and scroll needs) through
 * RefreshItemCell or InitCell (cells and icons) to UpdateItemRect (positions), and then scroll
 * state is synced. Right-click menus, clipboard keys and drag gestures become ItemHandle events
 * for the host to handle. Several fields, including m_strHeadCell, are first set in OnLoad, so the
 * control must be loaded before its public methods run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using CNPOPSOFT.Controls;
namespace SoldeMex
{
    /// <summary>
    /// m_listItems, m_listHead, m_imgList, the scrollbars and the view offsets come from BaseList;
    /// this class adds layout for each display mode, sorting, context menus and mouse, key and drag
    /// handling on top of them.
    /// </summary>
    public class DorderixListView : BaseList
    {       
        /// <summary>
        /// Header names registered through InitHead and searched by HeadListContain; the list is
        /// created in OnLoad, so calling InitHead before the Load event would dereference null.
        /// </summary>
        private List<String> m_strHeadCell;
        /// <summary>
        /// The kind of content shown, held in m_nListMode; SetColoumTextAlignment reads it to
        /// choose which list columns get left or right aligned text.
        /// </summary>
        public enum LIST_MODE
        {
            LIST_FILE = 0,
            LIST_SEARCH = 1,   
            LIST_DISK = 2,
            LIST_SHARE = 3,
        }

        /// <summary>
        /// SortTable switches on these values; DEFAULT_SORT falls to the default case and leaves
        /// the row order as it is, though row positions and the create-file circle are still
        /// recomputed afterwards.
        /// </summary>
        public enum SORT_TYPE
        {
            DEFAULT_SORT = 0,   // 未排序
            NAME_SORT = 1,  // 文件名排序
            MODIFY_SORT = 2, // 修改时间排序
            TYPE_SORT = 3,	// 文件类型排序
            SIZE_SORT = 4	// 文件大小排序
        }

        public LIST_MODE m_nListMode = LIST_MODE.LIST_FILE;
        
        #region 成员变量
        protected int m_nColCount;                  // 列数
        protected int m_nRowCount;                  // 行数
        protected bool m_bAutoSort;					// 自动排序
        protected SORT_TYPE m_sortType;             // 排序类型
        /// <summary>
        /// SetSortType flips this when the same key is chosen again and resets it to true for a new
        /// key; SortTable turns true into a factor of 1 and false into -1 applied to every
        /// comparison.
        /// </summary>
        protected bool m_bOrderSeq;					// 顺序，true 正序， false逆序
        /// <summary>
        /// Direction of the sort arrow drawn on the selected header cell; OnMouseDown flips it on
        /// every header click and DorderixDrawTitleBar passes it to DrawTitleTriangle as
        /// isUpTriangle.
        /// </summary>
        private bool bTriangelForword = true;
        /// <summary>
        /// Width change of the column being dragged, recomputed by AdjustSpacing on every mouse
        /// move; positive when the column shrinks and negative when it grows.
        /// </summary>
        public int m_nCellOffset = 0;
        protected string m_strCurrentPath = null;
        public int m_nCntCol;
        /// <summary>
        /// AdjustSpacing only resizes a column while the cursor is more than this many pixels to
        /// the right of the column's left edge; OnLoad sets it to 80.
        /// </summary>
        public int m_nMinimumColoumSpacing;
        /// <summary>
        /// Master switch exposed as BeSort: when false, SortTable returns at once and
        /// DorderixDrawTitleBar draws no sort arrow.
        /// </summary>
        private bool m_bSort = true;
        /// <summary>
        /// Counts QueryContinueDrag callbacks made while only the left button is held; when it
        /// reaches 10, OnQueryContinueDrag replays a mouse move and sets it back to 0.
        /// </summary>
        protected int m_nContinueDragCount = 0;
        
        /// <summary>
        /// One flag per sort key telling whether the next choice of that key shows ascending.
        /// SortListAndSetMenuState reads the chosen key's flag, then flips it and resets the other
        /// three to true; SetMenuState sets it from a caller value instead.
        /// </summary>
        private bool m_bSortByNameAndIncrease = true;
        private bool m_bSortByyMTimeAndIncrease = true;
        private bool m_bSortByTypeAndIncrease = true;
        private bool m_bSortBySizeAndIncrease = true;

        /// <summary>
        /// Blank-area menu, replaced by InitMenuStrip. Code elsewhere addresses its entries by
        /// fixed position: 0 and 1 carry the view and sort submenus, 4 is paste and 6 is the
        /// new-folder entry whose submenu LoadMenuStripCreateFile fills.
        /// </summary>
        protected ContextMenuStrip m_MenuPoup = new ContextMenuStrip(); // 定义一个ContextMenuStrip控件
        /// <summary>
        /// Menu shown on a right click over a selected row. It is built with 10 entries, or 11 when
        /// the share entry is inserted at index 3, and RefreshMenuItem and OnMouseUp tell the two
        /// layouts apart by entry count.
        /// </summary>
        protected ContextMenuStrip m_MenuItemPoup = new ContextMenuStrip(); // 定义一个ContextMenuStrip控件
        /// <summary>
        /// Recycle-bin menus; in this class they are only relabeled, by RefreshRecycleMenuItem.
        /// </summary>
        protected ContextMenuStrip m_MenuPoup_recycle = new ContextMenuStrip(); // 定义一个ContextMenuStrip控件
        protected ContextMenuStrip m_MenuItemPoup_recycle = new ContextMenuStrip();
        /// <summary>
        /// Set through EnablePaste; OnMouseUp enables the paste entry of the blank-area menu (index
        /// 4) only when this is true.
        /// </summary>
        private bool  m_bPaste = false;
        /// <summary>
        /// True lets OnMouseUp show either context menu; EnableMenuPoup(false) suppresses both for
        /// later right clicks.
        /// </summary>
        private bool m_bInvaildMenuPoup = true;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region DorderixList事件定义
        /// <summary>
        /// These events hand the work to the host: ItemFilePreCut and ItemFilePreCopy get the
        /// selected row indices, ItemFileMoveCopy a target row or -1, ItemCliBorard a
        /// List&lt;string&gt; of clipboard paths, ItemDragDropOut the selected indices, and
        /// ItemSortState and ItemDisplayState the localized label that was chosen.
        /// </summary>
        public event ItemHandle ItemContinueDrag;
        public event ItemHandle ItemDragDropOut;
        public event ItemHandle ItemMenuClick;
        public event ItemHandle ItemPoupMenuClickEvent;
        public event ItemHandle ItemFileMoveCopy;
        public event ItemHandle ItemFileCutMove;
        public event ItemHandle ItemFilePreCut;
        public event ItemHandle ItemFilePreCopy;
        public event ItemHandle ItemDisplayMode;
        public event ItemHandle ItemSortState;
        public event ItemHandle ItemDisplayState;
        public event ItemHandle ItemCreateClick;
        public event ItemHandle ItemCliBorard;
        #endregion

        //配置是否排序
        [Category("是否排序")]
        public Boolean BeSort
        {
            get { return m_bSort; }
            // Invalidate so the header repaints with or without its sort arrow.
            set { m_bSort = value; this.Invalidate(); }
        }

        /// <summary>
        /// Only creates the child controls and wires the event handlers; field defaults, the header
        /// name list and the image list settings are applied later by OnLoad.
        /// </summary>
        public DorderixListView()
        {
            InitializeComponent();
        }
        
        #region 事件处理函数
        /// <summary>
        /// Runs on the Load event wired in InitializeComponent and sets the starting state:
        /// large-icon mode, name sort ascending, file list mode, an 80-pixel minimum column
        /// spacing, and a 64x64 image list with 32-bit colour.
        /// </summary>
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
            
            m_sortType = SORT_TYPE.NAME_SORT;

            m_nDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            m_nListMode     = LIST_MODE.LIST_FILE;
            m_strHeadCell   = new List<string>();
            // In large-icon mode SetListHead leaves the header rectangle as it is, but still
            // pushes it to the header cells through UpdateHeadCellRect.
            SetListHead();
                        
            // 初始化图片列表
            m_imgList.ColorDepth = ColorDepth.Depth32Bit;
            m_imgList.ImageSize = new Size(64, 64);
            
            // Sizes the grid before any row is added, so the column count is at least 1 before
            // RefreshItemCell divides by it.
            CalRowAndCol();
            loadingCircle.Hide();
            createFileLoadingCircle.Hide();
            renamedispear = true;
        }


        /// <summary>
        /// Shows or hides the general loading circle as a 300x300 square centred in the control;
        /// for an 800x600 control it is placed at (250, 150).
        /// </summary>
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

        /// <summary>
        /// Places the loading circle over the icon of row nRow, sized to that icon, with a spoke
        /// appearance picked by display mode. When nRow is out of range or the row has no cells,
        /// the circle keeps its previous place and size but is still shown or hidden.
        /// </summary>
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
        /// Places createFileLoadingCircle over the icon of the row whose name is fileName and sets
        /// that row's m_bCreate flag to match bShow, using the same sizing per mode as
        /// SetLoadingCircle.
        /// </summary>
        public void SetCreateFileLoadingCircle(string fileName, bool bShow = true)
        {
            Item item = GetItemByFileName(fileName);
            if (item!=null && item.m_listCell.Count > 0)
            {
                createFileLoadingCircle.SetLocation(new Point(item.m_listCell[0].m_rectImage.Location.X, item.m_listCell[0].m_rectImage.Location.Y));
                createFileLoadingCircle.Width = item.m_listCell[0].m_rectImage.Width;
                createFileLoadingCircle.Height = item.m_listCell[0].m_rectImage.Height;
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
            if (item != null)
            {
                if (bShow)
                {
                    createFileLoadingCircle.Show();
                    item.m_bCreate = true;
                }
                else
                {
                    createFileLoadingCircle.Hide();
                    item.m_bCreate = false;
                }
            }
            // This visibility change runs whether or not a row matched, so the circle is shown or
            // hidden even for an unknown name.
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

        public void SetColumnCount(int cntCol)
        {
            m_nCntCol = cntCol;
        }
                
        /// <summary>
        /// Appends the names to m_strHeadCell without clearing it first; null or empty input is
        /// ignored. ClearHeadAndInfoIndex empties the list before a new set is registered.
        /// </summary>
        public void InitHead(string[] strHeadCell)
        {
            if (strHeadCell == null || strHeadCell.Length == 0)
            {
                return;
            }

            foreach (string sHead in strHeadCell)
            {
                m_strHeadCell.Add(sHead);
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison; returns false for a null or empty name and when no
        /// header names are registered.
        /// </summary>
        public bool HeadListContain(string headname)
        {
            bool bRet = false;
            if (string.IsNullOrEmpty(headname))
            {
                return bRet;
            }
            if (null != m_strHeadCell && 0 != m_strHeadCell.Count)
            {
                for (int i = 0; i < m_strHeadCell.Count; i++)
                {
                    if (m_strHeadCell[i] == headname)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Rebuilds both context menus from scratch with localized labels. The blank-area menu ends
        /// as view, sort, refresh, separator, paste, separator, new (7 entries), positions other
        /// methods depend on. Any exception, including one from wrapping an event that has no
        /// subscribers, is logged and leaves the menus partly built, so ItemMenuClick and
        /// ItemCreateClick need subscribers before this runs.
        /// </summary>
        public void InitMenuStrip()
        {
            try
            {
                m_MenuPoup = null;
                m_MenuPoup = new ContextMenuStrip();        // 实例化ContextMenuStrip控件
                m_MenuItemPoup = null;
                m_MenuItemPoup = new ContextMenuStrip();        // 实例化ContextMenuStrip控件   

                m_MenuPoup.BackColor = Color.FromArgb(255, 255 ,255);
                m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("viewMsf")));
                m_MenuPoup.Items.Add(new ToolStripMenuItem(LanguageResx.GetLanResx("sortMsf")));

                ToolStripMenuItem tm;
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf"));
                // Wraps the ItemMenuClick delegate as it stands now; handlers subscribed after
                // this call are not reached through this menu entry.
                tm.Click += new EventHandler(ItemMenuClick);            // 给菜单项绑定鼠标单击事件
                m_MenuPoup.Items.Add(tm);
                m_MenuPoup.Items.Add(new ToolStripSeparator());
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("pasteMsf"));
                tm.Click += new EventHandler(MenuClickHandle);            // 给菜单项绑定鼠标单击事件
                m_MenuPoup.Items.Add(tm);    
                m_MenuPoup.Items.Add(new ToolStripSeparator());
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf"));
                tm.Click += new EventHandler(ItemCreateClick);            // 给菜单项绑定鼠标单击事件
                m_MenuPoup.Items.Add(tm);

                string pDisMode = "";
                // The saved display mode only decides which View entry starts checked; the display
                // mode itself is not changed here.
                if (DataInfoManager.ExistINIFile("Config.INI"))
                {
                    pDisMode = DataInfoManager.IniReadValue("CommonSetting", "DisPlayMode");
                }
                 tm = new ToolStripMenuItem(LanguageResx.GetLanResx("Thumbnail"));
                    tm.Click += new EventHandler(DisPlayModeChange);            // 给菜单项绑定鼠标单击事件
                    ((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems.Add(tm);
                    // Only the exact value LargeIcon checks the Thumbnail entry; any other value,
                    // or a missing Config.INI, leaves the ListView entry checked.
                    if (pDisMode == "LargeIcon")
                    {
                        ((ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[0]).Checked = true;
                    }

                 tm = new ToolStripMenuItem(LanguageResx.GetLanResx("ListView"));
                    tm.Click += new EventHandler(DisPlayModeChange);            // 给菜单项绑定鼠标单击事件
                    ((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems.Add(tm);
                    if (pDisMode != "LargeIcon")
                    {
                    ((ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[1]).Checked = true;
                    }
                    
                // The sort submenu is built as name, modify time, type, size, separator,
                // ascending, descending (indices 0 to 6); SortListAndSetMenuState and SetMenuState
                // return early unless all 7 exist.
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("nameMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);
                ((ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0]).Checked = true;
                // Name starts checked with ascending, so its flag is flipped now; the next name
                // choice in SortListAndSetMenuState then checks descending, matching SetSortType
                // reversing the name order that OnLoad selected.
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("mtMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("typeMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("sizeMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);

                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(new ToolStripSeparator());

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("incMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);
                ((ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5]).Checked = true;

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("decMsf"));
                tm.Click += new EventHandler(SortList);            // 给菜单项绑定鼠标单击事件
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Add(tm);
                
                // Item menu order: open, separator, download, optional share, separator, cut,
                // copy, separator, rename, separator, delete.
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("openMsf"));
                tm.Click += new EventHandler(ItemPoupMenuClick);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);
                m_MenuItemPoup.Items.Add(new ToolStripSeparator());
                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("dlMsf"));
                tm.Click += new EventHandler(ItemPoupMenuClick);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);

                // The share entry is added at index 3 only when this check passes, which shifts
                // every later entry down by one position.
                if (DataInfoManager.Getversionwith1_33())
                {
                    tm = new ToolStripMenuItem(LanguageResx.GetLanResx("ShareMsg"));
                    tm.Click += new EventHandler(ItemPoupMenuClick);            // 给菜单项绑定鼠标单击事件
                    m_MenuItemPoup.Items.Add(tm);
                }

                m_MenuItemPoup.Items.Add(new ToolStripSeparator());

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("cutMsf"));
                tm.Click += new EventHandler(MenuClickHandle);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("cpMsf"));
                tm.Click += new EventHandler(MenuClickHandle);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);


                m_MenuItemPoup.Items.Add(new ToolStripSeparator());

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("rnMsf"));
                tm.Click += new EventHandler(ItemPoupMenuClick);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);

                m_MenuItemPoup.Items.Add(new ToolStripSeparator());

                tm = new ToolStripMenuItem(LanguageResx.GetLanResx("delMsf"));
                tm.Click += new EventHandler(ItemPoupMenuClick);            // 给菜单项绑定鼠标单击事件
                m_MenuItemPoup.Items.Add(tm);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, e.ToString(), false, "business");
            }
        }

        /// <summary>
        /// Relabels menu entries by fixed position after a language change. More than 10 item-menu
        /// entries means the 11-entry layout with share, more than 7 the 10-entry layout; the
        /// blank-area menu and its two submenus are relabeled only when all 7 top entries exist.
        /// </summary>
        public void RefreshMenuItem()
        {
            if (m_MenuItemPoup.Items.Count > 10)
            {
                m_MenuItemPoup.Items[0].Text = LanguageResx.GetLanResx("openMsf");
                m_MenuItemPoup.Items[2].Text = LanguageResx.GetLanResx("dlMsf");
                m_MenuItemPoup.Items[3].Text = LanguageResx.GetLanResx("ShareMsg");
                m_MenuItemPoup.Items[5].Text = LanguageResx.GetLanResx("cutMsf");
                m_MenuItemPoup.Items[6].Text = LanguageResx.GetLanResx("cpMsf");
                m_MenuItemPoup.Items[8].Text = LanguageResx.GetLanResx("rnMsf");
                m_MenuItemPoup.Items[10].Text = LanguageResx.GetLanResx("delMsf");
            }
            else if (m_MenuItemPoup.Items.Count > 7)
            {
                m_MenuItemPoup.Items[0].Text = LanguageResx.GetLanResx("openMsf");
                m_MenuItemPoup.Items[2].Text = LanguageResx.GetLanResx("dlMsf");               
                m_MenuItemPoup.Items[4].Text = LanguageResx.GetLanResx("cutMsf");
                m_MenuItemPoup.Items[5].Text = LanguageResx.GetLanResx("cpMsf");
                m_MenuItemPoup.Items[7].Text = LanguageResx.GetLanResx("rnMsf");
                m_MenuItemPoup.Items[9].Text = LanguageResx.GetLanResx("delMsf");
            }
             
            if (m_MenuPoup.Items.Count > 6)
            {
                m_MenuPoup.Items[0].Text = LanguageResx.GetLanResx("viewMsf");
                m_MenuPoup.Items[1].Text = LanguageResx.GetLanResx("sortMsf");
                m_MenuPoup.Items[2].Text = LanguageResx.GetLanResx("rfMsf");
                m_MenuPoup.Items[4].Text = LanguageResx.GetLanResx("pasteMsf");
                m_MenuPoup.Items[6].Text = LanguageResx.GetLanResx("newMsf") + LanguageResx.GetLanResx("folderMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[0].Text = LanguageResx.GetLanResx("Thumbnail");
                ((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[1].Text = LanguageResx.GetLanResx("ListView");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0].Text = LanguageResx.GetLanResx("nameMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[1].Text = LanguageResx.GetLanResx("mtMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[2].Text = LanguageResx.GetLanResx("typeMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[3].Text = LanguageResx.GetLanResx("sizeMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5].Text = LanguageResx.GetLanResx("incMsf");
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[6].Text = LanguageResx.GetLanResx("decMsf");
            }
            
        }

        /// <summary>
        /// Relabels the recycle-bin menus, each only when it has at least two entries.
        /// </summary>
        public void RefreshRecycleMenuItem()
        {
            if (m_MenuItemPoup_recycle.Items.Count > 1)
            {
                m_MenuItemPoup_recycle.Items[0].Text = LanguageResx.GetLanResx("recoveryMsf");
                m_MenuItemPoup_recycle.Items[1].Text = LanguageResx.GetLanResx("DeleteForeverMsf");
                m_MenuItemPoup.Items[3].Text = LanguageResx.GetLanResx("cutMsf");
                m_MenuItemPoup.Items[4].Text = LanguageResx.GetLanResx("cpMsf");
                m_MenuItemPoup.Items[6].Text = LanguageResx.GetLanResx("rnMsf");
                m_MenuItemPoup.Items[7].Text = LanguageResx.GetLanResx("delMsf");
            }
            if (m_MenuPoup_recycle.Items.Count > 1)
            {
                m_MenuPoup_recycle.Items[0].Text = LanguageResx.GetLanResx("rfMsf");
                m_MenuPoup_recycle.Items[1].Text = LanguageResx.GetLanResx("clearRecycleMsf");
            }
            
        }

        public void RefreshHeadCell()
        {
            if (m_strHeadCell != null && m_strHeadCell.Count > 0)
            {
            }
        }
        /// <summary>
        /// Shared click handler for cut, copy and paste. It tells the entries apart by comparing
        /// their text with the current localized labels, so labels must stay in step with
        /// LanguageResx, which RefreshMenuItem keeps up to date.
        /// </summary>
        private void MenuClickHandle(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            if (item.Text == LanguageResx.GetLanResx("cutMsf"))
            {
                // Cut clears the clipboard, undoes earlier cut dimming on every row, then dims the
                // current selection and raises ItemFilePreCut through SetFileItamCut.
                Clipboard.Clear();
                BuriedPoint.updateFunctionInfo("cut");
                RestoreFileImageTransparency();
                Int32[] nSelItem = GetSelectFileIndex();

                SetFileItamCut(nSelItem);
            }
            else if (item.Text == LanguageResx.GetLanResx("cpMsf"))
            {
                // Copy follows the same steps as cut but leaves the images undimmed and raises
                // ItemFilePreCopy instead.
                Clipboard.Clear();
                BuriedPoint.updateFunctionInfo("copy");
                RestoreFileImageTransparency();
                Int32[] nSelItem = GetSelectFileIndex();

                SetFileItamCopy(nSelItem);
            }
            else if (item.Text == LanguageResx.GetLanResx("pasteMsf"))
            {
                // Files on the system clipboard take priority: their paths go to ItemCliBorard.
                // Only when the clipboard holds no file list is the pending internal cut or copy
                // finished by raising ItemFileMoveCopy with -1, where DealDragDrop passes a
                // folder's row index.
                System.Collections.Specialized.StringCollection filearr = Clipboard.GetFileDropList() ?? new System.Collections.Specialized.StringCollection();
                List<String> file = new List<string>();
                for (int i = 0; i < filearr.Count; i++)
                {
                    String pPath = filearr[i];
                    file.Add(pPath);
                }

                if (filearr.Count != 0)
                {
                    if (null != ItemCliBorard)
                    {
                        ItemCliBorard(file, new EventArgs());
                    }
                }
                else
                {
                    RestoreFileImageTransparency();
                    if (null != ItemFileMoveCopy)
                    {
                        ItemFileMoveCopy(-1, new EventArgs());
                    }
                }
            }
        }
        public void EnablePaste(bool bPaste)
        {
            m_bPaste = bPaste;
        }

        //控制菜单能否被打开，调用传入false就是不能打开菜单
        public void EnableMenuPoup(bool bEnable)
        {

            m_bInvaildMenuPoup = bEnable;
        }

        /// <summary>
        /// Fills the submenu of blank-area entry 6 with a folder entry and one entry per non-null
        /// name in strListDrop, each with the icon at IcoIndex(...) * 3 + 1 when that index is in
        /// range. strListDropExt is read with a counter that only advances on non-null names, so it
        /// must list the extensions of those names in the same order.
        /// </summary>
        public void LoadMenuStripCreateFile(string[] strListDrop, string[] strListDropExt)
        {
            
            if (m_MenuPoup != null)
            {
                if (m_MenuPoup.Items.Count > 4 && m_MenuPoup.Items[4] != null)
                {
                    ToolStripMenuItem item;
                    Int32 j = 0;
                    item = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
                    // Images are stored three per icon kind in m_imgList; offset 1 is the variant
                    // RefreshItemCell uses for small-icon mode.
                    Int32 nIndex = IcoIndex("文件夹", true)*3 + 1;
                    if (nIndex >= 0 && nIndex < m_imgList.Images.Count)
                    {
                        item.Image = m_imgList.Images[nIndex];
                    }
                    if (null != ItemMenuClick)
                    {
                        item.Click += new EventHandler(ItemMenuClick);            // 给菜单项绑定鼠标单击事件
                    }
                    ((ToolStripDropDownItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                    foreach (string str in strListDrop)
                    {
                        if (null == str)
                        {
                            continue;
                        }
                        item = new ToolStripMenuItem(str);
                        nIndex = IcoIndex(strListDropExt[j], false) * 3 + 1;
                        if (nIndex >= 0 && nIndex < m_imgList.Images.Count)
                        {
                            item.Image = m_imgList.Images[nIndex];
                        }
                        if (null != ItemMenuClick)
                        {
                            item.Click += new EventHandler(ItemMenuClick);            // 给菜单项绑定鼠标单击事件
                        }
                        ((ToolStripDropDownItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                        j++;
                    }
                }
            }
        }
       

        /// <summary>
        /// Click handler for the View submenu: applies the mode and saves the setting, then tells
        /// the host which label was chosen through ItemDisplayState.
        /// </summary>
        private void  DisPlayModeChange(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;

            string strChecked = item.Text;
            
            DisPlayModeChangeAndSetMenuState(strChecked);
            if (LanguageResx.GetLanResx("Thumbnail") == item.Text)
            {
                if (null != ItemDisplayState)
                {
                    ItemDisplayState(LanguageResx.GetLanResx("Thumbnail"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("ListView") == item.Text)
            {
                if (null != ItemDisplayState)
                {
                    ItemDisplayState(LanguageResx.GetLanResx("ListView"), new EventArgs());
                
                }
            }
            
        }
        /// <summary>
        /// Checks the chosen View entry and, when bSetMode is true, switches the display mode and
        /// writes List or LargeIcon to Config.INI if that file exists. Passing false only syncs the
        /// check marks with a mode set elsewhere. Labels other than the two localized ones change
        /// nothing.
        /// </summary>
        public void  DisPlayModeChangeAndSetMenuState(string strMenu, bool bSetMode = true)
        {
            if (null == m_MenuPoup || m_MenuPoup.Items.Count == 0 ||
                ((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems.Count < 2)
                return;
            
            // Whatever the local names suggest, largeIcon holds submenu entry 0 (Thumbnail) and
            // Thumbnail holds entry 1 (ListView).
            ToolStripMenuItem largeIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[0];
            ToolStripMenuItem Thumbnail = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[0]).DropDownItems[1];
            if (LanguageResx.GetLanResx("ListView") == strMenu)
            {
                Thumbnail.Checked = true;
                largeIcon.Checked = false;
                if (bSetMode)
                {
                    SetDisplayMode(DISPLAY_MODE.MODE_LIST);
                    if (DataInfoManager.ExistINIFile("Config.INI"))
                    {
                        DataInfoManager.IniWriteValue("CommonSetting", "DisPlayMode", "List");
                    }
                }
            }
            else if (LanguageResx.GetLanResx("Thumbnail") == strMenu)
            {
                largeIcon.Checked = true;
                Thumbnail.Checked = false;
                if (bSetMode)
                {
                    SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
                    if (DataInfoManager.ExistINIFile("Config.INI"))
                    {
                        DataInfoManager.IniWriteValue("CommonSetting", "DisPlayMode", "LargeIcon");
                    }
                }
            }
        }
        /// <summary>
        /// Click handler for every sort submenu entry: SortListAndSetMenuState updates the check
        /// marks and sorts, then ItemSortState receives the chosen label; the chain of branches
        /// only limits the event to the six known labels.
        /// </summary>
        void SortList(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            SortListAndSetMenuState(item.Text);
            if (LanguageResx.GetLanResx("nameMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("nameMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("sizeMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("mtMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("mtMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("typeMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("typeMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("incMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("incMsf"), new EventArgs());
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == item.Text)
            {
                if (null != ItemSortState)
                {
                    ItemSortState(LanguageResx.GetLanResx("decMsf"), new EventArgs());
                }
            }
        }
        /// <summary>
        /// Overwrites all four per-key flags at once; callers pass true for the keys not in use so
        /// each starts ascending the next time it is chosen.
        /// </summary>
        public void SetIncreaseFlag(bool bSortByNameAndIncrease, bool bSortByyMTimeAndIncrease, bool bSortByTypeAndIncrease, bool bSortBySizeAndIncrease)
        {
            m_bSortByNameAndIncrease   = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease   = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease   = bSortBySizeAndIncrease;
        }
        /// <summary>
        /// For a key entry: check it, check ascending or descending from that key's flag, sort if
        /// bSort, then flip the flag and reset the others to true. SetSortType reverses the
        /// direction when the key is unchanged, so repeated clicks on one key alternate. A
        /// direction entry that is already checked does nothing; otherwise it reverses the checked
        /// key. Returns early unless the sort submenu has all 7 entries.
        /// </summary>
        public void SortListAndSetMenuState(string strMenu, bool bSort = true)
        {
            if (null == m_MenuPoup || m_MenuPoup.Items.Count < 2 ||
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
                return;

            ToolStripMenuItem nameIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0];
            ToolStripMenuItem mtIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[1];
            ToolStripMenuItem typeIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[2];
            ToolStripMenuItem sizeIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[3];

            ToolStripMenuItem increase = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5];
            ToolStripMenuItem decrease = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[6];
            if (LanguageResx.GetLanResx("nameMsf") == strMenu)
            {
                nameIcon.Checked = true;
                mtIcon.Checked = false;
                typeIcon.Checked = false;
                sizeIcon.Checked = false;

                if (m_bSortByNameAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                }

                if (bSort)
                {
                    SetSortType(SORT_TYPE.NAME_SORT);
                }

                // Example: name chosen with its flag true checks ascending and leaves the flag
                // false, so the next name choice checks descending.
                m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
            {
                nameIcon.Checked = false;
                mtIcon.Checked = false;
                typeIcon.Checked = false;
                sizeIcon.Checked = true;

                if (m_bSortBySizeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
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
                nameIcon.Checked = false;
                mtIcon.Checked = true;
                typeIcon.Checked = false;
                sizeIcon.Checked = false;

                if (m_bSortByyMTimeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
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
                nameIcon.Checked = false;
                mtIcon.Checked = false;
                typeIcon.Checked = true;
                sizeIcon.Checked = false;

                if (m_bSortByTypeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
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
                // Choosing the direction already checked returns here, so SetSortType does not
                // reverse the order a second time.
                if (increase.Checked)
                {
                    return;
                }

                if (nameIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.NAME_SORT);
                    }
                    // The key's flag flips too, so the next click on the key entry itself checks
                    // the direction opposite to the one just chosen.
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (mtIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.MODIFY_SORT);
                    }
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (sizeIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.SIZE_SORT);
                    }
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (typeIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.TYPE_SORT);
                    }
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == strMenu)
            {
                if (decrease.Checked)
                {
                    return;
                }

                if (nameIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.NAME_SORT);
                    }
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                }
                else if (mtIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.MODIFY_SORT);
                    }
                    m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                }
                else if (sizeIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.SIZE_SORT);
                    }
                    m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                }
                else if (typeIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.TYPE_SORT);
                    }
                    m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                }
            }
        }
        /// <summary>
        /// Same check-mark logic as SortListAndSetMenuState, but it never sorts: instead of
        /// toggling, the chosen key's flag, or for the direction entries the checked key's flag, is
        /// set to bOrder. This lets a caller mirror an order decided elsewhere.
        /// </summary>
        public void SetMenuState(string strMenu, bool bOrder = true)
        {
            if (null == m_MenuPoup || m_MenuPoup.Items.Count < 2 ||
                ((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
                return;

            ToolStripMenuItem nameIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[0];
            ToolStripMenuItem mtIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[1];
            ToolStripMenuItem typeIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[2];
            ToolStripMenuItem sizeIcon = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[3];

            ToolStripMenuItem increase = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[5];
            ToolStripMenuItem decrease = (ToolStripMenuItem)((ToolStripDropDownItem)m_MenuPoup.Items[1]).DropDownItems[6];
            if (LanguageResx.GetLanResx("nameMsf") == strMenu)
            {
                nameIcon.Checked = true;
                mtIcon.Checked = false;
                typeIcon.Checked = false;
                sizeIcon.Checked = false;

                // The direction marks reflect the flag before bOrder replaces it below.
                if (m_bSortByNameAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                }

                m_bSortByNameAndIncrease = bOrder;
                SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
            }
            else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
            {
                nameIcon.Checked = false;
                mtIcon.Checked = false;
                typeIcon.Checked = false;
                sizeIcon.Checked = true;

                if (m_bSortBySizeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                }

                m_bSortBySizeAndIncrease = bOrder;
                SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
            }
            else if (LanguageResx.GetLanResx("mtMsf") == strMenu)
            {
                nameIcon.Checked = false;
                mtIcon.Checked = true;
                typeIcon.Checked = false;
                sizeIcon.Checked = false;

                if (m_bSortByyMTimeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                }


                m_bSortByyMTimeAndIncrease = bOrder;
                SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
            }
            else if (LanguageResx.GetLanResx("typeMsf") == strMenu)
            {
                nameIcon.Checked = false;
                mtIcon.Checked = false;
                typeIcon.Checked = true;
                sizeIcon.Checked = false;

                if (m_bSortByTypeAndIncrease)
                {
                    increase.Checked = true;
                    decrease.Checked = false;
                }
                else
                {
                    increase.Checked = false;
                    decrease.Checked = true;
                }

                m_bSortByTypeAndIncrease = bOrder;
                SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
            }
            else if (LanguageResx.GetLanResx("incMsf") == strMenu)
            {
                if (increase.Checked)
                {
                    return;
                }

                if (nameIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;

                    m_bSortByNameAndIncrease = bOrder;
                }
                else if (mtIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;

                    m_bSortByyMTimeAndIncrease = bOrder;
                }
                else if (sizeIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;

                    m_bSortBySizeAndIncrease = bOrder;
                }
                else if (typeIcon.Checked)
                {
                    increase.Checked = true;
                    decrease.Checked = false;

                    m_bSortByTypeAndIncrease = bOrder;
                }
            }
            else if (LanguageResx.GetLanResx("decMsf") == strMenu)
            {
                if (decrease.Checked)
                {
                    return;
                }

                if (nameIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;

                    m_bSortByNameAndIncrease = bOrder;
                }
                else if (mtIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;

                    m_bSortByyMTimeAndIncrease = bOrder;
                }
                else if (sizeIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;

                    m_bSortBySizeAndIncrease = bOrder;
                }
                else if (typeIcon.Checked)
                {
                    increase.Checked = false;
                    decrease.Checked = true;

                    m_bSortByTypeAndIncrease = bOrder;
                }
            }
        }
        
        /// <summary>
        /// 点右键菜单点击响应函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        void ItemPoupMenuClick(object obj, EventArgs e)
        {
            // Forwards the clicked entry's localized text as the sender, so the host tells open,
            // download, share, rename and delete apart by label.
            ToolStripItem item = (ToolStripItem)obj;

            if (ItemPoupMenuClickEvent != null)
            {
                ItemPoupMenuClickEvent(item.Text, e);
            }
        }
        #endregion
        
        #region 设置表头位置及排序方式
        /// <summary>
        /// 设置表头位置
        /// 只有列表模式时重新设置表头
        /// </summary>
        public void SetListHead()
        {
            // In list mode the header sits at (2, 0), is 25 pixels tall and ends where the last
            // header cell ends; in small-icon mode it collapses to an empty rectangle; large-icon
            // mode leaves it unchanged. UpdateHeadCellRect is then applied to whichever rectangle
            // results.
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_listHead.m_rectHead.Location = new Point(2, 0);
                m_listHead.m_rectHead.Height = 25;

                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    // Example: a last cell at X 300 with width 120 gives a header width of 420.
                    m_listHead.m_rectHead.Width = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_ICON)
            {
                m_listHead.m_rectHead.Location = new Point(0, 0);
                m_listHead.m_rectHead.Height = 0;
                m_listHead.m_rectHead.Width = 0;
            }
            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }
        //设置表头宽度
        public void SetHeadCellWidthByIndex(int nCellIndex, int nWidth)
        {
            // After the width change, UpdateHeadCellRect is applied with the unchanged head
            // rectangle, the same step SetListHead ends with.
            m_listHead.SetHeadCellWidth(nCellIndex, nWidth);
            
            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }
        
        /// <summary>
        /// 查看文件是否在列表中已经存在
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public bool CheckFileIsExistInList(string strFileName)
        {
            // Linear scan over each row's Name cell that stops at the first match.
            bool bRet = false;
            for(int nItemIdx = 0; nItemIdx < m_listItems.Count; nItemIdx++)
            {
                Item item = m_listItems[nItemIdx];
                string strName = item.GetCellValue("Name");
                if (strName == strFileName)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Rewrites strFileName in place and repeats the scan until a full pass finds no row with
        /// that Name. The first clash inserts (1) before the dot, or appends it when there is no
        /// dot; later clashes replace (n-1) with (n). Example: with a.txt and a(1).txt listed,
        /// a.txt becomes a(1).txt and then a(2).txt. Exceptions while reading a row are swallowed
        /// and that row is skipped.
        /// </summary>
        private void CheckFileName(ref string strFileName)
        {
            bool bRet = false;
            int n = 1;
            while (!bRet)
            {
                bRet = true;
                try
                {
                    foreach (Item item in m_listItems)
                    {
                        try
                        {
                            string strName = item.GetCellValue("Name");
                            if (strFileName == strName)
                            {
                                if (strFileName.Contains("(" + (n - 1) + ")"))
                                {
                                    strFileName = strFileName.Replace("(" + (n - 1) + ")", "(" + n + ")");
                                    bRet = false;
                                    n++;
                                }
                                else
                                {
                                    if (strFileName.Contains("."))
                                    {
                                        strFileName = strFileName.Replace(".", "(" + n + ").");
                                        bRet = false;
                                        n++;
                                    }
                                    else
                                    {
                                        strFileName = strFileName + "(" + n + ")";
                                        bRet = false;
                                        n++;
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// With bForce, the name in itemInfo[0] is first made unique against the current rows;
        /// AddItem then inserts the row. Cells are not built here, AppendFile does that.
        /// </summary>
        public void AddFile(int rowIndex, string[] itemInfo, bool bForce = false)
        {
            if (bForce)
            {
                CheckFileName(ref itemInfo[0]);
            }
            AddItem(rowIndex, itemInfo);
        }

        /// <summary>
        /// Adds the row at the end, builds only that row's cells and asks for a repaint; positions
        /// of the other rows are not recomputed.
        /// </summary>
        public void AppendFile(string[] itemInfo, bool bForce = false)
        {
            int nCount = m_listItems.Count;
            AddFile(nCount, itemInfo, bForce);
            RefreshItemCell(nCount);
            NeedRefresh();
           
        }

        /// <summary>
        /// Full relayout in dependency order: header, grid size, cells for every row, row
        /// rectangles, then view offset and scrollbar sync, each step reading values set by the one
        /// before. The general loading circle is hidden at the end.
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

        /// <summary>
        /// Lighter variant for one row: only that row's rectangle is recomputed and its existing
        /// cells are reused.
        /// </summary>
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
        /// 清空所有列表
        /// </summary>
        public void ClearAllFile()
        {
            // Releases per-row resources before dropping the list: cell images are disposed and
            // cell buttons and rename circles are removed from Controls, which must happen before
            // Clear while the rows still hold them. The grid is then recomputed and both view
            // offsets reset to the top-left.
            if (m_listItems != null)
            {
                foreach (Item item in m_listItems)
                {
                    foreach (Cell cell in item.m_listCell)
                    {
                        if (null != cell.m_image)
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
                                    DorderixButton pBtn = cell.GetCellButtonInstance(i);
                                    this.Controls.Remove(pBtn);
                                }
                            }
                        }
                    }
                   
                    
                }
                for (int i = 0; i < m_listItems.Count; i++)
                {
                    this.Controls.Remove(m_listItems[i].reNameLoadingCircle);
                }
                    m_listItems.Clear();
            }
            CalRowAndCol();
            m_nVViewOfset = 0;
            m_nHViewOfset = 0;
            EditBoxHide();
        }
        /// <summary>
        /// 用指定数据更新特定行特定单元
        /// </summary>
        /// <param name="nRowNum"></param>
        /// <param name="strCellDesc"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public bool UpdateListItem(int nRowNum, string strCellDesc, string strValue)
        {
            bool bRet = false;

            // Changes one info value and then reformats the Size text through UpdateText; nRowNum
            // must be a valid row index.
            m_listItems[nRowNum].ModifyInfoValue(strCellDesc, strValue);
            UpdateText(nRowNum);

            return bRet;
        }
        /// <summary>
        /// 清空表头和列信息
        /// </summary>
        public void ClearHeadAndInfoIndex()
        {
            // Empties the registered header names, the info-key list that maps each column to an
            // item key, and the header cells, so a new column set can be registered from scratch.
            if (null != m_strHeadCell)
            {
                m_strHeadCell.Clear();
            }
            if (null != m_strItemIndexInfo)
            {
                m_strItemIndexInfo.Clear();
            }

            //表头清空
            if (null != m_listHead.m_listHeadCells)
            {
                m_listHead.m_listHeadCells.Clear();
            }
        }
        #endregion

        #region 列表当前显示规格
        /// <summary>
        /// 根据当前显示模式和位置
        /// 重新计算行和列
        /// </summary>
        private void CalRowAndCol()
        {
            // Sets the item size, column and row counts, the virtual view size and the scrollbar
            // flags for the current mode. In icon modes a column is dropped when the leftover
            // width is under half an item: 700 pixels with large icons gives 5 columns, 60 left
            // over is below 64, so 4 remain. At least one column always remains.
            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)//图标模式 64
            {
                m_nItemHeight = 64;
                m_nItemWidth = 64;

                if (m_bVScroll)
                {
                    m_nColCount = (this.Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    // Example: 700 wide with a 17-pixel vertical bar and small icons gives 683 /
                    // 64 = 10 columns; 683 - 640 = 43 is not below 32, so all 10 stay.
                    if ((this.Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) < m_nItemWidth / 2)
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = this.Width / m_nItemWidth;
                    if ((this.Width - m_nColCount * m_nItemWidth) < m_nItemWidth / 2)
                    {
                        m_nColCount--;
                    }
                }
                if (m_nColCount < 1)
                {
                    m_nColCount = 1;
                }
                // Only whole rows are counted: a 500-pixel control holds 500 / 128 = 3 large-icon
                // rows.
                m_nRowCount = this.Height / m_nItemHeight;
            }
            else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)//大图标模式 128
            {
                m_nItemHeight = 128;
                m_nItemWidth = 128;

                if (m_bVScroll)
                {
                    m_nColCount = (this.Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    if ((this.Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) < m_nItemWidth / 2)
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = this.Width / m_nItemWidth;
                    if ((this.Width - m_nColCount * m_nItemWidth) < m_nItemWidth / 2)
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
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)//列表模式
            {
                m_nItemHeight = 28;//列表模式行高 28

                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    //	根据表头计算列表宽度
                    m_nItemWidth = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }

                //列表模式永远只有1列
                m_nColCount = 1;
            }
            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                if (m_listItems != null)
                {
                    //比较下一行是否能放入视野中
                    if (m_listItems.Count > m_nRowCount * m_nColCount)//当前每行所有ITEM的个数 > 行高计算的可见的item的高度
                    {
                        m_bVScroll = true;//舍弃最后一列显示垂直滚动条
                        // Example: 30 items in 4 columns at 128 pixels give (7.5 + 1) * 128 = 1088
                        // pixels of virtual height, using float division so a partly filled last
                        // row still counts.
                        m_nVViewHeight = (int)(((float)m_listItems.Count / (float)m_nColCount + 1) * m_nItemHeight);
                        m_nHViewWidth = this.Width;
                    }
                    else
                    {
                        m_bVScroll = false;//不显示垂直滚动条
                        m_nVViewHeight = this.Height;
                        m_nHViewWidth = this.Width;
                    }
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                // List mode subtracts the header and, when shown, the horizontal scrollbar before
                // counting rows; the vertical decision made here then decides below whether the
                // vertical bar's width pushes the header past the control width.
                if (m_bHScroll) //有水平滚动条
                {
                    m_nRowCount = (int)((this.Height - this.m_listHead.m_rectHead.Height - this.m_DorderixHscroll.nHeight) / m_nItemHeight);
                    if (m_listItems != null)
                    {
                        //比较下一行是否能放入视野中
                        if (m_listItems.Count > m_nRowCount * m_nColCount)
                        {
                            m_bVScroll = true;//舍弃最后一列显示垂直滚动条
                            m_nVViewHeight = (int)(((float)m_listItems.Count / (float)m_nColCount) * m_nItemHeight + this.m_DorderixHscroll.nHeight + this.m_listHead.m_rectHead.Height);
                        }
                        else
                        {
                            m_bVScroll = false;//不显示垂直滚动条
                            m_nVViewHeight = this.Height;
                            m_nHViewWidth = this.Width;
                        }
                    }
                }
                else //无水平滚动条
                {
                    m_nRowCount = (int)((this.Height - this.m_listHead.m_rectHead.Height) / m_nItemHeight);
                    if (m_listItems != null)
                    {
                        //比较下一行是否能放入视野中
                        if (m_listItems.Count > m_nRowCount * m_nColCount)//当前每行所有ITEM的个数 > 行高计算的可见的item的高度
                        {
                            m_bVScroll = true;//舍弃最后一列显示垂直滚动条
                            // Example: 100 rows of 28 pixels under a 25-pixel header give a
                            // virtual height of 2800 + 25 = 2825.
                            m_nVViewHeight = (int)(((float)m_listItems.Count / (float)m_nColCount) * m_nItemHeight) + this.m_listHead.m_rectHead.Height;
                        }
                        else
                        {
                            m_bVScroll = false;//不显示垂直滚动条
                            m_nVViewHeight = this.Height;
                        }
                    }
                }
                if (m_bVScroll)
                {
                    // Example: a header ending at 620 plus a 17-pixel vertical bar in a 630-pixel
                    // control needs 637 > 630, so the horizontal bar is shown and the virtual
                    // width becomes 637.
                    if (m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width + m_DorderixVscroll.nWidth > this.Width)
                    {
                        m_bHScroll = true;//显示水平滚动条
                        m_nHViewWidth = m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width + m_DorderixVscroll.nWidth;
                    }
                    else
                    {
                        m_bHScroll = false;//隐藏水平滚动条
                        m_nHViewWidth = this.Width;
                    }
                }
                else
                {
                    if (m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width > this.Width)
                    {
                        m_bHScroll = true;//显示水平滚动条
                        m_nHViewWidth = m_listHead.m_rectHead.X + m_listHead.m_rectHead.Width;
                    }
                    else
                    {
                        m_bHScroll = false;//隐藏水平滚动条
                        m_nHViewWidth = this.Width;
                    }
                }
            }
        }
        /// <summary>
        /// 根据列表中ITEM的数量
        /// 重新计算列表的高度
        /// 列表从上到下一次排列
        /// </summary>
        private void InitCell()
        {
            // Rebuilds the cells of every row through RefreshItemCell; each row is handled on its
            // own, so a failure in one leaves the others built.
            int nRowIndex = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (nRowIndex = 0; nRowIndex < m_listItems.Count; nRowIndex++)
                {
                    RefreshItemCell(nRowIndex);
                }
            }
        }
        public void RefreshItemCell(int n)
        {
            
            try
            {
                // Builds the cells of row n on a clone and stores the clone back only at the end,
                // so an early return or a swallowed exception leaves the stored row unchanged. An
                // out-of-range n returns at once.
                int nX1 = 0;
                if (m_bVScroll)
                {
                    nX1 = m_DorderixVscroll.nWidth;
                }
                if (m_listItems.Count <= n)
                {
                    return ;
                }
                if (n < 0 )
                {
                    return;
                }
                Item item;
                // The cell rectangle is two pixels smaller than the grid slot in each direction,
                // leaving a gap between neighbouring items.
                Rectangle rectCell = new Rectangle(0, 0, m_nItemWidth - 2, m_nItemHeight - 2);
                
                item = m_listItems[n].Clone();
                item.m_listCell.Clear();
                if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                {
                    // Icons are looked up as IcoIndex(...) * 3 plus 0 for large icons, 1 for small
                    // icons or 2 for list rows. Rows with a Format key are disks and get a USB, SD
                    // or generic disk icon by their Type text; other rows are chosen by Name and
                    // IsDir.
                    int nIconIndex = 0;
                    if (item.m_ItemInfo.ContainsKey("Format"))     // DISK
                    {
                        if (item.m_ItemInfo.ContainsKey("Type")) // udisk sd 内存卡图标
                        {
                            if (item.m_ItemInfo["Type"].Contains("udisk"))
                            {
                                nIconIndex = IcoIndex("usb_normal", false) * 3;
                            }
                            else if (item.m_ItemInfo["Type"].Contains("sd"))
                            {
                                nIconIndex = IcoIndex("sd_normal", false) * 3;
                            }
                            else
                            {
                                nIconIndex = IcoIndex("disk", false) * 3;
                            }
                        }
                        else
                        {
                            nIconIndex = IcoIndex("disk", false) * 3;
                        }
                    }
                    else if (item.m_ItemInfo.ContainsKey("IsDir"))
                        nIconIndex = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"])) * 3;

                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                        nIconIndex += 1;

                    // 根据列数和行数计算位置(左上角)
                    rectCell.X = m_nItemWidth * (n % m_nColCount) + 2 + ((this.Width - nX1 - m_nColCount * m_nItemWidth) / 2);
                    rectCell.Y = m_nItemHeight * (n / m_nColCount) + 2;
                    item.m_rectItem = rectCell;
                    // Rows starting within the control's height get the Image object itself; rows
                    // below it are added with the image index instead.
                    if (rectCell.Y < this.Height)
                    {
                        if (nIconIndex >= m_imgList.Images.Count || nIconIndex < 0)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Icon", false, "business");
                            return ;
                        }
                        else
                        {
                            Image img = m_imgList.Images[nIconIndex];
                            item.AddCell(item.m_ItemInfo["Name"], img, item.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                        }
                    }
                    else
                    {
                        item.AddCell(item.m_ItemInfo["Name"], nIconIndex, item.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                    }
                }
                else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                {
                    // In list mode this rectangle is provisional; UpdateItemRect later moves each
                    // row below the header.
                    item.m_rectItem = rectCell;
                    rectCell.Y += (m_nItemHeight);
                    int nIconIndex = 0;

                    if (item.m_ItemInfo.ContainsKey("Format"))     // DISK
                    {
                        if (item.m_ItemInfo["Type"].Contains("udisk"))
                        {
                            nIconIndex = IcoIndex("usb_normal", false) * 3 + 2;
                        }
                        else if (item.m_ItemInfo["Type"].Contains("sd"))
                        {
                            nIconIndex = IcoIndex("sd_normal", false) * 3 + 2;
                        }
                        else
                        {
                            nIconIndex = IcoIndex("disk", false) * 3 + 2;
                        }
                    }
                    else if (item.m_ItemInfo.ContainsKey("IsDir"))
                    {
                        nIconIndex = IcoIndex(item.m_ItemInfo["Name"], bool.Parse(item.m_ItemInfo["IsDir"])) * 3 + 2;
                    }
                    else
                    {
                        nIconIndex = IcoIndex(item.m_ItemInfo["Name"], true) * 3 + 2;
                    }

                    // One cell per header column, each showing the item value whose key sits at
                    // the same position in m_strItemIndexInfo, so the two lists must line up and
                    // every key must exist in m_ItemInfo; otherwise the exception is swallowed and
                    // the row keeps its old cells.
                    for (int nHeadCellIdx = 0; nHeadCellIdx < m_listHead.m_listHeadCells.Count; nHeadCellIdx++)
                    {
                        Rectangle rectCellLocal = new Rectangle(m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.X,
                                                              item.m_rectItem.Y,
                                                              m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.Width,
                                                              item.m_rectItem.Height);
                        strDateAndSize = item.m_ItemInfo[m_strItemIndexInfo[nHeadCellIdx]];
                        if (m_strItemIndexInfo[nHeadCellIdx] == "Size")
                        {
                            if (item.m_ItemInfo.ContainsKey("IsDir"))
                            {
                                if (bool.Parse(item.m_ItemInfo["IsDir"])) 
                                {
                                    strDateAndSize = "";  // 文件夹显示大小为空
                                }
                                else
                                {
                                    strDateAndSize = SizeToString(long.Parse(item.m_ItemInfo[m_strItemIndexInfo[nHeadCellIdx]]));
                                }
                            }
                            else
                            {
                                strDateAndSize = SizeToString(long.Parse(item.m_ItemInfo[m_strItemIndexInfo[nHeadCellIdx]]));
                            }
                        }
                        else if (m_strItemIndexInfo[nHeadCellIdx] == "MDate")
                        {
                            // MDate holds seconds since 1970; appending seven zeros multiplies by
                            // 10,000,000, turning seconds into the 100-nanosecond ticks TimeSpan
                            // expects. Example: 86400 becomes 864000000000 ticks, one day after
                            // the epoch. An unparsable value is logged and shown as the epoch
                            // itself.
                            DateTime timeStampBegin = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                            long lTime = 0;//long类型
                            try
                            {
                                lTime = long.Parse(item.m_ItemInfo[m_strItemIndexInfo[nHeadCellIdx]] + "0000000");
                            }
                            catch (Exception e)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lTime Exception" + e.Message, false, "business");
                                lTime = 0;
                            }
                            TimeSpan toNow = new TimeSpan(lTime);//转换成日期类型
                            timeStampBegin = timeStampBegin.Add(toNow);
                            strDateAndSize = timeStampBegin.ToShortDateString() + " " + timeStampBegin.ToShortTimeString();
                        }

                        if (nHeadCellIdx == 0)
                        {
                            // 文件
                            if (item.m_ItemInfo.ContainsKey("Name"))
                            {
                                // rectCell.Y equals m_nItemHeight at this point, so this compares
                                // 28 * n with the height: in a 560-pixel control rows 0 to 19 get
                                // Image objects and later rows only the index.
                                if (rectCell.Y * n < this.Height)
                                {
                                    if(nIconIndex >= m_imgList.Images.Count || nIconIndex < 0)
                                    {
                                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error List", false, "business");
                                        return ;
                                    }
                                    else
                                    {
                                        if (nIconIndex > 0 && nIconIndex < m_imgList.Images.Count)
                                        {
                                            Image img = m_imgList.Images[nIconIndex];
                                            item.AddCell(item.m_ItemInfo["Name"], img, rectCellLocal, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                                        }
                                    }
                                }
                                else
                                {
                                    item.AddCell(item.m_ItemInfo["Name"], nIconIndex, rectCellLocal, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                                }
                            }
                        }
                        else
                        {
                            // Columns after the first carry text only, left aligned;
                            // SetColoumTextAlignment may realign some of them afterwards.
                            item.AddCell(strDateAndSize,
                                       rectCellLocal,
                                       CellStyle.ONLYTXT,
                                       TextAlignment.TXT_LEFT);
                        }
                    }
                }
                
                if (n >= 0)
                {
                    m_listItems[n] = item.Clone();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 原有文本部分提取
        /// </summary>
        private void UpdateText(int nItem)
        {
            // Reformats the Size column text from the raw Size value on a clone, then stores the
            // clone back at the same index.
            Item item = m_listItems[nItem].Clone();
            for (int nHeadCellIdx = 0; nHeadCellIdx < m_strItemIndexInfo.Count; nHeadCellIdx++)
            {
                if (m_strItemIndexInfo[nHeadCellIdx] == "Size")
                {
                    strDateAndSize = SizeToString(long.Parse(item.m_ItemInfo[m_strItemIndexInfo[nHeadCellIdx]]));
                    item.SetCellValue("Size", strDateAndSize);
                }
            }
            m_listItems[nItem] = item.Clone();
        }
        /// <summary>
        /// 更新列表里ITEM的位置
        /// </summary>
        private void UpdateItemRect()
        {
            // Recomputes the grid first so column counts and scroll flags match the current size,
            // then positions every row without rebuilding its cells.
            CalRowAndCol();
            int nItemIdx = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (nItemIdx = 0; nItemIdx < m_listItems.Count; nItemIdx++)
                {
                    Item item = m_listItems[nItemIdx].Clone();
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        if (m_bVScroll)
                        {
                            item.m_rectItem = new Rectangle(m_nItemWidth * (nItemIdx % m_nColCount) + 2 + ((this.Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) / 2), m_nItemHeight * (nItemIdx / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);
                        }
                        else
                        {
                            item.m_rectItem = new Rectangle(m_nItemWidth * (nItemIdx % m_nColCount) + 2 + ((this.Width - m_nColCount * m_nItemWidth) / 2), m_nItemHeight * (nItemIdx / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);
                        }
                        item.UpdateCellRect(item.m_rectItem);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        // List rows stack below the header: row 3 with 28-pixel rows and a
                        // 25-pixel header starts at 28 * 3 + 2 + 25 = 111.
                        item.m_rectItem = new Rectangle(2, m_nItemHeight * nItemIdx + 2 + this.m_listHead.m_rectHead.Height, this.m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                        item.UpdateCellRect(item.m_rectItem);

                        // Copies each column's X and width from the header so dragged column
                        // borders move the row cells; each row needs at least as many cells as
                        // there are header columns here.
                        for (int nHeadCellIdx = 0; nHeadCellIdx < m_listHead.m_listHeadCells.Count; nHeadCellIdx++)
                        {
                            item.m_listCell[nHeadCellIdx].m_rectCell.X = m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.X;
                            item.m_listCell[nHeadCellIdx].m_rectCell.Width = m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.Width;
                        }


                        if (item.m_listCell.Count > 0)
                        {
                            // The row width is recomputed to end at the last cell's right edge.
                            item.m_rectItem.Width = item.m_listCell[item.m_listCell.Count - 1].m_rectCell.X + item.m_listCell[item.m_listCell.Count - 1].m_rectCell.Width;
                        }

                    }
                    m_listItems[nItemIdx] = item.Clone();
                }
            }
        }
        /// <summary>
        /// 更新列表里ITEM的位置
        /// </summary>
        private void UpdateItem(int nItem)
        {
            // Single-row form of UpdateItemRect, used by UpdateList and by OnMouseMove for visible
            // rows; it does not call CalRowAndCol, so callers do that first, and errors are
            // swallowed for the row and for each cell.
            try
            {
                if (nItem < m_listItems.Count)
                {
                    Item item = m_listItems[nItem].Clone();
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        item.m_rectItem = new Rectangle(m_nItemWidth * (nItem % m_nColCount) + 2 + ((this.Width - m_DorderixVscroll.nWidth - m_nColCount * m_nItemWidth) / 2), m_nItemHeight * (nItem / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);

                        item.UpdateCellRect(item.m_rectItem);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        item.m_rectItem = new Rectangle(2, m_nItemHeight * nItem + 2 + this.m_listHead.m_rectHead.Height, this.m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                        item.UpdateCellRect(item.m_rectItem);

                        for (int nHeadCellIdx = 0; nHeadCellIdx < m_listHead.m_listHeadCells.Count; nHeadCellIdx++)
                        {
                            try
                            {
                                item.m_listCell[nHeadCellIdx].m_rectCell.X = m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.X;
                                item.m_listCell[nHeadCellIdx].m_rectCell.Width = m_listHead.m_listHeadCells[nHeadCellIdx].m_rectHeadCell.Width;
                            }
                            catch
                            {
                            }
                        }
                        if (item.m_listCell.Count > 0)
                        {
                            item.m_rectItem.Width = item.m_listCell[item.m_listCell.Count - 1].m_rectCell.X + item.m_listCell[item.m_listCell.Count - 1].m_rectCell.Width;
                        }
                    }
                    m_listItems[nItem] = item.Clone();
                }
            }
            catch
            {

            }
        }
        private void UpdateRenameCircle()
        {
            // Reapplies each row's rename loading circle with the same per-mode appearance values
            // the other loading circles use, passing the row's current m_bRename state.
            if (m_listItems != null && m_listItems.Count > 0)
            {
                Item itm;
                int nItemIdx = 0;
                for (nItemIdx = 0; nItemIdx < m_listItems.Count; nItemIdx++)
                {
                    itm = m_listItems[nItemIdx];
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                    {
                        itm.SetRenameLoadingCircle(15, 3, 6, 12, itm.m_bRename);
                    }
                    else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        itm.SetRenameLoadingCircle(20, 5, 16, 22, itm.m_bRename);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        itm.SetRenameLoadingCircle(12, 2, 4, 6, itm.m_bRename);
                    }
                }
            }
        }

        private void UpdateCreateFileCircle()
        {
            // Moves createFileLoadingCircle back over the icon of the row returned by
            // GetCreateFileItem; SortTable and SetDisplayMode call this after rows have moved.
            Item item = GetCreateFileItem();
            if (item != null && createFileLoadingCircle != null)
            {
                {
                    createFileLoadingCircle.SetLocation(new Point(item.m_listCell[0].m_rectImage.Location.X, item.m_listCell[0].m_rectImage.Location.Y));
                    createFileLoadingCircle.Width = item.m_listCell[0].m_rectImage.Width;
                    createFileLoadingCircle.Height = item.m_listCell[0].m_rectImage.Height;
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
        }
        /// <summary>
        /// 窗口大小改变时调用
        /// 重新调整列表控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSize(object sender, EventArgs e)
        {
            // Resize handler; a zero width or height returns before any layout work.
            if (this.Height == 0 || this.Width == 0)
                return;
            
            //重新计算行列
            CalRowAndCol();
            
            // 当滚动条在最右端或最下端时，重置滚动条
            if (m_bHScroll && m_DorderixHscroll.rectSlider.Right == m_DorderixHscroll.rectSliderArea.Right)
            {
                // When a slider sits at the end of its track, the matching offset is nudged by one
                // and then clamped by LimitViewOfst.
                m_nHViewOfset++;
            }
            if (m_bVScroll && m_DorderixVscroll.rectSlider.Bottom == m_DorderixVscroll.rectSliderArea.Bottom)
            {
                m_nVViewOfset++;
            }

            LimitViewOfst();
            
            //重新计算列表控件宽高属性
            UpdateItemRect();
            
            //更新滑动条的属性
            UpdateScroll();
            
            //更新当前列表的视野位置
            CorrelateViewScroll();
            
            if(m_listItems != null) 
                this.Refresh();
        }
        /// <summary>
        /// 交换list中两个item
        /// 排序用
        /// </summary>
        private void SwapListItem(int n1, int n2)
        {
            // Swaps two rows through clones; equal indices return at once.
            if (n1 == n2)
                return;

            Item itme = m_listItems[n1].Clone();
            m_listItems[n1] = m_listItems[n2].Clone();
            m_listItems[n2] = itme.Clone();
        }
        /// <summary>
        /// 所有item需要重新载入图片
        /// </summary>
        public void SetAllItemImageInvaild()
        {
            // SetDisplayMode calls this before relayout; OnPaint and OnMouseMove later call
            // InitMainImage for visible rows whose GetMainImageIndex is not -1.
            foreach (Item item in m_listItems)
            {
                item.ItemMainIconInvaild();
            }
        }
        /// <summary>
        /// 设置自动排序与否
        /// </summary>
        /// <param name="bAutoSort"></param>
        public void SetAutoSort(bool bAutoSort)
        {
            m_bAutoSort = bAutoSort;
            this.Refresh();
        }
        /// <summary>
        /// 设置除自动排序之外其他的排序类型
        /// </summary>
        public void SetSortType(SORT_TYPE sortType, bool bSort = true)
        {
            // Choosing the current key again reverses the direction; a new key starts ascending.
            // Example: name ascending, name again gives name descending, then size gives size
            // ascending. With bSort false only the state changes, though the control is still
            // refreshed.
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
            this.Refresh();
        }
        public SORT_TYPE GetSortType()
        {
            return m_sortType;
        }

        public bool GetSortOrder()
        {
            return m_bOrderSeq;
        }

        /// <summary>
        /// Compares through WinApi.StrCmpLogicalW; a null or empty side returns 1 without calling
        /// it, and a failing call keeps that 1.
        /// </summary>
        public int comparestring(string first, string second)
        {
            try
            {
                int nRet = 1;
                if (true == string.IsNullOrEmpty(first) || true == string.IsNullOrEmpty(second))
                {
                    return nRet;
                }
                try
                {
                    nRet = WinApi.StrCmpLogicalW(first, second);
                }
                catch
                {
                }
                return nRet;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 表格排序
        /// </summary>
        public void SortTable()
        {
            // Sorts m_listItems in place by the current key and direction, then repositions rows
            // and the create-file circle. Every key keeps folders ahead of files when ascending
            // and after them when descending; rows lacking IsDir compare as equal to anything.
            if (!m_bSort)
            {
                return;
            }
            int nOrder;

            // nOrder is the sign applied to every comparison result below.
            nOrder = 1;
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
                case SORT_TYPE.NAME_SORT:
                    m_listItems.Sort(delegate(Item x, Item y)
                    {
                        if (x == null || y == null)
                        {
                            return nOrder;
                        }
                        else  if (false == x.m_ItemInfo.ContainsKey("IsDir") || false == y.m_ItemInfo.ContainsKey("IsDir"))
                       {
                           return 0;
                       }

                        else if (true == bool.Parse(x.m_ItemInfo["IsDir"]) && false == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            // x is a folder and y a file: ascending returns -1, so the folder
                            // comes first.
                            return nOrder * -1;
                        }
                        else if (false == bool.Parse(x.m_ItemInfo["IsDir"]) && true == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder;
                        }

                        return nOrder * comparestring(x.m_ItemInfo["Name"], y.m_ItemInfo["Name"]);
                    });
                    break;
                case SORT_TYPE.MODIFY_SORT:
                    m_listItems.Sort(delegate(Item x, Item y)
                    {
                        if (x == null || y == null)
                        {
                            return nOrder;
                        }
                        else
                            if (false == x.m_ItemInfo.ContainsKey("IsDir") || false == y.m_ItemInfo.ContainsKey("IsDir"))
                            {
                                return 0;
                            }

                        else if (true == bool.Parse(x.m_ItemInfo["IsDir"]) && false == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder * -1;
                        }
                        else if (false == bool.Parse(x.m_ItemInfo["IsDir"]) && true == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder;
                        }
                        return nOrder * (string.Compare(x.m_ItemInfo["MDate"], y.m_ItemInfo["MDate"]));
                    });
                    break;
                case SORT_TYPE.SIZE_SORT:
                    m_listItems.Sort(delegate(Item x, Item y)
                    {
                        if (x == null || y == null)
                        {
                            return nOrder;
                        }
                        else
                            if (false == x.m_ItemInfo.ContainsKey("IsDir") || false == y.m_ItemInfo.ContainsKey("IsDir"))
                            {
                                return 0;
                            }

                        else if (true == bool.Parse(x.m_ItemInfo["IsDir"]) && false == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder * -1;
                        }
                        else if (false == bool.Parse(x.m_ItemInfo["IsDir"]) && true == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder;
                        }

                        // Sizes are parsed as long and compared numerically; List.Sort is not
                        // stable, so rows of equal size keep no defined order between them.
                        if (long.Parse(x.m_ItemInfo["Size"]) > long.Parse(y.m_ItemInfo["Size"]))
                        {
                            return nOrder;
                        }
                        else if (long.Parse(x.m_ItemInfo["Size"]) < long.Parse(y.m_ItemInfo["Size"]))
                        {
                            return -1 * nOrder;
                        }
                        else
                        {
                            return 0;
                        }
                    });
                    break;
                case SORT_TYPE.TYPE_SORT:
                    m_listItems.Sort(delegate(Item x, Item y)
                    {
                        if (x == null || y == null)
                        {
                            return nOrder;
                        }
                        else
                            if (false == x.m_ItemInfo.ContainsKey("IsDir") || false == y.m_ItemInfo.ContainsKey("IsDir"))
                            {
                                return 0;
                            }

                        else if (true == bool.Parse(x.m_ItemInfo["IsDir"]) && false == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {
                            return nOrder * -1;
                        }
                        else if (false == bool.Parse(x.m_ItemInfo["IsDir"]) && true == bool.Parse(y.m_ItemInfo["IsDir"]))
                        {                   
                            return nOrder;
                        }
                        return nOrder * (string.Compare(x.m_ItemInfo["Type"], y.m_ItemInfo["Type"]));
                    });
                    break;
                default:
                    break;
            }
            // Sorting changes indices, so row rectangles and the create-file circle must follow.
            UpdateItemRect();
            UpdateCreateFileCircle();
        }

        /// <summary>
        /// 设置当前列表项显示内容
        /// </summary>
        /// <param name="strPath"></param>
        public void SetCurrentFilePath(string strPath)
        {
            m_strCurrentPath = strPath;
        }
        #endregion

        #region 图片、进度条的显示控制
        public void RestoreFileImageTransparency()
        {
            // Sets the first cell's image transparency value of every row back to 1, undoing the
            // 0.42 that SetFileItamCut applies.
            foreach (Item item in m_listItems)
            {
                item.SetCellImageTransparency(0, 1);
            }
        }

        /// <summary>
        /// 置文件视图为剪切状态
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public bool SetFileItamCut(Int32[] nIndex)
        {
            // Dims the first-cell image of each given row to 0.42 to mark it as cut, then raises
            // ItemFilePreCut with the same indices; always returns true.
            bool bRet = true;

            foreach (Int32 n in nIndex)
            {
                SetImageTransparency(n, 0, 0.42f);//更改图片为半透明  
            }

            if (null != ItemFilePreCut)
            {
                ItemFilePreCut(nIndex, new EventArgs());
            }
            return bRet;
        }

        /// <summary>
        /// 置文件视图为复制状态
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public bool SetFileItamCopy(Int32[] nIndex)
        {
            // Copy leaves the images untouched and only raises ItemFilePreCopy with the indices;
            // always returns true.
            bool bRet = true;
            
            if (null != ItemFilePreCopy)
            {
                ItemFilePreCopy(nIndex, new EventArgs());
            }
            return bRet;
        }
        public bool SetFileItemImage(string strFilename, Image img)
        {
            // Finds the first row whose Name equals strFilename and replaces its first-cell image;
            // the repaint flag is set even when nothing matched, and the result tells whether a
            // row was found.
            bool bRet = false;

            Int32 nCell = FindItemByCellValue(0, "Name", strFilename);
            if (-1 != nCell)
            {
                m_listItems[nCell].SetCellImage(0, img);

                bRet = true;
            }
            m_bNeedRefresh = true;

            return bRet;
        }


        public void SetItemImage(string strFilename, int nCol, Image img)
        {
            Int32 nCell = FindItemByCellValue(0, "Name", strFilename);
            if (-1 != nCell)
            {
                m_listItems[nCell].SetCellImage(nCol, img);
            }
            m_bNeedRefresh = true;
        }
        /// <summary>
        /// Column 0 gets the plain image-left style and other columns the NOFIRST variant; an nRow
        /// of -1 skips the update but still requests a repaint.
        /// </summary>
        public void SetItemImage(Int32 nRow, Int32 nCol, Image img)
        {
            if (nRow != -1)
            {
                if (null == m_listItems)
                {
                    return;
                }
                m_listItems[nRow].SetCellImage(nCol, img);
                if (0 == nCol)
                {
                    m_listItems[nRow].SetCellStyle(nCol, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                }
                else
                {
                    m_listItems[nRow].SetCellStyle(nCol, CellStyle.IMAGELEFT_TXTRIGHT_NOFIRST, TextAlignment.TXT_LEFT);
                }
            }
            m_bNeedRefresh = true;
        }
        public void SetItemText(int nRow, int nCol, String strText)
        {
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(nCol, strText);
            }
            m_bNeedRefresh = true;
        }
        public void SetItemText(int nRow, String strInfo, String strText)
        {
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(strInfo, strText);
            }
            m_bNeedRefresh = true;
        }
        /// <summary>
        /// 设置行指定列单元中的按钮
        /// </summary>
        /// <param name="nRow"></param>
        /// <param name="nCol"></param>
        /// <param name="cellButtons"></param>
        public void SetItemButton(int nRow, int nCol, DorderixButton[] cellButtons)
        {
            // Puts the buttons in one cell and switches that cell to the BUTTONS style;
            // ClearAllFile later removes such buttons from Controls.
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
            // Returns an empty string when nRow is past the end, and logs and returns an empty
            // string when reading the cell throws.
            String strRet = "";

            try
            {
                if (nRow < m_listItems.Count)
                {
                    strRet = m_listItems[nRow].GetCellValue(nCol);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }

            return strRet;
        }
        public String GetItemValue(int nRow, String strIndex)
        {
            // Unlike the column overload, exceptions from reading the cell are not caught here.
            String strRet = "";

            if (nRow < m_listItems.Count)
            {
                strRet = m_listItems[nRow].GetCellValue(strIndex);
            }

            return strRet;
        }
        #endregion

        #region 获取当前显示状态
        public DISPLAY_MODE GetDisplayMode()
        {
            return m_nDisplayMode;
        }
        public String GetCurrentFielPath()
        {
            return m_strCurrentPath;
        }
        
        public String GetSelectFileName()
        {
            // Name of the first selected row in list order, or an empty string when nothing is
            // selected; OnMouseMove uses the empty case to skip starting a drag.
            String strRet = "";

            foreach (Item item in m_listItems)
            {
                if (item.m_bSelect)
                {
                    strRet = item.m_ItemInfo["Name"];
                    break;
                }
            }

            return strRet;
        }
        public String GetSelectFileName(Point pos)
        {
            // Hit-tests only selected rows, and only while the vertical scrollbar is shown,
            // shifting each row by the vertical offset before the test; otherwise an empty string
            // is returned.
            String strRet = "";

            Int32[] nSel = GetSelectFileIndex();
            foreach (Int32 n in nSel)
            {
                Item item = m_listItems[n];
                if (item.m_bSelect)
                {
                    if (m_bVScroll)
                    {
                        item.m_rectItem.Y -= m_nVViewOfset;
                        if (item.m_rectItem.Contains(pos))
                        {
                            strRet = item.m_ItemInfo["Name"];
                            break;
                        }
                    }
                }
            }

            return strRet;
        }
        public bool IsDirectory(String strFileName)
        {
            // False when no row has that Name or the matching rows lack the IsDir or Name keys.
            bool bRet = false;
            for (int nIdx = 0; nIdx < m_listItems.Count; nIdx++)
            {
                Item item = m_listItems[nIdx];
                if (item.m_ItemInfo.ContainsKey("IsDir") && item.m_ItemInfo.ContainsKey("Name"))
                {
                    if (item.m_ItemInfo["Name"] == strFileName)
                    {
                        bRet = bool.Parse(item.m_ItemInfo["IsDir"]);
                        break;
                    }
                }
            }

            return bRet;
        }
        public string GetCellValue(int nRow, string strInfo)
        {
            // Returns null, not an empty string, when the row is out of range, the key is absent
            // or reading fails; IsExitOutSide relies on that null to skip realLocation.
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
        /// 根据单元的数据查找指定行的索引
        /// nFrom 从某行开始查找
        /// strCellDesc 单元属性名称
        /// strValue 属性值
        /// returns -1 没有找到
        /// </summary>
        public int FindItemByCellValue(int nFrom, String strCellDesc, String strValue)
        {
            // A start index at or past the end returns -1 without scanning.
            int nRet = -1;

            if (nFrom < m_listItems.Count)
            {
                for (int nIdx = nFrom; nIdx < m_listItems.Count; nIdx++)
                {
                    if (m_listItems[nIdx].GetCellValue(strCellDesc) == strValue)
                    {
                        nRet = nIdx;
                        break;
                    }
                }
            }
            return nRet;
        }
        #endregion

        #region 设置列表窗口当前状
        public void SetSelectFile(int n, bool bSel = true)
        {
            // Updates the selection flag on a clone. After a select, SetAllInselect(true) runs
            // only once every row is selected; any deselect calls SetAllInselect(false).
            Item item = m_listItems[n].Clone();
            item.m_bSelect = bSel;
            m_listItems[n] = item.Clone();
            if (bSel)
            {
                int nSelCount = GetSelectCount();
                int nTotal = GetItemCount();
                if (nSelCount == nTotal)
                {
                    SetAllInselect(true);
                }
            }
            else
                SetAllInselect(false);
        }
        public void SetSelectFileByName(String filename, bool bSel = true)
        {
            // Sets the flag on the stored row directly and scrolls so that row's top becomes the
            // view top, stopping at the first match; every row must have a Name key.
            foreach (Item item in m_listItems)
            {
                
                if (filename == item.m_ItemInfo["Name"])
                {
                    item.m_bSelect = bSel;
                    SetScrollPos(item.m_rectItem.Y);
                    break;
                };
            }              
        }
        
        public void SetScrollPos(int y)
        {
            // Closes any edit box, sets the vertical offset to -y, clamps it, and moves the slider
            // to the matching fraction: y = 560 in a 2800-pixel view gives 0.2 when the clamp
            // leaves it unchanged.
            DistoryEditBox();
            m_nVViewOfset = -y;
            LimitViewOfst();
            m_DorderixVscroll.SetCurPos((float)-m_nVViewOfset / (float)m_nVViewHeight);
            this.Refresh();
        }

        public void SetItemProgress(String strFileName, Boolean bProg)
        {
           
            // Sets the progress-bar flag in every cell of the first row with that name that has
            // cells, through a clone written back at its index; matching rows without cells are
            // passed over and the scan continues.
            int nCount = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {

                    Item getItem = item.Clone();
                    if (getItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in getItem.m_listCell)
                        {
                            cell.m_progBar.m_bHasProBar = bProg;
                            
                        }
                        m_listItems[nCount] = getItem.Clone();
                        break;
                    }
                };
                nCount++;
            }
        }

        public Boolean IsItemProgressShow(String strFileName)
        {
            // Reports the progress-bar flag of the first cell of the first row with that name;
            // false when no row matches or that row has no cells.
            Boolean bRet = false;
            int nCount = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {

                    Item getItem = item.Clone();
                    if (getItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in getItem.m_listCell)
                        {
                            bRet = cell.m_progBar.m_bHasProBar;
                            break;
                        }
                        m_listItems[nCount] = getItem.Clone();
                        break;
                    }
                    break;
                };
                nCount++;
            }
            return bRet;
        }

        public void SetItemProgressStep(String strFileName, Int32 nStep)
        {
            int nCount = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {

                    Item getItem = item.Clone();
                    if (getItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in getItem.m_listCell)
                        {
                            // Example: an nStep of 150 stores 49.
                            cell.m_progBar.m_nStep = (nStep % 101);//进度条进度0到100。
                        }
                        m_listItems[nCount] = getItem.Clone();
                        break;
                    }
                };
                nCount++;
            }
            m_bNeedRefresh = true;
        }
        #endregion

        #region 显示部分
        public void SetDisplayMode(DISPLAY_MODE mode)
        {
            // Resets scrolling to the top-left and closes the edit box before switching, because
            // positions from the old layout no longer apply. Then item size, header, image
            // invalidation, full relayout, column alignment and both kinds of loading circle are
            // updated in that order.
            m_nHViewOfset = 0;
            m_nVViewOfset = 0;
            m_DorderixHscroll.nCurPos = 0;
            m_DorderixVscroll.nCurPos = 0;
            EditBoxHide();
            m_nDisplayMode = mode;
            if (DISPLAY_MODE.MODE_LIST == m_nDisplayMode)
            {
                m_nItemHeight = 28;//列表模式行高 28
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    //	根据表头计算列表宽度
                    m_nItemWidth = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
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
            SetColoumTextAlignment();
            UpdateRenameCircle();
            UpdateCreateFileCircle();
            m_bNeedRefresh = true;
        }
        public void SetColoumTextAlignment(int nRow = -1)
        {
            // Acts in list mode only. File and disk lists right-align the text of cell 3; search
            // lists left-align cell 3 and right-align cell 4. An nRow of -1 applies to every row,
            // so each row needs at least 4 or 5 cells.
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                if (LIST_MODE.LIST_FILE == m_nListMode || LIST_MODE.LIST_DISK == m_nListMode)
                {
                    if (nRow == -1)
                    {
                        for (int i = 0; i < m_listItems.Count; i++)
                        {
                            m_listItems[i].m_listCell[3].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_RIGHT);
                        }
                    }
                    else
                    {
                        m_listItems[nRow].m_listCell[3].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_RIGHT);
                    }
                }
                else if (LIST_MODE.LIST_SEARCH == m_nListMode)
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
        /// <summary>
        /// 列表控件画图事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPaint(object sender, PaintEventArgs e)
        {
            // Paint handler: draws the header in list mode, the scrollbars and the border, then
            // hands the current image-list entry to each visible row that reports an image index,
            // and keeps the loading circles aligned with the scrolled view.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // 显示头   
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                DorderixDrawTitleBar(e);
            }

            // 当控件小于每行的宽度时显示水平滚动条
            if (m_bHScroll)
            {
                DrawHScrollBar(e);
            }
            // 当控件小于每列的高度时显示垂直滚动条
            if (m_bVScroll)
            {
                DrawVScrollBar(e);
            }
            
            // A 1-pixel light gray border is drawn whenever boderWidth is non-zero, whatever its
            // value.
            if (boderWidth != 0)
            {
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(220,220,220)), new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
            Int32[] nVIdx = GetVisableItemIdx();
            foreach (Int32 nIdx in nVIdx)
            {
                if (nIdx < m_listItems.Count)
                {
                    int nImageIndex = m_listItems[nIdx].GetMainImageIndex();
                    if (nImageIndex != -1)
                    {
                        m_listItems[nIdx].InitMainImage(m_imgList.Images[nImageIndex]);
                    }
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Visable List Item Paint Error !", false, "business");
                }
            }

            if (loadingCircle.Visible)
            {
                // The circles are shifted by the view offsets so they stay over their row while
                // the view scrolls.
                loadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
            }
            if (createFileLoadingCircle.Visible)
            {
                createFileLoadingCircle.SetLocationOffSet(m_nHViewOfset, m_nVViewOfset);
            }
        }
        private void DrawTitleTriangle(PaintEventArgs e, HeadCell headCell, bool isUpTriangle)
        {
            // Fills an 8-pixel-wide triangle centred on the cell: pointing up with its apex at Y+3
            // and base at Y+8, or down with its base at Y+3 and apex at Y+7. The colour follows
            // the cell's hover and press state.
            System.Drawing.Drawing2D.GraphicsPath pPath = new System.Drawing.Drawing2D.GraphicsPath();
            Point[] points = new Point[3];
            if (isUpTriangle == true)
            {
                points[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 8);
                points[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 3);
                points[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 8);
            }
            else
            {
                points[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 3);
                points[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 7);
                points[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 3);
            }
            pPath.AddPolygon(points);
            Color curColor;
            if (headCell.m_bMouseMove == true && headCell.m_bMouseDown == false)
            {
                curColor = Color.FromArgb(255, 28, 151, 234);
            }
            else if (headCell.m_bMouseDown == true)
            {
                curColor = Color.FromArgb(255, 0, 122, 204);
            }
            else
            {
                curColor = Color.FromArgb(255, 132, 132, 136);
            }

            e.Graphics.FillPath(new SolidBrush(curColor), pPath);
        }
        /// <summary>
        /// 表格控件画标题
        /// </summary>
        /// <param name="e"></param>
        private void DorderixDrawTitleBar(PaintEventArgs e)
        {
            // Paints the header from a clone shifted by the horizontal offset, leaving m_listHead
            // untouched. Cell fill and border colours follow hover and press; the idle colours
            // have alpha 0, so idle cells show only the white header fill.
            Color TitleTextColor = Color.FromArgb(255, 76, 96, 122);
            Pen penTitleBorder = new Pen(Color.FromArgb(255, 227, 232, 238));
            Font fontTitle = new Font("宋体", 9);
            Color fillTitleColor;
            Color BorderColor;

            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);

            e.Graphics.FillRectangle(new SolidBrush(Color.White), head.m_rectHead.Left, head.m_rectHead.Top,
                head.m_rectHead.Width, head.m_rectHead.Height);
            for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
            {
                if (head.m_listHeadCells[nHeadIdx].m_bMouseMove && !head.m_listHeadCells[nHeadIdx].m_bMouseDown)
                {
                    fillTitleColor = Color.FromArgb(255, 240, 245, 250);
                    BorderColor = Color.FromArgb(255, 227, 232, 238);
                }
                else if (head.m_listHeadCells[nHeadIdx].m_bMouseDown)
                {
                    fillTitleColor = Color.FromArgb(255, 240, 240, 240);
                    BorderColor = Color.FromArgb(255, 192, 203, 217);
                }
                else
                {
                    fillTitleColor = Color.FromArgb(0, 194, 220, 252);
                    BorderColor = Color.FromArgb(0, 125, 162, 206);
                }
                e.Graphics.FillRectangle(new SolidBrush(fillTitleColor), head.m_listHeadCells[nHeadIdx].m_rectHeadCell);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(BorderColor), 1), head.m_listHeadCells[nHeadIdx].m_rectHeadCell);

                if (nHeadIdx == 0)
                {
                    // In list mode the first column's text starts 28 pixels in, clearing the
                    // 12-pixel select-all box drawn at X+9, Y+6; OnMouseDown and OnMouseMove
                    // hit-test the same rectangle.
                    Int32 nOffset = 10;
                    if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        nOffset = 28;
                    }
                    Rectangle rectTxt = new Rectangle(head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + nOffset,
                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Y,                        
                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width,
                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Height);

                    TextRenderer.DrawText(e.Graphics, head.m_listHeadCells[nHeadIdx].m_strText, fontTitle, rectTxt, TitleTextColor, TextFormatFlags.VerticalCenter);
                    if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        Rectangle rectCheck = new Rectangle(head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + 9,
                                                           head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Y + 6,
                                                           12,
                                                           12);

                        // The box is drawn only when rows exist and shows the select-all flag of
                        // the active data source, the normal or the public one.
                        if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_NORMAL)
                        {
                            if (GetItemCount() > 0)
                            {
                                //行选中全部不是半选选中状态，不予理睬，行选中比半选优先级高
                                drawcheckbox(e, rectCheck, IsMyspaceSelectAll, head.m_listHeadCells[nHeadIdx].ismovecheck);
                            }
                        }
                        else if (DataInfoManager.GetCurrentDataSource() == ActiveDataSource.DATA_PUBLIC)
                        {
                            if (GetItemCount() > 0)
                            {
                                drawcheckbox(e, rectCheck, IsShareSpaceSelectAll, head.m_listHeadCells[nHeadIdx].ismovecheck);
                            }
                        }
                    }
                }

                else
                {
                    Rectangle rectTxt = new Rectangle(head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + 4,
                                                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Y,
                                                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width,
                                                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Height);
                    TextRenderer.DrawText(e.Graphics, head.m_listHeadCells[nHeadIdx].m_strText, fontTitle, rectTxt, TitleTextColor, TextFormatFlags.VerticalCenter);
                    // Dividers run from y = 2 to three quarters of the header height at the left
                    // edge of each later column; the line after the loop closes the last column.
                    e.Graphics.DrawLine(penTitleBorder, new Point(head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X, 2), new Point(head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X, head.m_rectHead.Height * 3 / 4));
                }
            }
             e.Graphics.DrawLine(penTitleBorder, new Point(head.m_rectHead.X + head.m_rectHead.Width, 2), new Point(head.m_rectHead.X + head.m_rectHead.Width, head.m_rectHead.Height * 3 / 4));
             
             // Only selected header cells get the sort arrow, and only while sorting is enabled.
             if (BeSort)
             {
                 for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                 {
                     if (head.m_listHeadCells[nHeadIdx].m_bSelect == true)
                     {
                         DrawTitleTriangle(e, head.m_listHeadCells[nHeadIdx], bTriangelForword);
                     }
                 }
             }
        }
       
        /// <summary>
        /// 鼠标分割点的判断和设置
        /// </summary>
        /// <param name="pointLocation"></param>
        private void CheckListColoumLineSelect(Point pointLocation)
        {
            // Hit-tests column borders in view coordinates: the clone is shifted by the horizontal
            // offset, a cell whose right edge is within 5 pixels of the cursor in the header row
            // gets m_bDrap and the split cursor, and the clone is shifted back before replacing
            // m_listHead so stored coordinates stay unscrolled.
            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            if (pointLocation.Y < head.m_rectHead.Height)
            {
                for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                {
                    if (Math.Abs(pointLocation.X - (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width)) < 5)
                    {
                        Cursor.Current = Cursors.VSplit;
                        head.m_listHeadCells[nHeadIdx].m_bDrap = true;
                    }
                }
            }
            head.m_rectHead.X -= m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
           
            m_listHead = head;
        }

        /// <summary>
        /// 根据当前分割位置调整鼠标显示
        /// </summary>
        /// <param name="pointLocation"></param>
        private void AdjustMouseStyle(Point pointLocation)
        {
            // Same 5-pixel border test as CheckListColoumLineSelect, but it only sets the cursor
            // and stores nothing.
            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            if (pointLocation.Y < head.m_rectHead.Height)
            {
                for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                {
                    if (Math.Abs(pointLocation.X - (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width)) < 5)
                    {
                        Cursor.Current = Cursors.VSplit;
                    }
                }
            }
        }
        /// <summary>
        /// 调整表格间距
        /// </summary>
        private void AdjustSpacing()
        {
            // Applies a border drag: for each cell marked m_bDrap while the split cursor shows,
            // the cell is made to end at the cursor and later cells and the header shift by the
            // same amount. Example: cell at 0, width 200, header X 2, cursor at 152: 150 > 80,
            // offset = 200 - 150 = 50, width 150, later cells move left 50.
            Point pointLocation = PointToClient(Control.MousePosition);
            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
            {
                if (Cursor.Current == Cursors.VSplit && head.m_listHeadCells[nHeadIdx].m_bDrap == true)
                {
                    m_nCellOffset = 0;
                    if (pointLocation.X - head.m_rectHead.X > (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + m_nMinimumColoumSpacing))
                    {
                        m_nCellOffset = (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width) - (pointLocation.X - head.m_rectHead.X);
                        head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Width -= m_nCellOffset;

                        for (int j = nHeadIdx + 1; j < head.m_listHeadCells.Count; j++)
                        {
                            head.m_listHeadCells[j].m_rectHeadCell.X -= m_nCellOffset;
                        }

                        head.m_rectHead.Width -= m_nCellOffset;
                    }
                }
            }
            head.m_rectHead.X -= m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            m_listHead = head;
        }

        /// <summary>
        /// Maps a header text to a sort key by comparing it with the localized labels; SetSortType
        /// then reverses the direction if that key is already active. Texts matching none of them
        /// do nothing.
        /// </summary>
        public void SortItem(String strHeadCellName)
        {

            if (strHeadCellName == LanguageResx.GetLanResx("nameMsf"))
            {
                SetSortType(SORT_TYPE.NAME_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("mtMsf"))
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
        /// 判断是否点击滚滚动区域
        /// 是则返回true 
        /// false
        /// </summary>
        /// <param name="e"></param>
        public bool ClikScrollArea(MouseEventArgs e)
        {
            // True when the point lies in the area of a scrollbar that is currently shown; hidden
            // bars are ignored.
            bool bRet = false;
            if (m_bVScroll)
            {
                if (m_DorderixVscroll.GetScrollArea().Contains(e.Location))
                {
                    return true;
                }
            }
            if (m_bHScroll)
            {
                if (m_DorderixHscroll.GetScrollArea().Contains(e.Location))
                {
                    return true;
                }
            }
            return bRet;
        }
        /// <summary>
        /// 鼠标键按下事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Right presses return at once; OnMouseUp opens the context menus instead.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                // Border detection runs first because it sets the split cursor, and the
                // header-click test below ignores presses while that cursor shows.
                CheckListColoumLineSelect(e.Location);

                ListHead head = m_listHead.Clone();
                Rectangle rectCheck = new Rectangle(head.m_listHeadCells[0].m_rectHeadCell.X + 9,
                                                    head.m_listHeadCells[0].m_rectHeadCell.Y + 6,
                                                    12,
                                                    12);

                // A press in the select-all box toggles the active data source's flag and selects
                // or clears every row to match.
                if (true == rectCheck.Contains(e.Location))
                {
                    if (ActiveDataSource.DATA_NORMAL == DataInfoManager.GetCurrentDataSource())
                    {
                        IsMyspaceSelectAll = !IsMyspaceSelectAll;
                        if (IsMyspaceSelectAll == true)
                        {
                            SelectAll(true);
                        }
                        else
                        {
                            SelectAll(false);
                        }
                        Isupdate = false;
                    }
                    else if (ActiveDataSource.DATA_PUBLIC == DataInfoManager.GetCurrentDataSource())
                    {
                        IsShareSpaceSelectAll = !IsShareSpaceSelectAll;
                        if (IsShareSpaceSelectAll == true)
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
            }
            // 判断是不是点击在表格头上
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                ListHead head = m_listHead.Clone();
                head.m_rectHead.X += m_nHViewOfset;
                head.UpdateHeadCellRect(head.m_rectHead);

                // A left press on a header cell, outside the box and not on a border, selects that
                // cell, flips the arrow and sorts by its text; other cells lose selection unless a
                // border drag keeps the current one selected.
                for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                {
                    Rectangle rectCheck = new Rectangle(head.m_listHeadCells[0].m_rectHeadCell.X + 9,
                                                        head.m_listHeadCells[0].m_rectHeadCell.Y + 6,
                                                        12,
                                                        12);

                    if (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Contains(e.Location) && e.Button == MouseButtons.Left && Cursor.Current != Cursors.VSplit
                        && false == rectCheck.Contains(e.Location))
                    {
                        head.m_listHeadCells[nHeadIdx].m_bSelect = true;
                        head.m_listHeadCells[nHeadIdx].m_bMouseDown = true;
                        bTriangelForword = !bTriangelForword;
                        SortItem(head.m_listHeadCells[nHeadIdx].m_strText);
                    }
                    else if (true == head.m_listHeadCells[nHeadIdx].m_bSelect && Cursor.Current == Cursors.VSplit)
                    {
                        head.m_listHeadCells[nHeadIdx].m_bSelect = true;
                    }
                    else
                    {
                        head.m_listHeadCells[nHeadIdx].m_bSelect = false;
                        head.m_listHeadCells[nHeadIdx].m_bMouseDown = false;

                    }
                }

                head.m_rectHead.X -= m_nHViewOfset;
                head.UpdateHeadCellRect(head.m_rectHead);
                
                m_listHead = head;
            }
         
            // A press on a row that is already selected arms a drag-out: m_bPreDragDropOut lets
            // OnMouseMove start DoDragDrop once the cursor leaves the row.
            Int32[] nSelItem = GetSelectFileIndex();
            m_bPreDragDropOut = false;
            //判断是否能拖出
            Rectangle rectItem = new Rectangle();
            foreach (Int32 n in nSelItem)
            {
                rectItem = m_listItems[n].m_rectItem;
                rectItem.X += m_nHViewOfset;
                rectItem.Y += m_nVViewOfset;
                if (rectItem.Contains(e.Location))
                {
                    m_bPreDragDropOut = true;
                    break;
                }
            }
            m_bNeedRefresh = true;
        }
        /// <summary>
        /// 鼠标移动事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove( object sender, MouseEventArgs e )
        {
            // Updates header hover flags, applies column resizing and relayouts visible rows in
            // list mode, then handles press-and-move selection, starts a drag-out when armed, and
            // reloads the main images of visible rows.
            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            Int32[] nVisIdx = GetVisableItemIdx();
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                {
                    if (head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Contains(e.Location))
                    {
                        head.m_listHeadCells[nHeadIdx].m_bMouseMove = true;
                        if (nHeadIdx == 0)
                        {
                            Rectangle rectCheck = new Rectangle(
                            head.m_listHeadCells[nHeadIdx].m_rectHeadCell.X + 9,
                            head.m_listHeadCells[nHeadIdx].m_rectHeadCell.Y + 6,
                            12,
                            12);

                            if (rectCheck.Contains(e.Location))
                            {
                                head.m_listHeadCells[nHeadIdx].ismovecheck = true;
                            }
                            else
                            {
                                head.m_listHeadCells[nHeadIdx].ismovecheck = false;
                            }
                            
                        }
                    }
                    else
                    {
                        head.m_listHeadCells[nHeadIdx].m_bMouseMove = false;
                    }
                }
            }
            head.m_rectHead.X -= m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            
            m_listHead = head;
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                AdjustMouseStyle(e.Location);
                AdjustSpacing();
                // Column widths may have changed in AdjustSpacing, so the grid and the visible
                // rows are recomputed.
                CalRowAndCol();
                foreach (Int32 n in nVisIdx)
                {
                    UpdateItem(n);
                }
            }
            Int32[] nSel = GetSelectFileIndex();
            Rectangle rectPre = new Rectangle();
            if (nSel.Length > 0)
            {
                if (nSel[0] < m_listItems.Count)
                {
                    rectPre = m_listItems[nSel[0]].m_rectItem;
                }
            }
            // Press-and-move on a pressed row: unless scrollbars, the slider, Ctrl, Shift, the
            // name text or the right button are involved, that row becomes the only selection and
            // the drag is armed. In list mode a press in the row's checkbox or the first 23 pixels
            // neither clears nor selects, yet still arms the drag.
            if (m_bMouseDown && !m_bPreDragDropOut)
            {
                Int32[] nVisItem = GetVisableItemIdx();

                for (int n = 0; n < nVisItem.Length; n++)
                {
                    rectPre = m_listItems[nVisItem[n]].m_rectItem;
                    rectPre.X += m_nHViewOfset;
                    rectPre.Y += m_nVViewOfset;
                    if (m_listItems[nVisItem[n]].m_bMouseDown && rectPre.Contains(e.Location)
                        &&!m_DorderixVscroll.GetScrollArea().Contains(e.Location)
                        && !m_DorderixHscroll.GetScrollArea().Contains(e.Location)
                        && !m_bSliderMouseDown 
                        && ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                        && ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                        && !m_listItems[nVisItem[n]].m_listCell[0].m_rectText.Contains(e.Location) 
                        && e.Button != MouseButtons.Right)
                    {  
                        //if不是复选框--当前位置 和  条目位置X
                        if ((m_nDisplayMode != DISPLAY_MODE.MODE_LIST) ||
                            (m_nDisplayMode == DISPLAY_MODE.MODE_LIST &&
                             !m_listItems[nVisItem[n]].m_listCell[0].m_rectcheck.Contains(e.Location) &&
                             e.Location.X > 23))//22; 4 4(outerrectangle size) 16(innerrectangle size)
                        {
                            ClearSelectedFile(GetSelectFileIndex());
                        }

                        if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                        {
                            //设置当前条目False or true；当点击了checkbox时，条目选择框不选中
                            if (!m_listItems[nVisItem[n]].m_listCell[0].m_rectcheck.Contains(e.Location) &&
                                (e.Location.X > 23))
                            {
                                m_listItems[nVisItem[n]].m_bSelect = true; 
                            }
                        }
                        else 
                        {
                            m_listItems[nVisItem[n]].m_bSelect = true; 
                        }
                        //设置成功，选中列表条目
                        m_bPreDragDropOut = true;
                        break;
                    }
                }
            }
            //结束了条目的选中，拖拽移动开始
            rectPre.X += m_nHViewOfset;
            rectPre.Y += m_nVViewOfset;
            // A drag starts once something is selected, the mouse is down, the drag is armed, the
            // cursor is outside rectPre and multi-select is off; DoDragDrop blocks until the drag
            // ends, after which the arm is cleared.
            if (GetSelectFileName() != ""
             && m_bMouseDown
             && m_bPreDragDropOut
             && !rectPre.Contains(e.Location)
             && !m_bMutiSelect
             && ((m_nDisplayMode != DISPLAY_MODE.MODE_LIST) || (m_nDisplayMode == DISPLAY_MODE.MODE_LIST && e.Location.X > 23)))
            {
                {
                    // The data object carries a fixed FileDrop string and Move as the preferred
                    // effect; the selected rows reach the host through ItemDragDropOut in
                    // OnQueryContinueDrag.
                    ShellDataObject pShellData = new ShellDataObject();
                    pShellData.SetData(DataFormats.FileDrop, "DorderixFileDrop");
                    pShellData.SetData("Preferred DropEffect", DragDropEffects.Move);
                    pShellData.SetData("InShellDragLoop", 1);
                    this.DoDragDrop(pShellData, DragDropEffects.Copy | DragDropEffects.Move);
                    m_bPreDragDropOut = false;//是否可以拖出
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "--------------DoDragDrop", false, "business");
                }
            }

            //更改mousemove时item的图片
            foreach (Int32 n in nVisIdx)
            {
                // The image index is bounds-checked before use; an index past the image list is
                // logged instead.
                if (n < m_listItems.Count)
                {
                    int nImageIndex = m_listItems[n].GetMainImageIndex();
                    if (nImageIndex != -1 && nImageIndex < m_imgList.Images.Count)
                    {
                        m_listItems[n].InitMainImage(m_imgList.Images[nImageIndex]);
                    }
                    else if (nImageIndex >= m_imgList.Images.Count)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Move", false, "business");
                    }
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] Visable List Item Error !", false, "business");
                }
            }
            m_bNeedRefresh = true;
        }
        
        /*
        *判断是否有内置磁盘或外置磁盘被选中，如果只有公共文件夹被选中或者U盘目录下的public文件夹返回false,此时第三个选项可见，
        *否则，返回true，此时第三个选项不可见
        */
        public  bool IsExitOutSide(int[] nSelItem)
        {
            bool bRet = false;
            try
            {
                foreach (int n in nSelItem)
                {
                    string nLocation = GetCellValue(n, "Location");
                    string nrealLocation = null;
                    if (GetCellValue(n, "realLocation") != null)
                    {
                        nrealLocation = GetCellValue(n, "realLocation").Replace("\\", "%2f");
                    }

                    String nCurrentPath = DataInfoManager.GetCurrentPath();
                    //当前目录在内置外置磁盘时，第三个选项必须可见
                    if (!string.IsNullOrEmpty(nLocation) && !string.IsNullOrEmpty(nrealLocation) && !DataInfoManager.isOutSidePath(nCurrentPath))
                    {
                        string[] fields = System.Text.RegularExpressions.Regex.Split(nrealLocation, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (fields.Length >= 3)
                        {
                            if (fields[2].Contains("usb") || fields[2].Contains("sd"))
                            {
                                bRet = true;
                                break;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }
                        if (fields.Length >= 5)
                        {
                            if (fields[4].Contains("public") && fields[3].Contains("Users"))
                            {
                                bRet = true;
                                break;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }
        /*
        *判断当前选中的文件是否有公共文件夹
        */
        public bool IsExitPublic(int[] nSelItem)
        {
            // Appends each selected name to the current path with a %2f separator and returns true
            // when field 3 contains Users and field 4 contains public. Example: a%2fb%2fc%2fUsers
            // plus public splits into a, b, c, Users, public. Nothing is checked when the current
            // path counts as outside.
            bool bRet = false;
            try
            {
                foreach (int n in nSelItem)
                {
                    string name = GetCellValue(n, "Name");

                    String nCurrentPath = DataInfoManager.GetCurrentPath();

                    String nFilePath = nCurrentPath + "%2f" + name;
                    //当前目录在内置外置磁盘时，第三个选项必须可见
                    if (!string.IsNullOrEmpty(nFilePath) && !DataInfoManager.isOutSidePath(nCurrentPath))
                    {
                        string[] fields = System.Text.RegularExpressions.Regex.Split(nFilePath, "%2f", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        if (fields.Length >= 5)
                        {
                            if (fields[4].Contains("public") && fields[3].Contains("Users"))
                            {
                                bRet = true;
                                break;
                            }
                            else
                            {
                                bRet = false;
                            }

                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        /// <summary>
        /// 在鼠标释放时取消所有的的滑块状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Clears header press and border-drag state, then on a right click shows the item menu
            // when the click lands on a selected row and the blank-area menu otherwise, and
            // enables or disables entries for the current selection.
            ListHead head = m_listHead.Clone();
            head.m_rectHead.X += m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                for (int nHeadIdx = 0; nHeadIdx < head.m_listHeadCells.Count; nHeadIdx++)
                {
                    head.m_listHeadCells[nHeadIdx].m_bMouseDown = false;
                    head.m_listHeadCells[nHeadIdx].m_bDrap = false;
                }
                m_bNeedRefresh = true;

            }
            
            head.m_rectHead.X -= m_nHViewOfset;
            head.UpdateHeadCellRect(head.m_rectHead);
            
            m_listHead = head;
            
            if (MouseButtons.Right == e.Button)
            {
                int[] nSelIdx = GetSelectFileIndex();
                if (m_bInvaildMenuPoup)
                {
                    if (nSelIdx.Length > 0)
                    {
                        bool bItemMenu = false;
                        for (int j = 0; j < nSelIdx.Length; j++)
                        {
                            // The rebuild inside this loop runs on every right click over a
                            // selected item. The blank-area menu and the name sort flag are
                            // kept across it.
                            Item tmp = m_listItems[nSelIdx[j]].Clone();
                            tmp.m_rectItem.Y += m_nVViewOfset;
                            tmp.m_rectItem.X += m_nHViewOfset;
                            if (tmp.m_rectItem.Contains(e.Location))
                            {
                                bItemMenu = true;
                                ContextMenuStrip menuPoup = m_MenuPoup;
                                bool bSortByNameAndIncrease = m_bSortByNameAndIncrease;
                                InitMenuStrip();
                                m_MenuPoup = menuPoup;
                                m_bSortByNameAndIncrease = bSortByNameAndIncrease;
                                m_MenuItemPoup.Show(this, e.Location);
                                break;
                            }
                        }
                        if(!bItemMenu)
                            m_MenuPoup.Show(this, e.Location);
                    }
                    else
                    {
                        m_MenuPoup.Show( this, e.Location );
                    }
                    // The paste entry follows EnablePaste; its state is set after Show, while the
                    // menu is already open.
                    if (m_MenuPoup.Items.Count > 4)
                    {
                        if (m_bPaste)
                        {
                            m_MenuPoup.Items[4].Enabled = true;
                        }
                        else
                        {
                            m_MenuPoup.Items[4].Enabled = false;
                        }
                    }

                    if (m_MenuItemPoup.Items.Count > 6)
                    {
                        if (HeadListContain(LanguageResx.GetLanResx("fPathMsf")))
                        {
                        }
                        else
                        {
                        }
                       
                        // Entry 3, share in the 11-entry layout, is disabled when the data source
                        // is public, the current directory is outside or public, or the selection
                        // includes an outside location or a public folder; otherwise it is
                        // enabled.
                        if (!(DataInfoManager.GetCurrentDataSource() != ActiveDataSource.DATA_PUBLIC && !DataInfoManager.IsOutSideDir() && !DataInfoManager.IsPublicDir() && !IsExitOutSide(nSelIdx))
                            || IsExitPublic(nSelIdx))
                        {
                            m_MenuItemPoup.Items[3].Enabled = false;
                        }
                        else
                        {
                            m_MenuItemPoup.Items[3].Enabled = true;
                        }
                    }

                    /*
                    * 当选中文件>1时，打开和重命名无效
                    */
                    if (m_MenuItemPoup.Items.Count > 10)
                    {
                        // Open (0) and rename (8, or 7 without the share entry) are disabled when
                        // more than one row is selected.
                        if (GetSelectCount() > 1)
                        {
                            m_MenuItemPoup.Items[0].Enabled = false;
                            m_MenuItemPoup.Items[8].Enabled = false;
                        }
                        else
                        {
                            m_MenuItemPoup.Items[0].Enabled = true;
                            m_MenuItemPoup.Items[8].Enabled = true;
                        }

                    }
                    else if (m_MenuItemPoup.Items.Count > 7)
                    {
                        if (GetSelectCount() > 1)
                        {
                            m_MenuItemPoup.Items[0].Enabled = false;
                            m_MenuItemPoup.Items[7].Enabled = false;
                        }
                        else
                        {
                            m_MenuItemPoup.Items[0].Enabled = true;
                            m_MenuItemPoup.Items[7].Enabled = true;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 鼠标移出控件是，如果选择有余家，出发拖拽事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag. A KeyState of 0, with no buttons or keys held, is the
            // release: the host gets the selected indices through ItemDragDropOut and the drop
            // goes ahead.
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
            else if (e.KeyState == 0)
            {
                if (null != ItemDragDropOut)
                {
                    Int32[] nSelItem = GetSelectFileIndex();
                    ItemDragDropOut(nSelItem, new System.EventArgs());
                }
                e.Action = DragAction.Drop;
            }
            else if (e.KeyState == 1)
            {
                {
                    {
                        // While only the left button is held, every 10th callback replays
                        // OnMouseMove at the cursor position; ItemContinueDrag receives the
                        // selected name on each callback.
                        int num = m_nContinueDragCount;
                        m_nContinueDragCount = num + 1;
                    }
                    Point pos = PointToClient(Control.MousePosition);
                    MouseButtons myButton = MouseButtons.None;
                    myButton = MouseButtons.Left;
                    MouseEventArgs ex = new MouseEventArgs(myButton, 0, pos.X, pos.Y, 0);
                    
                    if (m_nContinueDragCount == 10)
                    {
                        OnMouseMove(ex);
                        m_nContinueDragCount = 0;
                        
                    }
                }
                if (null != ItemContinueDrag)
                {
                    ItemContinueDrag(GetSelectFileName(), new System.EventArgs());
                }
                e.Action = DragAction.Continue;
                
                

            }
            else
            {
            
                // Any other key state keeps the drag going and still reports the selected name
                // through ItemContinueDrag.
                if (null != ItemContinueDrag)
                {
                    ItemContinueDrag(GetSelectFileName(), new System.EventArgs());
                }
                e.Action = DragAction.Continue;
            }
        }
        
        private void OnDragDrop(object sender, DragEventArgs e)
        {
        }

        public void DealDragDrop()
        {
            // Finds the folder row under the cursor (IsDir exactly True) and, if there is one,
            // raises ItemFilePreCut with the selection and then ItemFileMoveCopy with that row, in
            // that order. Nothing is raised when the cursor is over a file or empty space.
            Point pos = PointToClient(Control.MousePosition);
            Item item = null;
            int nRow = -1;
            Rectangle rectItm = new Rectangle();
            for (int nIdx = 0; nIdx < m_listItems.Count; nIdx++)
            {
                rectItm = m_listItems[nIdx].m_rectItem;
                rectItm.X += m_nHViewOfset;
                rectItm.Y += m_nVViewOfset;
                nRow++;
                if (rectItm.Contains(pos))
                {
                    if (m_listItems[nIdx].m_ItemInfo.ContainsKey("IsDir") && m_listItems[nIdx].m_ItemInfo["IsDir"] == "True")
                    {
                        item = m_listItems[nIdx];
                        nRow = nIdx;
                        break;
                    }
                }
            }
            if (item != null)
            {
               
               
                Int32[] nSelItem = GetSelectFileIndex();
                if (null != ItemFilePreCut)
                {
                    ItemFilePreCut(nSelItem, new EventArgs());
                }

                if (null != ItemFileMoveCopy)
                {
                    ItemFileMoveCopy(nRow, new EventArgs());
                }
            }
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
        }
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 24 repeats the cut path of MenuClickHandle, 3 the copy path and 22 the
            // paste path, without the BuriedPoint call.
            if(e.KeyChar == 24)
            {
                Clipboard.Clear();
                RestoreFileImageTransparency();
                Int32[] nSelItem = GetSelectFileIndex();
                SetFileItamCut(nSelItem);
            }
            else if(e.KeyChar == 3)
            {
                Clipboard.Clear();
                RestoreFileImageTransparency();
                Int32[] nSelItem = GetSelectFileIndex();
                SetFileItamCopy(nSelItem);
            }
            else if(e.KeyChar==22)
            {
                System.Collections.Specialized.StringCollection filearr = Clipboard.GetFileDropList() ?? new System.Collections.Specialized.StringCollection();
                List<String> file = new List<string>();
                for (int i = 0; i < filearr.Count; i++)
                {
                    String pPath = filearr[i];
                    file.Add(pPath);
                }

                if (filearr.Count != 0)
                {
                    if (null != ItemCliBorard)
                    {
                        ItemCliBorard(file, new EventArgs());
                    }
                }
                else
                {
                    RestoreFileImageTransparency();
                    if (null != ItemFileMoveCopy)
                    {
                        ItemFileMoveCopy(-1, new EventArgs());
                    }
                }
            }
        }
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
 
        }
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Disposes the components container when disposing, then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// General loading indicator placed by SetLoadingCircle; OnLoad hides it, and
        /// UpdateListDisplay and UpdateList hide it after each relayout.
        /// </summary>
        private CNPOPSOFT.Controls.LoadingCircle loadingCircle = null;
        /// <summary>
        /// Indicator for a file being created, placed over the row flagged through
        /// SetCreateFileLoadingCircle and moved by UpdateCreateFileCircle.
        /// </summary>
        private CNPOPSOFT.Controls.LoadingCircle createFileLoadingCircle = null;
        /// <summary>
        /// Creates both loading circles as child controls with matching spoke settings and wires
        /// the control's handlers, including Load to OnLoad, Paint to OnPaint, Resize to OnSize and
        /// the mouse, key and drag events.
        /// </summary>
        private void InitializeComponent()
        {
            this.loadingCircle = new CNPOPSOFT.Controls.LoadingCircle();
            this.createFileLoadingCircle = new CNPOPSOFT.Controls.LoadingCircle();
            this.SuspendLayout();
            // 
            // loadingCircle
            // 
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
            // 
            // createFileLoadingCircle
            // 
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

            // 
            // DorderixListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.createFileLoadingCircle);
            this.Controls.Add(this.loadingCircle);
            this.DoubleBuffered = true;
            this.Name = "DorderixListView";
            this.Load += new System.EventHandler(this.OnLoad);
            this.DragDrop += OnDragDrop;
            this.DragEnter += OnDragEnter;
 		    this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinueDrag);
            this.KeyDown += OnKeyDown;
            this.KeyPress += OnKeyPress;
            this.KeyUp += OnKeyUp;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.Resize +=new System.EventHandler(this.OnSize);
            this.ResumeLayout(false);
            
           
        }

    }    
}
