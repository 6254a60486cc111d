/*
 * P/Invoke declarations for user32 window, cursor, monitor and key-state functions, along with the
 * structures they pass. Field order in each struct follows the native layout, so reordering fields
 * breaks marshalling.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Ignite.Extensibility.UI.Controls
{
    static class Win32
    {
        [DllImport("user32.dll")]
        internal static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        internal static extern bool GetCursorPos(out POINT lpPoint);

        /// <summary>
        /// Frame margins for DwmExtendFrameIntoClientArea, in the API's order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        /// <summary>
        /// Native POINT coordinates in whole pixels.
        /// </summary>
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }

            /// <summary>
            /// Rounds to the nearest integer, with ties going to the even number: 2.5 gives 2 and
            /// 3.5 gives 4.
            /// </summary>
            public POINT(Point pt)
            {
                X = Convert.ToInt32(pt.X);
                Y = Convert.ToInt32(pt.Y);
            }
        }

        // The window-sizing and key-state calls below are for Ignite's main window (maximising within
        // the work area of the primary monitor) and App (key state); written from those callers.
        public const int WM_GETMINMAXINFO = 0x0024;

        /// <summary>
        /// Same value as MonitorOptions.MONITOR_DEFAULTTONEAREST, typed as int for the dwFlags
        /// parameter of MonitorFromWindow.
        /// </summary>
        public const int MONITOR_DEFAULTTONEAREST = 0x00000002;

        public enum MonitorOptions : uint
        {
            MONITOR_DEFAULTTONULL = 0x00000000,
            MONITOR_DEFAULTTOPRIMARY = 0x00000001,
            MONITOR_DEFAULTTONEAREST = 0x00000002
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The system fills this for WM_GETMINMAXINFO, whose lParam points to it. ptMaxSize and
        /// ptMaxPosition set the maximised size and position.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        }

        /// <summary>
        /// Size must hold the struct's byte size, taken from Marshal.SizeOf, before GetMonitorInfo
        /// is called. WorkArea leaves out the taskbar.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MonitorInfo
        {
            public int Size;
            public RECT Monitor;
            public RECT WorkArea;
            public uint Flags;
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromPoint(POINT pt, MonitorOptions dwFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, int dwFlags);

        [DllImport("user32.dll")]
        internal static extern bool GetMonitorInfo(IntPtr hMonitor, ref MonitorInfo lpmi);

        /// <summary>
        /// The high bit of the result is set while the key is down, so a negative value means the
        /// key is pressed.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern short GetAsyncKeyState(int vKey);
    }
}
