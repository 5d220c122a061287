/*
 * Declares two nested delegate types on MySpaceForm with the standard event-handler signature,
 * returning nothing.
 */
using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class MySpaceForm : BaseForm
    {
        public delegate void EventDeleteFile(object sender, EventArgs e);
        public delegate void EventStatusInfo(object sender, EventArgs e);
    }
}
