using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GalneVan.Widgets.BriroNex
{
    [Flags]
    internal enum SHGFI : uint
    {
        /// <summary>
        /// Only Icon is acted on. SmallIcon is accepted but changes nothing here.
        /// </summary>
        SmallIcon = 0x1,
        Icon = 0x100
    }

    /// <summary>
    /// The shell's file information, as shell32's SHGetFileInfo gives it on Windows, and user32's DestroyIcon that frees its icon.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Keeps each handed-out Icon alive under its handle until DestroyIcon, so the handle stays
        /// valid. The map is static, so it is locked.
        /// </summary>
        private static readonly Dictionary<IntPtr, Icon> s_handedOutIcons = new Dictionary<IntPtr, Icon>();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// Fixed 260- and 80-character buffers give the struct the shell's layout. Only hIcon
            /// is filled here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Fills hIcon with a new handle of the icon associated with the file, which the caller frees with DestroyIcon (there is no shell32 here).
        /// </summary>
        internal static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags)
        {
            // dwFileAttributes and cbFileInfo are ignored. Without the Icon flag, the result is
            // IntPtr.Zero.
            psfi = new SHFILEINFO();
            if ((uFlags & SHGFI.Icon) == SHGFI.Icon)
            {
                // The clone is the Icon this class owns and later disposes.
                // Icon.ExtractAssociatedIcon throws for a file that does not exist.
                Icon icon = (Icon)Icon.ExtractAssociatedIcon(pszPath).Clone();
                lock (s_handedOutIcons)
                    s_handedOutIcons[icon.Handle] = icon;
                psfi.hIcon = icon.Handle;
            }
            return psfi.hIcon;
        }

        /// <summary>
        /// Frees an icon handle that SHGetFileInfo handed out.
        /// </summary>
        internal static bool DestroyIcon(IntPtr hIcon)
        {
            Icon icon;
            lock (s_handedOutIcons)
            {
                // False for a handle never handed out or already freed.
                if (!s_handedOutIcons.TryGetValue(hIcon, out icon))
                    return false;
                s_handedOutIcons.Remove(hIcon);
            }
            // Disposed outside the lock, so other callers are not held up.
            icon.Dispose();
            return true;
        }
    }
}
