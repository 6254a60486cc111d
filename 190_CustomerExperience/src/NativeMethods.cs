/*
 * Win32 declarations that let two instances talk: the second instance posts WM_SHOWME to
 * HWND_BROADCAST, which reaches every top-level window.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomerExperience
{
    class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        public const int BM_CLICK = 0x00F5;

        [DllImport(@"user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport(@"user32")]
        public static extern int RegisterWindowMessage(string message);

        [DllImport(@"user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Registered once per process; the same string yields the same message id in every
        /// process.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage(@"WM_SHOWME");
    }
}
