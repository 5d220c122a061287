using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public enum DorderixDialogResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Yes,
        No,
        Cover,
        Retain,
        Skip,
        Combine,
    }
}
