/*
 * Runs a configured read statement, a write statement, or both against a database provider on a
 * background delegate, then sends the workflow to a success or failure branch based on the DataSet
 * or exception that comes back. BeginExecute starts ExecuteQuery through QueryDelegate.BeginInvoke
 * and stores the IAsyncResult in an implementation variable, and EndExecute matches it, collects
 * the outcome and picks a branch. When the first table has rows, they are kept as a linked list
 * with a cursor node. Each SuccessBranch run copies the cursor row into call variables, and
 * OnChildActionCompleted moves the cursor forward until the last row. Resume restarts the row loop
 * or the failure branch after a bookmark resumes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Properties;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Asynchronous workflow activity whose outcome depends on the database result. SuccessBranch
    /// runs once per returned row, and FailureBranch runs for failed, empty or exception outcomes.
    /// </summary>
    public class QueryActivity : ReportableActivity
    {
        #region Properties

        /// <summary>
        /// Identifier of the database provider. ExecuteQuery and UpdateVariableData look it up in
        /// the media record's entity cache, and Validate reports an error while it is Guid.Empty.
        /// </summary>
        [Browsable(false)]
        public Guid DataProviderId { get; set; }

        /// <summary>
        /// Display name of the provider. In this class it only appears in log and trace messages.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("DataProviderName", Description = "Desc_DataProviderName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Connection Settings")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        public string DataProviderName { get; set; }

        /// <summary>
        /// Read settings. SqlStatement, ParameterVariables and the ListVariables column-to-variable
        /// mappings are used, and an empty SqlStatement means no read is performed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [GlobalizedPropertyAttribute("QueryDefinition", Description = "QueryDefinitionDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("QueryDefinition")]
        public Arguments.QuerySettings QueryDefinition { get; set; }

        /// <summary>
        /// Write settings. Only SqlStatement and ParameterVariables are used, so write results
        /// never fill call variables directly.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [GlobalizedPropertyAttribute("WriteDefinition", Description = "WriteDefinitionDescription", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("QueryDefinition")]
        public Arguments.QuerySettings WriteDefinition { get; set; }

        /// <summary>
        /// Scheduled once for each row of the first result table, with that row copied into call
        /// variables before each run.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        /// <summary>
        /// Bound to ExecuteQuery in the constructor. Its object result is a DataSet, an Exception
        /// or null, and EndExecute handles each of the three differently.
        /// </summary>
        readonly Func<IMediaRecord, IDatabaseExtension, IInteractiveActions, Token, IWorkflowInstanceInfo,
            ITrackingParticipant, object> QueryDelegate;

        /// <summary>
        /// Set on every BeginExecute from the workflow extensions, and read later by
        /// RaiseClearDBQueryAlarm on the worker thread.
        /// </summary>
        private global::Elderix.Routing.Common.IAlarmProvider mAlarmProvider;
        #endregion

        #region Variables

        /// <summary>
        /// Holds the IAsyncResult from BeginInvoke so EndExecute can confirm the completion belongs
        /// to this run before calling EndInvoke.
        /// </summary>
        private Variable<IAsyncResult> QueryResult = new Variable<IAsyncResult>("QueryResult");
        /// <summary>
        /// Every row of the first table from the last successful query. Resume restarts the
        /// SuccessBranch loop from its first node.
        /// </summary>
        private Variable<LinkedList<DataRow>> LastQueryResults = new Variable<LinkedList<DataRow>>("LastQueryResults");
        /// <summary>
        /// Cursor into LastQueryResults naming the row the current SuccessBranch run works on. It
        /// is null once the loop has finished.
        /// </summary>
        private Variable<LinkedListNode<DataRow>> LastQueryResult = new Variable<LinkedListNode<DataRow>>("LastQueryResult");

        #endregion

        public QueryActivity()
            : base()
        {
            IsAsync = true;
            // ExecuteQuery is virtual, so a subclass override is what runs on the background
            // thread.
            QueryDelegate = ExecuteQuery;
        }

        /// <summary>
        /// Returns the configured data provider
        /// </summary>
        public DatabaseProvider GetDataProvider()
        {
             // Reads the provider by id directly. ExecuteQuery instead resolves it through the
             // media record's entity cache.
             return DatabaseProvider.GetByID(DataProviderId);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Workflow implementation variables must be declared here before Get or Set can be
            // used on them at run time.
            metadata.AddImplementationVariable(QueryResult);
            metadata.AddImplementationVariable(LastQueryResults);
            metadata.AddImplementationVariable(LastQueryResult);

            // Validation runs after the variables are registered and reports configuration errors
            // through CacheError.
            Validate(metadata);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // Registers this activity with the bookmark extension so Resume can route bookmarks
            // back to it or to its branch handlers.
            BookmarkExtension.RegisterIndex(context, this);

            mAlarmProvider = context.GetExtension<global::Elderix.Routing.Common.IAlarmProvider>();

            // All arguments are read from the context here, on the workflow thread, because the
            // context is only valid during this callback while the delegate runs on a thread-pool
            // thread.
            IAsyncResult result = QueryDelegate.BeginInvoke(
                MediaRecord.Get(context),
                context.GetExtension<IDatabaseExtension>(),
                context.GetExtension<IInteractiveActions>(),
                GetLoggingToken(context),
                context.GetExtension<IWorkflowInstanceInfo>(),
                context.GetExtension<ITrackingParticipant>(),
                callback,
                state);
            // Stored so EndExecute can compare the completed IAsyncResult by reference against
            // this one.
            QueryResult.Set(context, result);

            return result;
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // If no result was stored, nothing is scheduled and the activity ends without
                // taking either branch.
                var Result = QueryResult.Get(context);

                if (Result != null)
                {
                    if (Object.ReferenceEquals(result, Result))
                    {
                        // EndInvoke must receive the same IAsyncResult that BeginInvoke returned.
                        // An exception raised inside ExecuteQuery and not caught there would
                        // surface here and reach the outer catch.
                        var QueryDelegateResult = QueryDelegate.EndInvoke(result);
                        // ExecuteQuery returns a DataSet for a completed read or write, and
                        // returns an Exception when a call to the database extension threw.
                        if (QueryDelegateResult is DataSet)
                        {
                            var queryResult = QueryDelegateResult as DataSet;
                            // Which checks apply depends on which statements are configured, so a
                            // write-only activity accepts a DataSet with no tables.
                            bool bSuccess = IsSuccessful(queryResult);
                            if (bSuccess)
                            {
                                TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context),
                                    "Query Successful!");

                                // Rows are only looped over when the first table has at least one
                                // row, and later tables are ignored.
                                if (queryResult.Tables.Count > 0 && queryResult.Tables[0].Rows.Count > 0)
                                {
                                    LinkedList<DataRow> rows = new LinkedList<DataRow>(
                                        queryResult.Tables[0].Rows.OfType<DataRow>());

                                    LastQueryResults.Set(context, rows);
                                    // The cursor starts at the first row. The null test below only
                                    // matters if the list were empty, which the guard above rules
                                    // out.
                                    LastQueryResult.Set(context, rows.Count > 0 ? rows.First : null);

                                    if (LastQueryResult.Get(context) != null)
                                        ScheduleNextAction(SuccessBranch, context);
                                }
                                else
                                {
                                    // A write-only activity that succeeded but returned no rows
                                    // still takes SuccessBranch. A read that returned zero rows
                                    // takes FailureBranch.
                                    if (QueryDefinition == null ||
                                        string.IsNullOrEmpty(QueryDefinition.SqlStatement))
                                    {
                                        // The base method is called directly so the override does
                                        // not try to read a row from a cursor that was never set.
                                        base.ScheduleNextAction(SuccessBranch, context);
                                    }
                                    else
                                    {
                                        TraceHelper.ConversationLog(this, Level.Debug,
                                            MediaRecord.Get(context),
                                            "Query Successful but returned Zero rows - Scheduling Failure Branch.");

                                        ScheduleNextAction(FailureBranch, context);
                                    }
                                }
                            }
                            else
                            {
                                TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context),
                                    "Query Failed!");
                                ScheduleNextAction(FailureBranch, context);
                            }
                        }
                        else if (QueryDelegateResult is System.Exception)
                        {
                            // The exception object came back as the delegate's return value,
                            // including a timeout from RunWithTimeout, and is logged as well as
                            // routed to FailureBranch.
                            TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context),
                                "Query Failed with Exception:");
                            TraceHelper.ConversationLog(this, MediaRecord.Get(context),
                                QueryDelegateResult as Exception);
                            ScheduleNextAction(FailureBranch, context);
                        }
                        else
                        {
                            // Reached when ExecuteQuery returned null, for example when both
                            // statements ran but one of them produced no DataSet.
                            TraceHelper.ConversationLog(this, Level.Warning, MediaRecord.Get(context),
                                "Query Failed!");
                            ScheduleNextAction(FailureBranch, context);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Failures in branch selection are passed to the base class's Log rather than
                // rethrown from EndExecute.
                Log(context, e, true);
            }
        }

        /// <summary>
        /// Chooses checks from the configuration, not from which query actually ran. With both
        /// statements configured, the single DataSet from ExecuteQuery must pass both the read and
        /// the write test.
        /// </summary>
        private bool IsSuccessful(DataSet result)
        {
            if (QueryDefinition != null && !string.IsNullOrEmpty(QueryDefinition.SqlStatement)
                && WriteDefinition != null && !string.IsNullOrEmpty(WriteDefinition.SqlStatement))
            {
                // Example: read and write both configured, the write succeeded, and the read's
                // first table has an ExecuteReaderException column. ExecuteQuery returns the read
                // DataSet, IsReadSuccessful fails on it, and FailureBranch runs.
                return IsReadSuccessful(result) && IsWriteSuccessful(result);
            }
            else if (QueryDefinition != null && !string.IsNullOrEmpty(QueryDefinition.SqlStatement))
            {
                return IsReadSuccessful(result);
            }
            else
            {
                // Also covers the case where neither statement is set, which Validate already
                // reports as a configuration error.
                return IsWriteSuccessful(result);
            }
        }

        /// <summary>
        /// Only SuccessBranch gets extra work: the cursor row is pushed into call variables before
        /// the branch is scheduled. FailureBranch goes straight to the base method.
        /// </summary>
        protected override ActivityInstance ScheduleNextAction(ActivityAction action, NativeActivityContext context)
        {
            if (action == SuccessBranch)
            {
                var node = LastQueryResult.Get(context);
                var mediaRecord = MediaRecord.Get(context);
                try
                {
                    // IndexOf finds the first matching DataRow reference. Example: the cursor on
                    // the second of three rows logs "Scheduling Success (2 of 3)...".
                    TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                        string.Format("Scheduling Success ({0} of {1})...", node.List.ToList().IndexOf(node.Value, 0) + 1, node.List.Count));
                    // Failures while mapping are logged and swallowed, so the branch is still
                    // scheduled below even if the variables were not updated.
                    UpdateCallVariables(mediaRecord, node.Value);
                }
                catch (Exception ex)
                {
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord,
                        "Error Scheduling SuccessBranch:");
                    TraceHelper.ConversationLog(this, mediaRecord, ex, true);
                }

            }

            return base.ScheduleNextAction(action, context);
        }

        /// <summary>
        /// Runs after a scheduled branch handler finishes and drives the per-row SuccessBranch
        /// loop.
        /// </summary>
        protected override void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            //On Resume doesnt call the OnChildActionCompleted normally - going to use it to call Await again
            //to have the Workflow wait for events instead of Completing which we shouldnt do if we resumed.
            if (BookmarkExtension.IsResuming(context))
                BookmarkExtension.Await(context, this);
            else
            {
                base.OnChildActionCompleted(context, completed);

                // Only a SuccessBranch completion that was not canceled advances the cursor. A
                // canceled run or a FailureBranch completion ends the loop.
                if (Object.ReferenceEquals(completed.Activity, SuccessBranch.Handler) && completed.State != ActivityInstanceState.Canceled)
                {
                    // Example with three rows: after the first run the cursor moves to row two and
                    // the branch is rescheduled. After the third run the node is the list's last,
                    // so the cursor is cleared and nothing more is scheduled.
                    var node = LastQueryResult.Get(context);
                    if (node != null)
                        if (!Object.ReferenceEquals(node, node.List.Last))
                        {
                            // ScheduleNextAction maps the new cursor row into call variables
                            // before the next SuccessBranch run.
                            LastQueryResult.Set(context, node.Next);
                            ScheduleNextAction(SuccessBranch, context);
                        }
                        else
                            LastQueryResult.Set(context, null);
                    else
                        LastQueryResult.Set(context, null);
                }
            }
        }

        /// <summary>
        /// Allows a long running query to execute with a timeout so callers dont wait indefinitely
        /// </summary>
        protected T RunWithTimeout<T>(Func<T> func, TimeSpan timeout)
        {
            // The token source cancels itself once the timeout elapses. Disposing it at the end of
            // the using block releases its timer.
            using (var cts = new CancellationTokenSource(timeout))
            {
                // The token only stops a task that has not started yet. A query already running is
                // not interrupted by the timeout.
                var task = Task.Run(() => func(), cts.Token);

                // Throws OperationCanceledException when the timeout passes first, or
                // AggregateException when func throws. The catch blocks in ExecuteQuery turn
                // either one into the returned exception.
                task.Wait(cts.Token);
                return task.Result;
            }
        }

        /// <summary>
        /// Wraps the database extension call so both the read and the write are bounded by the same
        /// timeout, and a slow query ends in an exception instead of blocking.
        /// </summary>
        protected DataSet ExecuteQueryWithTimeout(string query, DatabaseProvider databaseProvider, IMediaRecord mediaRecord, 
            BindingList<VariableColumnMapping> mappings, Token log, IDatabaseExtension dbExtension, TimeSpan timeout)
        {
            Func<DataSet> myQueryDelegate = () =>
            {
                return dbExtension.ExecuteQuery(query, databaseProvider, mediaRecord, mappings, log);
            };

            return RunWithTimeout(myQueryDelegate, timeout);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Performs the configured read and then the configured
        /// write, logs each step, maps the first read row into call variables, and returns the
        /// DataSet chosen at the end, an exception, or null.
        /// </summary>
        protected virtual object ExecuteQuery(IMediaRecord mediaRecord, IDatabaseExtension dbExtension, IInteractiveActions actions, Token log, IWorkflowInstanceInfo workflowInstanceInfo, ITrackingParticipant trackingParticipant)
        {
            DataSet outcomeResult = null;   // final output for this activity
            DataSet readResult = null;  // result from read
            DataSet writeResult = null; // result from write
            bool readPerformed = false; // is read configured?
            bool writePerformed = false; // is write configured?

            // One timeout value from application settings applies separately to the read and to
            // the write.
            TimeSpan queryTimeOut = Settings.Default.QueryActivityTimeout;
            TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                                        string.Format("Running Query with timeout {0}", queryTimeOut));

            // When the provider is missing, the alarm is raised but execution continues, and the
            // null provider is passed on to the database extension.
            DatabaseProvider currentProvider = mediaRecord.GetEntityCache().GetDevice<DatabaseProvider>(DataProviderId);
            if (currentProvider != null)
            {
                // Clearing on every successful lookup resets an alarm raised by an earlier run
                // once the provider is found again.
                RaiseClearDBQueryAlarm(false, mediaRecord.GetVariableData<string>("<<PortDN>>"), mediaRecord);
            }
            else
            {
                Logger.Log(this, Level.Error, "Could not find dataprovider [{0}]", this.DataProviderId);
                RaiseClearDBQueryAlarm(true, mediaRecord.GetVariableData<string>("<<PortDN>>"), mediaRecord);
            }
            // If Read is configured, perform that...
            if (QueryDefinition != null && !string.IsNullOrEmpty(QueryDefinition.SqlStatement))
            {
                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, string.Format("Query [{0}]", QueryDefinition.SqlStatement), "Activity");
                readPerformed = true;
                // Resetting both variables first keeps a previous run's values from surviving a
                // failed or empty read.
                mediaRecord.UpdateVariableData("<<LastQueryResult>>", string.Empty);
                mediaRecord.UpdateVariableData("<<LastQueryRowCountResult>>", 0);

                try
                {
                    // A timeout or an exception from the provider is caught below and returned as
                    // the activity's outcome.
                    readResult = ExecuteQueryWithTimeout(QueryDefinition.SqlStatement, currentProvider, mediaRecord,
                        QueryDefinition.ParameterVariables, log, dbExtension, queryTimeOut);
                }
                catch (Exception ex)
                {
                    var EventString = string.Format("{0} - DB Read on IDatabaseExtension at [{1}] ERROR. \r\n {2}",
                        this, DataProviderName, ex.ToString());
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, EventString);
                    TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);
                    // Returning here skips the write entirely, and EndExecute routes the exception
                    // to FailureBranch.
                    return ex;
                }

                // A read counts as failed when no DataSet came back, it has no tables, or its
                // first table carries an ExecuteReaderException column.
                if (!IsReadSuccessful(readResult))
                {
                    // True only when that column exists and there is at least one row, which makes
                    // the Rows[0] lookup below safe.
                    if (ContainsException(readResult))
                    {
                        // The provider reports its own errors as a value in the first row's
                        // ExecuteReaderException column rather than by throwing.
                        var EventString = string.Format("{0} - DB Read on Data Provider {1} FAILED, Exception occurred in the provider {2} .", this, DataProviderName, readResult.Tables[0].Rows[0]["ExecuteReaderException"]);
                        TraceHelper.ConversationLog(this, Level.Warning, mediaRecord, EventString);
                        TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);
                    }
                    else
                    {
                        var EventString = string.Format("{0} - DB Read on Data Provider {1} FAILED.", this, DataProviderName);
                        TraceHelper.ConversationLog(this, Level.Warning, mediaRecord, EventString);
                        TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);
                    }

                }
                else
                {
                    // Safe because IsReadSuccessful has confirmed at least one table exists.
                    var Rows = readResult.Tables[0].Rows;
                    mediaRecord.UpdateVariableData("<<LastQueryRowCountResult>>", Rows.Count);
                    string activityString = string.Format("DB Read Successful! - {0} rows returned", Rows.Count);

                    // Only the first row is mapped here. Later rows reach call variables through
                    // the SuccessBranch loop in ScheduleNextAction.
                    if (Rows.Count > 0)
                        UpdateCallVariables(mediaRecord, Rows[0]);

                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                            activityString);
                    TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, activityString, "Activity");
                }
            }
            else
            {
                string activityString = "DB Read Skipped - no Query configured";

                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                        activityString);
                // A skipped read is recorded through the error trace channel, unlike a skipped
                // write, which is only written to the conversation log.
                TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, activityString);
            }

            // If Write is configured perform that
            if (WriteDefinition != null && !string.IsNullOrEmpty(WriteDefinition.SqlStatement))
            {
                TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, string.Format("Write [{0}]", WriteDefinition.SqlStatement), "Activity");
                // Marks the write as attempted even if it later fails, which the outcome selection
                // below depends on.
                writePerformed = true;
                try
                {
                    writeResult = ExecuteQueryWithTimeout(WriteDefinition.SqlStatement, currentProvider, mediaRecord,
                        WriteDefinition.ParameterVariables, log, dbExtension, queryTimeOut);
                }
                catch (Exception ex)
                {
                    var EventString = string.Format("{0} - DB Write on IDatabaseExtension at [{1}] ERROR. \r\n {2}",
                        this, DataProviderName, ex.ToString());
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, EventString);
                    TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);

                    // A write exception is returned even when the read succeeded, so the read
                    // result is discarded and FailureBranch runs.
                    return ex;
                }

                // For writes, an empty DataSet with no tables counts as success. Only null, or an
                // ExecuteReaderException column in the first table, counts as failure.
                if (!IsWriteSuccessful(writeResult))
                {
                    if (ContainsException(writeResult))
                    {
                        var EventString = string.Format("{0} - DB Write on Data Provider {1} FAILED, Exception occurred in the provider {2} .", this, DataProviderName, writeResult.Tables[0].Rows[0]["ExecuteReaderException"]);
                        TraceHelper.ConversationLog(this, Level.Warning, mediaRecord, EventString);
                        TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);
                    }
                    else
                    {
                        var EventString = string.Format("{0} - DB Write on Data Provider {1} FAILED.", this, DataProviderName);
                        TraceHelper.ConversationLog(this, Level.Warning, mediaRecord, EventString);
                        TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, EventString);
                    }
                }
                else
                {
                    var ActivityString = "DB Write Successful!";
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                        ActivityString);
                    TraceHelper.DbTraceLog(this, trackingParticipant, mediaRecord, ActivityString, "Activity");
                }
            }
            else
            {
                var ActivityString = string.Format("DB Write Skipped - no Query configured");

                TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                        ActivityString);
            }

            // set result to be returned from the activity
            // Ignore exceptions from read and use the write results, otherwise use read result, otherwise use write result
            if (readPerformed && writePerformed)
            {
                // If either DataSet is null, outcomeResult stays null and EndExecute takes
                // FailureBranch.
                if (readResult != null && writeResult != null)
                {
                    // A failed write wins so its failure reaches EndExecute. Otherwise the read
                    // DataSet is returned so its rows drive the SuccessBranch loop.
                    if (!IsWriteSuccessful(writeResult))
                    {
                        outcomeResult = writeResult;
                    }
                    else
                    {
                        outcomeResult = readResult;
                    }
                }
            }
            else if (readPerformed)
            {
                outcomeResult = readResult;
            }
            else if (writePerformed)
            {
                outcomeResult = writeResult;
            }

            // Null when neither statement was configured, or when both ran and one of them
            // produced no DataSet.
            return outcomeResult;
        }

        /// <summary>
        /// A read must return at least one table, so an empty DataSet counts as a failed read.
        /// </summary>
        static private bool IsReadSuccessful(DataSet result)
        {
            return result != null
                   && result.Tables.Count > 0
                   && !result.Tables[0].Columns.Contains("ExecuteReaderException");
        }

        /// <summary>
        /// Unlike IsReadSuccessful, a non-null DataSet with zero tables passes.
        /// </summary>
        static private bool IsWriteSuccessful(DataSet result)
        {
            return result != null && ((result.Tables.Count == 0) || (result.Tables.Count > 0
                   && !result.Tables[0].Columns.Contains("ExecuteReaderException")));
        }

        /// <summary>
        /// Requires at least one row, so a table that only declares the ExecuteReaderException
        /// column fails IsReadSuccessful but is logged as a plain failure.
        /// </summary>
        static private bool ContainsException(DataSet result)
        {
            return result != null
                   && result.Tables.Count > 0
                   && result.Tables[0].Columns.Contains("ExecuteReaderException")
                   && result.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Copies one result row into call variables using QueryDefinition.ListVariables. If no
        /// mapping wrote &lt;&lt;LastQueryResult&gt;&gt;, that variable is set from the row's first
        /// column.
        /// </summary>
        private void UpdateCallVariables(IMediaRecord mediaRecord, DataRow row)
        {
            bool bUpdatedLastQueryResult = false;

            // Position comes from the row's own table. Example: the third row of five logs "(3 of
            // 5)".
            TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                string.Format("Updating CallVariables for Row ({0} of {1}) ...", row.Table.Rows.IndexOf(row) + 1, row.Table.Rows.Count));

            // Each mapping is handled on its own, so a missing column or a null value only skips
            // that one variable.
            foreach (var item in QueryDefinition.ListVariables)
            {
                if (!string.IsNullOrEmpty(item.ColumnName))
                {
                    string columnKey = item.ColumnName.Trim();
                    // Column names are trimmed before lookup. Missing columns, null values and
                    // DBNull values are logged as warnings and leave the variable unchanged.
                    if (row != null && row.Table.Columns.Contains(columnKey) && row[columnKey] != null && row[columnKey] != DBNull.Value)
                    {
                        // Variables are found by reference id. When the lookup fails, the raw
                        // value is still written under that id below, without any type conversion.
                        var SystemVariable = mediaRecord.GetVariable(item.VariableRefId);

                        if (SystemVariable != null)
                        {
                            UpdateVariableData(SystemVariable, mediaRecord, row[columnKey]);

                            // Records that a mapping targets the <<LastQueryResult>> variable, so
                            // the automatic fallback below is skipped.
                            if (SystemVariableConstants.CallVariableMapping["<<LastQueryResult>>"] == item.VariableRefId)
                                bUpdatedLastQueryResult = true;
                        }
                        else
                        {
                            TraceHelper.ConversationLog(this, Level.Warning, mediaRecord, "item.VariableRefId {0} could not be found in media record", item.VariableRefId);
                            mediaRecord.UpdateVariableData(item.VariableRefId, row[columnKey]);
                        }
                    }
                    else
                    {
                        TraceHelper.ConversationLog(this, Level.Warning, mediaRecord,
                        string.Format("{0} - DB Query Setting variable {1} value was null or column {2} didnt exist.", this, item.VariableRefId, item.ColumnName));
                    }
                }
                else
                {
                    TraceHelper.ConversationLog(this, Level.Warning, mediaRecord,
                        string.Format("{0} - DB Query Setting variable {1} value was null or column {2} didnt exist.", this, item.VariableRefId, item.ColumnName));
                }
            }

            // Automatically set LastQueryResult to be the first value in the table if the activity didnt 
            // specifically set it.  This is used when we arent returning back to this activity and instead 
            // setting it as the next query element
            if (!bUpdatedLastQueryResult)
            {
                try
                {
                    // First column isnt always the match
                    var Key = row.Table.Columns[0].ColumnName;
                    // Matches mappings whose column name is exactly the first column's name,
                    // without trimming. SingleOrDefault throws if more than one mapping matches,
                    // and the catch below logs that.
                    var FirstVariable = (QueryDefinition.ListVariables ?? Enumerable.Empty<VariableColumnMapping>()).SingleOrDefault
                    (
                        lv => lv != null && lv.ColumnName == Key
                    );

                    // With a matching mapping, the first column's value is stored using that
                    // variable's type, format and mask settings. If the mapped variable itself is
                    // missing, nothing is written.
                    if (FirstVariable != null)
                    {
                        var SystemVariable = mediaRecord.GetVariable(FirstVariable.VariableRefId);
                        if (SystemVariable != null)
                        {
                            // Stores the first column's value rather than the mapped variable's
                            // current data, but formatted as that variable would be.
                            mediaRecord.UpdateVariableData("<<LastQueryResult>>",
                                row.ItemArray[0], SystemVariable.VariableType, SystemVariable.DateFormatType,
                                SystemVariable.TimeFormatType, SystemVariable.FormatCurrencyType,
                                SystemVariable.MaskType, SystemVariable.NumberOfCharacterToShow);

                            var result = mediaRecord.GetVariable(SystemVariableConstants.CallVariableMapping["<<LastQueryResult>>"]);

                            TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                                string.Format("Automatically Setting LastQueryResult to {0}", (result == null ? "NULL" : result.MaskedData)));
                        }
                    }
                    else
                    {
                        TraceHelper.ConversationLog(this, Level.Debug, mediaRecord,
                                string.Format("Automatically Setting LastQueryResult to {0}", row.ItemArray[0]));
                        // With no mapping for the first column, its raw value is stored
                        // unformatted.
                        mediaRecord.UpdateVariableData("<<LastQueryResult>>", row.ItemArray[0]);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here does not stop ScheduleNextAction or ExecuteQuery, since the
                    // exception is logged and swallowed.
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord,
                        "Error Setting LastQueryResult:");
                    TraceHelper.ConversationLog(this, mediaRecord, ex, true);
                }
            }
        }

        /// <summary>
        /// Converts one database value to suit the target variable's type before storing it. Errors
        /// are logged and swallowed, so one bad value does not stop the remaining mappings.
        /// </summary>
        private void UpdateVariableData(LittleCallVariable variable, IMediaRecord mediaRecord, object dbData)
        {
            try
            {
                TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                    string.Format("Updating Variable [{0}|{1}]...", variable.ID, variable.Name));

                // Integer and phone number variables, unless currency, are stored as whole-number
                // text.
                if (!variable.IsCurrency() &&
                         ((variable.VariableType == VariableType.Integer) || (variable.VariableType == VariableType.PhoneNumber)
                         || (variable.VariableType == VariableType.PhoneNumber)))
                {
                    double d = 0;
                    // A value that does not parse leaves d at 0, so the variable becomes "0".
                    double.TryParse(dbData.ToString(), out d);
                    // "f0" rounds to no decimal places. Example: a database value 42.6 is stored
                    // as "43".
                    mediaRecord.UpdateVariableData(variable.ID, d.ToString("f0"));
                }
                else if (variable.VariableType == VariableType.DateTime)
                {
                    DateTime dateTime = DateTime.MinValue;
                    // A real DateTime is stored as is. Text that DateTime.TryParse accepts is
                    // re-read with the variable's date and time formats, and anything else stores
                    // DateTime.MinValue.
                    if (dbData is DateTime)
                    {
                        dateTime = (DateTime)dbData;
                    }
                    else if (DateTime.TryParse(dbData.ToString(), out dateTime))
                    {
                        // TryParse is only a gate here. The stored value comes from
                        // TelephonyHelper using the variable's DateFormatType and TimeFormatType.
                        dateTime = TelephonyHelper.ConvertToDateTime(dbData.ToString(), variable.DateFormatType, variable.TimeFormatType);
                    }
                    mediaRecord.UpdateVariableData(variable.ID, dateTime);
                }
                else
                {
                    // Every other variable type receives the raw database value.
                    mediaRecord.UpdateVariableData(variable.ID, dbData);

                    // These lookups run for every such update, and an exception from them or from
                    // the provider is caught by the outer handler after the value above was
                    // already stored.
                    Guid IdVariableID = mediaRecord.GetVariable("<<SalesforceId>>").ID;
                    Guid UrlVariableID = mediaRecord.GetVariable("<<SalesforceUrl>>").ID;
                    DatabaseProvider currentProvider = mediaRecord.GetEntityCache().GetDevice<DatabaseProvider>(DataProviderId);

                    // When the updated variable is <<SalesforceId>>, <<SalesforceUrl>> is also set
                    // to the provider's Url, a slash and the value. Example: Url "base" and value
                    // "7" give "base/7".
                    if (variable.ID == IdVariableID)
                    {
                        Logger.Log(Level.Debug, "Setting SalesforceUrl Variable to \"{0}\"", currentProvider.Url + "/" + dbData.ToString());
                        mediaRecord.UpdateVariableData(UrlVariableID, string.Concat(currentProvider.Url, @"/", dbData.ToString()));
                    }
                }

                // Masked variables are logged through MaskedData so the unmasked value stays out
                // of the conversation log.
                if (variable.MaskType == VariableMaskType.NoMask)
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                        string.Format("Updated Variable [{0}|{1}] with Value [{2}]", variable.ID, variable.Name, variable.Data == null ? "NULL" : variable.Data.ToString()));
                else
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord,
                        string.Format("Updated Variable [{0}|{1}] with Value [{2}]", variable.ID, variable.Name, variable.MaskedData));
            }
            catch (Exception ex)
            {
                // The variable keeps whatever value was stored before the failure.
                TraceHelper.ConversationLog(this, Level.Error, mediaRecord,
                    string.Format("Error occurred while Updating [{0}|{1}]:", variable.ID, variable.Name));
                TraceHelper.ConversationLog(this, mediaRecord, ex, true);
            }
        }

        /// <summary>
        /// Raises or clears the missing-device alarm for this activity's provider. The message
        /// carries the provider id so each provider's alarm is identified.
        /// </summary>
        private void RaiseClearDBQueryAlarm(bool raise, string device, IMediaRecord mediaRecord)
        {
            try
            {
                string additionalInfo = string.Format("DataProvider {0} {1}.", DataProviderId, Resources.MissingCallflowDevice);

                if (raise)
                {
                    // mAlarmProvider comes from BeginExecute. If no alarm extension was registered
                    // it is null, and the resulting exception is caught and logged below.
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmMissingCallflowDevice, additionalInfo);
                }
                else
                {
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmMissingCallflowDevice, additionalInfo);
                }
            }
            catch (Exception ex)
            {
                // Alarm failures never stop the query from running.
                TraceHelper.ConversationLog(this, mediaRecord, ex);
            }

        }
        #region Bookmark methods

        /// <summary>
        /// Reports design-time configuration errors through CacheError when metadata is cached.
        /// Virtual so subclasses can add checks.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // A provider has to be chosen, since ExecuteQuery looks it up by this id.
            if (DataProviderId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.ErrorDataProviderNotSelected);
            }

            // At least one of the read and write statements must be non-empty.
            if ((QueryDefinition == null || string.IsNullOrEmpty(QueryDefinition.SqlStatement))  &&
                (WriteDefinition == null || string.IsNullOrEmpty(WriteDefinition.SqlStatement)))
            {
                CacheError(aMetadata, Resources.ErrorQueryNotSelected);
            }
        }

        /// <summary>
        /// Returns the success and failure handlers that support bookmarks, from zero to two
        /// entries, so bookmarks can be routed into them.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            List<IBookmarkable> children = new List<IBookmarkable>();

            if (SuccessBranch.Handler is IBookmarkable)
                children.Add(SuccessBranch.Handler as IBookmarkable);
            
            if (FailureBranch.Handler is IBookmarkable)
                children.Add(FailureBranch.Handler as IBookmarkable);

            return children;
        }

        /// <summary>
        /// Resuming on the activity's own bookmark runs Execute again. A bookmark owned by a branch
        /// handler restarts that branch, and an unknown bookmark throws.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // The activity's own bookmark means the whole query is run again rather than reusing
            // earlier rows.
            if (bookmark.Equals(this.Bookmark))
            {
                //Part of reschedule - re-execute the event
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                if (Object.ReferenceEquals(this[bookmark], SuccessBranch.Handler))
                {
                    // Rows kept from the last query. A resumed SuccessBranch loop restarts from
                    // the first row, not from where the cursor stopped.
                    var node = LastQueryResults.Get(context);
                    if (node != null)
                    {
                        if (node.Count > 0)
                        {
                            TraceHelper.ConversationLog(this, Level.Debug, MediaRecord.Get(context),
                                    "Resumed SuccessBranch Loop");

                            // Resetting the cursor lets ScheduleNextAction map the first row again
                            // before the branch runs.
                            LastQueryResult.Set(context, node.First);
                            ScheduleNextAction(SuccessBranch, context);
                        }
                        else
                        {
                            // With an empty row list nothing is scheduled, so control returns to
                            // the parent.
                            TraceHelper.ConversationLog(this, Level.Debug, MediaRecord.Get(context),
                                    "Resumed SuccessBranch Loop with Empty internal LastQueryResults - Skipping loop and returning to Parent");
                        }
                    }
                    else
                        throw new InvalidOperationException("QueryActivity attempted to Resume the SuccessBranch Loop with NULL internal LastQueryResults"); 
                }
                else if (Object.ReferenceEquals(this[bookmark], FailureBranch.Handler))
                    ScheduleNextAction(FailureBranch, context);
            }
            else
            {
                //Call Manager couldnt resume the bookmark they were told about.
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #endregion Bookmark methods
    }
}
