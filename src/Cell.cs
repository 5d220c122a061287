/*
 * Models the rows of a custom-drawn list: an Item holds an ordered list of Cells plus a keyed text
 * dictionary, and the order in which keys are added maps each key to a cell index. Each Cell owns
 * its outer rectangle and derives its image, text, path-tip, checkbox and progress bar rectangles
 * from its style in InitCellRect, which has to run again whenever that rectangle moves or the
 * style changes. Item.UpdateCellRect and UpdateShareCellRect place the cells from the item's
 * rectangle and then move the rename loading circle back over the first cell's image. Buttons
 * belong to cells and are spread across the cell width when shown. Item also keeps mouse, rename
 * and visibility flags, and a main icon index that can be read only once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using CNPOPSOFT.Controls;
using System.Windows.Forms;
namespace SoldeMex
{
    /// <summary>
    /// Holds the geometry and flags of the thin bar drawn inside a cell; Cell.InitCellRect sets its
    /// rectangle only for the IMAGETOP_TXTBOTTOM style.
    /// </summary>
    public class ProgressBar
    {
        public Rectangle m_rectProgressBar;//进度条的位置
        public int m_nStep;//进度条刻度
        public int m_nSpeed;//进度条动态速度控制
        public bool m_bHasProBar;//是否启用进度条
        public ProgressBar()
        {
            m_rectProgressBar = new Rectangle();
            m_nStep = 0;
            m_nSpeed = 0;
            m_bHasProBar = false;
        }
    }
    /// <summary>
    /// One column of a row: its text, its own copy of an image, optional buttons and the
    /// sub-rectangles used for drawing and hit testing, all derived from m_rectCell and m_style.
    /// </summary>
    public class Cell
    {
        public string m_strText;//文本信息
        public Image m_image;//单元图片
        public List<DorderixButton> m_listBtn;//单元按钮
        public ProgressBar m_progBar;//单元进度条
        public int m_nOffset;//文本位置偏移量
        public bool m_nMouseDown;//单元被选中
        public Rectangle m_rectCell;//单元所在的矩形
        public Rectangle m_rectText; //文本区域
        public Rectangle m_rectImage; //图片
        public Rectangle m_rectpathTip;//路径提示
        public Rectangle m_rectcheck;//多选框
        public CellStyle m_style;//单元格的样式
        public TextAlignment m_alignment; //左右对齐方式
        public bool isMove = false;
        public bool m_haveAddedButton = false;//单元格中是否显示按钮
        public float m_nTransparency = 1;//参数表示图片透明度
        public bool Isprivate = false;
        public bool IsVisible = true;
        public bool Ismoveoncheck = false;
        public bool Ismoveonbutton = false;
        /// <summary>
        /// Leaves m_style at its default value and does not call InitCellRect, so every
        /// sub-rectangle stays empty until SetCellStyle or SetColoumStyle runs.
        /// </summary>
        public Cell()//构造函数
        {
            m_strText = "";//文本说明
            m_nMouseDown = false;//默认鼠标没有按下
            m_image = null;
            m_nOffset = 0; //单元格中的元素位置偏移
            m_progBar = new ProgressBar();
            m_listBtn = new List<DorderixButton>();    
            m_rectText = new Rectangle();
            m_rectCell = new Rectangle();
            m_rectImage = new Rectangle();
            m_rectpathTip = new Rectangle();
            m_rectcheck = new Rectangle();
        }
        /// <summary>
        /// Computes the sub-rectangles at once from rectCell and style, so the cell is ready to
        /// draw when it is created. The image is kept by reference here; SetImage, by contrast,
        /// stores a clone.
        /// </summary>
        public Cell(string strText, Image image, Rectangle rectCell, CellStyle style, TextAlignment alignment)
        {
            m_strText = strText;
            m_image = image;
            m_nMouseDown = false;
            m_nOffset = 0;
            m_progBar = new ProgressBar();

            m_listBtn = new List<DorderixButton>();
            m_rectCell = rectCell;
            m_style = style;
            m_alignment = alignment;
            InitCellRect(m_style);

        }
        /// <summary>
        /// Same as the five-argument constructor, but also sets the private and visibility flags
        /// before the layout is computed.
        /// </summary>
        public Cell(string strText, Image image, Rectangle rectCell, CellStyle style, TextAlignment alignment, bool privatesta, bool isvisible)
        {
            m_strText = strText;
            m_image = image;
            m_nMouseDown = false;
            m_nOffset = 0;
            m_progBar = new ProgressBar();

            m_listBtn = new List<DorderixButton>();
            m_rectCell = rectCell;
            m_style = style;
            m_alignment = alignment;
            Isprivate = privatesta;
            IsVisible = isvisible;
            InitCellRect(m_style);
        }
        /// <summary>
        /// Text-only cell; m_image stays null, so the image rectangle is laid out but nothing is
        /// drawn in it.
        /// </summary>
        public Cell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment)
        {
            m_strText = strText;
            m_image = null;
            //文本说明
            m_nMouseDown = false;//默认鼠标没有按下
            m_nOffset = 0;
            m_progBar = new ProgressBar();
            m_listBtn = new List<DorderixButton>();
            m_rectCell = rectCell;
            m_style = style;
            m_alignment = alignment;
            InitCellRect(m_style);
        }
        public Cell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment,bool Isvisiblesta)
        {
            m_strText = strText;
            m_image = null;
            //文本说明
            m_nMouseDown = false;//默认鼠标没有按下
            m_nOffset = 0;
            m_progBar = new ProgressBar();
            m_listBtn = new List<DorderixButton>();
            m_rectCell = rectCell;
            m_style = style;
            m_alignment = alignment;
            IsVisible = Isvisiblesta;
            InitCellRect(m_style);
        }
        /// <summary>
        /// Copies only the non-null entries of arryHikbutton, so three slots holding one null give
        /// a cell with two buttons. m_image keeps its null field default.
        /// </summary>
        public Cell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment, DorderixButton[] arryHikbutton)
        {
            m_strText = strText;
            //文本说明
            m_nMouseDown = false;//默认鼠标没有按下
            m_nOffset = 0;
            m_progBar = new ProgressBar();
            m_rectCell = rectCell;
            m_style = style;
            m_alignment = alignment;            
            m_listBtn = new List<DorderixButton>();
            if (arryHikbutton.Count() > 0)
            {
                for (int i = 0; i < arryHikbutton.Count(); i++)
                {
                    if (null != arryHikbutton[i])
                        m_listBtn.Add(arryHikbutton[i]);
                }
            }
            InitCellRect(m_style);
        }
        /// <summary>
        /// Gives the copy its own image, so a later SetImage on either cell, which disposes the old
        /// image, leaves the other cell's image usable. The button list is new, but it holds the
        /// same button controls, so showing or moving buttons through one cell affects the other.
        /// </summary>
        public Cell Clone()
        {
            Cell pNew = (Cell)MemberwiseClone();//这个浅表复制不会隆到m_listBtn所以显示的时候会出现错误
            if (null != m_image)
                pNew.m_image = (Image)m_image.Clone();
            pNew.m_listBtn = new List<DorderixButton>();
            foreach(DorderixButton item in m_listBtn)
            {
                pNew.m_listBtn.Add(item);
            }
            return pNew;
        }
        /// <summary>
        /// The value is only stored here; Item.SetRenameLoadingCircle sets 0.5 on cell 0 while a
        /// rename runs and sets 1.0 back when it ends.
        /// </summary>
        public void SetTransparency(float tran)//单元格透明度
        {
            m_nTransparency = tran;
        }
        public float GetTransparency()
        {
            return m_nTransparency;
        }
        /// <summary>
        /// Shows every button and then repositions them, so any resize of m_rectCell since the last
        /// layout is taken into account.
        /// </summary>
        public void ShowButton()
        {
            for (int j = 0; j < m_listBtn.Count; j++)
            {
                m_listBtn[j].Show();                
            }
            updateCellButtonPos();
        }
        /// <summary>
        /// Only hides the buttons; their position and size are left as they are until the next
        /// ShowButton or updateCellButtonPos.
        /// </summary>
        public void HideButton()
        {
            for (int j = 0; j < m_listBtn.Count; j++)
            {
                m_listBtn[j].Hide();
            }
        }
        public int GetCellBtnCount()
        {
            return m_listBtn.Count;
        }
        /// <summary>      
        /// 会话文件列表item单元按钮特别实例hikbutton      
        /// </summary>   
        public DorderixButton GetCellButtonInstance(int n)
        {
            DorderixButton btnInstance = new DorderixButton();
            if (n < m_listBtn.Count)
            {
                btnInstance = m_listBtn[n];
            }
            return btnInstance;
        }
        /// <summary>
        /// Same effect as SetCellStyle: stores the style and alignment and recomputes every
        /// sub-rectangle.
        /// </summary>
        public void SetColoumStyle(CellStyle style,  TextAlignment alignment)
        {
            m_style = style;
            m_alignment = alignment;
            InitCellRect(m_style);
        }
        /// <summary>      
        ///  用来设定item单元格的样式
        /// </summary>   
        /// <param name="style">单元格的样式</param>  
        public void InitCellRect(CellStyle style)
        {
            //拓展的cellstyle
            if (style == CellStyle.IMAGETOP_TXTBOTTOM)
            {
                // Large tiles get an 80x80 image with the text starting 90 px down; anything 80 px
                // or smaller in either direction gets a 32x32 icon with the text starting 40 px
                // down.
                if(m_rectCell.Width > 80 && m_rectCell.Height > 80)
                {
                    m_rectImage = new Rectangle(m_rectCell.Left + 24, m_rectCell.Top + 5, 80, 80);
                    m_rectText = new Rectangle(m_rectCell.Left, m_rectCell.Top+ 90, m_rectCell.Width - 2, 38);
                    m_progBar.m_rectProgressBar.Y = m_rectCell.Y + 70;
                }
                else
                {
                    m_rectImage = new Rectangle(m_rectCell.Left + 16, m_rectCell.Top + 2, 32, 32);
                    m_rectText = new Rectangle(m_rectCell.Left, m_rectCell.Top + 40, m_rectCell.Width - 2, 22);
                    m_progBar.m_rectProgressBar.Y = m_rectCell.Y + 30;
                }              
                // The bar is inset 5 px on each side and is 2 px tall; for a cell 128 wide at X=0
                // it runs from X=5 with width 118.
                m_progBar.m_rectProgressBar.X = m_rectCell.X + 5;
                m_progBar.m_rectProgressBar.Width = m_rectCell.Width - 10;
                m_progBar.m_rectProgressBar.Height = 2;
            }
            else if (CellStyle.IMAGELEFT_TXTRIGHT == style)//图片左边，文字右边
            {
                // Height/2-8 centres the 16 px icon vertically; the text begins 40 px to the right
                // of the icon's width.
                m_rectImage = new Rectangle(m_rectCell.X + 29, m_rectCell.Y + m_rectCell.Height/2-8, 16, 16);//设定图片所要显示的地方
                m_rectText = new Rectangle(m_rectCell.X + m_rectImage.Width + 40, m_rectCell.Y, m_rectCell.Width - m_rectImage.Width - 29,m_rectCell.Height );//设定文字所要显示的位置
                //设定路径
                m_rectpathTip = new Rectangle(m_rectCell.X + m_rectImage.Width + 40, m_rectCell.Y + 10, m_rectCell.Width - m_rectImage.Width - 29, m_rectCell.Height);
                //设定多选框
                m_rectcheck = new Rectangle(m_rectCell.X + 9, m_rectCell.Y + m_rectCell.Height / 2 - 8, 12, 12);
                
            }
            else if (CellStyle.IMAGELEFT_TXTRIGHT_NOFIRST == style)
            {
                // Same arrangement as IMAGELEFT_TXTRIGHT, but shifted left: icon at X+10 and text
                // at X+31 with width W-26. The checkbox position is the same as in that style.
                m_rectImage = new Rectangle(m_rectCell.X + 10, m_rectCell.Y + m_rectCell.Height / 2 - 8, 16, 16);//设定图片所要显示的地方
                m_rectText = new Rectangle(m_rectCell.X + m_rectImage.Width + 15, m_rectCell.Y, m_rectCell.Width - m_rectImage.Width - 10, m_rectCell.Height);//设定文字所要显示的位置
                //设定路径
                m_rectpathTip = new Rectangle(m_rectCell.X + m_rectImage.Width + 15, m_rectCell.Y + 10, m_rectCell.Width - m_rectImage.Width - 10, m_rectCell.Height);
                //设定多选框
                m_rectcheck = new Rectangle(m_rectCell.X + 9, m_rectCell.Y + m_rectCell.Height / 2 - 8, 12, 12);
            }
            else if (CellStyle.ONLYTXT == style)//只有左边的文字
            {
                //设定文字所要显示的位置
                m_rectText = m_rectCell;
                //设定路径
                m_rectpathTip = new Rectangle(m_rectCell.X + 15, m_rectCell.Y + 10, m_rectCell.Width - 30, m_rectCell.Height);
            }
            else if (CellStyle.BUTTONS == style)
            {
                for (int i = 0; i < m_listBtn.Count; i++)
                {
                }
            }

        }
        /// <summary>
        /// Splits the cell width into equal slots, one per button, with a 5 px margin on each side
        /// and 3 px top and bottom. Example: width 120 and 3 buttons give 40 px slots, so button i
        /// is at X+40*i+5 with size 30 x (Height-6). Integer division can leave a few pixels unused
        /// at the right edge.
        /// </summary>
        public void updateCellButtonPos()
        {
            if (m_listBtn.Count() > 0)
            {
                for (int i = 0; i < m_listBtn.Count; i++)
                {
                    m_listBtn[i].Location = new Point(m_rectCell.X + i * m_rectCell.Width / m_listBtn.Count + 5, m_rectCell.Y + 3);
                    m_listBtn[i].Size = new Size(m_rectCell.Width / m_listBtn.Count - 10, m_rectCell.Height - 6);
                }
            }
        }

        /// <summary>
        /// Recomputes the layout right away, so the sub-rectangles match the new style before the
        /// next paint.
        /// </summary>
        public void SetCellStyle(CellStyle s, TextAlignment t)
        {
            m_style = s;
            m_alignment = t;
            InitCellRect(s);
        }
        /// <summary>
        /// Changes only the cell text; Item.SetCellValue with a key also updates the matching
        /// dictionary entry.
        /// </summary>
        public void SetText(string strText)
        {
            m_strText = strText;
        }

        /// <summary>
        /// Disposes the image the cell currently holds and then stores a clone of img, so the cell
        /// owns its image and the caller keeps control of the one it passed in.
        /// </summary>
        public void SetImage(Image img)//设定图片   在标签的地方上图片---相当于设置图标
        {
            int nImageSizeMax = 80;
            int nImageSizeMin = 80;
            {
                if (null != m_image)
                {
                    m_image.Dispose();
                }

                if ((img.Width > nImageSizeMax) && (img.Width >= img.Height))
                {
                    nImageSizeMin = (int)(img.Height / ((float)img.Width / nImageSizeMax));
                    if (nImageSizeMin == 0)
                        nImageSizeMin = 1;
                }
                else if ((img.Height > nImageSizeMin) && (img.Height > img.Width))
                {
                    nImageSizeMax = (int)(img.Width / ((float)img.Height / nImageSizeMin));
                    if (nImageSizeMax == 0)
                        nImageSizeMax = 1;
                }
                else if ((img.Height < nImageSizeMin) && (img.Width < nImageSizeMax))
                {
                    nImageSizeMin = img.Height;
                    nImageSizeMax = img.Width;
                }

            }
            m_image = (Image)(img).Clone();
        }
        /// <summary>
        /// Uses the one image for the normal, hover and pressed states, so the button no longer
        /// changes look on hover or press. An index out of range or a null image is ignored.
        /// </summary>
        public void SetCellButtonImage(int nIndex, Image image)
        {
            if ((nIndex < 0) || (nIndex >= m_listBtn.Count))
            {
                return;
            }
            if (image == null)
            {
                return;
            }

            m_listBtn[nIndex].ButtonMouseOverImage = image;
            m_listBtn[nIndex].ButtonbackImage = image;  
            m_listBtn[nIndex].ButtonMouseDownImage = image;          
        }
        /// <summary>
        /// Appends to the existing buttons rather than replacing them and skips null entries;
        /// calling it twice with the same array adds each button twice.
        /// </summary>
        public void SetButton(DorderixButton[] cellButtons)
        {
            if (cellButtons.Count() > 0)
            {
                for (int i = 0; i < cellButtons.Count(); i++)
                {
                    if (null != cellButtons[i])                        
                        m_listBtn.Add(cellButtons[i]);                   
                }
            }
        }
        public Image GetImage()
        {
            return m_image;
        }
    }
    /// <summary>
    /// One row of the list: cells laid out left to right, key/value text in m_ItemInfo, interaction
    /// flags and an optional rename loading circle.
    /// </summary>
    public class Item//基本类型
    {
        //显示的位置
        public bool m_bVisable = false;
        //icon更新
        public bool m_bMainIconRefresh = false;
        //icon索引
        public int m_nMainImage = -1;
        /// <summary>
        /// Row identifier, set by the two-argument constructor and 0 otherwise.
        /// </summary>
        public int m_nID;
        public Rectangle m_rectItem;
        public bool m_bEnable = true;
        public bool m_bCreate = false;
        public bool m_bSelect;
        public bool m_bChose;//选中
        public bool m_bMouseMove;//鼠标是否在item上面
        public bool m_bMousePreserve;//鼠标在单元格上面停留
        public bool m_bMouseDown;//鼠标是否按下
        public bool m_bRename = false;//item的rename动作是否打开
        public bool IsPrivate = false;//是不是属于某人的文件
        public bool bEditName;
        public Dictionary<string, string> m_ItemInfo;//itme 的文字信息
        /// <summary>
        /// Maps each info key to the cell index it was given by AddInfo, which is its position
        /// among the keys in the order they were added.
        /// </summary>
        public Dictionary<string, int> m_CellMap;
        public List<Cell> m_listCell;//单元格集合
        /// <summary>
        /// Both constructors allocate 10 slots but fill none of them.
        /// </summary>
        public DorderixButton[] m_listDorderixButton;//item添加按钮的时候使用
        /// <summary>
        /// Created lazily by InitLoadingCircle and set back to null by LoadingCircleDispose; null
        /// means no rename indicator is in use.
        /// </summary>
        public LoadingCircle reNameLoadingCircle;

        public Item()
        {
            m_nID = 0;//列表item标识
            m_rectItem = new Rectangle();
            m_bSelect = false;
            m_bChose = false;
            m_bMouseMove = false;
            m_bMouseDown = false;
            m_bMousePreserve = false;
            bEditName = false;
            m_ItemInfo = new Dictionary<string, string>();
            m_CellMap = new Dictionary<string, int>();
            m_listCell = new List<Cell>();
            m_listDorderixButton = new DorderixButton[10];
            m_bEnable = true;
            m_bRename = false;
            m_bCreate = false;
        }
        /// <summary>
        /// Builds the same empty state as the default constructor, except for the identifier;
        /// SumClolum is not read.
        /// </summary>
        public Item(int id, int SumClolum)
        {
            m_nID = id;
            m_rectItem = new Rectangle();
            m_bSelect = false;
            m_bChose = false;
            m_bMouseMove = false;
            m_bMouseDown = false;
            m_bMousePreserve = false;
            bEditName = false;
            m_ItemInfo = new Dictionary<string, string>();
            m_CellMap = new Dictionary<string, int>();
            m_listCell = new List<Cell>();
            m_listDorderixButton = new DorderixButton[10]; 
            m_bEnable = true;
            m_bRename = false;
            m_bCreate = false;
        }

        /// <summary>
        /// Creates the control only once and leaves it hidden; SetRenameLoadingCircle positions and
        /// shows it.
        /// </summary>
        public void InitLoadingCircle()
        {
            if (null == reNameLoadingCircle)
            {
                reNameLoadingCircle = new LoadingCircle();
                reNameLoadingCircle.Active = true;
                reNameLoadingCircle.BackColor = System.Drawing.Color.Transparent;
                reNameLoadingCircle.Color = System.Drawing.Color.DarkGray;
                reNameLoadingCircle.InnerCircleRadius = 18;
                reNameLoadingCircle.Name = "reNameLoadingCircle";
                reNameLoadingCircle.NumberSpoke = 18;
                reNameLoadingCircle.OuterCircleRadius = 24;
                reNameLoadingCircle.RotationSpeed = 50;
                reNameLoadingCircle.Size = new System.Drawing.Size(75, 62);
                reNameLoadingCircle.SpokeThickness = 5;
                reNameLoadingCircle.StylePreset = CNPOPSOFT.Controls.LoadingCircle.StylePresets.IE7;
                reNameLoadingCircle.Text = "reNameLoadingCircle";
                reNameLoadingCircle.Hide();             
            }
        }

        /// <summary>
        /// Setting the field to null lets InitLoadingCircle create a fresh control the next time
        /// one is needed.
        /// </summary>
        public void LoadingCircleDispose()
        {
            if (null != reNameLoadingCircle)
            {
                reNameLoadingCircle.Dispose();
                reNameLoadingCircle = null;
            }
        }
        //以下函数的作用是：设定实时文件修改、会话文件列表、历史文件重命名三个过程中显示重命名google图标
        public void SetRenameLoadingCircle(int numberSpoke,int spokeThickness,int innerCircleRadius,int outerCircleRadius, bool bShow = true)
        {
            // Nothing to hide when no circle exists, so return without creating a control just to
            // dispose it.
            if ((false == bShow) && (null == reNameLoadingCircle))
            {
                return;
            }
            InitLoadingCircle();//实例化加载的google
            // Places the circle exactly over the first cell's image rectangle, so it covers the
            // row icon; with no cells it keeps its default size and location.
            if (m_listCell.Count > 0)
            {
                reNameLoadingCircle.SetLocation(new Point(m_listCell[0].m_rectImage.Location.X, m_listCell[0].m_rectImage.Location.Y));
                reNameLoadingCircle.Width = m_listCell[0].m_rectImage.Width;
                reNameLoadingCircle.Height = m_listCell[0].m_rectImage.Height;
                reNameLoadingCircle.SetCircleAppearance(numberSpoke, spokeThickness, innerCircleRadius, outerCircleRadius);
            }
            // While shown, the row is disabled, marked as renaming and its icon drawn at half
            // opacity; hiding reverses all three and then disposes the circle.
            if (bShow)
            {
                reNameLoadingCircle.Show();
                m_bEnable = false;
                m_bRename = true;
                SetCellImageTransparency(0, 0.5F);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " reNameLoadingCircle.Show(); -----------", false, "business");
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, " LoadingCircleDispose(); -----------", false, "business");
                reNameLoadingCircle.Hide();
                m_bEnable = true;
                m_bRename = false;
                SetCellImageTransparency(0, 1.0F);
                LoadingCircleDispose();
            }
            
           
        }

        /// <summary>
        /// Places the cells left to right from the item's X and Y, keeping each cell's own width
        /// and height, and recomputes their sub-rectangles. Example: widths 100 and 50 at X=10 put
        /// the cells at X=10 and X=110. The loading circle is then moved so it stays on the first
        /// cell's image.
        /// </summary>
        public void UpdateCellRect(Rectangle rectItem)
        {
            if (null == m_listCell)
            {
                return;
            }
            if (m_listCell.Count > 0)
            {
                Rectangle rect = new Rectangle(rectItem.X, rectItem.Y, rectItem.Width, rectItem.Height);
                foreach (Cell pCell in m_listCell)
                {
                    pCell.m_rectCell = new Rectangle(rect.X, rect.Y, pCell.m_rectCell.Width, pCell.m_rectCell.Height);
                    pCell.InitCellRect(pCell.m_style);
                    rect.X += pCell.m_rectCell.Width;
                }
                updateReNameLoadingCircle();
            }
        }

        /// <summary>
        /// The first five cells are laid out left to right like UpdateCellRect. Cells 5, 6 and
        /// later keep their own X, are moved to fixed offsets of 49, 46 and 39 px below the item
        /// top, and do not have their sub-rectangles recomputed.
        /// </summary>
        public void UpdateShareCellRect(Rectangle rectItem)
        {
            if (null == m_listCell)
            {
                return;
            }

            if (m_listCell.Count > 0)
            {
                Rectangle rect = new Rectangle(rectItem.X, rectItem.Y, rectItem.Width, rectItem.Height);
                int pos = 0;
                foreach (Cell pCell in m_listCell)
                {
                    if (pos < 5)
                    {
                        pCell.m_rectCell = new Rectangle(rect.X, rect.Y, pCell.m_rectCell.Width, pCell.m_rectCell.Height);
                        pCell.InitCellRect(pCell.m_style);
                        rect.X += pCell.m_rectCell.Width;
                    }
                    else if (pos == 5)
                    {
                        pCell.m_rectCell = new System.Drawing.Rectangle(pCell.m_rectCell.X, rect.Y + 49, pCell.m_rectCell.Width, pCell.m_rectCell.Height);
                    }
                    else if (pos == 6)
                    {
                        pCell.m_rectCell = new System.Drawing.Rectangle(pCell.m_rectCell.X, rect.Y + 46, pCell.m_rectCell.Width, pCell.m_rectCell.Height);
                    }
                    else
                    {
                        pCell.m_rectCell = new System.Drawing.Rectangle(pCell.m_rectCell.X , rect.Y + 39, pCell.m_rectCell.Width, pCell.m_rectCell.Height);
                    }
                    pos++;
                }
                updateReNameLoadingCircle();
            }
        }

        /// <summary>
        /// Moves the circle only; its size is set by SetRenameLoadingCircle.
        /// </summary>
        public void updateReNameLoadingCircle()
        {
            if (null != reNameLoadingCircle)
            {                                                                    
                if (m_listCell.Count > 0)
                {
                    reNameLoadingCircle.SetLocation(new Point(m_listCell[0].m_rectImage.Location.X, m_listCell[0].m_rectImage.Location.Y));
                }
            }
        }

        public void updateCellbutton()
        {
        }
        // 设置单元格里按钮的图标
        public void SetCellButtonImage(int nCellIndex, int nBtnIndex, Image image)
        {
            if ((nCellIndex < 0) || (nCellIndex >= m_listCell.Count))
            {
                return;
            }
            m_listCell[nCellIndex].SetCellButtonImage(nBtnIndex, image);
        }

        public void SetVisableFlag(bool bVisable)
        {
            m_bVisable = bVisable;
            if (false == bVisable)
            {
            }
        }

        public bool ItemVisable()
        {
            return m_bVisable;
        }

        public bool ItemMainIconRefresh()
        {
            return m_bMainIconRefresh;
        }

        public void ItemMainIconInvaild()
        {
            m_bMainIconRefresh = false;
        }

        /// <summary>
        /// Checks only the array length, not whether any slot holds a button, so with the 10-slot
        /// array from the constructors it returns true.
        /// </summary>
        public bool HasButton()
        {
            bool bRet = false;
            if (m_listDorderixButton.Length != 0)
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Ignores a column index at or past the cell count.
        /// </summary>
        public void SetCellImageTransparency(int nCol,float tran)
        {
            if (nCol >= m_listCell.Count)
            {
                return;
            }
            this.m_listCell[nCol].SetTransparency(tran);
        }
        /// <summary>
        /// Returns as soon as one cell has at least one button.
        /// </summary>
        public bool CellHasButton()
        {
            bool bret = false;
            foreach (Cell pcell in m_listCell)
            {
                if (0 < pcell.GetCellBtnCount())
                {
                    bret = true;
                    break;
                }
            }
            return bret;
        }

        /// <summary>
        /// Returns a new unattached button when the cell index is out of range or the cell has no
        /// buttons; otherwise Cell.GetCellButtonInstance handles the button index.
        /// </summary>
        public DorderixButton GetCellButtonInstance(int nCellIndex, int nBtnIndex)
        {
            DorderixButton btnInstance = new DorderixButton();
            if (nCellIndex < m_listCell.Count)
            {
                if (m_listCell[nCellIndex].GetCellBtnCount() > 0)
                {
                    btnInstance = m_listCell[nCellIndex].GetCellButtonInstance(nBtnIndex);
                }
            }

            return btnInstance;
        }
        /// <summary>
        /// Returns whatever the slot holds, which is null for a slot never assigned, and a new
        /// button when n is not below the array length.
        /// </summary>
        public DorderixButton GetButtonInstance(int n)
        {
            DorderixButton btnInstance = new DorderixButton();
            if (n < m_listDorderixButton.Length)
            {
                btnInstance = m_listDorderixButton[n];
            }
            return btnInstance;
        }
        /// <summary>
        /// Cells and info pairs are copied, but m_CellMap, m_listDorderixButton and
        /// reNameLoadingCircle are the same objects in both items after MemberwiseClone.
        /// </summary>
        public Item Clone()
        {
            Item pNew = (Item)(MemberwiseClone());
            pNew.m_listCell = new List<Cell>();
            foreach (Cell cell in m_listCell)
            {
                pNew.m_listCell.Add(cell.Clone());
            }
            pNew.m_ItemInfo = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in m_ItemInfo)
            {
                pNew.m_ItemInfo.Add(pair.Key, pair.Value);
            }
            return pNew;
        }
        public void AddCell(string strText, Image image, Rectangle rectCell, CellStyle style, TextAlignment alignment)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            m_listCell.Add(new Cell(strText, image, rectCell, style, alignment));
        }
        /*主要添加行的内容*/
        public void AddCell(string strText, int nImage, Rectangle rectCell, CellStyle style, TextAlignment alignment)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            // The icon is recorded as an index for the row rather than stored in the cell;
            // GetMainImageIndex hands it out once.
            m_nMainImage = nImage;
            m_listCell.Add(new Cell(strText, null, rectCell, style, alignment));
        }
        public void AddCell(string strText, int nImage, Rectangle rectCell, CellStyle style, TextAlignment alignment ,bool Isprivatesta , bool IsVisible)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            m_nMainImage = nImage;
            // Also marks the whole item private, so the last such AddCell call decides the item
            // flag.
            IsPrivate = Isprivatesta;
            m_listCell.Add(new Cell(strText, null, rectCell, style, alignment, Isprivatesta, IsVisible));
        }
        public void AddCell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            m_listCell.Add(new Cell(strText, rectCell, style, alignment));
        }
        public void AddCell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment, bool isVisible)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            m_listCell.Add(new Cell(strText, rectCell, style, alignment, isVisible));
        }
        public void AddCell(string strText, Rectangle rectCell, CellStyle style, TextAlignment alignment, DorderixButton[] arryHikbutton)
        {
            if (null == m_listCell)
            {
                m_listCell = new List<Cell>();
            }
            m_listCell.Add(new Cell(strText, rectCell, style, alignment, arryHikbutton));
        }
        /// <summary>
        /// A new key gets the next index in m_CellMap. Example: adding "name" and then "size" maps
        /// them to 0 and 1, which links them to cells 0 and 1. Updating an existing key leaves its
        /// index unchanged.
        /// </summary>
        public void AddInfo(string strIndex, string strValue)
        {
            if (null == m_ItemInfo)
            {
                m_ItemInfo = new Dictionary<string, string>();
            }
            if (m_ItemInfo.ContainsKey(strIndex))
            {
                m_ItemInfo[strIndex] = strValue;
            }
            else
            {
                m_ItemInfo.Add(strIndex, strValue);
                m_CellMap.Add(strIndex, m_ItemInfo.Count - 1);
            }
        }
        //文本释义集合-->键值对通过键获取值
        public string GetCellValue(string strIndex)
        {
            string strRet = "";
            if (null == m_ItemInfo)
            {
                m_ItemInfo = new Dictionary<string, string>();
            }
            if (m_ItemInfo.ContainsKey(strIndex))
            {
                strRet = m_ItemInfo[strIndex];
            }
            return strRet;
        }
        //文本释义集合-->就是上面的，只是获取文本集合的单元格
        public string GetCellValue(int nIndex)
        {
            string strRet = "";
            if (null == m_ItemInfo)
            {
                m_ItemInfo = new Dictionary<string, string>();
            }
            if (nIndex < m_ItemInfo.Count)
            {
                int i = 0;
                foreach (KeyValuePair<string, string> pair in m_ItemInfo)
                {
                    if (i == nIndex)
                    {
                        strRet = pair.Value;
                        break;
                    }
                    i++;
                }
            }
            return strRet;
        }
        public int GetMainImage()
        {
            return m_nMainImage;
        }
        /// <summary>
        /// Updates the cell text and the stored value only when the key's mapped index has a cell.
        /// A key with no cell is updated only if it is "realLocation"; unknown keys are ignored.
        /// </summary>
        public void SetCellValue(string strIndex, string strValue)//设置单元格里面的值 通过字符类型
        {
            if (null == m_ItemInfo)
            {
                m_ItemInfo = new Dictionary<string, string>();
            }
            if (m_ItemInfo.ContainsKey(strIndex))
            {
                if (m_CellMap[strIndex] < m_listCell.Count)
                {
                    m_listCell[m_CellMap[strIndex]].SetText(strValue);
                    m_ItemInfo[strIndex] = strValue;
                }
                else if ("realLocation" == strIndex)
                {
                    m_ItemInfo[strIndex] = strValue;
                }
            }
        }

        /// <summary>
        /// Changes only the cell text; m_ItemInfo keeps its old value.
        /// </summary>
        public void SetCellValue(int nIdx, string strValue)//通过int类型
        {
            if (nIdx < m_listCell.Count)
            {
                m_listCell[nIdx].SetText(strValue);
            }
        }
        /// <summary>
        /// Skipping when img is the very object the cell holds matters because Cell.SetImage
        /// disposes its current image before cloning the argument. A key mapped to cell 0 marks the
        /// main icon as refreshed.
        /// </summary>
        public void SetCellImage(string strIndex, Image img)
        {
            if (null == m_ItemInfo)
            {
                m_ItemInfo = new Dictionary<string, string>();
            }
            if (m_ItemInfo.ContainsKey(strIndex))
            {
                if (m_CellMap[strIndex] < m_listCell.Count && m_listCell[m_CellMap[strIndex]].GetImage() != img)
                {
                    m_listCell[m_CellMap[strIndex]].SetImage(img);
                }
            }
            if (m_CellMap.ContainsKey(strIndex) && 0 == m_CellMap[strIndex])
            {
                m_bMainIconRefresh = true;
            }
        }
        /// <summary>
        /// Reading the index resets it to -1, so a second call returns -1 until AddCell records a
        /// new one.
        /// </summary>
        public int GetMainImageIndex()
        {
            int nRet = m_nMainImage;
            m_nMainImage = -1;
            return nRet;
        }
        /// <summary>
        /// Applies the image only while no explicit icon has been set through SetCellImage for cell
        /// 0, so it does not overwrite a refreshed icon.
        /// </summary>
        public void InitMainImage(Image image)
        {
            if (!m_bMainIconRefresh)
            {
                m_listCell[0].SetImage(image);
            }
        }

        /// <summary>
        /// Index 0 sets the main icon flag even when the image did not change, which then keeps
        /// InitMainImage from applying its image.
        /// </summary>
        public void SetCellImage(int nIndex, Image img)
        {
            if (nIndex < m_listCell.Count)
            {
                if (m_listCell[nIndex].GetImage() != img)
                {
                    m_listCell[nIndex].SetImage(img);
                }
            }
            if (0 == nIndex)
            {
                m_bMainIconRefresh = true;
            }
        }
        /// <summary>
        /// Ignores an out-of-range cell index and an empty array.
        /// </summary>
        public void SetCellButton(int nIndex, DorderixButton[] cellButtons)
        {
            if (nIndex < m_listCell.Count)
            {
                if (cellButtons.Count() > 0)
                {
                    m_listCell[nIndex].SetButton(cellButtons);
                }
            }
        }
        /// <summary>
        /// Changes only the stored value, not the cell text, and returns false for an unknown key
        /// instead of adding it.
        /// </summary>
        public bool ModifyInfoValue(string strIndex, string strValue)
        {
            bool bRet = false;
            if (m_ItemInfo.ContainsKey(strIndex))
            {
                m_ItemInfo[strIndex] = strValue;
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Delegates to the cell, which recomputes its sub-rectangles for the new style.
        /// </summary>
        public void SetCellStyle(int nCol, CellStyle s, TextAlignment t)
        {
            m_listCell[nCol].SetCellStyle(s, t);
        }
    }
}
