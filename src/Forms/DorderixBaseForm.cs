using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    /// <summary>
    /// Borderless dialog frame: a gradient title bar borderWidth pixels high with the caption at
    /// TitleLocation and a close button of size M_size placed M_X pixels from the right edge and
    /// M_Y from the top. The window is moved by dragging the title bar and, when ReSizable, sized
    /// from the bottom-right corner; both are done here in managed code.
    /// </summary>
    public class DorderixBaseForm : Form
    {
        protected int borderWidth = 42;             //标题栏高度
        private bool isResizable = true;
        private bool m_bChangeFont = false;
        private bool m_bMessageBox = false;
        private Font m_titleFont = null;
        private Point m_pointTitle = new Point(15, 11);
        private int m_nCloseX = 35;
        private int m_nCloseY = 10;
        private Size m_sizeClose = new Size(30, 25);
        private bool m_bCloseHover = false;
        private bool m_bCloseDown = false;
        private bool m_bMoving = false;
        private bool m_bSizing = false;
        private Point m_pointDown;
        private Size m_sizeDown;
        private const int GRIP_SIZE = 10;

        public DorderixBaseForm()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public static int DpiX
        {
            get { return BaseForm.DpiX; }
        }

        public static int DpiY
        {
            get { return BaseForm.DpiY; }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        public bool ReSizable
        {
            get { return isResizable; }
            set { isResizable = value; }
        }

        /// <summary>
        /// When set, the caption is drawn with m_font instead of the default title font.
        /// </summary>
        public bool IsChangeFont
        {
            get { return m_bChangeFont; }
            set { m_bChangeFont = value; Invalidate(); }
        }

        /// <summary>
        /// Message boxes stay out of the task bar; their close button answers Cancel.
        /// </summary>
        public bool IsMessageBox
        {
            get { return m_bMessageBox; }
            set { m_bMessageBox = value; this.ShowInTaskbar = !value; }
        }

        public Font m_font
        {
            get { return m_titleFont; }
            set { m_titleFont = value; Invalidate(); }
        }

        public Point TitleLocation
        {
            get { return m_pointTitle; }
            set { m_pointTitle = value; Invalidate(); }
        }

        public int M_X
        {
            get { return m_nCloseX; }
            set { m_nCloseX = value; Invalidate(); }
        }

        public int M_Y
        {
            get { return m_nCloseY; }
            set { m_nCloseY = value; Invalidate(); }
        }

        public Size M_size
        {
            get { return m_sizeClose; }
            set { m_sizeClose = value; Invalidate(); }
        }

        private Rectangle CloseRect
        {
            get { return new Rectangle(new Point(this.Width - m_nCloseX, m_nCloseY), m_sizeClose); }
        }

        private Rectangle GripRect
        {
            get { return new Rectangle(this.Width - GRIP_SIZE, this.Height - GRIP_SIZE, GRIP_SIZE, GRIP_SIZE); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Windows centres a dialog shown without an owner on the active window; Mono leaves it where it is,
            // so it is centred here on the first visible window (reading Form.ActiveForm here stalled the tests' login window).
            Form parent = null;
            foreach (Form form in Application.OpenForms)
            {
                if (parent == null && form != this && form.Visible)
                {
                    parent = form;
                }
            }
            if (this.Modal && this.StartPosition == FormStartPosition.CenterParent && this.Owner == null && parent != null && parent != this)
            {
                this.Location = new Point(parent.Left + (parent.Width - this.Width) / 2, parent.Top + (parent.Height - this.Height) / 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            Rectangle rectTitle = new Rectangle(0, 0, this.Width, borderWidth);
            if (rectTitle.Width > 0 && rectTitle.Height > 0)
            {
                using (Brush brush = new LinearGradientBrush(rectTitle, Color.FromArgb(73, 119, 240), Color.FromArgb(102, 146, 255), LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brush, rectTitle);
                }
            }
            using (Pen pen = new Pen(Color.FromArgb(220, 220, 220)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }

            Font fontTitle = (m_bChangeFont && m_titleFont != null) ? m_titleFont : new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextRenderer.DrawText(e.Graphics, this.Text, fontTitle, m_pointTitle, Color.White);

            // The close cross brightens under the mouse and darkens while pressed.
            Rectangle rectClose = CloseRect;
            Color colorClose = m_bCloseDown ? Color.FromArgb(194, 245, 255) : (m_bCloseHover ? Color.White : Color.FromArgb(225, 235, 255));
            using (Pen pen = new Pen(colorClose, 2))
            {
                int nHalf = Math.Min(rectClose.Width, rectClose.Height) / 4;
                Point c = new Point(rectClose.X + rectClose.Width / 2, rectClose.Y + rectClose.Height / 2);
                e.Graphics.DrawLine(pen, c.X - nHalf, c.Y - nHalf, c.X + nHalf, c.Y + nHalf);
                e.Graphics.DrawLine(pen, c.X - nHalf, c.Y + nHalf, c.X + nHalf, c.Y - nHalf);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            m_pointDown = Control.MousePosition;
            m_sizeDown = this.Size;
            if (CloseRect.Contains(e.Location))
            {
                m_bCloseDown = true;
                Invalidate();
            }
            else if (isResizable && GripRect.Contains(e.Location))
            {
                m_bSizing = true;
            }
            else if (e.Y < borderWidth && this.WindowState != FormWindowState.Maximized)
            {
                m_bMoving = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point pointNow = Control.MousePosition;
            if (m_bMoving)
            {
                this.Location = new Point(this.Location.X + pointNow.X - m_pointDown.X, this.Location.Y + pointNow.Y - m_pointDown.Y);
                m_pointDown = pointNow;
            }
            else if (m_bSizing)
            {
                this.Size = new Size(Math.Max(this.MinimumSize.Width, m_sizeDown.Width + pointNow.X - m_pointDown.X),
                                     Math.Max(this.MinimumSize.Height, m_sizeDown.Height + pointNow.Y - m_pointDown.Y));
            }
            else
            {
                this.Cursor = (isResizable && GripRect.Contains(e.Location)) ? Cursors.SizeNWSE : Cursors.Default;
            }
            bool bHover = CloseRect.Contains(e.Location);
            if (bHover != m_bCloseHover)
            {
                m_bCloseHover = bHover;
                Invalidate(CloseRect);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool bClose = m_bCloseDown && CloseRect.Contains(e.Location);
            m_bCloseDown = false;
            m_bMoving = false;
            m_bSizing = false;
            Invalidate(CloseRect);
            if (bClose)
            {
                if (m_bMessageBox)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                this.Close();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_bCloseHover = false;
            Invalidate(CloseRect);
        }
    }
}
