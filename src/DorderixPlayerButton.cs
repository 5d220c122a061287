using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// The knob of the player progress bar: BackImage normally, ButtonMouseOverImage while
    /// hovered, ButtonMouseDownImage while pressed and EnableImage when disabled, stretched over
    /// the control.
    /// </summary>
    public class DorderixPlayerButton : UserControl
    {
        private bool m_bMouseOver = false;
        private bool m_bMouseDown = false;

        public Image BackImage { get; set; }
        public Image ButtonMouseOverImage { get; set; }
        public Image ButtonMouseDownImage { get; set; }
        public Image EnableImage { get; set; }

        public DorderixPlayerButton()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = !this.Enabled ? EnableImage : m_bMouseDown ? ButtonMouseDownImage : m_bMouseOver ? ButtonMouseOverImage : BackImage;
            if (image == null)
                image = BackImage;
            if (image != null)
                e.Graphics.DrawImage(image, this.ClientRectangle);
        }

        protected override void OnMouseEnter(EventArgs e) { m_bMouseOver = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_bMouseOver = false; m_bMouseDown = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { m_bMouseDown = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { m_bMouseDown = false; Invalidate(); base.OnMouseUp(e); }
    }
}
