/*
 * Draws a WinForms radio button entirely by itself. Each paint clears to the background colour,
 * draws one of four images in a fixed box at the top left, and then draws Text to its right. The
 * image is chosen by Checked and by a hover flag. Entering with the mouse sets the flag, and
 * leaving, losing focus or leaving the control clears it, each followed by Invalidate. Setting any
 * image property also invalidates, and in user mode a mouse press or release forces an immediate
 * Refresh.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SoldeMex.Properties;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace SoldeMex
{
    public class DorderixRadioButton : RadioButton
    {
        public int _iArc = 15;

        [Description("是否现在开/关")]
        public bool bText { get => _bText; set => _bText = value; }
        public bool _bText = false;

        [Description("是否使用用户自绘模式")]
        public bool bUserMode { get => _bUserMode; set => _bUserMode = value; }
        /// <summary>
        /// When false, the mouse down and mouse up handlers return without repainting.
        /// </summary>
        private bool _bUserMode = false;

        /// <summary>
        /// Read by DrawCustom to choose between the hover and non-hover images; only the mouse and
        /// focus overrides below change it.
        /// </summary>
        private bool isHovered = false;
        private StringFormat strFormat = new StringFormat();

        #region 开关标志
        /// <summary>
        /// Image defaults come from project resources; this one is drawn when checked and not
        /// hovered.
        /// </summary>
        private Image yesimage = Resources.checkyes;
        [System.ComponentModel.Category("图片")]
        [System.ComponentModel.Description("选中图片")]
        public Image YesImage
        {
            get { return yesimage; }
            set { yesimage = value; this.Invalidate(); }
        }

        /// <summary>
        /// Backs NoImage and is drawn when the button is neither checked nor hovered.
        /// </summary>
        private Image noimage = Resources.checkno;
        [System.ComponentModel.Category("图片")]
        [System.ComponentModel.Description("悬浮图片")]
        public Image HoverImage
        {
            get { return hoverimage; }
            set { hoverimage = value; this.Invalidate(); }
        }

        /// <summary>
        /// Drawn when unchecked but hovered; by default it uses the same resource as
        /// selecthoverimage.
        /// </summary>
        private Image hoverimage = Resources.checkhover;
        [System.ComponentModel.Category("图片")]
        [System.ComponentModel.Description("未选中图片")]
        public Image NoImage
        {
            get { return noimage; }
            set { noimage = value; this.Invalidate(); }
        }


        /// <summary>
        /// Drawn when the button is both checked and hovered.
        /// </summary>
        private Image selecthoverimage = Resources.checkhover;
        [System.ComponentModel.Category("图片")]
        [System.ComponentModel.Description("选中且悬浮")]
        public Image SelectHoverImage
        {
            get { return selecthoverimage; }
            set { selecthoverimage = value; this.Invalidate(); }
        }

        /// <summary>
        /// Every image is drawn into this box, and the text position is derived from it.
        /// </summary>
        private Rectangle imgrect = new Rectangle(1, 3, 12, 12);
        #endregion

        private System.ComponentModel.IContainer components = null;
        public DorderixRadioButton()
        {
            InitializeComponent();
            this.MouseDown += new MouseEventHandler(MyCheck_MouseDown);
            this.MouseUp += new MouseEventHandler(MyCheck_MouseUp);
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Alignment = StringAlignment.Center;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Clearing after the base paint wipes whatever RadioButton drew, so only the custom
            // image and text remain.
            e.Graphics.Clear(this.BackColor);
            DrawCustom(e);
        }
        private void DrawCustom(PaintEventArgs e)
        {
            int iMiddle = e.ClipRectangle.Height;
            string strText = bText ? Checked ? "开" : "关" : string.Empty;
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // ForeColor is reassigned on each paint: Black only when unchecked and not hovered,
            // otherwise RGB 81,163,255.
            if (this.Checked)//选中
            {
                if (isHovered)
                {
                    g.DrawImage(this.selecthoverimage, imgrect);
                    this.ForeColor = Color.FromArgb(81, 163, 255);
                }
                else
                {
                    g.DrawImage(this.yesimage, imgrect);
                    this.ForeColor = Color.FromArgb(81, 163, 255);
                }
            }
            else
            {
                if (isHovered)
                {
                    g.DrawImage(this.hoverimage, imgrect);
                    this.ForeColor = Color.FromArgb(81, 163, 255);
                }
                else
                {
                    g.DrawImage(this.noimage, imgrect);
                    this.ForeColor = Color.Black;
                }
            }

            // With the default box, text starts at x = 1 + 12 + 5 = 18 and y = 3 - 4 = -1, so it
            // sits just right of the image.
            Point point = new Point(imgrect.X + imgrect.Width + 5, imgrect.Y - 4);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, point, this.ForeColor);
        }
        #region 悬浮事件
        protected override void OnMouseLeave(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// Focus loss and OnLeave also clear hover, so the hover image is dropped when focus moves
        /// away even if the pointer stays over the control.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnLostFocus(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnLeave(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnLeave(e);
        }
        #endregion
        /// <summary>
        /// Refresh repaints at once, unlike Invalidate, which waits for the next paint message.
        /// </summary>
        private void MyCheck_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_bUserMode) return;
            this.Refresh();
        }

        private void MyCheck_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_bUserMode) return;
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the container that Dispose releases when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        public delegate void MyEventHandler(object sender, EventArgs e);
    }
}
