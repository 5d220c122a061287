using System;
using System.Runtime.InteropServices;

namespace SoldeMex
{
    /// <summary>
    /// Holder for file-type icons of the transfer list (DorderixTransmitList keeps one instance;
    /// the icons themselves are cached in its m_icoHash).
    /// </summary>
    public class FileIconUtil
    {
    }

    /// <summary>
    /// Out parameter of Shell32 SHGetFileInfo (DataInfoManager.cs).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    /// <summary>
    /// uFlags of SHGetFileInfo.
    /// </summary>
    [Flags]
    public enum SHGFI : uint
    {
        LargeIcon = 0x0,
        SmallIcon = 0x1,
        UseFileAttributes = 0x10,
        Icon = 0x100,
        TypeName = 0x400,
    }
}
