using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixUserName : Control
    {
        public delegate void buttonEventHandle(object sender, EventArgs e);
        public delegate void TextBoxKeyPressHandle(object sender, KeyPressEventArgs e);
        public delegate void TextBoxEventHandle(object sender, EventArgs e);
        public delegate void TextChangedHandle(object sender, EventArgs e);
    }
}
