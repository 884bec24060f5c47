/*
 * Declares managed copies of the Win32 shell application-bar types used with SHAppBarMessage: the
 * APPBARDATA block, a screen rectangle, state flags, message codes and screen edges. Sequential
 * layout keeps the fields in their declared order, so the marshaller produces the native field
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace DevComponents.WPF.Controls
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct APPBARDATA
    {
        /// <summary>
        /// By Win32 convention cbSize must hold the structure's size in bytes, usually taken from
        /// Marshal.SizeOf.
        /// </summary>
        public int cbSize;
        public IntPtr hWnd;
        public uint uCallbackMessage;
        public uint uEdge;
        public RECT rc;
        public int lParam;
    }
    /// <summary>
    /// Native rectangle in screen pixels, laid out as four consecutive 32-bit edges.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
    internal enum ABS
    {
        MANUAL = 0,
        AUTOHIDE = 0x1,
        ALWAYSONTOP = 0x2,
        /// <summary>
        /// Combines both flags: AUTOHIDE | ALWAYSONTOP gives 0x1 | 0x2 = 0x3.
        /// </summary>
        AUTOHIDEANDONTOP = 0x3,
    }
    internal enum ABM
    {
        NEW = 0x00000000,
        REMOVE = 0x00000001,
        QUERYPOS = 0x00000002,
        SETPOS = 0x00000003,
        GETSTATE = 0x00000004,
        GETTASKBARPOS = 0x00000005,
        ACTIVATE = 0x00000006,
        GETAUTOHIDEBAR = 0x00000007,
        SETAUTOHIDEBAR = 0x00000008,
        WINDOWPOSCHANGED = 0x00000009,
        SETSTATE = 0x0000000a,
    }
    internal enum ABE
    {
        LEFT = 0,
        TOP = 1,
        RIGHT = 2,
        BOTTOM = 3,
    }
}
