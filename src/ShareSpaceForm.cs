/*
 * Borderless form whose designer-built controls include a menu button that pops up a two-item
 * context menu beneath itself when clicked.
 */
using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public partial class ShareSpaceForm : Form
    {
        public ShareSpaceForm()
        {
            InitializeComponent();
        }

        private void userMenuButton1_Click(object sender, EventArgs e)
        {
            // The point is relative to the button, so the menu opens with its top-left corner at
            // the button's bottom-left corner.
            contextMenuStrip1.Show(userMenuButton1, new System.Drawing.Point(0, userMenuButton1.Height));
        }

        private void userMenuButton1_Load(object sender, EventArgs e)
        {

        }

    }
}
