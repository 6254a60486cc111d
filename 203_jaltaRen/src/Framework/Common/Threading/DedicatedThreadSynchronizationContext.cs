using System;
using System.Collections.Concurrent;
using System.Threading;

namespace jaltaRen.Framework.Common.Threading
{
    /// <summary>
    /// A synchronization context that runs every posted or sent callback, in order, on one
    /// background thread of its own, named as given.
    /// </summary>
    public class DedicatedThreadSynchronizationContext : SynchronizationContext
    {
        private readonly BlockingCollection<Action> mQueue = new BlockingCollection<Action>();
        private readonly Thread mThread;

        public DedicatedThreadSynchronizationContext(string aName)
        {
            mThread = new Thread(Run) { Name = aName, IsBackground = true };
            mThread.Start();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            mQueue.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == mThread)
            {
                d(state);
                return;
            }

            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                mQueue.Add(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }

            if (error != null)
            {
                throw new System.Reflection.TargetInvocationException(error);
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (Action action in mQueue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Logging.Logger.Log(Logging.Level.Error, "{0}: callback failed: {1}", mThread.Name, e);
                }
            }
        }
    }
}
