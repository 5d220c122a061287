using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixListBox : Control
    {
        public delegate void ChangeEventHandle(object sender, EventArgs e);
    }
}
