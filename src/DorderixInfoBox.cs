using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixInfoBox : Control
    {
        public delegate void DorderixButtonEventHandle(object sender, EventArgs e);
    }
}
