/*
 * Tracks router conversations in a SQL database and reports whether that database can be used. A
 * connection string and a connected flag, guarded by one static reader-writer lock, gate the
 * database calls. Each write method checks IsDatabaseConnected, then runs its RouterDbContext call
 * on a background task and clears the connected flag if that call throws. Start schedules a
 * repeating audit that Stop disposes, and GetStateByConversationId is the one synchronous read.
 * Outside a server instance the constructor loads no connection string, so the read and write
 * methods here return early without touching the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Properties;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public partial class RouterDbTracker : IRouterDbTracker
    {
        #region fields and locker

        /// <summary>
        /// Starts true, so database calls are attempted until a failure clears it;
        /// IsDatabaseConnected also requires mHasConnectionString.
        /// </summary>
        private bool mIsConnected = true;
        /// <summary>
        /// Static, so one lock guards these fields for every instance. With NoRecursion a thread
        /// must not take the lock again while it holds it, so IsDatabaseConnected and
        /// CanUpdateDatabase read the raw fields inside a single lock rather than going through the
        /// locked properties.
        /// </summary>
        private static readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private string mConnectionString;
        private bool mHasConnectionString;
        private bool mFileTraceRecords;
        private DateTime mLastConversationPurgeInterval = DateTime.Now;
        private DateTime mLastVoiceConversationPurgeInterval = DateTime.Now;
        /// <summary>
        /// Assigned only on a server instance and stays null otherwise.
        /// </summary>
        private readonly RecordPurger mRecordPurger;
        /// <summary>
        /// Exposed through OnExpiredConversation only on a server instance; elsewhere that property
        /// stays null.
        /// </summary>
        private readonly Subject<List<Tuple<string, FolderNames?>>> mExpiredConversationsSubject = new Subject<List<Tuple<string, FolderNames?>>>();
        private readonly Subject<List<Tuple<string, FolderNames?>>> mExpiredVoiceConversationsSubject = new Subject<List<Tuple<string, FolderNames?>>>();
        /// <summary>
        /// Subscription for the periodic audit, created by Start and disposed by Stop.
        /// </summary>
        private IDisposable mZenvafenRoutingDbMonitor;
        private readonly IConfigProvider mConfigProvider;
        #endregion

        #region properties

        /// <summary>
        /// For Email and SMS sever, here save a list of tuple (conversationID, FolderName).
        /// </summary>
        public IObservable<List<Tuple<string, FolderNames?>>> OnExpiredConversation { get; private set; }

        /// <summary>
        /// For voice server, here save a list of tuple (conversationID, FolderName).
        /// </summary>
        public IObservable<List<Tuple<string, FolderNames?>>> OnExpiredVoiceConversation { get; private set; }

        /// <summary>
        /// Do we have a connection string for the database.
        /// </summary>
        private bool HasConnectionString
        {
            get { return LockUtil.AcquireUnderReadLock(mLocker, () => mHasConnectionString); }
            set { LockUtil.ActUnderWriteLock(mLocker, () => mHasConnectionString = value); }
        }

        private void RetrieveConnectionString()
        {
            // Both values come from ConnectionInfo. Each setter takes the write lock separately,
            // so a reader can briefly see the new string with the old flag.
            ConnectionString = ConnectionInfo.GetConnectionString();
            HasConnectionString = ConnectionInfo.HasConnectionString();
        }

        /// <summary>
        /// The current connection string.
        /// </summary>
        public string ConnectionString
        {
            get { return LockUtil.AcquireUnderReadLock(mLocker, () => mConnectionString); }
            set { LockUtil.ActUnderWriteLock(mLocker, () => mConnectionString = value); }
        }

        /// <summary>
        /// Are we connected to the database context.
        /// </summary>
        private bool IsConnected
        {
            get { return LockUtil.AcquireUnderReadLock(mLocker, () => mIsConnected); }
            set { LockUtil.ActUnderWriteLock(mLocker, () => mIsConnected = value); }
        }

        /// <summary>
        /// Enable tracing records to file.
        /// </summary>
        public bool FileTraceRecords
        {
            get { return LockUtil.AcquireUnderReadLock(mLocker, () => mFileTraceRecords); }
            set { LockUtil.ActUnderWriteLock(mLocker, () => mFileTraceRecords = value); }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public RouterDbTracker(RecordPurger recordPurger, IConfigProvider configProvider)
        {
            // Only a server instance loads the connection string and exposes the expiry streams.
            // Otherwise ConnectionString stays null, HasConnectionString stays false, and
            // mRecordPurger and both observables stay null, so IsDatabaseConnected returns false.
            if (jaltaRen.BAL.Settings.Common.IsServer)
            {
                RetrieveConnectionString();
                mRecordPurger = recordPurger;
                OnExpiredConversation = mExpiredConversationsSubject;
                OnExpiredVoiceConversation = mExpiredVoiceConversationsSubject;
            }
            else
            {
                Logger.Log(Level.Info, "Not starting the Router database tracker ... This is not a server instance");
            }
            // Stored on both paths, unlike the purger and the observables.
            mConfigProvider = configProvider;
        }

        #endregion

        /// <summary>
        /// Interval ticks are produced on the default scheduler and observed on the current-thread
        /// scheduler, and each tick calls AuditZenvafenRoutingDb. A failure while setting this up
        /// is only logged, which leaves no monitor running.
        /// </summary>
        public void Start()
        {
            try
            {
                Logger.Log(this, Level.Info, "Starting the Router database tracker ...");
                // The audit runs every ZENVAFENRoutingDbAuditEveryXMinutes minutes; a value of 0 makes
                // the interval zero, so ticks fire back to back.
                mZenvafenRoutingDbMonitor = Observable.Interval(TimeSpan.FromMinutes(Settings.Default.ZENVAFENRoutingDbAuditEveryXMinutes), System.Reactive.Concurrency.DefaultScheduler.Instance)
                      .ObserveOn(System.Reactive.Concurrency.Scheduler.CurrentThread)
                      .Subscribe(ticks => AuditZenvafenRoutingDb());
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// If Start never created the monitor, this only logs. Errors from disposing are logged and
        /// not thrown.
        /// </summary>
        public void Stop()
        {
            try
            {
                Logger.Log(this, Level.Info, "Stopping the Router database tracker ...");
                if (mZenvafenRoutingDbMonitor != null)
                {
                    mZenvafenRoutingDbMonitor.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }
        /// <summary>
        /// Database availability, used to control the ability to read/write to the Router database.
        /// </summary>
        public bool IsDatabaseConnected()
        {
            // True only when a connection string was found and no failure has cleared
            // mIsConnected. Both fields are read under one read lock, so the pair is consistent.
            return LockUtil.AcquireUnderReadLock(mLocker, () => mHasConnectionString && mIsConnected);
        }

        /// <summary>
        /// Control how Router Routing Database is tracked during server run time.
        /// Database availability is the prerequisite for database write.
        /// </summary>
        public bool CanUpdateDatabase()
        {
            // Adds the FileTraceRecords switch on top of IsDatabaseConnected. With tracing off,
            // nothing is bulk-written even while the database is reachable.
            return LockUtil.AcquireUnderReadLock(mLocker, () => mHasConnectionString && mIsConnected && mFileTraceRecords);
        }

        /// <summary>
        ///  Check to see if this is a SqlException.
        ///  If exception is not SQLException, by recursively checking the inner exceptions.
        /// </summary>
        public void UpdateConnectionStatus(Exception exception)
        {
            // A null exception changes nothing.
            if (exception != null)
            {
                // Walks down the InnerException chain and stops at the first SqlException or at
                // the innermost exception. Example: an EntityException wrapping a SqlException
                // ends on the SqlException and clears IsConnected, while a chain with no
                // SqlException leaves the flag as it was.
                while (exception.InnerException != null && !(exception is SqlException))
                {
                    // Recursively get the actual exception
                    exception = exception.InnerException;
                }
                // Ok this is a SqlException
                if (exception is SqlException)
                {
                    // Tell everyone we cannot connect.
                    IsConnected = false;
                }
            }
        }

        /// <summary>
        /// Delete the conversation from RouterState table by conversationId.
        /// </summary>
        /// <param name="conversationId"></param>
        public void DeleteRouterStateRecord(string conversationId)
        {
            // Checked on the calling thread before the task is queued; when the database is
            // disconnected, the delete is dropped silently.
            if (!IsDatabaseConnected())
            {
                return;
            }
            // Fire-and-forget, so the caller gets no result or exception. PreferFairness only asks
            // the scheduler to favour earlier-queued work and does not guarantee ordering between
            // these tasks.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // ConnectionString is read when the task runs, and each task opens and
                    // disposes its own context.
                    using (var context = new RouterDbContext(ConnectionString, false))
                    {
                        context.DeleteRouterStateRecord(conversationId);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, not only a SqlException, marks the database disconnected, so
                    // later reads and writes return early.
                    IsConnected = false;
                    Logger.Log(ex);
                }
            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// Update the starting workflowtype of specified conversation.
        /// </summary>
        public void UpdateWorkflowStartedState(DateTime time, WorkflowType workflowType, Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            // Same check-then-background-task pattern as DeleteRouterStateRecord: when
            // disconnected, the start state is not recorded.
            if (!IsDatabaseConnected())
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var context = new RouterDbContext(ConnectionString, false))
                    {
                        context.UpdateWorkflowStartedState(time, workflowType, workflowInstanceId, mediaRecord);
                    }
                }
                catch (Exception ex)
                {
                    IsConnected = false;
                    Logger.Log(ex);
                }
            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// Update the terminating workflow state of specified conversation.
        /// </summary>
        public void UpdateWorkflowEndedState(DateTime time, Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            // When disconnected, the end state is silently skipped, and the row keeps whatever end
            // time it had.
            if (!IsDatabaseConnected())
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var context = new RouterDbContext(ConnectionString, false))
                    {
                        context.UpdateWorkflowEndedState(time, workflowInstanceId, mediaRecord);
                    }
                }
                catch (Exception ex)
                {
                    IsConnected = false;
                    Logger.Log(ex);
                }
            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// Stores the enqueue event for the conversation with the same pattern, so a failure here
        /// also disables later database calls.
        /// </summary>
        public void UpdateLastInqueueRecord(DateTime time, IMediaRecord mediaRecord, WorkItemEnqueued workItemEnqueued)
        {
            if (!IsDatabaseConnected())
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var context = new RouterDbContext(ConnectionString, false))
                    {
                        context.UpdateLastInqueueRecord(time, mediaRecord, workItemEnqueued);
                    }
                }
                catch (Exception ex)
                {
                    IsConnected = false;
                    Logger.Log(ex);
                }
            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// Update the alarm status of Router connected state.
        /// </summary>
        public void UpdateZenvafenRoutingDbConnectedAlarm(bool alarming)
        {
            // The flag is passed straight through; this method neither checks nor changes the
            // connected state.
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ZenvafenRoutingDbNotConnected, string.Empty, alarming, null);
        }

        /// <summary>
        /// Get the converation record by conversationId.
        /// </summary>
        public RouterStateRecord GetStateByConversationId(string conversationId)
        {
            // Returns null when disconnected, so a caller cannot tell this apart from a missing
            // record.
            if(!IsDatabaseConnected())
            {
                return null;
            }

			RouterStateRecord record = null;
            // Unlike the writes, this read runs synchronously on the caller's thread.
            try
            {
                using (var context = new RouterDbContext(ConnectionString, false))
                {
					// FirstOrDefault gives null when no row matches. If several rows share the id,
					// one of them is returned with no ordering applied.
					record = context.Set<RouterStateRecord>().Where(r => r.ConversationId == conversationId).FirstOrDefault();
                }

            }
            catch (EntityException e)
            {
                // Only EntityException is caught, and any other exception reaches the caller. Here
                // the connected flag is cleared only if a SqlException is in the chain, whereas
                // the write tasks clear it on any error.
                UpdateConnectionStatus(e);
                this.ConversationLog(conversationId, e);
            }
			// Still null after a caught failure.
			return record;

        }
    }
}
