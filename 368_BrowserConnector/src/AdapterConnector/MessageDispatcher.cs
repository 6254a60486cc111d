using System.Threading;
using System.Windows.Forms;

using jaltaRen.Framework.Common.Logging;

namespace BrowserConnector.AdapterConnector
{
    /// <summary>
    /// The message loop of the thread the adapter's session runs on (the listener starts it
    /// after the first session id), so that the adapter's window messages and callbacks are
    /// served until the adapter exits.
    /// </summary>
    internal static class MessageDispatcher
    {
        private static readonly ManualResetEvent mStop = new ManualResetEvent(false);
        private static Thread mPumpThread;

        /// <summary>
        /// Runs on the calling thread until StopMessagePumpThread.
        /// </summary>
        public static void MessagePump()
        {
            mStop.Reset();
            mPumpThread = Thread.CurrentThread;
            Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "MessageDispatcher.MessagePump: started on thread " + mPumpThread.Name);
            while (!mStop.WaitOne(50))
            {
                Application.DoEvents();
            }
            mPumpThread = null;
            Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "MessageDispatcher.MessagePump: stopped.");
        }

        public static void StopMessagePumpThread()
        {
            Thread pumpThread = mPumpThread;
            mStop.Set();
            if (pumpThread != null && pumpThread != Thread.CurrentThread)
            {
                pumpThread.Join(1000);
            }
        }
    }
}
