/*
 * Runs an optional handler synchronously on the calling thread, with the argument as sender,
 * before the background work starts.
 */
using System;
using System.ComponentModel;

namespace YourSiteExplorer.Utils
{
    public class LoadWorker : BackgroundWorker
    {
        public EventHandler BeforeWorkEventHandler;
        public void RunWorkerAsyncWithBeforeAction(object args = null)
        {
            if (BeforeWorkEventHandler != null)
            {
                BeforeWorkEventHandler(args, new EventArgs());
            }
            RunWorkerAsync(args);
        }
    }
}
