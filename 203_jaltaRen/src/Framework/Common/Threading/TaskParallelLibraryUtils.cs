namespace jaltaRen.Framework.Common.Threading
{
    using System.Threading.Tasks;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// TraceErrors logs the exception of a task that faults, so the failure of a task nobody waits
    /// on is seen (and observed), and hands the task back to be waited on or chained.
    /// </summary>
    public static class TaskParallelLibraryUtils
    {
        public static Task TraceErrors(this Task aTask)
        {
            aTask.ContinueWith(aFaulted => Logger.Log(Level.Error, "Task failed: {0}", aFaulted.Exception),
                TaskContinuationOptions.OnlyOnFaulted);
            return aTask;
        }

        public static Task<T> TraceErrors<T>(this Task<T> aTask)
        {
            TraceErrors((Task)aTask);
            return aTask;
        }
    }
}
