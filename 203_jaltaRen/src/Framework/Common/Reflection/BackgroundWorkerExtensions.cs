/*
 * Extension that stops a BackgroundWorker and detaches the given handlers; cancellation is
 * requested only when the worker is busy and supports it, while unsubscribing happens in every
 * case.
 */
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Reflection
{
    public static class BackgroundWorkerExtensions
    {
        public static void Cancel(this BackgroundWorker bgWorker, DoWorkEventHandler doWork, RunWorkerCompletedEventHandler runWorkCompleted)
        {
            if (bgWorker.IsBusy && bgWorker.WorkerSupportsCancellation)
            {
                bgWorker.CancelAsync();
            }

            bgWorker.DoWork -= doWork;
            bgWorker.RunWorkerCompleted -= runWorkCompleted;
        }
    }
}
