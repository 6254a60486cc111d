using System;
using System.Runtime.InteropServices;

namespace DraleLio.Installer.Core
{
    /// <summary>
    /// The user32 calls by which a second copy of the installer or of its tray tools (298, 314)
    /// tells the running copy to show itself: it broadcasts WM_SHOWME, which the running copy's
    /// window (MainWindow) answers.
    /// </summary>
    public static class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
    }
}
