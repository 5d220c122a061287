using System;
using System.Windows.Forms;

namespace SoldeMex.Forms
{
    /// <summary>
    /// Frame of the LAN scan wizard: the same title bar, close button, managed dragging and
    /// ReSizable switch as the other dialogs.
    /// </summary>
    public class LanScanBaseForm : DorderixBaseForm
    {
    }
}
