using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SoldeMex.Properties;

namespace SoldeMex
{
    /// <summary>
    /// CheckBox drawn with images, the check-box twin of DorderixRadioButton: YesImage when
    /// checked, HoverImage while hovered, NoImage otherwise, then the text. With bText the text is
    /// "开"/"关" after the state.
    /// </summary>
    public class DorderixCheck : CheckBox
    {
        [Description("是否现在开/关")]
        public bool bText { get; set; }

        [Description("是否使用用户自绘模式")]
        public bool bUserMode { get; set; }

        private bool isHovered = false;
        private Rectangle imgrect = new Rectangle(1, 3, 12, 12);

        private Image yesimage = Resources.checkyes;
        [Category("图片")]
        public Image YesImage
        {
            get { return yesimage; }
            set { yesimage = value; this.Invalidate(); }
        }

        private Image noimage = Resources.checkno;
        [Category("图片")]
        public Image NoImage
        {
            get { return noimage; }
            set { noimage = value; this.Invalidate(); }
        }

        private Image hoverimage = Resources.checkhover;
        [Category("图片")]
        public Image HoverImage
        {
            get { return hoverimage; }
            set { hoverimage = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Image image = this.Checked ? yesimage : isHovered ? hoverimage : noimage;
            if (image != null)
                g.DrawImage(image, imgrect);
            string text = bText ? (this.Checked ? "开" : "关") : this.Text;
            TextRenderer.DrawText(g, text, this.Font, new Point(imgrect.Right + 5, imgrect.Y - 4), this.ForeColor);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// In user mode a press or release repaints at once.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (bUserMode)
                Refresh();
        }
    }
}
