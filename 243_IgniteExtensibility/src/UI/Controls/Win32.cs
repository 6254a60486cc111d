using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Ignite.Extensibility.UI.Controls
{
    /// <summary>
    /// Coordinates are in physical screen pixels, which can differ from WPF device-independent
    /// units under display scaling.
    /// </summary>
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
            /// Convert.ToInt32 rounds to nearest with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            /// </summary>
            public POINT(Point pt)
            {
                X = Convert.ToInt32(pt.X);
                Y = Convert.ToInt32(pt.Y);
            }
        }
    }
}
