using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixConfirmCode : Control
    {
        public delegate void TextChangeHandle(object sender, EventArgs e);
    }
}
