using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class ProgressForm : Form
    {
        public delegate void BtnEventHandle(object sender, EventArgs e);
    }
}
