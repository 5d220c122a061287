using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class BaseListShare : UserControl
    {
        public delegate void ItemHandle(object sender, EventArgs e);
    }
}
