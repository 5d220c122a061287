using System;
using System.Windows.Forms;

namespace ZBar
{
    public class ImageScanner
    {
    }
}
