/*
 * Lays out a custom-drawn list of file entries on top of BaseList in three modes: large icons,
 * small icons, or a detail list with a resizable header. Callers add rows as string arrays through
 * AppendFile or AddFile. UpdateListDisplay then runs CalRowAndCol, RefreshItemCell for every row,
 * UpdateItemRect and the scroll updates, and OnPaint hands bitmaps only to rows in view. All
 * layout rests on shared state: display mode, item size, row and column counts, and the view
 * offsets that every hit test adds to item rectangles. Load must run before InitHead or icon
 * loading, because OnLoad creates the header text list and resets the image list.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using CNPOPSOFT.Controls;


namespace SoldeMex
{
    /// <summary>
    /// Item positions follow from each item's index, the column count and the item size, so every
    /// reorder, resize or mode change must be followed by UpdateItemRect or a full
    /// UpdateListDisplay before drawing and hit tests read m_rectItem again.
    /// </summary>
    public class DorderixRecycleListView : BaseList
    {
        private bool bTriangelForword = true;
        /*filelist head*/
        List<string> m_strHeadCell = null;
        /*list mode*/
        public enum LIST_MODE
        {
            LIST_FILE,
            LIST_SEARCH,
            LIST_DISK,
            LIST_SHARE
        };
        /// <summary>
        /// m_nListMode only changes which cells SetColoumTextAlignment restyles: file and disk
        /// lists center column 1, and search lists align columns 3 and 4. LIST_SHARE leaves
        /// alignment untouched.
        /// </summary>
        public LIST_MODE m_nListMode = LIST_MODE.LIST_FILE;
        /*list size */
        protected int m_nColCount = 0;
        /// <summary>
        /// Both counts are written by CalRowAndCol from the control size and the item size. In
        /// MODE_LIST the column count is always 1, so a row index equals an item index there.
        /// </summary>
        protected int m_nRowCount = 0;
        /*list items sort*/
        protected bool m_bAutoSort = true;
        /// <summary>
        /// SortTable reorders items only for MODIFY_SORT; the other values are recorded by
        /// SetSortType and returned by GetSortType without changing item order.
        /// </summary>
        public enum SORT_TYPE
        {
            DEFAULT_SORT,
            NAME_SORT,
            MODIFY_SORT,
            TYPE_SORT,
            SIZE_SORT
        };
        /// <summary>
        /// m_sortType and m_bOrderSeq form the current sort. SetSortType flips m_bOrderSeq when the
        /// same type is chosen again and resets it to true for a new type; SortTable turns true
        /// into factor 1 and false into -1.
        /// </summary>
        protected SORT_TYPE m_sortType = SORT_TYPE.MODIFY_SORT;
        protected bool m_bOrderSeq = true;
        /*ListView Display*/
        public int m_nCellOffset = 0;
        /*List Operate*/
        protected string m_strCurrentPath = null;
        /// <summary>
        /// Counts QueryContinueDrag callbacks while only the left button is held. Every tenth one
        /// triggers a synthetic mouse move and the count returns to zero.
        /// </summary>
        protected int m_nContinueDragCount = 0;
        /*列宽度变化*/
        public int m_nCntCol = 0;
        /// <summary>
        /// Smallest width, in pixels, that AdjustSpacing lets a header column shrink to while its
        /// right border is dragged. OnLoad restores it to 80.
        /// </summary>
        public int m_nMinimumColoumSpacing = 80;
        /*mouse move*/
        public int moseMove = 0;
        /// <summary>
        /// loadingCircle covers either the whole control or the image of one row, depending on
        /// which SetLoadingCircle overload runs. createFileLoadingCircle follows the item flagged
        /// m_bCreate. InitializeComponent adds both to Controls, and OnLoad hides them.
        /// </summary>
        LoadingCircle loadingCircle;
        LoadingCircle createFileLoadingCircle;
        /// <summary>
        /// When true, OnMouseUp shows the right-click menus. EnableMenuPoup writes it directly, so
        /// passing false suppresses both menus.
        /// </summary>
        bool m_bInvaildMenuPoup = true;

        /// <summary>
        /// Direction flags for the four sort keys. SortListAndSetMenuState and SetMenuState read
        /// them to decide whether the increase or the decrease entry gets the check. Picking a key
        /// flips its own flag and resets the other three to true through SetIncreaseFlag.
        /// </summary>
        bool m_bSortByNameAndIncrease = true;
        bool m_bSortByyMTimeAndIncrease = true;
        bool m_bSortByTypeAndIncrease = true;
        bool m_bSortBySizeAndIncrease = true;

        /// <summary>
        /// m_MenuPoup is shown for a right click on empty space or on an unselected item;
        /// m_MenuItemPoup is shown for a right click on a selected item. InitMenuStrip replaces
        /// both instances.
        /// </summary>
        protected ContextMenuStrip m_MenuPoup = new ContextMenuStrip();
        /*blank right Menu*/
        protected ContextMenuStrip m_MenuItemPoup = new ContextMenuStrip();
        /*item right menu*/

        public event ItemHandle ItemContinueDrag;
        /// <summary>
        /// ItemDragDropOut receives the array of selected indexes as its sender when a drag ends
        /// with all buttons released. ItemFilePreCut and ItemFilePreCopy get the index array passed
        /// to SetFileItamCut and SetFileItamCopy.
        /// </summary>
        public event ItemHandle ItemDragDropOut;
        public event ItemHandle ItemMenuClick;
        public event ItemHandle ItemPoupMenuClickEvent;
        public event ItemHandle ItemFileMoveCopy;
        public event ItemHandle ItemFileCutMove;
        public event ItemHandle ItemFilePreCut;
        public event ItemHandle ItemFilePreCopy;
        public event ItemHandle ItemDisplayMode;
        /// <summary>
        /// ItemSortState and ItemDisplayState get the localized menu caption as sender, so
        /// subscribers must compare it against the same LanguageResx keys.
        /// </summary>
        public event ItemHandle ItemSortState;
        public event ItemHandle ItemDisplayState;

        /// <summary>
        /// The constructor raises AutoPopDelay to 10000 ms, so the full-name tooltip from
        /// OnMouseMove stays up for ten seconds.
        /// </summary>
        public ToolTip m_ToolTip1 = new ToolTip();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// BeSort gates SortTable, which returns at once when it is false. The setter only
        /// invalidates, so items keep their current order until the next SortTable call.
        /// </summary>
        [System.ComponentModel.Category("是否排序")]
        public bool BeSort
        {
            get
            {
                return this.m_bSort;
            }
            set
            {
                m_bSort = value;
                this.Invalidate();
            }

        }
        bool m_bSort = true;

        /// <summary>
        /// InitializeComponent creates both loading circles and wires every handler below to its
        /// event. No layout happens until the Load event runs OnLoad.
        /// </summary>
        public DorderixRecycleListView()
            : base()
        {
            InitializeComponent();
            m_ToolTip1.AutoPopDelay = 10000;
        }
  
        /// <summary>
        /// Resets all layout and sort state when the control loads, and creates the header text
        /// list, so calling InitHead before Load would hit a null list. Setting ColorDepth or
        /// ImageSize on an ImageList discards any images already in it, so icons must be added
        /// after Load.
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
            m_sortType = SORT_TYPE.MODIFY_SORT;
            // Load starts in large icon mode. In that mode SetListHead runs neither of its
            // branches and leaves the head rectangle as it is before it updates the header cells.
            m_nDisplayMode = DISPLAY_MODE.MODE_LARGEICON;
            m_nListMode = LIST_MODE.LIST_FILE;
            m_strHeadCell = new List<string>();
            this.SetListHead();

            m_imgList.ColorDepth = ColorDepth.Depth32Bit;
            m_imgList.ImageSize = new Size(64, 64);

            // CalRowAndCol sets the item size for the mode, so the first layout after Load works
            // with nonzero item sizes.
            CalRowAndCol();
            loadingCircle.Hide();
            createFileLoadingCircle.Hide();
            m_ToolTip1.Hide(this);
        }
        /// <summary>
        /// Centers a 300 by 300 spinner in the control. Example: an 800 by 600 control places it at
        /// (250, 150). While it is visible, OnPaint passes the view offsets to SetLocationOffSet.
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
        /// Places the spinner over the image rectangle of the first cell of row nRow and sizes its
        /// spokes for the current display mode. For an out-of-range row, or a row without cells,
        /// placement is skipped, but the spinner is still shown or hidden where it last was.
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
        /// Same placement as the row overload, but the item is found by file name and its m_bCreate
        /// flag is set or cleared. UpdateCreateFileCircle later moves the spinner onto the item
        /// GetCreateFileItem returns, after sorts and mode changes.
        /// </summary>
        public void SetCreateFileLoadingCircle(string fileName, bool bShow = true)
        {
            Item item = GetItemByFileName(fileName);
            if (item != null && item.m_listCell.Count > 0)
            {
                createFileLoadingCircle.SetLocation(new Point(item.m_listCell[0].m_rectImage.Location.X,
                                                                item.m_listCell[0].m_rectImage.Location.Y));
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
            // This show or hide also runs when no item matched the name, so an unknown file name
            // still toggles the spinner.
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
        /// Appends header texts to m_strHeadCell without clearing it, so repeated calls accumulate
        /// entries until ClearHeadAndInfoIndex empties the list. A null or empty array is ignored.
        /// </summary>
        public void InitHead(String[] strHeadCell)
        {
            if (strHeadCell == null || strHeadCell.Length == 0)
                return;
            foreach (string str in strHeadCell)
            {
                m_strHeadCell.Add(str);
            }
        }
        //Menu Strip
        public void InitMenuStrip()
        {
            // Rebuilds both menus from scratch. The blank-area menu gets two entries that go
            // straight to ItemMenuClick, and the item menu gets two entries routed to
            // ItemPoupMenuClickEvent. ItemMenuClick must already have a subscriber, because taking
            // Invoke from a null delegate throws. Delegates are immutable, so handlers added to
            // ItemMenuClick afterwards are not reached from these entries.
            m_MenuPoup = null;
            m_MenuPoup = new ContextMenuStrip();
            m_MenuItemPoup = null;
            m_MenuItemPoup = new ContextMenuStrip();
            m_MenuPoup.BackColor = Color.FromArgb(255, 255, 255);


            // Entry order matters: RefreshMenuItem rewrites captions by index, and OnMouseUp
            // enables or disables Items[1] of the blank-area menu.
            ToolStripMenuItem Menu = new ToolStripMenuItem(LanguageResx.GetLanResx("rfMsf"));
            Menu.Click += ItemMenuClick.Invoke;
            m_MenuPoup.Items.Add(Menu);

            Menu = new ToolStripMenuItem(LanguageResx.GetLanResx("clearRecycleMsf"));
            Menu.Click += ItemMenuClick.Invoke;
            m_MenuPoup.Items.Add(Menu);

            Menu = new ToolStripMenuItem(LanguageResx.GetLanResx("recoveryMsf"));
            // Item-menu entries go through ItemPoupMenuClick, which forwards the clicked caption,
            // so subscribers receive localized text as sender.
            Menu.Click += ItemPoupMenuClick;
            m_MenuItemPoup.Items.Add(Menu);

            Menu = new ToolStripMenuItem(LanguageResx.GetLanResx("DeleteForeverMsf"));
            Menu.Click += ItemPoupMenuClick;
            m_MenuItemPoup.Items.Add(Menu);

        }
        /// <summary>
        /// Re-reads the four captions after a language change, in the order InitMenuStrip created
        /// them. A menu with fewer than two entries is left alone.
        /// </summary>
        public void RefreshMenuItem()
        {
            if (m_MenuItemPoup.Items.Count > 1)
            {
                m_MenuItemPoup.Items[0].Text = LanguageResx.GetLanResx("recoveryMsf");
                m_MenuItemPoup.Items[1].Text = LanguageResx.GetLanResx("DeleteForeverMsf");
            }
            if (m_MenuPoup.Items.Count > 1)
            {
                m_MenuPoup.Items[0].Text = LanguageResx.GetLanResx("rfMsf");
                m_MenuPoup.Items[1].Text = LanguageResx.GetLanResx("clearRecycleMsf");
            }

        }
        public void RefreshHeadCell()
        {
            if (m_strHeadCell != null && m_strHeadCell.Count > 0)
            {

            }
        }
        private void MenuClickHandle(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;

            if (item.Text == LanguageResx.GetLanResx("cutMsf"))
            {
                /*Cut*/
            }
        }

        public void EnableMenuPoup(bool bEnable)
        {
            this.m_bInvaildMenuPoup = bEnable;
        }
        /// <summary>
        /// Adds a folder entry, then one entry per non-null name in strListDrop, to the drop-down
        /// of blank-area entry 6, each with the icon at slot IcoIndex*3+1. It acts only when the
        /// menu has more than four entries, which the two-entry menu from InitMenuStrip does not
        /// have. strListDropExt is read in step with the names actually added, so a null name does
        /// not advance n.
        /// </summary>
        public void LoadMenuStripCreateFile(string[] strListDrop, string[] strListDropExt)
        {
            if (m_MenuPoup != null)
            {
                if (m_MenuPoup.Items.Count > 4)
                {
                    if (m_MenuPoup.Items[4] != null)
                    {
                        int n = 0;
                        ToolStripItem item;
                        item = new ToolStripMenuItem(LanguageResx.GetLanResx("folderMsf"));
                        // Icons sit three per IcoIndex value, and offset 1 is the slot
                        // RefreshItemCell uses in MODE_ICON. Example: IcoIndex 4 gives slot 13. A
                        // slot outside the image list leaves the entry without an image.
                        int imageIndex = IcoIndex("文件夹", true) * 3 + 1;
                        if (imageIndex >= 0 && imageIndex < m_imgList.Images.Count)
                        {
                            item.Image = m_imgList.Images[imageIndex];
                        }
                        if (ItemMenuClick != null)
                        {
                            item.Click += new EventHandler(ItemMenuClick);
                        }
                        ((ToolStripMenuItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                        foreach (string str in strListDrop)
                        {
                            if (str == null)
                            {
                                continue;
                            }
                            item = new ToolStripMenuItem(str);
                            imageIndex = IcoIndex(strListDropExt[n], false) * 3 + 1;
                            if (imageIndex >= 0 && imageIndex < m_imgList.Images.Count)
                            {
                                item.Image = m_imgList.Images[imageIndex];
                            }
                            if (ItemMenuClick != null)
                            {
                                item.Click += new EventHandler(ItemMenuClick);
                            }
                            ((ToolStripMenuItem)m_MenuPoup.Items[6]).DropDownItems.Add(item);
                            n++;
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Menu handler for the display-mode entries. It applies the mode through
        /// DisPlayModeChangeAndSetMenuState, then reports the chosen caption through
        /// ItemDisplayState. A caption that matches none of the three keys changes and reports
        /// nothing.
        /// </summary>
        private void DisPlayModeChange(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            string strSort = item.Text;
            DisPlayModeChangeAndSetMenuState(strSort);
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
        /// <summary>
        /// Checks exactly one of the first three drop-down entries of blank-area entry 0, in the
        /// order large icon, icon, detail, and switches the mode unless bSetMode is false. It
        /// returns early when that drop-down has fewer than three entries, which is the case for
        /// the entries InitMenuStrip builds.
        /// </summary>
        public void DisPlayModeChangeAndSetMenuState(string strMenu, bool bSetMode = true)
        {
            if (m_MenuPoup != null && m_MenuPoup.Items.Count != 0)
            {
                if (((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems.Count < 3)
                {
                    return;
                }
                ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems[0];
                ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems[1];
                ToolStripMenuItem item3 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[0]).DropDownItems[2];
                if (LanguageResx.GetLanResx("lIconMsf") == strMenu)
                {
                    item1.Checked = true;
                    item2.Checked = false;
                    item3.Checked = false;
                    if (bSetMode)
                    {
                        SetDisplayMode(DISPLAY_MODE.MODE_LARGEICON);
                    }
                }
                else if (LanguageResx.GetLanResx("mIconMsf") == strMenu)
                {
                    item2.Checked = true;
                    item1.Checked = false;
                    item3.Checked = false;
                    if (bSetMode)
                    {
                        SetDisplayMode(DISPLAY_MODE.MODE_ICON);
                    }
                }
                else if (LanguageResx.GetLanResx("detailMsf") == strMenu)
                {
                    item3.Checked = true;
                    item2.Checked = false;
                    item1.Checked = false;
                    if (bSetMode)
                    {
                        SetDisplayMode(DISPLAY_MODE.MODE_LIST);
                    }
                }
            }
        }
        /// <summary>
        /// Sort menu handler: updates the check marks and sorts through SortListAndSetMenuState,
        /// then reports the caption through ItemSortState.
        /// </summary>
        private void SortList(object obj, EventArgs e)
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
        /// <summary>
        /// Overwrites all four direction flags at once. The sort-menu methods pass true for the
        /// keys they are not touching, which resets those keys to increasing.
        /// </summary>
        public void SetIncreaseFlag(bool bSortByNameAndIncrease, bool bSortByyMTimeAndIncrease, bool bSortByTypeAndIncrease, bool bSortBySizeAndIncrease)
        {
            m_bSortByNameAndIncrease = bSortByNameAndIncrease;
            m_bSortByyMTimeAndIncrease = bSortByyMTimeAndIncrease;
            m_bSortByTypeAndIncrease = bSortByTypeAndIncrease;
            m_bSortBySizeAndIncrease = bSortBySizeAndIncrease;
        }
        /// <summary>
        /// Check-mark logic for the sort drop-down under blank-area entry 1, which needs at least
        /// seven entries: 0 name, 1 modify time, 2 type, 3 size, 5 increase, 6 decrease; entry 4 is
        /// not read. Picking a key checks it, checks increase or decrease from that key's flag,
        /// applies SetSortType, then flips the flag. Example: picking name twice from a fresh start
        /// shows increase, then decrease, while SetSortType toggles m_bOrderSeq in step.
        /// </summary>
        public void SortListAndSetMenuState(string strMenu, bool bSort = true)
        {
            if (m_MenuPoup != null && m_MenuPoup.Items.Count >= 2)
            {
                if (((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
                {
                    return;
                }
                ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[0];
                ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[1];
                ToolStripMenuItem item3 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[2];
                ToolStripMenuItem item4 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[3];
                ToolStripMenuItem itemInc = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[5];
                ToolStripMenuItem itemDec = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[6];
                if (LanguageResx.GetLanResx("nameMsf") == strMenu)
                {
                    item1.Checked = true;
                    item2.Checked = false;
                    item3.Checked = false;
                    item4.Checked = false;

                    if (m_bSortByNameAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
                    }
                    if (bSort)
                    {
                        SetSortType(SORT_TYPE.NAME_SORT);
                    }
                    // The flip comes after the check, so the flag always describes the next pick
                    // of this key, not the current one.
                    m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                    SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
                }
                else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
                {
                    item1.Checked = false;
                    item2.Checked = false;
                    item3.Checked = false;
                    item4.Checked = true;
                    if (m_bSortBySizeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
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
                    item1.Checked = false;
                    item2.Checked = true;
                    item3.Checked = false;
                    item4.Checked = false;
                    if (m_bSortByyMTimeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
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
                    item1.Checked = false;
                    item2.Checked = false;
                    item3.Checked = true;
                    item4.Checked = false;
                    if (m_bSortByTypeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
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
                    // Picking increase when it is already checked does nothing. Otherwise the
                    // checked key is sorted again; its SetSortType call toggles m_bOrderSeq
                    // because the type is unchanged, and that key's flag is flipped.
                    if (itemInc.Checked)
                    {
                        return;
                    }
                    else
                    {
                        if (item1.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.NAME_SORT);
                            }
                            m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                        }
                        else if (item2.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.MODIFY_SORT);
                            }
                            m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                        }
                        else if (item4.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.SIZE_SORT);
                            }
                            m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                        }
                        else if (item3.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.TYPE_SORT);
                            }
                            m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                        }
                    }
                }
                else if (LanguageResx.GetLanResx("decMsf") == strMenu)
                {
                    // Decrease mirrors increase: it is ignored when already checked, and otherwise
                    // sorts the checked key again, which toggles m_bOrderSeq, and flips that key's
                    // flag.
                    if (itemDec.Checked)
                    {
                        return;
                    }
                    else
                    {
                        if (item1.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.NAME_SORT);
                            }
                            m_bSortByNameAndIncrease = !m_bSortByNameAndIncrease;
                        }
                        else if (item2.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.MODIFY_SORT);
                            }
                            m_bSortByyMTimeAndIncrease = !m_bSortByyMTimeAndIncrease;
                        }
                        else if (item4.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.SIZE_SORT);
                            }
                            m_bSortBySizeAndIncrease = !m_bSortBySizeAndIncrease;
                        }
                        else if (item3.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            if (bSort)
                            {
                                SetSortType(SORT_TYPE.TYPE_SORT);
                            }
                            m_bSortByTypeAndIncrease = !m_bSortByTypeAndIncrease;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same check marks as SortListAndSetMenuState, but for bringing the menu in line with an
        /// order chosen elsewhere. It never calls SetSortType, and it stores bOrder in the key's
        /// flag instead of flipping it. The check marks still come from the flag's previous value,
        /// read before bOrder is stored.
        /// </summary>
        public void SetMenuState(string strMenu, bool bOrder = true)
        {
            if (m_MenuPoup != null && m_MenuPoup.Items.Count >= 2)
            {
                if (((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems.Count < 7)
                {
                    return;
                }
                ToolStripMenuItem item1 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[0];
                ToolStripMenuItem item2 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[1];
                ToolStripMenuItem item3 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[2];
                ToolStripMenuItem item4 = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[3];
                ToolStripMenuItem itemInc = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[5];
                ToolStripMenuItem itemDec = (ToolStripMenuItem)((ToolStripMenuItem)m_MenuPoup.Items[1]).DropDownItems[6];
                if (LanguageResx.GetLanResx("nameMsf") == strMenu)
                {
                    item1.Checked = true;
                    item2.Checked = false;
                    item3.Checked = false;
                    item4.Checked = false;
                    if (m_bSortByNameAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
                    }
                    m_bSortByNameAndIncrease = bOrder;
                    SetIncreaseFlag(m_bSortByNameAndIncrease, true, true, true);
                }
                else if (LanguageResx.GetLanResx("sizeMsf") == strMenu)
                {
                    item1.Checked = false;
                    item2.Checked = false;
                    item3.Checked = false;
                    item4.Checked = true;
                    if (m_bSortBySizeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
                    }
                    m_bSortBySizeAndIncrease = bOrder;
                    SetIncreaseFlag(true, true, true, m_bSortBySizeAndIncrease);
                }
                else if (LanguageResx.GetLanResx("mtMsf") == strMenu)
                {
                    item1.Checked = false;
                    item2.Checked = true;
                    item3.Checked = false;
                    item4.Checked = false;
                    if (m_bSortByyMTimeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
                    }
                    m_bSortByyMTimeAndIncrease = bOrder;
                    SetIncreaseFlag(true, m_bSortByyMTimeAndIncrease, true, true);
                }
                else if (LanguageResx.GetLanResx("typeMsf") == strMenu)
                {
                    item1.Checked = false;
                    item2.Checked = false;
                    item3.Checked = true;
                    item4.Checked = false;
                    if (m_bSortByTypeAndIncrease)
                    {
                        itemInc.Checked = true;
                        itemDec.Checked = false;
                    }
                    else
                    {
                        itemInc.Checked = false;
                        itemDec.Checked = true;
                    }
                    m_bSortByTypeAndIncrease = bOrder;
                    SetIncreaseFlag(true, true, m_bSortByTypeAndIncrease, true);
                }
                else if (LanguageResx.GetLanResx("incMsf") == strMenu)
                {
                    if (itemInc.Checked)
                    {
                        return;
                    }
                    else
                    {
                        if (item1.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            m_bSortByNameAndIncrease = bOrder;
                        }
                        else if (item2.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            m_bSortByyMTimeAndIncrease = bOrder;
                        }
                        else if (item4.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            m_bSortBySizeAndIncrease = bOrder;
                        }
                        else if (item3.Checked)
                        {
                            itemInc.Checked = true;
                            itemDec.Checked = false;
                            m_bSortByTypeAndIncrease = bOrder;
                        }
                    }
                }
                else if (LanguageResx.GetLanResx("decMsf") == strMenu)
                {
                    if (itemDec.Checked)
                    {
                        return;
                    }
                    else
                    {
                        if (item1.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            m_bSortByNameAndIncrease = bOrder;
                        }
                        else if (item2.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            m_bSortByyMTimeAndIncrease = bOrder;
                        }
                        else if (item4.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            m_bSortBySizeAndIncrease = bOrder;
                        }
                        else if (item3.Checked)
                        {
                            itemInc.Checked = false;
                            itemDec.Checked = true;
                            m_bSortByTypeAndIncrease = bOrder;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Forwards the clicked caption, not the menu item, as sender to ItemPoupMenuClickEvent.
        /// With no subscriber, the click has no effect.
        /// </summary>
        private void ItemPoupMenuClick(object obj, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)obj;
            if (ItemPoupMenuClickEvent != null)
            {
                ItemPoupMenuClickEvent(item.Text, e);
            }
        }
        /*list mode listhead init*/
        public void SetListHead()
        {
            // In MODE_LIST the head band is 25 px high, starts at x 2, and reaches the right edge
            // of the last header cell; with no cells its width is left as it was. MODE_ICON
            // collapses the band to zero, and MODE_LARGEICON leaves it untouched.
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_listHead.m_rectHead.Location = new Point(2, 0);
                m_listHead.m_rectHead.Height = 25;
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    m_listHead.m_rectHead.Width = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_ICON)
            {
                m_listHead.m_rectHead.Location = new Point(0, 0);
                m_listHead.m_rectHead.Height = 0;
                m_listHead.m_rectHead.Width = 0;
            }
            // UpdateHeadCellRect runs in every mode, so the header cells follow whatever head
            // rectangle was just set.
            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }
        /// <summary>
        /// Sets one column width in the header, then re-lays the header cells. Item cells follow
        /// only on the next UpdateItemRect or UpdateItem.
        /// </summary>
        public void SetHeadCellWidthByIndex(int nCellIndex, int nWidth)
        {
            m_listHead.SetHeadCellWidth(nCellIndex, nWidth);
            m_listHead.UpdateHeadCellRect(m_listHead.m_rectHead);
        }

        /*file list operate*/
        public bool CheckFileIsExistInList(string strFileName)
        {
            // Linear search on the Name cell; the first exact, case-sensitive match ends the loop.
            bool bExist = false;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Item item = m_listItems[i];
                string strCellValue = item.GetCellValue("Name");
                if (strCellValue == strFileName)
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }

        /// <summary>
        /// Makes strFileName unique among the Name cells by inserting a counter. The first clash
        /// puts (1) before the dot, or at the end when there is no dot. Each later clash swaps
        /// (n-1) for (n), and the whole list is scanned again. Example: with a.txt and a(1).txt
        /// present, a.txt becomes a(1).txt, then a(2).txt. String.Replace acts on every dot, so
        /// a.b.txt becomes a(1).b(1).txt.
        /// </summary>
        private void CheckFileName(ref string strFileName)
        {
            bool bExit = false;
            int file_index = 1;
            while (!bExit)
            {
                bExit = true;
                foreach (Item item in m_listItems)
                {
                    string strCellValue = item.GetCellValue("Name");
                    if (strFileName == strCellValue)
                    {
                        if (strFileName.Contains("(" + (file_index - 1) + ")"))
                        {
                            strFileName = strFileName.Replace("(" + (file_index - 1) + ")", "(" + file_index + ")");
                            bExit = false;
                            file_index++;
                        }
                        else
                        {
                            if (strFileName.Contains("."))
                            {
                                strFileName = strFileName.Replace(".", "(" + file_index + ").");
                                bExit = false;
                                file_index++;
                            }
                            else
                            {
                                strFileName = strFileName + "(" + file_index + ")";
                                bExit = false;
                                file_index++;
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// With bForce, the name in itemInfo[0] is made unique in place before AddItem, so the
        /// caller's array also holds the new name. Layout is not recomputed here.
        /// </summary>
        public void AddFile(int rowIndex, string[] itemInfo, bool bForce = false)
        {
            if (bForce)
            {
                CheckFileName(ref itemInfo[0]);
            }
            AddItem(rowIndex, itemInfo);

        }
        //push back file
        public void AppendFile(string[] itemInfo, bool bForce = false)
        {
            // Appends at the end, builds only the new row's cells with RefreshItemCell, and
            // requests a repaint. CalRowAndCol is not run again, so row and column counts stay as
            // last computed until UpdateListDisplay.
            int itemIndex = m_listItems.Count;
            AddFile(itemIndex, itemInfo, bForce);
            RefreshItemCell(itemIndex);
            NeedRefresh();
        }
        //update list 
        public void UpdateListDisplay()
        {
            // Full relayout in dependency order: header first in list mode, then counts and item
            // size, then cells for every row, then rectangles, then scroll bars. Running InitCell
            // before CalRowAndCol would build cells from stale item sizes.
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                SetListHead();
            }
            CalRowAndCol();
            InitCell();
            UpdateItemRect();
            CorrelateViewScroll();
            UpdateScroll();

            // Hiding the spinner here ends any whole-list loading display started with
            // SetLoadingCircle.
            loadingCircle.Hide();
        }

        /// <summary>
        /// Lighter variant of UpdateListDisplay for a single row. It repositions nItemIdx without
        /// rebuilding its cells, so it suits a changed position but not changed text or a changed
        /// mode.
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
        /// Disposes every cell image, removes cell buttons and each item's rename spinner from
        /// Controls, empties the list, and resets both view offsets. CalRowAndCol runs after the
        /// clear, so with zero items the vertical scroll flag drops to false.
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
                                for (Int32 i = 0; i < cell.GetCellBtnCount(); i++)
                                {
                                    DorderixButton btn = cell.GetCellButtonInstance(i);
                                    this.Controls.Remove(btn);
                                }
                            }
                        }
                    }
                }
                // Rename spinners are removed per item after the cell loop and before the list is
                // cleared, while the items are still reachable.
                for (Int32 i = 0; i < m_listItems.Count; i++)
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
        /// Writes the raw info value, then reformats the Size cell through UpdateText. The row
        /// index is not range-checked here.
        /// </summary>
        public bool UpdateListItem(int nRowNum, string strCellDesc, string strValue)
        {
            bool bRet = false;
            m_listItems[nRowNum].ModifyInfoValue(strCellDesc, strValue);
            UpdateText(nRowNum);
            return bRet;
        }

        /// <summary>
        /// Clears the header texts, the key list that maps columns to info keys, and the header
        /// cells. RefreshItemCell in list mode reads m_strItemIndexInfo by header column, so all
        /// three must be refilled together.
        /// </summary>
        public void ClearHeadAndInfoIndex()
        {
            if (m_strHeadCell != null)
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
        /// Derives item size, column and row counts, scroll flags and the virtual view size from
        /// the display mode, control size and item count. In the icon modes, the column count drops
        /// by one when less than half an item width is left over. Example: width 560 at 128 px
        /// gives 4 columns with 48 px spare, less than 64, so 3; width 600 keeps 4 columns with 88
        /// px spare.
        /// </summary>
        private void CalRowAndCol()
        {
            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
            {
                m_nItemHeight = 64;
                m_nItemWidth = 64;
                if (m_bVScroll)
                {
                    // The scroll bar width is taken off when the previous pass decided a vertical
                    // bar was needed. The flag is recomputed further down from this count, so the
                    // result can change on the next call.
                    m_nColCount = (Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    if ((Width - m_DorderixVscroll.nWidth - (m_nColCount * m_nItemWidth)) < (m_nItemWidth * 1 / 2))
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = Width / m_nItemWidth;
                    if ((Width - (m_nColCount * m_nItemWidth)) < (m_nItemWidth * 1 / 2))
                    {
                        m_nColCount--;
                    }
                }
                if (m_nColCount < 1)
                {
                    m_nColCount = 1;
                }
                // Only whole rows count, so a partly visible bottom row does not count toward the
                // items that fit without scrolling.
                m_nRowCount = Height / m_nItemHeight;
            }
            else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                m_nItemHeight = 128;
                m_nItemWidth = 128;
                if (m_bVScroll)
                {
                    m_nColCount = (Width - m_DorderixVscroll.nWidth) / m_nItemWidth;
                    if ((Width - m_DorderixVscroll.nWidth - (m_nColCount * m_nItemWidth)) < (m_nItemWidth * 1 / 2))
                    {
                        m_nColCount--;
                    }
                }
                else
                {
                    m_nColCount = Width / m_nItemWidth;
                    if ((Width - (m_nColCount * m_nItemWidth)) < (m_nItemWidth * 1 / 2))
                    {
                        m_nColCount--;
                    }
                }
                if (m_nColCount < 1)
                {
                    m_nColCount = 1;
                }
                m_nRowCount = Height / m_nItemHeight;
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                m_nItemHeight = 28;
                if (m_listHead.m_listHeadCells.Count > 0)
                {
                    m_nItemWidth = m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.X + m_listHead.m_listHeadCells[m_listHead.m_listHeadCells.Count - 1].m_rectHeadCell.Width;
                }
                // Detail rows span the whole header width, one item per row.
                m_nColCount = 1;
            }

            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                if (m_listItems != null)
                {
                    if (m_listItems.Count > (m_nRowCount * m_nColCount))
                    {
                        m_bVScroll = true;
                        // The virtual height adds one row to the fractional row count. Example: 10
                        // items in 4 columns at 128 px give (2.5 + 1) * 128 = 448.
                        m_nVViewHeight = (int)(((float)m_listItems.Count / (float)m_nColCount + 1) * m_nItemHeight);
                        m_nHViewWidth = Width;
                    }
                    else
                    {
                        m_bVScroll = false;
                        // Without overflow, the virtual height equals the control height, so the
                        // view offset has no room to move.
                        m_nVViewHeight = this.Height;
                        m_nHViewWidth = Width;
                    }
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                // The row count uses the horizontal bar flag from the previous call, because that
                // flag is only recomputed below, after the vertical decision.
                if (m_bHScroll)
                {
                    m_nRowCount = (Height - m_listHead.m_rectHead.Height - m_DorderixHscroll.nHeight) / m_nItemHeight;
                    if (m_listItems != null)
                    {
                        if (m_listItems.Count > (m_nRowCount * m_nColCount))
                        {
                            m_bVScroll = true;
                            // Example: 50 rows of 28 px, a 25 px header and, say, a 17 px
                            // horizontal bar give 1400 + 17 + 25 = 1442.
                            m_nVViewHeight = (int)((float)m_listItems.Count / (float)m_nColCount * m_nItemHeight + m_DorderixHscroll.nHeight + m_listHead.m_rectHead.Height);
                        }
                        else
                        {
                            m_bVScroll = false;
                            m_nVViewHeight = this.Height;
                            m_nHViewWidth = Width;
                        }
                    }
                }
                else
                {
                    m_nRowCount = (Height - m_listHead.m_rectHead.Height) / m_nItemHeight;
                    if (m_listItems != null)
                    {
                        if (m_listItems.Count > (m_nRowCount * m_nColCount))
                        {
                            m_bVScroll = true;
                            m_nVViewHeight = (int)((float)m_listItems.Count / (float)m_nColCount * m_nItemHeight) + m_listHead.m_rectHead.Height;
                        }
                        else
                        {
                            m_bVScroll = false;
                            m_nVViewHeight = this.Height;
                        }
                    }
                }
                // A horizontal bar is needed when the header's right edge, plus the vertical bar
                // width when that bar shows, passes the control width. The virtual width then
                // equals that right edge.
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
        /// Rebuilds cells for every row through RefreshItemCell, which depends on the item size and
        /// column count that CalRowAndCol just set.
        /// </summary>
        private void InitCell()
        {
            int row = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (row = 0; row < m_listItems.Count; row++)
                {
                    RefreshItemCell(row);
                }
            }
        }

        /// <summary>
        /// Rebuilds the cells of row n from its info dictionary for the current mode. It works on a
        /// clone with cells cleared and stores a clone back at the end. Rows that start inside the
        /// control height get their bitmap now; later rows get only the image index, and OnPaint
        /// and OnMouseMove pass the bitmap once they are visible. An index past the image list is
        /// logged, and the method returns before the store, so the row keeps its old cells.
        /// </summary>
        public void RefreshItemCell(int n)
        {
            int scollWidth = 0;
            if (m_bVScroll)
            {
                scollWidth = m_DorderixVscroll.nWidth;
            }
            // Row indexes at or past the count return without change.
            if (m_listItems.Count <= n)
            {
                return;
            }

            Item newItem;
            // Cells start as the item box shrunk by 2 px on each axis, leaving a gap between
            // neighbouring items.
            Rectangle rectCell = new Rectangle(0, 0, m_nItemWidth - 2, m_nItemHeight - 2);
            newItem = m_listItems[n].Clone();
            newItem.m_listCell.Clear();
            if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
            {
                /*add image index*/
                int nImageIcoIdx = 0;
                {
                    // Items with a Format key get a device icon chosen by a substring of Type;
                    // other items with IsDir get the icon for their name; items with neither key
                    // use index 0. Icons sit three per IcoIndex value: offset 0 for large icons, 1
                    // for small icons, 2 for the detail list. Example: IcoIndex 5 gives slot 15,
                    // 16 or 17.
                    if (newItem.m_ItemInfo.ContainsKey("Format"))
                    {
                        if (newItem.m_ItemInfo.ContainsKey("Type"))
                        {
                            if (newItem.m_ItemInfo["Type"].Contains("udisk"))
                            {
                                nImageIcoIdx = IcoIndex("usb_normal", false) * 3;
                            }
                            else if (newItem.m_ItemInfo["Type"].Contains("sd"))
                            {
                                nImageIcoIdx = IcoIndex("sd_normal", false) * 3;
                            }
                            else
                            {
                                nImageIcoIdx = IcoIndex("disk", false) * 3;
                            }
                        }
                        else
                        {
                            nImageIcoIdx = IcoIndex("disk", false) * 3;
                        }
                    }
                    else if (newItem.m_ItemInfo.ContainsKey("IsDir"))
                    {
                        nImageIcoIdx = IcoIndex(newItem.m_ItemInfo["Name"], bool.Parse(newItem.m_ItemInfo["IsDir"])) * 3;
                    }
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                    {
                        nImageIcoIdx++;
                    }
                    // The grid is centered: half the space left after the whole columns is added
                    // to every X. Example: width 600, no vertical bar, 4 columns of 128, and n = 5
                    // give column 1, row 1, so X = 128 + 2 + 44 = 174 and Y = 130.
                    rectCell.X = m_nItemWidth * (n % m_nColCount) + 2 + (this.Width - scollWidth - (m_nColCount * m_nItemWidth)) / 2;
                    rectCell.Y = m_nItemHeight * (n / m_nColCount) + 2;
                    newItem.m_rectItem = rectCell;
                    // Only cells whose top lies inside the control height get the bitmap. The
                    // comparison ignores the scroll offset.
                    if (rectCell.Y < this.Height)
                    {
                        if (nImageIcoIdx >= m_imgList.Images.Count)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Icon", false, "business");
                            return;
                        }
                        Image img = m_imgList.Images[nImageIcoIdx];
                        newItem.AddCell(newItem.m_ItemInfo["Name"], img, newItem.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                    }
                    else
                    {
                        newItem.AddCell(newItem.m_ItemInfo["Name"], nImageIcoIdx, newItem.m_rectItem, CellStyle.IMAGETOP_TXTBOTTOM, TextAlignment.TXT_CENTER);
                    }
                }
            }
            else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                // The item rectangle keeps Y 0 here, and UpdateItemRect later places the row below
                // the header. rectCell moves down one row and only feeds the visibility test
                // below.
                newItem.m_rectItem = rectCell;
                rectCell.Y += m_nItemHeight;
                /*添加索引开始*/
                int nImageIcoIdx = 0;
                {
                    if (newItem.m_ItemInfo.ContainsKey("Format"))
                    {
                        // Device items need a Type key on this path, because it reads Type without
                        // checking for it.
                        if (newItem.m_ItemInfo["Type"].Contains("udisk"))
                        {
                            nImageIcoIdx = IcoIndex("usb_normal", false) * 3 + 2;
                        }
                        else if (newItem.m_ItemInfo["Type"].Contains("sd"))
                        {
                            nImageIcoIdx = IcoIndex("sd_normal", false) * 3 + 2;
                        }
                        else
                        {
                            nImageIcoIdx = IcoIndex("disk", false) * 3 + 2;
                        }
                    }
                    else if (newItem.m_ItemInfo.ContainsKey("IsDir"))
                    {
                        nImageIcoIdx = IcoIndex(newItem.m_ItemInfo["Name"], bool.Parse(newItem.m_ItemInfo["IsDir"])) * 3 + 2;
                    }
                    else
                    {
                        // Items with neither Format nor IsDir are treated as directories when
                        // their icon is picked.
                        nImageIcoIdx = IcoIndex(newItem.m_ItemInfo["Name"], true) * 3 + 2;
                    }
                }
                /*添加索引结束*/
                for (int i = 0; i < m_listHead.m_listHeadCells.Count; i++)
                {
                    // One cell per header column: X and width come from the header cell, Y and
                    // height from the item. m_strItemIndexInfo[i] names the info key shown in
                    // column i, so every item needs every listed key or the dictionary lookup
                    // throws.
                    Rectangle rectNext = new Rectangle(m_listHead.m_listHeadCells[i].m_rectHeadCell.X, newItem.m_rectItem.Y, m_listHead.m_listHeadCells[i].m_rectHeadCell.Width, newItem.m_rectItem.Height);
                    strDateAndSize = newItem.m_ItemInfo[m_strItemIndexInfo[i]];
                    // Sizes are formatted by SizeToString for files and for items without IsDir,
                    // while directories show an empty size. The raw value must parse as a long.
                    if (m_strItemIndexInfo[i] == "Size")
                    {
                        if (newItem.m_ItemInfo.ContainsKey("IsDir"))
                        {
                            if (bool.Parse(newItem.m_ItemInfo["IsDir"]) == false)
                            {
                                strDateAndSize = SizeToString(long.Parse(newItem.m_ItemInfo[m_strItemIndexInfo[i]]));
                            }
                            else
                            {
                                strDateAndSize = "";
                            }
                        }
                        else
                        {
                            strDateAndSize = SizeToString(long.Parse(newItem.m_ItemInfo[m_strItemIndexInfo[i]]));
                        }

                    }
                    else if (m_strItemIndexInfo[i] == "DTime")
                    {
                        // DTime holds seconds since the Unix epoch. Appending seven zeros turns
                        // seconds into 100 ns ticks, which are added to the epoch start converted
                        // to local time. Example: 120 becomes 1200000000 ticks, two minutes past
                        // that start. A value that fails to parse or overflows is logged and shown
                        // as the epoch start.
                        DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                        long lTime = 0;
                        try
                        {
                            lTime = long.Parse(newItem.m_ItemInfo[m_strItemIndexInfo[i]] + "0000000");
                        }
                        catch (Exception msg)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "lTime Exception" + msg.Message, false, "business");
                            lTime = 0;
                        }

                        TimeSpan toNow = new TimeSpan(lTime);
                        d = d.Add(toNow);
                        strDateAndSize = d.ToShortDateString() + " " + d.ToShortTimeString();
                    }
                    // Column 0 holds the name with the list-size icon; the other columns are plain
                    // text.
                    if (i == 0)
                    {
                        if (newItem.m_ItemInfo.ContainsKey("Name"))
                        {
                            // rectCell.Y is one row height here, so the test reads n * 28 <
                            // Height, and rows on the first screen get the bitmap now. Example: at
                            // a height of 600, rows 0 to 21 qualify.
                            if (rectCell.Y * n < this.Height)
                            {
                                if (nImageIcoIdx >= m_imgList.Images.Count)
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error List", false, "business");
                                    return;
                                }
                                // On this path the first cell is added only for an image index
                                // above zero that lies inside the image list.
                                if (nImageIcoIdx > 0 && nImageIcoIdx < m_imgList.Images.Count)
                                {
                                    Image img = m_imgList.Images[nImageIcoIdx];
                                    newItem.AddCell(newItem.m_ItemInfo["Name"], img, rectNext, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                                }
                            }
                            else
                            {
                                newItem.AddCell(newItem.m_ItemInfo["Name"], nImageIcoIdx, rectNext, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
                            }
                        }
                    }
                    else
                    {
                        newItem.AddCell(strDateAndSize, rectNext, CellStyle.ONLYTXT, TextAlignment.TXT_LEFT);
                    }
                }
            }
            m_listItems[n] = newItem.Clone();
        }

        /// <summary>
        /// Reformats the Size cell from the raw Size info value. Only the Size column is touched,
        /// and a non-numeric value throws.
        /// </summary>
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
        /// Recomputes every item rectangle from its index after refreshing the counts. It keeps the
        /// existing cells and moves them with UpdateCellRect. Run it after any reorder, resize or
        /// column drag, because drawing and hit tests read m_rectItem.
        /// </summary>
        private void UpdateItemRect()
        {
            CalRowAndCol();
            int row = 0;
            if (m_listItems != null && m_listItems.Count > 0)
            {
                for (row = 0; row < m_listItems.Count; row++)
                {
                    Item tmpItem = m_listItems[row].Clone();
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        if (m_bVScroll)
                        {
                            // Same centering formula as RefreshItemCell; the vertical bar width is
                            // removed only when the bar shows.
                            tmpItem.m_rectItem = new Rectangle(m_nItemWidth * (row % m_nColCount) + 2 + (this.Width - m_DorderixVscroll.nWidth - (m_nColCount * m_nItemWidth)) / 2, m_nItemHeight * (row / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);

                        }
                        else
                        {
                            tmpItem.m_rectItem = new Rectangle(m_nItemWidth * (row % m_nColCount) + 2 + (this.Width - (m_nColCount * m_nItemWidth)) / 2, m_nItemHeight * (row / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);
                        }
                        tmpItem.UpdateCellRect(tmpItem.m_rectItem);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        // Detail row r sits at 28 * r + 2 below the header. Example: row 3 under a
                        // 25 px header gets Y = 84 + 2 + 25 = 111.
                        tmpItem.m_rectItem = new Rectangle(2, m_nItemHeight * row + 2 + m_listHead.m_rectHead.Height, m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                        tmpItem.UpdateCellRect(tmpItem.m_rectItem);
                        // The first header-count cells are snapped to their header columns, so an
                        // item needs at least as many cells as there are header cells.
                        for (int j = 0; j < m_listHead.m_listHeadCells.Count; j++)
                        {
                            tmpItem.m_listCell[j].m_rectCell.X = m_listHead.m_listHeadCells[j].m_rectHeadCell.X;
                            tmpItem.m_listCell[j].m_rectCell.Width = m_listHead.m_listHeadCells[j].m_rectHeadCell.Width;
                        }
                        if (tmpItem.m_listCell.Count > 0)
                        {
                            // The row width then becomes the right edge of the last cell, which
                            // bounds the row for hit tests.
                            tmpItem.m_rectItem.Width = tmpItem.m_listCell[tmpItem.m_listCell.Count - 1].m_rectCell.X + tmpItem.m_listCell[tmpItem.m_listCell.Count - 1].m_rectCell.Width;
                        }
                    }
                    m_listItems[row] = tmpItem.Clone();
                }
            }
        }

        /// <summary>
        /// Single-row version of UpdateItemRect, used during column drags and by UpdateList. In the
        /// icon modes it always subtracts the vertical bar width when centering, whether or not the
        /// bar shows.
        /// </summary>
        private void UpdateItem(int nItem)
        {
            if (nItem < m_listItems.Count)
            {
                Item tmpItem = m_listItems[nItem].Clone();
                if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode || DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                {
                    tmpItem.m_rectItem = new Rectangle(m_nItemWidth * (nItem % m_nColCount) + 2 + (this.Width - m_DorderixVscroll.nWidth - (m_nColCount * m_nItemWidth)) / 2, m_nItemHeight * (nItem / m_nColCount) + 2, m_nItemWidth - 2, m_nItemHeight - 2);
                    tmpItem.UpdateCellRect(tmpItem.m_rectItem);
                }
                else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                {
                    tmpItem.m_rectItem = new Rectangle(2, m_nItemHeight * nItem + 2 + m_listHead.m_rectHead.Height, m_listHead.m_rectHead.Width, m_nItemHeight - 2);
                    tmpItem.UpdateCellRect(tmpItem.m_rectItem);
                    for (int i = 0; i < m_listHead.m_listHeadCells.Count; i++)
                    {
                        tmpItem.m_listCell[i].m_rectCell.X = m_listHead.m_listHeadCells[i].m_rectHeadCell.X;
                        tmpItem.m_listCell[i].m_rectCell.Width = m_listHead.m_listHeadCells[i].m_rectHeadCell.Width;
                    }

                    if (tmpItem.m_listCell.Count > 0)
                    {
                        tmpItem.m_rectItem.Width = tmpItem.m_listCell[tmpItem.m_listCell.Count - 1].m_rectCell.X + tmpItem.m_listCell[tmpItem.m_listCell.Count - 1].m_rectCell.Width;
                    }
                }

                m_listItems[nItem] = tmpItem.Clone();
            }

        }
        /// <summary>
        /// Passes each item the spinner size for the current mode together with its own m_bRename
        /// flag. It runs after a mode change because cell sizes differ per mode.
        /// </summary>
        private void UpdateRenameCircle()
        {
            if (m_listItems != null && m_listItems.Count > 0)
            {
                Item tmpItem;
                for (Int32 i = 0; i < m_listItems.Count; i++)
                {
                    tmpItem = m_listItems[i];
                    if (DISPLAY_MODE.MODE_ICON == m_nDisplayMode)
                    {
                        tmpItem.SetRenameLoadingCircle(15, 3, 6, 12, tmpItem.m_bRename);
                    }
                    else if (DISPLAY_MODE.MODE_LARGEICON == m_nDisplayMode)
                    {
                        tmpItem.SetRenameLoadingCircle(20, 5, 16, 22, tmpItem.m_bRename);
                    }
                    else if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        tmpItem.SetRenameLoadingCircle(12, 2, 4, 6, tmpItem.m_bRename);
                    }
                }
            }
        }
        /// <summary>
        /// Moves the create-file spinner onto the image of the item GetCreateFileItem returns, with
        /// spokes sized for the mode. That item needs at least one cell.
        /// </summary>
        private void UpdateCreateFileCircle()
        {
            Item item = GetCreateFileItem();
            if (item != null && createFileLoadingCircle != null)
            {
                createFileLoadingCircle.SetLocation(new Point(item.m_listCell[0].m_rectImage.Location.X,
                                                                item.m_listCell[0].m_rectImage.Location.Y));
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
        /// <summary>
        /// Resize handler. It skips zero sizes such as a minimized window and recomputes the
        /// counts. When a scroll slider sits at the end of its track, it nudges that offset by one
        /// before LimitViewOfst runs. Rectangles are updated before the scroll bars, and Refresh
        /// runs only when a list exists.
        /// </summary>
        private void OnSize(object sender, EventArgs e)
        {
            if (this.Height == 0 || this.Width == 0)
                return;
            CalRowAndCol();
            if (m_bHScroll)
            {
                if (m_DorderixHscroll.rectSlider.Right == m_DorderixHscroll.rectSliderArea.Right)
                {
                    m_nHViewOfset += 1;
                }
            }
            if (m_bVScroll)
            {
                if (m_DorderixVscroll.rectSlider.Bottom == m_DorderixVscroll.rectSliderArea.Bottom)
                {
                    m_nVViewOfset += 1;
                }
            }
            LimitViewOfst();
            UpdateItemRect();
            UpdateScroll();
            CorrelateViewScroll();

            if (m_listItems != null) this.Refresh();
        }

        /// <summary>
        /// Swaps two rows by storing clones. Rectangles move with the items, so UpdateItemRect must
        /// follow to place them by their new indexes.
        /// </summary>
        private void SwapListItem(int n1, int n2)
        {
            if (n1 == n2)
            {
                return;
            }
            Item tmpSwap = m_listItems[n1].Clone();
            m_listItems[n1] = m_listItems[n2].Clone();
            m_listItems[n2] = tmpSwap.Clone();
        }

        /// <summary>
        /// SetDisplayMode calls this on every item before the full rebuild for the new mode.
        /// </summary>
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
            this.Refresh();
        }
        /// <summary>
        /// Choosing the current type again reverses the order; a new type starts with m_bOrderSeq
        /// true. Example: NAME_SORT twice gives true, then false. With bSort false the change is
        /// recorded without reordering, but Refresh still repaints.
        /// </summary>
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
        /// Returns 1 when either string is null or empty. When both start with digits, the leading
        /// digit runs are compared as ints. Example: comparing 10 with 9 gives 1, since 9 sorts
        /// first and equals second. Equal numbers in different strings give -1, because OrderBy is
        /// stable and keeps first ahead. Otherwise string.Compare decides. A digit run too large
        /// for int throws inside the try and yields -1.
        /// </summary>
        public int comparestring(string first, string second)
        {
            int result;
            try
            {
                result = 1;
                if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
                {
                    result = result;
                }
                else if (Regex.IsMatch(first, "^\\d+") && Regex.IsMatch(second, "^\\d+"))
                {
                    string[] arr = new string[]
                    {
                        first,
                        second
                    };
                    // Regex.Match returns the first digit run, which the ^\d+ tests above
                    // guarantee is the leading one.
                    arr = arr.OrderBy((string s) => int.Parse(Regex.Match(s, "\\d+").Value)).ToArray<string>();
                    if (arr[0] == arr[1])
                    {
                        result = 0;
                    }
                    else if (arr[0] == first)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = string.Compare(first, second);
                }
            }
            catch (Exception)
            {
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Reorders m_listItems in place while BeSort is on. For MODIFY_SORT, pairs that both carry
        /// IsDir are compared on the DTime text, sign reversed and multiplied by nOrder, so with
        /// m_bOrderSeq true larger DTime strings come first. Pairs missing IsDir count as equal,
        /// and other sort types leave the order unchanged. Rectangles and the create-file spinner
        /// are recomputed afterwards because positions come from list indexes.
        /// </summary>
        public void SortTable()
        {
            if (!m_bSort)
            {
                return;
            }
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
                //按修改时间排序（注意；但凡按item中cell的值排序都没有在解析文件时顺带分清文件夹与文件）
                case SORT_TYPE.MODIFY_SORT:
                    m_listItems.Sort((x, y) =>
                    {
                        if (x == null || y == null)
                        {
                            return nOrder;
                        }
                        else if (x.m_ItemInfo.ContainsKey("IsDir") && y.m_ItemInfo.ContainsKey("IsDir"))
                        {
                            // DTime values of equal length, such as epoch seconds, order
                            // numerically as text; values of differing length compare character by
                            // character.
                            return nOrder * -1 * string.Compare(x.m_ItemInfo["DTime"], y.m_ItemInfo["DTime"]);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                        );
                    break;
                default:
                    break;
            }
            UpdateItemRect();
            UpdateCreateFileCircle();
        }
        public void SetCurrentFilePath(string strPath)
        {
            this.m_strCurrentPath = strPath;
        }

        /// <summary>
        /// Resets the image opacity of cell 0 on every item to 1.0, undoing the 0.42 that
        /// SetFileItamCut applies.
        /// </summary>
        public void RestoreFileImageTransparency()
        {
            foreach (Item item in m_listItems)
            {
                item.SetCellImageTransparency(0, 1.0f);
            }
        }

        /// <summary>
        /// Dims cell 0 of each given row to 0.42 opacity, then raises ItemFilePreCut with the index
        /// array as sender. The return value is always true.
        /// </summary>
        public bool SetFileItamCut(int[] nIndex)
        {
            bool bRes = true;

            foreach (int i in nIndex)
            {
                SetImageTransparency(i, 0, 0.42f);
            }
            if (ItemFilePreCut != null)
            {
                ItemFilePreCut(nIndex, new EventArgs());
            }

            return bRes;
        }

        /// <summary>
        /// Raises ItemFilePreCopy with the index array as sender. Unlike the cut path, it applies
        /// no dimming.
        /// </summary>
        public bool SetFileItamCopy(int[] nIndex)
        {
            bool bRes = true;

            if (ItemFilePreCopy != null)
            {
                ItemFilePreCopy(nIndex, new EventArgs());
            }

            return bRes;
        }

        /// <summary>
        /// Finds the first row whose Name equals strFilename and sets the image of cell 0. Returns
        /// false when no row matches; the repaint flag is set either way.
        /// </summary>
        public bool SetFileItemImage(String strFilename, Image img)
        {
            bool bRet = false;

            int nItemIdx = FindItemByCellValue(0, "Name", strFilename);
            if (nItemIdx != -1)
            {
                m_listItems[nItemIdx].SetCellImage(0, img);
                bRet = true;
            }

            m_bNeedRefresh = true;
            return bRet;
        }

        public void SetItemImage(String strFilename, int nCol, Image img)
        {

            int nItemIdx = FindItemByCellValue(0, "Name", strFilename);
            if (nItemIdx != -1)
            {
                m_listItems[nItemIdx].SetCellImage(nCol, img);

            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Sets the image of one cell by row and switches that cell to the image-left, text-right
        /// layout. nRow -1 is skipped, while any other out-of-range row throws.
        /// </summary>
        public void SetItemImage(int nRow, int nCol, Image img)
        {
            if (nRow != -1)
            {
                if (m_listItems == null)
                    return;
                m_listItems[nRow].SetCellImage(nCol, img);
                m_listItems[nRow].SetCellStyle(nCol, CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
            }
            m_bNeedRefresh = true;
        }

        //Set item rows column rext
        public void SetItemText(int nRow, int nCol, String strText)
        {
            // Rows at -1 or past the count are ignored. The new text appears on the next repaint,
            // which m_bNeedRefresh requests.
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(nCol, strText);
            }
            m_bNeedRefresh = true;
        }

        public void SetItemText(int nRow, String strInfo, string strText)
        {
            if (nRow != -1 && nRow < m_listItems.Count)
            {
                m_listItems[nRow].SetCellValue(strInfo, strText);
            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Attaches buttons to one cell and sets the BUTTONS style. ClearAllFile later removes
        /// these buttons from Controls.
        /// </summary>
        public void SetItemButton(int nRow, int nCol, DorderixButton[] cellButtons)
        {
            if (nRow != -1)
            {
                if (m_listItems == null)
                    return;
                m_listItems[nRow].SetCellButton(nCol, cellButtons);
                m_listItems[nRow].SetCellStyle(nCol, CellStyle.BUTTONS, TextAlignment.TXT_LEFT);
            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Returns the text of cell nCol, or an empty string for a row past the count. Exceptions
        /// are logged with class, method and line, and also yield an empty string.
        /// </summary>
        public string GetItemValue(int nRow, int nCol)
        {
            string strRtn = "";
            try
            {
                if (nRow < m_listItems.Count)
                {
                    strRtn = m_listItems[nRow].GetCellValue(nCol);
                }
            }
            catch (System.Exception expInfo)
            {
                RuntimeLog.WriteLine(
                            RuntimeLog.LogType.Exception,
                            "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] " +
                            "-- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] " +
                            ": " + expInfo.Message
                            );
            }
            return strRtn;
        }

        public string GetItemValue(int nRow, string strIndex)
        {
            string strRtn = "";
            if (nRow < m_listItems.Count)
            {
                strRtn = m_listItems[nRow].GetCellValue(strIndex);
            }
            return strRtn;
        }
        //获取显示模式大、中、详细
        public DISPLAY_MODE GetDisplayMode()
        {
            return m_nDisplayMode;
        }
        public string GetCurrentFielPath()
        {
            return m_strCurrentPath;
        }
        /// <summary>
        /// Returns the Name of the first selected item in list order, or an empty string when
        /// nothing is selected. OnMouseMove treats the empty result as nothing to drag.
        /// </summary>
        public string GetSelectFileName()
        {
            string strRet = "";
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

        /// <summary>
        /// Matches by exact Name among items that carry both Name and IsDir. An unknown name
        /// reports false, the same as a file.
        /// </summary>
        public bool IsDirectory(string strFileName)
        {
            bool isDir = false;
            for (int i = 0; i < m_listItems.Count; i++)
            {
                Item item = m_listItems[i];
                if (item.m_ItemInfo.ContainsKey("IsDir") && item.m_ItemInfo.ContainsKey("Name"))
                {
                    if (item.m_ItemInfo["Name"] == strFileName)
                    {
                        isDir = bool.Parse(item.m_ItemInfo["IsDir"]);
                        break;
                    }
                }
            }
            return isDir;
        }
        /// <summary>
        /// Returns null when the row is past the count, the key is absent, or the lookup throws, so
        /// callers must check for null rather than an empty string.
        /// </summary>
        public String GetCellValue(int nRow, String strInfo)
        {

            String strVal = null;
            try
            {
                if (nRow < m_listItems.Count)
                {
                    if (m_listItems[nRow].m_ItemInfo.ContainsKey(strInfo))
                    {
                        strVal = m_listItems[nRow].GetCellValue(strInfo);
                    }
                }
            }
            catch (System.Exception)
            {

            }

            return strVal;


        }

        /// <summary>
        /// Linear search from nFrom. Returns -1 when nothing matches or when nFrom is at or past
        /// the count; a negative nFrom throws.
        /// </summary>
        public int FindItemByCellValue(int nFrom, string strCellDesc, string strValue)
        {
            int nItemIdx = -1;

            if (nFrom < m_listItems.Count)
            {
                for (int i = nFrom; i < m_listItems.Count; i++)
                {
                    string strCellValue = m_listItems[i].GetCellValue(strCellDesc);
                    if (strCellValue == strValue)
                    {
                        nItemIdx = i;
                        break;
                    }
                }
            }
            return nItemIdx;
        }

        /// <summary>
        /// Replaces the row with a clone that carries the new flag, the same copy-and-store pattern
        /// the layout methods use.
        /// </summary>
        public void SetSelectFile(int n, bool bSel = true)
        {

            Item tmpItem = m_listItems[n].Clone();
            tmpItem.m_bSelect = bSel;
            m_listItems[n] = tmpItem.Clone();
        }

        /// <summary>
        /// Selects the first item with the given Name and scrolls so its top lines up with the top
        /// of the view; other selections are left as they are. An item without a Name key throws.
        /// </summary>
        public void SetSelectFileByName(String filename, bool bSel = true)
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
        /// <summary>
        /// Closes any edit box, sets the vertical offset to -y, clamps it, and moves the slider to
        /// offset divided by virtual height. Example: y = 1300 in a 2600 px view puts the slider at
        /// 0.5.
        /// </summary>
        public void SetScrollPos(int y)
        {
            DistoryEditBox();
            m_nVViewOfset = -y;
            this.LimitViewOfst();
            m_DorderixVscroll.SetCurPos((float)(-m_nVViewOfset) / (float)m_nVViewHeight);
            this.Refresh();
        }
        /// <summary>
        /// Sets or clears the progress bar flag on every cell of the first item with that Name. The
        /// row index is counted by hand so the clone can be written back in place.
        /// </summary>
        public void SetItemProgress(string strFileName, bool bProg = true)
        {
            int i = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item tmpItem = item.Clone();
                    if (tmpItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in tmpItem.m_listCell)
                        {
                            cell.m_progBar.m_bHasProBar = bProg;
                        }
                        m_listItems[i] = tmpItem.Clone();
                        break;
                    }
                }
                i++;
            }
        }
        /// <summary>
        /// Reports the progress flag of the first cell of the named item. It is false when the name
        /// is not found or the item has no cells.
        /// </summary>
        public bool IsItemProgressShow(string strFileName)
        {
            bool bShow = false;
            int i = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item tmpItem = item.Clone();
                    if (tmpItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in tmpItem.m_listCell)
                        {
                            bShow = cell.m_progBar.m_bHasProBar;
                            break;
                        }
                        m_listItems[i] = tmpItem.Clone();
                        break;
                    }
                    break;
                }
                i++;
            }
            return bShow;
        }
        /// <summary>
        /// Sets the step on every cell of the named item. The modulo keeps non-negative steps in 0
        /// to 100: 100 stays 100 and 150 becomes 49. Negative steps stay negative.
        /// </summary>
        public void SetItemProgressStep(string strFileName, int nStep)
        {
            int i = 0;
            foreach (Item item in m_listItems)
            {
                if (strFileName == item.m_ItemInfo["Name"])
                {
                    Item tmpItem = item.Clone();
                    if (tmpItem.m_listCell.Count > 0)
                    {
                        foreach (Cell cell in tmpItem.m_listCell)
                        {
                            cell.m_progBar.m_nStep = nStep % 101;
                        }
                        m_listItems[i] = tmpItem.Clone();
                        break;
                    }
                }
                i++;
            }
            m_bNeedRefresh = true;
        }


        /// <summary>
        /// Switches the layout mode. It resets both view offsets and slider positions, sets the
        /// mode's item size and header, then runs the full UpdateListDisplay rebuild. Item images
        /// are invalidated first, so the rebuild picks icon slots for the new size. Alignment and
        /// spinners come last because they depend on the rebuilt cells.
        /// </summary>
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

        /// <summary>
        /// Restyles columns in MODE_LIST only: file and disk lists center column 1, and search
        /// lists left-align column 3 and right-align column 4. nRow -1 covers every row. Each item
        /// needs enough cells for those indexes.
        /// </summary>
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
                            // The style applies to cell index 1 only, so in file lists this is the
                            // second header column.
                            m_listItems[i].m_listCell[1].SetColoumStyle(CellStyle.ONLYTXT, TextAlignment.TXT_CENTER);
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
        /// <summary>
        /// Paint handler. It draws the header in MODE_LIST, the scroll bars that are on, and a gray
        /// frame when boderWidth is nonzero. It then hands each visible item the bitmap at its main
        /// image index, so icons load as rows come into view, and shifts visible spinners by the
        /// view offsets.
        /// </summary>
        public void OnPaint(object sender, PaintEventArgs e)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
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
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(220, 220, 220)), 0, 0, this.Width - 1, this.Height - 1);
            }

            int[] nVisableItemIdx = GetVisableItemIdx();
            foreach (int n in nVisableItemIdx)
            {
                // An index past the count is logged with class, method and line instead of being
                // drawn.
                if (n < m_listItems.Count)
                {
                    int nImgIdx = m_listItems[n].GetMainImageIndex();
                    if (nImgIdx != -1)
                    {
                        m_listItems[n].InitMainImage(m_imgList.Images[nImgIdx]);
                    }
                }
                else
                {
                    RuntimeLog.WriteLine(
                            RuntimeLog.LogType.Error,
                            "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] " +
                            "-- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] " +
                            "Visable List Item Paint Error !"
                            );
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

        /// <summary>
        /// Builds an 8 px wide triangle centered on the header cell: pointing up with its tip 3 px
        /// and base 8 px below the top, or pointing down with its base at 3 px and tip at 7 px. The
        /// fill color follows the hover and press state.
        /// </summary>
        private void DrawTitleTriangle(PaintEventArgs e, HeadCell headCell, bool isUpTriangle)
        {
            GraphicsPath PortPath = new GraphicsPath();
            Point[] PortPathPoints = new Point[3];
            if (isUpTriangle)
            {
                PortPathPoints[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 8);
                PortPathPoints[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 3);
                PortPathPoints[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 8);
            }
            else
            {
                PortPathPoints[0] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 - 4, headCell.m_rectHeadCell.Y + 3);
                PortPathPoints[1] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2, headCell.m_rectHeadCell.Y + 7);
                PortPathPoints[2] = new Point(headCell.m_rectHeadCell.X + headCell.m_rectHeadCell.Width / 2 + 4, headCell.m_rectHeadCell.Y + 3);
            }
            PortPath.AddPolygon(PortPathPoints);
            Color c;
            if (headCell.m_bMouseMove && !headCell.m_bMouseDown)
            {
                c = Color.FromArgb(255, 28, 151, 234);
            }
            else if (headCell.m_bMouseDown)
            {
                c = Color.FromArgb(255, 0, 122, 204);
            }
            else
            {
                c = Color.FromArgb(255, 132, 132, 136);
            }
            e.Graphics.FillPath(new SolidBrush(c), PortPath);
        }
        /// <summary>
        /// Draws the detail header from a clone shifted by the horizontal offset, so the header
        /// scrolls sideways with the rows while m_listHead keeps unshifted positions. Idle cells
        /// use alpha 0 colors and leave the white band showing.
        /// </summary>
        private void DorderixDrawTitleBar(PaintEventArgs e)
        {
            Color foreColor = Color.FromArgb(255, 76, 96, 122);
            Pen borderPen = new Pen(Color.FromArgb(255, 227, 232, 238));
            Font font = new Font("宋体", 9);
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            e.Graphics.FillRectangle(new SolidBrush(Color.White), listHead.m_rectHead.Left, listHead.m_rectHead.Top, listHead.m_rectHead.Width, listHead.m_rectHead.Height);

            for (int n = 0; n < listHead.m_listHeadCells.Count; n++)
            {
                Color bodyColor;
                Color borlerColor;
                if (listHead.m_listHeadCells[n].m_bMouseMove && !listHead.m_listHeadCells[n].m_bMouseDown)
                {
                    bodyColor = Color.FromArgb(255, 240, 245, 250);
                    borlerColor = Color.FromArgb(255, 227, 232, 238);
                }
                else if (listHead.m_listHeadCells[n].m_bMouseDown)
                {
                    bodyColor = Color.FromArgb(255, 240, 240, 240);
                    borlerColor = Color.FromArgb(255, 192, 203, 217);
                }
                else
                {
                    bodyColor = Color.FromArgb(0, 194, 220, 252);
                    borlerColor = Color.FromArgb(0, 125, 162, 206);
                }

                e.Graphics.FillRectangle(new SolidBrush(bodyColor), listHead.m_listHeadCells[n].m_rectHeadCell);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(borlerColor), 1), listHead.m_listHeadCells[n].m_rectHeadCell);
                // The first cell's text starts 28 px in, clearing the 12 px select-all box drawn
                // at +9, +6. The box appears only when the list has items.
                if (n == 0)
                {
                    int i = 10;
                    if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        i = 28;
                    }
                    Rectangle rectDraw = new Rectangle(listHead.m_listHeadCells[n].m_rectHeadCell.X + i, listHead.m_listHeadCells[n].m_rectHeadCell.Y, listHead.m_listHeadCells[n].m_rectHeadCell.Width, listHead.m_listHeadCells[n].m_rectHeadCell.Height);
                    TextRenderer.DrawText(e.Graphics, listHead.m_listHeadCells[n].m_strText, font, rectDraw, foreColor, TextFormatFlags.VerticalCenter);
                    if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
                    {
                        Rectangle rtCkbDraw = new Rectangle(listHead.m_listHeadCells[n].m_rectHeadCell.X + 9, listHead.m_listHeadCells[n].m_rectHeadCell.Y + 6, 12, 12);
                        if (GetItemCount() > 0)
                        {
                            drawcheckbox(e, rtCkbDraw, IsSelectAll, listHead.m_listHeadCells[n].ismovecheck);
                        }
                    }
                }
                else
                {
                    Rectangle rectDraw = new Rectangle(listHead.m_listHeadCells[n].m_rectHeadCell.X + 4, listHead.m_listHeadCells[n].m_rectHeadCell.Y, listHead.m_listHeadCells[n].m_rectHeadCell.Width, listHead.m_listHeadCells[n].m_rectHeadCell.Height);
                    TextRenderer.DrawText(e.Graphics, listHead.m_listHeadCells[n].m_strText, font, rectDraw, foreColor, TextFormatFlags.VerticalCenter);
                    // Separators run from y 2 to three quarters of the header height. With a 25 px
                    // header that is 18 px, by integer division.
                    e.Graphics.DrawLine(borderPen, new Point(listHead.m_listHeadCells[n].m_rectHeadCell.X, 2), new Point(listHead.m_listHeadCells[n].m_rectHeadCell.X, listHead.m_rectHead.Height * 3 / 4));
                }
            }
            // A final separator closes the right edge of the header.
            e.Graphics.DrawLine(borderPen, new Point(listHead.m_rectHead.X + listHead.m_rectHead.Width, 2), new Point(listHead.m_rectHead.X + listHead.m_rectHead.Width, listHead.m_rectHead.Height * 3 / 4));
            if (BeSort)
            {
                for (int n = 0; n < listHead.m_listHeadCells.Count; n++)
                {
                    if (listHead.m_listHeadCells[n].m_bSelect)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// On a press inside the header band, marks each cell whose right edge is within 5 px of
        /// the pointer as dragged and switches to the split cursor. Example: a right edge at 200
        /// matches X from 196 to 204. The clone is shifted back before it replaces m_listHead, so
        /// stored positions stay unshifted.
        /// </summary>
        private void CheckListColoumLineSelect(Point pointLocation)
        {
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);

            if (pointLocation.Y < listHead.m_rectHead.Height)
            {
                for (int i = 0; i < listHead.m_listHeadCells.Count; i++)
                {
                    if (Math.Abs(pointLocation.X - (listHead.m_listHeadCells[i].m_rectHeadCell.X + listHead.m_listHeadCells[i].m_rectHeadCell.Width)) < 5)
                    {
                        Cursor.Current = Cursors.VSplit;
                        listHead.m_listHeadCells[i].m_bDrap = true;
                    }
                }
            }
            listHead.m_rectHead.X -= m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            m_listHead = listHead;
        }

        /// <summary>
        /// Same 5 px edge test as CheckListColoumLineSelect, but it only sets the cursor and marks
        /// nothing.
        /// </summary>
        private void AdjustMouseStyle(Point pointLocation)
        {
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);

            if (pointLocation.Y < listHead.m_rectHead.Height)
            {
                for (int i = 0; i < listHead.m_listHeadCells.Count; i++)
                {
                    if (Math.Abs(pointLocation.X - (listHead.m_listHeadCells[i].m_rectHeadCell.X + listHead.m_listHeadCells[i].m_rectHeadCell.Width)) < 5)
                    {
                        Cursor.Current = Cursors.VSplit;
                    }
                }
            }

        }
        /// <summary>
        /// While a cell is marked dragged and the split cursor is on, resizes that cell so its
        /// right edge follows the pointer and shifts every later cell by the same amount. Example:
        /// a cell at X 100, 150 wide, with the pointer 300 px from the head origin gets offset -50,
        /// becomes 200 wide, and later cells move 50 px right. The pointer must stay more than
        /// m_nMinimumColoumSpacing past the cell's left edge, or nothing changes.
        /// </summary>
        private void AdjustSpacing()
        {
            Point coursePoint = this.PointToClient(Control.MousePosition);
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            for (int i = 0; i < listHead.m_listHeadCells.Count; i++)
            {
                if (Cursor.Current == Cursors.VSplit && listHead.m_listHeadCells[i].m_bDrap)
                {
                    m_nCellOffset = 0;
                    if ((coursePoint.X - listHead.m_rectHead.X) > (listHead.m_listHeadCells[i].m_rectHeadCell.X + m_nMinimumColoumSpacing))
                    {
                        /*right offset*/
                        m_nCellOffset = listHead.m_listHeadCells[i].m_rectHeadCell.X + listHead.m_listHeadCells[i].m_rectHeadCell.Width - (coursePoint.X - listHead.m_rectHead.X);
                        listHead.m_listHeadCells[i].m_rectHeadCell.Width -= m_nCellOffset;
                        /*coloums left offset*/
                        for (int n = i + 1; n < listHead.m_listHeadCells.Count; n++)
                        {
                            listHead.m_listHeadCells[n].m_rectHeadCell.X -= m_nCellOffset;
                        }
                        /*listHead offset*/
                        listHead.m_rectHead.Width -= m_nCellOffset;
                    }
                }
            }
            listHead.m_rectHead.X -= m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            m_listHead = listHead;
        }
        /// <summary>
        /// Maps a header caption to a sort type through SetSortType, so the same caption twice
        /// reverses the order. The deleteTime caption maps to MODIFY_SORT; unknown captions do
        /// nothing.
        /// </summary>
        public void SortItem(string strHeadCellName)
        {
            if (strHeadCellName == LanguageResx.GetLanResx("nameMsf"))
            {
                /*sort by name*/
                SetSortType(SORT_TYPE.NAME_SORT);
            }
            else if(strHeadCellName == LanguageResx.GetLanResx("deleteTime"))
            {
                /*sort by modify time*/
                SetSortType(SORT_TYPE.MODIFY_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("typeMsf"))
            {
                /*sort by file type*/
                SetSortType(SORT_TYPE.TYPE_SORT);
            }
            else if (strHeadCellName == LanguageResx.GetLanResx("sizeMsf"))
            {
                /*sort by file size*/
                SetSortType(SORT_TYPE.SIZE_SORT);
            }
        }
        /// <summary>
        /// True when the point lies inside either scroll bar's area.
        /// </summary>
        public bool ClikScrollArea(MouseEventArgs e)
        {
            if (!m_DorderixVscroll.GetScrollArea().Contains(e.Location) && !m_DorderixHscroll.GetScrollArea().Contains(e.Location))
            {
                return false;
            }
            else
            {
                return true ;
            }
        }

        /// <summary>
        /// Ignores right presses. In MODE_LIST it first checks for a column border grab and the
        /// select-all box. It then sets m_bPreDragDropOut when the press lands on an already
        /// selected item. Item rectangles are in content coordinates, so the view offsets are added
        /// before each test.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                CheckListColoumLineSelect(e.Location);
                ListHead listHead = m_listHead.Clone();
                // This is the same 12 px check box that DorderixDrawTitleBar draws at +9, +6 in the
                // first header cell. Clicking it toggles selection of all items. The list needs at
                // least one header cell here.
                Rectangle rtCkb = new Rectangle(listHead.m_listHeadCells[0].m_rectHeadCell.X + 9, listHead.m_listHeadCells[0].m_rectHeadCell.Y + 6, 12, 12);
                // Each hit toggles IsSelectAll and applies the new value to every item.
                if (rtCkb.Contains(e.Location))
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
            int[] nIndex = GetSelectFileIndex();
            m_bPreDragDropOut = false;
            Rectangle rect = new Rectangle();
            foreach (int n in nIndex)
            {
                rect = m_listItems[n].m_rectItem;
                // Example: an item at content Y 300 with a vertical offset of -200 is tested at
                // client Y 100.
                rect.X += m_nHViewOfset;
                rect.Y += m_nVViewOfset;
                if (rect.Contains(e.Location))
                {
                    m_bPreDragDropOut = true;
                    break;
                }
            }
            m_bNeedRefresh = true;
        }
        
        /// <summary>
        /// On every move this handles, in order: header hover, column resizing, drag start, icon
        /// loading and the name tooltip. In MODE_LIST each move recomputes counts and scroll bars
        /// and re-places the visible rows, so a column drag shows while it happens.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            int[] nVisableItemIdx = GetVisableItemIdx();
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                for (int i = 0; i < listHead.m_listHeadCells.Count; i++)
                {
                    // Hover state is tracked per header cell on a shifted clone. The first cell
                    // also records whether the pointer is over the select-all box.
                    if (listHead.m_listHeadCells[i].m_rectHeadCell.Contains(e.Location))
                    {
                        listHead.m_listHeadCells[i].m_bMouseMove = true;
                        if (i == 0)
                        {
                            Rectangle rtCkb = new Rectangle(listHead.m_listHeadCells[i].m_rectHeadCell.X + 9, listHead.m_listHeadCells[i].m_rectHeadCell.Y + 6, 12, 12);
                            if (rtCkb.Contains(e.Location))
                            {
                                listHead.m_listHeadCells[i].ismovecheck = true;
                            }
                            else
                            {
                                listHead.m_listHeadCells[i].ismovecheck = false;
                            }
                        }
                    }
                    else
                    {
                        listHead.m_listHeadCells[i].m_bMouseMove = false;
                    }
                }
            }
            listHead.m_rectHead.X -= m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            m_listHead = listHead;
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                AdjustMouseStyle(e.Location);
                AdjustSpacing();
                CalRowAndCol();
                CorrelateViewScroll();
                UpdateScroll();
                foreach (int i in nVisableItemIdx)
                {
                    UpdateItem(i);
                }
            }
            /*选择文件移动处理*/
            int[] n1 = GetSelectFileIndex();
            Rectangle Rectselect = new Rectangle();
            if (n1.Length != 0)
                if (n1[0] < m_listItems.Count)
                {
                    Rectselect = m_listItems[n1[0]].m_rectItem;
                }

            // A press that was not on a selection can select one item here. The item must be
            // flagged pressed and lie under the pointer, outside both scroll areas and its name
            // text, with no slider drag, no Ctrl or Shift, and not the right button.
            if (m_bMouseDown && !m_bPreDragDropOut)
            {
                int[] idxs = GetVisableItemIdx();
                for (int n = 0; n < idxs.Length; n++)
                {
                    Rectselect = m_listItems[idxs[n]].m_rectItem;
                    Rectselect.X += m_nHViewOfset;
                    Rectselect.Y += m_nVViewOfset;
                    if (m_listItems[idxs[n]].m_bMouseDown
                        && Rectselect.Contains(e.Location)
                        && !m_DorderixVscroll.GetScrollArea().Contains(e.Location)
                        && !m_DorderixHscroll.GetScrollArea().Contains(e.Location)
                        && !m_bSliderMouseDown
                        && (Control.ModifierKeys & Keys.Control) != Keys.Control
                        && (Control.ModifierKeys & Keys.Shift) != Keys.Shift
                        && !m_listItems[idxs[n]].m_listCell[0].m_rectText.Contains(e.Location)
                        && e.Button != MouseButtons.Right
                        )
                    {
                        // In MODE_LIST, a press on the row's check area or within the leftmost 23
                        // px keeps the existing selection, so check boxes add to it.
                        if (m_nDisplayMode != DISPLAY_MODE.MODE_LIST || m_nDisplayMode == DISPLAY_MODE.MODE_LIST &&
                            !m_listItems[idxs[n]].m_listCell[0].m_rectcheck.Contains(e.Location) && e.Location.X>23)
                        {
                            ClearSelectedFile(GetSelectFileIndex());
                        }
                        if (!m_listItems[idxs[n]].m_listCell[0].m_rectcheck.Contains(e.Location) && e.Location.X > 23)
                        {
                            m_listItems[idxs[n]].m_bSelect = true;
                        }
                        m_bPreDragDropOut = true;
                        break;
                    }
                }
            }
            Rectselect.X += m_nHViewOfset;
            Rectselect.Y += m_nVViewOfset;
            // A drag-out starts when something is selected, the button is still down after a press
            // on a selection, the pointer has left the rectangle in Rectselect, and no
            // multi-select is under way. The data holds the text DorderixFileDrop under FileDrop
            // with Move preferred. DoDragDrop blocks until the drag ends, and the flag is cleared
            // afterwards.
            if (GetSelectFileName() != ""
                && m_bMouseDown
                && m_bPreDragDropOut
                && !Rectselect.Contains(e.Location)
                && !m_bMutiSelect)
            {
                ShellDataObject ido = new ShellDataObject();
                ido.SetData(DataFormats.FileDrop, "DorderixFileDrop");
                ido.SetData("Preferred DropEffect", DragDropEffects.Move);
                ido.SetData("InShellDragLoop", 1);
                this.DoDragDrop(ido, DragDropEffects.Copy | DragDropEffects.Move);
                m_bPreDragDropOut = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "--------------DoDragDrop", false, "business");
            }

            // Same image hand-off as OnPaint, with an extra bound check against the image list.
            foreach (int n in nVisableItemIdx)
            {
                if (n < m_listItems.Count)
                {
                    int nImgIdx = m_listItems[n].GetMainImageIndex();
                    if (nImgIdx != -1 && nImgIdx < m_imgList.Images.Count)
                    {
                        m_listItems[n].InitMainImage(m_imgList.Images[nImgIdx]);
                    }
                    else
                    {
                        if (!(nImgIdx < m_imgList.Images.Count))
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ImageCount Error Move", false, "business");

                    }
                }
                else
                {
                    RuntimeLog.WriteLine(
                        RuntimeLog.LogType.Error,
                        "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] " +
                        "-- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] " +
                        "Visable List Item Error !"
                        );
                }
            }
            //鼠标移上目录名提示完整名字
            Item enentItem = new Item();
            Rectangle rectevent = new Rectangle();
            // year counts positions within the visible items, and moseMove remembers which
            // position last showed the tooltip. Entering the cell 3 text of a new position shows
            // its full text once; leaving the remembered one hides the tooltip and moves moseMove
            // past it so it can show again.
            int year = 0;
            int[] visableItemIdx = GetVisableItemIdx();
            for (int n = 0; n < visableItemIdx.Length; n++)
            {
                if (visableItemIdx[n] < m_listItems.Count)
                {
                    enentItem = m_listItems[visableItemIdx[n]].Clone();
                }
                if (enentItem.m_listCell.Count > 3 && enentItem.m_listCell[3].m_rectText.Contains(e.Location) && moseMove != year)
                {
                    moseMove = year; int ssum = nVisableItemIdx.Length;

                    m_ToolTip1.Show(m_listItems[visableItemIdx[n]].m_listCell[3].m_strText, this);
                    break;
                }
                else if (enentItem.m_listCell.Count > 3 && !enentItem.m_listCell[3].m_rectText.Contains(e.Location) && moseMove == year)
                {
                    m_ToolTip1.Hide(this);
                    moseMove = moseMove + 1;
                }
                else
                {
                }
                year++;
            }
            m_bNeedRefresh = true;
        }

        /// <summary>
        /// Ends any header press or column drag. On a right click it picks the item menu when the
        /// pointer is over a selected item and the blank-area menu otherwise, shifting item
        /// rectangles by the view offsets before the test.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            ListHead listHead = m_listHead.Clone();
            listHead.m_rectHead.X += m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            if (m_nDisplayMode == DISPLAY_MODE.MODE_LIST)
            {
                for (int i = 0; i < listHead.m_listHeadCells.Count; i++)
                {
                    listHead.m_listHeadCells[i].m_bMouseDown = false;
                    listHead.m_listHeadCells[i].m_bDrap = false;
                }
                m_bNeedRefresh = true;
            }
            listHead.m_rectHead.X -= m_nHViewOfset;
            listHead.UpdateHeadCellRect(listHead.m_rectHead);
            m_listHead = listHead;

            if (MouseButtons.Right == e.Button)
            {
                /*右键menu*/
                int[] nSel = GetSelectFileIndex();
                int[] nVisableItemIdx = GetVisableItemIdx();
                if (m_bInvaildMenuPoup)
                {
                    if (nSel.Length != 0)
                    {
                        bool bItemMenu = false;
                        for (int i = 0; i < nSel.Length; i++)
                        {
                            Item tmpItem = m_listItems[nSel[i]].Clone();
                            tmpItem.m_rectItem.Y += m_nVViewOfset;
                            tmpItem.m_rectItem.X += m_nHViewOfset;
                            if (tmpItem.m_rectItem.Contains(e.Location))
                            {
                                bItemMenu = true;
                                m_MenuItemPoup.Show(this, e.Location);
                                break;
                            }
                        }
                        if (!bItemMenu)
                        {
                            m_MenuPoup.Show(this, e.Location);
                        }
                    }
                    else
                    {
                        m_MenuPoup.Show(this, e.Location);
                    }
                    // Blank-area entry 1 is disabled when no item is visible, so that menu needs
                    // at least two entries, as InitMenuStrip provides.
                    if (nVisableItemIdx.Length == 0)
                    {
                        m_MenuPoup.Items[1].Enabled = false;
                    }
                    else
                    {
                        m_MenuPoup.Items[1].Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Drag-loop callback. Esc cancels. KeyState 0 means every button and modifier is released,
        /// so ItemDragDropOut gets the selected indexes and the drop proceeds. Any other state
        /// continues the drag and raises ItemContinueDrag with the first selected name.
        /// </summary>
        private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
            else if (e.KeyState == 0)
            {
                if (ItemDragDropOut != null)
                {
                    int[] nIndex = GetSelectFileIndex();
                    ItemDragDropOut(nIndex, new EventArgs());
                }
                e.Action = DragAction.Drop;
            }
            else
            {
                // KeyState 1 is the left button alone. Every tenth such callback passes a
                // synthetic left-button move at the current pointer position to the base
                // OnMouseMove.
                if (e.KeyState == 1)
                {
                    m_nContinueDragCount++;
                    Point pointLocation = this.PointToClient(Control.MousePosition);
                    MouseButtons mb = MouseButtons.None;
                    mb = MouseButtons.Left;
                    MouseEventArgs args;
                    args = new MouseEventArgs(mb, 0, pointLocation.X, pointLocation.Y, 0);
                    if (m_nContinueDragCount == 10)
                    {
                        /*相当有用 很多次重绘时机只能凭借修改为鼠标移动捕捉到*/
                        base.OnMouseMove(args);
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

        /// <summary>
        /// Looks for a directory item under the pointer, shifting each rectangle by the view
        /// offsets. IsDir must equal the exact text True, the form bool.ToString writes.
        /// </summary>
        public void DealDragDrop()
        {
            Point pointLocation = this.PointToClient(Control.MousePosition);
            Item dragdropItem = null;
            int rowNum = -1;
            Rectangle rectItem = new Rectangle();
            rectItem = new Rectangle();
            for (int i = 0; i < m_listItems.Count; i++)
            {
                rectItem = m_listItems[i].m_rectItem;
                rectItem.X += m_nHViewOfset;
                rectItem.Y += m_nVViewOfset;
                rowNum++;
                if (rectItem.Contains(pointLocation))
                {
                    if (m_listItems[i].m_ItemInfo.ContainsKey("IsDir") && m_listItems[i].m_ItemInfo["IsDir"] == "True")
                    {
                        dragdropItem = m_listItems[i];
                        rowNum = i;
                        break;
                    }
                }
            }
            if (dragdropItem != null)
            {
                int[] nIdx = GetSelectFileIndex();
                if (ItemFilePreCut != null)
                {
                    /*Cut*/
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

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar values 24, 3 and 22 are the ASCII control codes typed with Ctrl+X, Ctrl+C
            // and Ctrl+V.
            if (e.KeyChar == 24)
            {
                //Cut Ctrl+X
            }
            else if (e.KeyChar == 3)
            {
                /*Copy*/
                return;
            }
            else if (e.KeyChar == 22)
            {
                /*Paste*/
            }
        }
        private void OnKeyDown(object sender, KeyEventArgs e)
        {

        }
        private void OnKeyUp(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// Disposes the designer container when it exists, then the base control. The loading
        /// circles are children in Controls, so they are disposed with the base control.
        /// </summary>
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
            // DorderixRecycleListView
            // 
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
    }
}
