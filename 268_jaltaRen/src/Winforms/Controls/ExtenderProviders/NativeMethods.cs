// Written from its only caller, ScreenDockFormEx (the class stands nowhere else in the tree):
// registers a form as a shell application bar and docks it to one edge of a screen.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
    /// <summary>
    /// Application bar calls of shell32. Where the shell has no application bars (no shell32),
    /// registering fails and docking only moves the form to the edge.
    /// </summary>
    internal static class NativeMethods
    {
        public const int ABE_LEFT = 0;
        public const int ABE_TOP = 1;
        public const int ABE_RIGHT = 2;
        public const int ABE_BOTTOM = 3;

        private const int ABM_NEW = 0;
        private const int ABM_REMOVE = 1;
        private const int ABM_QUERYPOS = 2;
        private const int ABM_SETPOS = 3;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left, top, right, bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public int uCallbackMessage;
            public int uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        [DllImport("shell32.dll")]
        private static extern UIntPtr SHAppBarMessage(int dwMessage, ref APPBARDATA pData);

        private static bool Send(int message, ref APPBARDATA data)
        {
            data.cbSize = Marshal.SizeOf(typeof(APPBARDATA));
            try
            {
                return SHAppBarMessage(message, ref data) != UIntPtr.Zero;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>Registers the window as an application bar; false when the shell refuses.</summary>
        public static bool RegisterAppBar(IntPtr hWnd, int callbackMessage)
        {
            var data = new APPBARDATA { hWnd = hWnd, uCallbackMessage = callbackMessage };
            return Send(ABM_NEW, ref data);
        }

        public static void UnregisterAppBar(IntPtr hWnd)
        {
            var data = new APPBARDATA { hWnd = hWnd };
            Send(ABM_REMOVE, ref data);
        }

        /// <summary>
        /// Docks the window to the edge of the screen's bounds: the full length of the edge, as
        /// thick as the size's width (left, right) or height (top, bottom). The shell, where it
        /// has application bars, may move the rectangle off other bars.
        /// </summary>
        public static void DockAppBar(IntPtr hWnd, int edge, Size size, Screen screen)
        {
            Rectangle area = screen.Bounds;
            var data = new APPBARDATA { hWnd = hWnd, uEdge = edge };
            data.rc = new RECT { left = area.Left, top = area.Top, right = area.Right, bottom = area.Bottom };
            switch (edge)
            {
                case ABE_LEFT: data.rc.right = area.Left + size.Width; break;
                case ABE_RIGHT: data.rc.left = area.Right - size.Width; break;
                case ABE_TOP: data.rc.bottom = area.Top + size.Height; break;
                default: data.rc.top = area.Bottom - size.Height; break;
            }
            if (Send(ABM_QUERYPOS, ref data))
            {
                // The shell may have moved the far side with the near one: keep the thickness.
                switch (edge)
                {
                    case ABE_LEFT: data.rc.right = data.rc.left + size.Width; break;
                    case ABE_RIGHT: data.rc.left = data.rc.right - size.Width; break;
                    case ABE_TOP: data.rc.bottom = data.rc.top + size.Height; break;
                    default: data.rc.top = data.rc.bottom - size.Height; break;
                }
                Send(ABM_SETPOS, ref data);
            }
            Control control = Control.FromHandle(hWnd);
            if (control != null)
            {
                control.Bounds = Rectangle.FromLTRB(data.rc.left, data.rc.top, data.rc.right, data.rc.bottom);
            }
        }
    }
}
