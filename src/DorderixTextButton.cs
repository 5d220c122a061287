using System;
using System.Windows.Forms;

namespace SoldeMex
{
    /// <summary>
    /// Search box: an input box with a grey tip while empty.
    /// </summary>
    public class DorderixTextButton : DorderixEditBase
    {
    }
}
