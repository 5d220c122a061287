/*
 * Provides a borderless window that draws its own chrome and handles moving, resizing and its
 * caption buttons itself. OnPaint clips the window to a polygon with stepped corners, then paints
 * a gradient header band and the title. WndProc and HitTestNCA make only the bottom-right Padding
 * square a resize grip. A left press on the form surface hands off to the system move loop through
 * MoveControl. On first activation OnActivated creates FormButton caption buttons in
 * windowButtonList, and UpdateWindowButtonPosition lays them out from the right edge then and
 * after each resize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace SoldeMex.Forms
{
    public partial class BaseLoginForm : Form
    {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HTCAPTION makes the system treat a press as one on the
        /// title bar, which starts its move loop. MF_BYPOSITION makes RemoveMenu read its argument
        /// as an item index, not a command id.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HTCAPTION = 0x2;
        private const uint MF_BYPOSITION = 0x400;
        private const uint MF_REMOVE = 0x1000;

        /// <summary>
        /// Filled lazily by AddWindowButton and keyed by button kind, so each kind exists at most
        /// once. Stays null until the first activation with ControlBox set.
        /// </summary>
        private Dictionary<WindowButtons, FormButton> windowButtonList;
        private bool isInitialized = false;
        private bool isMovable = true;
        private bool isResizable = true;
        private bool displayHeader = true;
        /// <summary>
        /// Height in pixels of the header band painted in OnPaint. The one-pixel separator line is
        /// drawn at this row, e.g. y = 45.
        /// </summary>
        private int borderWidth = 45;

        /// <summary>
        /// The getter always reports None and the setter discards the value, so the window never
        /// regains a system border next to the custom chrome. The property is hidden from the
        /// property grid.
        /// </summary>
        [DefaultValue(FormBorderStyle.None)]
        [Browsable(false)]
        public new FormBorderStyle FormBorderStyle
        {
            get { return FormBorderStyle.None; }
            set { base.FormBorderStyle = FormBorderStyle.None; }
        }

        /// <summary>
        /// Top padding is clamped so padded or docked children stay below the header: at least 60
        /// with the header, 30 without. For example, setting Padding(20, 10, 20, 20) stores a top
        /// of 60. Right and Bottom also size the resize grip in HitTestNCA.
        /// </summary>
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                // displayHeader is not reassigned in this class, so the 60 branch is the one
                // taken.
                if (!displayHeader)
                {
                    if (value.Top < 30)
                    {
                        value.Top = 30;
                    }
                }
                else
                {
                    if (value.Top < 60)
                    {
                        value.Top = 60;
                    }
                }
                base.Padding = value;
            }
        }

        /// <summary>
        /// Invalidates only on a real change. HitTestNCA reads the flag, so turning it off removes
        /// the bottom-right resize grip.
        /// </summary>
        [Category("窗口Size是否可调")]
        public bool ReSizable
        {
            set
            {
                if (this.isResizable != value)
                {
                    this.isResizable = value;
                    this.Invalidate();
                }
            }
            get
            {
                return this.isResizable;
            }
        }

        public BaseLoginForm()
        {
            // UserPaint plus double buffering lets OnPaint draw the whole surface without flicker.
            // ResizeRedraw makes every resize repaint, which also rebuilds the window Region for
            // the new size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Bounds used when maximized are limited to the primary screen's working area, so the
            // borderless window does not cover the taskbar.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            this.DoubleBuffered = true;

            this.FormBorderStyle = FormBorderStyle.None;
            // Goes through the Padding override above, so its top clamp applies.
            this.Padding = new System.Windows.Forms.Padding(20, 60, 20, 20);  // 设置边框值
            this.Size = new Size(360, 405);
        }

        #region 覆盖系统方法

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An opaque white clear, then a light gray one-pixel outline around the whole window.
            e.Graphics.Clear(Color.White);
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(255, 232, 232, 232)), 0, 0, Width - 1, Height - 1);

            Color titleTextColor = Color.FromArgb(255, 255, 255);
            Color borderLeftStartColor = Color.FromArgb(73, 119, 240);
            Color borderRightEndColor = Color.FromArgb(102, 146, 255);

            // Points A to j trace the window outline with each corner cut in steps over 5 pixels.
            // The top-left corner runs (0,5),(1,5),(1,3),(2,3),(2,2),(3,2),(3,1),(5,1),(5,0). For
            // a 360-wide window the top edge ends at J (355,0).
            List<Point> points = new List<Point>();
            int width = this.Width;
            int height = this.Height;
            points.Add(new Point(0, 5));//A
            points.Add(new Point(1, 5));//B
            points.Add(new Point(1, 3));//C
            points.Add(new Point(2, 3));//D
            points.Add(new Point(2, 2));//E
            points.Add(new Point(3, 2));//F
            points.Add(new Point(3, 1));//G
            points.Add(new Point(5, 1));//H
            points.Add(new Point(5, 0));//I
            points.Add(new Point(width - 5, 0));//J
            points.Add(new Point(width - 5, 1));//K
            points.Add(new Point(width - 3, 1));//L
            points.Add(new Point(width - 3, 2));//M
            points.Add(new Point(width - 2, 2));//N
            points.Add(new Point(width - 2, 3));//O
            points.Add(new Point(width - 1, 3));//P
            points.Add(new Point(width - 1, 5));//Q
            points.Add(new Point(width, 5));//R
            points.Add(new Point(width, height - 5));//S
            points.Add(new Point(width - 1, height - 5));//T
            points.Add(new Point(width - 1, height - 3));//U
            points.Add(new Point(width - 2, height - 3));//V
            points.Add(new Point(width - 2, height - 2));//W
            points.Add(new Point(width - 3, height - 2));//X
            points.Add(new Point(width - 3, height - 1));//Y
            points.Add(new Point(width - 5, height - 1));//Z
            points.Add(new Point(width - 5, height));//a
            points.Add(new Point(5, height));//b
            points.Add(new Point(5, height - 1));//c
            points.Add(new Point(3, height - 1));//d
            points.Add(new Point(3, height - 2));//e
            points.Add(new Point(2, height - 2));//f
            points.Add(new Point(2, height - 3));//g
            points.Add(new Point(1, height - 3));//h
            points.Add(new Point(1, height - 5));//i
            points.Add(new Point(0, height - 5));//j

            Point[] Apoint = points.ToArray();
            GraphicsPath farpath = new GraphicsPath();
            farpath.AddPolygon(Apoint);
            // The Region is rebuilt from the current size on every paint, so the clipped shape
            // follows resizes. Pixels outside the polygon are neither drawn nor receive mouse
            // input.
            this.Region = new Region(farpath);
            // The second outline sits one pixel further in on the right and bottom edges, so the
            // gray border stroked from it lands inside the clipped region.
            points.Clear();
            points.Add(new Point(0, 5));//A
            points.Add(new Point(1, 5));//B
            points.Add(new Point(1, 3));//C
            points.Add(new Point(2, 3));//D
            points.Add(new Point(2, 2));//E
            points.Add(new Point(3, 2));//F
            points.Add(new Point(3, 1));//G
            points.Add(new Point(5, 1));//H
            points.Add(new Point(5, 0));//I
            points.Add(new Point(width - 6, 0));//J
            points.Add(new Point(width - 6, 1));//K
            points.Add(new Point(width - 5, 1));//L
            points.Add(new Point(width - 4, 2));//M
            points.Add(new Point(width - 3, 2));//N
            points.Add(new Point(width - 3, 3));//O
            points.Add(new Point(width - 2, 3));//P
            points.Add(new Point(width - 2, 5));//Q
            points.Add(new Point(width - 1, 5));//R
            points.Add(new Point(width - 1, height - 6));//S
            points.Add(new Point(width - 2, height - 6));//T
            points.Add(new Point(width - 2, height - 4));//U
            points.Add(new Point(width - 3, height - 4));//V
            points.Add(new Point(width - 3, height - 3));//W
            points.Add(new Point(width - 4, height - 3));//X
            points.Add(new Point(width - 4, height - 2));//Y
            points.Add(new Point(width - 6, height - 2));//Z
            points.Add(new Point(width - 6, height - 1));//a
            points.Add(new Point(5, height - 1));//b
            points.Add(new Point(5, height - 2));//c
            points.Add(new Point(3, height - 2));//d
            points.Add(new Point(3, height - 3));//e
            points.Add(new Point(2, height - 3));//f
            points.Add(new Point(2, height - 4));//g
            points.Add(new Point(1, height - 4));//h
            points.Add(new Point(1, height - 6));//i
            points.Add(new Point(0, height - 6));//j

            Apoint = points.ToArray();
            farpath = new GraphicsPath();
            farpath.AddPolygon(Apoint);
            e.Graphics.DrawPath(new Pen(new SolidBrush(Color.FromArgb(255, 230, 230, 230))), farpath);

            // The header band spans the full width from y 0 to borderWidth, shaded left to right
            // between the two blue tones.
            Rectangle borderRectLeft = new Rectangle(0, 0, this.Width, this.borderWidth);
            using (Brush borderLeft = new LinearGradientBrush(borderRectLeft, borderLeftStartColor, borderRightEndColor, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(borderLeft, borderRectLeft);
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(149, 188, 217)))
            {
                borderRectLeft = new Rectangle(0, this.borderWidth, this.Width, 1);
                e.Graphics.FillRectangle(brush, borderRectLeft);
            }
            if (displayHeader)
            {
                // The form Font is replaced only when it differs, so later paints do not set it
                // again. Controls that inherit the form font pick it up too.
                Font headerFont = new Font("微软雅黑", 17, FontStyle.Bold, GraphicsUnit.Pixel, 134);
                if (!headerFont.Equals(this.Font)) this.Font = headerFont;
                // The title is drawn in white at a fixed (15, 11) inside the header.
                TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(15, 11), titleTextColor);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Repaints the chrome when focus leaves, but only after OnActivated has finished its
            // one-time setup.
            if (this.isInitialized)
            {
                this.Refresh();
            }
        }

        #endregion

        #region API

        /// <summary>
        /// 将指定的窗体设置为最前
        /// </summary>
        /// <returns>如果成功则为真,否则为假</returns>
        public bool FocusMe()
        {
            return WinApi.SetForegroundWindow(this.Handle);
        }
        #endregion

        #region 窗口事件

        /// <summary>
        /// 引发Form.Load事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Strips the last two system menu entries before Load handlers run. Without user32
            // (Mono on Linux) there is no system menu to strip.
            try
            {
                RemoveCloseButton();
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // One-time setup on first activation. Close is added whenever ControlBox is on;
            // Minimize is added only when both MaximizeBox and MinimizeBox are on.
            if (!this.isInitialized)
            {
                if (this.ControlBox)
                {
                    AddWindowButton(WindowButtons.Close);
                    if (this.MaximizeBox)
                        if (this.MinimizeBox)
                            AddWindowButton(WindowButtons.Minimize);

                    UpdateWindowButtonPosition();
                }
                this.isInitialized = true;
            }
            // In the designer the refresh is skipped; otherwise every activation repaints the
            // chrome.
            if (this.DesignMode) return;
            this.Refresh();
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // Recomputes button positions from the new client width after a drag resize ends.
            UpdateWindowButtonPosition();
        }

        #endregion

        #region 鼠标操作

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so its default WM_NCHITTEST answer is then replaced by
            // the one from HitTestNCA.
            base.WndProc(ref m);
            if (!this.DesignMode)
            {
                switch (m.Msg)
                {
                    case WinApi.WM_NCHITTEST:
                        m.Result = HitTestNCA(m.HWnd, m.WParam, m.LParam);
                        break;
                }
            }
        }

        private IntPtr HitTestNCA(IntPtr hwnd, IntPtr wparam, IntPtr lparam)
        {
            // lParam packs screen coordinates, x in the low 16 bits and y in the high 16. The
            // short casts keep negative values on monitors left of or above the primary one. For
            // example, 0xFFF60064 gives (100, -10) before conversion to client coordinates.
            Point vPoint = PointToClient(new Point((short)((int)lparam & 0xFFFF), (short)(((int)lparam >> 16) & 0xFFFF)));


            // The grip is a square as wide as the larger of the right and bottom padding. With the
            // default Padding of 20 on a 356 by 405 client area, it is the rectangle (336, 385,
            // 20, 20).
            int iBorderWidth = Math.Max(Padding.Right, Padding.Bottom);
            if (this.isResizable)
            {
                Rectangle rectBottomRight = new Rectangle(ClientRectangle.Width - iBorderWidth, ClientRectangle.Height - iBorderWidth, iBorderWidth, iBorderWidth);
                // Returning HTBOTTOMRIGHT lets the system run its own resize from that corner.
                if (rectBottomRight.Contains(vPoint)) return (IntPtr)WinApi.HTBOTTOMRIGHT;
            }
            // Everywhere else reports client area, so no other edge resizes and moving is left to
            // OnMouseDown.
            return (IntPtr)WinApi.HTCLIENT;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (this.isMovable)
                {
                    // A maximized window stays put. isMovable is not reassigned in this class, so
                    // any other left press on the form surface starts a move.
                    if (this.WindowState == FormWindowState.Maximized) return;
                    MoveControl();
                }
            }
        }

        private void MoveControl()
        {
            // Re-reads the primary working area so later maximizing uses the current screen
            // layout.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            // Without user32 these calls throw, and the press is simply ignored, as in OnLoad.
            try
            {
                // The form holds mouse capture from the press. Releasing it and sending a caption
                // press hands the drag to the system move loop.
                WinApi.ReleaseCapture();
                WinApi.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }

        #endregion

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so the chrome reflects the new enabled state.
            this.Invalidate();
        }

        //当前窗口按钮
        private class FormButton : Button
        {
            /// <summary>
            /// Hover and press flags choose the glyph color in OnPaint, and each change invalidates
            /// so the button repaints.
            /// </summary>
            private bool isHovered = false;
            private bool isPressed = false;

            public FormButton()
            {
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // The background stays a fixed blue. The glyph is white while hovered and enabled,
                // pressed or not, and pale blue when idle or disabled.
                Color backColor = Color.FromArgb(102, 145, 255);
                Color foreColor;
                if (this.isHovered && !this.isPressed && this.Enabled)
                {
                    foreColor = Color.FromArgb(255, 255, 255);
                }
                else if (this.isHovered && this.isPressed && this.Enabled)
                {
                    foreColor = Color.FromArgb(255, 255, 255);
                }
                else if (!this.Enabled)
                {
                    foreColor = Color.FromArgb(194, 245, 255);
                }
                else
                {
                    foreColor = Color.FromArgb(194, 245, 255);
                }
                e.Graphics.Clear(backColor);
                // The single-character Text is drawn in the Webdings symbol font, centered in the
                // button.
                Font font = new Font("Webdings", 13, FontStyle.Regular, GraphicsUnit.Pixel);
                TextRenderer.DrawText(e.Graphics, this.Text, font, this.ClientRectangle, foreColor, backColor, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                this.isHovered = true;
                this.Invalidate();
                base.OnMouseEnter(e);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                // Only a left press marks the button pressed, but any release clears the flag in
                // OnMouseUp.
                if (e.Button == MouseButtons.Left)
                {
                    this.isPressed = true;
                    this.Invalidate();
                }
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                this.isPressed = false;
                this.Invalidate();
                base.OnMouseUp(e);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                this.isHovered = false;
                this.Invalidate();
                base.OnMouseLeave(e);
            }
        }

        /// <summary>
        /// Maximize is declared here, but OnActivated only ever adds Close and Minimize buttons.
        /// </summary>
        private enum WindowButtons
        {
            Minimize,
            Maximize,
            Close
        }

        /// <summary>
        /// 添加操作按钮
        /// </summary>
        private void AddWindowButton(WindowButtons button)
        {
            if (this.windowButtonList == null)
                this.windowButtonList = new Dictionary<WindowButtons, FormButton>();
            // Duplicate requests are ignored, which keeps the dictionary Add below from throwing.
            if (this.windowButtonList.ContainsKey(button))
                return;
            FormButton windowButton = new FormButton();
            if (button == WindowButtons.Close)
            {
                windowButton.Text = "r";
            }
            else if (button == WindowButtons.Minimize)
            {
                windowButton.Text = "0";
            }
            // Tag carries the kind, so WindowButton_Click can dispatch without a dictionary
            // lookup.
            windowButton.Tag = button;
            windowButton.Size = new Size(25, 20);
            // Top-right anchoring keeps the button at the same distance from the right edge while
            // the form resizes, between calls to UpdateWindowButtonPosition.
            windowButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            windowButton.Click += new EventHandler(WindowButton_Click);
            this.Controls.Add(windowButton);
            this.windowButtonList.Add(button, windowButton);
        }

        private void WindowButton_Click(object sender, EventArgs e)
        {
            // Close closes the form and Minimize minimizes it. Senders that are not FormButton are
            // ignored.
            FormButton button = sender as FormButton;
            if (button != null)
            {
                WindowButtons flag = (WindowButtons)button.Tag; ;
                if (flag == WindowButtons.Close)
                {
                    this.Close();
                }
                else if (flag == WindowButtons.Minimize)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
        }

        private void UpdateWindowButtonPosition()
        {
            if (!this.ControlBox)
                return;

            // The fixed order puts Close first, in the rightmost slot.
            Dictionary<int, WindowButtons> buttons = new Dictionary<int, WindowButtons>(2);
            buttons.Add(0, WindowButtons.Close);//危险按钮放前面
            buttons.Add(1, WindowButtons.Minimize);
            // Close sits 30 pixels from the right edge and each further button 25 pixels to its
            // left. With a 356-wide client area, Close lands at (326, 5) and Minimize at (301, 5).
            Point loction = new Point(this.ClientRectangle.Width - 30, 5);
            int spacing = loction.X - 25;
            FormButton preLocationButton = null;
            // A lone button always takes the rightmost slot, whichever kind it is.
            if (this.windowButtonList.Count == 1)
            {
                foreach (var item in this.windowButtonList)
                {
                    item.Value.Location = loction;
                }
            }
            else
            {
                foreach (var item in buttons)
                {
                    bool isFind = this.windowButtonList.ContainsKey(item.Value);
                    // The first kind found takes the rightmost slot, and each later one takes the
                    // next slot to the left.
                    if (preLocationButton == null & isFind)
                    {
                        preLocationButton = this.windowButtonList[item.Value];
                        preLocationButton.Location = loction;
                    }
                    else if (preLocationButton != null && isFind)
                    {
                        this.windowButtonList[item.Value].Location = new Point(spacing, 5);
                        spacing = spacing - 25;
                    }
                }
            }
            this.Refresh();
        }

        public void RemoveCloseButton()
        {
            // Works on the window's system menu and returns quietly if there is no menu or it has
            // no entries.
            IntPtr mHandle = WinApi.GetSystemMenu(this.Handle, false);
            if (mHandle == IntPtr.Zero) return;
            int mMenuItemCount = WinApi.GetMenuItemCount(mHandle);
            if (mMenuItemCount <= 0) return;
            // The last entry is removed first, so the index of the second-to-last stays valid for
            // the next call. DrawMenuBar then redraws the menu.
            WinApi.RemoveMenu(mHandle, (uint)(mMenuItemCount - 1), MF_REMOVE | MF_BYPOSITION);
            WinApi.RemoveMenu(mHandle, (uint)(mMenuItemCount - 2), MF_REMOVE | MF_BYPOSITION);
            WinApi.DrawMenuBar(this.Handle);
        }

        /// <summary>
        /// Returns a rectangle anchored at the top-left corner of clientRectangle and sized to the
        /// text as TextRenderer measures it with the given font and flags.
        /// </summary>
        private Rectangle MeasureText(Graphics g, Rectangle clientRectangle, Font font, string text, TextFormatFlags flags)
        {
            Size proposedSize = new Size(int.MaxValue, int.MinValue);
            Size s = TextRenderer.MeasureText(g, text, font, proposedSize, flags);
            return new Rectangle(clientRectangle.X, clientRectangle.Y, s.Width, s.Height);
        }
    }
}
