using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixTelphoneText : UserControl
    {
        public delegate void TextChangeHandle(object sender, EventArgs e);
        public delegate void AreaChangeHandle(object sender, string e);
    }
}
