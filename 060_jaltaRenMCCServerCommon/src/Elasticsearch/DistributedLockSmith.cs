/*
 * Periodically finds stale distributed locks through the injected lock client and forcibly
 * releases them. Start sets up a repeating timer. Each tick queries the stale locks, releases one
 * by name or several in a single batch call, and logs any exception. Stop halts and disposes the
 * shared timer.
 */
using System;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;

namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
    public class DistributedLockSmith : IDistributedLockSmith
    {
        readonly IDistributedLockClient         mDistLockClient;
        readonly System.Timers.Timer            mTimer = new System.Timers.Timer();

        public DistributedLockSmith(IDistributedLockClient distLockClient)
        {
            mDistLockClient = distLockClient;
        }

        public void Start(TimeSpan auditInterval)
        {
            // A running timer means auditing has already started, so a second Start changes
            // nothing, including the interval.
            if (mTimer.Enabled) return;

            mTimer.Interval = auditInterval.TotalMilliseconds;
            mTimer.Elapsed += delegate
            {
                try
                {
                    var locks = mDistLockClient.QueryStaleLocks().ToList();
                    // A single stale lock is released by name alone, while several go through one
                    // batch release.
                    if (locks.Count == 1)
                    {
                        Logger.Log(  this, Level.Info, "Found stale lock {0}. Forcibly releasing...", locks[0].Owner);
                        mDistLockClient.ReleaseLock(locks[0].Name);
                    }
                    else if (locks.Count > 1)
                    {
                        // Above ten locks, the message shows only the first and last. For example,
                        // 25 locks log as "first [...] last".
                        Logger.Log(  this, Level.Info, "Found {0} stale locks: {1}. Forcibly releasing...", 
                            locks.Count, locks.Count > 10 ? string.Format("{0} [...] {1}", locks.First(), locks.Last()) : string.Join(", ", locks)); 
                        mDistLockClient.ReleaseLocks(locks.Select(l => l.Name));
                    }
                }
                catch (Exception e)
                {
                    // Failures from querying or releasing are logged here rather than escaping the
                    // timer callback.
                    Logger.Log(  this, e);
                }
            };
            mTimer.Start();
        }

        public void Stop()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }
    }
}
