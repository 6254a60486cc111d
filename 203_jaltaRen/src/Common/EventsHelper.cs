using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Common
{
    /// <summary>
    /// Raises an event on each of its subscribers in turn. A subscriber that is a control (an
    /// ISynchronizeInvoke) asking for it is called on its own thread. A null event has no
    /// subscribers and raises nothing.
    /// </summary>
    public static class EventsHelper
    {
        /// <summary>
        /// A subscriber's exception stops the remaining ones and reaches the caller.
        /// </summary>
        public static void Fire(this Delegate aDelegate, params object[] aArgs)
        {
            if (aDelegate == null)
                return;

            foreach (Delegate lSink in aDelegate.GetInvocationList())
            {
                try
                {
                    Invoke(lSink, aArgs);
                }
                catch (TargetInvocationException lEx)
                {
                    if (lEx.InnerException == null)
                        throw;
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(lEx.InnerException).Throw();
                }
            }
        }

        public static void Fire<T>(EventHandler<T> aHandler, object aSender, T aArgs) where T : EventArgs
        {
            Fire((Delegate)aHandler, aSender, aArgs);
        }

        /// <summary>
        /// Each subscriber runs; one that throws is logged and the others still run.
        /// </summary>
        public static void FireSafe(Delegate aDelegate, params object[] aArgs)
        {
            if (aDelegate == null)
                return;

            foreach (Delegate lSink in aDelegate.GetInvocationList())
            {
                try
                {
                    Invoke(lSink, aArgs);
                }
                catch (Exception lEx)
                {
                    Logger.Log(Level.Warning, "Event subscriber {0}.{1} failed: {2}", lSink.Method.DeclaringType, lSink.Method.Name, lEx.InnerException ?? lEx);
                }
            }
        }

        public static void FireSafe<T>(EventHandler<T> aHandler, object aSender, T aArgs) where T : EventArgs
        {
            FireSafe((Delegate)aHandler, aSender, aArgs);
        }

        /// <summary>
        /// Each subscriber runs on a pool thread and the call returns at once; failures are logged.
        /// </summary>
        public static void FireAsync(Delegate aDelegate, params object[] aArgs)
        {
            if (aDelegate == null)
                return;

            foreach (Delegate lSink in aDelegate.GetInvocationList())
            {
                Delegate lTarget = lSink;
                System.Threading.ThreadPool.QueueUserWorkItem(aState => FireSafe(lTarget, aArgs));
            }
        }

        private static void Invoke(Delegate aSink, object[] aArgs)
        {
            var lSynchronizer = aSink.Target as ISynchronizeInvoke;
            if (lSynchronizer != null && lSynchronizer.InvokeRequired)
                lSynchronizer.Invoke(aSink, aArgs);
            else
                aSink.DynamicInvoke(aArgs);
        }
    }
}
