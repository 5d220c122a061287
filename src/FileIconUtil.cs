using System;
using System.Windows.Forms;

namespace SoldeMex
{
    public class FileIconUtil
    {
    }

    public struct SHFILEINFO
    {
    }

    [Flags]
    public enum SHGFI : uint
    {
    }
}
