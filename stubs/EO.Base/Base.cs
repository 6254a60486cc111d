// Stand-in for EO.Base: the event arguments the EO browser stand-ins raise for an error of the
// browser runtime and for a window message.
using System;

namespace EO.Base
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception errorException)
        {
            ErrorException = errorException;
        }

        public Exception ErrorException { get; private set; }
    }
}

namespace EO.Base.UI
{
    /// <summary>A window message seen by a browser control.</summary>
    public class WndMsgEventArgs : EventArgs
    {
        public WndMsgEventArgs(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam)
        {
            Hwnd = hwnd;
            Message = message;
            WParam = wParam;
            LParam = lParam;
        }

        public IntPtr Hwnd { get; private set; }
        public int Message { get; private set; }
        public IntPtr WParam { get; private set; }
        public IntPtr LParam { get; private set; }
        public bool Handled { get; set; }
    }
}
