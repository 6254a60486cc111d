// AutoWaitCursor (no part holds it; written from SolnoVanForm's load): shows the wait
// cursor while the user interface thread has been busy with one message for longer than Delay,
// and takes it away when the thread is idle again.
using System;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    public static class AutoWaitCursor
    {
        private static System.Threading.Timer sTimer;
        private static readonly object sLock = new object();
        private static DateTime sBusySince = DateTime.MaxValue;
        private static bool sShown;

        /// <summary>The cursor shown while the interface is busy.</summary>
        public static Cursor Cursor { get; set; } = Cursors.WaitCursor;

        /// <summary>How long the interface thread is busy before the cursor shows.</summary>
        public static TimeSpan Delay { get; set; } = TimeSpan.FromMilliseconds(250);

        /// <summary>The main window; the watch ends when it is gone.</summary>
        public static IntPtr MainWindowHandle { get; set; }

        /// <summary>Starts watching the calling (interface) thread.</summary>
        public static void Start()
        {
            lock (sLock)
            {
                if (sTimer != null)
                {
                    return;
                }
                System.Windows.Forms.Application.AddMessageFilter(new BusyFilter());
                System.Windows.Forms.Application.Idle += OnIdle;
                long period = System.Math.Max(1, (long)Delay.TotalMilliseconds / 2);
                sTimer = new System.Threading.Timer(OnTick, null, period, period);
            }
        }

        private static void OnTick(object state)
        {
            lock (sLock)
            {
                if (MainWindowHandle != IntPtr.Zero && Control.FromHandle(MainWindowHandle) == null)
                {
                    sTimer.Dispose();
                    return;
                }
                if (!sShown && DateTime.UtcNow - sBusySince > Delay)
                {
                    sShown = true;
                    Cursor.Current = Cursor;
                }
            }
        }

        private static void OnIdle(object sender, EventArgs e)
        {
            lock (sLock)
            {
                sBusySince = DateTime.MaxValue;
                if (sShown)
                {
                    sShown = false;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>Marks the interface thread busy from the first message after it was idle.</summary>
        private class BusyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                lock (sLock)
                {
                    if (sBusySince == DateTime.MaxValue)
                    {
                        sBusySince = DateTime.UtcNow;
                    }
                }
                return false;
            }
        }
    }
}
