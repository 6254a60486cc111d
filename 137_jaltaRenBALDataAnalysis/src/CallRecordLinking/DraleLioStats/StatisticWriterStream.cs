/*
 * Writes call statistics and raw reporting events to the statistical database by one of three
 * routes. The first runs a stored-procedure command directly. The second queues the command's text
 * in memory, where a background task forwards it to a local MSMQ queue. The third appends a
 * delimited line to a per-table file that BulkCopy later loads with SqlBulkCopy. The Insert
 * methods pick direct execution or the in-memory queue from the static mUseMSMQ flag, and the
 * BulkInsert methods write through m_Streams, so BulkCopy (or Close) must run after them to flush
 * the files. All instances share the queue, the worker task and its cancellation source as static
 * state, and constructing an instance restarts the worker when MSMQ mode is on and on-demand
 * summarize mode is off. DeleteEventStats clears a date range from the fact tables through stored
 * procedures chosen by Global flags.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Messaging;
using System.Threading;
using System.Threading.Tasks;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Reporting.Data;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;
using Task = System.Threading.Tasks.Task;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    /// <summary>
    /// Holds one writer per destination table for the bulk path, plus the shared MSMQ state for the
    /// queued path, so a single instance can serve both routes.
    /// </summary>
    public class StatisticWriterStream
    {
        /// <summary>
        /// A local private MSMQ queue path. The worker sends to it, and both StopMsmqWorkerThread
        /// and the worker purge it whenever they open it.
        /// </summary>
        const string c_CONSOLIDATED_REPORTING_QUEUE = @".\Private$\ElderixConsolidatedFiling";
        /// <summary>
        /// Longest group number written to the raw-event row. Longer values are cut to this many
        /// characters after escaping in the SQL path, and without escaping in the bulk path.
        /// </summary>
        const int c_MAX_WRITABLE_GROUP_NUMBER_LENGTH = 500;
		/// <summary>
		/// Cap applied by GetRawEventStringValue after its comma and angle-bracket rewriting, so
		/// any inserted comma tags count toward these 500 characters.
		/// </summary>
		const int c_MAX_CR_TRACE_RAWEVENT = 500;
        /// <summary>
        /// Longest queue number written to the raw-event row. It is applied in the same way as the
        /// group-number cap, but is 320 characters instead of 500.
        /// </summary>
        const int c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH = 320;

        /// <summary>
        /// Subfolder under the install directory that holds the bulk files. It keeps its trailing
        /// backslash so it can be appended directly to a directory path ending in one.
        /// </summary>
        const string m_dataFilesFolder = "Summarize\\";
        /// <summary>
        /// Each table-name constant serves three roles: the file name on disk, the m_Streams key,
        /// and the SqlBulkCopy destination table. Renaming one therefore changes all three at once.
        /// </summary>
        const string m_InteractionFactsTable ="InteractionFacts";
        const string m_CustomerFactsTable = "CustomerFacts";
        const string m_DeviceCallTable = "DeviceFacts";
        const string m_QueueCallTable = "QueueFacts";
        const string m_ClassificationFactsTable = "ClassificationFacts";
		const string m_DralelioRawReportingEventTable = "DralelioRawReportingEvent";
   
        /// <summary>
        /// Maps a table name to its open bulk file. GetCreateStream adds an entry on the first
        /// write for that table, and ProcessBulkCopy or Close removes it.
        /// </summary>
        Dictionary<string, StatStream> m_Streams;
        /// <summary>
        /// Derived by swapping the catalog name in the shared connection string. The swap happens
        /// only when the exact text "Initial Catalog=ZENVAFENData;" appears, including the trailing
        /// semicolon. Any other spelling or casing leaves the string unchanged, so bulk copies
        /// would go to whatever catalog it already names.
        /// </summary>
        private string m_ConnectionString = ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;");

        /// <summary>
        /// Copied from Global.IsOnDemandSummarizeMode when the instance is created. Later changes
        /// to the global value are not reflected here.
        /// </summary>
        public bool IsBulk = Global.IsOnDemandSummarizeMode;

        /// <summary>
        /// These fields are static, so every instance shares them. Constructing a second writer
        /// resets the mode flag and the worker for all existing instances.
        /// </summary>
        static bool mUseMSMQ;
        /// <summary>
        /// Holds command strings produced by the Insert methods in MSMQ mode until the worker sends
        /// them. Producers always reach it through this static field, so after the worker swaps in
        /// a new queue, new strings land in the new one.
        /// </summary>
        static ConcurrentQueue<string> mConsolidatedQueue;
        /// <summary>
        /// Tracks the single worker task that start and stop act on. A worker that has been
        /// replaced is not tracked here any more.
        /// </summary>
        static Task mMSMQWorker = null;
        /// <summary>
        /// Shared by both warnings in CanFlushToMsmq, so at most one of either warning is logged
        /// per five minutes across all instances.
        /// </summary>
        private static DateTime mLastTimeOfMsmqThreadWarning = DateTime.MinValue;
        /// <summary>
        /// Replaced on every start. The worker compares its own token with this field on exit to
        /// tell whether it is still the current worker.
        /// </summary>
        static CancellationTokenSource mMSMQWorkerCancellationTokenSource;

        /// <summary>
        /// Defaults to the direct SQL path. Because mUseMSMQ is static, creating this instance also
        /// switches every existing instance to direct execution.
        /// </summary>
        public StatisticWriterStream()
            : this(false)
        {
        }

        /// <summary>
        /// When useMSMQ is false, a worker started by an earlier instance is not stopped, because
        /// StartMsmqWorkerThread only stops the worker inside its MSMQ branch.
        /// </summary>
        public StatisticWriterStream(bool useMSMQ)
        {
            mUseMSMQ = useMSMQ;
            m_Streams = new Dictionary<string, StatStream>();
            // Creates the shared in-memory queue once. Later instances keep it, so strings already
            // queued are still sent by the worker.
            if (mConsolidatedQueue == null)
                mConsolidatedQueue = new ConcurrentQueue<string>();
            // Runs on every construction. In MSMQ mode, creating a second instance cancels the
            // previous worker and purges the MSMQ queue before starting a new worker.
            StartMSMQ();
        }

        /// <summary>
        /// Catches every exception from starting the worker, including errors from opening or
        /// purging the queue, logs it, and returns false. Otherwise it returns the result of
        /// StartMsmqWorkerThread.
        /// </summary>
        public bool StartMSMQ()
        {
            try
            {
                return StartMsmqWorkerThread();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, ex);
            }

            return false;
        }

        /// <summary>
        /// Returns true in every branch, including on-demand mode where nothing is started or
        /// logged. A false result can only come from the exception path in StartMSMQ.
        /// </summary>
        public bool StartMsmqWorkerThread()
        {
            if (mUseMSMQ && !Global.IsOnDemandSummarizeMode)
            {
                // Stopping first means only one worker is tracked at a time. The earlier worker is
                // cancelled and waited on for up to a second before a new one is created.
                StopMsmqWorkerThread();
                Logger.Log(Level.HIGH, "VoiceDeviceStatStream :: STARTING MSMQ WORKER THREAD...");
                // A fresh source is needed because a cancelled CancellationTokenSource stays
                // cancelled and cannot be reused.
                mMSMQWorkerCancellationTokenSource = new CancellationTokenSource();
                // The lambda reads the static source again when the task actually runs. If another
                // start replaced the source in the meantime, this worker picks up the newer token.
                // Passing the token to StartNew also keeps a task cancelled before it starts from
                // ever running.
                mMSMQWorker = Task.Factory.StartNew(() => { MsmqWorkerThread(mMSMQWorkerCancellationTokenSource.Token); }, mMSMQWorkerCancellationTokenSource.Token);
            }
            else if (!Global.IsOnDemandSummarizeMode)
            {
                Logger.Log(Level.HIGH, "Using SQL Stream");
            }

            return true;
        }

        /// <summary>
        /// Always opens and purges the MSMQ queue first, even when no worker exists. Every start
        /// therefore discards messages still waiting in MSMQ. It returns true unless opening the
        /// queue throws.
        /// </summary>
        public bool StopMsmqWorkerThread()
        {
            GetCreateMSMQ(c_CONSOLIDATED_REPORTING_QUEUE);
            // A worker that is still waiting to run is cancelled too.
            if (mMSMQWorkerCancellationTokenSource != null && mMSMQWorker != null && !mMSMQWorker.IsCompleted)
            {
                Logger.Log(Level.ERROR, "VoiceDeviceStatStream :: STOPPING MSMQ WORKER THREAD...");
                // After cancelling, the caller waits on the task handle for at most one second.
                // Because the worker can be sleeping for up to a second, it may still be running
                // when this method returns.
                mMSMQWorkerCancellationTokenSource.Cancel();
                ((IAsyncResult)mMSMQWorker).AsyncWaitHandle.WaitOne(1000);
            }

            return true;
        }

        /// <summary>
        /// Gets the queue from the shared setup helper and then purges it, which removes all
        /// messages currently held in that MSMQ queue.
        /// </summary>
        private static MessageQueue GetCreateMSMQ(string queueName)
        {
            var ret = MessageQueueUtilities.SetupQueue(queueName, null, null, false);
            ret.Purge();
            return ret;
        }

        /// <summary>
        /// Counts only TaskStatus.Running. A worker that is created or waiting to run, or one that
        /// has faulted or completed, is reported as not running.
        /// </summary>
        public bool IsMsmqWorkerThreadRunning()
        {
            return (mMSMQWorkerCancellationTokenSource != null && mMSMQWorker != null && mMSMQWorker.Status == TaskStatus.Running);
        }

        /// <summary>
        /// Loops until its token is cancelled. On each pass it either drains the whole in-memory
        /// queue into MSMQ, when the throttle deadline has passed, or only chooses how long to
        /// sleep.
        /// </summary>
        private void MsmqWorkerThread(CancellationToken cancelToken)
        {
            
            // Starting at MinValue makes the first pass flush at once, because any current time is
            // later.
            DateTime flushMsmqTime = DateTime.MinValue;
            // The throttle is read once when the worker starts. A changed
            // InlineTraceFilingThrottle setting takes effect only after the worker is restarted.
            TimeSpan flushMsmqThrottle = TimeSpan.FromSeconds(StatisticGlobal.Settings.InlineTraceFilingThrottle);
            // Purges the MSMQ queue again as the worker opens it, after the purge already done by
            // StopMsmqWorkerThread.
            var queue = GetCreateMSMQ(c_CONSOLIDATED_REPORTING_QUEUE);
            while (!cancelToken.IsCancellationRequested)
            {
                // Used when no flush is due and nothing is waiting in the queue.
                int sleepTime = 250;
                try
                {
                    string msg = null;
                    // The deadline comparison uses local time. A clock change moves the next flush
                    // earlier or later by the same amount.
                    if (DateTime.Now > flushMsmqTime)
                    {
                        // Keeps dequeuing while producers add items, so a steady stream of
                        // enqueues can extend one flush beyond the throttle interval.
                        while (mConsolidatedQueue.Count > 0)
                        {
                            // TryDequeue can return false if another consumer took the item, and
                            // null entries are skipped rather than sent.
                            if (mConsolidatedQueue.TryDequeue(out msg) && msg != null)
                            {
                                // Each command string becomes the body of one MSMQ message. If
                                // Send throws, the string already dequeued is not put back and is
                                // not sent.
                                queue.Send(new Message(msg));
                            }
                        }
                        // The result of the three clamping lines always falls between 100 and 1000
                        // ms. For example, if the deadline was passed by 300 ms, the worker sleeps
                        // 700 ms; if it was passed by 1500 ms, the value of -500 is raised to 100.
                        sleepTime = 1000 - (int)(DateTime.Now - flushMsmqTime).TotalMilliseconds;// we want to write every second
                        sleepTime = System.Math.Min(sleepTime, 1000);// At most - write every second
                        sleepTime = System.Math.Max(sleepTime, 100);// Avoid spinning out
                        // The next flush is allowed only after the configured throttle has elapsed
                        // from now. With a 5-second throttle, a flush at 10:00:00 blocks the next
                        // one until after 10:00:05.
                        flushMsmqTime = DateTime.Now + flushMsmqThrottle;
                    }
                    else if (mConsolidatedQueue.Count > 0)
                    {
                        // When items are waiting but the throttle has not expired, the worker
                        // polls every 100 ms instead of 250 ms, so it notices the deadline sooner.
                        sleepTime = 100;// We will write again sooner if there are messages in the queue
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged and the loop continues. The sleep in finally still runs,
                    // so a failing Send is retried no faster than once per sleep period.
                    Logger.Log(e);
                }
                finally { Thread.Sleep(sleepTime); }
            }
            //when leaving the thread check the queue for any records that have not yet been flushed
            if (cancelToken == mMSMQWorkerCancellationTokenSource.Token && mConsolidatedQueue.Count > 0)
            {
                // Unless a newer worker has taken over, anything still queued after cancellation
                // is discarded below. Per the message
                // text, that day's statistics then need resummarizing.
                Logger.Log(Level.ERROR, "VoiceDeviceStatStream :: The Consolidated Reporting Queue has been cancelled and there are still {0} items in the queue for real time filing. The day will have to be resummarized in order for reports to be accurate. Nightly maintenance will also correct the data.", mConsolidatedQueue.Count);
                // Replacing the static queue drops the leftover strings. Producers that enqueue
                // afterwards write into the new empty queue.
                mConsolidatedQueue = new ConcurrentQueue<string>();
            }
        }

        /// <summary>
        /// Returns true whenever MSMQ mode is off or on-demand mode is on. In MSMQ mode it returns
        /// false while the worker is not in the Running state.
        /// </summary>
        private bool CanFlushToMsmq()
        {
            if (mUseMSMQ && !Global.IsOnDemandSummarizeMode)
            {
                if (!IsMsmqWorkerThreadRunning())
                {
                    // The five-minute window rate-limits the warning, so repeated calls log it
                    // once per window instead of once per record.
                    if (mLastTimeOfMsmqThreadWarning == DateTime.MinValue || (DateTime.Now - mLastTimeOfMsmqThreadWarning) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.WARNING, new Token(typeof(StatisticWriterStream)), "Consolidated Reporting Msmq Worker thread is not running. Data will not be flushed.");
                        mLastTimeOfMsmqThreadWarning = DateTime.Now;
                    }
                    return false;
                }
                
                // MSMQFilingTypeEnabled returns true, so this branch is reached only if that
                // method is changed.
                if (!MSMQFilingTypeEnabled())
                {
                    if (mLastTimeOfMsmqThreadWarning == DateTime.MinValue || (DateTime.Now - mLastTimeOfMsmqThreadWarning) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.WARNING, new Token(typeof(StatisticWriterStream)), string.Format("Consolidated Reporting MSMQ writing has been disabled. Consolidated Reporting data will not be flushed."));
                        mLastTimeOfMsmqThreadWarning = DateTime.Now;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a constant true, so the filing type never disables MSMQ writing.
        /// </summary>
        private bool MSMQFilingTypeEnabled()
        {
            return true;
        }

        /// <summary>
        /// Treats a fact as valid only when both StartTime and EndTime differ from
        /// DateTime.MinValue. Either one left at its default makes the fact invalid.
        /// </summary>
        bool IsValid(InteractionFacts iFacts)
        {
            return (iFacts.StartTime != DateTime.MinValue) &&
                    (iFacts.EndTime != DateTime.MinValue);
        }

        /// <summary>
        /// Returns true both when the fact is sent and when it is rejected as invalid, because
        /// success is set after the if/else. It returns false only when building, executing or
        /// enqueuing throws.
        /// </summary>
        public bool InsertInteractionFactStats(InteractionFacts interactionFact)
        {
            bool success = false;
            try
            {
                // Invalid facts are only logged as a warning. Nothing is executed or queued for
                // them.
                if (IsValid(interactionFact)) 
                {
                    // Empty Guids and MinValue dates become SQL nulls. String fields go through
                    // GetStringValue, so empty strings also become null and other text is escaped.
                    Cmd_proc_InsertUpdateInteractionFacts cmd = new Cmd_proc_InsertUpdateInteractionFacts
                    {
                        InteractionID = (interactionFact.InteractionID == Guid.Empty) ? SqlGuid.Null : interactionFact.InteractionID,
                        StartTime = (interactionFact.StartTime == DateTime.MinValue) ? SqlDateTime.Null : interactionFact.StartTime,
                        EndTime = (interactionFact.EndTime == DateTime.MinValue) ? SqlDateTime.Null : interactionFact.EndTime,
                        DNIS = GetStringValue(interactionFact.DNIS),
                        ANI = GetStringValue(interactionFact.ANI),
                        CallerID = GetStringValue(interactionFact.CallerID)
                    };

                    // The route depends only on mUseMSMQ. In MSMQ mode the command text is queued
                    // for the worker, otherwise the procedure runs immediately on the caller's
                    // thread.
                    if(mUseMSMQ)
                        mConsolidatedQueue.Enqueue(cmd.ToString());
                    else cmd.Execute();
                }
                else
                {
                    // The warning includes the interaction id, so the rejected fact can be traced
                    // in the log.
                    ElderixCreditingHelper.LogMessage(Level.WARNING, String.Format("StatisticWriterStream.InsertInteractionFactStats Invalid Interaction Start and End time of interaction are MinValue. Interaction id [{0}]", interactionFact.InteractionID));
                }
                success = true;
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertInteractionFactStats Failed to insert InteractionFacts [{0}]", ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Copies every QueueFacts field into the procedure command. Only the two Guid keys and the
        /// four offered timestamps are converted to SQL nulls; numbers and strings pass through
        /// unchanged. Returns false only on an exception.
        /// </summary>
        public bool InsertQueueFactStats(QueueFacts queueFact)
        {
            bool success = false;
            try
            {
                // Unlike the interaction and customer commands, the string fields here
                // (destinations and agent groups) are not passed through GetStringValue, so they
                // are neither escaped nor converted to null.
                Cmd_proc_InsertUpdateQueueFacts cmd = new Cmd_proc_InsertUpdateQueueFacts
                {
                    QueueInteractionKey = (queueFact.QueueInteractionKey == Guid.Empty) ? SqlGuid.Null : queueFact.QueueInteractionKey,
                    InteractionKey = (queueFact.InteractionKey == Guid.Empty) ? SqlGuid.Null : queueFact.InteractionKey,
                    NodeID = queueFact.NodeID,
                    QueueID = queueFact.QueueID,
                    TimeToAnswer = queueFact.TimeToAnswer,
                    AnswerCount = queueFact.AnswerCount,
                    RequeueCount = queueFact.RequeueCount,
                    AbandonCount = queueFact.AbandonCount,
                    TimeToAbandon = queueFact.TimeToAbandon,
                    InterflowCount = queueFact.InterflowCount,
                    TimeToInterflow = queueFact.TimeToInterflow,
                    InterflowDestination = queueFact.InterflowDestination,
                    UnavailableCount = queueFact.UnavailableCount,
                    UnavailableDestination = queueFact.UnavailableDestination,
                    AnsweringAgentGroup = queueFact.AnsweringAgentGroup,
                    AgentGroup1 = queueFact.AgentGroup1,
                    AgentGroup2 = queueFact.AgentGroup2,
                    AgentGroup3 = queueFact.AgentGroup3,
                    AgentGroup4 = queueFact.AgentGroup4,
                    OfferedToAgentGroup1TimeStamp = (queueFact.OfferedToAgentGroup1TimeStamp == DateTime.MinValue) ? SqlDateTime.Null : queueFact.OfferedToAgentGroup1TimeStamp,
                    OfferedToAgentGroup2TimeStamp = (queueFact.OfferedToAgentGroup2TimeStamp == DateTime.MinValue) ? SqlDateTime.Null : queueFact.OfferedToAgentGroup2TimeStamp,
                    OfferedToAgentGroup3TimeStamp = (queueFact.OfferedToAgentGroup3TimeStamp == DateTime.MinValue) ? SqlDateTime.Null : queueFact.OfferedToAgentGroup3TimeStamp,
                    OfferedToAgentGroup4TimeStamp = (queueFact.OfferedToAgentGroup4TimeStamp == DateTime.MinValue) ? SqlDateTime.Null : queueFact.OfferedToAgentGroup4TimeStamp,
                    TransferInFromQueue = queueFact.TransferInFromQueue,
                    TransferInFromDevice = queueFact.TransferInFromDevice,
                    TransferInCount = queueFact.TransferInCount,
                    TransferInIsBlindTransfer = queueFact.TransferInIsBlindTransfer,
                    TransferInIsSupervisedTransfer = queueFact.TransferInIsSupervisedTransfer,
                    TransferInIsConsultationOnly = queueFact.TransferInIsConsultationOnly,
                    TransferInIsConference = queueFact.TransferInIsConference,
                    DateKey = queueFact.DateKey,
                    TimeKey = queueFact.TimeKey,
                    Junk = queueFact.Junk,
                    NoReply = queueFact.NoReply
                };

                if (cmd != null)
                {
                    // The same mUseMSMQ switch as the other Insert methods decides between queuing
                    // the command text and executing it directly.
                    if(mUseMSMQ)
                        mConsolidatedQueue.Enqueue(cmd.ToString());
                    else cmd.Execute();
                }

                success = true;
            }
            catch (Exception ex)
            {
                // The full exception text is logged, and the method returns false with nothing
                // sent.
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertQueueFactStats Failed to insert QueueFacts [{0}]", ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Customer facts have no validity check. Every call builds and sends a command unless an
        /// exception occurs, in which case it returns false.
        /// </summary>
        public bool InsertCustomerFactStats(CustomerFacts customerFact)
        {
            bool success = false;
            try
            {
                // Only CallerNumber goes through GetStringValue. The four timestamps left at
                // MinValue become SqlDateTime.Null.
                Cmd_proc_InsertUpdateCustomerFacts cmd = new Cmd_proc_InsertUpdateCustomerFacts
                {
                    InteractionKey = (customerFact.InteractionKey == Guid.Empty) ? SqlGuid.Null : customerFact.InteractionKey,
                    CallerNumber = GetStringValue(customerFact.CallerNumber),
                    IsInternal = customerFact.IsInternal,
                    HoldDuration = customerFact.HoldDuration,
                    HoldCount = customerFact.HoldCount,
                    OfferedTimeStamp = (customerFact.OfferedTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : customerFact.OfferedTimeStamp,
                    AnsweredTimeStamp = (customerFact.AnsweredTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : customerFact.AnsweredTimeStamp,
                    CompletedTimeStamp = (customerFact.CompletedTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : customerFact.CompletedTimeStamp,
                    HangUpTimeStamp = (customerFact.HangUpTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : customerFact.HangUpTimeStamp,
                    DateKey = customerFact.DateKey,
                    TimeKey = customerFact.TimeKey

                };

                // Enqueues or executes by mUseMSMQ. A queued command counts as success even though
                // MSMQ delivery happens later on the worker.
                if(mUseMSMQ)
                    mConsolidatedQueue.Enqueue(cmd.ToString());
                else cmd.Execute();

                success = true;
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertCustomerFactsStats Failed to insert CustomerFacts [{0}]", ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Maps the device fact to the procedure command field by field. The three Guid keys and
        /// the two timestamps become SQL nulls when unset, and every count, duration and flag is
        /// copied as is.
        /// </summary>
        public bool InsertDeviceFactStats(DeviceFacts deviceFact)
        {
            bool success = false;
            try
            {
                // Note the property is spelled HangupTimeStamp on the fact but HangUpTimeStamp on
                // the command. Both spellings must be kept when editing this mapping.
                Cmd_proc_InsertUpdateDeviceFacts cmd = new Cmd_proc_InsertUpdateDeviceFacts
                {
                    DeviceInteractionKey = (deviceFact.DeviceInteractionKey == Guid.Empty) ? SqlGuid.Null : deviceFact.DeviceInteractionKey,
                    InteractionKey = (deviceFact.InteractionKey == Guid.Empty) ? SqlGuid.Null : deviceFact.InteractionKey,
                    QueueInteractionKey = (deviceFact.QueueInteractionKey == Guid.Empty) ? SqlGuid.Null : deviceFact.QueueInteractionKey,
                    NodeID = deviceFact.NodeID,
                    DeviceID = deviceFact.DeviceID,
                    ACDRingingTime = deviceFact.ACDRingingTime,
                    ACDCount = deviceFact.ACDCount,
                    ACDDuration = deviceFact.ACDDuration,
                    ACDHoldCount = deviceFact.ACDHoldCount,
                    ACDHoldDuration = deviceFact.ACDHoldDuration,
                    CustomerHoldCount = deviceFact.CustomerHoldCount,
                    CustomerHoldDuration = deviceFact.CustomerHoldDuration,
                    ACDRequeueCount = deviceFact.ACDRequeueCount,
                    ACDRequeueTime = deviceFact.ACDRequeueTime,
                    ACDDeclineCount = deviceFact.ACDDeclineCount,
                    NonACDRingingTime = deviceFact.NonACDRingingTime,
                    NonACDCount = deviceFact.NonACDCount,
                    NonACDDuration = deviceFact.NonACDDuration,
                    NonACDHoldCount = deviceFact.NonACDHoldCount,
                    NonACDHoldDuration = deviceFact.NonACDHoldDuration,
                    OutCount = deviceFact.OutCount,
                    OutDialtime = deviceFact.OutDialtime,
                    OutDuration = deviceFact.OutDuration,
                    OutHoldCount = deviceFact.OutHoldCount,
                    OutHoldDuration = deviceFact.OutHoldDuration,
                    WorkTimerCount = deviceFact.WorkTimerCount,
                    WorkTimerDuration = deviceFact.WorkTimerDuration,
                    AbandonCount = deviceFact.AbandonCount,
                    AbandonDuration = deviceFact.AbandonDuration,
                    TransferOutCount = deviceFact.TransferOutCount,
                    TransferOutDialTime = deviceFact.TransferOutDialTime,
                    TransferOutConsultDuration = deviceFact.TransferOutConsultDuration,
                    TransferOutConsultHoldCount = deviceFact.TransferOutConsultHoldCount,
                    TransferOutConsultHoldDuration = deviceFact.TransferOutConsultHoldDuration,
                    TransferOutToDevice = deviceFact.TransferOutToDevice,
                    TransferOutToQueue = deviceFact.TransferOutToQueue,
                    TransferOutWasSupervised = deviceFact.TransferOutWasSupervised,
                    TransferOutResultIsTransferred = deviceFact.TransferOutResultIsTransferred,
                    TransferOutResultIsConferenced = deviceFact.TransferOutResultIsConferenced,
                    TransferInCount = deviceFact.TransferInCount,
                    TransferInConsultDuration = deviceFact.TransferInConsultDuration,
                    TransferInConsultHoldCount = deviceFact.TransferInConsultHoldCount,
                    TransferInConsultHoldDuration = deviceFact.TransferInConsultHoldDuration,
                    TransferInFromDevice = deviceFact.TransferInFromDevice,
                    TransferInWasComplete = deviceFact.TransferInWasComplete,
                    TransferInWasSupervised = deviceFact.TransferInWasSupervised,
                    TransferInResultIsConference = deviceFact.TransferInResultIsConference,
                    ConferenceInitiatorDuration = deviceFact.ConferenceInitiatorDuration,
                    ConferenceInitiatorHoldDuration = deviceFact.ConferenceInitiatorHoldDuration,
                    ConferenceInitiatorCount = deviceFact.ConferenceInitiatorCount,
                    ConferenceJoinCount = deviceFact.ConferenceJoinCount,
                    ConferenceJoinDuration = deviceFact.ConferenceJoinDuration,
                    ConferenceJoinHoldDuration = deviceFact.ConferenceJoinHoldDuration,
                    DateKey = deviceFact.DateKey,
                    TimeKey = deviceFact.TimeKey,
                    HangUpTimeStamp = (deviceFact.HangupTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : deviceFact.HangupTimeStamp,
                    CompleteTimeStamp = (deviceFact.CompleteTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : deviceFact.CompleteTimeStamp,
                    RingGroupRingAllCount = deviceFact.RingGroupRingAllCount,
                    RingGroupRingAllRinging = deviceFact.RingGroupRingAllRinging,
                    Junk = deviceFact.Junk,
                    NoReply = deviceFact.NoReply,
                    Parked = deviceFact.Parked,
                    Picked = deviceFact.Picked
                };

                if (cmd != null)
                {
                    // Sent by the same route as the other facts, so device rows reach the database
                    // in call order relative to the others only in direct mode; queued rows depend
                    // on the worker's flush timing.
                    if(mUseMSMQ)
                        mConsolidatedQueue.Enqueue(cmd.ToString());
                    else cmd.Execute();
                }

                success = true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while executing, is logged with its full
                // text, and false is returned.
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertDeviceFactStats Failed to insert DeviceFacts [{0}]", ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Builds the classification command with null Guids and a null CodeEnteredTimeStamp when
        /// unset. AccountCode is passed through without escaping.
        /// </summary>
        public bool InsertClassificationFactStats(ClassificationFacts classificationFact)
        {
            bool success = false;
            try
            {
                Cmd_proc_InsertUpdateClassificationFacts cmd = new Cmd_proc_InsertUpdateClassificationFacts
                {
                    ClassificationID = (classificationFact.ClassificationID == Guid.Empty) ? SqlGuid.Null : classificationFact.ClassificationID,
                    InteractionKey = (classificationFact.InteractionKey == Guid.Empty) ? SqlGuid.Null : classificationFact.InteractionKey,
                    AccountCode = classificationFact.AccountCode,
                    DeviceNodeID = classificationFact.DeviceNodeID,
                    DeviceID = classificationFact.DeviceID,
                    QueueNodeID = classificationFact.QueueNodeID,
                    QueueID = classificationFact.QueueID,
                    CodeEnteredTimeStamp = (classificationFact.CodeEnteredTimeStamp == DateTime.MinValue) ? SqlDateTime.Null : classificationFact.CodeEnteredTimeStamp,
                    DateKey = classificationFact.DateKey,
                    TimeKey = classificationFact.TimeKey
                };

                if (cmd != null)
                {
                    // The same queue-or-execute switch as the other Insert methods.
                    if(mUseMSMQ)
                        mConsolidatedQueue.Enqueue(cmd.ToString());
                    else cmd.Execute();
                }

                success = true;
            }
            catch (Exception ex)
            {
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertClassificationFactStats Failed to insert ClassificationFacts [{0}]", ex.ToString()));
            }

            return success;
        }
		
		/// <summary>
		/// Returns false only for MCDMIX feature events. Every other feature type is filed.
		/// </summary>
		bool ShouldFile(DralelioRawReportingEvent rawEvent)
        {
            // Audio/Video Mixer events are only of use on the AVM so don't filing them in the miccrawreporting event table as they are not useful to other reports
            bool bRetVal = true;

            // The fully qualified global:: path names the FeatureType enum from the reporting
            // library, not any FeatureType inside this namespace.
            if (rawEvent.FeatureType == global::Elderix.DraleLio.Reporting.FeatureType.MCDMIX)
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Files the raw event with no linked interaction: Guid.Empty is passed as the interaction
        /// id.
        /// </summary>
        public bool InsertDralelioRawReportingEvent(DralelioRawReportingEvent rawEvent)
        {
            return InsertDralelioRawReportingEvent(rawEvent, Guid.Empty);
        }

        /// <summary>
        /// Turns null or empty text into null, so the command sends a SQL null. Any other text is
        /// returned as produced by StatStreamHelper.EscapeSingleQuotedString.
        /// </summary>
        string GetStringValue(string field)
        {
            if (String.IsNullOrEmpty(field))
            {
                return null;
            }

            return StatStreamHelper.EscapeSingleQuotedString(field);
        }

		/// <summary>
		/// Prepares free text for the bulk file. It returns null for null or empty input; otherwise
		/// it rewrites PF-prefixed commas, strips angle brackets and cuts the result to 500
		/// characters.
		/// </summary>
		string GetRawEventStringValue(string field)
        {
            if (String.IsNullOrEmpty(field))
            {
                return null;
            }
			// Commas are replaced only when the value begins with "PF". Other values keep their
			// commas as written.
			if (field.StartsWith("PF") && field.Contains(","))
            {
                // For example, "PF1,2<x>" becomes "PF1" + TAG_COMMA + "2<x>" here, and then "PF1"
                // + TAG_COMMA + "2x" after the next step.
                field = field.Replace(",", PFDataReader.TAG_COMMA);
            }
		    // Both angle brackets are removed from every non-empty value, whether or not it begins
		    // with "PF".
		    field = field.Replace(">", "").Replace("<", "");
            // The length check runs after the replacements, so comma tags count toward the limit
            // and a long value may be cut in the middle of a tag.
            if (field.Length > c_MAX_CR_TRACE_RAWEVENT)
            {
                field = field.Substring(0, c_MAX_CR_TRACE_RAWEVENT);
            }			
			return field;
		}		

        /// <summary>
        /// Skipped MCDMIX events return false, which callers cannot tell apart from a failure.
        /// Filed events return true once the command is queued or executed.
        /// </summary>
        public bool InsertDralelioRawReportingEvent(DralelioRawReportingEvent rawEvent, Guid interactionFactID)
        {
            bool success = false;
            try
            {
                // Filtering happens before any string work, so skipped events cost no formatting.
                if (!ShouldFile(rawEvent))
                {
                    return success;
                }

                // Escaping runs before truncation, so the 500-character cap is measured on the
                // escaped text, not the original.
                string GroupNumberResult = GetStringValue(rawEvent.GroupNumber);
                if (GroupNumberResult != null)
                {
                    if (GroupNumberResult.Length > c_MAX_WRITABLE_GROUP_NUMBER_LENGTH)
                    {
                        GroupNumberResult = GroupNumberResult.Substring(0, c_MAX_WRITABLE_GROUP_NUMBER_LENGTH);
                    }
                }

                // Handled like the group number, but capped at 320 characters.
                string QueueNumberResult = GetStringValue(rawEvent.QueueNumber);
                if (QueueNumberResult!= null)
                {
                    if (QueueNumberResult.Length > c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH)
                    {
                        QueueNumberResult = QueueNumberResult.Substring(0, c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH);
                    }
                }
                 
                // Here RawEvent and Subject go through GetStringValue, so they are escaped but not
                // bracket-stripped or capped at 500 as in the bulk path. Unset AnsweredTime,
                // QueuedAtTime, CodeSetTime and OriginalOfferedTime become SqlDateTime.MinValue
                // rather than SQL null. ServerTime falls back to EventTime.
                Cmd_proc_InsertUpdateDralelioRawReportingEvents cmd = new Cmd_proc_InsertUpdateDralelioRawReportingEvents
                {
                    SequenceNumber = rawEvent.SequenceNumber,
                    EventTime = rawEvent.EventTime,
                    ServerTime = (rawEvent.ServerTime == DateTime.MinValue) ? rawEvent.EventTime : rawEvent.ServerTime,
                    EventTimeHourUtcOffSet = rawEvent.EventTimeHourUtcOffSet,
                    EventTimeMinuteUtcOffSet = rawEvent.EventTimeMinuteUtcOffSet,
                    NodeID = rawEvent.NodeID,
                    MonitoredDN = rawEvent.MonitoredDN,
                    EventClass = rawEvent.Class.ToString(),
                    EventType = rawEvent.Type.ToString(),
                    EventState = rawEvent.State.ToString(),
                    EventCause = rawEvent.Cause.ToString(),
                    CallID = GetStringValue(rawEvent.CallID),
                    GlobalCallID = GetStringValue(rawEvent.GlobalCallID),
                    PrimaryCallID = GetStringValue(rawEvent.PrimaryCallID),
                    SecondaryCallID = GetStringValue(rawEvent.SecondaryCallID),
                    FeatureState = rawEvent.FeatureState.ToString(),
                    FeatureType = rawEvent.FeatureType.ToString(),
                    GroupNumber = GroupNumberResult,
                    AnsweredTime = ((rawEvent.AnsweredTime==DateTime.MinValue) ? SqlDateTime.MinValue : rawEvent.AnsweredTime),
                    QueuedAtTime = ((rawEvent.QueuedAtTime==DateTime.MinValue) ? SqlDateTime.MinValue : rawEvent.QueuedAtTime),
                    CallerNumber = GetStringValue(rawEvent.CallerNumber),
                    CallerName = GetStringValue(rawEvent.CallerName),
                    CalledNumber = GetStringValue(rawEvent.CalledNumber),
                    CalledName = GetStringValue(rawEvent.CalledName),
                    DigitsDialed = GetStringValue(rawEvent.DigitsDialed),
                    ConnectedNumber = GetStringValue(rawEvent.ConnectedNumber),
                    ConnectedName = GetStringValue(rawEvent.ConnectedName),
                    ControllerNumber = GetStringValue(rawEvent.ControllerNumber),
                    ControllerName = GetStringValue(rawEvent.ControllerName),
                    DestinationDeviceNumber = GetStringValue(rawEvent.DestinationDeviceNumber),
                    DestinationDeviceName = GetStringValue(rawEvent.DestinationDeviceName),
                    AgentDN = GetStringValue(rawEvent.AgentDN),
                    AgentName = GetStringValue(rawEvent.AgentName),
                    OtherPartyDN = GetStringValue(rawEvent.OtherPartyDN),
                    OtherPartyName = GetStringValue(rawEvent.OtherPartyName),
                    Code = GetStringValue(rawEvent.Code),
                    CodeSetTime = ((rawEvent.CodeSetTime == DateTime.MinValue) ? SqlDateTime.MinValue : rawEvent.CodeSetTime),
                    IsCodeVerified = rawEvent.IsCodeVerified,
                    IsWorktimerActive = rawEvent.IsWorktimerActive,
                    AcdAgentGroupNumber = GetStringValue(rawEvent.AcdAgentGroupNumber),
                    AcdAgentGroupName = GetStringValue(rawEvent.AcdAgentGroupNumber),
                    QueueNumber = QueueNumberResult,
                    QueueName = GetStringValue(rawEvent.QueueName),
                    GroupMember = GetStringValue(rawEvent.GroupMember),
                    HoldingDevice = GetStringValue(rawEvent.HoldingDevice),
                    WaitingDevice = GetStringValue(rawEvent.WaitingDevice),
                    DroppedDevice = GetStringValue(rawEvent.DroppedDevice),
                    RegistrationDN = GetStringValue(rawEvent.RegistrationDN),
                    HotDeskingUser = GetStringValue(rawEvent.HotDeskingUser),
                    HotDeskUserType = GetStringValue(rawEvent.UserType.ToString()),
                    QueueExitDeviceNumber = GetStringValue(rawEvent.QueueExitDeviceNumber),
                    QueueExitDeviceName = GetStringValue(rawEvent.QueueExitDeviceName),
                    QueueUnavailableAnswerPointNumber = GetStringValue(rawEvent.QueueUnavailableAnswerPointNumber),
                    QueueUnavailableAnswerPointName = GetStringValue(rawEvent.QueueUnavailableAnswerPointName),
                    QueueInterflowNumber = GetStringValue(rawEvent.QueueInterflowNumber),
                    QueueInterflowName = GetStringValue(rawEvent.QueueInterflowName),
                    ConferencingNumber = GetStringValue(rawEvent.ConferencingNumber),
                    ConferencingName = GetStringValue(rawEvent.ConferencingName),
                    ConferencePartyCount = rawEvent.ConferencePartyCount,
                    ConferencedPartyNumber = GetStringValue(rawEvent.ConferencedPartyNumber),
                    ConferencedPartyName = GetStringValue(rawEvent.ConferencedPartyName),
                    ForwardingNumber = GetStringValue(rawEvent.ForwardingNumber),
                    ForwardingName = GetStringValue(rawEvent.ForwardingName),
                    ForwardDestination = GetStringValue(rawEvent.ForwardDestination),
                    OverFlowDestination = GetStringValue(rawEvent.OverFlowDestination),
                    CaseID = GetStringValue(rawEvent.CaseID),
                    SubjectLine = GetStringValue(rawEvent.Subject),
                    CaseHandleStatus = GetStringValue(rawEvent.CaseHandleStatus),
                    MsgHandleStatus = GetStringValue(rawEvent.MsgHandleStatus),
                    CausingName = GetStringValue(rawEvent.CausingName),
                    FromName = GetStringValue(rawEvent.FromName),
                    FromAddress = GetStringValue(rawEvent.FromAddress),
                    ToName = GetStringValue(rawEvent.ToName),
                    ToAddress = GetStringValue(rawEvent.ToAddress),
                    QueueDN = GetStringValue(rawEvent.QueueDN),
                    ToDevice = GetStringValue(rawEvent.ToDevice),
                    ToDeviceType = GetStringValue(rawEvent.ToDeviceType),
                    OriginalOfferedTime = ((rawEvent.OriginalOfferedTime==DateTime.MinValue) ? SqlDateTime.MinValue : rawEvent.OriginalOfferedTime),
                    LastID = GetStringValue(rawEvent.LastID),
                    LastAgent = GetStringValue(rawEvent.LastAgent),
                    LastHandledDeviceType = GetStringValue(rawEvent.LastHandledDeviceType),
                    BridgeStatus = GetStringValue(rawEvent.BridgeStatus.ToString()),
                    Actionee = GetStringValue(rawEvent.Actionee),
                    BridgedParty = GetStringValue(rawEvent.BridgedParty),
                    TransferringDevice = GetStringValue(rawEvent.TransferringDevice),
                    TransferredToDevice = GetStringValue(rawEvent.TransferredToDevice),
                    RoutingDevice = GetStringValue(rawEvent.RoutingDevice),
                    RadDevice = GetStringValue(rawEvent.RadDevice),
                    PositionInQueue = GetStringValue(rawEvent.PositionInQueue),
                    TrunkNumber = GetStringValue(rawEvent.TrunkNumber),
                    TrunkName = GetStringValue(rawEvent.TrunkName),
                    Line = GetStringValue(rawEvent.Line),
                    ExtensionInUseUsingDeviceNumber = GetStringValue(rawEvent.ExtensionInUseUsingDeviceNumber),
                    ExtensionInUseUsingDeviceName = GetStringValue(rawEvent.ExtensionInUseUsingDeviceName),
                    InteractionID = interactionFactID,
					RawEvent = GetStringValue(rawEvent.RawEvent)
                };

                // Routed by mUseMSMQ like the fact inserts.
                if (mUseMSMQ)
                    mConsolidatedQueue.Enqueue(cmd.ToString());
                else cmd.Execute();

                success = true;
            }
            catch (Exception ex)
            {
                // Logs the exception and leaves success false.
                ElderixCreditingHelper.LogMessage(Level.ERROR, String.Format("StatisticWriterStream.InsertDralelioRawReportingEventFactStats Failed to insert DralelioRawReportingEven [{0}]", ex.ToString()));
            }

            return success;
        }

        /// <summary>
        /// Runs the delete procedure for each media type enabled in Global, within startDate to
        /// endDate, and returns whether the last attempt finished without an exception.
        /// </summary>
        public bool DeleteEventStats(DateTime startDate, DateTime endDate)
        {
            // In test mode the delete is skipped and true is returned, unless
            // TestModeForceSQLInsert forces real SQL.
            if (Global.IsTestMode && !Global.TestModeForceSQLInsert)
            {
                Logger.Log(Level.WARNING, "Running in test mode skipping delete operation");
                return true;
            }

            bool success = false;
            Logger.Log(Level.HIGH, "Started Delete: " + DateTime.Now);
            try
            {
                // Rebuilds the statistical catalog's connection string with the same text swap
                // used for m_ConnectionString, so the same exact-match rule applies.
                using (var conn = new SqlConnection((ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"))))
                {
                    // CommandTimeOut is set through the type name, so the new timeout also applies
                    // to other CommandWrapper calls made afterwards.
                    CommandWrapper.CommandTimeOut = StatisticGlobal.Settings.TimeOutOnDeleteInSeconds;
                    Logger.Log(Level.HIGH, "DeleteEventStats: Time out on delete was set to " + CommandWrapper.CommandTimeOut.ToString());
               
                    // Holds the most recently begun transaction, so the catch below can roll back
                    // only that one.
                    SqlTransaction transaction = null;
                    // The single connection is opened once and reused by every attempt and every
                    // media type.
                    conn.Open();

                    // Allows at most three attempts and stops after the first attempt that
                    // completes without an exception. If no media flag is set, success stays
                    // false, all three attempts do nothing, and false is returned.
                    for (int iTransactionIteration = 0; iTransactionIteration < 3 && !success; iTransactionIteration++)
                    {
                        Logger.Log(Level.HIGH, "DeleteStats: Transaction iteration is " + iTransactionIteration.ToString());
                    
                        try{

                            // Each enabled media type runs in its own transaction and commits on
                            // its own. A failure in a later type leaves earlier commits in place,
                            // and the retry runs every enabled type again.
                            if (Global.SummarizeVoiceData)
                            {
                                transaction = conn.BeginTransaction();
                                // The procedure gets three arguments: the start date, the end date
                                // and a null third argument.
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromFacts",
                                new object[] { startDate, endDate, null});

                                transaction.Commit();
                                success = true;
                                Logger.Log(Level.HIGH, "Finished Delete: " + DateTime.Now + " Deleted Voice Statistics for " + startDate.ToString() + " to " + endDate.ToString());
                            }

                            // The email, chat, open-media and SMS blocks repeat the voice pattern
                            // with their own procedures. The chat, open-media and SMS blocks log
                            // the same "Multimedia" message as email.
                            if (Global.SummarizeEmailData)
                            {
                                transaction = conn.BeginTransaction();
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromFacts",
                                new object[] { startDate, endDate,  null });

                                transaction.Commit();
                                success = true;
                                Logger.Log(Level.HIGH, "Finished Delete: " + DateTime.Now + " Deleted Multimedia Statistics for " + startDate.ToString() + " to " + endDate.ToString());
                            }

                            if (Global.SummarizeChatData)
                            {
                                transaction = conn.BeginTransaction();
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromFacts",
                                new object[] { startDate, endDate, null });

                                transaction.Commit();
                                success = true;
                                Logger.Log(Level.HIGH, "Finished Delete: " + DateTime.Now + " Deleted Multimedia Statistics for " + startDate.ToString() + " to " + endDate.ToString());
                            }

                            if (Global.SummarizeOpenMediaData)
                            {
                                transaction = conn.BeginTransaction();
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromFacts",
                                new object[] { startDate, endDate, null });

                                transaction.Commit();
                                success = true;
                                Logger.Log(Level.HIGH, "Finished Delete: " + DateTime.Now + " Deleted Multimedia Statistics for " + startDate.ToString() + " to " + endDate.ToString());
                            }

                            if (Global.SummarizeSmsData)
                            {
                                transaction = conn.BeginTransaction();
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromFacts",
                                new object[] { startDate, endDate, null });

                                transaction.Commit();
                                success = true;
                                Logger.Log(Level.HIGH, "Finished Delete: " + DateTime.Now + " Deleted Multimedia Statistics for " + startDate.ToString() + " to " + endDate.ToString());
                            }
                        }
                        catch (Exception ex) {
                            // The error is logged before the rollback, so the cause is recorded
                            // even if the rollback itself throws.
                            Logger.Log(Level.ERROR, "Error during delete transaction {0}", ex);
                            // If Rollback throws, the exception leaves the retry loop and is
                            // caught by the outer handler, which returns false.
                            if(transaction != null)
                                transaction.Rollback();
                            // Resetting success keeps the loop going for another attempt.
                            success = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the connection fails or a rollback throws. The method then
                // returns false.
                Logger.Log(Level.ERROR, "Error in DeleteEventStats: {0}", ex);
            }

            return success;
        }


        /// <summary>
        /// Tables are loaded in a fixed order: interactions, queues, devices, customers,
        /// classifications, then raw events. ProcessBulkCopy rethrows on failure, so a failing
        /// table stops the tables after it; Close below still runs, closing their files.
        /// </summary>
        public void BulkCopy()
        {
            // Start and finish are logged with local timestamps, so the log shows how long the
            // whole load took.
            Logger.Log(Level.HIGH, " Starting Consolidated Reporting Bulk Copy: " + DateTime.Now.ToString());
            // Collects one line per table that had a file. Tables with no file add an empty
            // string.
            string msgs = "Consolidated Reporting Bulk Copy Summary:\r\n";
            try
            {
                // ProcessBulkCopy does nothing for a table with no open stream, so calling
                // BulkCopy without any bulk inserts loads nothing and only logs.
                msgs += ProcessBulkCopy(m_InteractionFactsTable);
                msgs += ProcessBulkCopy(m_QueueCallTable);
                msgs += ProcessBulkCopy(m_DeviceCallTable);
                msgs += ProcessBulkCopy(m_CustomerFactsTable);
                msgs += ProcessBulkCopy(m_ClassificationFactsTable);
                msgs += ProcessBulkCopy(m_DralelioRawReportingEventTable);
            }
            finally
            {
                // Closing in finally releases every remaining file handle even after a failure.
                // The exception still propagates to the caller afterwards.
                Close();
            }
            // Runs only when every table loaded, because an exception from ProcessBulkCopy leaves
            // the method through the finally block.
            Logger.Log(Level.HIGH, " Finished Consolidated Reporting Bulk Copy: {0} {1}", DateTime.Now, msgs);
        }

        /// <summary>
        /// Closes and forgets every open bulk file and logs each one's record count. The next
        /// BulkInsert call then recreates its file from empty.
        /// </summary>
        public void Close()
        {
            // The open-file count is taken before closing, so the log shows how many files this
            // call closes.
            string msgs = string.Format("Close Called on Stat Stream ({0} files are open): \r\n", m_Streams.Count);

            // StatStream.Close is safe to call on an already closed stream because it nulls its
            // writer.
            foreach(var stream in m_Streams.Values)
            {
                msgs += string.Format("Closing File: {0} : {1} Records were written to it \r\n", stream.Name, stream.Count);
                stream.Close();
            }

            Logger.Log(Level.HIGH, msgs);
            // Clearing the map means later writes go to newly created, truncated files rather than
            // reopening the closed ones.
            m_Streams.Clear();
        }

        /// <summary>
        /// Loads one table's file into the table of the same name and returns a summary line. It
        /// returns an empty string when that table has no open stream, and rethrows any failure
        /// after logging it.
        /// </summary>
        string ProcessBulkCopy(string file)
        {
            string msg = string.Empty;
            try
            {
                // Having no entry means nothing was written for this table since the last close,
                // so there is no file to load.
                if (m_Streams.ContainsKey(file))
                {
                    // The entry is known to exist, so this returns the open stream and never
                    // creates a new file.
                    var stream = GetCreateStream(file);
                    // The writer must be closed before the reader opens the file, so that buffered
                    // lines are flushed and the file is no longer locked for writing.
                    stream.Close();
                    msg += string.Format("Bulk Copied file {0}, contained {1} rows\r\n", file, stream.Count);
                    // Removing the entry first means a later Close will not touch this stream, and
                    // the next bulk insert for the table starts a new file.
                    m_Streams.Remove(file);

                    //Ensure we close our reader before trying to delete from an exception or otherwise
                    using (var reader = PFDataReader.CreateDataReader(BAL.Settings.Server.InstallDir.EndsWith(@"\") ? BAL.Settings.Server.InstallDir + m_dataFilesFolder : BAL.Settings.Server.InstallDir + @"\" + m_dataFilesFolder, file))
                    {
                        // The folder path is built the same way as in GetCreateStream, so both
                        // places must change together. KeepNulls writes nulls instead of column
                        // defaults, a BulkCopyTimeout of 0 means no time limit, and rows are sent
                        // in batches of 5000.
                        var bulk = new SqlBulkCopy(m_ConnectionString, SqlBulkCopyOptions.KeepNulls)
                        {
                            DestinationTableName = file,
                            BulkCopyTimeout = 0,
                            BatchSize = 5000
                        };

                        try
                        {
                            // Rows are mapped to columns by position, so each BulkInsert method's
                            // field order must match its table's column order.
                            bulk.WriteToServer(reader);
                        }
                        finally
                        {
                            // Closing in finally releases the bulk copy's connection even when
                            // WriteToServer throws.
                            bulk.Close();
                        }
                    }

                    Logger.Log(Level.HIGH, "Successfully Bulk Copied Table: " + file);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1} {2}", file, ex.Message, ex.StackTrace);
                // Rethrowing stops BulkCopy at this table. Tables listed after it keep their files
                // open until BulkCopy's finally calls Close.
                throw;
            }
            // On success this returns one line giving the file name and its record count.
            return msg;
        }

        /// <summary>
        /// Returns the open writer for a table, or creates the folder and a new file for it.
        /// FileMode.Create truncates any file left from an earlier run.
        /// </summary>
        StatStream GetCreateStream(string file)
        {
            StatStream stream;
            // Lookup and insert are not synchronized, so the instance is meant to be used from a
            // single thread.
            if(m_Streams.ContainsKey(file))
            {
                stream = m_Streams[file];
            }
            else
            {
                // Adds a backslash only when InstallDir lacks one. For example, InstallDir
                // "D:\App" becomes "D:\App\Summarize\", and the QueueFacts table is written to
                // "D:\App\Summarize\QueueFacts".
                string filesPath = BAL.Settings.Server.InstallDir.EndsWith(@"\") ? BAL.Settings.Server.InstallDir + m_dataFilesFolder : BAL.Settings.Server.InstallDir + @"\" + m_dataFilesFolder;
                // Creating the folder here lets the first bulk write succeed on a fresh install.
                if (!Directory.Exists(filesPath))
                {
                    Directory.CreateDirectory(filesPath);
                }

                // The file name is exactly the table name with no extension, which is what
                // ProcessBulkCopy later asks the reader for.
                stream = new StatStream(file, new StreamWriter(new FileStream(Path.Combine(filesPath, file), FileMode.Create)));
                // Registering the stream is what makes ProcessBulkCopy and Close aware of the
                // file.
                m_Streams.Add(file, stream);
            }

            return stream;
        }


        /// <summary>
        /// Writes one interaction record to the InteractionFacts file. It returns false, writing
        /// nothing, when IsValid rejects the fact; this differs from InsertInteractionFactStats,
        /// which returns true in that case.
        /// </summary>
        public bool BulkInsertInteractionFactStats(InteractionFacts interactionFact)
        {
            bool success = false;
            if (IsValid(interactionFact))
            {
                if (interactionFact.StartTime != DateTime.MinValue || (SqlDateTime) interactionFact.StartTime != SqlDateTime.MinValue)
                {
                    // Empty Guids and MinValue dates become plain null here, and dates are
                    // formatted by StatStreamHelper.ConvertDate. DNIS, ANI and CallerID are passed
                    // without GetStringValue.
                    var bulkRecord = StatStreamHelper.BuildRecordToFlush(true,
                        interactionFact.InteractionID != Guid.Empty
                            ? interactionFact.InteractionID
                            : (object) null,
                        interactionFact.StartTime == DateTime.MinValue
                            ? null
                            : StatStreamHelper.ConvertDate(interactionFact.StartTime),
                        interactionFact.EndTime == DateTime.MinValue
                            ? null
                            : StatStreamHelper.ConvertDate(interactionFact.EndTime),
                        interactionFact.DNIS, interactionFact.ANI,
                        interactionFact.CallerID);

                    // The first interaction record of a run creates the file; later records append
                    // to it.
                    var cfStream = GetCreateStream(m_InteractionFactsTable);
                    cfStream.WriteLine(bulkRecord);
                    // The writer does not count lines itself, so each caller increments Count
                    // after writing. ProcessBulkCopy and Close report that count.
                    cfStream.Count++;
                }

                // Success is set whenever the fact is valid, because the inner check always holds
                // for a valid fact.
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Writes one queue record. It returns false without writing when the helper gives back a
        /// null or empty record.
        /// </summary>
        public bool BulkInsertQueueFactStats(QueueFacts queueFact)
        {

            // Arguments follow the QueueFacts column order, since the bulk load maps fields by
            // position. Only Guids and dates are turned into null here.
            var bulkRecord = StatStreamHelper.BuildRecordToFlush(true,
                    queueFact.QueueInteractionKey != Guid.Empty ? queueFact.QueueInteractionKey : (object)null,
                    queueFact.InteractionKey != Guid.Empty ? queueFact.InteractionKey : (object)null,
                    queueFact.NodeID,
                    queueFact.QueueID,
                    queueFact.TimeToAnswer,
                    queueFact.AnswerCount,
                    queueFact.RequeueCount,
                    queueFact.AbandonCount,
                    queueFact.TimeToAbandon,
                    queueFact.InterflowCount,
                    queueFact.TimeToInterflow,
                    queueFact.InterflowDestination,
                    queueFact.UnavailableCount,
                    queueFact.UnavailableDestination,
                    queueFact.AnsweringAgentGroup,
                    queueFact.AgentGroup1,
                    queueFact.AgentGroup2,
                    queueFact.AgentGroup3,
                    queueFact.AgentGroup4,
                    queueFact.OfferedToAgentGroup1TimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(queueFact.OfferedToAgentGroup1TimeStamp),
                    queueFact.OfferedToAgentGroup2TimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(queueFact.OfferedToAgentGroup2TimeStamp),
                    queueFact.OfferedToAgentGroup3TimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(queueFact.OfferedToAgentGroup3TimeStamp),
                    queueFact.OfferedToAgentGroup4TimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(queueFact.OfferedToAgentGroup4TimeStamp),
                    queueFact.TransferInFromQueue,
                    queueFact.TransferInFromDevice,
                    queueFact.TransferInCount,
                    queueFact.TransferInIsBlindTransfer,
                    queueFact.TransferInIsSupervisedTransfer,
                    queueFact.TransferInIsConsultationOnly,
                    queueFact.TransferInIsConference,
                    queueFact.DateKey,
                    queueFact.TimeKey,
                    queueFact.Junk,
                    queueFact.NoReply);

            // An empty record is never written, so no blank line reaches the file and Count is not
            // incremented.
            if (string.IsNullOrEmpty(bulkRecord))
                return false;

            // Appends to the QueueFacts file, creating it on first use.
            var qsStream = GetCreateStream(m_QueueCallTable);
            qsStream.WriteLine(bulkRecord);
            // Count is incremented only after a successful write, so an exception from WriteLine
            // leaves it unchanged.
            qsStream.Count++;
            return true;
        }

        /// <summary>
        /// Writes one customer record. Unlike the queue, device and classification writers, it does
        /// not check the record for null or empty and always returns true unless an exception
        /// escapes.
        /// </summary>
        public bool BulkInsertCustomerFactStats(CustomerFacts customerFact)
        {           
            // Field order must match the CustomerFacts columns. CallerNumber is written as given,
            // without escaping.
            var bulkRecord = StatStreamHelper.BuildRecordToFlush(true,
                            customerFact.InteractionKey != Guid.Empty ? customerFact.InteractionKey : (object)null,
                            customerFact.CallerNumber,
                            customerFact.IsInternal,customerFact.HoldDuration,customerFact.HoldCount,
                            customerFact.OfferedTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(customerFact.OfferedTimeStamp),
                            customerFact.AnsweredTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(customerFact.AnsweredTimeStamp),
                            customerFact.CompletedTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(customerFact.CompletedTimeStamp),
                            customerFact.HangUpTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(customerFact.HangUpTimeStamp),
                            customerFact.DateKey,
                            customerFact.TimeKey
                            );

            // The record goes to the CustomerFacts file, which BulkCopy loads fourth.
            var csStream = GetCreateStream(m_CustomerFactsTable);
            csStream.WriteLine(bulkRecord);
            csStream.Count++;
            return true;
            
        }

        /// <summary>
        /// Writes one device record, or returns false when the built record is empty.
        /// </summary>
        public bool BulkInsertDeviceFactStats(DeviceFacts deviceFact)
        {
            // This argument list must follow the DeviceFacts column order exactly. Adding a column
            // means adding an argument at the same position.
            var bulkRecord = StatStreamHelper.BuildRecordToFlush(true,
                deviceFact.DeviceInteractionKey != Guid.Empty ? deviceFact.DeviceInteractionKey : (object) null,
                deviceFact.InteractionKey != Guid.Empty ? deviceFact.InteractionKey : (object) null,
                deviceFact.QueueInteractionKey != Guid.Empty ? deviceFact.QueueInteractionKey : (object) null,
                deviceFact.NodeID, deviceFact.DeviceID, deviceFact.ACDRingingTime, deviceFact.ACDCount,
                deviceFact.ACDDuration, deviceFact.ACDHoldCount, deviceFact.ACDHoldDuration,
                deviceFact.CustomerHoldCount, deviceFact.CustomerHoldDuration, deviceFact.ACDRequeueCount,
                deviceFact.ACDRequeueTime, deviceFact.ACDDeclineCount, deviceFact.NonACDRingingTime,
                deviceFact.NonACDCount, deviceFact.NonACDDuration, deviceFact.NonACDHoldCount,
                deviceFact.NonACDHoldDuration, deviceFact.OutCount, deviceFact.OutDialtime, deviceFact.OutDuration,
                deviceFact.OutHoldCount, deviceFact.OutHoldDuration, deviceFact.WorkTimerCount,
                deviceFact.WorkTimerDuration, deviceFact.AbandonCount, deviceFact.AbandonDuration,
                deviceFact.TransferOutCount, deviceFact.TransferOutDialTime, deviceFact.TransferOutConsultDuration,
                deviceFact.TransferOutConsultHoldCount, deviceFact.TransferOutConsultHoldDuration,
                deviceFact.TransferOutToDevice, deviceFact.TransferOutToQueue, deviceFact.TransferOutWasSupervised,
                deviceFact.TransferOutResultIsTransferred, deviceFact.TransferOutResultIsConferenced,
                deviceFact.TransferInCount, deviceFact.TransferInConsultDuration,
                deviceFact.TransferInConsultHoldCount, deviceFact.TransferInConsultHoldDuration,
                deviceFact.TransferInFromDevice, deviceFact.TransferInWasComplete, deviceFact.TransferInWasSupervised,
                deviceFact.TransferInResultIsConference, deviceFact.ConferenceInitiatorDuration,
                deviceFact.ConferenceInitiatorHoldDuration, deviceFact.ConferenceInitiatorCount,
                deviceFact.ConferenceJoinCount, deviceFact.ConferenceJoinDuration,
                deviceFact.ConferenceJoinHoldDuration, deviceFact.DateKey, deviceFact.TimeKey,
                deviceFact.HangupTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(deviceFact.HangupTimeStamp), 
                deviceFact.CompleteTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(deviceFact.CompleteTimeStamp),
                deviceFact.RingGroupRingAllCount, deviceFact.RingGroupRingAllRinging,
                deviceFact.Junk, deviceFact.NoReply,deviceFact.Parked,deviceFact.Picked);

            // Skips empty records, so no blank line is written.
            if (string.IsNullOrEmpty(bulkRecord))
                return false;

            // Writes to the DeviceFacts file.
            var dsStream = GetCreateStream(m_DeviceCallTable);
            dsStream.WriteLine(bulkRecord);
            dsStream.Count++;
            return true;
        }

        /// <summary>
        /// Writes one classification record, or returns false for an empty one.
        /// </summary>
        public bool BulkInsertClassificationFactStats(ClassificationFacts classificationFact)
        {
            // Two Guids and one timestamp are turned into null when unset. The other fields are
            // written as they are.
            var bulkRecord = StatStreamHelper.BuildRecordToFlush(true,
                classificationFact.ClassificationID != Guid.Empty ? classificationFact.ClassificationID : (object)null,
                classificationFact.InteractionKey != Guid.Empty ? classificationFact.InteractionKey : (object)null,
                classificationFact.AccountCode,classificationFact.DeviceNodeID,classificationFact.DeviceID,classificationFact.QueueNodeID,classificationFact.QueueID,
                classificationFact.CodeEnteredTimeStamp == DateTime.MinValue ? null : StatStreamHelper.ConvertDate(classificationFact.CodeEnteredTimeStamp),
                classificationFact.DateKey,classificationFact.TimeKey);

            // As in the queue and device writers, an empty record is rejected before a file is
            // touched.
            if (string.IsNullOrEmpty(bulkRecord))
                return false;

            var csStream = GetCreateStream(m_ClassificationFactsTable);
            csStream.WriteLine(bulkRecord);
            csStream.Count++;
            return true;
        }

        /// <summary>
        /// Bulk counterpart of InsertDralelioRawReportingEvent with no linked interaction.
        /// </summary>
        public bool BulkInsertDralelioRawReportingEventStats(DralelioRawReportingEvent rawEvent)
        {
            // Passing Guid.Empty makes the InteractionID column DBNull in the written record.
            return BulkInsertDralelioRawReportingEventStats(rawEvent, Guid.Empty);
        }

        /// <summary>
        /// Appends one raw event to the raw-event file. Skipped MCDMIX events return false; every
        /// filed event returns true, with no empty-record check.
        /// </summary>
        public bool BulkInsertDralelioRawReportingEventStats(DralelioRawReportingEvent rawEvent, Guid interactionFactID)
        {
            bool success = false;

            // This uses the same MCDMIX filter as the SQL path.
            if (!ShouldFile(rawEvent))
            {
                return success;
            }

            // Unlike the SQL path, the group number is not escaped. It is only cut to 500
            // characters, and null stays null.
            string GroupNumberResult = rawEvent.GroupNumber;
            if (GroupNumberResult != null)
            {
                if (GroupNumberResult.Length > c_MAX_WRITABLE_GROUP_NUMBER_LENGTH)
                {
                    GroupNumberResult = GroupNumberResult.Substring(0, c_MAX_WRITABLE_GROUP_NUMBER_LENGTH);
                }
            }

            // In the bulk path the queue number is not escaped. It is only cut to
            // c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH (320) characters.
            string QueueNumberResult = rawEvent.QueueNumber;
            // A null queue number stays null. The record below writes DBNull whenever the original
            // queue number is null or empty.
            if (QueueNumberResult != null)
            {
                if (QueueNumberResult.Length > c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH)
                {
                    QueueNumberResult = QueueNumberResult.Substring(0, c_MAX_WRITABLE_QUEUE_NUMBER_LENGTH);
                }
            }

            // Passed as the first argument of BuildRecordToFlush, in the same position where the
            // other bulk writers pass a literal true.
            bool bulkCopyRecord = true;
            // Field order must match the DralelioRawReportingEvent table's column order, because
            // SqlBulkCopy maps fields to columns by position.
            string bulkRecord = StatStreamHelper.BuildRecordToFlush(bulkCopyRecord,
                rawEvent.SequenceNumber, 
                rawEvent.EventTime, 
                (rawEvent.ServerTime == DateTime.MinValue) ? rawEvent.EventTime : rawEvent.ServerTime, 
                rawEvent.EventTimeHourUtcOffSet,
                rawEvent.EventTimeMinuteUtcOffSet,
                rawEvent.NodeID, 
                rawEvent.MonitoredDN, 
                rawEvent.Class.ToString(), 
                rawEvent.Type.ToString(),
                rawEvent.State.ToString(), 
                rawEvent.Cause.ToString(), 
                (!String.IsNullOrEmpty(rawEvent.CallID)) ? (object)rawEvent.CallID : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.GlobalCallID)) ? (object)rawEvent.GlobalCallID : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.PrimaryCallID)) ? (object)rawEvent.PrimaryCallID : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.SecondaryCallID)) ? (object)rawEvent.SecondaryCallID : DBNull.Value,
                rawEvent.FeatureType.ToString(), 
                rawEvent.FeatureState.ToString(), 
                GroupNumberResult,
                (rawEvent.AnsweredTime==DateTime.MinValue)?DBNull.Value:(object)rawEvent.AnsweredTime,
                (rawEvent.QueuedAtTime == DateTime.MinValue) ? DBNull.Value : (object)rawEvent.QueuedAtTime,
                (!String.IsNullOrEmpty(rawEvent.CallerNumber)) ? (object)rawEvent.CallerNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CallerName)) ? (object)rawEvent.CallerName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CalledNumber)) ? (object)rawEvent.CalledNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CalledName)) ? (object)rawEvent.CalledName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.DigitsDialed)) ? (object)rawEvent.DigitsDialed : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ConnectedNumber)) ? (object)rawEvent.ConnectedNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ConnectedName)) ? (object)rawEvent.ConnectedName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ControllerNumber)) ? (object)rawEvent.ControllerNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ControllerName)) ? (object)rawEvent.ControllerName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.DestinationDeviceNumber)) ? (object)rawEvent.DestinationDeviceNumber : DBNull.Value, 
                (!String.IsNullOrEmpty(rawEvent.DestinationDeviceName)) ? (object)rawEvent.DestinationDeviceName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.AgentDN)) ? (object)rawEvent.AgentDN : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.AgentName)) ? (object)rawEvent.AgentName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.OtherPartyDN)) ? (object)rawEvent.OtherPartyDN : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.OtherPartyName)) ? (object)rawEvent.OtherPartyName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.Code)) ? (object)rawEvent.Code : DBNull.Value,
                (rawEvent.CodeSetTime == DateTime.MinValue) ? DBNull.Value : (object)rawEvent.CodeSetTime,
                rawEvent.IsCodeVerified,
                rawEvent.IsWorktimerActive,
                (!String.IsNullOrEmpty(rawEvent.AcdAgentGroupNumber)) ? (object)rawEvent.AcdAgentGroupNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.AcdAgentGroupNumber)) ? (object)rawEvent.AcdAgentGroupNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueNumber)) ? (object)QueueNumberResult : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueName)) ? (object)rawEvent.QueueName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.GroupMember)) ? (object)rawEvent.GroupMember : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.HoldingDevice)) ? (object)rawEvent.HoldingDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.WaitingDevice)) ? (object)rawEvent.WaitingDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.DroppedDevice)) ? (object)rawEvent.DroppedDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.RegistrationDN)) ? (object)rawEvent.RegistrationDN : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.HotDeskingUser)) ? (object)rawEvent.HotDeskingUser : DBNull.Value,
                rawEvent.UserType.ToString(), 
                (!String.IsNullOrEmpty(rawEvent.QueueExitDeviceNumber)) ? (object)rawEvent.QueueExitDeviceNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueExitDeviceName)) ? (object)rawEvent.QueueExitDeviceName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueUnavailableAnswerPointNumber)) ? (object)rawEvent.QueueUnavailableAnswerPointNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueUnavailableAnswerPointName)) ? (object)rawEvent.QueueUnavailableAnswerPointName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueInterflowNumber)) ? (object)rawEvent.QueueInterflowNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueInterflowName)) ? (object)rawEvent.QueueInterflowName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ConferencingNumber)) ? (object)rawEvent.ConferencingNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ConferencingName)) ? (object)rawEvent.ConferencingName : DBNull.Value,
                rawEvent.ConferencePartyCount,
                (!String.IsNullOrEmpty(rawEvent.ConferencedPartyNumber)) ? (object)rawEvent.ConferencedPartyNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ConferencedPartyName)) ? (object)rawEvent.ConferencedPartyName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ForwardingNumber)) ? (object)rawEvent.ForwardingNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ForwardingName)) ? (object)rawEvent.ForwardingName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ForwardDestination)) ? (object)rawEvent.ForwardDestination : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.OverFlowDestination)) ? (object)rawEvent.OverFlowDestination : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CaseID)) ? (object)rawEvent.CaseID : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.Subject)) ? (object)GetRawEventStringValue(rawEvent.Subject) : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CaseHandleStatus)) ? (object)rawEvent.CaseHandleStatus : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.MsgHandleStatus)) ? (object)rawEvent.MsgHandleStatus : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.CausingName)) ? (object)rawEvent.CausingName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.FromName)) ? (object)rawEvent.FromName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.FromAddress)) ? (object)rawEvent.FromAddress : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ToName)) ? (object)rawEvent.ToName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ToAddress)) ? (object)rawEvent.ToAddress : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.QueueDN)) ? (object)rawEvent.QueueDN : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ToDevice)) ? (object)rawEvent.ToDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ToDeviceType)) ? (object)rawEvent.ToDeviceType : DBNull.Value,
                (rawEvent.OriginalOfferedTime==DateTime.MinValue)?DBNull.Value:(object)rawEvent.OriginalOfferedTime,
                (!String.IsNullOrEmpty(rawEvent.LastID)) ? (object)rawEvent.LastID : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.LastAgent)) ? (object)rawEvent.LastAgent : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.LastHandledDeviceType)) ? (object)rawEvent.LastHandledDeviceType : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.BridgeStatus.ToString())) ? (object)rawEvent.BridgeStatus.ToString() : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.Actionee)) ? (object)rawEvent.Actionee : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.BridgedParty)) ? (object)rawEvent.BridgedParty : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.TransferringDevice)) ? (object)rawEvent.TransferringDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.TransferredToDevice)) ? (object)rawEvent.TransferredToDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.RoutingDevice)) ? (object)rawEvent.RoutingDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.RadDevice)) ? (object)rawEvent.RadDevice : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.PositionInQueue)) ? (object)rawEvent.PositionInQueue : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.TrunkNumber)) ? (object)rawEvent.TrunkNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.TrunkName)) ? (object)rawEvent.TrunkName : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.Line)) ? (object)rawEvent.Line : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ExtensionInUseUsingDeviceNumber)) ? (object)rawEvent.ExtensionInUseUsingDeviceNumber : DBNull.Value,
                (!String.IsNullOrEmpty(rawEvent.ExtensionInUseUsingDeviceName)) ? (object)rawEvent.ExtensionInUseUsingDeviceName : DBNull.Value,
                interactionFactID.Equals(Guid.Empty) ? DBNull.Value : (object)interactionFactID,
				GetRawEventStringValue(rawEvent.RawEvent)
             );

            // The raw-event file is created on the first call and loaded last by BulkCopy.
            var mcrreStream = GetCreateStream(m_DralelioRawReportingEventTable);
            mcrreStream.WriteLine(bulkRecord);
            // Count is incremented by the caller, as in every other bulk writer.
            mcrreStream.Count++;
            // Returned even when the record is empty, because no empty check is made here.
            success = true;
            return success;
        }

        /// <summary>
        /// Pairs a table-named StreamWriter with a record count. Count is advanced only by callers;
        /// writing a line does not change it.
        /// </summary>
        internal class StatStream
        {
            public string Name { get; set; }
            /// <summary>
            /// Reported by ProcessBulkCopy and Close as the number of records written.
            /// </summary>
            public int Count { get; set; }
            StreamWriter m_Stream;

            /// <summary>
            /// Exposes the underlying writer. After Close it is null.
            /// </summary>
            public StreamWriter Stream{ get{return m_Stream;}set{m_Stream = value;}}
            public StatStream(string name, StreamWriter sw)
            {
                Name = name;
                m_Stream = sw;
            }

            /// <summary>
            /// Passes the object straight to the StreamWriter. It throws a NullReferenceException
            /// once the stream has been closed.
            /// </summary>
            public void Write(object msg)
            {
                m_Stream.Write(msg);
            }

            /// <summary>
            /// Writes the value followed by a line terminator, so each bulk record takes one line
            /// of the file.
            /// </summary>
            public void WriteLine(object msg)
            {
                m_Stream.WriteLine(msg);
            }

            /// <summary>
            /// Can be called more than once: the first call closes and flushes the writer, and
            /// later calls do nothing because the writer is null.
            /// </summary>
            public void Close()
            {
                if (m_Stream != null)
                {
                    m_Stream.Close();
                    // Clearing the field is what makes a second Close harmless, and it makes any
                    // later Write or WriteLine throw instead of writing to a closed writer.
                    m_Stream = null;
                }
            }

        }
    }
}
