using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// User-name box with a drop-down button: with HasDorpTranigle a triangle is drawn at the
    /// right end and a click there raises BtnClick (the caller opens its list of names). The
    /// TextBox's key press, validation and text change are handed on.
    /// </summary>
    public class DorderixUserName : DorderixEditBase
    {
        public delegate void buttonEventHandle(object sender, EventArgs e);
        public delegate void TextBoxKeyPressHandle(object sender, KeyPressEventArgs e);
        public delegate void TextBoxEventHandle(object sender, EventArgs e);
        public delegate void TextChangedHandle(object sender, EventArgs e);

        public event buttonEventHandle BtnClick;
        public event TextBoxKeyPressHandle TextBoxKeyPress;
        public event TextBoxEventHandle TextBoxValidated;
        public new event TextChangedHandle TextChanged;

        private const int DropWidth = 30;
        private bool hasDorpTranigle = false;
        public bool HasDorpTranigle
        {
            get { return hasDorpTranigle; }
            set { hasDorpTranigle = value; LayoutTextBox(); this.Invalidate(); }
        }

        public DorderixUserName()
        {
            baseTxtBox.KeyPress += (s, e) => { if (TextBoxKeyPress != null) TextBoxKeyPress(this, e); };
            baseTxtBox.Validated += (s, e) => { if (TextBoxValidated != null) TextBoxValidated(this, e); };
        }

        private Rectangle DropRect
        {
            get { return new Rectangle(this.Width - DropWidth, 0, DropWidth, this.Height); }
        }

        protected override int TextRight
        {
            get { return hasDorpTranigle ? this.Width - DropWidth - 2 : base.TextRight; }
        }

        protected override void OnEditTextChanged(EventArgs e)
        {
            if (TextChanged != null)
                TextChanged(baseTxtBox, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!hasDorpTranigle)
                return;
            int x = DropRect.X + DropWidth / 2 - 5;
            int y = this.Height / 2 - 2;
            e.Graphics.FillPolygon(Brushes.DarkGray, new Point[] { new Point(x, y), new Point(x + 10, y), new Point(x + 5, y + 5) });
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (hasDorpTranigle && DropRect.Contains(e.Location) && BtnClick != null)
                BtnClick(this, e);
        }
    }
}
