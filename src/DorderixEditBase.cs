using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Common part of the project's input boxes (user name, password, confirm code, phone number,
    /// search box): a borderless TextBox (baseTxtBox) inside a drawn frame, an optional icon at
    /// ButtonImagePosition, a grey tip while the box is empty and an optional clear mark.
    /// </summary>
    public class DorderixEditBase : UserControl
    {
        public TextBox baseTxtBox = new TextBox();
        public Rectangle m_rectTextBox;
        private Label m_tipLabel = new Label();
        private bool m_bHasEmptyTextLocation = false;

        public DorderixEditBase()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            baseTxtBox.BorderStyle = BorderStyle.None;
            baseTxtBox.BackColor = Color.White;
            m_tipLabel.AutoSize = true;
            m_tipLabel.BackColor = Color.White;
            m_tipLabel.ForeColor = Color.DarkGray;
            m_tipLabel.Click += (s, e) => baseTxtBox.Focus();
            baseTxtBox.TextChanged += (s, e) => { UpdateTip(); this.Invalidate(); OnEditTextChanged(e); };
            baseTxtBox.GotFocus += (s, e) => { UpdateTip(); this.Invalidate(); };
            baseTxtBox.LostFocus += (s, e) => { UpdateTip(); this.Invalidate(); };
            this.Controls.Add(m_tipLabel);
            this.Controls.Add(baseTxtBox);
            this.Size = new Size(226, 47);
        }

        public string EmptyTextTip
        {
            get { return m_tipLabel.Text; }
            set { m_tipLabel.Text = value; UpdateTip(); }
        }
        public Color EmptyTextTipColor
        {
            get { return m_tipLabel.ForeColor; }
            set { m_tipLabel.ForeColor = value; }
        }
        /// <summary>
        /// Where the tip is shown; by default it sits where the text starts.
        /// </summary>
        public Point EmptyTextLocation
        {
            get { return m_tipLabel.Location; }
            set { m_bHasEmptyTextLocation = true; m_tipLabel.Location = value; }
        }
        /// <summary>
        /// Where the clear mark is drawn while the box holds text; Point.Empty means no clear mark.
        /// </summary>
        public Point ClearLocation { get; set; }
        public bool IsOnlyRead
        {
            get { return baseTxtBox.ReadOnly; }
            set { baseTxtBox.ReadOnly = value; }
        }
        public bool IsRoundRect { get; set; }
        public int Radius { get; set; } = 3;

        private Image buttonBackImage = null;
        [Category("图片")]
        public Image ButtonBackImage
        {
            get { return buttonBackImage; }
            set { buttonBackImage = value; LayoutTextBox(); this.Invalidate(); }
        }
        private Point buttonImagePosition = new Point(10, 9);
        public Point ButtonImagePosition
        {
            get { return buttonImagePosition; }
            set { buttonImagePosition = value; LayoutTextBox(); }
        }
        private Size buttonImageSize = new Size(25, 25);
        public Size ButtonImageSize
        {
            get { return buttonImageSize; }
            set { buttonImageSize = value; LayoutTextBox(); }
        }

        public override string Text
        {
            get { return baseTxtBox.Text; }
            set { baseTxtBox.Text = value; }
        }

        public string GetText()
        {
            return baseTxtBox.Text;
        }

        public void SetText(string text)
        {
            baseTxtBox.Text = text;
        }

        /// <summary>
        /// Height of the frame row; the phone-number box is taller than its row because its area
        /// list opens below it.
        /// </summary>
        protected virtual int RowHeight
        {
            get { return this.Height; }
        }

        protected virtual int TextLeft
        {
            get { return buttonBackImage != null ? buttonImagePosition.X + buttonImageSize.Width + 8 : 10; }
        }

        protected virtual int TextRight
        {
            get { return ClearLocation != Point.Empty ? ClearLocation.X - 4 : this.Width - 10; }
        }

        protected virtual void OnEditTextChanged(EventArgs e)
        {
        }

        protected void LayoutTextBox()
        {
            baseTxtBox.Font = this.Font;
            int width = Math.Max(10, TextRight - TextLeft);
            m_rectTextBox = new Rectangle(TextLeft, (RowHeight - baseTxtBox.Height) / 2, width, baseTxtBox.Height);
            baseTxtBox.Bounds = m_rectTextBox;
            m_tipLabel.Font = this.Font;
            if (!m_bHasEmptyTextLocation)
                m_tipLabel.Location = m_rectTextBox.Location;
        }

        private void UpdateTip()
        {
            m_tipLabel.Visible = baseTxtBox.Text.Length == 0 && !baseTxtBox.Focused && !string.IsNullOrEmpty(m_tipLabel.Text);
            if (m_tipLabel.Visible)
                m_tipLabel.BringToFront();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutTextBox();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutTextBox();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            baseTxtBox.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, RowHeight - 1);
            Color border = baseTxtBox.Focused ? Color.FromArgb(92, 137, 255) : Color.FromArgb(203, 206, 215);
            using (GraphicsPath path = new GraphicsPath())
            {
                if (IsRoundRect)
                {
                    int d = Math.Max(1, Math.Min(Radius * 2, rect.Height));
                    path.AddArc(rect.X, rect.Y, d, d, 180, 90);
                    path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
                    path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
                    path.CloseFigure();
                }
                else
                {
                    path.AddRectangle(rect);
                }
                g.FillPath(Brushes.White, path);
                using (Pen pen = new Pen(border))
                    g.DrawPath(pen, path);
            }
            if (buttonBackImage != null)
                g.DrawImage(buttonBackImage, new Rectangle(buttonImagePosition, buttonImageSize));
            if (ClearLocation != Point.Empty && baseTxtBox.Text.Length > 0 && !baseTxtBox.ReadOnly)
            {
                using (Pen pen = new Pen(Color.DarkGray, 1.5f))
                {
                    g.DrawLine(pen, ClearLocation.X, ClearLocation.Y, ClearLocation.X + 10, ClearLocation.Y + 10);
                    g.DrawLine(pen, ClearLocation.X + 10, ClearLocation.Y, ClearLocation.X, ClearLocation.Y + 10);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // A click on the clear mark empties the box.
            if (ClearLocation != Point.Empty && !baseTxtBox.ReadOnly && new Rectangle(ClearLocation.X - 3, ClearLocation.Y - 3, 16, 16).Contains(e.Location))
            {
                baseTxtBox.Text = "";
                baseTxtBox.Focus();
            }
            base.OnMouseClick(e);
        }
    }
}
