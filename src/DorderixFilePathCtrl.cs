/*
 * Draws a clickable path bar: a head image, a row of path segments each followed by a small
 * triangle button, and a refresh button. AddFullPath splits a path into PathItem segments, CalRect
 * lays their text and triangle rectangles end to end, and DrawPath hides leading segments that
 * overflow, storing each drawn segment's left shift in m_nXOfst for the mouse handlers to hit-test
 * against. Mouse handlers only set flags and m_bNeedRefresh, and a 50 ms timer repaints. Clicks
 * raise ItemClick, ItemBtnClick or RefreshBtnClick; once a triangle is selected, DropItemFiles
 * shows a menu whose choice raises ItemClick with the joined path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    /// UI路径
    public class DorderixFilePathCtrl : UserControl
    {
        private Image m_imgHead=null;                           //路径头的图片
        private Image m_imgUpdate = null;                       //更新的图片
        /// <summary>
        /// CalRect recomputes these layout rectangles from the control size. With the default
        /// 203x32 size the head is (1,1,30,30), the path area starts at x 32 and is 73 wide, and
        /// the refresh button is (172,1,30,30).
        /// </summary>
        private Rectangle m_rectImageHead = new Rectangle();    //路径头的矩形
        private Rectangle m_rectPath = new Rectangle();         //路径的矩形
        private Rectangle m_rectRefresh = new Rectangle();      //刷新按钮的矩形
        private TextBox m_boxEditPath = null;                   //可编辑文本框

        /// <summary>
        /// Segments in display order. OnLoad or the first AddPath/AddFullPath call creates the
        /// list, and every mouse handler enumerates it, so it must exist before the pointer reaches
        /// the control.
        /// </summary>
        public List<PathItem> m_listPathItem;                   //路径集合
        private Font m_font = new Font("Arail",9.0f);           //路径文本的字体

        private Brush m_brushTxt;                               //路径文本颜色
        private Brush m_brushBk;                                //鼠标移动时背景矩形颜色
        private Brush m_brushBkDown;                            //鼠标按下时背景矩形颜色

        private bool m_bHeadImgMouseDown = false;               //鼠标左键是否在路径头图片上按下
        private bool m_bHeadBtnMouseDown = false;               //鼠标左键是否在路径头控件上按下。
        private bool m_bHeadImgMouseMove = false;               //当前鼠标点移到路径头图片上
        private bool m_bHeadBtnMouseMove = false;               //当前鼠标点移到路径头控件上

        private bool m_bBtnRefreshMouseDown = false;            //鼠标左键在刷新按钮上按下
        private bool m_bBtnRefreshMouseMove = false;            //当前鼠标在刷新按钮上移动

        private ContextMenuStrip m_MenuPoup = new ContextMenuStrip();   //菜单选项集合。(暂未使用)
        /// <summary>
        /// Mouse and focus handlers set this instead of repainting directly. OnTimerRefresh clears
        /// it and repaints, so a burst of mouse events between ticks costs one repaint.
        /// </summary>
        private bool m_bNeedRefresh;                                    //标记是否刷新界面
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerRefresh;


        /// 构造函数
        public DorderixFilePathCtrl()
        {
            // Creates the refresh timer and wires the Load, SizeChanged, Paint and mouse handlers.
            // The brushes used by painting and the LostFocus handler are only set up later, in
            // OnLoad.
            InitializeComponent();
        }

        /// 路径头控件事件处理委托
        public delegate void ItemEventHandle(object sender, EventArgs e);
        
        /// 项选择时出现
        public event ItemEventHandle ItemClick;
        
        /// 项中按钮选择时出现
        public event ItemEventHandle ItemBtnClick;

        /// 单击刷新按钮时出现
        public event ItemEventHandle RefreshBtnClick;

        /// 获得或设置路径头的图片
        [Category("路径头图片"), Description("获得路径头的图片")]
        public Image HeadImage
        {
            // The head image is also used as the icon of every drop-down menu entry built by
            // DropItemFiles.
            get { return m_imgHead; }
            set
            {
                m_imgHead = value;
                // Invalidate queues a repaint right away rather than waiting for the timer flag.
                Invalidate();
            }
        }

        /// 获得或设置刷新的图片
        [Category("刷新图片"), Description("获得刷新的图片")]
        public Image UpdateImage
        {
            get { return m_imgUpdate; }
            set
            {
                // Drawn by OnPaint as an 18x18 icon centred in the refresh button.
                m_imgUpdate = value;
                Invalidate();
            }
        }

        /// <summary>
        /// One path segment: its raw text, its layout rectangles from CalRect, the drawing shift
        /// from DrawPath, and its mouse state flags.
        /// </summary>
        public class  PathItem{
            public string m_strPath;       
            public Rectangle m_rectTxt;
            public Rectangle m_rectBtn;
            /// <summary>
            /// Pixels subtracted from the layout X to get the drawn X. DrawPath sets it to -1 for a
            /// segment hidden by overflow, and the mouse handlers skip such segments.
            /// </summary>
            public int m_nXOfst;
            public bool m_bMouseIntxtRect;              //鼠标指针当前是否在矩形方框内
            public bool m_bMouseInbtnRect;              //鼠标指针当前是否在置文三角块上
            public bool m_bTxtLBtnDown;                 //鼠标左键是否已经在文本矩形按钮上按下
            public bool m_bBtnLBtnDown;                 //鼠标左键是否已经在置文三角块 上按下
            public bool m_bBtnSelect;                   //鼠标选中置文三角
            /// <summary>
            /// Once DrawPath truncates this segment, GetItemWidth and DrawPath re-measure its text
            /// width on every paint.
            /// </summary>
            public bool m_bisLess;                      //处理路径文字显示过长问题

            public string m_strshowpath;                //显示文件名
            public PathItem(string strPathTxt)
            {
                m_strPath = strPathTxt;
                m_bisLess = false;

                m_rectTxt = new Rectangle();
                m_rectBtn = new Rectangle();

                m_nXOfst = 0;
                m_bMouseIntxtRect = false;
                m_bMouseInbtnRect = false;
                m_bTxtLBtnDown = false;
                m_bBtnLBtnDown = false;
                m_bBtnSelect = false;
            }

            public int Width()
            {
                // DrawPath uses this to take a hidden segment out of the running total width.
                return m_rectTxt.Width + m_rectBtn.Width;
            }
        }

        //路径头控件的OnLoad事件
        private void OnLoad(object sender, EventArgs e)
        {
            //设置样式
            SetStyle(ControlStyles.UserPaint, true);
            // Together with UserPaint, these styles let OnPaint draw the whole control into a
            // buffer, so the frequent timer repaints do not flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            if (m_boxEditPath == null)
            {
                m_boxEditPath = new TextBox();
            }
            //不换行
            m_boxEditPath.Multiline = false;                        
            m_boxEditPath.Visible = false;
            //无边框样式
            m_boxEditPath.BorderStyle = BorderStyle.None;
            //文本左对齐
            m_boxEditPath.TextAlign = HorizontalAlignment.Left;     
            //初始化标志变量
            m_bHeadImgMouseDown = false;
            m_bHeadBtnMouseDown = false;
            m_bHeadImgMouseMove = false;
            m_bHeadBtnMouseMove = false;
            m_bNeedRefresh = false;

            //变量初始化
            if (m_listPathItem == null)
            {
                m_listPathItem = new List<PathItem>();
            }
            // A list that AddPath made earlier is kept, so segments added before Load stay.
            m_brushTxt = new SolidBrush(Color.FromArgb(255, 140, 140, 160));
            // The lighter fill marks hover and the darker one on the next line marks a press, for
            // the head image, the refresh button and each segment's text and triangle.
            m_brushBk = new SolidBrush(Color.FromArgb(255, 225, 235, 255));
            m_brushBkDown = new SolidBrush(Color.FromArgb(255, 215, 220, 240));
            
            //获得控件的绘图对象
            Graphics g = CreateGraphics();          
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.CompositingQuality = CompositingQuality.HighQuality;
            //设置弹出菜单
            m_MenuPoup.AutoSize = false;
            m_MenuPoup.Size = new Size(200, 100);
            //失去焦点
            LostFocus += new System.EventHandler(OnLostFocus);
            //计算矩形的区域
            CalRect();              
            g.Dispose();
        }

        /// 设置各矩形的位置
        private void CalRect()
        {
            //矩形
            m_rectImageHead.X = 1;
            m_rectImageHead.Y = 1;
            // The head and refresh buttons are squares of side Height-2 inside the 1-pixel border;
            // a height of 32 gives 30x30 squares.
            m_rectImageHead.Width = this.Height - 2;
            m_rectImageHead.Height = this.Height - 2;
            //路径矩形
            m_rectPath.X = m_rectImageHead.X + m_rectImageHead.Width + 1;
            m_rectPath.Y = 1;
            m_rectPath.Height = this.Height - 2;
            // The path area gets the width left after the head square and 100 pixels kept at the
            // right, so 203-30-100 = 73 for the default size. DrawPath compares the segments'
            // total width against it.
            m_rectPath.Width = this.Width - m_rectImageHead.Width - 100;
            //刷新按钮矩形
            m_rectRefresh.X = this.Width - this.Height + 1;
            m_rectRefresh.Y = 1;
            m_rectRefresh.Width = this.Height - 2;
            m_rectRefresh.Height = this.Height - 2;

            //获得控件的绘图对象
            Graphics g = CreateGraphics();          
            SizeF txtSize = new SizeF();

            if (m_listPathItem != null && m_listPathItem.Count > 0)
            {
                // Segments are laid out end to end from the left of the path area, ignoring its
                // width; DrawPath handles overflow later. E.g. texts 40 and 60 pixels wide
                // starting at X 32 give text rects at 32 and 84 and triangles at 72 and 144.
                Rectangle rectTemp = m_rectPath;
                foreach (PathItem item in m_listPathItem)
                {
                    // IndexOf compares PathItem references, so segments with equal text still get
                    // their own positions.
                    int nIndex = m_listPathItem.IndexOf(item);
                    string showpath = "";
                    if (nIndex == 1)   //如果是d盘、u盘、sd卡 放第一位的话 设置显示名称
                    {
                        // Only the second segment gets this mapping: the literal names disk_a1 and
                        // disk_b1, and any text containing usb or sd, are replaced by what
                        // DataInfoManager.Getchangestring returns for them.
                        if (item.m_strPath == "disk_a1")
                        {
                            showpath = DataInfoManager.Getchangestring("disk_a1");
                        }
                        else if (item.m_strPath == "disk_b1")
                        {
                            showpath = DataInfoManager.Getchangestring("disk_b1");
                        }
                        else if(item.m_strPath.Contains("usb")||item.m_strPath.Contains("sd") )
                        {
                            showpath = DataInfoManager.Getchangestring(item.m_strPath);
                        }
                           else
                        {
                            // Any other segment shows its text with %25 turned back into %, the
                            // reverse of the escaping OnDropMenuClick applies.
                            showpath = item.m_strPath.Replace("%25", "%");
                        }
                    }
                    else
                    {
                        showpath = item.m_strPath.Replace("%25", "%");
                    }
                    item.m_strshowpath = showpath;

                    // The text width is the measured display text plus 1 pixel. The triangle
                    // button is a fixed 12 pixels wide, sits directly right of the text and is as
                    // tall as the path area.
                    txtSize = g.MeasureString(showpath, m_font);
                    item.m_rectTxt = rectTemp;
                    item.m_rectTxt.Width = (int) txtSize.Width + 1;
                    item.m_rectBtn.X = item.m_rectTxt.X + item.m_rectTxt.Width;
                    item.m_rectBtn.Y = item.m_rectTxt.Y;
                    item.m_rectBtn.Width = 12;
                    item.m_rectBtn.Height = item.m_rectTxt.Height;

                    // Moves the next segment's X past this segment's text and triangle.
                    rectTemp.X += (item.m_rectTxt.Width + item.m_rectBtn.Width);
                }   
            }
            g.Dispose();
        }

        // 控件重绘
        private void OnPaint(object sender, PaintEventArgs e)
       {
            //矩形框颜色画笔
            Color colorRect = Color.LightGray;
            Brush brush = new SolidBrush(colorRect);
            Pen pen = new Pen(brush, 1.0f);
            
            //获得当前鼠标的位置
            Point ptMousePosition = PointToClient(Control.MousePosition);

            // The border uses the outermost pixels, and the 1-pixel offsets of the layout
            // rectangles keep the buttons inside it.
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);

            //鼠标在人物头图片上按下
            if (m_bHeadImgMouseDown)
            {
                // The pressed fill takes precedence over the hover fill, here and for the refresh
                // button below.
                e.Graphics.FillRectangle(m_brushBkDown, m_rectImageHead);
            }
            //鼠标在人物头的图片 上移动
            else if (m_bHeadImgMouseMove)
            {
                e.Graphics.FillRectangle(m_brushBk, m_rectImageHead);
            }

            //鼠标在刷新按钮上按下
            if (m_bBtnRefreshMouseDown)
            {
                e.Graphics.FillRectangle(m_brushBkDown, m_rectRefresh);
            }
            //鼠标在刷新上移动
            else if (m_bBtnRefreshMouseMove)
            {
                e.Graphics.FillRectangle(m_brushBk, m_rectRefresh);
            }

            //显示人物头图片
            if (m_imgHead != null)
            {
                Rectangle rect = m_rectImageHead;
                // The image is inset 2 pixels on each side, so a 30x30 head square draws a 26x26
                // image at (3,3).
                rect.X += 2;
                rect.Y += 2;
                rect.Width-=4;
                rect.Height -= 4;
                e.Graphics.DrawImage(m_imgHead, rect);
            }
            //显示刷新按钮的图片
            if (UpdateImage != null)
            {
                Rectangle rectTemp = m_rectRefresh;
                // Centres an 18x18 image in the refresh square; for the default size X = 172+15-9
                // = 178 and Y = 1+15-9+1 = 8.
                rectTemp.X = m_rectRefresh.X + (m_rectRefresh.Width / 2) - 9;
                rectTemp.Y = m_rectRefresh.Y + (m_rectRefresh.Height / 2) - 9 + 1;
                rectTemp.Width = 18;
                rectTemp.Height = 18;
                e.Graphics.DrawImage(UpdateImage, rectTemp);
            }
            // DrawPath also recomputes each segment's m_nXOfst, so hit-testing always follows the
            // last paint.
            DrawPath(e);
        }

        /// 获得项的宽度(重绘文本前获取宽度，判断是否超出范围)
        private int GetItemWidth()
        {
            // Sums the text and triangle widths of every segment. A segment DrawPath truncated is
            // measured again from its full text, so the overflow test sees the untruncated width
            // rather than the shorter width left from the last paint.
            int nItemWidth = 0;
            foreach (PathItem item in m_listPathItem)
            {
                if (item.m_bisLess)
                {
                    Graphics g = CreateGraphics();
                    SizeF txtSize = g.MeasureString(item.m_strPath, m_font);
                    item.m_rectTxt.Width = (int)txtSize.Width + 1;
                }
                nItemWidth += (item.m_rectTxt.Width + item.m_rectBtn.Width);
            }
            return nItemWidth;
        }

        //画路径函数
        private void DrawPath(PaintEventArgs e)
        {
            //文本字体 画笔
            Pen txtPen=new Pen(m_brushTxt,1.0f);
            // Centres text vertically in its rectangle; horizontally it starts at the rectangle's
            // left.
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;

            //按钮三角矩形
            Rectangle rectBtn;                  
            //获得所有路径的项的宽度
            int nTotalWidth = GetItemWidth();
            //上一项的按钮矩形的x 和上一项矩形的长和
            int nTotalXled = 0;
            //路径的条数
            int nCount = 0;
            //所有路径的项的宽度
            int nTotalWidthtemp = nTotalWidth;

            // Leading segments are dropped while the remaining total still exceeds the path area.
            // The first segment at which it fits, and every later one, are drawn packed from the
            // area's left edge. E.g. widths 52, 72 and 62 against a 73-pixel area: totals 186 and
            // 134 overflow, so the first two are hidden, then 62 fits and the third is drawn.
            foreach (PathItem item in m_listPathItem)
            {
                try
                {
                    nCount ++;
                    string itemFileName = "";
                    if (nTotalWidth > m_rectPath.Width)
                    {
                        nTotalWidth -= item.Width();
                        item.m_nXOfst = -1;
                        //当最后一个元素添加后还是大于矩形区域 就改变文本内容长度 显示为xxxxxxxxx......
                        if (nCount == m_listPathItem.Count)
                        {
                            // A 25-character name becomes its first 10 characters plus three dots;
                            // a name of 10 or fewer characters keeps its full text plus the dots.
                            // The measured width replaces the running total, so this last segment
                            // is drawn even if it is still too wide.
                            itemFileName = (item.m_strPath.Length > 10 ? item.m_strPath.Substring(0, 10) : item.m_strPath) + "...";
                            Graphics g = CreateGraphics();
                            nTotalWidth = (int)g.MeasureString(itemFileName, m_font).Width;
                            item.m_bisLess = true;
                        }
                        else
                        {
                            // A hidden segment draws nothing and does not advance nTotalXled, so
                            // the drawn segments keep packing from the path area's left edge.
                            continue;
                        }
                    }
                    else
                    {
                        itemFileName = item.m_strPath;
                    }
                    // When the second segment is drawn and its text is disk_a1 or disk_b1 or
                    // contains usb or sd, it shows a disk name from DataInfoManager instead. An
                    // empty name is logged under the business category and is still drawn as
                    // empty.
                    if (nCount == 2)
                        {
                        if (itemFileName == "disk_a1" || itemFileName == "disk_b1" || itemFileName.Contains("usb")||itemFileName.Contains("sd"))
                        {
                            diskInfo disk = new diskInfo(0);
                            disk = DataInfoManager.GetDiskBydiskstring(itemFileName);
                            string diskname = DataInfoManager.GetDiskname(disk.strDiskPath, disk.strDiskName, disk.disk_nickname, disk.strDiskType,disk.outdevicename);
                            if (diskname == "")
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "硬盘名为空disk.strDiskName=" + disk.strDiskName + "  disk.strDiskPath=" + disk.strDiskPath, false, "business");
                            }
                            itemFileName = diskname;
                            }
                          
                        }

                    // A truncated segment's text rectangle is re-measured from the text actually
                    // drawn, plus 1 pixel.
                    if (item.m_bisLess)
                    {
                        Graphics g = CreateGraphics();
                        SizeF txtSize = g.MeasureString(itemFileName.Replace("%25", "%"), m_font);
                        item.m_rectTxt.Width = (int)txtSize.Width + 1;
                    }


                    //文本的矩形 以上一项的按钮矩形的x和 前面的集合矩形的长和为x，总矩形左移
                    item.m_nXOfst = item.m_rectTxt.X - m_rectPath.X - nTotalXled;
                    Rectangle rectTxt = item.m_rectTxt;
                    rectTxt.X -= item.m_nXOfst;
                    //设置矩形框的背景颜色
                    if (item.m_bTxtLBtnDown)    //按下
                    {
                        e.Graphics.FillRectangle(m_brushBkDown, rectTxt);
                    }
                    else if (item.m_bMouseIntxtRect)    //悬浮
                    {
                        e.Graphics.FillRectangle(m_brushBk, rectTxt);
                    }

                    //设置文字
                    e.Graphics.DrawString(itemFileName.Replace("%25", "%"), m_font, m_brushTxt, rectTxt, format);

                    //获得按钮三角的矩形
                    if (item.m_bisLess)
                    {
                        // The triangle is moved to follow the re-measured text, because its layout
                        // position came from the width CalRect measured.
                        item.m_rectBtn.X = item.m_rectTxt.X + item.m_rectTxt.Width;
                    }
                    rectBtn = item.m_rectBtn;
                    rectBtn.X -= item.m_nXOfst;

                    //设置矩形框的背景颜色
                    if (item.m_bBtnLBtnDown)    //按下
                    {
                        e.Graphics.FillRectangle(m_brushBkDown, rectBtn);
                    }
                    else if (item.m_bMouseInbtnRect) //悬浮
                    {
                        e.Graphics.FillRectangle(m_brushBk, rectBtn);
                    }

                    //设置三角符号文字
                    GraphicsPath da = new GraphicsPath();
                    Point[] point = new Point[3];
                    // Closed triangles point right; a selected one is a right-angled triangle with
                    // its right angle at the lower right. With a 30-pixel height the closed one
                    // has corners (4,7), (8,15) and (4,22) relative to the 12-pixel button.
                    if (!item.m_bBtnSelect)
                    {
                        point[0] = new Point(rectBtn.X + 4, rectBtn.Y + 7);
                        point[1] = new Point(rectBtn.X + rectBtn.Width - 4, rectBtn.Y + (rectBtn.Height / 2));
                        point[2] = new Point(rectBtn.X + 4, rectBtn.Y + rectBtn.Height - 8);

                    }
                    else
                    {
                        point[0] = new Point(rectBtn.X + rectBtn.Width - 5, rectBtn.Y + 8);
                        point[1] = new Point(rectBtn.X + rectBtn.Width - 5, rectBtn.Y + rectBtn.Height - 8);
                        point[2] = new Point(rectBtn.X + 1, rectBtn.Y + rectBtn.Height - 8);
                    }

                    da.AddPolygon(point);
                    e.Graphics.FillPath(m_brushTxt, da);
                    // Only drawn segments advance the running X.
                    nTotalXled = rectTxt.Width + rectBtn.Width + nTotalXled;
                }
                catch { }
            }
        }

        /// 添加路径
        public void AddPath(string strPath)
        {
            if (m_listPathItem == null)
            {
                m_listPathItem=new List<PathItem>();
            }
            // Empty strings are ignored, so a leading or doubled backslash in a full path adds no
            // segment. Layout is recalculated after every call.
            if (!string.IsNullOrEmpty(strPath))
            {
                m_listPathItem.Add(new PathItem(strPath));
            }
            CalRect();
        }

        /// 添加完整路径
        public void AddFullPath(string strFullPath)
        {
            if (m_listPathItem == null)
            {
                m_listPathItem = new List<PathItem>();
            }
            // Replaces any existing segments rather than appending to them.
            m_listPathItem.Clear();
            if (!string.IsNullOrEmpty(strFullPath))
            {
                // Only the lowercase escape %2f becomes a separator, because Replace is
                // case-sensitive.
                strFullPath = strFullPath.Replace("%2f", "\\");
               
                string[] temp = strFullPath.Split('\\');

                // When DataInfoManager.isHidePath and isOpen are both set, a path whose third
                // split part contains usb_ or sd_ is added in full, and other paths may lose
                // characters before they are split. With a leading backslash, index 0 is empty and
                // index 2 holds the second segment.
                if (DataInfoManager.isHidePath&&temp!=null&&temp.Length>1&&DataInfoManager.isOpen)
                {
                    //usb或sd路径不隐藏
                    if (temp.Length > 2 && (temp[2].Contains("usb_") || temp[2].Contains("sd_")))
                    {    
                             foreach (string path in temp)
                {
                    AddPath(path);
                }
                    }
                    else
                        {
                        int length = strFullPath.Length;
                        string strpath1 = null;
                        string strpath2 = null;
                        // For a path of 27 or more characters whose data source is not
                        // DATA_PUBLIC, the characters at positions 7 to 20 are removed: the first
                        // 7 are kept and the text resumes at index 21, so a 30-character path
                        // becomes 16 characters.
                        if (strFullPath.Length >= 27 && !(ActiveDataSource.DATA_PUBLIC == DataInfoManager.m_dataSource))
                        {
                            strpath1 = strFullPath.Substring(0, 7);
                            strpath2 = strFullPath.Substring(21);
                            strFullPath = strpath1 + strpath2;
                        }
                        string[] m_SplitStr = strFullPath.Split('\\');
                        foreach (string path in m_SplitStr)
                        {
                            AddPath(path);
                        }
                    }
                       
                   
                }
                else
                {
                    foreach (string path in temp)
                {
                    AddPath(path);
                }
                }
                   
            }
            // AddPath already laid out each segment. This final call also covers a null or empty
            // input, where the list was just cleared.
            CalRect();
        }


        /// 添加下拉式菜单文本项
        public void DropItemFiles(List<String> listFilesName)
        {
            // Shows a popup menu of file names under the selected triangle. The last segment with
            // m_bBtnSelect set is the anchor; with no selected segment, or a null or empty list,
            // no menu appears. Each entry shows the head image and routes its click to
            // OnDropMenuClick.
            Graphics g = CreateGraphics();
            SizeF txtSize = new SizeF();
            int nTotalWidth = 0;
            int nDropIndex = -1;
            int index = 0;
            ContextMenuStrip menuList = new ContextMenuStrip();

            //查找已选中项
            if (listFilesName!=null && listFilesName.Count>0)
            {
                foreach (PathItem item in m_listPathItem)
                {
                    if (item.m_bBtnSelect)
                    {
                        nDropIndex = index;
                        
                    }
                    index++;
                }

                if (nDropIndex == -1)
                {
                    return;
                }

                foreach (string strItem in listFilesName)
                {
                    //计算菜单的长度
                    txtSize = g.MeasureString(strItem, m_font);
                    if (txtSize.Width > nTotalWidth)
                    {
                        nTotalWidth = (int)txtSize.Width + 1;
                    }
                    
                     ToolStripItem menuItem = new ToolStripMenuItem(strItem);
                    menuItem.Image = m_imgHead;
                    menuItem.Click += new EventHandler(OnDropMenuClick);
                    menuList.Items.Add(menuItem);
                }
                // The menu opens at the triangle's drawn left edge (layout X minus m_nXOfst), just
                // below its bottom.
                menuList.Show(this, new Point(m_listPathItem[nDropIndex].m_rectBtn.X - m_listPathItem[nDropIndex].m_nXOfst,
                    m_listPathItem[nDropIndex].m_rectBtn.Y + m_listPathItem[nDropIndex].m_rectBtn.Height));
            }
            g.Dispose();
        }

        /// 添加下拉式菜单文本项
        public void DropItemFiles(List<diskInfo> listDisks)
        {
            // Disk version of the menu, with the same anchor rules; its entries are disk display
            // names.
            Graphics g = CreateGraphics();
            SizeF txtSize = new SizeF();
            int nTotalWidth = 0;
            int nDropIndex = -1;
            int index = 0;
            ContextMenuStrip menuList = new ContextMenuStrip();

            //查找已选中项
            if (listDisks != null && listDisks.Count > 0)
            {
                foreach (PathItem item in m_listPathItem)
                {
                    if (item.m_bBtnSelect)
                    {
                        nDropIndex = index;

                    }
                    index++;
                }

                if (nDropIndex == -1)
                {
                    return;
                }

                foreach (diskInfo disk in listDisks )
                {

                    // When DataInfoManager.isOpen and isHidePath are both set, disks of type
                    // disk_a or disk_b are left out of the menu.
                    if(DataInfoManager.isOpen&&DataInfoManager.isHidePath&&(disk.strDiskType=="disk_a" ||disk.strDiskType=="disk_b"))
                    {
                        continue;
                    }
                    string strItem = "";
                    
                    // The entry text comes from DataInfoManager.GetDiskname, except that a disk
                    // with no nickname (empty or the literal NULL) whose name is 共享文件夹 shows that
                    // name as it is.
                    if (!string.IsNullOrEmpty(disk.disk_nickname) && disk.disk_nickname != "NULL")
                        {
                            strItem = DataInfoManager.GetDiskname(disk.strDiskPath, disk.strDiskName, disk.disk_nickname, disk.strDiskType, disk.outdevicename);
                        }

                        else
                        {
                            if (disk.strDiskName != "共享文件夹")
                            {
                                strItem = DataInfoManager.GetDiskname(disk.strDiskPath, disk.strDiskName, disk.disk_nickname, disk.strDiskType, disk.outdevicename);
                            }
                            else
                            {
                                strItem = disk.strDiskName;
                            }
                        }
                        //计算菜单的长度
                        txtSize = g.MeasureString(strItem, m_font);
                        if (txtSize.Width > nTotalWidth)
                        {
                            nTotalWidth = (int)txtSize.Width + 1;
                        }

                        ToolStripItem menuItem = new ToolStripMenuItem(strItem);
                        menuItem.Image = m_imgHead;
                        menuItem.Click += new EventHandler(OnDropMenuClick);
                        menuList.Items.Add(menuItem);

                }
                menuList.Show(this, new Point(m_listPathItem[nDropIndex].m_rectBtn.X - m_listPathItem[nDropIndex].m_nXOfst,
                    m_listPathItem[nDropIndex].m_rectBtn.Y + m_listPathItem[nDropIndex].m_rectBtn.Height));
            }
            g.Dispose();
        }
        
        /// 下拉菜单的单击事件
        private void OnDropMenuClick(object sender, EventArgs e)
        {
            // Rebuilds the path up to the selected segment, then appends the chosen menu text.
            // E.g. segments a and b with b selected and entry c chosen give \a\b\c, which is
            // passed to ItemClick as the sender.
            string strFullPath = "\\";
            foreach (var item in m_listPathItem)
            {
                strFullPath += item.m_strPath;
                if (item.m_bBtnSelect)
                {
                    strFullPath += "\\";
                    string temp = ((ToolStripItem)sender).Text;

                    // A menu text containing the localised DISK resource followed by 1) or 2) maps
                    // back to disk_a1 or disk_b1. Any other text has % escaped as %25, the reverse
                    // of the display substitution in CalRect and DrawPath.
                    if (temp.Contains(LanguageResx.GetLanResx("DISK") + "1)"))
                    {
                        temp = "disk_a1"; //disk_a1  disk_b1
                    }
                    else if (temp.Contains(LanguageResx.GetLanResx("DISK") + "2)"))
                    {
                        temp = "disk_b1";
                    }
                    else
                    {
                        temp = temp.Replace("%","%25");
                    }
                    strFullPath += temp;
                    if (ItemClick != null)
                    {
                        ItemClick(strFullPath, e);
                    }
                    // Stops at the selected segment, so later segments are left out of the path.
                    break;
                }
                strFullPath += "\\";
            }
        }

        /// 路径头鼠标移动事件
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Hover flags are recomputed on every move against the positions from the last paint;
            // the repaint waits for the timer.
            if (m_rectImageHead.Contains(e.Location))   //鼠标在人物头图片上移动
            {
                m_bHeadImgMouseMove = true;
            }
            else
            {
                m_bHeadImgMouseMove = false;
            }
            if (m_rectRefresh.Contains(e.Location))     //鼠标在刷新按钮上移动
            {
                m_bBtnRefreshMouseMove = true;
            }
            else
            {
                m_bBtnRefreshMouseMove = false;
            }
            foreach (var item in m_listPathItem)
            {
                //鼠标指针当前是否在矩形方框内
                item.m_bMouseIntxtRect = false; 
                //鼠标指针当前是否在置文三角块上
                item.m_bMouseInbtnRect = false;
                // Segments hidden by overflow keep both hover flags cleared and are never hit.
                if (item.m_nXOfst == -1)
                {
                    continue;
                }

                Rectangle rectTemp = item.m_rectTxt;
                rectTemp.X -= item.m_nXOfst;
                //文本矩形框
                if (rectTemp.Contains(e.Location))
                {
                    item.m_bMouseIntxtRect = true;
                }

                rectTemp = item.m_rectBtn;
                rectTemp.X -= item.m_nXOfst;
                //按钮三角矩形块
                if (rectTemp.Contains(e.Location)) 
                {
                    item.m_bMouseInbtnRect = true;
                }
            }

            //刷新鼠标移动
            m_bNeedRefresh = true;
        }

        /// 鼠标单击事件
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            // The path passed as sender holds every segment up to and including the clicked one,
            // hidden ones too, each after a backslash. E.g. clicking the text of b in segments a,
            // b and c sends \a\b.
            string strFullPath = "\\";
            foreach (var item in m_listPathItem)
            {
                strFullPath += item.m_strPath;
                if (item.m_nXOfst == -1)
                {
                    strFullPath += "\\";
                }
                else
                {
                    Rectangle rectTemp = item.m_rectTxt;
                    rectTemp.X -= item.m_nXOfst;
                    //鼠标单击在文本矩形框上
                    if (rectTemp.Contains(e.Location))
                    {
                        if (ItemClick != null)
                        {
                            ItemClick(strFullPath, e);
                            // Breaking here leaves the triangle selection of later segments
                            // unchanged.
                            break;
                        }
                    }

                    rectTemp = item.m_rectBtn;
                    rectTemp.X -= item.m_nXOfst;
                    //鼠标单击在按钮 三角矩形块上
                    if (rectTemp.Contains(e.Location))
                    {
                        // A triangle click toggles its selection and raises ItemBtnClick only when
                        // opening. A click elsewhere clears that visible segment's selection.
                        if (item.m_bBtnSelect)    //用作本路径下的文件列表状态显示
                        {
                            item.m_bBtnSelect = false;
                        }
                        else
                        {
                            
                            item.m_bBtnSelect = true;
                            if (ItemBtnClick != null)
                            {
                                ItemBtnClick(strFullPath, e);
                            }
                        }
                    }
                    else
                    {
                        item.m_bBtnSelect = false;
                    }
                    strFullPath += "\\";
                }
            }
            //如果鼠标单击在刷新按钮上
            if (m_rectRefresh.Contains(e.Location))
            {
                if (RefreshBtnClick != null)
                {
                    RefreshBtnClick(sender,e);
                }
            }
        }

        /// 鼠标在按钮或矩形块按下 先判判断在那个矩形块按下，然后判断是否是左键按下
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            //鼠标在路径头图片上按下
            if (m_rectImageHead.Contains(e.Location))
            {
                // The head and refresh press flags respond to any mouse button, while segment
                // press flags need the left button.
                m_bHeadImgMouseDown = true;
            }
            //鼠标在刷新按钮上按下
            if (m_rectRefresh.Contains(e.Location))
            {
                m_bBtnRefreshMouseDown = true;
            }
            foreach (var item in m_listPathItem)
            {
                if (item.m_nXOfst == -1)
                {
                    continue;
                }
                Rectangle rectTemp = item.m_rectTxt;
                rectTemp.X -= item.m_nXOfst;
                //鼠标在文本矩形框上
                if (rectTemp.Contains(e.Location))
                {
                    if (MouseButtons.Left == e.Button)
                        item.m_bTxtLBtnDown = true;
                }

                rectTemp = item.m_rectBtn;
                rectTemp.X -= item.m_nXOfst;

                //鼠标在按钮 三角矩形块上
                if (rectTemp.Contains(e.Location)) 
                {
                    if (MouseButtons.Left == e.Button)
                        item.m_bBtnLBtnDown = true;
                }
            }
            //刷新
            m_bNeedRefresh = true;
        }

        //鼠标在按钮或矩形块释放
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button clears the press flags of the head, the refresh button and
            // every visible segment, wherever the pointer is, so a press dragged off an item does
            // not stay highlighted.
            m_bHeadImgMouseDown = false;
            m_bHeadBtnMouseDown = false;
            m_bBtnRefreshMouseDown = false;
            foreach (var item in m_listPathItem)
            {
                if (item.m_nXOfst == -1)
                {
                    continue;
                }
                
                Rectangle rectTemp = item.m_rectTxt;
                rectTemp.X -= item.m_nXOfst;
                item.m_bTxtLBtnDown = false;

                rectTemp = item.m_rectBtn;
                rectTemp.X -= item.m_nXOfst;
                item.m_bBtnLBtnDown = false;
            }
            m_bNeedRefresh = true;
        }

        //鼠标在按钮或矩形块离开
        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Leaving the control clears the press flags, the refresh hover flag and every
            // segment's hover and press flags.
            m_bHeadImgMouseDown = false;
            m_bHeadBtnMouseDown = false;
            m_bBtnRefreshMouseDown = false;
            m_bBtnRefreshMouseMove = false;
            foreach (var item in m_listPathItem)
            {
                item.m_bTxtLBtnDown = false;
                item.m_bBtnLBtnDown = false;
                item.m_bMouseIntxtRect = false;
                item.m_bMouseInbtnRect = false;
            }
            m_bNeedRefresh = true;
        }
        
        /// 控件大小改变时出现
        private void OnSize(object sender, EventArgs e)
        {
            //计算矩形的区域
            CalRect();
        }

        ///计时器触发(延时触发，即延时刷新)
        private void OnTimerRefresh(object sender, EventArgs e)
        {
            // The timer set up in InitializeComponent runs this every 50 ms. The flag is cleared
            // before Refresh repaints synchronously, so each burst of changes gets one repaint.
            if (m_bNeedRefresh)
            {
                m_bNeedRefresh = false;
                Refresh();
            }
        }

        ///失去焦点
        private void OnLostFocus(object sender, EventArgs e)
        {
            // Losing focus closes every triangle, so none stays drawn as selected.
            foreach (PathItem item in m_listPathItem)
            {
                item.m_bBtnSelect=false;
            }
            m_bNeedRefresh = true;
        }

          /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the refresh timer, so disposing it also stops the
            // ticks.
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
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // 计时器定义
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 50;
            this.timerRefresh.Tick += new System.EventHandler(this.OnTimerRefresh);
            // 
            // 路径头控件定义
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DorderixFilePathCtrl";
            this.Size = new System.Drawing.Size(203, 32);
            //设置对应的委托事件
            this.Load += new System.EventHandler(this.OnLoad);     //加载事件
            this.SizeChanged += new System.EventHandler(this.OnSize);   //大小改变
            this.Paint += new PaintEventHandler(this.OnPaint);     //重绘事件
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
