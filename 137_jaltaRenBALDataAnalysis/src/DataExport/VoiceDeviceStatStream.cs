/*
 * Turns computed call-center statistics, trace records and call life-cycle events into database
 * writes, either by executing each stored-procedure command at once or, when built with MSMQ on,
 * by queuing the command's string form for a background worker task. A typical write method first
 * asks CanFlushToMsmq whether its filing type may be written, then asks a StatStreamHelper gate
 * whether that kind of output is enabled for the device's media server, fills a command object
 * field by field, and either enqueues or executes it. Three in-memory queues (by-period, trace and
 * life-cycle) are shared between the calling threads and the worker, which sends their contents as
 * messages to three local private queues on a throttle. In MSMQ mode the gated writes pass only
 * while the worker runs, so the constructor starts it. StopMsmqWorkerThread cancels the worker and
 * purges the system queues.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Timers;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands;
using jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands;
using jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.DataAccess.Commands.Reporting.Data;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using System.Collections.Concurrent;
using System.Messaging;
using System.Threading.Tasks;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.MessageQueueing;

using CallEventData = jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;
using Trunk = jaltaRen.BAL.DataAnalysis.Devices.Trunk;
namespace jaltaRen.BAL.DataAnalysis.DataExport
{
    /// <summary>
    /// Implements IVoiceDeviceStatStream on top of StatStream. The Flush* switches assigned in the
    /// constructor and used by the gates (FlushDeviceByPeriod, FlushAdherence, FlushVWMTrace and
    /// others) are not declared here, so they come from the base class, as do the protected methods
    /// this class overrides.
    /// </summary>
    public class VoiceDeviceStatStream : StatStream, IVoiceDeviceStatStream
    {
        /// <summary>
        /// Path of the message queue that receives the by-period commands from mByPeriodQueue. The
        /// leading dot addresses the local machine and Private$ marks a private queue;
        /// GetCreateMSMQ sets it up and purges it.
        /// </summary>
        private const string c_BY_PERIOD_QUEUE = @".\Private$\pf6110ZENVAFENEnterpriseRealTimeFiling";
        /// <summary>
        /// Path of the local private queue that receives the trace commands collected in
        /// mTraceQueue.
        /// </summary>
        private const string c_TRACE_QUEUE = @".\Private$\pf6110ZENVAFENInlineTraceFiling";
        /// <summary>
        /// Path of the local private queue that receives the life-cycle commands collected in
        /// mLCQueue.
        /// </summary>
        private const string c_LC_QUEUE = @".\Private$\pf6110ZENVAFENLifeCycleRealtimeFiling";
        /// <summary>
        /// Fixed by the constructor and never changed afterwards. True sends commands through the
        /// in-memory queues and the worker; false makes each write method call Execute on the
        /// calling thread. It also decides whether CanFlushToMsmq checks anything at all.
        /// </summary>
        private bool mUseMSMQ;
        /// <summary>
        /// Holds command strings bound for the trace message queue. A ConcurrentQueue lets any
        /// number of writer threads enqueue while the worker dequeues. When the worker stops with
        /// items left, it logs the count and replaces this field with a new, empty instance.
        /// </summary>
        private ConcurrentQueue<string> mTraceQueue;
        /// <summary>
        /// Holds command strings bound for the by-period message queue, filled by the by-period,
        /// device-by-device and adherence methods. Like the trace queue, it is replaced by an empty
        /// instance when the worker stops with items left.
        /// </summary>
        private ConcurrentQueue<string> mByPeriodQueue;
        /// <summary>
        /// Holds life-cycle command strings. Unlike the other two queues, the worker leaves this
        /// one untouched when it stops, so its items stay in memory and are sent by the next worker
        /// that starts.
        /// </summary>
        private ConcurrentQueue<string> mLCQueue;
        /// <summary>
        /// The worker task created by StartMsmqWorkerThread. StopMsmqWorkerThread waits on it, and
        /// IsMsmqWorkerThreadRunning reads its IsCompleted state.
        /// </summary>
        private System.Threading.Tasks.Task mMSMQWorker;
        /// <summary>
        /// Replaced on every start, because a cancelled token source cannot be reused. Cancelling
        /// it ends the worker loop at its next check and, at the same moment, makes
        /// IsMsmqWorkerThreadRunning report false.
        /// </summary>
        private System.Threading.CancellationTokenSource mMSMQWorkerCancellationTokenSource;

        /// <summary>
        /// Default ctor. Update SQL directly
        /// </summary>
        public VoiceDeviceStatStream()
            : this(false)
        {
        }

        /// <summary>
        /// True - by period data may be written to MSMQ
        /// </summary>
        public bool FlushToRealTimeMSMQ { get; set; }

        /// <summary>
        /// True - trace data may be written to MSMQ
        /// </summary>
        public bool FlushToTraceMSMQ { get; set; }

        /// <summary>
        /// True - life cycle data may be written to MSMQ
        /// </summary>
        public bool FlushToLifeCycleMSMQ { get; set; }

        /// <summary>
        /// Time of the last warning logged by CanFlushToMsmq; MinValue means none has been logged
        /// yet. This one timestamp throttles both of its warnings, the stopped-worker warning and
        /// the disabled-type warning, so either kind can hold back the other for five minutes.
        /// </summary>
        DateTime mLastTimeOfMsmqThreadWarning = DateTime.MinValue;

        /// <summary>
        /// MSMQ optional instantiation of object
        /// </summary>
        /// <param name="useMSMQ">true - use msmq to filter data into sql. false - write data directly to SQL</param>
        public VoiceDeviceStatStream(bool useMSMQ)
        {
            // Must be assigned before StartMsmqWorkerThread at the end of the constructor, because
            // that method starts a worker only when this flag is true and otherwise just logs.
            mUseMSMQ = useMSMQ;
            // Of the base-class output switches, only device by-period output starts on. Costing
            // by-period, costing trace, advanced inspector, DNIS trace and adherence output stay
            // off until a caller turns them on.
            FlushDeviceByPeriod = true;
            FlushCostingByPeriod = false;
            FlushCostingTrace   = false;
            FlushAdvancedInspector = false;
            FlushDNISTrace = false;
            FlushAdherence = false;
            // All three MSMQ filing types start enabled. Clearing one later makes CanFlushToMsmq
            // drop that type's data while MSMQ is in use, and it has no effect when commands are
            // executed directly.
            FlushToRealTimeMSMQ = true;
            FlushToTraceMSMQ = true;
            FlushToLifeCycleMSMQ = true;
            // MSMQ init
            mTraceQueue = new ConcurrentQueue<string>();
            // The queues are created before the worker starts, because its loop reads all three on
            // its first pass and would fail on a null field.
            mByPeriodQueue = new ConcurrentQueue<string>();
            mLCQueue = new ConcurrentQueue<string>();
            // In MSMQ mode this first runs StopMsmqWorkerThread, which purges the three system
            // queues, and then starts the worker. Constructing a stream therefore also empties
            // those message queues. Without MSMQ it only logs.
            StartMsmqWorkerThread();
        }
        

        /// <summary>
        /// Has no body, so closing the stream neither stops the worker nor touches the queues.
        /// Ending the worker is done by StopMsmqWorkerThread.
        /// </summary>
        public void Close()
        {
        }
        #region Agent Adherence

        /// <summary>
        /// Inserts / Updates the actual time event for a shift (start / end).
        /// </summary>
        /// <param name="eventID">Shift event ID</param>
        /// <param name="eventType">Event type</param>
        /// <param name="actualStart">Actual start datetime for the event</param>
        /// <param name="actualEnd">Actual end datetime for the event</param>
        public void InsertUpdateActualTimeEventRecord(Guid eventID, byte eventType, DateTime actualStart, DateTime actualEnd)
        {

            // Adherence writes are gated as by-period data. In MSMQ mode they are skipped while
            // the worker is stopped or by-period filing is off; without MSMQ this check always
            // passes.
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            // FlushAdherence is false after construction, so none of the adherence inserts,
            // updates or deletes write anything until a caller turns it on.
            if (FlushAdherence)
            {
                try
                {
                    // Unlike the by-period commands further down, the adherence commands get the
                    // connection string passed to their constructor, which matters only on the
                    // direct Execute path.
                    Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_ActualTimeEvent cmd =
                        new Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_ActualTimeEvent(ConnectionUtilty.GetConnectionString());
                    cmd.EventID = eventID;
                    cmd.EventType = eventType;
                    cmd.ActualStart = actualStart;
                    // DateTime.MinValue marks an event that has no actual end yet. It is stored as
                    // a database NULL rather than as the minimum date, which SQL date types cannot
                    // hold.
                    cmd.ActualEnd = actualEnd == DateTime.MinValue ? SqlDateTime.Null : actualEnd;

                    // In MSMQ mode the command's string form goes on the by-period queue and
                    // nothing touches the database on this thread; otherwise Execute runs it
                    // synchronously here.
                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed. Because the method returns void, the
                    // caller gets no sign that the row was lost.
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

                /// <summary>
        /// Inserts / Updates a out of adherence period record.
        /// </summary>
        /// <param name="eventID">Shift event ID</param>
        /// <param name="eventType">Event type</param>
        /// <param name="startTime"> Start time </param>
        /// <param name="endTime"> End time </param>
        /// <param name="outOfAdherenceTicks"> Out of adherence in ticks </param>
        /// <param name="actualState"> Actual state </param>
        /// <param name="reasonCode"> Reason code </param>
        /// <param name="employeeID"> Employee ID </param>
        public void InsertUpdateOutOfAdherenceRecord(Guid eventID, byte eventType, DateTime startTime, DateTime endTime, long outOfAdherenceTicks, byte actualState, Guid reasonCode,
                                                     Guid employeeID)
        {

            // Same two gates and the same queue-or-execute routing as
            // InsertUpdateActualTimeEventRecord.
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            if (FlushAdherence)
            {
                try
                {
                    Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence cmd =
                        new Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence(ConnectionUtilty.GetConnectionString());
                    cmd.EventID = eventID;
                    cmd.EventType = eventType;
                    cmd.StartTime = startTime;
                    // An out-of-adherence period that is still open, marked by an EndTime of
                    // MinValue, is written with a NULL end.
                    cmd.EndTime = endTime == DateTime.MinValue ? SqlDateTime.Null : endTime;
                    // The tick count is passed on exactly as the caller gave it; no conversion to
                    // seconds happens here.
                    cmd.OutOfAdherence = outOfAdherenceTicks;
                    cmd.ActualState = actualState;
                    cmd.ReasonCode = reasonCode;
                    cmd.EmployeeID = employeeID;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Inserts / Updates an out of adherence summary.
        /// </summary>
        /// <param name="shiftEventID"></param>
        /// <param name="totalTimeTicks"></param>
        /// <param name="adherencePercentage"></param>
        public void InsertUpdateOutOfAdherenceSummary(Guid shiftEventID, long totalTimeTicks, float adherencePercentage)
        {

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            // Gated by FlushAdherence like the other adherence writes, so a summary is only filed
            // when the detail rows are.
            if (FlushAdherence)
            {
                try
                {
                    Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary cmd =
                        new Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary(ConnectionUtilty.GetConnectionString());
                    cmd.ShiftEventID = shiftEventID;
                    // TotalTime takes the tick count as given, and the percentage is passed
                    // unchanged as a float.
                    cmd.TotalTime = totalTimeTicks;
                    cmd.AdherencePercentage = adherencePercentage;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        #endregion

        #region Delete methods
        /// <summary>
        /// Deletes travel through the same by-period queue as the inserts. In MSMQ mode a delete
        /// therefore runs after any insert for the same event that was queued earlier, because the
        /// queue is first-in first-out.
        /// </summary>
        public void DeleteActualTimeEventRecord(Guid eventID)
        {

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            if (FlushAdherence)
            {
                try
                {
                    Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent cmd =
                        new Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent(ConnectionUtilty.GetConnectionString());

                    cmd.EventID = eventID;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }


        /// <summary>
        /// The out-of-adherence row is identified by event, employee and start time together, so
        /// all three must match the values used when the row was inserted.
        /// </summary>
        public void DeleteOutOfAdherenceRecord(Guid eventID, Guid employeeID, DateTime startTime)
        {

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            if (FlushAdherence)
            {
                try
                {
                    Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence cmd =
                        new Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence(ConnectionUtilty.GetConnectionString());

                    cmd.EventID = eventID;
                    cmd.EmployeeID = employeeID;
                    cmd.StartTime = startTime;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Removes the summary written by InsertUpdateOutOfAdherenceSummary for the same shift
        /// event, through the same gates.
        /// </summary>
        public void DeleteOutOfAdherenceSummary(Guid shiftEventID)
        {

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return;
            }
            if (FlushAdherence)
            {
                try
                {
                    Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary cmd =
                        new Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary(ConnectionUtilty.GetConnectionString());

                    cmd.ShiftEventID = shiftEventID;

                    if (mUseMSMQ)
                    {

                        mByPeriodQueue.Enqueue(cmd.ToString());

                    }
                    else
                    {
                        cmd.Execute();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns true on both paths, so the result carries no status; whether a worker is
        /// actually running is found through IsMsmqWorkerThreadRunning.
        /// </summary>
        public bool StartMsmqWorkerThread()
        {
            if (mUseMSMQ)
            {
                // Stopping any previous worker first means at most one worker drains the shared
                // in-memory queues. It also purges the three system queues.
                StopMsmqWorkerThread();

                Logger.Log(Level.Verbose, "VoiceDeviceStatStream :: STARTING MSMQ WORKER THREAD...");
                // A fresh token source is created for every start, because the previous one has
                // been cancelled and a cancelled source cannot be reset.
                mMSMQWorkerCancellationTokenSource = new System.Threading.CancellationTokenSource();
                CancellationToken cancelToken = mMSMQWorkerCancellationTokenSource.Token;
                // Passing the token to StartNew lets a cancel that arrives before the task is
                // scheduled skip the body altogether; once running, the loop checks the token only
                // once per pass.
                mMSMQWorker = System.Threading.Tasks.Task.Factory.StartNew(() => { MsmqWorkerThread(mMSMQWorkerCancellationTokenSource.Token); }, cancelToken);
            }
            else
            {
                Logger.Log(Level.Verbose, "Using SQL Stream");
            }

            return true;
        }

        /// <summary>
        /// Returns true on every path. It is safe to call when no worker has ever started, since
        /// the running check then fails and only the queue setup runs.
        /// </summary>
        public bool StopMsmqWorkerThread()
        {
            // Stop the MSMQ worker if it is running.
            if (IsMsmqWorkerThreadRunning())
            {
                Logger.Log(Level.Exception, "VoiceDeviceStatStream :: STOPPING MSMQ WORKER THREAD...");
                // Cancelling only ends the loop at its next check, so a drain already under way
                // runs to completion before the task ends and the wait below returns.
                mMSMQWorkerCancellationTokenSource.Cancel();
                // Waits until the old task has ended, so it is never running when a new one is
                // started.
                try
                {
                    mMSMQWorker.Wait();
                }
                catch (AggregateException)
                {
                    // A task cancelled before it ran, or one that faulted, has nothing left to stop.
                }
            }

            // Make sure the queues exist (recreated and purged) so the worker thread can monitor them
            GetCreateMSMQ(c_TRACE_QUEUE);
            // This purge runs after the worker has ended, so nothing is sending into a queue
            // while it is being purged.
            GetCreateMSMQ(c_BY_PERIOD_QUEUE);
            // Each GetCreateMSMQ call purges its queue, so messages that no reader has yet taken
            // from these three queues are lost on every stop, even when no worker was running.
            GetCreateMSMQ(c_LC_QUEUE);


            return true;
        }

        /// <summary>
        /// Worker that forwards the queued commands to the MSMQ queues.
        /// </summary>
        /// <param name="cancelToken"></param>
        private void MsmqWorkerThread(CancellationToken cancelToken)
        {
            // MinValue makes the very first pass flush immediately instead of waiting one throttle
            // interval.
            DateTime nextFlushTime = DateTime.MinValue;
            // The throttle setting is read once, as a number of seconds, when the worker starts. A
            // changed setting only takes effect after the worker is restarted.
            TimeSpan flushDelta = TimeSpan.FromSeconds(Statistics.GlobalStats.StatisticGlobal.Settings.InlineTraceFilingThrottle);

            // Opening the queues again at worker start purges them a second time, so the worker
            // begins sending into empty queues.
            MessageQueue traceQueue = GetCreateMSMQ(c_TRACE_QUEUE);
            MessageQueue byPeriodQueue = GetCreateMSMQ(c_BY_PERIOD_QUEUE);
            MessageQueue lcQueue = GetCreateMSMQ(c_LC_QUEUE);

            // The token is checked only here, between passes. Cancellation never interrupts a pass
            // that is in progress.
            while (!cancelToken.IsCancellationRequested)
            {
                // Default pause for a pass that is not yet due to flush. After a failed drain this
                // default is also what applies, since the catch leaves it unchanged.
                int sleep = 250;

                try
                {
                    /**************************************************************************
                     * 5.3.3572.13 - Any queue, when sent to, is not to be interrupted
                     *             - by Cancellation Requests. Complete what you can 
                     *             - before exiting.
                     * 
                     * 5.3.3573.12 - Adding TimeSpan delay between queue flushes. What flushes
                     *             - to the queue should be able to handle the delay.
                     *************************************************************************/
                    string strCmd = null;

                    // The three in-memory queues are drained only once the throttle interval has
                    // passed, always in the order trace, then by-period, then life-cycle.
                    if (DateTime.Now > nextFlushTime)
                    {
                        // Count is checked again before each TryDequeue, so items enqueued while
                        // the drain is running are sent in the same pass, and a steady stream of
                        // writers can keep this loop going.
                        while (mTraceQueue.Count > 0)
                        {
                            // TryDequeue fails only if another reader took the item first. A null
                            // string is dropped without being sent.
                            if (mTraceQueue.TryDequeue(out strCmd) && strCmd != null)
                            {
                                
                                try
                                {
                                    // Each command string becomes the body of one System.Messaging
                                    // message sent to the local trace queue.
                                    traceQueue.Send(new System.Messaging.Message(strCmd));
                                }
                                catch
                                {
                                    // Put the command back so a later drain sends it.
                                    mTraceQueue.Enqueue(strCmd);
                                    // Enqueue puts the failed command at the tail, so after a
                                    // failure it is sent after the commands that were queued
                                    // behind it. Rethrowing also leaves the by-period and
                                    // life-cycle queues undrained for this pass.
                                    throw;
                                }
                            }
                        }

                        // Reached only if every trace message in this pass was sent.
                        while (mByPeriodQueue.Count > 0)
                        {
                            if (mByPeriodQueue.TryDequeue(out strCmd) && strCmd != null)
                            {
                                
                                try
                                {
                                    byPeriodQueue.Send(new System.Messaging.Message(strCmd));
                                }
                                catch
                                {
                                    // Put the command back so a later drain sends it.
                                    mByPeriodQueue.Enqueue(strCmd);
                                    // A by-period send failure likewise skips the life-cycle queue
                                    // until the next pass.
                                    throw;
                                }
                            }
                        }

                        // Life-cycle commands are sent last in each pass, after both other queues
                        // are empty.
                        while (mLCQueue.Count > 0)
                        {
                            if (mLCQueue.TryDequeue(out strCmd) && strCmd != null)
                            {
                                
                                try
                                {
                                    lcQueue.Send(new System.Messaging.Message(strCmd));
                                }
                                catch
                                {
                                    // Put the command back so a later drain sends it.
                                    mLCQueue.Enqueue(strCmd);
                                    throw;
                                }
                            }
                        }

                        // The pause shrinks by how late this flush ran. If the drain finishes 300
                        // ms after nextFlushTime, sleep is 1000 - 300 = 700 ms; if it finishes
                        // 1200 ms late, the result is -200, which the floor below raises to 100.
                        sleep = 1000 - (int)(DateTime.Now - nextFlushTime).TotalMilliseconds;
                        sleep = System.Math.Min(sleep, 1000);
                        // The floor keeps at least 100 ms between passes, however long the drain
                        // took.
                        sleep = System.Math.Max(sleep, 100);
                        // The next flush is measured from the end of this drain, so a slow drain
                        // pushes the schedule back instead of causing flushes back to back.
                        nextFlushTime = DateTime.Now + flushDelta;
                    }
                    else if (mTraceQueue.Count > 0)
                    {
                        // While waiting for the next flush, pending trace items cut the pause to
                        // 100 ms so the time check comes round sooner. Pending by-period or
                        // life-cycle items do not.
                        sleep = 100;
                    }
                }
                catch (Exception e)
                {
                    // A send failure ends the current drain. The item being sent is put back in its
                    // in-memory queue, and nextFlushTime is not advanced, so the next pass retries right away.
                    Logger.Log(e);
                }
                finally
                {
                    // The sleep runs after every pass, including one that threw, so a failing
                    // queue is retried no sooner than the pause allows.
                    System.Threading.Thread.Sleep(sleep);
                }
            }

            // 5.3.3588.05 - By period and tracing doesn't need to be resummed. Lifecycle needs to be resummed
            if (mByPeriodQueue.Count > 0)
            {
                // Items still waiting at cancellation are logged and thrown away. The count in the
                // message is read before the queue is replaced.
                Logger.Log(Level.Exception, @"VoiceDeviceStatStream :: The ByPeriodWorkerThread has been cancelled and there are still {0} items in the queue for real time filing. The day will have to be resummarized in order for reports to be accurate. Nightly maintenance will also correct the data.", mByPeriodQueue.Count);
                // The field gets a new instance instead of the old one being cleared. A writer
                // that enqueues afterwards adds to the new, empty queue.
                mByPeriodQueue = new ConcurrentQueue<string>();
            }

            if (mTraceQueue.Count > 0)
            {
                Logger.Log(Level.Exception, @"VoiceDeviceStatStream :: The TraceQueueWorkerThread has been cancelled and there are still {0} items in the queue for real time filing. The day will have to be resummarized in order for reports to be accurate. Nightly maintenance will also correct the data.", mTraceQueue.Count);
                // mLCQueue is left as it is, so its remaining items stay in memory for the next
                // worker to send.
                mTraceQueue = new ConcurrentQueue<string>();
            }
        }

        /// <summary>
        /// A task that has not completed counts as running, including one that is created but not
        /// yet scheduled, unless it has been asked to stop.
        /// </summary>
        public bool IsMsmqWorkerThreadRunning()
        {
            // Cancelling the token source flips this to false at once, so CanFlushToMsmq starts
            // refusing data before the old task has finished its last drain.
            return mMSMQWorkerCancellationTokenSource != null && !mMSMQWorkerCancellationTokenSource.IsCancellationRequested && mMSMQWorker != null && !mMSMQWorker.IsCompleted;
        }

        /// <summary>
        /// Files one interval slice of an agent's shift through the agent-events procedure. Login
        /// and logout are both set to the interval time and the requeue count is 0, unlike the
        /// whole-shift overload below.
        /// </summary>
        public bool UpdateAgentShiftStats(AgentShiftInterval agentShift)
        {

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                // When the MSMQ check refuses, the method returns true with nothing written; the
                // other by-period methods below handle a refusal the same way.
                return true;
            }
            // Stays false when the per-media-server gate is off or an exception is caught, and
            // becomes true only once the command has been queued or executed.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, agentShift.Device.MediaServer))
            {
                try
                {

                    Cmd_proc_InsertUpdateData_AgentEvents cmd = new Cmd_proc_InsertUpdateData_AgentEvents();

                    cmd.PIn_MidnightStartDate = agentShift.IntervalTime;
                    cmd.PIn_FKAgent = agentShift.Device.PKey;
                    // Interval rows carry no position.
                    cmd.PIn_Position = "";
                    cmd.PIn_FKTimeInterval = agentShift.Interval;
                    cmd.PIn_FKDayOfWeek = agentShift.DayOfWeek;
                    cmd.PIn_LoginTime = agentShift.IntervalTime;
                    cmd.PIn_LogoutTime = agentShift.IntervalTime;
                    cmd.PIn_ShiftDuration = agentShift.Shift;
                    cmd.PIn_MakeBusyCount = agentShift.MKBCount;
                    cmd.PIn_MakeBusyDuration = agentShift.MKBDuration;
                    cmd.PIn_DNDCount = agentShift.DNDCount;
                    cmd.PIn_DNDDuration = agentShift.DNDDuration;
                    cmd.PIn_WrapUpDuration = agentShift.WTDuration;
                    cmd.PIn_ACDCount = agentShift.ACDCount;
                    cmd.PIn_ACDDuration = agentShift.ACDDuration;
                    cmd.PIn_ACDHoldDuration = agentShift.HoldACDDuration;
                    cmd.PIn_ShortACD = agentShift.ShortACDCount; ;
                    cmd.PIn_NonACDCount = agentShift.NonACDCount;
                    cmd.PIn_NonACDDuration = agentShift.NonACDDuration;
                    cmd.PIn_NonACDHoldDuration = agentShift.HoldNonACDDuration;
                    cmd.PIn_OutCount = agentShift.OutCount;
                    cmd.PIn_OutDuration = agentShift.OutDuration;
                    cmd.PIn_OutHoldDuration = agentShift.HoldOutDuration;
                    cmd.PIn_EventType = GetEventType(agentShift);
                    cmd.PIn_HoldACDCount = agentShift.HoldACDCount;
                    cmd.PIn_HoldNonACDCount = agentShift.HoldNonACDCount;
                    cmd.PIn_HoldOutCount = agentShift.HoldOutCount;
                    cmd.PIn_RingingCount = agentShift.RingingACDCount;
                    cmd.PIn_RingingDuration = agentShift.RingingACDDuration;
                    cmd.PIn_RequeueCount = 0;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Whole-shift overload. The row's start date, login, logout, duration, interval and day of
        /// week are all derived here from the shift's login and logout times.
        /// </summary>
        public bool UpdateAgentShiftStats(AgentShift agentShift)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, agentShift.Agent.MediaServer))
            {
                try
                {
                    // Both times are converted to UTC before subtracting, so a daylight-saving
                    // change during the shift does not add or remove an hour, as long as both are
                    // local times. Example: a shift from 09:00:00 to 17:30:15 gives 30615 seconds.
                    TimeSpan timeSpan = agentShift.Logout.ToUniversalTime() - agentShift.Login.ToUniversalTime();
                    int shiftDuration = (int)timeSpan.TotalSeconds;

                    // A logout earlier than the login gives a negative span, which is stored as 0
                    // rather than as a negative duration.
                    if (shiftDuration < 0)
                    {
                        shiftDuration = 0;
                    }

                    string position = "";
                    if (agentShift.Extn != null) // Maybe it's a dialdown with a null extension
                        position = agentShift.Extn.ID;

                    // Quarter-hour slot of the login, from 0 to 95. A 14:37:20 login is 52640
                    // seconds into the day, and 52640 / 900 = 58.49, truncated to 58, the slot
                    // that begins at 14:30.
                    int fkTimeInterval = (int)(agentShift.Login.TimeOfDay.TotalSeconds / 900);

                    // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                    Cmd_proc_InsertUpdateData_AgentEvents cmd = new Cmd_proc_InsertUpdateData_AgentEvents();
                    // MidnightStartDate carries the full login time here, not a midnight value.
                    cmd.PIn_MidnightStartDate = agentShift.Login;
                    cmd.PIn_FKAgent = agentShift.Agent.PKey;
                    cmd.PIn_Position = position;
                    cmd.PIn_FKTimeInterval = fkTimeInterval;
                    // DayOfWeek counts Sunday as 0, so Sunday is filed as 1 and Saturday (6) as 7.
                    cmd.PIn_FKDayOfWeek = (int)agentShift.Login.DayOfWeek + 1;
                    cmd.PIn_LoginTime = agentShift.Login;
                    cmd.PIn_LogoutTime = agentShift.Logout;
                    cmd.PIn_ShiftDuration = shiftDuration;
                    cmd.PIn_MakeBusyCount = agentShift.MKBCount;
                    cmd.PIn_MakeBusyDuration = agentShift.MKBDuration;
                    cmd.PIn_DNDCount = agentShift.DNDCount;
                    cmd.PIn_DNDDuration = agentShift.DNDDuration;
                    cmd.PIn_WrapUpDuration = agentShift.WTDuration;
                    cmd.PIn_ACDCount = agentShift.ACDCount;
                    cmd.PIn_ACDDuration = agentShift.ACDDuration;
                    cmd.PIn_ACDHoldDuration = agentShift.HoldACDDuration;
                    cmd.PIn_ShortACD = agentShift.ShortACDCount;
                    cmd.PIn_NonACDCount = agentShift.NonACDCount;
                    cmd.PIn_NonACDDuration = agentShift.NonACDDuration;
                    cmd.PIn_NonACDHoldDuration = agentShift.HoldNonACDDuration;
                    cmd.PIn_OutCount = agentShift.OutCount;
                    cmd.PIn_OutDuration = agentShift.OutDuration;
                    cmd.PIn_OutHoldDuration = agentShift.HoldOutDuration;
                    cmd.PIn_EventType = GetEventType(agentShift);
                    cmd.PIn_HoldACDCount = agentShift.HoldACDCount;
                    cmd.PIn_HoldNonACDCount = agentShift.HoldNonACDCount;
                    cmd.PIn_HoldOutCount = agentShift.HoldOutCount;
                    cmd.PIn_RingingCount = agentShift.RingingACDCount;
                    cmd.PIn_RingingDuration = agentShift.RingingACDDuration;
                    // Only this overload passes the shift's real requeue count; the interval
                    // overload sends 0.
                    cmd.PIn_RequeueCount = agentShift.RequeueCount;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        public bool UpdateAgentByPeriodStats(AgentInterval agentData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, agentData.Device.MediaServer))
            {

                try
                {
                    string extnID = string.Empty;
                    // The position is the associated extension's ID only when the device is a
                    // VoiceAgent that has an associated extension. Any other device keeps the
                    // empty string, and the else pairs with the inner if.
                    if (agentData.Device as VoiceAgent is VoiceAgent)
                        if ((agentData.Device as VoiceAgent).AssocExtn != null) // Maybe there is no assoc
                            extnID = (agentData.Device as VoiceAgent).AssocExtn.ID;
                        else
                            extnID = "";

                    Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod();

                    cmd.PIn_MidnightStartDate = agentData.IntervalTime;
                    cmd.PIn_FKDayOfWeek = agentData.DayOfWeek;
                    cmd.PIn_FKTimeInterval = agentData.Interval;
                    cmd.PIn_FKAgent = agentData.Device.PKey;
                    cmd.PIn_Position = extnID;
                    cmd.PIn_ShortACD = 0; // No Data in function. 
                    cmd.PIn_ACDCount = agentData.ACDCount;
                    cmd.PIn_ACDDuration = agentData.ACDDuration;
                    cmd.PIn_ACDTTAns = agentData.ACDTimeToAns;
                    cmd.PIn_ShortNonACD = 0; // No Data in function.
                    cmd.PIn_NonACDCount = agentData.NonACDCount;
                    cmd.PIn_NonACDDuration = agentData.NonACDDuration;
                    cmd.PIn_NonACDTTAns = 0; // No Data in function.
                    // The short outbound count comes from the data, while short ACD, short non-ACD
                    // and non-ACD time to answer are sent as 0.
                    cmd.PIn_ShortOut = agentData.ShortOutCount;
                    cmd.PIn_OutCount = agentData.OutCount;
                    cmd.PIn_OutDuration = agentData.OutDuration;
                    cmd.PIn_AbandonCount = agentData.AbandonCount;
                    cmd.PIn_TTAbandon = agentData.TotalTTAbd;
                    cmd.PIn_RequeueCount = agentData.RequeueCount;
                    cmd.PIn_TransferIn = agentData.TransInCount;
                    cmd.PIn_TransferOut = agentData.TransOutCount;
                    cmd.PIn_Conference = agentData.ConfCount;
                    cmd.PIn_AccountCodes = agentData.InboundAccountCodesCount;
                    cmd.PIn_OutAccountCodes = agentData.OutboundAccountCodesCount;

                    // Agent rows carry real internal and external splits; the extension and trunk
                    // methods below send zeros for the same parameters.
                    cmd.PIn_InternalACDCount = agentData.InternalACDCount;
                    cmd.PIn_InternalACDDuration = agentData.InternalACDDuration;
                    cmd.PIn_ExternalACDCount = agentData.ExternalACDCount;
                    cmd.PIn_ExternalACDDuration = agentData.ExternalACDDuration;
                    cmd.PIn_InternalNonACDCount = agentData.InternalNonACDCount;
                    cmd.PIn_InternalNonACDDuration = agentData.InternalNonACDDuration;
                    cmd.PIn_ExternalNonACDCount = agentData.ExternalNonACDCount;
                    cmd.PIn_ExternalNonACDDuration = agentData.ExternalNonACDDuration;
                    cmd.PIn_InternalOutCount = agentData.InternalOutCount;
                    cmd.PIn_InternalOutDuration = agentData.InternalOutDuration;
                    cmd.PIn_ExternalOutCount = agentData.ExternalOutCount;
                    cmd.PIn_ExternalOutDuration = agentData.ExternalOutDuration;
                    cmd.PIn_ACDCountWithAccountCode = agentData.ACDCountWithAccountCode;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Writes one account code's interval totals: ACD, non-ACD and outbound counts and
        /// durations, plus an overall count and duration.
        /// </summary>
        public bool UpdateAccountCodeByPeriodStats(VoiceAccCodeInterval accountCodeData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, accountCodeData.Device.MediaServer))
            {
                try
                {

                    Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_AccountCodePerformanceByPeriod();

                    // This command names its properties without the PIn_ prefix used by the other
                    // by-period commands.
                    cmd.MidnightStartDate = accountCodeData.IntervalTime;
                    cmd.FKDayOfWeek = accountCodeData.DayOfWeek;
                    cmd.FKTimeInterval = accountCodeData.Interval;
                    cmd.FKAccountCode = accountCodeData.Device.PKey;
                    cmd.ACDCount = accountCodeData.AccountCodeACDCount;
                    cmd.ACDDuration = accountCodeData.AccountCodeACDDuration;
                    cmd.NonACDCount = accountCodeData.AccountCodeNonACDCount;
                    cmd.NonACDDuration = accountCodeData.AccountCodeNonACDDuration;
                    cmd.OutboundCount = accountCodeData.AccountCodeOutboundCount;
                    cmd.OutboundDuration = accountCodeData.AccountCodeOutboundDuration;
                    cmd.Count = accountCodeData.AccountCodeCount;
                    cmd.Duration = accountCodeData.AccountCodeDuration;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// An extension that is not costed and is of type IQueue or ESeries returns true before any
        /// other check, so no extension row is written for it.
        /// </summary>
        public bool UpdateExtnByPeriodStats(ExtnInterval data)
        {
            Extn ext = data.Device as Extn;
            // A device that is not an Extn skips this filter entirely and is written as usual.
            if (ext != null && !ext.IsCosted)
            {
                if (ext.ExtensionType == ExtensionType.IQueue || ext.ExtensionType == ExtensionType.ESeries)
                {
                    return true;
                }
            }

            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, data.Device.MediaServer))
            {
                try
                {

                    Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod();

                    cmd.PIn_MidnightStartDate = data.IntervalTime;
                    cmd.PIn_FKDayOfWeek = data.DayOfWeek;
                    cmd.PIn_FKTimeInterval = data.Interval;
                    cmd.PIn_FKExtension = data.Device.PKey;
                    // Extension rows carry no position.
                    cmd.PIn_Position = "";
                    cmd.PIn_ShortACD = 0; // No Data in function. 
                    cmd.PIn_ACDCount = data.ACDCount;
                    cmd.PIn_ACDDuration = data.ACDDuration;
                    cmd.PIn_ACDTTAns = data.ACDTimeToAns;
                    cmd.PIn_ShortNonACD = 0; // No Data in function.
                    cmd.PIn_NonACDCount = data.NonACDCount;
                    cmd.PIn_NonACDDuration = data.NonACDDuration;
                    cmd.PIn_NonACDTTAns = data.NonACDTimeToAns;
                    cmd.PIn_ShortOut = 0; // No Data in function. 
                    cmd.PIn_OutCount = data.OutCount;
                    cmd.PIn_OutDuration = data.OutDuration;
                    cmd.PIn_AbandonCount = data.AbandonCount;
                    cmd.PIn_TTAbandon = data.TotalTTAbd;
                    cmd.PIn_RequeueCount = 0; // No Data in function. 
                    cmd.PIn_TransferIn = data.TransInCount;
                    cmd.PIn_TransferOut = data.TransOutCount;
                    cmd.PIn_Conference = data.ConfCount;
                    cmd.PIn_AccountCodes = data.InboundAccountCodesCount;
                    cmd.PIn_OutAccountCodes = data.OutboundAccountCodesCount;

                    //  Use this for accurate internal/external ACD data per extension. Do not use the history tables. The history tables only contain data for
                    //  inbound and outbound ACD per extension.
                    cmd.PIn_InternalACDCount = 0;
                    // The whole internal and external block is sent as zeros for extensions.
                    cmd.PIn_InternalACDDuration = 0;
                    cmd.PIn_ExternalACDCount = 0;
                    cmd.PIn_ExternalACDDuration = 0;
                    cmd.PIn_InternalNonACDCount = 0;
                    cmd.PIn_InternalNonACDDuration = 0;
                    cmd.PIn_ExternalNonACDCount = 0;
                    cmd.PIn_ExternalNonACDDuration = 0;
                    cmd.PIn_InternalOutCount = 0;
                    cmd.PIn_InternalOutDuration = 0;
                    cmd.PIn_ExternalOutCount = 0;
                    cmd.PIn_ExternalOutDuration = 0;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }

            }
            return retval;
        }

        public bool UpdateTrunkByPeriodStats(VoiceTrunkByPeriodData trunkData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // A trunk row is written when any one of device by-period, costing by-period or
            // costing trace output is enabled for the trunk's media server, not only device
            // by-period.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, trunkData.Device.MediaServer) || StatStreamHelper.FlushCostingByPeriod(this, trunkData.Device.MediaServer) || StatStreamHelper.FlushCostingTrace((IVoiceDeviceStatStream)this, trunkData.Device.MediaServer))
            {
                try
                {

                    Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod();

                    cmd.PIn_MidnightStartDate = trunkData.IntervalTime;
                    cmd.PIn_FKDayOfWeek = trunkData.DayOfWeek;
                    cmd.PIn_FKTimeInterval = trunkData.Interval;
                    cmd.PIn_FKTrunk = trunkData.Device.PKey;
                    cmd.PIn_Position = "";
                    cmd.PIn_ShortACD = 0;                               // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'short' for a trunk
                    cmd.PIn_ACDCount = trunkData.ACDCount;
                    cmd.PIn_ACDDuration = trunkData.ACDDuration;
                    cmd.PIn_ACDTTAns = trunkData.ACDTimeToAns;
                    cmd.PIn_ShortNonACD = 0;                            // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'ACD' for a trunk
                    cmd.PIn_NonACDCount = trunkData.NonACDCount;
                    cmd.PIn_NonACDDuration = trunkData.NonACDDuration;
                    cmd.PIn_NonACDTTAns = trunkData.NonACDTimeToAns;
                    cmd.PIn_ShortOut = 0;                               // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Short Out' for a trunk
                    cmd.PIn_OutCount = trunkData.OutCount;
                    cmd.PIn_OutDuration = trunkData.OutDuration;
                    cmd.PIn_AbandonCount = trunkData.AbandonCount;
                    // Trunks take TimeToAbd where the extension method uses TotalTTAbd.
                    cmd.PIn_TTAbandon = trunkData.TimeToAbd;
                    cmd.PIn_RequeueCount = 0;                           // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Reqeue' for a trunk.
                    cmd.PIn_TransferIn = 0;                           // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Transfer In' for a trunk
                    cmd.PIn_TransferOut = 0;                          // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Transfer Out' for a trunk
                    cmd.PIn_Conference = 0;                           // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Conference' for a trunk
                    cmd.PIn_AccountCodes = 0;                           // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Account Codes' for a trunk
                    cmd.PIn_OutAccountCodes = 0;                        // 5.2.3348.12 --- Not a valid stats for trunk, there is no such thing as 'Outbound Account Codes' for a trunk

                    //  Use this for accurate internal/external ACD data per extension. Do not use the history tables. The history tables only contain data for
                    //  inbound and outbound ACD per extension.
                    cmd.PIn_InternalACDCount = 0;
                    cmd.PIn_InternalACDDuration = 0;
                    cmd.PIn_ExternalACDCount = 0;
                    cmd.PIn_ExternalACDDuration = 0;
                    cmd.PIn_InternalNonACDCount = 0;
                    cmd.PIn_InternalNonACDDuration = 0;
                    cmd.PIn_ExternalNonACDCount = 0;
                    cmd.PIn_ExternalNonACDDuration = 0;
                    cmd.PIn_InternalOutCount = 0;
                    cmd.PIn_InternalOutDuration = 0;
                    cmd.PIn_ExternalOutCount = 0;
                    cmd.PIn_ExternalOutDuration = 0;
                    // The busy peak is the one trunk-specific figure, and the extension method
                    // leaves it unset.
                    cmd.PIn_TrunkBusyPeak1 = trunkData.BusyPeak1;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        public bool UpdateMCCAgentByPeriodStats(MCCAgentByPeriodData byPeriodData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // Multimedia agent rows are keyed by integer date and time keys instead of a midnight
            // date and interval number.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodData.Device.MediaServer))
            {

                try
                {

                    Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod cmd = new Cmd_proc_InsertUpdateData_MCC_AgentPerformanceByPeriod();

                    cmd.PIn_FKAgent = byPeriodData.Device.PKey;
                    // Date and time become packed integers; see GetBigIntDate and GetBigIntTime
                    // for the layout.
                    cmd.PIn_DateKey = GetBigIntDate(byPeriodData.IntervalTime);
                    cmd.PIn_TimeKey = GetBigIntTime(byPeriodData.IntervalTime);
                    cmd.PIn_TotalShiftDurationSecs = byPeriodData.Shift;
                    cmd.PIn_IdleDurationSecs = byPeriodData.IdleDurationSecs;
                    cmd.PIn_CompletedCnt = byPeriodData.CompletedCount;
                    cmd.PIn_CompletedDurationSecs = byPeriodData.CompletedTotalDurationSecs;
                    // The Reading parameters take the Handled counters, and the Completed
                    // parameters the Completed counters.
                    cmd.PIn_ReadingCnt = byPeriodData.HandledCount;
                    cmd.PIn_ReadingDurationSecs = byPeriodData.HandledTotalDurationSecs;
                    cmd.PIn_ReadingHoldCnt = byPeriodData.HoldCount;
                    cmd.PIn_ReadingHoldDurationSecs = byPeriodData.HoldTotalDuration;
                    cmd.PIn_RequeuedCnt = byPeriodData.RequeuedCount;
                    cmd.PIn_NoReplyCnt = byPeriodData.NoReplyNeeded;
                    cmd.PIn_JunkCnt = byPeriodData.Junk;
                    // Only valid account codes are counted.
                    cmd.PIn_AccountCodesEnteredCnt = byPeriodData.ValidAccountCodeCount;
                    // begin 4.6.0 make busy stats
                    cmd.PIn_MakeBusyCnt = byPeriodData.MakeBusyCount;
                    cmd.PIn_MakeBusyDurationSecs = byPeriodData.MakeBusyDurationSecs;
                    cmd.PIn_SystemMakeBusyCnt = byPeriodData.SystemMakeBusyCount;
                    cmd.PIn_SystemMakeBusyDurationSecs = byPeriodData.SystemMakeBusyDurationSecs;
                    // end 4.6.0 make busy stats

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }

            return retval;
        }

        public bool UpdateMCCQueueByPeriodStats(MCCQueueByPeriodData byPeriodData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodData.Device.MediaServer))
            {
                try
                {
                    Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod cmd =
                        new Cmd_proc_InsertUpdateData_MCC_QueuePerformanceByPeriod();

                    //pre populate chat specific values
                    int shortAbandons = 0;
                    int longAbandons = 0;
                    int totalTimeToAbandon = 0;
                    // Only chat and open-media queue data carry abandon figures. Any other
                    // multimedia queue type files 0 short abandons, 0 long abandons and 0 seconds
                    // to abandon.
                    if (byPeriodData is MCCChatQueueByPeriodData)
                    {
                        shortAbandons = byPeriodData is MCCChatQueueByPeriodData ? (byPeriodData as MCCChatQueueByPeriodData).ShortAbandons : 0;
                        longAbandons = byPeriodData is MCCChatQueueByPeriodData ? (byPeriodData as MCCChatQueueByPeriodData).LongAbandons : 0;
                        totalTimeToAbandon = byPeriodData is MCCChatQueueByPeriodData ? (byPeriodData as MCCChatQueueByPeriodData).TotalTimeToAbandon : 0;
                    }
                    //pre populate OM specific values
                    else if (byPeriodData is MCCOpenMediaQueueByPeriodData)
                    {

                        shortAbandons = byPeriodData is MCCOpenMediaQueueByPeriodData ? (byPeriodData as MCCOpenMediaQueueByPeriodData).ShortAbandons : 0;
                        longAbandons = byPeriodData is MCCOpenMediaQueueByPeriodData ? (byPeriodData as MCCOpenMediaQueueByPeriodData).LongAbandons : 0;
                        totalTimeToAbandon = byPeriodData is MCCOpenMediaQueueByPeriodData ? (byPeriodData as MCCOpenMediaQueueByPeriodData).TotalTimeToAbandon : 0;
                    }


                    cmd.PIn_FKQueue = byPeriodData.Device.PKey;
                    cmd.PIn_DateKey = GetBigIntDate(byPeriodData.IntervalTime);
                    cmd.PIn_TimeKey = GetBigIntTime(byPeriodData.IntervalTime);
                    cmd.PIn_Offered = byPeriodData.Offered;
                    cmd.PIn_DeliveredToQueueCnt = byPeriodData.DeliveredToQueue;
                    cmd.PIn_ReadingCnt = byPeriodData.Handled;
                    cmd.PIn_ReadingTimeToAnswerSecs = byPeriodData.ReadingTimeToAnswerSecs;
                    cmd.PIn_ServiceCnt = byPeriodData.ServiceCount;
                    cmd.PIn_ReadingDurationSecs = byPeriodData.HandledTotalDurationSecs;
                    cmd.PIn_CompletedCnt = byPeriodData.Completed;
                    cmd.PIn_CompletedTimeToAnswerSecs = byPeriodData.TotalTTAns;
                    cmd.PIn_CompletedDurationSecs = byPeriodData.CompletedDurationSecs;
                    // The hold count is sent as 0 while the hold duration comes from the data.
                    cmd.PIn_HoldCnt = 0;
                    cmd.PIn_HoldDurationSecs = byPeriodData.HoldDurationSecs;
                    cmd.PIn_RepliedToCnt = byPeriodData.RepliedToCount;
                    cmd.PIn_NoReplyCnt = byPeriodData.NoReply;
                    cmd.PIn_JunkCnt = byPeriodData.Junk;
                    cmd.PIn_ContinuingCaseCnt = byPeriodData.ContinuingFromAnExistingCase;
                    cmd.PIn_AnswerBy1OrUnknownCnt = byPeriodData.HandledByFirstOrUnKnownAgentGroup;
                    cmd.PIn_AnswerBy2Cnt = byPeriodData.HandledBySecondAgentGroup;
                    cmd.PIn_AnswerBy3Cnt = byPeriodData.HandledByThirdAgentGroup;
                    cmd.PIn_AnswerBy4Cnt = byPeriodData.HandledByFourthAgentGroup;
                    cmd.PIn_InterflowCnt = byPeriodData.InterflowCount;
                    cmd.PIn_InterflowDurationSecs = byPeriodData.InterflowedTotalDurationSecs;
                    cmd.PIn_UnavailableCnt = byPeriodData.UnavailableCount;
                    cmd.PIn_RequeueCnt = byPeriodData.ReQueued;
                    cmd.PIn_TransferInToQueueCnt = byPeriodData.TransferredToThisQueue;
                    cmd.PIn_TransferOutToQueueCnt = byPeriodData.TransferredToAnotherQueue;
                    cmd.PIn_TransferOutToAgentCnt = byPeriodData.TransferredToAnotherAgent;
                    cmd.PIn_TransferOutToOtherCnt = byPeriodData.TransferredToNotAnAgentOrQueue;

                    cmd.PIn_ShortAbandonCnt = shortAbandons;
                    cmd.PIn_LongAbandonCnt = longAbandons;
                    cmd.PIn_TimeToAbandonSecs = totalTimeToAbandon;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        public bool UpdateMCCAgentEvents(MCCAgentShift agentShift)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Same device by-period gate as the other multimedia methods, on the agent's media
            // server.
            if (StatStreamHelper.FlushDeviceByPeriod(this, agentShift.Agent.MediaServer))
            {
                try
                {

                    Cmd_proc_InsertUpdateData_MCC_AgentEvents cmd = new Cmd_proc_InsertUpdateData_MCC_AgentEvents();

                    cmd.PIn_FKAgent = agentShift.Agent.PKey;
                    // Login and logout are each split into a date key and a time key; a login at
                    // 08:15:00, for instance, gives time key 81500.
                    cmd.PIn_LoginDateKey = GetBigIntDate(agentShift.Login);
                    cmd.PIn_LoginTimeKey = GetBigIntTime(agentShift.Login);
                    cmd.PIn_LogoutDateKey = GetBigIntDate(agentShift.Logout);
                    cmd.PIn_LogoutTimeKey = GetBigIntTime(agentShift.Logout);
                    cmd.PIn_ShiftDurationSecs = agentShift.TotalShiftDurationSecs;
                    cmd.PIn_IdleDurationSecs = agentShift.IdleDurationSecs;
                    cmd.PIn_ReadingCnt = agentShift.HandledCount;
                    cmd.PIn_ReadingDurationSecs = agentShift.HandledTotalDurationSecs;
                    // The Connected parameters take the Completed counters.
                    cmd.PIn_ConnectedCnt = agentShift.CompletedCount;
                    cmd.PIn_ConnectedDurationSecs = agentShift.CompletedTotalDurationSecs;
                    cmd.PIn_ReadingHoldCnt = agentShift.HoldCount;
                    cmd.PIn_ReadingHoldDurationSecs = agentShift.HoldTotalDuration;
                    cmd.PIn_RingingCnt = agentShift.RingingCount;
                    cmd.PIn_RingingDurationSecs = agentShift.RingingDuration;
                    cmd.PIn_MakeBusyCnt = agentShift.MakeBusyCount;
                    cmd.PIn_MakeBusyDurationSecs = agentShift.MakeBusyDurationSecs;
                    cmd.PIn_SystemMakeBusyCnt = agentShift.SystemMakeBusyCount;
                    cmd.PIn_SystemMakeBusyDurationSecs = agentShift.SystemMakeBusyDurationSecs;
                    cmd.PIn_ShortTalkCnt = agentShift.ShortHandledCount;
                    cmd.PIn_DNDCnt = agentShift.DNDCount;
                    cmd.PIn_DNDDuration = agentShift.DNDDuration;
                    cmd.PIn_WrapCnt = agentShift.WTCount;
                    cmd.PIn_WrapDuration = agentShift.WTDuration;

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        public bool UpdateQueueByPeriodStats(QueueByPeriodData byPeriodStats)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodStats.Device.MediaServer))
            {
                try
                {

                    // GenericInsertProc takes the procedure name and named, typed parameters, and
                    // is disposed when the block ends. In MSMQ mode its string form is taken
                    // before disposal.
                    using (GenericInsertProc cmd = new GenericInsertProc("proc_InsertUpdateData_QueuePerformanceByPeriod"))
                    {
                        cmd.AddParameter<DateTime>("MidnightStartDate", byPeriodStats.IntervalTime);
                        cmd.AddParameter<int>("FKDayOfWeek", byPeriodStats.DayOfWeek);
                        cmd.AddParameter<int>("FKTimeInterval", byPeriodStats.Interval);
                        cmd.AddParameter<Guid>("FKQueue", byPeriodStats.Device.PKey);
                        cmd.AddParameter<int>("Answered", byPeriodStats.ACDCount);
                        cmd.AddParameter<int>("Abandoned", byPeriodStats.AbandonCount);
                        cmd.AddParameter<int>("Interflowed", byPeriodStats.InterflowCount);
                        cmd.AddParameter<int>("Requeued", byPeriodStats.RequeueCount);
                        cmd.AddParameter<int>("Unavailable", byPeriodStats.UnavailableCount);
                        cmd.AddParameter<int>("AnswerBy1", byPeriodStats.AnsBy1Count);
                        cmd.AddParameter<int>("AnswerBy2", byPeriodStats.AnsBy2Count);
                        cmd.AddParameter<int>("AnswerBy3", byPeriodStats.AnsBy3Count);
                        cmd.AddParameter<int>("AnswerBy4", byPeriodStats.AnsBy4Count);
                        cmd.AddParameter<int>("TotalTalkTime", byPeriodStats.TotalTalk);
                        cmd.AddParameter<int>("TotalTimeToAbandon", byPeriodStats.TotalTTAbd);
                        cmd.AddParameter<int>("TotalTimeToInterflow", byPeriodStats.TotalTTInt);
                        cmd.AddParameter<int>("TotalTimeToAnswer", byPeriodStats.TotalTTAns);
                        cmd.AddParameter<int>("ServiceCount", byPeriodStats.ServiceCount);
                        cmd.AddParameter<int>("Offered", byPeriodStats.Offered);
                        cmd.AddParameter<int>("ShortAbandon", byPeriodStats.ShortAbandonCount);
                        cmd.AddParameter<int>("ShortTalk", byPeriodStats.ShortTalkCount);
                        cmd.AddParameter<int>("MaxCallsWaiting", byPeriodStats.MaxCW);
                        cmd.AddParameter<int>("MaxLongestWaiting", byPeriodStats.MaxLW);
                        cmd.AddParameter<int>("MinAgentsAvailable", byPeriodStats.MinAgents);
                        cmd.AddParameter<int>("MaxAgentsAvailable", byPeriodStats.MaxAgents);
                        cmd.AddParameter<int>("Occupancy", byPeriodStats.Occupancy);
                        cmd.AddParameter<int>("MakeBusyDuration", byPeriodStats.MKBDuration);
                        cmd.AddParameter<int>("MakeBusyCount", byPeriodStats.MKBCount);
                        cmd.AddParameter<int>("AnsACDNotAnAgent", byPeriodStats.AnsweredByNotAnAgentInDB);
                        cmd.AddParameter<int>("AnsACDByAgentCount", byPeriodStats.AnsACDByAgentCount);
                        cmd.AddParameter<int>("AnsACDByAgentDuration", byPeriodStats.AnsACDByAgentDuration);
                        cmd.AddParameter<int>("HoldACDByAgentCount", byPeriodStats.HoldACDByAgentCount);
                        cmd.AddParameter<int>("HoldACDByAgentDuration", byPeriodStats.HoldACDByAgentDuration);
                        cmd.AddParameter<int>("TransToAgentCount", byPeriodStats.TransferredToAgentACDCount);
                        cmd.AddParameter<int>("TransToAgentDuration", byPeriodStats.TransferredToAgentACDDuration);
                        cmd.AddParameter<int>("TransToAgentHoldCount", byPeriodStats.TransferredToAgentHoldACDByAgentCount);
                        cmd.AddParameter<int>("TransToAgentHoldDuration", byPeriodStats.TransferredToAgentHoldACDByAgentDuration);
                        cmd.AddParameter<int>("TransToNotAgentCount", byPeriodStats.TransferredToNotAgentCount);
                        cmd.AddParameter<int>("WTByAgentCount", byPeriodStats.WkTimerByAgentCount);
                        cmd.AddParameter<int>("WTByAgentDuration", byPeriodStats.WkTimerByAgentDuration);
                        cmd.AddParameter<int>("InternalACDCount", byPeriodStats.InternalACDCount);
                        cmd.AddParameter<int>("InternalACDDuration", byPeriodStats.InternalACDDuration);
                        cmd.AddParameter<int>("ExternalACDCount", byPeriodStats.ExternalACDCount);
                        cmd.AddParameter<int>("ExternalACDDuration", byPeriodStats.ExternalACDDuration);
                        cmd.AddParameter<int>("NumberOfExtensionAnsweredDIDCalls", byPeriodStats.NumberOfExtensionAnsweredDIDCalls);
                        cmd.AddParameter<int>("TotalDurationSecsExtensionAnsweredDIDCalls", byPeriodStats.TotalDurationSecsExtensionAnsweredDIDCalls);
                        cmd.AddParameter<int>("NumberOfExtensionExternalOutboundCalls", byPeriodStats.NumberOfExtensionExternalOutboundCalls);
                        cmd.AddParameter<int>("TotalDurationSecsExtensionExternalOutboundCalls", byPeriodStats.TotalDurationSecsExtensionExternalOutboundCalls);
                        cmd.AddParameter<int>("DndCount", byPeriodStats.DNDCount);
                        cmd.AddParameter<int>("DndDuration", byPeriodStats.DNDDuration);
                        // Callback figures are split. When CallbackQueuePegged is false, the
                        // callback queue key is Guid.Empty and abandoned, talk time and short
                        // abandon are 0, while answered, requeued, offered, max-retries, rejected,
                        // handled and new pass through unchanged.
                        cmd.AddParameter<Guid>("CallbackFKQueue", byPeriodStats.CallbackQueuePegged ? byPeriodStats.Device.PKey : Guid.Empty);
                        cmd.AddParameter<int>("CallbackAnswered", byPeriodStats.CallbackAnswered);
                        cmd.AddParameter<int>("CallbackAbandoned", byPeriodStats.CallbackQueuePegged ? byPeriodStats.CallbackAbandoned : 0);
                        cmd.AddParameter<int>("CallbackRequeued", byPeriodStats.CallbackRequeued);
                        cmd.AddParameter<int>("CallbackTotalTalkTime", byPeriodStats.CallbackQueuePegged ? byPeriodStats.CallbackTotalTalkTime : 0);
                        cmd.AddParameter<int>("CallbackOffered", byPeriodStats.CallbackOffered);
                        cmd.AddParameter<int>("CallbackShortAbandon", byPeriodStats.CallbackQueuePegged ? byPeriodStats.CallbackShortAbandon : 0);
                        cmd.AddParameter<int>("CallbackMaxRetriesExceeded", byPeriodStats.CallbackMaxRetriesExceeded);
                        cmd.AddParameter<int>("CallbackRejected", byPeriodStats.CallbackRejected);
                        // DateKey and TimeKey come precomputed with the data, unlike the
                        // multimedia methods, which derive them here.
                        cmd.AddParameter<int>("DateKey", byPeriodStats.DateKey);
                        cmd.AddParameter<int>("TimeKey", byPeriodStats.TimeKey);
                        cmd.AddParameter<int>("CallbackHandled", byPeriodStats.CallbackHandled);
                        cmd.AddParameter<int>("CallbackNew", byPeriodStats.CallbackNew);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(cmd.ToString());
                        }
                        else
                        {
                            cmd.Execute();
                        }

                        // Set inside the using block, so if disposal then throws, the catch below
                        // puts it back to false.
                        retval = true;
                    }
                }
                catch (Exception ex)
                {
                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        public bool UpdateDNISByPeriodStats(DNISIntervalData byPeriodStats)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }    

            bool retval = false;

            // Uses the same by-period gate as the queue method above.
            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodStats.Device.MediaServer))
            {
                try
                {

                    // The DNIS procedure takes the queue set of counts plus non-ACD,
                    // terminating-device and IVR figures.
                    using(GenericInsertProc insertProc = new GenericInsertProc("proc_InsertUpdateData_DNISPerformanceByPeriod"))
                    {
                        insertProc.AddParameter<DateTime>("MidnightStartDate", byPeriodStats.IntervalTime);
                        insertProc.AddParameter<int>("FKDayofWeek", byPeriodStats.DayOfWeek);
                        insertProc.AddParameter<int>("FKTimeInterval", byPeriodStats.Interval);
                        insertProc.AddParameter<Guid>("FKDNIS", byPeriodStats.Device.PKey);
                        insertProc.AddParameter<int>("Answered", byPeriodStats.ACDCount);
                        insertProc.AddParameter<int>("Abandoned", byPeriodStats.AbandonCount);
                        insertProc.AddParameter<int>("Interflowed", byPeriodStats.InterflowCount);
                        insertProc.AddParameter<int>("Requeued", byPeriodStats.RequeueCount);
                        insertProc.AddParameter<int>("Unavailable", byPeriodStats.UnavailableCount);
                        insertProc.AddParameter<int>("AnswerBy1", byPeriodStats.AnsBy1Count);
                        insertProc.AddParameter<int>("AnswerBy2", byPeriodStats.AnsBy2Count);
                        insertProc.AddParameter<int>("AnswerBy3", byPeriodStats.AnsBy3Count);
                        insertProc.AddParameter<int>("AnswerBy4", byPeriodStats.AnsBy4Count);
                        insertProc.AddParameter<int>("TotalTalkTime", byPeriodStats.TotalTalk);
                        insertProc.AddParameter<int>("TotalTimeToAbandon", byPeriodStats.TotalTTAbd);
                        insertProc.AddParameter<int>("TotalTimeToInterflow", byPeriodStats.TotalTTInt);
                        insertProc.AddParameter<int>("TotalTimeToAnswer", byPeriodStats.TotalTTAns);
                        insertProc.AddParameter<int>("ServiceCount", byPeriodStats.ServiceCount);
                        insertProc.AddParameter<int>("Offered", byPeriodStats.Offered);
                        insertProc.AddParameter<int>("ShortAbandon", byPeriodStats.ShortAbandonCount);
                        // ShortTalk is filled from ShortACDCount here, where the queue method uses
                        // ShortTalkCount.
                        insertProc.AddParameter<int>("ShortTalk", byPeriodStats.ShortACDCount);
                        insertProc.AddParameter<int>("MaxCallsWaiting", byPeriodStats.MaxCW);
                        insertProc.AddParameter<int>("MaxLongestWaiting", byPeriodStats.MaxLW);
                        insertProc.AddParameter<int>("MinAgentsAvailable", byPeriodStats.MinAgents);
                        insertProc.AddParameter<int>("MaxAgentsAvailable", byPeriodStats.MaxAgents);
                        insertProc.AddParameter<int>("Occupancy", byPeriodStats.Occupancy);
                        insertProc.AddParameter<int>("MakeBusyDuration", byPeriodStats.MKBDuration);
                        insertProc.AddParameter<int>("MakeBusyCount", byPeriodStats.MKBCount);
                        insertProc.AddParameter<int>("NonACDCount", byPeriodStats.NonACDCount);
                        insertProc.AddParameter<int>("NonACDTalk", byPeriodStats.NonACDTalk);
                        insertProc.AddParameter<int>("NonACDTTAns", byPeriodStats.NonACDTTAns);
                        insertProc.AddParameter<int>("TerminatingAutoATT", byPeriodStats.TerminatingAutoAtt);
                        insertProc.AddParameter<int>("TerminatingVoiceMail", byPeriodStats.TerminatingVoiceMail);
                        insertProc.AddParameter<int>("TerminatingAgent", byPeriodStats.TerminatingAgent);
                        // The TerminatingQueue parameter is fed from TerminatingExtension.
                        insertProc.AddParameter<int>("TerminatingQueue", byPeriodStats.TerminatingExtension);
                        insertProc.AddParameter<int>("IVROffered", byPeriodStats.IVROffered);
                        insertProc.AddParameter<int>("IVRTerminated", byPeriodStats.IVRTerminated);
                        insertProc.AddParameter<int>("IVRTalk", byPeriodStats.IVRTalk);
                        insertProc.AddParameter<int>("DateKey", byPeriodStats.DateKey);
                        insertProc.AddParameter<int>("TimeKey", byPeriodStats.TimeKey);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(insertProc.ToString());
                        }
                        else
                        {
                            insertProc.Execute();
                        }
                    }

                    // Set after the using block, so a failure during disposal also leaves the
                    // result false.
                    retval = true;
                }
                catch (Exception ex)
                {

                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Sends the same DNIS parameters to the IQueue DNIS procedure. There is no CanFlushToMsmq
        /// check, so in MSMQ mode rows are queued even while the worker is stopped or by-period
        /// filing is off, and they wait in mByPeriodQueue for the next worker.
        /// </summary>
        public bool UpdateIQDNISByPeriodStats(DNISIntervalData byPeriodStats)
        {
            bool retval = false;

            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodStats.Device.MediaServer))
            {
                try
                {

                    using (GenericInsertProc insertProc = new GenericInsertProc("proc_InsertUpdateData_IQueue_DNISPerformanceByPeriod"))
                    {
                        insertProc.AddParameter<DateTime>("MidnightStartDate", byPeriodStats.IntervalTime);
                        insertProc.AddParameter<int>("FKDayofWeek", byPeriodStats.DayOfWeek);
                        insertProc.AddParameter<int>("FKTimeInterval", byPeriodStats.Interval);
                        insertProc.AddParameter<Guid>("FKDNIS", byPeriodStats.Device.PKey);
                        insertProc.AddParameter<int>("Answered", byPeriodStats.ACDCount);
                        insertProc.AddParameter<int>("Abandoned", byPeriodStats.AbandonCount);
                        insertProc.AddParameter<int>("Interflowed", byPeriodStats.InterflowCount);
                        insertProc.AddParameter<int>("Requeued", byPeriodStats.RequeueCount);
                        insertProc.AddParameter<int>("Unavailable", byPeriodStats.UnavailableCount);
                        insertProc.AddParameter<int>("AnswerBy1", byPeriodStats.AnsBy1Count);
                        insertProc.AddParameter<int>("AnswerBy2", byPeriodStats.AnsBy2Count);
                        insertProc.AddParameter<int>("AnswerBy3", byPeriodStats.AnsBy3Count);
                        insertProc.AddParameter<int>("AnswerBy4", byPeriodStats.AnsBy4Count);
                        insertProc.AddParameter<int>("TotalTalkTime", byPeriodStats.TotalTalk);
                        insertProc.AddParameter<int>("TotalTimeToAbandon", byPeriodStats.TotalTTAbd);
                        insertProc.AddParameter<int>("TotalTimeToInterflow", byPeriodStats.TotalTTInt);
                        insertProc.AddParameter<int>("TotalTimeToAnswer", byPeriodStats.TotalTTAns);
                        insertProc.AddParameter<int>("ServiceCount", byPeriodStats.ServiceCount);
                        insertProc.AddParameter<int>("Offered", byPeriodStats.Offered);
                        insertProc.AddParameter<int>("ShortAbandon", byPeriodStats.ShortAbandonCount);
                        insertProc.AddParameter<int>("ShortTalk", byPeriodStats.ShortACDCount);
                        insertProc.AddParameter<int>("MaxCallsWaiting", byPeriodStats.MaxCW);
                        insertProc.AddParameter<int>("MaxLongestWaiting", byPeriodStats.MaxLW);
                        insertProc.AddParameter<int>("MinAgentsAvailable", byPeriodStats.MinAgents);
                        insertProc.AddParameter<int>("MaxAgentsAvailable", byPeriodStats.MaxAgents);
                        insertProc.AddParameter<int>("Occupancy", byPeriodStats.Occupancy);
                        insertProc.AddParameter<int>("MakeBusyDuration", byPeriodStats.MKBDuration);
                        insertProc.AddParameter<int>("MakeBusyCount", byPeriodStats.MKBCount);
                        insertProc.AddParameter<int>("NonACDCount", byPeriodStats.NonACDCount);
                        insertProc.AddParameter<int>("NonACDTalk", byPeriodStats.NonACDTalk);
                        insertProc.AddParameter<int>("NonACDTTAns", byPeriodStats.NonACDTTAns);
                        insertProc.AddParameter<int>("TerminatingAutoATT", byPeriodStats.TerminatingAutoAtt);
                        insertProc.AddParameter<int>("TerminatingVoiceMail", byPeriodStats.TerminatingVoiceMail);
                        insertProc.AddParameter<int>("TerminatingAgent", byPeriodStats.TerminatingAgent);
                        insertProc.AddParameter<int>("TerminatingQueue", byPeriodStats.TerminatingExtension);
                        insertProc.AddParameter<int>("IVROffered", byPeriodStats.IVROffered);
                        insertProc.AddParameter<int>("IVRTerminated", byPeriodStats.IVRTerminated);
                        insertProc.AddParameter<int>("IVRTalk", byPeriodStats.IVRTalk);
                        insertProc.AddParameter<int>("DateKey", byPeriodStats.DateKey);
                        insertProc.AddParameter<int>("TimeKey", byPeriodStats.TimeKey);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(insertProc.ToString());
                        }
                        else
                        {
                            insertProc.Execute();
                        }
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// One IQ port's interval, written like the IQ DNIS interval above (one procedure call with
        /// the counts as parameters).
        /// </summary>
        public bool UpdateIQPortByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Port.StatisticsIQPortIntervalData byPeriodStats)
        {
            bool retval = false;

            // Like the IQ DNIS method, this skips CanFlushToMsmq and goes straight to the
            // media-server gate.
            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodStats.Device.MediaServer))
            {
                try
                {
                    using (GenericInsertProc insertProc = new GenericInsertProc("proc_InsertUpdateData_IQueue_PortPerformanceByPeriod"))
                    {
                        insertProc.AddParameter<DateTime>("MidnightStartDate", byPeriodStats.IntervalTime);
                        insertProc.AddParameter<int>("FKDayofWeek", byPeriodStats.DayOfWeek);
                        insertProc.AddParameter<int>("FKTimeInterval", byPeriodStats.Interval);
                        // The port's own key identifies the row together with date and interval.
                        insertProc.AddParameter<Guid>("FKPort", byPeriodStats.Device.PKey);
                        insertProc.AddParameter<int>("Answered", byPeriodStats.NumberOfCallsAnswered);
                        insertProc.AddParameter<int>("LayersEntered", byPeriodStats.NumberOfLayersEntered);
                        insertProc.AddParameter<int>("EndedInPort", byPeriodStats.NumberOfCallsAnsweredEndingInPort);
                        insertProc.AddParameter<int>("TransferredFromPort", byPeriodStats.NumberOfCallsAnsweredTransferredFromPort);
                        insertProc.AddParameter<int>("TotalDuration", byPeriodStats.TotalDurationSeconds);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(insertProc.ToString());
                        }
                        else
                        {
                            insertProc.Execute();
                        }
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// One IQ menu layer's interval, written like the IQ port's.
        /// </summary>
        public bool UpdateIQLayerByPeriodStats(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQLayerIntervalData byPeriodStats)
        {
            bool retval = false;

            // Same gating as the port method: no MSMQ check, only the by-period gate.
            if (StatStreamHelper.FlushDeviceByPeriod(this, byPeriodStats.Device.MediaServer))
            {
                try
                {
                    using (GenericInsertProc insertProc = new GenericInsertProc("proc_InsertUpdateData_IQueue_LayerPerformanceByPeriod"))
                    {
                        insertProc.AddParameter<DateTime>("MidnightStartDate", byPeriodStats.IntervalTime);
                        insertProc.AddParameter<int>("FKDayofWeek", byPeriodStats.DayOfWeek);
                        insertProc.AddParameter<int>("FKTimeInterval", byPeriodStats.Interval);
                        insertProc.AddParameter<Guid>("FKLayer", byPeriodStats.Device.PKey);
                        insertProc.AddParameter<int>("Entered", byPeriodStats.NumberOfCallsEntered);
                        insertProc.AddParameter<int>("Exited", byPeriodStats.NumberOfCallsExited);
                        insertProc.AddParameter<int>("EndedInLayer", byPeriodStats.NumberOfCallsEndedInLayer);
                        insertProc.AddParameter<int>("TotalDuration", byPeriodStats.TotalDurationSeconds);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(insertProc.ToString());
                        }
                        else
                        {
                            insertProc.Execute();
                        }
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// The calls that left one IQ menu layer by one exit code in an interval, keyed as the device
        /// by device rows are (the exit code, then its layer).
        /// </summary>
        public bool UpdateIQExitCodeByIQLayer(jaltaRen.BAL.DataAnalysis.Statistics.IQ.Layer.StatisticsIQExitCodeByIQLayerInterval data)
        {
            bool retval = false;

            // Gated as device-by-device data. The exit code's own media server is used when set,
            // falling back to its layer's.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer ?? data.ParentDevice.MediaServer))
            {
                try
                {
                    using (GenericInsertProc insertProc = new GenericInsertProc("proc_InsertUpdateData_IQueue_ExitCodeByLayer"))
                    {
                        insertProc.AddParameter<DateTime>("MidnightStartDate", data.IntervalTime);
                        // The day-of-week key is derived here from IntervalTime rather than read
                        // from the data.
                        insertProc.AddParameter<int>("FKDayofWeek", (int)data.IntervalTime.DayOfWeek + 1);
                        insertProc.AddParameter<int>("FKTimeInterval", data.Interval);
                        // Device is the exit code and ParentDevice its layer.
                        insertProc.AddParameter<Guid>("FKExitCode", data.Device.PKey);
                        insertProc.AddParameter<Guid>("FKLayer", data.ParentDevice.PKey);
                        insertProc.AddParameter<int>("PegCount", data.PegCount);
                        insertProc.AddParameter<int>("Duration", data.Duration);

                        if (mUseMSMQ)
                        {
                            mByPeriodQueue.Enqueue(insertProc.ToString());
                        }
                        else
                        {
                            insertProc.Execute();
                        }
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    retval = false;
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Writes a VWM port trace through the trace queue when FlushVWMTrace is on. The request
        /// builds its own insert, as text for the queue or as a procedure to execute.
        /// </summary>
        public void UpdateVWMPortReportingTrace(VWMPort request)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return;
            }

            // FlushVWMTrace is not assigned in the constructor, so it keeps whatever default the
            // base class gives it.
            if (!FlushVWMTrace)
            {
                return;
            }

            if (this.mUseMSMQ)
            {
                // The request supplies its own insert text, so this class sets no fields for it.
                string sql = request.GetInsertProcString();
                this.mTraceQueue.Enqueue(sql);
            }
            else
            {
                // No try/catch here, so a failing Execute propagates to the caller.
                request.GetInsertProc().Execute();
            }
        }

        /// <summary>
        /// Same path as the port trace, for a VWM condition.
        /// </summary>
        public void UpdateVWMConditionReportingTrace(VWMCondition request)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return;
            }

            if (!FlushVWMTrace)
            {
                return;
            }

            if (this.mUseMSMQ)
            {
                string sql = request.GetInsertProcString();
                this.mTraceQueue.Enqueue(sql);
            }
            else
            {
                request.GetInsertProc().Execute();
            }
        }

        public bool UpdateDNISByCall(Call call)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            bool retval = false;

            // Gated by StatStreamHelper.FlushAdvancedInspector; the constructor sets
            // FlushAdvancedInspector false.
            if (StatStreamHelper.FlushAdvancedInspector(this, call.CoreRecord.Media))
            {
                try
                {
                    // The cast applies to TotalSeconds before dividing, so this is integer
                    // division. A 09:44:59 start is 35099 seconds, and 35099 / 900 = 38, the slot
                    // beginning at 09:30.
                    int fkTimeInterval = (int)call.StartTime.TimeOfDay.TotalSeconds / 900;
                    // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                    Cmd_proc_InsertUpdateData_DNISByCall cmd = new Cmd_proc_InsertUpdateData_DNISByCall();
                    // The digits come from the parser text, while the key comes from the record's
                    // ANI device.
                    cmd.PIn_Digits = call.CoreRecord.Parser.ANIDigits;
                    cmd.PIn_FKANI = call.CoreRecord.ANIDigits.PKey;
                    cmd.PIn_Duration = call.Duration;
                    cmd.PIn_StartDate = call.StartTime;
                    cmd.PIn_FKDayOfWeek = (int)call.StartTime.DayOfWeek + 1;
                    cmd.PIn_FKDNIS = call.DNISDevice.PKey;
                    cmd.PIn_FKTimeInterval = fkTimeInterval;

                    if (mUseMSMQ)
                    {
                        mTraceQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Writes the call-accounting trace row for one costed record. For continuing call records
        /// it may first send a separate non-pegging row, and afterwards it adds the Sx200
        /// third-party row and the internal-call row. Returns false when costing trace is off or
        /// something throws, true once the main row is out.
        /// </summary>
        protected override bool UpdateCostingTraceWithCostedRecord(CostedRecord costRecord)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            bool retval = false;

            if (StatStreamHelper.FlushCostingTrace(this, costRecord.Record))
            {
                try
                {
                    // CostingTraceData collects the IDs, keys, costs and classifications for the
                    // record; the command is filled from it.
                    CostingTraceData costingTraceData = new CostingTraceData(costRecord);

                    Cmd_Proc_InsertData_tblData_CA_Trace cmd = new Cmd_Proc_InsertData_tblData_CA_Trace();
                    cmd.FKMediaServer = costRecord.Media.PKey;
                    cmd.Agent = costingTraceData.AgentID;
                    cmd.Extension = costingTraceData.ExtensionID;
                    cmd.Employee = costingTraceData.EmployeeID;
                    cmd.Trunk = costingTraceData.TrunkID;
                    cmd.Queue = costingTraceData.QueueID;
                    cmd.AnsweringAgentGroup = costingTraceData.AnsweringAgentGroupID;
                    cmd.DNIS = costingTraceData.DNISID;
                    cmd.AccountCode = costingTraceData.AccountCodeID;
                    cmd.ANI = costingTraceData.ANIID;
                    cmd.MidnightStartDate = costingTraceData.IntervalTime;
                    cmd.Duration = costingTraceData.Duration;
                    cmd.TimeToAnswer = costingTraceData.TimeToAnswer;
                    cmd.DigitsDialed = costingTraceData.DigitsDialed;
                    cmd.RoutingDigits = costingTraceData.RoutingDigits;
                    cmd.CallID = costingTraceData.CallID;
                    cmd.CallIDSeq = costingTraceData.CallIDSeq.ToString();
                    cmd.AccocCallID = costingTraceData.AssociatedCallID;
                    // GetHashCode on an int-based enum value returns that value, which is what the
                    // FK columns take.
                    cmd.FKTransferConf = costingTraceData.TransferConf.GetHashCode();
                    cmd.FKCallType = costingTraceData.CallType;
                    cmd.FKCallCostingType = costingTraceData.CallCostingType;
                    cmd.NumberOfCostUnits = costingTraceData.NumberOfCostUnits;

                    // Keys are assigned only when non-empty, so a missing carrier stays unset
                    // instead of becoming the empty Guid.
                    if (costRecord.CarrierPKey != Guid.Empty)
                    {
                        cmd.FKCarrierPkey = costingTraceData.CarrierPkey;
                    }

                    cmd.FKTollFraudType = costingTraceData.TollFraudType.GetHashCode();

                    // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                    cmd.FKDayOfWeek = costingTraceData.DayOfWeekID.GetHashCode() + 1;
                    cmd.FKTimeInterval = costingTraceData.Interval;
                    cmd.CallStartTime = costRecord.Record.Parser.RecordTime;
                    cmd.SubscriberCost = costingTraceData.SubscriberCost;
                    cmd.ThirdParty = costingTraceData.ThirdPartyID;
                    cmd.FKThirdPartyType = costingTraceData.ThridPartyDeviceType.GetHashCode();
                    cmd.FKCallDirection = costingTraceData.CallDir.GetHashCode();

                    if (costingTraceData.SubscriberCallCostingType != Guid.Empty)
                    {
                        cmd.FKSubscriberCallCostingType = costingTraceData.SubscriberCallCostingType;
                    }

                    if (costingTraceData.SubscriberCallRate != Guid.Empty)
                    {
                        cmd.FKSubscriberCallRate = costingTraceData.SubscriberCallRate;
                    }

                    if (costingTraceData.CarrierCallRate != Guid.Empty)
                    {
                        cmd.FKCarrierCallRate = costingTraceData.CarrierCallRate;
                    }

                    cmd.CallerID = StatStreamHelper.EscapeSingleQuotedString(costingTraceData.CallerID);
                    cmd.Location = StatStreamHelper.EscapeSingleQuotedString(costingTraceData.Location);

                    // Whether this record continues an earlier one drives the two-row logic below.
                    bool isContinuingCallRecord = costRecord.Record.IsContinuingCallRecord;

                    // The three flags decide where the trunk, DNIS, ANI and calling-party keys go.
                    // Each is worked out once, before any key is placed.
                    bool isForwardedRecordAndSwitchMustBePegged = StatStreamHelper.IsTrunkToBePegged(costRecord.Record, isContinuingCallRecord);
                    bool isContinuingCallRecordAndANIDNISMustBePegged = costRecord.Record.IsDNISToBePegged();
                    bool isOutboundCallViaIntraSwitchCorLinesAndCallingPartyMustBePegged = StatStreamHelper.IsCallingPartyToBePeggedForOutboundCallViaIntraSwitch(costRecord.Record);

                    // For a continuing record that has DNIS or ANI text, a first row is sent with
                    // PegCount false, carrying only the keys that the main row will not take.
                    if (isContinuingCallRecord)
                    {
                        if (!String.IsNullOrEmpty(costingTraceData.DNISID) || !String.IsNullOrEmpty(costingTraceData.ANIID))
                        {
                            // The trunk goes into this first row only when the main row will not
                            // peg it, so each trunk key lands in exactly one of the two rows.
                            if (costingTraceData.TrunkPkey != Guid.Empty && !isForwardedRecordAndSwitchMustBePegged)
                            {
                                cmd.FKTrunk = costingTraceData.TrunkPkey;
                            }
                            if (costingTraceData.DNISPkey != Guid.Empty && !isContinuingCallRecordAndANIDNISMustBePegged)
                            {
                                cmd.FKDNIS = costingTraceData.DNISPkey;
                            }
                            // ANI goes here unless the record continues the same call. The main
                            // row takes ANI only for records that are not continuing, so a
                            // same-call continuation carries no ANI key in either row.
                            if (costingTraceData.ANIPkey != Guid.Empty && !costRecord.Record.IsContinuingCallRecordForSameCall())
                            {
                                cmd.FKANI = costingTraceData.ANIPkey;
                            }
                            cmd.PegCount = false;

                            // If none of the three keys was set, the first row is not sent.
                            if (!cmd.FKANI.IsNull || !cmd.FKDNIS.IsNull || !cmd.FKTrunk.IsNull)
                            {
                                if (mUseMSMQ)
                                {
                                    mTraceQueue.Enqueue(cmd.ToString());
                                }
                                else
                                {
                                    cmd.Execute();
                                }
                            }

                            // Clearing the keys lets the same command object be reused for the
                            // main row. The first row has already been executed or turned into a
                            // string, so it keeps its values.
                            cmd.FKDNIS = SqlGuid.Null;
                            cmd.FKTrunk = SqlGuid.Null;
                            cmd.FKANI = SqlGuid.Null;
                        }
                    }

                    // Continuing records always peg the main row, whatever CostingTraceData says.
                    if (isContinuingCallRecord)
                    {
                        cmd.PegCount = true;
                    }
                    else
                    {
                        cmd.PegCount = costingTraceData.PegCount;
                    }

                    // Agent, extension, employee and account-code keys reach the main row only for
                    // an outbound intra-switch call whose calling party must be pegged; otherwise
                    // only their text fields are set.
                    if (isOutboundCallViaIntraSwitchCorLinesAndCallingPartyMustBePegged)
                    {
                        if (costingTraceData.AgentPkey != Guid.Empty)
                        {
                            cmd.FKAgent = costingTraceData.AgentPkey;
                        }
                        if (costingTraceData.ExtensionPkey != Guid.Empty)
                        {
                            cmd.FKExtension = costingTraceData.ExtensionPkey;
                        }
                        if (costingTraceData.EmployeePkey != Guid.Empty)
                        {
                            cmd.FKEmployee = costingTraceData.EmployeePkey;
                        }
                        if (costingTraceData.AccountCodePkey != Guid.Empty)
                        {
                            cmd.FKAccountCode = costingTraceData.AccountCodePkey;
                        }
                    }

                    // In the main row the trunk key is set only when the forwarded-record flag
                    // requires pegging it, the reverse of the first-row rule.
                    if (costingTraceData.TrunkPkey != Guid.Empty & isForwardedRecordAndSwitchMustBePegged)
                    {
                        cmd.FKTrunk = costingTraceData.TrunkPkey;
                    }

                    // Queue, answering agent group, subscriber and third-party keys are set
                    // whenever present, with no pegging rule.
                    if (costingTraceData.QueuePkey != Guid.Empty)
                    {
                        cmd.FKQueue = costingTraceData.QueuePkey;
                    }

                    if (costingTraceData.AnsweringAgentGroupPkey != Guid.Empty)
                    {
                        cmd.FKAnsweringAgentGroup = costingTraceData.AnsweringAgentGroupPkey;
                    }

                    // DNIS goes into the main row only when the record must peg it, the reverse of
                    // the first-row rule.
                    if (costingTraceData.DNISPkey != Guid.Empty & isContinuingCallRecordAndANIDNISMustBePegged)
                    {
                        cmd.FKDNIS = costingTraceData.DNISPkey;
                    }

                    if (!isContinuingCallRecord && costingTraceData.ANIPkey != Guid.Empty)
                    {
                        cmd.FKANI = costingTraceData.ANIPkey;
                    }

                    if (costingTraceData.SubscriberPkey != Guid.Empty)
                    {
                        cmd.FKSubscriberPkey = costingTraceData.SubscriberPkey;
                    }
                    if (costingTraceData.ThirdPartyPkey != Guid.Empty)
                    {
                        cmd.FKThirdParty = costingTraceData.ThirdPartyPkey;
                    }

                    if (mUseMSMQ)
                    {
                        mTraceQueue.Enqueue(cmd.ToString());
                    }
                    else
                    {
                        cmd.Execute();
                    }

                    // These writes run after the main row. If the Sx200 write throws, the main row
                    // has already gone out, but the catch below makes the method return false.
                    this.WriteRecordForThirdPartyOnSX200(costRecord, costingTraceData);
                    WriteRecordForInternalCall(costRecord);

                    retval = true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            return retval;
        }

        /// <summary>
        /// Adds a second trace row for Sx200 records that name a third extension, crediting the
        /// call to the third party's agent and employee. It changes the passed CostingTraceData in
        /// place, and its caller makes no further use of that object.
        /// </summary>
        private void WriteRecordForThirdPartyOnSX200(CostedRecord costRecord, CostingTraceData costingTraceData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return;
            }

            // Any other parser type, or a record with no third extension, writes nothing.
            if (ParserTypes.Sx200 != costRecord.Record.Parser.ParserType || null == costRecord.Record.ThirdExtn)
                return;

            // Party keys and IDs are cleared first, so only the third party's agent and employee,
            // when found, replace them; extension and subscriber stay empty.
            costingTraceData.AgentPkey = Guid.Empty;
            costingTraceData.AgentID = null;
            costingTraceData.ExtensionPkey = Guid.Empty;
            costingTraceData.ExtensionID = null;
            costingTraceData.EmployeePkey = Guid.Empty;
            costingTraceData.EmployeeID = null;
            costingTraceData.SubscriberPkey = Guid.Empty;
            costingTraceData.SubscriberID = null;

            if (null != costRecord.Record.ThirdAgent)
            {
                costingTraceData.AgentPkey = costRecord.Record.ThirdAgent.PKey;
                costingTraceData.AgentID = costRecord.Record.ThirdAgent.ID;
            }

            if (null != costRecord.Record.ThirdEmployee)
            {
                costingTraceData.EmployeePkey = costRecord.Record.ThirdEmployee.PKey;
                costingTraceData.EmployeeID = costRecord.Record.ThirdEmployee.ID;
            }

            Cmd_Proc_InsertData_tblData_CA_Trace cmd = new Cmd_Proc_InsertData_tblData_CA_Trace();
            cmd.FKMediaServer = costRecord.Media.PKey;
            // Keys are assigned directly here, without the Guid.Empty checks of the main row, so a
            // missing device is set as the empty Guid.
            cmd.FKAgent = costingTraceData.AgentPkey;
            cmd.Agent = costingTraceData.AgentID;
            cmd.FKExtension = costingTraceData.ExtensionPkey;
            cmd.Extension = costingTraceData.ExtensionID;
            cmd.FKEmployee = costingTraceData.EmployeePkey;
            cmd.Employee = costingTraceData.EmployeeID;
            cmd.FKTrunk = costingTraceData.TrunkPkey;
            cmd.Trunk = costingTraceData.TrunkID;
            cmd.FKQueue = costingTraceData.QueuePkey;
            cmd.Queue = costingTraceData.QueueID;
            cmd.FKAnsweringAgentGroup = costingTraceData.AnsweringAgentGroupPkey;
            cmd.AnsweringAgentGroup = costingTraceData.AnsweringAgentGroupID;
            cmd.FKDNIS = costingTraceData.DNISPkey;
            cmd.DNIS = costingTraceData.DNISID;
            cmd.FKAccountCode = costingTraceData.AccountCodePkey;
            cmd.AccountCode = costingTraceData.AccountCodeID;
            cmd.FKANI = costingTraceData.ANIPkey;
            cmd.ANI = costingTraceData.ANIID;
            cmd.MidnightStartDate = costingTraceData.IntervalTime;
            cmd.Duration = costingTraceData.Duration;
            cmd.TimeToAnswer = costingTraceData.TimeToAnswer;
            // This row carries no dialed or routing digits, and its third-party text is empty.
            cmd.DigitsDialed = String.Empty;
            cmd.RoutingDigits = String.Empty;
            cmd.CallID = costRecord.Record.Parser.CallID;
            // CallIDSeq is a single character in the parser, wrapped into a one-character string.
            cmd.CallIDSeq = new string(costRecord.Record.Parser.CallIDSeq, 1);
            cmd.AccocCallID = costRecord.Record.Parser.AssocCallID;
            cmd.FKTransferConf = costingTraceData.TransferConf.GetHashCode();
            cmd.FKCallType = costingTraceData.CallType;
            cmd.FKCallCostingType = costingTraceData.CallCostingType;
            cmd.NumberOfCostUnits = costingTraceData.NumberOfCostUnits;
            if (costingTraceData.CarrierPkey != Guid.Empty)
            {
                cmd.FKCarrierPkey = costingTraceData.CarrierPkey;
            }

            // Added in 4.0
            cmd.FKTollFraudType = costingTraceData.TollFraudType.GetHashCode();

            // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
            cmd.FKDayOfWeek = costingTraceData.DayOfWeekID.GetHashCode() + 1;
            cmd.FKTimeInterval = costingTraceData.Interval;
            cmd.CallStartTime = costingTraceData.CallStartTime;
            cmd.SubscriberCost = costingTraceData.SubscriberCost;
            if (costingTraceData.SubscriberPkey != Guid.Empty)
            {
                cmd.FKSubscriberPkey = costingTraceData.SubscriberPkey;
            }

            // Added in 4.0
            cmd.ThirdParty = String.Empty;
            cmd.FKThirdPartyType = costingTraceData.ThridPartyDeviceType.GetHashCode();
            //END 4.0

            // Added in 4.1
            cmd.FKCallDirection = costingTraceData.CallDir.GetHashCode();
            cmd.PegCount = costingTraceData.PegCount;

            if (costingTraceData.SubscriberCallCostingType != Guid.Empty)
            {
                cmd.FKSubscriberCallCostingType = costingTraceData.SubscriberCallCostingType;
            }

            if (costingTraceData.SubscriberCallRate != Guid.Empty)
            {
                cmd.FKSubscriberCallRate = costingTraceData.SubscriberCallRate;
            }

            if (costingTraceData.CarrierCallRate != Guid.Empty)
            {
                cmd.FKCarrierCallRate = costingTraceData.CarrierCallRate;
            }

            cmd.CallerID = StatStreamHelper.EscapeSingleQuotedString(costingTraceData.CallerID);
            cmd.Location = StatStreamHelper.EscapeSingleQuotedString(costingTraceData.Location);
            //END 4.1

            if (mUseMSMQ)
            {
                this.mTraceQueue.Enqueue(cmd.ToString());
            }
            else
            {
                // No try/catch here: an exception goes to the catch in
                // UpdateCostingTraceWithCostedRecord.
                cmd.Execute();
            }
        }

        /// <summary>
        /// 5.3.3294.16 - removed IntraSwitch path from this method
        /// </summary>
        /// <param name="costRecord"></param>
        private void WriteRecordForInternalCall(CostedRecord costRecord)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return;
            }

            // Only internal calls get this extra row.
            if (!costRecord.Record.IsInternalCall)
                return;

            // A second CostingTraceData is built from the same record with the extra flag set to
            // true, instead of reusing the caller's object. It is built outside the try, so a
            // failure here reaches the caller.
            CostingTraceData costingTraceInternal = new CostingTraceData(costRecord, true);

            try
            {
                // An internal call without ANI text takes the calling extension's ID as its ANI,
                // when there is a calling extension.
                if (string.IsNullOrEmpty(costingTraceInternal.ANIID))
                {
                    if (costRecord.Record.CallingExtn != null)
                        costingTraceInternal.ANIID = costRecord.Record.CallingExtn.ID;
                }

                Cmd_Proc_InsertData_tblData_CA_Trace cmd = new Cmd_Proc_InsertData_tblData_CA_Trace();
                cmd.FKMediaServer = costRecord.Media.PKey;

                // Each key is set only when non-empty, but its text field is always copied.
                if (costingTraceInternal.AgentPkey != Guid.Empty)
                {
                    cmd.FKAgent = costingTraceInternal.AgentPkey;
                }
                cmd.Agent = costingTraceInternal.AgentID;

                if (costingTraceInternal.ExtensionPkey != Guid.Empty)
                {
                    cmd.FKExtension = costingTraceInternal.ExtensionPkey;
                }
                cmd.Extension = costingTraceInternal.ExtensionID;

                if (costingTraceInternal.EmployeePkey != Guid.Empty)
                {
                    cmd.FKEmployee = costingTraceInternal.EmployeePkey;
                }
                cmd.Employee = costingTraceInternal.EmployeeID;

                if (costingTraceInternal.TrunkPkey != Guid.Empty)
                {
                    cmd.FKTrunk = costingTraceInternal.TrunkPkey;
                }
                cmd.Trunk = costingTraceInternal.TrunkID;

                if (costingTraceInternal.QueuePkey != Guid.Empty)
                {
                    cmd.FKQueue = costingTraceInternal.QueuePkey;
                }
                cmd.Queue = costingTraceInternal.QueueID;

                if (costingTraceInternal.AnsweringAgentGroupPkey != Guid.Empty)
                {
                    cmd.FKAnsweringAgentGroup = costingTraceInternal.AnsweringAgentGroupPkey;
                }
                cmd.AnsweringAgentGroup = costingTraceInternal.AnsweringAgentGroupID;

                if (costingTraceInternal.DNISPkey != Guid.Empty)
                {
                    cmd.FKDNIS = costingTraceInternal.DNISPkey;
                }
                cmd.DNIS = costingTraceInternal.DNISID;

                if (costingTraceInternal.AccountCodePkey != Guid.Empty)
                {
                    cmd.FKAccountCode = costingTraceInternal.AccountCodePkey;
                }
                cmd.AccountCode = costingTraceInternal.AccountCodeID;

                if (costingTraceInternal.ANIPkey != Guid.Empty)
                {
                    cmd.FKANI = costingTraceInternal.ANIPkey;
                }
                cmd.ANI = costingTraceInternal.ANIID;

                cmd.MidnightStartDate = costingTraceInternal.IntervalTime;
                cmd.Duration = costingTraceInternal.Duration;
                cmd.TimeToAnswer = costingTraceInternal.TimeToAnswer;
                cmd.DigitsDialed = String.Empty;
                cmd.RoutingDigits = String.Empty;
                cmd.CallID = costingTraceInternal.CallID;
                cmd.CallIDSeq = costingTraceInternal.CallIDSeq.ToString();
                cmd.AccocCallID = costingTraceInternal.AssociatedCallID;
                cmd.FKTransferConf = costingTraceInternal.TransferConf.GetHashCode();
                cmd.FKCallType = costingTraceInternal.CallType;
                cmd.FKCallCostingType = costingTraceInternal.CallCostingType;
                // Cost units here, and the subscriber cost below, are 0 on this row.
                cmd.NumberOfCostUnits = 0;

                if (costingTraceInternal.CarrierPkey != Guid.Empty)
                {
                    cmd.FKCarrierPkey = costingTraceInternal.CarrierPkey;
                }

                // Added in 4.0
                cmd.FKTollFraudType = costingTraceInternal.TollFraudType.GetHashCode();

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.FKDayOfWeek = costingTraceInternal.DayOfWeekID.GetHashCode() + 1;
                cmd.FKTimeInterval = costingTraceInternal.Interval;
                cmd.CallStartTime = costingTraceInternal.CallStartTime;
                cmd.SubscriberCost = 0;

                if (costingTraceInternal.SubscriberPkey != Guid.Empty)
                {
                    cmd.FKSubscriberPkey = costingTraceInternal.SubscriberPkey;
                }

                cmd.ThirdParty = costingTraceInternal.ThirdPartyID;

                if (costingTraceInternal.ThirdPartyPkey != Guid.Empty)
                {
                    cmd.FKThirdParty = costingTraceInternal.ThirdPartyPkey;
                }

                cmd.FKThirdPartyType = costingTraceInternal.ThridPartyDeviceType.GetHashCode();
                //END 4.0

                // Added in 4.1
                cmd.FKCallDirection = costingTraceInternal.CallDir.GetHashCode();
                cmd.PegCount = costingTraceInternal.PegCount;

                if (costingTraceInternal.SubscriberCallCostingType != Guid.Empty)
                {
                    cmd.FKSubscriberCallCostingType = costingTraceInternal.SubscriberCallCostingType;
                }

                if (costingTraceInternal.SubscriberCallRate != Guid.Empty)
                {
                    cmd.FKSubscriberCallRate = costingTraceInternal.SubscriberCallRate;
                }

                if (costingTraceInternal.CarrierCallRate != Guid.Empty)
                {
                    cmd.FKCarrierCallRate = costingTraceInternal.CarrierCallRate;
                }

                cmd.CallerID = StatStreamHelper.EscapeSingleQuotedString(costingTraceInternal.CallerID);
                cmd.Location = StatStreamHelper.EscapeSingleQuotedString(costingTraceInternal.Location);
                //END 4.1

                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
            }
            catch (Exception ex)
            {
                // Errors inside the try are logged and not passed on, so
                // UpdateCostingTraceWithCostedRecord still returns true.
                Logger.Log(Level.Exception, "{0} {1}", ex.Message, ex.StackTrace);

            }
        }

        protected override bool UpdateCostingTraceWithClassificationCode(ClassificationCodeRecord record)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            // Without the SMDR record there is nothing to cost or attribute, so the code is logged
            // and false is returned.
            if (record.AssociatedSMDRRecord == null)
            {
                Logger.Log(Level.Exception, "Unable to update costing trace with classification code {0} for call starting at {1:HH:mm:ss} because there is no associated SMDR record", record.ClassificationCode.ID, record.StartTime);
                return false;
            }

            if (!StatStreamHelper.FlushCostingTrace(this, record.AssociatedSMDRRecord))
            {
                return false;
            }

            try
            {
                // The record is costed here to get its costing call type, subscriber costing type
                // and carrier and subscriber rates.
                CostedRecord costRecord = CallAccountingMgr.CostRecord(record.AssociatedSMDRRecord, false);
                DateTime recordStarted = record.StartTime;


                // The interval and the rounded start both come from the classification's start
                // time. 14:37:20 gives slot 58 and a MidnightStartDate of 14:30:00, since 37 - 37
                // % 15 = 30.
                int fkTimeInterval = (int)recordStarted.TimeOfDay.TotalSeconds / 900;
                DateTime nearestQuarterHour = new DateTime(recordStarted.Year, recordStarted.Month, recordStarted.Day, recordStarted.Hour, recordStarted.Minute - recordStarted.Minute % 15, 0);

                // 5.3.3117.12 - Update call type to peg "internal" account code with the new "Internal" call type.
                int callType = record.AssociatedSMDRRecord.IsInternalCall ? (int)CostingCallType.Internal : StatStreamHelper.CalcCallType(record.AssociatedSMDRRecord);
                CallDirection callDirection = StatStreamHelper.CalcCallDirection(record.AssociatedSMDRRecord, false);

                string digitsDialed = record.AssociatedSMDRRecord.Parser.DigitsDialed;
                string outboundPulsedDigitsDialed = record.AssociatedSMDRRecord.OutboundPulsedDigitsDialed;

                // Starts true and is cleared as soon as a trunk, an ANI device or a DNIS device is
                // found, so only rows with none of them peg.
                bool pegCount = true;

                Guid fkAni = Guid.Empty;
                string ani = null;

                Guid fkDNIS = Guid.Empty;
                string dnis = null;

                Employee employee = record.Employee;
                Trunk trunk;
                // Inbound external calls take the calling trunk, fall back to the called employee
                // and collect ANI and DNIS. All other calls take the called trunk and fall back to
                // the calling employee, with no ANI or DNIS.
                if (record.AssociatedSMDRRecord.Parser.IsInboundCall && !record.AssociatedSMDRRecord.IsInternalCall)
                {
                    trunk = record.AssociatedSMDRRecord.CallingTrunk;

                    if (employee == null)
                    {
                        employee = record.AssociatedSMDRRecord.CalledEmployee;
                    }

                    // ANI: a known ANI device gives both key and text; otherwise valid parser
                    // digits give text only.
                    if (record.AssociatedSMDRRecord.ANIDigits != null)
                    {
                        fkAni = record.AssociatedSMDRRecord.ANIDigits.PKey;
                        ani = record.AssociatedSMDRRecord.Parser.ANIDigits;
                        pegCount = false;
                    }
                    else if (record.AssociatedSMDRRecord.Parser.IsANIValid)
                    {
                        ani = record.AssociatedSMDRRecord.Parser.ANIDigits;
                    }
                    else if (record.AssociatedSMDRRecord.IsInternalCall && record.AssociatedSMDRRecord.Parser.IsCallingPartyValid)
                    {
                        ani = record.AssociatedSMDRRecord.Parser.CallingParty;
                    }

                    // DNIS follows the same rule as ANI: a known device gives key and text, valid
                    // parser digits give text only.
                    if (record.AssociatedSMDRRecord.DNISDigits != null)
                    {
                        fkDNIS = record.AssociatedSMDRRecord.DNISDigits.PKey;
                        dnis = record.AssociatedSMDRRecord.DNISDigits.ID;
                        pegCount = false;
                    }
                    else if (record.AssociatedSMDRRecord.Parser.IsDNISDigitsValid)
                    {
                        dnis = record.AssociatedSMDRRecord.Parser.DNISDigits;
                    }
                }
                else
                {
                    trunk = record.AssociatedSMDRRecord.CalledTrunk;

                    if (employee == null)
                    {
                        employee = record.AssociatedSMDRRecord.CallingEmployee;
                    }
                }

                string callerID = null;
                // Caller identification is looked up only when the parser has a call ID.
                if (!String.IsNullOrEmpty(costRecord.Record.Parser.CallID))
                {
                    callerID = costRecord.GetCallerIdentification();
                }

                Cmd_Proc_InsertData_tblData_CA_Trace cmd = new Cmd_Proc_InsertData_tblData_CA_Trace();
                cmd.FKMediaServer = record.AssociatedSMDRRecord.Media.PKey;
                cmd.Agent = null;

                if (record.Extension != null && record.Extension.PKey != Guid.Empty)
                {
                    cmd.FKExtension = record.Extension.PKey;
                    cmd.Extension = record.Extension.ID;
                }
                else
                {
                    cmd.Extension = null;
                }

                if (employee != null && employee.PKey != Guid.Empty)
                {
                    cmd.FKEmployee = employee.PKey;
                    cmd.Employee = employee.ID;
                }
                else
                {
                    Logger.Log(Level.Exception, "No employee could be associated for classification code {1} starting at {0}; this classification code entry will not show up in some reports", record.StartTime, record.ClassificationCode.ID);
                    cmd.Employee = null;
                }

                if (trunk != null)
                {
                    cmd.FKTrunk = trunk.PKey;
                    cmd.Trunk = trunk.ID;
                    pegCount = false;
                }
                else
                {
                    cmd.Trunk = null;
                }

                cmd.Queue = null;
                cmd.AnsweringAgentGroup = null;

                if (fkDNIS != Guid.Empty)
                {
                    cmd.FKDNIS = fkDNIS;
                }
                cmd.DNIS = dnis;

                // The classification code is filed in the account-code columns.
                cmd.FKAccountCode = record.ClassificationCode.PKey;
                cmd.AccountCode = record.ClassificationCode.ID;

                if (fkAni != Guid.Empty)
                {
                    cmd.FKANI = fkAni;
                }
                cmd.ANI = ani;

                cmd.MidnightStartDate = nearestQuarterHour;

                // 5.3.2999.04 - User changed to be in seconds, not ticks. Defect #9284
                cmd.Duration = StatStreamHelper.RoundCallDurationUpToWholeMinutes(record.DurationInSeconds, record.AssociatedSMDRRecord);

                cmd.TimeToAnswer = 0;
                cmd.DigitsDialed = digitsDialed;
                cmd.RoutingDigits = outboundPulsedDigitsDialed;
                cmd.CallID = record.AssociatedSMDRRecord.Parser.CallID;
                cmd.CallIDSeq = new string(record.AssociatedSMDRRecord.Parser.CallIDSeq, 1);
                cmd.AccocCallID = record.AssociatedSMDRRecord.Parser.AssocCallID;
                cmd.FKTransferConf = StatStreamHelper.CalcTransConf(record.AssociatedSMDRRecord);
                cmd.FKCallType = callType;
                cmd.FKCallCostingType = costRecord.CallType == null ? Guid.Empty : costRecord.CallType.PKey;
                cmd.NumberOfCostUnits = 0;
                // These rows are always recorded with no toll fraud, no cost units, no subscriber
                // cost and an external-number third-party type.
                cmd.FKTollFraudType = CostingTollFraudType.NoTollFraud.GetHashCode();
                cmd.FKDayOfWeek = (int)nearestQuarterHour.DayOfWeek + 1;
                cmd.FKTimeInterval = fkTimeInterval;
                cmd.CallStartTime = record.StartTime;
                cmd.SubscriberCost = 0;
                cmd.FKThirdPartyType = DeviceTypes.ExternalNumber.GetHashCode();
                cmd.FKCallDirection = callDirection.GetHashCode();
                cmd.PegCount = pegCount;
                cmd.CallerID = StatStreamHelper.EscapeSingleQuotedString(callerID);
                cmd.Location = StatStreamHelper.EscapeSingleQuotedString(StatStreamHelper.DetermineLocation(costRecord.Record));

                Guid fkSubscriberCallCostingType = costRecord.SubscriberCallCostingType == null ? Guid.Empty : costRecord.SubscriberCallCostingType.PKey;
                if (fkSubscriberCallCostingType != Guid.Empty)
                {
                    cmd.FKSubscriberCallCostingType = fkSubscriberCallCostingType;
                }

                if (costRecord.SubscriberCallRatePKey != Guid.Empty)
                {
                    cmd.FKSubscriberCallRate = costRecord.SubscriberCallRatePKey;
                }

                if (costRecord.CarrierCallRatePKey != Guid.Empty)
                {
                    cmd.FKCarrierCallRate = costRecord.CarrierCallRatePKey;
                }

                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                // Returns true only after the row has been queued or executed.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "Unable to store classification code event in CA Trace: {0} {1}", ex.Message, ex.StackTrace);
                return false;
            }
        }

        public bool UpdateAgentTraceEvent(DateTime start, DateTime end, Guid agentPkey, string line, int eventType, string makeBusyCode, Guid makeBusyPkey, string extnID, Guid extnPkey, string queueID, Guid queuePkey, MediaServer MediaServer)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            // 5.3.3345.13 - Check for valid start or end time
            if (start == DateTime.MinValue || end == DateTime.MinValue)
            {
                // A MinValue at either end is rejected with a warning and false, before the
                // agent-trace gate is consulted.
                Logger.Log(Level.Warning, "Received an agent trace event for agent {0}, extn {1} ending at {2}-{3} with an invalid start/end time", agentPkey, extnID, start, end);
                return false;
            }

            // Gated by FlushAgentTrace for the media server passed in. There is no try/catch, so a
            // failing Execute propagates to the caller.
            if (StatStreamHelper.FlushAgentTrace(this, MediaServer))
            {
                Cmd_proc_InsertData_AgentTraceEvents cmd = new Cmd_proc_InsertData_AgentTraceEvents();

                cmd.PIn_Extension = extnID;
                cmd.PIn_FKAcdEvent = eventType;
                cmd.PIn_FKAgent = agentPkey;
                cmd.PIn_FKExtension = extnPkey;
                cmd.PIn_FKMakeBusy = makeBusyPkey;
                cmd.PIn_FKQueue = queuePkey;
                cmd.PIn_LineId = line;
                cmd.PIn_MakeBusyCode = makeBusyCode;
                cmd.PIn_MidnightEndDate = end;
                cmd.PIn_MidnightStartDate = start;
                cmd.PIn_Queue = queueID;

                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
            }
            return false;
        }

        public bool UpdateQueueByDNISData(QueueByDNISData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Device-by-device gate. The same DeviceByDNIS procedure also serves the ANI-by-DNIS
            // and employee-by-DNIS methods below, each filling its own subset and sending 0 for
            // the rest.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer))
            {
                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                int fkDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;

                Cmd_proc_InsertUpdateData_DeviceByDNIS cmd = new Cmd_proc_InsertUpdateData_DeviceByDNIS();

                cmd.PIn_MidnightStartDate = data.MidnightStartDate;
                cmd.PIn_FKDayOfWeek = fkDayOfWeek;
                // All three DNIS cross-reference methods pass -1 as the interval.
                cmd.PIn_FKTimeInterval = -1;
                cmd.PIn_FKDevice = data.Device.PKey;
                // Device is the queue and ParentDevice the DNIS; the device type is sent as its
                // integer.
                cmd.PIn_FKDeviceType = (int)data.Device.Type;
                cmd.PIn_FKDNIS = data.ParentDevice.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;
                cmd.PIn_TotalTTAnsACD = data.TotalTTAns;
                cmd.PIn_MaxTTAnswer = data.ACDMaxTimeToAns;
                cmd.PIn_ShortAbandonCount = data.ShortAbandonCount;
                cmd.PIn_AbandonCount = data.AbandonCount;
                cmd.PIn_TotalTTAbandon = data.TotalTTAbd;
                cmd.PIn_MaxTTAbandon = data.MaxTimeToAbnd;
                cmd.PIn_InterflowCount = data.InterflowCount;
                cmd.PIn_TotalTTInterflow = data.TotalTTInt;
                cmd.PIn_MaxTTInterflow = data.MaxTimeToInterflow;
                cmd.PIn_TotalService = data.ServiceCount;
                cmd.PIn_RequeueCount = data.RequeueCount;
                cmd.PIn_Offered = data.Offered;
                cmd.PIn_NonACDCount = 0;
                cmd.PIn_NonACDDuration = 0;
                cmd.PIn_TotalTTAnsNonACD = 0;
                cmd.PIn_NonACDAbandonCount = 0;
                cmd.PIn_NonACDTotalTTAbandon = 0;
                cmd.PIn_UnavailableCount = data.UnavailableCount;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateQueueByANIByDNISData(QueueByANIByDNISIntervalData data)
        {
            return false;
        }

        public bool UpdateANIByDNISData(ANIByDNISData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // The device's media server is used when set, otherwise the DNIS's.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer ?? data.ParentDevice.MediaServer))
            {
                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                int fkDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;

                Cmd_proc_InsertUpdateData_DeviceByDNIS cmd = new Cmd_proc_InsertUpdateData_DeviceByDNIS();

                cmd.PIn_MidnightStartDate = data.MidnightStartDate;
                cmd.PIn_FKDayOfWeek = fkDayOfWeek;
                cmd.PIn_FKTimeInterval = -1;
                cmd.PIn_FKDevice = data.Device.PKey;
                cmd.PIn_FKDeviceType = (int)data.Device.Type;
                cmd.PIn_FKDNIS = data.ParentDevice.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;
                cmd.PIn_TotalTTAnsACD = data.ACDTotalTimeToAnswer;
                // Maximum time to answer, short abandons, service and requeue counts are not
                // tracked for ANI and are sent as 0.
                cmd.PIn_MaxTTAnswer = 0;
                cmd.PIn_ShortAbandonCount = 0;
                cmd.PIn_AbandonCount = data.ACDAbandonCount;
                cmd.PIn_TotalTTAbandon = data.ACDTotalTimeToAbandon;
                cmd.PIn_MaxTTAbandon = 0;
                cmd.PIn_InterflowCount = data.InterflowCount;
                cmd.PIn_TotalTTInterflow = data.TotalTimeToInterflow;
                cmd.PIn_MaxTTInterflow = 0;
                cmd.PIn_TotalService = 0;
                cmd.PIn_RequeueCount = 0;
                cmd.PIn_Offered = data.Offered;
                cmd.PIn_NonACDCount = data.NonACDCount;
                cmd.PIn_NonACDDuration = data.NonACDDuration;
                cmd.PIn_TotalTTAnsNonACD = data.NonACDTotalTimeToAnswer;
                cmd.PIn_NonACDAbandonCount = data.NonACDAbandonCount;
                cmd.PIn_NonACDTotalTTAbandon = data.NonACDTotalTimeToAbandon;
                cmd.PIn_UnavailableCount = 0;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateEmployeeByDNISData(IEmployeeByDNISData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Only ACD count, duration and time to answer, offered, and the three non-ACD figures
            // are sent for an employee; every other count is 0.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer))
            {

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                int fkDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;

                Cmd_proc_InsertUpdateData_DeviceByDNIS cmd = new Cmd_proc_InsertUpdateData_DeviceByDNIS();

                cmd.PIn_MidnightStartDate = data.MidnightStartDate;
                cmd.PIn_FKDayOfWeek = fkDayOfWeek;
                cmd.PIn_FKTimeInterval = -1;
                cmd.PIn_FKDevice = data.Device.PKey;
                cmd.PIn_FKDeviceType = (int)data.Device.Type;
                cmd.PIn_FKDNIS = data.ParentDevice.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;
                cmd.PIn_TotalTTAnsACD = data.ACDTotalTimeToAnswer;
                cmd.PIn_MaxTTAnswer = 0;
                cmd.PIn_ShortAbandonCount = 0;
                cmd.PIn_AbandonCount = 0;
                cmd.PIn_TotalTTAbandon = 0;
                cmd.PIn_MaxTTAbandon = 0;
                cmd.PIn_InterflowCount = 0;
                cmd.PIn_TotalTTInterflow = 0;
                cmd.PIn_MaxTTInterflow = 0;
                cmd.PIn_TotalService = 0;
                cmd.PIn_RequeueCount = 0;
                cmd.PIn_Offered = data.Offered;
                cmd.PIn_NonACDCount = data.NonACDCount;
                cmd.PIn_NonACDDuration = data.NonACDDuration;
                cmd.PIn_TotalTTAnsNonACD = data.NonACDTotalTimeToAnswer;
                cmd.PIn_NonACDAbandonCount = 0;
                cmd.PIn_NonACDTotalTTAbandon = 0;
                cmd.PIn_UnavailableCount = 0;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateDeviceByDevice(IStandardDeviceByDeviceData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer ?? data.ParentDevice.MediaServer))
            {
                // Device is written as device 1 and ParentDevice as device 2, each with its type.
                // No interval is set on this command.
                Cmd_proc_InsertUpdateData_DeviceByDevice cmd = new Cmd_proc_InsertUpdateData_DeviceByDevice();
                cmd.PIn_MidnightStartDate = data.MidnightStartDate;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;

                cmd.PIn_FKDevice1 = data.Device.PKey;
                cmd.PIn_FKDeviceType1 = (int)data.Device.Type;
                cmd.PIn_FKDevice2 = data.ParentDevice.PKey;
                cmd.PIn_FKDeviceType2 = (int)data.ParentDevice.Type;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;

                //5.0 time to answer for agents
                cmd.PIn_TimeToAns = data.ACDTimeToAns;
                cmd.PIn_RequeueCount = data.RequeueCount;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateDeviceByQueue(IDeviceByQueueData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // Here the queue's media server comes first and the device's is the fallback, the
            // reverse of UpdateDeviceByDevice.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.ParentDevice.MediaServer ?? data.Device.MediaServer))
            {

                Cmd_proc_InsertUpdateData_DeviceByQueue cmd = new Cmd_proc_InsertUpdateData_DeviceByQueue();

                // Create PerformanceByPeriod message
                cmd.PIn_MidnightStartDate = data.MidnightStartDate;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKDevice = data.Device.PKey;
                cmd.PIn_FKDeviceType = data.Device.Type.GetHashCode();
                cmd.PIn_FKQueue = data.ParentDevice.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;
                // Added more data.
                cmd.PIn_TotalTTAnsACD = data.ACDTotalTimeToAns;
                cmd.PIn_MaxTTAnswer = data.ACDMaxTimeToAns;
                // Short and long abandons go to separate columns; AbandonCount takes only the long
                // count.
                cmd.PIn_ShortAbandonCount = data.ShortAbndCount;
                cmd.PIn_AbandonCount = data.LongAbndCount;
                cmd.PIn_TotalTTAbandon = data.TotalTimeToLongAbnd;
                cmd.PIn_MaxTTAbandon = data.MaxTimeToAbnd;
                cmd.PIn_InterflowCount = data.InterflowCount;
                cmd.PIn_TotalTTInterflow = data.TotalTimeToInterflow;
                cmd.PIn_MaxTTInterflow = data.MaxTimeToInterflow;
                cmd.PIn_TotalService = data.ServiceCount;
                cmd.PIn_RequeueCount = data.RequeueCount;
                cmd.PIn_Offered = data.Offered;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateAccountCodeByAgent(IAccountCodeByAgentInterval data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // ParentDevice is the agent and Device the account code.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.ParentDevice.MediaServer ?? data.Device.MediaServer))
            {
                Cmd_proc_InsertUpdateData_AgentByAccountCode cmd = new Cmd_proc_InsertUpdateData_AgentByAccountCode();

                // Create PerformanceByPeriod message
                cmd.PIn_MidnightStartDate = data.MidnightStartDate;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKAgent = data.ParentDevice.PKey;
                cmd.PIn_FKAccountCode = data.Device.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retval = true;
            }
            return retval;
        }

        public bool UpdateAccountCodeByExtn(IAccountCodeByAgentInterval data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // Takes the same interval type as UpdateAccountCodeByAgent, but ParentDevice is
            // written as the extension.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.ParentDevice.MediaServer ?? data.Device.MediaServer))
            {
                Cmd_proc_InsertUpdateData_ExtensionByAccountCode cmd = new Cmd_proc_InsertUpdateData_ExtensionByAccountCode();

                // Create PerformanceByPeriod message
                cmd.PIn_MidnightStartDate = data.MidnightStartDate;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)data.MidnightStartDate.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKExtension = data.ParentDevice.PKey;
                cmd.PIn_FKAccountCode = data.Device.PKey;
                cmd.PIn_ACDCount = data.ACDCount;
                cmd.PIn_ACDDuration = data.ACDDuration;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateMakeBusyCodeByAgent(IMakeBusyCodeByAgentInterval data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.ParentDevice.MediaServer ?? data.Device.MediaServer))
            {
                Cmd_proc_InsertUpdateData_AgentByMakeBusyCode cmd = new Cmd_proc_InsertUpdateData_AgentByMakeBusyCode();

                // Create PerformanceByPeriod message
                cmd.PIn_MidnightStartDate = data.IntervalTime;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)data.IntervalTime.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKAgent = data.ParentDevice.PKey;
                cmd.PIn_FKMakeBusy = data.Device.PKey;
                cmd.PIn_MkBusyCount = data.MkBCount;
                cmd.PIn_MkBusyDuration = data.MkBDuration;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateDNDCodeByAgent(IDNDCodeByAgentInterval data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, data.ParentDevice.MediaServer ?? data.Device.MediaServer))
            {
                // Same shape as the make-busy method, for DND codes; this command names its
                // properties without the PIn_ prefix.
                proc_InsertUpdateData_AgentByDNDCode cmd = new proc_InsertUpdateData_AgentByDNDCode();

                // Create PerformanceByPeriod message
                cmd.MidnightStartDate = data.IntervalTime;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.FKDayOfWeek = (int)data.IntervalTime.DayOfWeek + 1;
                cmd.FKTimeInterval = data.Interval;
                cmd.FKAgent = data.ParentDevice.PKey;
                cmd.FKDND = data.Device.PKey;
                cmd.DNDCount = data.DNDCount;
                cmd.DNDDuration = data.DNDDuration;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        /// <summary>
        /// Updates Queue Spectrum Information
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateQueueSpectrum(QueueSpectrumData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByPeriod(this, data.Device.MediaServer))
            {
                Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod cmd = new Cmd_proc_InsertUpdateData_QueueSpectrumByPeriod();

                // Create PerformanceByPeriod message
                cmd.PIn_MidnightStartDate = data.IntervalTime;

                // The spectrum type enum is sent as its integer, and the ten column counts are
                // copied in order.
                cmd.PIn_FKSpectrumType = data.SpectrumType.GetHashCode();
                cmd.PIn_FKDayofWeek = data.DayOfWeek;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKQueue = data.Device.PKey;
                cmd.PIn_MaxTimeTo = data.MaxTimeTo;
                cmd.PIn_TotalCalls = data.TotalCalls;
                cmd.PIn_Column1Count = data.Column1;
                cmd.PIn_Column2Count = data.Column2;
                cmd.PIn_Column3Count = data.Column3;
                cmd.PIn_Column4Count = data.Column4;
                cmd.PIn_Column5Count = data.Column5;
                cmd.PIn_Column6Count = data.Column6;
                cmd.PIn_Column7Count = data.Column7;
                cmd.PIn_Column8Count = data.Column8;
                cmd.PIn_Column9Count = data.Column9;
                cmd.PIn_Column10Count = data.Column10;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateOutboundTrace(ISMDRRecord record, bool force = false)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            // Outbound trace rows are gated by device by-period output, not by a trace switch, and
            // numbers marked hide-in-report are skipped.
            bool retval = false;

            // Queue Dial Scrubber
            if (StatStreamHelper.FlushDeviceByPeriod(this, record.Media) &&
                !StatStreamHelper.IsHideInReportNumber(record.OutboundPulsedDigitsDialed, record))
            {
                // Missing devices are sent as Guid.Empty keys with empty IDs.
                Guid fkAgent = Guid.Empty;
                string agentId = "";
                Guid fkExtension = Guid.Empty;
                string extension = "";
                Guid fkTrunk = Guid.Empty;
                string trunk = "";
                Guid fkAccountCode = Guid.Empty;
                string accountCode = "";

                int callType = StatStreamHelper.CalcCallType(record);

                if (record.CallingAgent != null)
                {
                    fkAgent = record.CallingAgent.PKey;
                    agentId = record.CallingAgent.ID;
                }

                if (record.CallingExtn != null)
                {
                    fkExtension = record.CallingExtn.PKey;
                    extension = record.CallingExtn.ID;
                }

                if (record.CalledTrunk != null)
                {
                    fkTrunk = record.CalledTrunk.PKey;
                    trunk = record.CalledTrunk.ID;
                }

                if (record.AccountCode != null)
                {
                    fkAccountCode = record.AccountCode.PKey;
                    accountCode = record.AccountCode.ID;
                }

                Cmd_proc_InsertData_OutboundTrace cmd = new Cmd_proc_InsertData_OutboundTrace();

                cmd.PIn_FKAgent = fkAgent;
                cmd.PIn_Agent = agentId;
                cmd.PIn_FKExtension = fkExtension;
                cmd.PIn_Extension = extension;
                cmd.PIn_FKTrunk = fkTrunk;
                cmd.PIn_Trunk = trunk;
                cmd.PIn_FKAccountCode = fkAccountCode;
                cmd.PIn_AccountCode = accountCode;
                // The start date is the record's start time, not midnight.
                cmd.PIn_MidnightStartDate = record.Parser.RecordStarted;
                cmd.PIn_Duration = record.Parser.CallDurationTotalSecs;
                cmd.PIn_DigitsDialed = record.OutboundPulsedDigitsDialed;
                cmd.PIn_FKCallType = callType;

                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateInboundTrace(ISMDRRecord record, bool force = false)
        {
            if (!CanFlushToMsmq(MSMQFilingType.Trace))
            {
                return true;
            }

            bool retval = false;

            // Inbound rows need a called agent or extension; without either the method returns
            // false.
            if (record.CalledAgent == null && record.CalledExtn == null)
            {
                return false;
            }

            // Queue Dial Scrubber
            if (StatStreamHelper.FlushDeviceByPeriod(this, record.Media) &&
                !StatStreamHelper.IsHideInReportNumber(record.Parser.ANIDigits, record))
            {
                // The hide check here uses the ANI, where the outbound method checks the dialed
                // digits. Defaults stand when ExtractInboundTraceInfo finds nothing: Guid.Empty
                // keys and empty IDs.
                Guid pkeyAgent = Guid.Empty;
                string agentID = "";
                Guid pkeyExtension = Guid.Empty;
                string extensionID = "";
                Guid pkeyTrunk = Guid.Empty;
                string trunkID = "";
                Guid pkeyQueue = Guid.Empty;
                string queueID = "";
                Guid pkeyAgentGroup = Guid.Empty;
                string agentGroupID = "";
                Guid pkeyDNIS = Guid.Empty;
                string dnisID = "";
                Guid pkeyAccountCode = Guid.Empty;
                string accountCodeID = "";
                Guid pkeyANI = Guid.Empty;
                string aniID = "";

                int callType = StatStreamHelper.CalcCallType(record);
                int transConf = StatStreamHelper.CalcTransConf(record);

                StatStreamHelper.ExtractInboundTraceInfo(record, ref pkeyAgent, ref agentID, ref pkeyExtension, ref extensionID, ref pkeyTrunk, ref trunkID,
                    ref pkeyQueue, ref queueID, ref pkeyAgentGroup, ref agentGroupID, ref pkeyDNIS, ref dnisID, ref pkeyAccountCode, ref accountCodeID, ref pkeyANI, ref aniID);

                Cmd_proc_InsertData_InboundTrace cmd = new Cmd_proc_InsertData_InboundTrace();

                cmd.PIn_FKAgent = pkeyAgent;
                cmd.PIn_Agent = agentID;
                cmd.PIn_FKExtension = pkeyExtension;
                cmd.PIn_Extension = extensionID;
                cmd.PIn_FKTrunk = pkeyTrunk;
                cmd.PIn_Trunk = trunkID;
                cmd.PIn_FKQueue = pkeyQueue;
                cmd.PIn_Queue = queueID;
                cmd.PIn_FKAgentGroup = pkeyAgentGroup;
                cmd.PIn_AgentGroup = agentGroupID;
                cmd.PIn_FKDNIS = pkeyDNIS;
                cmd.PIn_DNIS = dnisID;
                cmd.PIn_FKAccountCode = pkeyAccountCode;
                cmd.PIn_AccountCode = accountCodeID;
                cmd.PIn_FKANI = pkeyANI;
                cmd.PIn_ANI = aniID;

                cmd.PIn_MidnightStartDate = record.Parser.RecordTime;
                cmd.PIn_Duration = record.Parser.CallDurationTotalSecs;
                cmd.PIn_TimeToAnswer = record.Parser.TimeToAnswerSecs;
                cmd.PIn_DigitsDialed = record.Parser.DigitsDialed;
                cmd.PIn_FKTransferConf = transConf;
                cmd.PIn_FKCallType = callType;
                // Empty call IDs are sent as null rather than as empty strings.
                cmd.PIn_CallId = string.IsNullOrEmpty(record.Parser.CallID) ? null : record.Parser.CallID;
                cmd.PIn_AssociatedCallId = string.IsNullOrEmpty(record.Parser.AssocCallID) ? null : record.Parser.AssocCallID;

                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateQueueAbandonByANI(ISMDRRecord record, bool isUnavailable)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, record.Media))
            {
                // The slot comes from the record time; a 23:59:59 abandon is 86399 / 900 = 95, the
                // last slot of the day.
                int fkTimeInterval = (int)record.Parser.RecordTime.TimeOfDay.TotalSeconds / 900;

                string locStr = null;
                // Internal calls ask the location helper with its extra flag set.
                if (record.IsInternalCall)
                {
                    locStr = StatStreamHelper.DetermineLocation(record, true);
                }
                else
                {
                    locStr = StatStreamHelper.DetermineLocation(record);
                }

                Cmd_proc_InsertUpdateData_QueueAbandonByANI cmd = new Cmd_proc_InsertUpdateData_QueueAbandonByANI();
                cmd.PIn_MidnightStartDate = record.Parser.RecordTime;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)record.Parser.RecordTime.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = fkTimeInterval;
                cmd.PIn_FullANI = record.Parser.ANIDigits;
                cmd.PIn_FKQueue = record.DigitsDialedQueue.PKey;
                cmd.PIn_TimeToAbandon = record.Parser.CallDurationTotalSecs;
                cmd.Location = StatStreamHelper.EscapeSingleQuotedString(locStr);
                cmd.IsUnavailable = isUnavailable;
                // In this overload the caller name is set to the ANI digits.
                cmd.CallerName = record.Parser.ANIDigits;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateQueueAbandonByANI(StatisticsQueue queue, string ANI, int TTA, DateTime abandonTime, bool isUnavailable, string callerName)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // Fed from queue statistics rather than an SMDR record; the location is empty and the
            // caller name comes from the argument.
            bool retval = false;

            // Don't go any further if we are disabled.
            if (StatStreamHelper.FlushDeviceByDevice(this, queue.MediaServer))
            {
                int fkTimeInterval = (int)abandonTime.TimeOfDay.TotalSeconds / 900;
                string location = string.Empty;

                Cmd_proc_InsertUpdateData_QueueAbandonByANI cmd = new Cmd_proc_InsertUpdateData_QueueAbandonByANI();

                // 5.3.3030.03 - Changed to midnight start date, Defect #9320
                cmd.PIn_MidnightStartDate = abandonTime;

                // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
                cmd.PIn_FKDayOfWeek = (int)abandonTime.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = fkTimeInterval;
                cmd.PIn_FullANI = ANI;
                cmd.PIn_FKQueue = queue.PKey;
                cmd.PIn_TimeToAbandon = TTA;
                cmd.Location = StatStreamHelper.EscapeSingleQuotedString(location);
                cmd.CallerName = callerName;
                cmd.IsUnavailable = isUnavailable;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateTrunkGroupBusyMinutes(VoiceTrunkGrpBusyMinutesData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            // Like the trunk by-period method, any of the three output switches lets the row
            // through.
            bool retval = false;

            if (StatStreamHelper.FlushDeviceByPeriod(this, data.Device.MediaServer) || StatStreamHelper.FlushCostingByPeriod(this, data.Device.MediaServer) || StatStreamHelper.FlushCostingTrace(this, data.Device.MediaServer))
            {
                Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes cmd = new Cmd_proc_InsertUpdateData_TrunkGroupBusyMinutes();

                // Create TrunkGroup Message
                cmd.PIn_MidnightStartDate = data.IntervalTime;
                cmd.PIn_FKTrunkGroup = data.Device.PKey;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_FKDayOfWeek = data.DayOfWeek;
                cmd.PIn_TotalMembers = data.TotalMembers;
                cmd.PIn_TotalMembersWithTraffic = data.TotalMembersWithTraffic;
                cmd.PIn_PeakTrunksUsed = data.PeakTrunksUsed;
                cmd.PIn_BusyMinutes = data.BusyMinutes;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }

                retval = true;
            }
            return retval;
        }

        public bool UpdateMCCDeviceByDeviceStats(IMCCDeviceByDeviceIntervalData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retVal = false;

            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer ?? data.ParentDevice.MediaServer))
            {
                // MCC  ---->  Multimedia

                Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice cmd = new Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice();

                // Create Monitoring Message
                cmd.PIn_FKDevice1 = data.Device.PKey;
                cmd.PIn_FKDeviceType1 = data.Device.Type.GetHashCode();
                cmd.PIn_FKDevice2 = data.ParentDevice.PKey;
                cmd.PIn_FKDeviceType2 = data.ParentDevice.Type.GetHashCode();
                cmd.PIn_FKNodeFamily = data.NodeFamily.GetHashCode();
                cmd.PIn_MidnightStartDate = data.IntervalTime;
                // Day of week is derived from IntervalTime; this command calls the property
                // FKWeekDay.
                cmd.PIn_FKWeekDay = (int)data.IntervalTime.DayOfWeek + 1;
                cmd.PIn_FKTimeInterval = data.Interval;
                cmd.PIn_Offered = data.Offered;
                // Opened takes the Handled count.
                cmd.PIn_Opened = data.Handled;
                cmd.PIn_Completed = data.Completed;
                cmd.PIn_Requeued = data.Requeued;
                cmd.PIn_JunkMail = data.Junk;
                cmd.PIn_NoReplyNeeded = data.NoReplyNeeded;
                cmd.PIn_AccountCodes = data.AccountCodes;
                cmd.PIn_HoldCount = data.Hold;
                cmd.PIn_ReadTime = data.TimeToAnswerTotalDurationSecs;
                cmd.PIn_ReadTimeBeforeServiceTimeCnt = data.TimeToAnswerBeforeServiceThresholdTime;
                cmd.PIn_CompletedTime = data.CompletedDurationSecs;
                // Handling time is completed time minus hold time: 600 completed seconds and 120
                // hold seconds give 480.
                cmd.PIn_HandlingTime = data.CompletedDurationSecs - data.HoldDurationSecs;
                cmd.PIn_HoldTime = data.HoldDurationSecs;
                cmd.PIn_ReadAndJunkTime = data.TimeToAnswerSpam;
                cmd.PIn_RepliedToCnt = data.RepliedCount;

                if (mUseMSMQ)
                {
                    mByPeriodQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Writes a life-cycle note carrying the callflow name, with no agent or extension.
        /// PopulateLifeCycleTableBulkStream calls it for IVR enter and exit events that have a
        /// callflow name.
        /// </summary>
        private void PopulateLifeCycleVWMNoteTableBulkStream(VoiceCallEventData oData)
        {
            // for 5.1 - VWM - In case there are active callflows which have no tracking, we will write the record to LC_NOTE
            if (!CanFlushToMsmq(MSMQFilingType.LifeCycle))
            {
                return;
            }

            // Life-cycle tables are in the statistical database, reached by swapping the catalog
            // name in the connection string. The replace only works if the string contains
            // "Initial Catalog=ZENVAFENData;" exactly.
            Cmd_Proc_InsertData_tblData_LC_Note cmd = new Cmd_Proc_InsertData_tblData_LC_Note(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"));

            // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
            cmd.FKDayOfWeek = oData.DayOfWeek;
            cmd.FKTimeInterval = oData.Interval;
            cmd.CallStartTime = oData.StartTime;
            cmd.PFCallID = oData.GlobalID;

            if (oData.Media != null)
            {
                cmd.FKMediaServer = oData.Media.PKey;
            }
            else
            {
                // With no media server the key is Guid.Empty here, while the other life-cycle
                // methods send NULL.
                cmd.FKMediaServer = Guid.Empty;
            }

            cmd.FKAgent = SqlGuid.Null;
            cmd.Agent = SqlString.Null;

            cmd.FKExtension = SqlGuid.Null;
            cmd.Extension = SqlString.Null;

            cmd.CallID = oData.CallID;
            cmd.CallNote = StatStreamHelper.EscapeSingleQuotedString(oData.CallflowName);

            // Life-cycle commands go to mLCQueue, which the worker keeps when it stops.
            if (mUseMSMQ)
            {
                mLCQueue.Enqueue(cmd.ToString());
            }
            else
            {
                cmd.Execute();
            }
        }

        protected override bool PopulateLifeCycleNoteTableBulkStream(VoiceCallEventData oData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.LifeCycle))
            {
                return true;
            }

            // Files a call note against its agent and extension, each NULL when absent. The note
            // time, not the call start, goes into CallStartTime.
            Cmd_Proc_InsertData_tblData_LC_Note cmd = new Cmd_Proc_InsertData_tblData_LC_Note(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"));

            // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
            cmd.FKDayOfWeek = oData.DayOfWeek;
            cmd.FKTimeInterval = oData.Interval;
            cmd.CallStartTime = oData.CallNoteTime;
            cmd.PFCallID = oData.GlobalID;

            if (oData.Media != null)
            {
                cmd.FKMediaServer = oData.Media.PKey;
            }
            else
            {
                cmd.FKMediaServer = SqlGuid.Null;
            }

            if (oData.Agent != null)
            {
                cmd.FKAgent = oData.Agent.PKey;
                cmd.Agent = oData.Agent.ID;
            }
            else
            {
                cmd.FKAgent = SqlGuid.Null;
                cmd.Agent = SqlString.Null;
            }

            if (oData.Extension != null)
            {
                cmd.FKExtension = oData.Extension.PKey;
                cmd.Extension = oData.Extension.ID;
            }
            else
            {
                cmd.FKExtension = SqlGuid.Null;
                cmd.Extension = SqlString.Null;
            }

            cmd.CallID = oData.CallID;
            // The note text is quote-escaped before it goes into the command.
            cmd.CallNote = StatStreamHelper.EscapeSingleQuotedString(oData.CallNote);

            if (mUseMSMQ)
            {
                mLCQueue.Enqueue(cmd.ToString());
            }
            else
            {
                cmd.Execute();
            }

            return true;
        }

        protected override bool PopulateLifeCycleRecordingTableBulkStream(VoiceCallEventData oData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.LifeCycle))
            {
                return true;
            }

            // Same shape as the note method, with recording start, duration and quote-escaped
            // location.
            Cmd_Proc_InsertData_tblData_LC_CallRecording cmd = new Cmd_Proc_InsertData_tblData_LC_CallRecording(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"));

            // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
            cmd.FKDayOfWeek = oData.DayOfWeek;
            cmd.FKTimeInterval = oData.Interval;
            cmd.RecordingStartTime = oData.StartTime;
            cmd.RecordingDuration = oData.Duration;
            cmd.PFCallID = oData.GlobalID;

            if (oData.Media != null)
            {
                cmd.FKMediaServer = oData.Media.PKey;
            }
            else
            {
                cmd.FKMediaServer = SqlGuid.Null;
            }

            if (oData.Agent != null)
            {
                cmd.FKAgent = oData.Agent.PKey;
                cmd.Agent = oData.Agent.ID;
            }
            else
            {
                cmd.FKAgent = SqlGuid.Null;
                cmd.Agent = SqlString.Null;
            }

            if (oData.Extension != null)
            {
                cmd.FKExtension = oData.Extension.PKey;
                cmd.Extension = oData.Extension.ID;
            }
            else
            {
                cmd.FKExtension = SqlGuid.Null;
                cmd.Extension = SqlString.Null;
            }

            cmd.CallID = oData.CallID;
            cmd.RecordingLocation = StatStreamHelper.EscapeSingleQuotedString(oData.CallRecording);

            if (mUseMSMQ)
            {
                mLCQueue.Enqueue(cmd.ToString());
            }
            else
            {
                cmd.Execute();
            }

            return true;
        }

        protected override bool PopulateLifeCycleTableBulkStream(VoiceCallEventData oData)
        {
            if (!CanFlushToMsmq(MSMQFilingType.LifeCycle))
            {
                return true;
            }

            Cmd_Proc_InsertData_tblData_LC_Trace cmd = new Cmd_Proc_InsertData_tblData_LC_Trace(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"));            

            // 5.3.3145.05 - Changing FK_Day_Of_Week Field so that it doesn't offset! Back to 1-7 Sunday-Saturday rotation.
            cmd.FKDayOfWeek = oData.DayOfWeek;
            cmd.FKTimeInterval = oData.Interval;
            cmd.CallStartTime = oData.StartTime;
            cmd.PFCallID = oData.GlobalID;
            cmd.Duration = oData.Duration;

            // 5.3.2999.04 - Columns currently allow nulls, report is linking up 'empty devices' just to be safe
            if (oData.TimeToAnswer >= 0)
            {
                // A negative time to answer is stored as NULL; 0 is kept as 0.
                cmd.TimeToAnswer = oData.TimeToAnswer;
            }
            else
            {
                cmd.TimeToAnswer = SqlInt32.Null;
            }

            if (oData.Media != null)
            {
                cmd.FKMediaServer = oData.Media.PKey;
            }
            else
            {
                cmd.FKMediaServer = SqlGuid.Null;
            }

            if (oData.Agent != null)
            {
                cmd.FKAgent = oData.Agent.PKey;
                cmd.Agent = oData.Agent.ID;
            }
            else
            {
                cmd.FKAgent = SqlGuid.Null;
                cmd.Agent = SqlString.Null;
            }

            if (oData.Extension != null)
            {
                cmd.FKExtension = oData.Extension.PKey;
                cmd.Extension = oData.Extension.ID;
            }
            else
            {
                cmd.FKExtension = SqlGuid.Null;
                cmd.Extension = SqlString.Null;
            }

            if (oData.Trunk != null)
            {
                cmd.FKTrunk = oData.Trunk.PKey;
                cmd.Trunk = oData.Trunk.ID;
            }
            else
            {
                cmd.FKTrunk = SqlGuid.Null;
                cmd.Trunk = SqlString.Null;
            }

            if (oData.Queue != null)
            {
                cmd.FKQueue = oData.Queue.PKey;
                cmd.Queue = oData.Queue.ID;
            }
            else
            {
                cmd.FKQueue = SqlGuid.Null;
                cmd.Queue = SqlString.Null;
            }

            if (oData.AnsweringAgentGroup != null)
            {
                cmd.FKAnsweringAgentGroup = oData.AnsweringAgentGroup.PKey;
                cmd.AnsweringAgentGroup = oData.AnsweringAgentGroup.ID;
            }
            else
            {
                cmd.FKAnsweringAgentGroup = SqlGuid.Null;
                cmd.AnsweringAgentGroup = SqlString.Null;
            }

            // DNIS, account code and ANI keep their ID text even when the device has no key; only
            // the key becomes NULL.
            if (oData.VoiceDnis != null)
            {
                if (oData.VoiceDnis.PKey != Guid.Empty)
                {
                    cmd.FKDNIS = oData.VoiceDnis.PKey;
                }
                else
                {
                    cmd.FKDNIS = SqlGuid.Null;
                }
                cmd.DNIS = oData.VoiceDnis.ID;
            }
            else
            {
                cmd.FKDNIS = SqlGuid.Null;
                cmd.DNIS = SqlString.Null;
            }

            if (oData.AccountCode != null)
            {
                if (oData.AccountCode.PKey != Guid.Empty)
                {
                    cmd.FKAccountCode = oData.AccountCode.PKey;
                }
                else
                {
                    cmd.FKAccountCode = SqlGuid.Null;
                }
                cmd.AccountCode = oData.AccountCode.ID;
            }
            else
            {
                cmd.FKAccountCode = SqlGuid.Null;
                cmd.AccountCode = SqlString.Null;
            }

            if (oData.VoiceAni != null)
            {
                if (oData.VoiceAni.PKey != Guid.Empty)
                {
                    cmd.FKANI = oData.VoiceAni.PKey;
                }
                else
                {
                    cmd.FKANI = SqlGuid.Null;
                }
                cmd.ANI = oData.VoiceAni.ID;
            }
            else
            {
                cmd.FKANI = SqlGuid.Null;
                cmd.ANI = SqlString.Null;
            }

            // A third party with no key is typed as an external number; with no third party at
            // all, all three columns are NULL.
            if (oData.ThirdParty != null)
            {
                cmd.ThirdParty = oData.ThirdParty.ID;

                if (oData.ThirdParty.PKey != Guid.Empty)
                {
                    cmd.FKThirdParty = oData.ThirdParty.PKey;
                    cmd.FKThirdPartyType = oData.ThirdParty.Type.GetHashCode();
                }
                else
                {
                    cmd.FKThirdParty = SqlGuid.Null;
                    cmd.FKThirdPartyType = DeviceTypes.ExternalNumber.GetHashCode();
                }
            }
            else
            {
                cmd.FKThirdParty = SqlGuid.Null;
                cmd.ThirdParty = SqlString.Null;
                cmd.FKThirdPartyType = SqlInt32.Null;
            }

            // The event type enum is sent as its integer.
            cmd.EventType = oData.EventType.GetHashCode();

            if (oData.PrimaryDevice != null)
            {
                cmd.PrimaryDevice = oData.PrimaryDevice.PKey;
                cmd.PrimaryReporting = oData.PrimaryDevice.ID;
            }
            else
            {
                cmd.PrimaryDevice = SqlGuid.Null;
                cmd.PrimaryReporting = SqlString.Null;
            }

            cmd.PegCount = oData.PegCount;
            cmd.DigitsDialed = oData.DigitsDialed;
            cmd.RoutingDigits = oData.RoutingDigits;
            cmd.CallID = oData.CallID;
            cmd.CallIDSeq = oData.CallIDSequence;
            cmd.AccocCallID = oData.AssociatedCallID;

            if (oData.TransferConferenceFlag >= 0)
            {
                // Negative transfer or conference flags are stored as NULL.
                cmd.FKTransferConf = oData.TransferConferenceFlag;
            }
            else
            {
                cmd.FKTransferConf = SqlInt32.Null;
            }

            cmd.FKCallType = oData.CallType;

            if (oData.CostedCallType != Guid.Empty)
            {
                cmd.FKCallCostingType = oData.CostedCallType;
            }
            else
            {
                cmd.FKCallCostingType = SqlGuid.Null;
            }

            // Added for 4.1
            cmd.FKCallDirection = oData.CallDirection;
            cmd.CallerID = StatStreamHelper.EscapeSingleQuotedString(oData.CallerIdentification);
            cmd.PhoneNumber = oData.PhoneNumber;
            cmd.Location = StatStreamHelper.EscapeSingleQuotedString(oData.Location);
            //END 4.1

            if (mUseMSMQ)
            {
                mLCQueue.Enqueue(cmd.ToString());
            }
            else
            {
                cmd.Execute();
            }


            // for 5.1
            if (oData.EventType == CallEventType.IVREnter || oData.EventType == CallEventType.IVRExit)
            {
                // The extra note is written after the trace row, so in MSMQ mode both land in
                // mLCQueue in that order.
                if (!String.IsNullOrEmpty(oData.CallflowName))
                {
                    PopulateLifeCycleVWMNoteTableBulkStream(oData);
                }
            }
            // Returns true whether the row was queued or executed, and also when the check at the
            // top refused it.
            return true;
        }






        public bool UpdateCdrTrace(List<ConversationDetailSegment> segments)
        {
            // Writes one conversation summary per segment; an empty list writes nothing. There is
            // no CanFlushToMsmq check, and the rows share the trace queue.
            string connectionString = jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString();
            // Swapped once, before the loop, and reused for every segment's command.
            connectionString = connectionString.Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;");
            foreach (var segment in segments)
            {
                Cmd_proc_InsertData_ConversationSummary cmd =
                    new Cmd_proc_InsertData_ConversationSummary(connectionString);

                cmd.ConversationSummaryKey = segment.UniqueId;
                cmd.ConversationId = segment.ConvId;
                cmd.ConversationType = (int)segment.ConvType;
                cmd.ConversationDisposition = (int)segment.SegmentDisposition;
                cmd.StartTime = segment.ConvStartTime;
                cmd.EndTime = segment.ConvEndTime;
                cmd.MediaServerKey = segment.Media;
                cmd.SegmentStartTime = segment.SegmentStartTime;
                cmd.SegmentEndTime = segment.SegmentEndTime;
                cmd.FromAddress = StatStreamHelper.EscapeSingleQuotedString(segment.FromAddress);
                cmd.FromName = StatStreamHelper.EscapeSingleQuotedString(segment.FromName);
                cmd.ToKey = segment.ToId;
                cmd.ToName = StatStreamHelper.EscapeSingleQuotedString(segment.ToName);
                cmd.OriginatingKey = segment.OriginatingId;
                cmd.OriginatingParty = StatStreamHelper.EscapeSingleQuotedString(segment.OriginatingParty);
                cmd.AnsweringKey = segment.AnsweringId;
                cmd.AnsweringParty = StatStreamHelper.EscapeSingleQuotedString(segment.AnsweringParty);
                cmd.AccountCodeKey = segment.AccountCodePkey;
                cmd.AccountCodeParty = segment.AccountCodeReporting;
                cmd.Note = StatStreamHelper.EscapeSingleQuotedString(segment.Note);
                cmd.GlobalCallIds = segment.GlobalCallIds;
                // A blank current queue name and an empty queue key are both sent as NULL.
                cmd.CurrentQueueReporting = String.IsNullOrEmpty(segment.CurrentQueueReporting) ? SqlString.Null : segment.CurrentQueueReporting;
                cmd.CurrentQueueKey = segment.CurrentQueueKey.Equals(Guid.Empty) ? SqlGuid.Null : segment.CurrentQueueKey;


                if (mUseMSMQ)
                {
                    mTraceQueue.Enqueue(cmd.ToString());
                }
                else
                {
                    cmd.Execute();
                }
            }

            return false;
        }

        /// <summary>
        /// Bulk copies the event into the conversation event trace table.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="conv"></param>
        /// <returns></returns>
        public bool UpdateEventTrace(CallEventData data, ConvMetadata conv)
        {
            // Events flagged IgnoreForTrace, or with no raw device, are not written.
            if (data.IgnoreForTrace || data.RawDevice == null)
                return false;

            // Unlike the other writes, this ignores mUseMSMQ and bulk-copies straight to the
            // statistical catalog on the calling thread, opening a new bulk copy for every event.
            // KeepNulls stores null columns as NULL instead of applying column defaults.
            using (SqlBulkCopy bcp = new SqlBulkCopy(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;"), SqlBulkCopyOptions.KeepNulls))
            {
                bcp.DestinationTableName = "ConversationEventTrace";

                //0 seconds = no timeout
                bcp.BulkCopyTimeout = 0;

                //dump data every so often
                bcp.BatchSize = 5000;
                try
                {
                    //load the data into a table
                    ConversationEventTraceDataTable period = new ConversationEventTraceDataTable();
                    // Values are positional and must follow the column order of
                    // ConversationEventTraceDataTable. A missing conversation or an empty device
                    // key becomes null.
                    period.Rows.Add(data.UniqueEventPkey,
                        data.EventTime,
                        conv == null ? null : conv.UniqueID.ToString(),
                        data.GetEventType(),
                        data.GetEventCause(),
                        data.Media.PKey,
                        data.RawDevice.PKey == Guid.Empty ? null : data.RawDevice.PKey.ToString(),
                        null,
                        data.SegmentId);

                    bcp.WriteToServer(period);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Exception, new Token(typeof(StatStream)), "Error flushing trace events: {0}-{1}", e.Message, e.StackTrace);
                }
            }

            return false;
        }

        public bool UpdateEventTrace(List<CallEventData> events, ConvMetadata conv)
        {
            // Writes the events one at a time, so a list of n events makes n separate bulk copies.
            foreach (var e in events)
            {
                UpdateEventTrace(e, conv);
            }
            return false;
        }

        public bool UpdateAgentByDeviceStats(AgentByDeviceIntervalData data)
        {
            if (!CanFlushToMsmq(MSMQFilingType.ByPeriod))
            {
                return true;
            }

            bool retval = false;

            if (StatStreamHelper.FlushDeviceByDevice(this, data.Device.MediaServer ?? data.ParentDevice.MediaServer))
            {
                using (GenericInsertProc byDeviceCommand = new GenericInsertProc("proc_InsertUpdateData_AgentByDevice"))
                {
                    byDeviceCommand.AddParameter<DateTime>("MidnightStartDate", data.IntervalTime);
                    byDeviceCommand.AddParameter<int>("FKDayOfWeek", (int)data.IntervalTime.DayOfWeek + 1);
                    byDeviceCommand.AddParameter<int>("FKTimeInterval", data.Interval);
                    byDeviceCommand.AddParameter<Guid>("FKAgent", data.ParentDevice.PKey);
                    byDeviceCommand.AddParameter<Guid>("FKDevice", data.Device.PKey);
                    byDeviceCommand.AddParameter<int>("FKDeviceType", data.Device.Type.GetHashCode());
                    byDeviceCommand.AddParameter<int>("ACDCount", data.ACDCount);
                    byDeviceCommand.AddParameter<int>("TotalTTAnsACD", data.ACDTotalTTA);
                    byDeviceCommand.AddParameter<int>("MaxTotalTTAnsACD", data.ACDMaxTTA);
                    byDeviceCommand.AddParameter<int>("ACDDuration", data.ACDDuration);
                    byDeviceCommand.AddParameter<int>("HoldACDCount", data.HoldACDCount);
                    byDeviceCommand.AddParameter<int>("HoldACDDuration", data.HoldACDDuration);
                    byDeviceCommand.AddParameter<int>("RequeueCount", data.RequeueCount);
                    byDeviceCommand.AddParameter<int>("MkBCount", data.MKBCount);
                    byDeviceCommand.AddParameter<int>("MkBDuration", data.MKBDuration);
                    byDeviceCommand.AddParameter<int>("DNDCount", data.DNDCount);
                    byDeviceCommand.AddParameter<int>("DNDDuration", data.DNDDuration);
                    byDeviceCommand.AddParameter<int>("WTCount", data.WTCount);
                    byDeviceCommand.AddParameter<int>("WTDuration", data.WTDuration);
                    // Account-code count and duration are always 0 in this row.
                    byDeviceCommand.AddParameter<int>("AcctCodeCount", 0);
                    byDeviceCommand.AddParameter<int>("AcctCodeDuration", 0);
                    byDeviceCommand.AddParameter<int>("Offered", data.Offered);
                    byDeviceCommand.AddParameter<int>("Rejected", data.Rejected);
                    byDeviceCommand.AddParameter<int>("DateKey", data.DateKey);
                    byDeviceCommand.AddParameter<int>("TimeKey", data.TimeKey);
                    // The callback queue key is the device's own key only when CallbackQueuePegged
                    // is set; the other callback figures pass through either way.
                    byDeviceCommand.AddParameter<Guid>("CallbackFKQueue", data.CallbackQueuePegged ? data.Device.PKey : Guid.Empty);
                    byDeviceCommand.AddParameter<int>("CallbackTotalTalkTime", data.CallbackTotalTalkTime);
                    byDeviceCommand.AddParameter<int>("CallbackHandled", data.CallbackHandled);
                    byDeviceCommand.AddParameter<int>("CallbackAnswered", data.CallbackAnswered);

                    if (mUseMSMQ)
                    {
                        mByPeriodQueue.Enqueue(byDeviceCommand.ToString());
                    }
                    else
                    {
                        byDeviceCommand.Execute();
                    }
                }

                retval = true;
            }
            return retval;
        }

        public void BulkCopy()
        {
        }
		
        private int GetBigIntDate(DateTime dateTime)
        {
            // Packs a date into an int read as yyyyMMdd: Year * 10000 + Month * 100 + Day, so
            // month 3 and day 7 end the number in 0307.
            return dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day;
        }

        private int GetBigIntTime(DateTime dateTime)
        {
            // Packs a time as HHmmss: 14:05:09 gives 14 * 10000 + 5 * 100 + 9 = 140509. Fractions
            // of a second are dropped.
            return dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second;
        }

        /// <summary>
        /// Recreates the given Private$ queue. The queue is purged.
        /// </summary>
        /// <param name="queueName"></param>
        public void ResetMsmqPermon(string queueName)
        {
            // Any queue name can be passed, and the queue's existing messages are discarded.
            GetCreateMSMQ(queueName);
        }

        static MessageQueue GetCreateMSMQ(string queueName)
        {
            // Sets up the named queue through the shared helper and then purges it, so every call
            // empties the queue. The worker, StopMsmqWorkerThread and ResetMsmqPermon all depend
            // on this purge.
            MessageQueue mQueue = jaltaRen.Framework.Common.MessageQueueing.MessageQueueUtilities.SetupQueue(queueName, null, null, false);
            mQueue.Purge();
            return mQueue;
        }

        /// <summary>
        /// Check to see if we can flush data. When MSMQ is used, the worker thread must be running
        /// and the filing type must be enabled.
        /// </summary>
        /// <returns>TRUE  = YES / Continue
        /// FALSE = NO  / Discard the data
        /// </returns>
        private bool CanFlushToMsmq(MSMQFilingType filingType)
        {
            // Without MSMQ the answer is always true; the worker state and the per-type switches
            // matter only in MSMQ mode.
            if (mUseMSMQ)
            {
                // The worker check comes first, so while the worker is down only the not-running
                // warning is logged.
                if (!IsMsmqWorkerThreadRunning())
                {
                    // Warnings are throttled. After one at time t, the next of either kind is
                    // logged only once more than five minutes have passed.
                    if (mLastTimeOfMsmqThreadWarning == DateTime.MinValue || (DateTime.Now - mLastTimeOfMsmqThreadWarning) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.Warning, new Token(typeof(VoiceDeviceStatStream)), "Msmq Worker thread is not running. Data will not be flushed.");
                        mLastTimeOfMsmqThreadWarning = DateTime.Now;
                    }
                    // Data refused here is dropped by the caller, not held for later.
                    return false;
                }

                if (!MSMQFilingTypeEnabled(filingType))
                {
                    if (mLastTimeOfMsmqThreadWarning == DateTime.MinValue || (DateTime.Now - mLastTimeOfMsmqThreadWarning) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.Warning, new Token(typeof(VoiceDeviceStatStream)), string.Format("{0} MSMQ writing has been disabled. {0} data will not be flushed.", filingType.ToString()));
                        mLastTimeOfMsmqThreadWarning = DateTime.Now;
                    }
                    return false;
                }

            }
            return true;
        }

        private bool MSMQFilingTypeEnabled(MSMQFilingType filingType)
        {
            bool retVal = true;
            // Maps each filing type to its switch; any other value counts as enabled.
            switch (filingType)
            {
                case MSMQFilingType.ByPeriod:
                    retVal = FlushToRealTimeMSMQ;
                    break;
                case MSMQFilingType.Trace:
                    retVal = FlushToTraceMSMQ;
                    break;
                case MSMQFilingType.LifeCycle:
                    retVal = FlushToLifeCycleMSMQ;
                    break;
                default:
                    retVal = true;
                    break;
            }
            return retVal;
        }
    }
}
