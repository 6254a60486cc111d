/*
 * Extension methods that attach handlers to a LoadWorker's before-work, do-work and completion
 * events. Each returns the same worker, so setup can be chained, e.g.
 * worker.OnDoWork(a).OnWorkComplete(b).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace YourSiteExplorer.Utils
{
    public static class BackgroundWorkerExtensions
    {
        public static LoadWorker OnBeforeWorkBegins(this LoadWorker worker, Action<Object, EventArgs> workAction)
        {
            // Handlers are added, not replaced, so calling a method twice attaches both actions.
            worker.BeforeWorkEventHandler += new EventHandler(workAction);
            return worker;
        }

        public static LoadWorker OnDoWork(this LoadWorker worker, Action<Object, DoWorkEventArgs> workAction)
        {
            worker.DoWork += new DoWorkEventHandler(workAction);
            return worker;
        }

        public static LoadWorker OnWorkComplete(this LoadWorker worker, Action<Object, RunWorkerCompletedEventArgs> workAction)
        {
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workAction);
            return worker;
        }
    }
}
