using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class LockTipForm : Form
    {
        public delegate void EventUnLock(object sender, EventArgs e);
    }
}
