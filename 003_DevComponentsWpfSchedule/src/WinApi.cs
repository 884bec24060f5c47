using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Calls into user32 for screen information.
    /// </summary>
    internal static class WinApi
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        private const int MONITOR_DEFAULTTONEAREST = 2;

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromRect(ref RECT lprc, int dwFlags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);

        /// <summary>
        /// Returns the bounds of the monitor that holds most of the rectangle (screen pixels), or
        /// the work area of the primary screen when the monitor can't be read.
        /// </summary>
        public static Rect GetScreenBounds(Rect bounds)
        {
            try
            {
                RECT r = new RECT() { Left = (int)bounds.Left, Top = (int)bounds.Top, Right = (int)bounds.Right, Bottom = (int)bounds.Bottom };
                IntPtr monitor = MonitorFromRect(ref r, MONITOR_DEFAULTTONEAREST);
                MONITORINFO info = new MONITORINFO();
                info.cbSize = Marshal.SizeOf(typeof(MONITORINFO));
                if (monitor != IntPtr.Zero && GetMonitorInfo(monitor, ref info))
                    return new Rect(info.rcMonitor.Left, info.rcMonitor.Top, info.rcMonitor.Right - info.rcMonitor.Left, info.rcMonitor.Bottom - info.rcMonitor.Top);
            }
            catch (Exception)
            {
                // user32 is not available; fall through to the work area.
            }
            return SystemParameters.WorkArea;
        }
    }
}
