using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class ListHead
    {
    }

    public class HeadCell
    {
    }
}
