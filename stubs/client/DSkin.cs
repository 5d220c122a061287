using System;
using System.Windows.Forms;

namespace DSkin.Forms
{
    public class DSkinForm : Form
    {
    }
}

namespace DSkin.Controls
{
    public class DSkinButton : Button
    {
    }

    public class DSkinLabel : Label
    {
    }

    public class DSkinPanel : Panel
    {
    }

    public class DSkinPictureBox : PictureBox
    {
    }

    public class DSkinTrackBar : TrackBar
    {
    }
}

namespace DSkin.DirectUI
{
    public class DuiLabel : Label
    {
    }
}

namespace DSkin
{
}
