using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class BaseList : UserControl
    {
        public delegate void ItemHandle(object sender, EventArgs e);
        public delegate void CellButtonEventHandle(object sender, EventArgs e);
    }
}
