using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class UpdateTipForm : Form
    {
        public delegate void EventDeleteFile(object sender, EventArgs e);
    }
}
