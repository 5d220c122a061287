using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    /// <summary>
    /// Borderless frame of the main window: a 60 px gradient title bar with the caption and four
    /// window buttons at the right (settings, minimize, maximize/restore, close). The settings
    /// button raises WinBtnClick. The window is moved by dragging the title bar, in managed code.
    /// </summary>
    public class MainBaseForm : Form
    {
        public delegate void WindowsButtonEventHandle(object sender, EventArgs e);
        public event WindowsButtonEventHandle WinBtnClick;

        private enum WindowButtons
        {
            None,
            Setting,
            Minimize,
            Maximize,
            Close
        }

        private const int TITLE_HEIGHT = 60;
        private const int BTN_WIDTH = 30;
        private const int BTN_HEIGHT = 25;
        private WindowButtons m_btnHover = WindowButtons.None;
        private WindowButtons m_btnDown = WindowButtons.None;
        private bool m_bMoving = false;
        private Point m_pointDown;

        public MainBaseForm()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
        }

        /// <summary>
        /// Buttons sit 5 px from the top, right to left: close, maximize, minimize, settings.
        /// </summary>
        private Rectangle GetButtonRect(WindowButtons btn)
        {
            int nIndex = WindowButtons.Close - btn;
            return new Rectangle(this.ClientSize.Width - 5 - (nIndex + 1) * BTN_WIDTH, 5, BTN_WIDTH, BTN_HEIGHT);
        }

        private WindowButtons HitButton(Point point)
        {
            for (WindowButtons btn = WindowButtons.Setting; btn <= WindowButtons.Close; btn++)
            {
                if (GetButtonRect(btn).Contains(point))
                {
                    return btn;
                }
            }
            return WindowButtons.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            Rectangle rectTitle = new Rectangle(0, 0, this.ClientSize.Width, TITLE_HEIGHT);
            if (rectTitle.Width > 0)
            {
                using (Brush brush = new LinearGradientBrush(rectTitle, Color.FromArgb(73, 119, 240), Color.FromArgb(102, 146, 255), LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brush, rectTitle);
                }
            }
            TextRenderer.DrawText(e.Graphics, this.Text, new Font("微软雅黑", 17, FontStyle.Bold, GraphicsUnit.Pixel, 134), new Point(15, 18), Color.White);
            using (Pen pen = new Pen(Color.FromArgb(220, 220, 220)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }
            for (WindowButtons btn = WindowButtons.Setting; btn <= WindowButtons.Close; btn++)
            {
                DrawWindowButton(e.Graphics, btn);
            }
            base.OnPaint(e);
        }

        private void DrawWindowButton(Graphics g, WindowButtons btn)
        {
            Rectangle rect = GetButtonRect(btn);
            Color color = Color.FromArgb(194, 245, 255);
            if (btn == m_btnHover || btn == m_btnDown)
            {
                color = Color.White;
            }
            Point c = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            using (Pen pen = new Pen(color, 2))
            {
                switch (btn)
                {
                    case WindowButtons.Setting:
                        g.DrawEllipse(pen, c.X - 5, c.Y - 5, 10, 10);
                        g.DrawEllipse(pen, c.X - 1, c.Y - 1, 2, 2);
                        break;
                    case WindowButtons.Minimize:
                        g.DrawLine(pen, c.X - 6, c.Y + 4, c.X + 6, c.Y + 4);
                        break;
                    case WindowButtons.Maximize:
                        g.DrawRectangle(pen, c.X - 6, c.Y - 5, 12, 10);
                        if (this.WindowState == FormWindowState.Maximized)
                        {
                            g.DrawLine(pen, c.X - 3, c.Y - 8, c.X + 9, c.Y - 8);
                        }
                        break;
                    case WindowButtons.Close:
                        g.DrawLine(pen, c.X - 5, c.Y - 5, c.X + 5, c.Y + 5);
                        g.DrawLine(pen, c.X - 5, c.Y + 5, c.X + 5, c.Y - 5);
                        break;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            m_btnDown = HitButton(e.Location);
            if (m_btnDown != WindowButtons.None)
            {
                Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TITLE_HEIGHT));
            }
            else if (e.Y < TITLE_HEIGHT && this.WindowState != FormWindowState.Maximized)
            {
                m_bMoving = true;
                m_pointDown = Control.MousePosition;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_bMoving)
            {
                Point pointNow = Control.MousePosition;
                this.Location = new Point(this.Location.X + pointNow.X - m_pointDown.X, this.Location.Y + pointNow.Y - m_pointDown.Y);
                m_pointDown = pointNow;
            }
            WindowButtons btnHover = HitButton(e.Location);
            if (btnHover != m_btnHover)
            {
                m_btnHover = btnHover;
                Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TITLE_HEIGHT));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bMoving = false;
            WindowButtons btnDown = m_btnDown;
            m_btnDown = WindowButtons.None;
            if (btnDown == WindowButtons.None || HitButton(e.Location) != btnDown)
            {
                return;
            }
            switch (btnDown)
            {
                case WindowButtons.Setting:
                    if (WinBtnClick != null)
                    {
                        WinBtnClick(this, new EventArgs());
                    }
                    break;
                case WindowButtons.Minimize:
                    this.WindowState = FormWindowState.Minimized;
                    break;
                case WindowButtons.Maximize:
                    this.MaximizedBounds = Screen.FromControl(this).WorkingArea;
                    this.WindowState = (this.WindowState == FormWindowState.Maximized) ? FormWindowState.Normal : FormWindowState.Maximized;
                    break;
                case WindowButtons.Close:
                    this.Close();
                    break;
            }
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_btnHover = WindowButtons.None;
            Invalidate(new Rectangle(0, 0, this.ClientSize.Width, TITLE_HEIGHT));
        }
    }
}
