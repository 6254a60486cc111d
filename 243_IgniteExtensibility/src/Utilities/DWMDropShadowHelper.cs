/*
 * Gives a WPF window a shadow drawn by the desktop window manager, by setting a window attribute
 * and extending the frame into the client area through dwmapi. If the first attempt fails, the
 * work is retried from the window's SourceInitialized event, and the handler detaches itself after
 * that one retry. Errors are logged and reported as false rather than thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility.UI.Controls;

namespace Ignite.Extensibility.Utilities
{
    public class DWMDropShadowHelper
    {
        #region DWM*******************************************************************************
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll", EntryPoint = "DwmExtendFrameIntoClientArea")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref Win32.MARGINS pMarInset);
        #endregion

        #region Drop Shadow***********************************************************************
        public static void DropShadowToWindow(Window window)
        {
            // Before the native handle exists, WindowInteropHelper.Handle is zero, so the DWM call
            // fails and the retry is queued for when the handle is created.
            if (!DropShadow(window))
                window.SourceInitialized += OnSourceInitialized;
        }

        private static void OnSourceInitialized(object sender, EventArgs e)
        {
            var window = (Window)sender;
            DropShadow(window);
            // Unsubscribing makes this a one-shot retry; the result of the second attempt is not
            // checked.
            window.SourceInitialized -= OnSourceInitialized;
        }

        private static bool DropShadow(Window window)
        {
            try
            {
                WindowInteropHelper helper = new WindowInteropHelper(window);
                int value = 2;
                // Zero means success for both DWM calls, and the frame is only extended if the
                // attribute was accepted; 4 is the byte size of the int passed by reference.
                if (DwmSetWindowAttribute(helper.Handle, 2, ref value, 4) == 0)
                {
                    var m = new Win32.MARGINS { Bottom = -1, Left = -1, Right = -1, Top = -1 };
                    return DwmExtendFrameIntoClientArea(helper.Handle, ref m) == 0;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error dropping shadow: {0}", e);
                return false;
            }
        }
        #endregion
    }
}
