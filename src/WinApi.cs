using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public static class WinApi
    {
    }
}
