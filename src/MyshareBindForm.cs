using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class MyshareBindForm : Form
    {
        public delegate void EventStatusInfo(object sender, EventArgs e);
        public delegate void EventchangeForm(object sender, EventArgs e);
    }
}
