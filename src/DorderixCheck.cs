using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixCheck : CheckBox
    {
    }
}
