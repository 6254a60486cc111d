using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace jaltaRen.CustomControls.WPF
{
    /// <summary>
    /// Flashes a WPF window's caption and taskbar button until it is stopped, to ask for the
    /// user's attention.
    /// </summary>
    public class WindowFlash
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        private const uint FLASHW_STOP = 0;
        private const uint FLASHW_TRAY = 2;
        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMER = 4;

        private readonly Window _Window;
        private readonly Boolean _TrayOnly;

        /// <summary>
        /// Flashes the given window; with trayOnly only its taskbar button flashes.
        /// </summary>
        public WindowFlash(Window window, Boolean trayOnly)
        {
            _Window = window;
            _TrayOnly = trayOnly;
        }

        public void StartFlashing()
        {
            Flash((_TrayOnly ? FLASHW_TRAY : FLASHW_ALL) | FLASHW_TIMER);
        }

        public void StopFlashing()
        {
            Flash(FLASHW_STOP);
        }

        private void Flash(uint flags)
        {
            IntPtr handle = new WindowInteropHelper(_Window).Handle;

            if (handle == IntPtr.Zero)
            {
                return;
            }

            FLASHWINFO info = new FLASHWINFO();
            info.cbSize = (uint)Marshal.SizeOf(typeof(FLASHWINFO));
            info.hwnd = handle;
            info.dwFlags = flags;
            FlashWindowEx(ref info);
        }
    }
}
