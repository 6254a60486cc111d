/*
 * Batches workflow tracking records and bulk-copies them into the router database, and
 * periodically purges old tracking rows. Start subscribes to the base class's RecordStream in
 * one-second buffers and hands each buffer to FlushTrackingRecords. That method drops excluded
 * event types and writes only when the shared IRouterDbTracker reports CanUpdateDatabase. A second
 * timer subscription passes a cutoff date to RecordPurger, and Dispose ends both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Email;
using Elderix.Routing.Common.Properties;
using System.Reactive.Linq;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public class SqlTrackingParticipant : ReactiveTrackingParticipant, IDisposable
    {
        private IDisposable mFlushSubscription;
        private IDisposable mCleanupSubscription;
        private readonly RecordPurger mRecordPurger;
        // the type of tracking activities that should not be saved to the database.
        private readonly List<string> mExcludedActivityTypeList = new List<string>()
        {
            "RoutingActivityExecuting", 
            "BranchEnded", 
            "WorkflowExecuting", 
            "WorkflowInstanceRecord", 
            "WorkflowInstanceTerminatedRecord"
        };

        public SqlTrackingParticipant(IEmailConsumer emailConsumer, RecordPurger recordPurger, IConfigProvider configProvider, IRouterDbTracker zenvafenRoutingDbTracker)
            : base(emailConsumer, configProvider, zenvafenRoutingDbTracker)
        {
            mRecordPurger = recordPurger;
        }
        /// <summary>
        /// This will start the monitoring of tracking records.
        /// </summary>
        public override Task Start()
        {
            // Buffer emits a list every second even when nothing arrived, so FlushTrackingRecords
            // has to handle empty lists.
            base.Start();

            // Trigger FlushTrackingRecords every second
            mFlushSubscription = RecordStream.Buffer(TimeSpan.FromSeconds(1)).Subscribe(FlushTrackingRecords);
			
			// Trigger Purge of old tracking records
            mCleanupSubscription = Observable.Interval(Settings.Default.ConversationTrackingPurgeInterval).Subscribe(interval =>
            {
                // The cutoff is now minus the configured day count. With 30 days, a tick at noon
                // purges records older than noon thirty days earlier.
                var purgeRecordsOlderThan = DateTime.Now.Subtract(TimeSpan.FromDays(Settings.Default.ConversationTrackingPurgeAfterNDays));
                mRecordPurger.PurgeTrackingRecords(purgeRecordsOlderThan);
            }, Logger.Log);

            // Installs a profile that queries all workflow instance states and all custom tracking
            // records.
            TrackingExtensions.SetupFullTrackingProfile(this);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Buffers the records and saves them in the database.
        /// </summary>
        private void FlushTrackingRecords(IList<EventTrackingRecord> records)
        {
            // Empty one-second windows stop here.
            if (records.Count == 0)
            {
                return;
            }
            // remove tracking records which is one the exclude list.
            var trackingRecords = records.Where(r => !mExcludedActivityTypeList.Contains(r.EventType)).ToList();

            // record tracking activities
            if (ZenvafenRoutingDbTracker != null && ZenvafenRoutingDbTracker.CanUpdateDatabase())
            {
                try
                {
                    using (var context = new RouterDbContext(ZenvafenRoutingDbTracker.ConnectionString, false))
                    {
                        // The table name comes from Entity Framework's mapping of
                        // EventTrackingRecord, parsed from the generated SQL.
                        var tableName = context.GetTableName<EventTrackingRecord>();
                        // The new connection is closed, so BulkLoad opens it and disposes it when
                        // done. If every record was excluded, BulkLoad returns on the empty list
                        // without opening it.
                        using (var connection = new SqlConnection(ZenvafenRoutingDbTracker.ConnectionString))
                        {
                            connection.BulkLoad(trackingRecords, tableName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Marks the tracker disconnected only when a SqlException is in the chain. The
                    // failed batch is logged and not retried.
                    ZenvafenRoutingDbTracker.UpdateConnectionStatus(ex);
                    Logger.Log(this, Level.Warning, "FlushTrackingRecords failed. Trace information for conversations could be missing data. Error:{0}", ex);
                }
            }
        }

        /// <summary>
        /// Either subscription is null if Start was never called.
        /// </summary>
        public void Dispose()
        {
            if (mFlushSubscription != null)
            {
                mFlushSubscription.Dispose();
            }

            if (mCleanupSubscription != null)
            {
                mCleanupSubscription.Dispose();
            }
        }
    }
}
