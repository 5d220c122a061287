/*
 * Draws a horizontal row of tab buttons along the top and shows the selected tab's content control
 * below them. AddPage stores a tab, recomputes layout with CalPageItem and marks the first tab
 * selected through InitPage. CalPageItem places the tab rectangles and sizes each content control
 * under the row, offsetting by this control's own Location, so content is positioned in the
 * coordinates of this control's parent. OnMouseDown selects the clicked tab, pageSelect shows its
 * content and hides the rest, and mouse moves repaint for the hover colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class DorderixTabControl : UserControl
    {
        /// <summary>
        /// A tab: its caption, the rectangle CalPageItem assigns, the selection flag, and the
        /// content control that pageSelect shows or hides.
        /// </summary>
        public class Page
        {
            private Page()
            {
                m_strPageName = "";
                m_bSelect = false;
                m_control = new Control();
                m_control.Hide();
            }

            public Page(string strPageName)
            {
                m_strPageName = strPageName;
                m_bSelect = false;
                m_control = new Control();
                m_control.Hide();
            }

            public Page(string strPageName, DorderixPageControl pageControl)
            {
                m_strPageName = strPageName;
                m_bSelect = false;
                // The Control created here is discarded when the next assignment replaces it; the
                // passed control stays hidden until its tab is selected.
                m_control = new Control();
                // The page's content is the given DorderixPageControl itself.
                m_control = pageControl;
                m_control.Hide();
            }

            public string m_strPageName;
            public Rectangle m_rectPageBar;
            public bool m_bSelect;
            public Control m_control;
        }

        List<Page> m_listPages;
        /// <summary>
        /// Tab height and width in pixels; both are zero until SetPageBarSize runs, which OnLoad
        /// does with 35 and 180, replacing any earlier values.
        /// </summary>
        int m_nPageBarHeight;
        int m_nPageBarWidth;

        public DorderixTabControl()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            if (m_listPages == null)
                m_listPages = new List<Page>();
            SetPageBarSize(35, 180);
        }

        public void SetPageBarSize(int Height, int Width)
        {
            m_nPageBarHeight = Height;
            m_nPageBarWidth = Width;
        }

        /// <summary>
        /// A null or empty name adds nothing but still reruns layout and InitPage. Pages added
        /// before OnLoad get zero-size tabs until a later CalPageItem call from a resize, a click
        /// or RefreshTabControl.
        /// </summary>
        public void AddPage(string strPageName, DorderixPageControl fileList = null)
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

            // Layout runs before InitPage so the first page's content already has its bounds when
            // it is shown.
            CalPageItem();

            InitPage();
        }

        /// <summary>
        /// Tabs start at (10, 10) and are spaced by their width plus 10. Example: with 35 by 180
        /// tabs, the X values are 10, 200 and 390, and each content control sits 55 pixels below
        /// this control's top, as wide as this control and 55 pixels shorter.
        /// </summary>
        public void CalPageItem()
        {
            if (m_listPages != null && m_listPages.Count > 0)
            {
                Rectangle rect = new Rectangle(10, 10, m_nPageBarWidth, m_nPageBarHeight);
                foreach (Page item in m_listPages)
                {
                    item.m_rectPageBar = rect;
                    // Location is this control's position within its parent, so the content lines
                    // up under the tabs only when it shares that parent.
                    item.m_control.Location =
                        new Point(Location.X, Location.Y + item.m_rectPageBar.Y + item.m_rectPageBar.Height + 10);
                    item.m_control.Size = new Size(Width, Height - m_nPageBarHeight - 20);
                    // Each content control is raised above its siblings; visibility is left to
                    // pageSelect and InitPage.
                    item.m_control.BringToFront();

                    rect.X += m_nPageBarWidth + 10;
                }
            }
        }

        /// <summary>
        /// Only the first tab's caption is replaced with a localized string; layout is rerun but
        /// nothing is repainted here.
        /// </summary>
        public void RefreshTabControl()
        {
            if (null == m_listPages)
                return;

            for (int i = 0; i < m_listPages.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        m_listPages[i].m_strPageName = LanguageResx.GetLanResx("netTranFtf");
                        break;

                    default:
                        break;
                }
            }
            CalPageItem();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // No layout runs during painting; tabs are drawn at the rectangles from the last
            // CalPageItem call.
            Brush brushWhite = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
            Brush brushBlack = new SolidBrush(Color.FromArgb(255, 0, 0, 0));
            Brush brushCursor = new SolidBrush(Color.FromArgb(255, 196, 196, 196));
            Brush brushBtn = new SolidBrush(Color.FromArgb(255, 234, 234, 234));
            Point pos = PointToClient(Control.MousePosition);
            Font font = new Font("微软雅黑", 10.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            Pen penShadow = new Pen(brushWhite, 1);
            Pen penLine = new Pen(new SolidBrush(Color.FromArgb(255, 209, 209, 209)), 1);

            // draw background
            e.Graphics.DrawRectangle(penShadow, 0, 0, Width - 1, Height - 1);

            Point[] p = new Point[6];
            Color colorText = Color.Black;
            foreach (Page item in m_listPages)
            {
                // The selected tab is filled white and outlined by an open line running from the
                // left edge along the tab row's bottom, up around the tab and on to the right
                // edge, so the tab's bottom stays open and joins the content area.
                if (item.m_bSelect)
                {
                    e.Graphics.FillRectangle(brushWhite, item.m_rectPageBar);
                    p[0] = new Point(0, item.m_rectPageBar.Y + item.m_rectPageBar.Height);
                    p[1] = new Point(item.m_rectPageBar.X, item.m_rectPageBar.Y + item.m_rectPageBar.Height);
                    p[2] = new Point(item.m_rectPageBar.X, 10);
                    p[3] = new Point(item.m_rectPageBar.X + item.m_rectPageBar.Width, 10);
                    p[4] = new Point(item.m_rectPageBar.X + item.m_rectPageBar.Width, item.m_rectPageBar.Y + item.m_rectPageBar.Height);
                    p[5] = new Point(Width, item.m_rectPageBar.Y + item.m_rectPageBar.Height);

                    e.Graphics.DrawLines(penLine, p);
                    colorText = Color.FromArgb(255, 32, 112, 190);
                }
                else
                {
                    // Each branch sets colorText, so the caption colour never carries over from
                    // the previous tab.
                    if (item.m_rectPageBar.Contains(pos))
                    {
                        e.Graphics.FillRectangle(brushCursor, item.m_rectPageBar);
                        e.Graphics.DrawRectangle(penLine, item.m_rectPageBar.X, item.m_rectPageBar.Y, item.m_rectPageBar.Width - 1, item.m_rectPageBar.Height);

                        colorText = Color.FromArgb(255, 32, 112, 190);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(brushBtn, item.m_rectPageBar);
                        e.Graphics.DrawRectangle(penLine, item.m_rectPageBar.X, item.m_rectPageBar.Y, item.m_rectPageBar.Width - 1, item.m_rectPageBar.Height);

                        colorText = Color.FromArgb(255, 0, 0, 0);
                    }
                }

                // draw text
                TextRenderer.DrawText(e.Graphics, item.m_strPageName, font, item.m_rectPageBar, colorText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// A left click on a tab selects it without toggling, so clicking the selected tab keeps it
        /// open. The second pass clears each other selected tab when the left click lands on a
        /// different tab; clicks outside all tabs leave the selection unchanged.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            foreach (Page item in m_listPages)
            {
                if (item.m_rectPageBar.Contains(e.Location) && (e.Button == MouseButtons.Left))
                {
                    item.m_bSelect = true;
                }
            }

            foreach (Page item in m_listPages)
            {
                if (item.m_bSelect)
                {
                    foreach (var item1 in m_listPages)
                    {
                        if(item1 != item)
                            {
                            if (item1.m_rectPageBar.Contains(e.Location) && (e.Button == MouseButtons.Left))
                            {
                                item.m_bSelect = false;
                            }
                        }
                    }
                }
            }

            CalPageItem();
            pageSelect();
            Refresh();
        }

        /// <summary>
        /// Only visibility changes here; these content controls are never added to or removed from
        /// this control's children.
        /// </summary>
        private void pageSelect()
        {
            foreach (Page item in m_listPages)
            {
                if (item.m_bSelect)
                {
                    item.m_control.Show();
                }
                else
                {
                    item.m_control.Hide();
                }
            }
        }

        /// <summary>
        /// Marks only the first page selected and shows it; since AddPage calls this after every
        /// addition, the first page is selected again each time a page is added.
        /// </summary>
        private void InitPage()
        {
            foreach (Page item in m_listPages)
            {
                item.m_bSelect = true;
                item.m_control.Show();

                break;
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
