/*
 * Draws a vertical stack of clickable page bars, accordion style, and shows the selected page's
 * content panel in the space between its bar and the bars after it. Callers add pages with
 * AddPage. CalPageItem turns the page list, the bar height and the control's size into bar
 * rectangles and panel bounds, and OnPaint, OnSize and OnMouseDown all rerun it before drawing or
 * switching. OnMouseDown flips the selection flags, then pageSelect attaches and shows the
 * selected panel and detaches the rest. Every mouse move repaints so the bar under the cursor is
 * highlighted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DorderixPageControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One entry of the stack: its caption, the bar rectangle last computed by CalPageItem, the
        /// selection flag read by painting and mouse handling, and a Panel that hosts the page
        /// content and starts hidden.
        /// </summary>
        public class Page
        {
            private Page()
            {
                m_strPageName = "";
                m_PagePos = new Point(0, 0);
                m_bSelect = false;
                m_control = new Panel();
                m_control.Hide();
            }

            public Page(string strPageName)
            {
                m_strPageName = strPageName;
                m_PagePos = new Point(0, 0);
                m_bSelect = false;
                m_control = new Panel();
                m_control.Hide();
            }

            /// <summary>
            /// The given control is docked to fill the new Panel, so it follows whatever bounds
            /// CalPageItem later assigns to the Panel.
            /// </summary>
            public Page(string strPageName, Control fileList)
            {
                m_strPageName = strPageName;
                m_PagePos = new Point(0, 0);
                m_bSelect = false;
                m_control = new Panel();

                fileList.Location = new Point(0, 0);
                fileList.Dock = DockStyle.Fill;
                m_control.Controls.Add(fileList);
                m_control.Hide();
            }

            public string m_strPageName;
            /// <summary>
            /// Top-left corner of the bar, kept equal to the bar rectangle's location by
            /// CalPageItem.
            /// </summary>
            public Point m_PagePos;
            public Rectangle m_rectPageBar;
            public bool m_bSelect;
            public Panel m_control;
        }

        /// <summary>
        /// Created in OnLoad or by the first AddPage, whichever comes first; the paint and mouse
        /// handlers iterate it without a null check.
        /// </summary>
        List<Page> m_listPages;
        /// <summary>
        /// Pixel height of each bar; zero until set, and OnLoad sets it to 30 regardless of any
        /// earlier SetPageBarHeight call.
        /// </summary>
        public int m_nPageBarHeight;

        public DorderixPageControl()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // AddPage may already have created the list before the control loads, so pages added
            // earlier are kept.
            if (m_listPages == null)
                m_listPages = new List<Page>();
            SetPageBarHeight(30);
        }

        public void SetPageBarHeight(int Height)
        {
            m_nPageBarHeight = Height;
        }

        /// <summary>
        /// A null or empty name adds nothing, and without a content control the page gets an empty
        /// Panel. Layout is not recomputed here; the next paint, resize or click does that.
        /// </summary>
        public void AddPage(string strPageName, Control fileList = null)
        {
            if (m_listPages == null)
            {
                m_listPages = new List<Page>();
            }

            if (!string.IsNullOrEmpty(strPageName) && fileList == null)
            {
                m_listPages.Add(new Page(strPageName));
            }

            if (!string.IsNullOrEmpty(strPageName) && fileList != null)
            {
                m_listPages.Add(new Page(strPageName, fileList));
            }
        }

        /// <summary>
        /// Bars above the first selected page stack from the top, that page's panel takes the
        /// leftover height nListHeight, and the remaining bars sit below it. Example: Height 200,
        /// four pages and bar height 30 give nListHeight 80; with page 1 selected, bars sit at Y 0
        /// and 30, the panel at Y 61 with height 76, and pages 2 and 3 at Y 139 and 169. With
        /// nothing selected the bars stack at 0, 30, 60 and 90.
        /// </summary>
        public void CalPageItem()
        {
            if (m_listPages != null && m_listPages.Count > 0)
            {
                int nListHeight = Height - m_listPages.Count * m_nPageBarHeight;
                Rectangle rect = new Rectangle(0, 0, Width, m_nPageBarHeight);

                int j = 0;
                foreach (Page item in m_listPages)
                {
                    if (item.m_bSelect)
                    {
                        item.m_PagePos = new Point(rect.X, rect.Y);
                        item.m_rectPageBar = rect;
                        // The panel starts one pixel under its bar and is four pixels shorter than
                        // the free space, leaving a gap above the next bar.
                        item.m_control.Location = new Point(item.m_PagePos.X, item.m_PagePos.Y + item.m_rectPageBar.Height + 1);
                        item.m_control.Size = new Size(Width, nListHeight - 4);

                        // Skips this bar and the panel area; the minus one makes the last bar end
                        // at Height - 1, the row of the outer border drawn in OnPaint (169 + 30 =
                        // 199 in the example).
                        rect.Y += m_nPageBarHeight;
                        rect.Y += nListHeight;
                        rect.Y -= 1;

                        // Pages after the selected one only get bar positions, and the break below
                        // ends the pass, so only the first selected page gets panel bounds.
                        for (int i = j + 1; i < m_listPages.Count; i++)
                        {
                            Page p = m_listPages[i];
                            p.m_PagePos = new Point(rect.X, rect.Y);
                            p.m_rectPageBar = rect;
                            rect.Y += m_nPageBarHeight;
                        }

                        break;
                    }
                    else
                    {
                        item.m_PagePos = new Point(rect.X, rect.Y);
                        item.m_rectPageBar = rect;

                        rect.Y += m_nPageBarHeight;
                    }

                    j++;
                }
            }
        }

        /// <summary>
        /// Replaces the captions of the first four pages, by position, with localized strings;
        /// later pages keep their names, so the order of AddPage calls decides which caption each
        /// page receives. Nothing is repainted here.
        /// </summary>
        public void RefreshPageControl()
        {
            if (null == m_listPages)
                return;

            for (int i = 0; i < m_listPages.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        m_listPages[i].m_strPageName = LanguageResx.GetLanResx("upldingFtf");
                        break;

                    case 1:
                        m_listPages[i].m_strPageName = LanguageResx.GetLanResx("dnldingFtf");
                        break;

                    case 2:
                        m_listPages[i].m_strPageName = LanguageResx.GetLanResx("upldedFtf");
                        break;

                    case 3:
                        m_listPages[i].m_strPageName = LanguageResx.GetLanResx("dnldedFtf");
                        break;

                    default:
                        break;
                }
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Layout is recomputed on every paint, so the bars are drawn at rectangles that match
            // the current size and selection.
            CalPageItem();

            Brush brushBackGround = new SolidBrush(Color.FromArgb(255, 215, 220, 240));
            Brush brushText = new SolidBrush(Color.FromArgb(255, 0, 0, 0));
            Brush brushCursor = new SolidBrush(Color.FromArgb(255, 225, 235, 255));
            // The cursor position is read directly instead of from an event, so the hover
            // highlight is drawn on any repaint, including those from OnMouseMove.
            Point pos = PointToClient(Control.MousePosition);
            Font font = new Font("微软雅黑", 10);

            Pen penLine = new Pen(Color.FromArgb(255, 125, 162, 206));

            // draw background
            e.Graphics.DrawRectangle(penLine, 0, 0, Width - 1, Height - 1);
            foreach (Page item in m_listPages)
            {
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 125, 162, 206)), 1), item.m_rectPageBar.X, item.m_rectPageBar.Y, item.m_rectPageBar.Width - 1, item.m_rectPageBar.Height);

                if (item.m_bSelect)
                {
                    e.Graphics.FillRectangle(brushBackGround, item.m_rectPageBar);
                    e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 125, 162, 206)), 1), item.m_rectPageBar.X, item.m_rectPageBar.Y, item.m_rectPageBar.Width - 1, item.m_rectPageBar.Height);
                }
                else
                {
                    // Unselected bars get the lighter fill only while the cursor is over them; the
                    // rest show just their outline.
                    if (item.m_rectPageBar.Contains(pos))
                    {
                        e.Graphics.FillRectangle(brushCursor, item.m_rectPageBar);
                        e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(255, 125, 162, 206)), 1), item.m_rectPageBar.X, item.m_rectPageBar.Y, item.m_rectPageBar.Width - 1, item.m_rectPageBar.Height);
                    }
                }

                // draw text
                e.Graphics.DrawString(item.m_strPageName, font, brushText, item.m_rectPageBar.X + 20, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 3);

                // draw triangle
                GraphicsPath triangle = new GraphicsPath();
                Point[] pointPath = new Point[3];

                // Collapsed pages get a small right-pointing triangle, ten pixels tall and centred
                // vertically; the open page gets a right-angled triangle in the same area.
                if (!item.m_bSelect)
                {
                    pointPath[0] = new Point(item.m_rectPageBar.X + 4, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2 - 5);
                    pointPath[1] = new Point(item.m_rectPageBar.X + 9, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2);
                    pointPath[2] = new Point(item.m_rectPageBar.X + 4, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2 + 5);
                }
                else
                {
                    pointPath[0] = new Point(item.m_rectPageBar.X + 9, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2 - 3);
                    pointPath[1] = new Point(item.m_rectPageBar.X + 2, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2 + 5);
                    pointPath[2] = new Point(item.m_rectPageBar.X + 9, item.m_rectPageBar.Y + item.m_rectPageBar.Height / 2 + 5);
                }
                triangle.AddPolygon(pointPath);
                e.Graphics.FillPath(brushText, triangle);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// A left click on a bar toggles it, so clicking the open page closes it. The second pass
        /// clears each selected page other than the one whose bar contains the click, so a click on
        /// a bar leaves at most that page open.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            foreach (Page item in m_listPages)
            {
                if (item.m_rectPageBar.Contains(e.Location) && (e.Button == MouseButtons.Left))
                {
                    item.m_bSelect = !item.m_bSelect;
                }
            }

            foreach (Page item in m_listPages)
            {
                if (item.m_bSelect)
                {
                    foreach (var item1 in m_listPages)
                    {
                        if (item1 != item)
                        {
                            if (item1.m_rectPageBar.Contains(e.Location))
                            {
                                item.m_bSelect = false;
                            }
                        }
                    }
                }
            }

            // Layout is recomputed before pageSelect so the panel being shown already has its new
            // bounds.
            CalPageItem();
            pageSelect();
            Refresh();
        }

        /// <summary>
        /// Selected panels are attached to this control and shown; all others are removed from its
        /// children and hidden.
        /// </summary>
        private void pageSelect()
        {
            foreach (Page item in m_listPages)
            {
                if (item.m_bSelect)
                {
                    this.Controls.Add(item.m_control);
                    item.m_control.Show();
                }
                else
                {
                    this.Controls.Remove(item.m_control);
                    item.m_control.Hide();
                }
            }
        }

        private void OnSize(object sender, EventArgs e)
        {
            CalPageItem();
            Refresh();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
        }
    }
}
