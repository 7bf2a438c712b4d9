using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GalneVan.Widgets.BriroNex
{
    [Flags]
    internal enum SHGFI : uint
    {
        SmallIcon = 0x1,
        Icon = 0x100
    }

    /// <summary>
    /// The shell's file information, as shell32's SHGetFileInfo gives it on Windows.
    /// </summary>
    internal static class Helper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct SHFILEINFO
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
        /// Fills hIcon with a new handle of the icon associated with the file, which the caller owns (there is no shell32 here).
        /// </summary>
        internal static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags)
        {
            psfi = new SHFILEINFO();
            if ((uFlags & SHGFI.Icon) == SHGFI.Icon)
                psfi.hIcon = Icon.ExtractAssociatedIcon(pszPath).ToBitmap().GetHicon();
            return psfi.hIcon;
        }
    }
}
