/*
 * Suppresses repeat emails that would come back to their own sender. ShouldSendEmail keys each
 * send by activity ID and the normalized recipient list, and records the time. It answers false
 * when the sender appears among the recipients and the same key was sent within
 * BounceProtectionTimeout. The first call starts a timer that periodically purges entries older
 * than that timeout.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Properties;
using System;
using System.Activities.Hosting;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;



namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public class BounceProtectionExtension : IWorkflowInstanceExtension, IBounceProtectionExtension
    {
        /// <summary>
        /// Last send time per (activity ID, recipient string), shared by callers and the audit
        /// timer's callback.
        /// </summary>
        private readonly ConcurrentDictionary<Tuple<Guid, string>, DateTime> mLastEmailedTime = new ConcurrentDictionary<Tuple<Guid, string>, DateTime>();
        private bool mAuditStarted;
        private object mLock = new object();

        public BounceProtectionExtension()
        {
            mAuditStarted = false;
        }

        public bool ShouldSendEmail(Guid activityId, string toAddresses, string fromAddress)
        {
            var shouldSend = true;

            try
            {
                var curTime = DateTime.Now;
                var to = Workflow.Common.Media.MediaRecord.RemoveDisplayNamesFromEmailAddressesAsString(toAddresses, new[] { ',', ';' });
                var from = Workflow.Common.Media.MediaRecord.RemoveDisplayNamesFromEmailAddressesAsString(fromAddress, new[] { ',', ';' });

                var keyPair = new Tuple<Guid, string>(activityId, to);
                DateTime dt;

                // Example with a 5-minute timeout, where the sender is in the recipient list:
                // tries at t=0, 3 and 7 minutes give true, false, false. The stamp was refreshed
                // at t=3, so t=7 is only 4 minutes later.
                if(to.Contains(from) && mLastEmailedTime.TryGetValue(keyPair, out dt) && ((curTime - dt) < Settings.Default.BounceProtectionTimeout))
                {
                    shouldSend = false;
                }

                // The time is updated even when the send is suppressed, so continued attempts keep
                // the window open.
                mLastEmailedTime.AddOrUpdate(keyPair, curTime, (pair, time) => curTime);

                // The lock ensures that only one Interval subscription is created per extension
                // instance.
                lock (mLock)
                {
                    if (!mAuditStarted)
                    {
                        Observable
                            .Interval(Settings.Default.BounceProtectionListAuditInterval)
                            .Subscribe(interval => AuditList());

                        mAuditStarted = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown. The result is whatever shouldSend held at
                // that point.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
            }

            return shouldSend;
        }

        private void AuditList()
        {
            try
            {
                var curTime = DateTime.Now;
                // Entries are purged only when older than the suppression timeout, so a purged key
                // could no longer have blocked a send.
                var expired = (from kvp in mLastEmailedTime
                         where (curTime - kvp.Value) > Settings.Default.BounceProtectionTimeout
                         select kvp);

                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Found [{0}] expired bounce protection entries. Will purge.", expired.Count());

                foreach(var kvp in expired)
                {
                    DateTime dt;
                    mLastEmailedTime.TryRemove(kvp.Key, out dt);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
            }
        }

        public System.Collections.Generic.IEnumerable<object> GetAdditionalExtensions()
        {
            yield break;
        }

        public void SetInstance(WorkflowInstanceProxy instance)
        {
        }
    }
}
