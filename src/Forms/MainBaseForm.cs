using System;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    public class MainBaseForm : Form
    {
        public delegate void WindowsButtonEventHandle(object sender, EventArgs e);
    }
}
