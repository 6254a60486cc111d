/*
 * Runs a polling loop that pulls summarize, ACD inspector and SMDR inspector work items from the
 * reporting data service. It processes them in the background and reports progress and results
 * back to that service by ticket. Start launches a main thread that runs Init (settings, worker
 * pool, login retries), then Run until Stop is called or the loop has been idle for the configured
 * service timeout, then TearDown, and finally asks the hosting ServiceBase, if any, to stop.
 * Summarize jobs run one at a time on a dedicated thread. Inspector searches are queued on the
 * worker pool and write their result set to a zipped XML file whose path is sent back. While a
 * summary that covers today, or one that reaches its SQL send stage, is running, the SQLWriter
 * Windows service is suspended through a custom command and resumed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.ServiceProcess;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.BAL;
using jaltaRen.BAL.Settings;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.SmartInspector;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;

namespace jaltaRen.BAL.DataAnalysis.SummarizeServer
{
    public class SummarizeServer
    {
        /// <summary>
        /// Custom command code sent through ServiceController.ExecuteCommand to suspend the
        /// SQLWriter service. Windows only accepts custom command codes from 128 to 255, and both
        /// codes here fall in that range.
        /// </summary>
        private readonly int c_SUSPEND_SQLWRITER = 200;

        /// <summary>
        /// Companion custom command code that asks the SQLWriter service to resume.
        /// StartSQLWriterService sends it from the finally block of every summarize job.
        /// </summary>
        private readonly int c_RESUME_SQLWRITER = 201;

        /// <summary>
        /// Used when running without a Windows service host. With a null host, MainThreadProc ends
        /// without stopping any service.
        /// </summary>
        public SummarizeServer() : this(null) { }

        /// <summary>
        /// The host is only used once the main loop has ended and the pool has been torn down, when
        /// it is asked to stop.
        /// </summary>
        public SummarizeServer(ServiceBase serviceBase)
        {
            m_ServiceBase = serviceBase;
        }

        /// <summary>
        /// Runs Init, Run and TearDown in sequence. Start recreates it only when no live main
        /// thread exists.
        /// </summary>
        private Thread m_MainThread;
        /// <summary>
        /// Stop flag of the polling loop. It is set by Stop on the caller's thread, or by Run
        /// itself once the idle period reaches m_ServiceTimeout. Start clears it before launching a
        /// new main thread.
        /// </summary>
        private bool m_TimedOut;
        /// <summary>
        /// Worker pool for inspector searches. It is created in Init with one thread as minimum and
        /// SummarizeServerSettings.ThreadPoolMax as maximum, and stopped in TearDown.
        /// </summary>
        private jaltaRen.Threading.ThreadPool m_ThreadPool;
        /// <summary>
        /// At most one summarize job runs at a time. CheckSummarizeWorkItems only asks the service
        /// for a new job while this thread is null or finished, and Run treats a live thread as
        /// busy.
        /// </summary>
        private Thread m_SummarizeThread;
        /// <summary>
        /// Time at which the current idle period began. It is only meaningful while Run's local
        /// idle flag is set.
        /// </summary>
        private DateTime m_IdleStart;
        /// <summary>
        /// Both timing fields come from settings in milliseconds and stay zero until Init gets past
        /// its login loop. Stop uses m_ThreadTick as its join timeout, so before then the join
        /// returns at once.
        /// </summary>
        private TimeSpan m_ServiceTimeout;
        private TimeSpan m_ThreadTick;
        /// <summary>
        /// Upper bound on how long Stop waits for the logout task before logging a warning and
        /// returning.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);
        private ServiceBase m_ServiceBase;
        /// <summary>
        /// Created lazily by the DataService property and then shared by the main loop, the
        /// summarize thread and the pool workers.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Client.Reporting.DataService m_dataService;
        /// <summary>
        /// Output folder of the last saved inspector result. processandSaveResult reassigns it on
        /// every save.
        /// </summary>
        private string m_path;
        /// <summary>
        /// Tracks whether the SQLWriter service is believed to be running and not suspended.
        /// OnSummarize checks it before suspending at the SendToSQL stage, and the Start/Stop
        /// helpers update it after each command.
        /// </summary>
        private bool m_SQLWriterEnabled;

        public jaltaRen.Configuration.EnterpriseServices.Client.Reporting.DataService DataService
        {
            // Builds the client through the reporting service factory on first access and returns
            // that same instance afterwards.
            get
            {
                if (m_dataService == null)
                {
                    m_dataService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateDataService();
                }
                return m_dataService;
            }
        }

        public string Path
        {
            get
            {
                return m_path;
            }
            set
            {
                m_path = value;
            }
        }

        /// <summary>
        /// Calling Start while a main thread is alive does nothing, so repeated calls do not launch
        /// a second polling loop.
        /// </summary>
        public void Start()
        {
            if (m_MainThread == null || !m_MainThread.IsAlive)
            {
                m_MainThread = new Thread(new ThreadStart(this.MainThreadProc));
                m_MainThread.Name = "Main Summarize Server Thread";
                m_TimedOut = false;
                m_MainThread.Start();
            }
        }

        public void Stop()
        {
            // Sets the stop flag first so Run leaves its loop at its next check. It then waits for
            // the main thread, aborts it if it is still alive, and logs out.
            try
            {
                m_TimedOut = true;
                if (m_MainThread != null && m_MainThread.IsAlive)
                {
                    // Run sleeps one m_ThreadTick between checks, so a join of one tick usually
                    // lets the loop see the flag. A long work check, or Init's login loop, which
                    // never reads the flag, ends in Abort instead.
                    m_MainThread.Join(m_ThreadTick);
                    if (m_MainThread.IsAlive)
                        m_MainThread.Abort();
                }

                Logger.Log(this, Level.Info, "Logging out...");
                // The logout runs on a task so a slow call cannot hold Stop longer than
                // LogoutTimeout. On timeout the task is left running and only a warning is logged.
                if (!Task.Factory.StartNew(() => Authentication.Instance.Logout()).Wait(LogoutTimeout))
                {
                    Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
                m_MainThread.Abort();
            }
        }

        #region WorkItem processing
        /// <summary>
        /// Body of the main thread: setup, then polling until the stop flag is set, then pool
        /// shutdown, then the request to stop the host.
        /// </summary>
        private void MainThreadProc()
        {
            Init();
            // Run only returns once m_TimedOut is true, so TearDown follows either an idle timeout
            // or a call to Stop.
            Run();
            TearDown();
            Logger.Log(Level.Debug, "Main Thread Exiting");
            if (m_ServiceBase != null)
            {
                // The host service is stopped through an asynchronous delegate call. The stop
                // request runs on a pool thread and this thread can exit without waiting for it.
                // EndInvoke in the callback completes the call, and any exception from b.Stop()
                // surfaces there.
                StopService ss = new StopService(delegate (ServiceBase b) { b.Stop(); });
                ss.BeginInvoke(m_ServiceBase, delegate (IAsyncResult r)
                {
                    ss.EndInvoke(r);
                }, ss);
            }
        }

        private delegate void StopService(ServiceBase b);

        private void Init()
        {
            // Order matters: the settings watcher, settings and pool are set up before login, and
            // the timing fields are assigned only after a login succeeds.
            Statistics.GlobalStats.StatisticGlobal.Settings.SetupWatcher();
            SummarizeServerSettings.Load();

            // The pool is started here so that inspector jobs can be queued as soon as Run begins.
            m_ThreadPool = new jaltaRen.Threading.ThreadPool(1, SummarizeServerSettings.ThreadPoolMax, true, "Inspectors Pool");
            m_ThreadPool.StartThreadPool();

            bool bIsLoggedIn = false;
            // Retries every ten seconds without limit. The loop ignores m_TimedOut, so Init only
            // returns after a successful login.
            while (!bIsLoggedIn)
            {
                bIsLoggedIn = loginESWeb();
                if (!bIsLoggedIn)
                {
                    Logger.Log(Level.Debug, "Waiting 10 seconds before next login attempt");
                    Thread.Sleep(10000);
                }
            }

            m_ServiceTimeout = TimeSpan.FromMilliseconds(SummarizeServerSettings.ServiceTimeout);
            m_ThreadTick = TimeSpan.FromMilliseconds(SummarizeServerSettings.ThreadTick);
            // DateTime.MinValue marks that no idle period has started. Run sets a real value on
            // the first idle tick.
            m_IdleStart = DateTime.MinValue;
            // Assumes the SQLWriter is enabled at startup. The first summarize job updates this
            // through the Start/Stop helpers.
            m_SQLWriterEnabled = true;
        }

        private void Run()
        {
            Logger.Log(Level.Debug, "Starting Service");
            // True only while consecutive ticks have all been idle. Any found job, working pool
            // thread, queued pool item or live summarize thread resets it.
            bool bIdleStart = false;
            while (!m_TimedOut)
            {
                // All three checks run on every tick, so one tick can start a summarize thread and
                // queue one item of each inspector kind.
                bool bSummarizeJobFound = CheckSummarizeWorkItems();//get job from server to process
                bool bACDInspectorJobFound = CheckACDInspectorWorkItems();
                bool bSMDRInspectorJobFound = CheckSMDRInspectorWorkItems();

                // Idle needs three things: no check found a job, the pool has no working thread,
                // and the pool has no queued item. A live summarize thread is then tested
                // separately and also counts as busy.
                if (!(bSummarizeJobFound || bACDInspectorJobFound || bSMDRInspectorJobFound) && m_ThreadPool.TotalWorkingThreadCount == 0 && m_ThreadPool.QueueCount == 0)
                {
                    if (m_SummarizeThread == null || !m_SummarizeThread.IsAlive)
                    {
                        if (!bIdleStart)
                        {
                            bIdleStart = true;
                            m_IdleStart = DateTime.Now;
                            Logger.Log(Level.Debug, "No pending jobs on queue. Starting to timeout from idle starting at {0}", m_IdleStart);
                        }
                    }
                    else
                        bIdleStart = false;
                }
                else
                    bIdleStart = false;

                // Example: with ServiceTimeout 600000 ms and ThreadTick 5000 ms, the loop stops on
                // the first tick at least ten minutes after the first idle tick, about 120 idle
                // ticks later, provided nothing becomes busy in between.
                if (bIdleStart && DateTime.Now - m_IdleStart >= m_ServiceTimeout)
                    m_TimedOut = true;

                // No sleep after timing out, so the loop ends at once.
                if (!m_TimedOut)
                    Thread.Sleep(m_ThreadTick);
            }
            Logger.Log(Level.Debug, "Service Timed out, Stopping");
        }

        private void TearDown()
        {
            // Runs once, after Run returns and before the host service is asked to stop.
            m_ThreadPool.StopThreadPool();
        }

        /// <summary>
        /// Asks the service for one ACD inspector search and queues it on the pool, returning true
        /// when a valid item came back. Null responses and service errors are turned into
        /// exceptions that are only logged. A failing service therefore makes this return false,
        /// and the tick counts towards idling.
        /// </summary>
        private bool CheckACDInspectorWorkItems()
        {
            bool result = false;
            try
            {
                //Get an ACD Inspector job from the web service
                AcquireACDInspectorSearchWorkItemRequest request = new AcquireACDInspectorSearchWorkItemRequest();
                AcquireACDInspectorSearchWorkItemResponse response;
                response = DataService.AcquireACDInspectorSearchWorkItem(request);
                if (response == null)
                    throw new ArgumentNullException("response");

                // The service error is wrapped in a plain exception, so it reaches only the log,
                // not the caller.
                if (response.HasErrors)
                    throw new Exception(response.Error.ToString());

                if (response.IsValidWorkItem)
                {
                    //Put the job in the thread pool
                    Logger.Log(Level.Debug, "Adding ACD Search Job to the thread pool");
                    // The ticket string names the queue item. The whole response is passed as the
                    // item's state and cast back in OnACDInspectorSearch. A one-hour TimeSpan is
                    // passed along with it.
                    m_ThreadPool.QueueWorkItem(response.Ticket.ToString(), new WaitCallback(OnACDInspectorSearch), TimeSpan.FromHours(1), response);
                    result = true;
                }
                else
                {
                    Logger.Log(Level.Debug, "No work Items for acd search");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error checkACDInspectorWorkItems() {0}", ex);
            }
            return result;
        }

        /// <summary>
        /// Same flow as the ACD check, for SMDR searches. At most one SMDR item is fetched per
        /// tick.
        /// </summary>
        private bool CheckSMDRInspectorWorkItems()
        {
            bool result = false;
            try
            {
                //Get an SMDR Inspector job from the web service
                AcquireSMDRInspectorSearchWorkItemRequest request = new AcquireSMDRInspectorSearchWorkItemRequest();
                AcquireSMDRInspectorSearchWorkItemResponse response;
                response = DataService.AcquireSMDRInspectorSearchWorkItem(request);
                if (response == null)
                    throw new ArgumentNullException("response");

                if (response.HasErrors)
                    throw new Exception(response.Error.ToString());

                if (response.IsValidWorkItem)
                {
                    //Put the job in the thread pool
                    Logger.Log(Level.Debug, "Adding SMDR Search Job to the thread pool");
                    m_ThreadPool.QueueWorkItem(response.Ticket.ToString(), new WaitCallback(OnSMDRInspectorSearch), TimeSpan.FromHours(1), response);
                    result = true;
                }
                else
                {
                    Logger.Log(Level.Debug, "No work Items for smdr search");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error checkACDInspectorWorkItems(). {0}", ex);
            }
            return result;
        }

        /// <summary>
        /// Asks for a summarize job only while no summarize thread is alive. A busy thread makes
        /// this return false without calling the service.
        /// </summary>
        private bool CheckSummarizeWorkItems()
        {
            bool result = false;
            if (m_SummarizeThread == null || !m_SummarizeThread.IsAlive)
            {
                try
                {
                    //Get a summarize job from the web service
                    AcquireSummarizeWorkItemRequest request = new AcquireSummarizeWorkItemRequest();
                    AcquireSummarizeWorkItemResponse response;
                    response = DataService.AcquireSummarizeWorkItem(request);
                    if (response == null)
                        throw new ArgumentNullException("response");

                    if (response.HasErrors)
                        throw new Exception(response.Error.ToString());

                    if (response.IsValidWorkItem)
                    {
                        //Put the job in the thread pool
                        Logger.Log(Level.Debug, "Adding summarize Job to the thread pool");
                        // The job runs on its own thread named after the ticket rather than on the
                        // pool. This thread object is what Run and this method test to detect a
                        // summary in progress.
                        ParameterizedThreadStart ts = new ParameterizedThreadStart(OnSummarize);
                        m_SummarizeThread = new Thread(ts);
                        m_SummarizeThread.Name = response.Ticket.ToString();
                        m_SummarizeThread.Start(response);
                        result = true;
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "No work Items for summarize");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Critical, "Error CheckSummarizeWorkItems(). {0}", ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Signature of Summarize.SummarizeSelectMedia, declared so the summary can be run through
        /// BeginInvoke while this thread polls its status.
        /// </summary>
        private delegate bool DoSummarize(Guid[] mediaIDs, DateTime startDate, DateTime endDate, int ReplayStreamTimeNotificationIntervalSecs, bool processOAI, string SummaryTag, SummarizeStatusUpdate OnSummarizeStatusUpdate, SummarizeProcessingCompleted OnSummarizeProcessingCompleted);

        /// <summary>
        /// Runs one summarize job. It configures a Summarize instance from license flags and
        /// settings and suspends the SQLWriter when needed. It then runs the summary
        /// asynchronously, sends progress every five seconds, and reports completion or failure.
        /// StartSQLWriterService is called in every outcome.
        /// </summary>
        private void OnSummarize(Object data)
        {
            AcquireSummarizeWorkItemResponse response = null;
            try
            {
                response = (AcquireSummarizeWorkItemResponse)data;
                DateTime start = DateTime.Now;
                Logger.Log(Level.Debug, "Starting Ticket: " + response.Ticket);
                jaltaRen.BAL.DataAnalysis.Summarize summarize = new jaltaRen.BAL.DataAnalysis.Summarize();

                // License and site data are reloaded for each job, so the flags below reflect the
                // data loaded at the start of this job.
                Global.LoadLicenseInformation();
                Global.LoadYourSiteData();

                // Period flushing and device-by-device flushing are both on when any one of the
                // four licenses is present.
                summarize.FlushByPeriod = Global.License.IsLicensedForVoice ||
                                          Global.License.IsLicensedForBusinessReporter ||
                                          Global.License.IsLicensedForCallAccounting ||
                                          Global.License.IsLicensedForMCC;
                summarize.FlushDeviceByDevice = Global.License.IsLicensedForVoice ||
                                          Global.License.IsLicensedForBusinessReporter ||
                                          Global.License.IsLicensedForCallAccounting ||
                                          Global.License.IsLicensedForMCC;
                // Agent event traces need the voice or the MCC license; the reporting and
                // accounting licenses alone do not enable them.
                summarize.FlushAgentEventTrace = Global.License.IsLicensedForVoice ||
                                           Global.License.IsLicensedForMCC;
                
                bool onMaintenance = false;
                // The tag must equal "maintenance" ignoring case. A null or empty tag is never
                // treated as maintenance.
                if(!String.IsNullOrEmpty(response.Tag) && response.Tag.Equals("maintenance", StringComparison.InvariantCultureIgnoreCase))
                {
                    onMaintenance = true;
                    Logger.Log(Level.Debug, "SummarizeServer.OnSummarize - Running from Maintenance Service");
                }
                bool disabled = Statistics.GlobalStats.StatisticGlobal.Settings.DisableUpdatingCATraceDuringMaintenance;
                // The costing trace is flushed only with a reporting or accounting license. It is
                // skipped when a maintenance run meets the DisableUpdatingCATraceDuringMaintenance
                // setting. Costing by period ignores that setting.
                summarize.FlushCostingTrace = ( Global.License.IsLicensedForBusinessReporter || Global.License.IsLicensedForCallAccounting ) && !(onMaintenance && disabled);
                summarize.FlushCostingByPeriod = Global.License.IsLicensedForBusinessReporter || Global.License.IsLicensedForCallAccounting;

                summarize.FlushAdvancedInspector = false; // The advanced inspector is no longer used.
                // Both flags are off in test mode regardless of license.
                summarize.FlushRTSA = !Global.IsTestMode && Global.License.IsLicensedForRealTimeScheduleAherence;
                summarize.FlushTraffic = !Global.IsTestMode && Global.License.IsLicensedForTrafficReporting;

                summarize.DaysBeforeFlush = SummarizeServerSettings.DaysBeforeFlush;

                // A range that ends before today does not suspend the writer up front, but one
                // that reaches today suspends it before the summary starts. Example: a range
                // ending yesterday leaves the writer running until the SendToSQL stage below.
                if (response.EndDate.Date < DateTime.Today.Date)
                {
                    Logger.Log(Level.Debug, "Summary for {0}-{1} does not include today. Hence SQLWriter won't be suspended", response.StartDate.Date, response.EndDate.Date);
                    // Only the flag is set in this branch. The actual service state is not queried
                    // here.
                    m_SQLWriterEnabled = true;
                }
                else
                {
                    Logger.Log(Level.Debug, "Summary for {0}-{1} does include today. SQLWriter should be suspended.", response.StartDate.Date, response.EndDate.Date);
                    StopSQLWriterService();
                }

                // BeginInvoke runs the summary on a pool thread so this thread can keep posting
                // status updates.
                DoSummarize summarizeMethod = new DoSummarize(summarize.SummarizeSelectMedia);

                // The three callback arguments are null. 9600 fills the
                // ReplayStreamTimeNotificationIntervalSecs parameter, and the summarize instance
                // is passed as async state.
                IAsyncResult summarizeResult = summarizeMethod.BeginInvoke(response.Medias,
                response.StartDate,
                response.EndDate,
                9600,
                response.SummarizeOAIData,
                response.Tag,
                null, null, null, summarize);

                SummarizeStatusUpdateEventArgs currentStatus;
                // Each pass reads the summarize status, maps its stage onto the service's task
                // value, and posts an update for the ticket.
                while (!summarizeResult.IsCompleted)
                {
                    int percentComplete = 0;
                    currentStatus = summarize.GetStatus();

                    UpdateSummarizeWorkItemRequest progressUpdateWorkItemRequest = new UpdateSummarizeWorkItemRequest();
                    // Stages not listed leave CurrentTask at the request's default. LoadDatabase
                    // is reported as SummarizeStart, and both Summarize and Summarizing are
                    // reported as Summarize.
                    switch (currentStatus.CurrentStage)
                    {
                        case Stage.DeleteStats:
                                progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.DeleteStats;
                                break;
                            case Stage.SendToSQL:
                                progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.SendToSQL;
                                #region StopSQLWriter
                                // Suspends only while the writer is still marked enabled. Once the
                                // flag is false, later polls in the same stage send no further
                                // suspend.
                                if (m_SQLWriterEnabled) //if currently running stop the SQLWriter service
                                {
                                    Logger.Log(Level.Debug, "Starting Bulk Delete/Insert, shutting down SQL Writer until complete to prevent SQL Writer Errors");
                                    StopSQLWriterService();
                                }
                                #endregion
                                break;
                        case Stage.Summarize:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.Summarize;
                            break;
                        case Stage.Finished:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.Finished;
                            break;
                        case Stage.LoadDatabase:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.SummarizeStart;
                            break;
                        case Stage.FlushReport:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.FlushReport;
                            break;
                        case Stage.Summarizing:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.Summarize;
                            break;
                        case Stage.AddToHHourList:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.AddToHHourList;
                            break;
                        case Stage.PopulateHHour:
                            progressUpdateWorkItemRequest.CurrentTask = SummarizeTask.PopulateHHour;
                            break;
                    }

                    progressUpdateWorkItemRequest.CurrentTime = currentStatus.CurrentDay;
                    // Whole seconds elapsed since this job started on this thread, rounded by
                    // Convert.ToInt32.
                    progressUpdateWorkItemRequest.OverallProcessingTimeSeconds = Convert.ToInt32((DateTime.Now - start).TotalSeconds);

                    // A percentage is computed only during the Summarizing stage. Every other
                    // stage reports 0.
                    if (Stage.Summarizing == currentStatus.CurrentStage)
                    {
                        percentComplete= GetProgress(response.StartDate,
                            response.EndDate,
                            currentStatus.CurrentDay);
                        
                    }
                    progressUpdateWorkItemRequest.OverallSummarizeProgressPercent = percentComplete;
                    progressUpdateWorkItemRequest.SummarizeType = SummarizeType.Manual;
                    // The ticket ties each update to the work item acquired from the service. The
                    // type is always reported as Manual.
                    progressUpdateWorkItemRequest.Ticket = response.Ticket;
                    DataService.UpdateSummarizeWorkItem(progressUpdateWorkItemRequest);

                    // Waits up to five seconds but wakes as soon as the summary completes, so the
                    // loop ends without a full extra wait.
                    summarizeResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5), false);
                }

                // EndInvoke also rethrows any exception raised inside the summary, which then
                // reaches the catch blocks below.
                if (!summarizeMethod.EndInvoke(summarizeResult))
                {
                    throw new Exception("Summarize returned false");
                }

                // The closing update reports HHourListPopulateComplete at 100 percent, with the
                // day from the last status.
                currentStatus = summarize.GetStatus();
                UpdateSummarizeWorkItemRequest finishedUpdateWorkItemRequest = new UpdateSummarizeWorkItemRequest();
                finishedUpdateWorkItemRequest.CurrentTask = SummarizeTask.HHourListPopulateComplete;
                finishedUpdateWorkItemRequest.CurrentTime = currentStatus.CurrentDay;
                finishedUpdateWorkItemRequest.OverallProcessingTimeSeconds = Convert.ToInt32((DateTime.Now - start).TotalSeconds);
                finishedUpdateWorkItemRequest.OverallSummarizeProgressPercent = 100;
                finishedUpdateWorkItemRequest.SummarizeType = SummarizeType.Manual;
                finishedUpdateWorkItemRequest.Ticket = response.Ticket;
                UpdateSummarizeWorkItemResponse finishedUpdateResponse = DataService.UpdateSummarizeWorkItem(finishedUpdateWorkItemRequest);

                // A service error on this final update is thrown and then reported again through
                // the generic catch as a failed job.
                if (finishedUpdateResponse.HasErrors)
                    throw ESException.FromESException(finishedUpdateResponse.Error);
            }
            catch (ReplayNoDataException ex)
            {
                // No-data runs are logged as warnings rather than critical errors. They are still
                // reported to the service as an error, with the job closed at 100 percent.
                Logger.Log(Level.Warning, "{0} {1}", ex.Message, ex.StackTrace);
                UpdateSummarizeWorkItemRequest m = new UpdateSummarizeWorkItemRequest();
                m.CurrentTask = SummarizeTask.HHourListPopulateComplete;
                m.OverallSummarizeProgressPercent = 100;
                m.SummarizeType = SummarizeType.Manual;
                m.Ticket = response.Ticket;
                m.ErrorOccurred = true;
                m.Error = ESException.FromException(ex);
                DataService.UpdateSummarizeWorkItem(m);
            }
            catch (Exception ex)
            {
                // Any other failure, including a false result from the summary, closes the ticket
                // the same way with the exception attached.
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
                UpdateSummarizeWorkItemRequest m = new UpdateSummarizeWorkItemRequest();
                m.CurrentTask = SummarizeTask.HHourListPopulateComplete;
                m.OverallSummarizeProgressPercent = 100;
                m.SummarizeType = SummarizeType.Manual;
                m.Ticket = response.Ticket;
                m.ErrorOccurred = true;
                m.Error = ESException.FromException(ex);
                DataService.UpdateSummarizeWorkItem(m);
            }
            finally
            {   //restart the service no matter what happens in the process above
                // Runs on success, on failure and after a ReplayNoDataException. This means the
                // writer is always asked to resume after any suspend above. Here the flag becomes
                // true again only if the writer service is found running.
                StartSQLWriterService();
            }

            // Reached after the finally block, whether the job succeeded or a catch reported it.
            Logger.Log(Level.Debug, "Finished processing Summarize ticket {0}", response.Ticket);
        }

        /// <summary>
        /// Runs one ACD inspector search on a pool thread. It builds the SmartInspector filters
        /// from the request and fills one result set day by day while reporting stream time. It
        /// then saves the set as a zip file, reports its path, and lists any days that had no data.
        /// </summary>
        private void OnACDInspectorSearch(object data)
        {
            AcquireACDInspectorSearchWorkItemResponse response = null;
            int daysWithNoData = 0;
            List<DateTime> noDataDates = new List<DateTime>();
            UpdateACDInspectorSearchWorkItemRequest finishedWorkItemRequest = null;
            UpdateACDInspectorSearchWorkItemResponse finishedWorkItemResponse = null;
            try
            {
                response = (AcquireACDInspectorSearchWorkItemResponse)data;
                Logger.Log(Level.Debug, "Starting Ticket: " + response.Ticket);

                //Get the list of media
                //Open the ReplayStream for the correct devices and days
                //Open SmartInspector with selected filters
                //pass db from step 2 to this guy

                SmartInspectorMgr smartInspector = new SmartInspectorMgr();

                // All events are filtered first. The agent, queue, agent-group and date filters
                // from the request are then applied, together with the record limit.
                smartInspector.FilterAllEvents(true);
                smartInspector.FilterACDParsedAgentEvents(response.FilterAgent, response.AgentFilter);
                smartInspector.MaxRecords = response.MaxRecords;
                smartInspector.FilterACDParsedQueueEvents(response.FilterQueue, response.QueueFilter);
                smartInspector.FilterACDParsedAgentGrpEvents(response.FilterAgentGroup, response.AgentGroupFilter);
                smartInspector.FilterACDParsedDateEvents(response.FilterDate, response.DateFilter);
                DSDataAnalysis dataAnalysis = new DSDataAnalysis();
                // Constraints are off on the target set, so rows are added during the fill without
                // constraint checks.
                dataAnalysis.EnforceConstraints = false;
                smartInspector.DataAnalysis = dataAnalysis;

                IAsyncResult fillDatasetResult = null;
                DoFillDataset fillDatasetMethod = null;
                bool fillFailed = false;
                // The set is initialised once, so every searched day adds rows to the same result.
                smartInspector.InitDataset();
                // Days are opened one at a time. An empty DaysToSearch skips the loop, and an
                // empty result is still saved and reported as done.
                foreach (DateTime day in response.DaysToSearch)
                {
                    try
                    {
                        //Not using callback methods because request does not report
                        //any progress
                        if (!smartInspector.OpenSelectMedia(
                            response.MediaServerIDs,
                            new DateTime[] { day },
                            jaltaRen.BAL.DataAnalysis.SmartInspector.StreamTypes.ACDStream,
                            3600,
                            null,
                            null))
                        {
                            throw new Exception("Problem opening medias");
                        }
                    }
                    catch (ReplayNoDataException ex)
                    {
                        // A day without data is counted and skipped. Its date range from the
                        // exception is kept for the final report.
                        daysWithNoData++;
                        // The exception's range may hold several dates, so this list can be longer
                        // than the day count.
                        noDataDates.AddRange(ex.DateRange);
                        Logger.Log(Level.Warning, "{0} [{1} - {2}]{3}{4}", ex.Message, ex.StartDate, ex.EndDate, Environment.NewLine, ex.StackTrace);
                        continue;
                    }

                    fillDatasetMethod = new DoFillDataset(this.fillDataset);
                    // The fill runs through an asynchronous delegate so this thread can send
                    // progress while it runs.
                    fillDatasetResult = fillDatasetMethod.BeginInvoke(smartInspector, null, fillDatasetMethod);

                    // Progress goes out every five seconds, or as soon as the fill completes,
                    // carrying the stream's current time. A service error on an update is only
                    // logged and does not stop the search.
                    while (!fillDatasetResult.IsCompleted)
                    {
                        DateTime status = smartInspector.CurrentStreamTime;

                        UpdateACDInspectorSearchWorkItemRequest progressUpdate = new UpdateACDInspectorSearchWorkItemRequest();
                        progressUpdate.Ticket = response.Ticket;
                        progressUpdate.CurrentStreamTime = status;
                        progressUpdate.IsDone = false;
                        progressUpdate.FileName = null;

                        UpdateACDInspectorSearchWorkItemResponse progressUpdateResponse = DataService.UpdateACDInspectorSearchWorkItem(progressUpdate);
                        if (progressUpdateResponse.HasErrors)
                        {
                            Logger.Log(Level.Critical, "ACD Update Problem");
                        }

                        fillDatasetResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5), false);
                    }
                    // A failed day marks the whole search as failed, but the remaining days are
                    // still processed.
                    if (!fillDatasetMethod.EndInvoke(fillDatasetResult))
                        fillFailed = true;
                    // After each day, the call sequencer, when present, is cleaned up. The record
                    // handler is then detached from the streams before the next day is opened.
                    CallSequencer cs = smartInspector.ReplayStream.GetCallSequencer as CallSequencer;
                    if (cs != null)
                        cs.CleanUp();
                    smartInspector.ReplayStream.Streams.OnRecordReceived -= smartInspector.ReplayStream.RecordReceivedDelegate;
                }
                // Temporary data is cleared once all days are done, before the result is saved.
                smartInspector.ClearTempDataSet();

                // fillFailed stays false when every day had no data, so the empty result is
                // still saved and reported as done.
                if (fillFailed)
                {
                    throw new Exception("ACD returned false");
                }

                finishedWorkItemRequest = new UpdateACDInspectorSearchWorkItemRequest();
                finishedWorkItemRequest.Ticket = response.Ticket;
                finishedWorkItemRequest.IsDone = true;

                // The ticket string is the file name, so each search writes <ticket>.zip. A save
                // failure is rethrown and reported through the catch below.
                string path = processandSaveResult(dataAnalysis, finishedWorkItemRequest.Ticket.ToString());
                finishedWorkItemRequest.FileName = path;
                finishedWorkItemRequest.CurrentStreamTime = DateTime.Now;

                //the web client needs to be notified that some dates were not found
                if (daysWithNoData > 0)
                {
                    // Missing days make the completed request also carry an error that lists each
                    // date, while IsDone and the file name stay set.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("The ACD Inspector did not find any data for the following {0} date(s):", daysWithNoData));
                    foreach (DateTime day in noDataDates)
                    {
                        sb.AppendLine(day.ToString());
                    }
                    Logger.Log(Level.Critical, "{0}", sb.ToString());
                    BAL.DataException dex = new BAL.DataException(sb.ToString());
                    finishedWorkItemRequest.ErrorOccurred = true;
                    finishedWorkItemRequest.Error = ESException.FromException(dex);
                }

                // A service error on the final update is thrown and then reported again as a
                // failure by the catch.
                finishedWorkItemResponse = DataService.UpdateACDInspectorSearchWorkItem(finishedWorkItemRequest);
                if (finishedWorkItemResponse.HasErrors)
                    throw ESException.FromESException(finishedWorkItemResponse.Error);
            }
            catch (Exception ex)
            {
                // Any failure sends an error update that carries only the ticket and the error.
                // IsDone is not set in this request.
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
                UpdateACDInspectorSearchWorkItemRequest errorRequest = new UpdateACDInspectorSearchWorkItemRequest();
                errorRequest.Ticket = response.Ticket;
                errorRequest.ErrorOccurred = true;
                errorRequest.Error = ESException.FromException(ex);
                DataService.UpdateACDInspectorSearchWorkItem(errorRequest);
            }

            Logger.Log(Level.Debug, "Finished processing ACD Inspector ticket {0}", response.Ticket);
        }

        /// <summary>
        /// Same flow as the ACD search, for SMDR streams. It uses SMDR filters and also logs
        /// non-SMDR records per day.
        /// </summary>
        private void OnSMDRInspectorSearch(object data)
        {
            AcquireSMDRInspectorSearchWorkItemResponse response = null;
            int daysWithNoData = 0;
            List<DateTime> noDataDates = new List<DateTime>();
            UpdateSMDRInspectorSearchWorkItemRequest finishedWorkItemRequest = null;
            UpdateSMDRInspectorSearchWorkItemResponse finishedWorkItemResponse = null;
            try
            {
                response = (AcquireSMDRInspectorSearchWorkItemResponse)data;
                Logger.Log(Level.Debug, "Starting Ticket: " + response.Ticket);

                //Get the list of media
                //Open the ReplayStream for the correct devices and days
                //Open SmartInspector with selected filters
                //pass db from step 2 to this guy

                SmartInspectorMgr smartInspector = new SmartInspectorMgr();

                smartInspector.FilterAllEvents(true);
                smartInspector.FilterSMDRParsedEvents(false, response.Filter);
                smartInspector.MaxRecords = response.MaxRecords;
                smartInspector.FilterAllEvents(true);
                smartInspector.FilterSMDRParsedEvents(false, response.Filter);

                // Analyzed SMDR events are filtered when call types are filtered or digits were
                // given. A null OutPulsedDigits also differs from string.Empty and takes this
                // branch.
                if (response.CallTypeFiltered || response.OutPulsedDigits != string.Empty)
                {
                    smartInspector.FilterSMDRAnalyzedEvents(false);
                }
                DSDataAnalysis dataAnalysis = new DSDataAnalysis();
                dataAnalysis.EnforceConstraints = false;
                smartInspector.DataAnalysis = dataAnalysis;

                IAsyncResult fillDatasetResult = null;
                DoFillDataset fillDatasetMethod = null;
                bool fillFailed = false;
                smartInspector.InitDataset();
                foreach (DateTime day in response.DaysToSearch)
                {
                    try
                    {
                        //Not using callback methods because request does not report
                        //any progress
                        if (!smartInspector.OpenSelectMedia(
                            response.MediaServerIDs,
                            new DateTime[] { day },
                            jaltaRen.BAL.DataAnalysis.SmartInspector.StreamTypes.SMDRStream,
                            3600,
                            null,
                            null))
                        {
                            throw new Exception("Problem opening medias");
                        }
                    }
                    catch (ReplayNoDataException ex)
                    {
                        daysWithNoData++;
                        noDataDates.AddRange(ex.DateRange);
                        Logger.Log(Level.Warning, "{0} [{1} - {2}]{3}{4}", ex.Message, ex.StartDate, ex.EndDate, Environment.NewLine, ex.StackTrace);
                        continue;
                    }

                    fillDatasetMethod = new DoFillDataset(this.fillDataset);
                    fillDatasetResult = fillDatasetMethod.BeginInvoke(smartInspector, null, fillDatasetMethod);

                    while (!fillDatasetResult.IsCompleted)
                    {
                        DateTime status = smartInspector.CurrentStreamTime;

                        UpdateSMDRInspectorSearchWorkItemRequest progressUpdate = new UpdateSMDRInspectorSearchWorkItemRequest();
                        progressUpdate.Ticket = response.Ticket;
                        progressUpdate.CurrentStreamTime = status;
                        progressUpdate.IsDone = false;
                        progressUpdate.FileName = null;

                        UpdateSMDRInspectorSearchWorkItemResponse progressUpdateResponse = DataService.UpdateSMDRInspectorSearchWorkItem(progressUpdate);
                        if (progressUpdateResponse.HasErrors)
                        {
                            Logger.Log(Level.Critical, "SMDR Update Problem");
                        }

                        fillDatasetResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5), false);
                    }
                    if (!fillDatasetMethod.EndInvoke(fillDatasetResult))
                        fillFailed = true;
                    CallSequencer cs = smartInspector.ReplayStream.GetCallSequencer as CallSequencer;
                    if (cs != null)
                    {
                        // Logs how many non-SMDR records the sequencer met for this day before it
                        // is cleaned up.
                        if (cs.IsContainsNotSMDRRecords)
                            Logger.Log(Level.Debug, "SMDR Inspector has {0} NotSMDR records for {1} day", cs.counterNotSMDRError, day);
                        cs.CleanUp();
                    }
                    smartInspector.ReplayStream.Streams.OnRecordReceived -= smartInspector.ReplayStream.RecordReceivedDelegate;
                }
                smartInspector.ClearTempDataSet();

                if (fillFailed)
                {
                    throw new Exception("SMDR returned false");
                }

                finishedWorkItemRequest = new UpdateSMDRInspectorSearchWorkItemRequest();
                finishedWorkItemRequest.Ticket = response.Ticket;
                finishedWorkItemRequest.IsDone = true;

                string path = processandSaveResult(dataAnalysis, finishedWorkItemRequest.Ticket.ToString());
                finishedWorkItemRequest.FileName = path;
                finishedWorkItemRequest.CurrentStreamTime = DateTime.Now;

                //the web client needs to be notified that some dates were not found
                if (daysWithNoData > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("The SMDR Inspector did not find any data for the following {0} date(s):", daysWithNoData));
                    foreach (DateTime day in noDataDates)
                    {
                        sb.AppendLine(day.ToString());
                    }
                    Logger.Log(Level.Critical, "{0}", sb.ToString());
                    BAL.DataException dex = new BAL.DataException(sb.ToString());
                    finishedWorkItemRequest.ErrorOccurred = true;
                    finishedWorkItemRequest.Error = ESException.FromException(dex);
                }

                finishedWorkItemResponse = DataService.UpdateSMDRInspectorSearchWorkItem(finishedWorkItemRequest);
                if (finishedWorkItemResponse.HasErrors)
                    throw ESException.FromESException(finishedWorkItemResponse.Error);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
                UpdateSMDRInspectorSearchWorkItemRequest errorRequest = new UpdateSMDRInspectorSearchWorkItemRequest();
                errorRequest.Ticket = response.Ticket;
                errorRequest.ErrorOccurred = true;
                errorRequest.Error = ESException.FromException(ex);
                DataService.UpdateSMDRInspectorSearchWorkItem(errorRequest);
            }

            Logger.Log(Level.Debug, "Finished processing SMDR Inspector ticket {0}", response.Ticket);
        }

        /// <summary>
        /// Signature of fillDataset, run through BeginInvoke by both inspector searches.
        /// </summary>
        private delegate bool DoFillDataset(SmartInspectorMgr smartInspector);
        /// <summary>
        /// Returns false for a null manager or when the fill throws, since the exception is
        /// logged and not rethrown. On false the manager is closed.
        /// </summary>
        private bool fillDataset(SmartInspectorMgr smartInspector)
        {
            if (smartInspector == null)
                return false;

            bool result = false;
            try
            {
                // Runs the fill synchronously on the delegate's thread. The caller's polling loop
                // is what provides progress while it runs.
                result = smartInspector.FillDatasetSync();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
            }
            if (!result && smartInspector != null)
            {
                smartInspector.Close();
            }
            return result;
        }

        #endregion

        #region Login Release
        
        /// <summary>
        /// Returns true at once when already logged in. Otherwise it tries one login against the
        /// configured Enterprise Services URL and logs the address on failure, leaving retries to
        /// Init.
        /// </summary>
        private bool loginESWeb()
        {
            bool bIsLoggedIn = Authentication.Instance.IsLoggedIn;
            if (!bIsLoggedIn)
            {
                if (Authentication.Instance.LoginProcess(Settings.Common.EnterpriseServicesUrl, true, null, null) == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                    bIsLoggedIn = true;
                else
                    Logger.Log(Level.Warning, "Failed to Login to ESWeb - Address - " + Settings.Common.EnterpriseServicesUrl);
            }
            return bIsLoggedIn;
        }

        #endregion

        /// <summary>
        /// Maps the current time onto the inclusive date range, subtracts five points and clamps
        /// the result to 0-100. Example: start on day D, end on D+1, current at midnight starting
        /// D+1 gives 86400 of 172800 seconds, which is 50 percent, reported as 45. A current time
        /// at midnight starting day D gives -5, clamped to 0.
        /// </summary>
        protected int GetProgress(DateTime start, DateTime end, DateTime current)
        {
            int progress = 0;

            // Adding a day to the end date makes the range include the whole last day.
            TimeSpan totalSeconds = end.Date.AddDays(1) - start.Date;
            TimeSpan currentSeconds = current - start.Date;

            progress = Convert.ToInt32(((currentSeconds.TotalSeconds / totalSeconds.TotalSeconds) * 100) - 5);

            if (progress < 0)
            {
                progress = 0;
            }
            if (progress > 100)
            {
                progress = 100;
            }
            return progress;
        }

        /// <summary>
        /// Writes the result set as XML into the DataDirectory folder under the common application
        /// data folder. It compresses that file into a zip with the same base name, deletes the XML
        /// and returns the zip path. Any error is logged and rethrown.
        /// </summary>
        private string processandSaveResult(DSDataAnalysis result, string fileName)
        {
            string zipPath = null;
            try
            {
                // Reset on every call, so Path points at this folder after any save.
                Path = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DataDirectory";
                this.createNewDirectory(this.Path);
                
                string path = System.IO.Path.Combine(m_path, string.Format("{0}.xml", fileName));
                zipPath = System.IO.Path.Combine(m_path, string.Format("{0}.zip", fileName));

                // Update the DateTime Mode back to the default.  This is done because there was a lot of issue
                // related to the contraint name that occured when WriteXml() was called.  
                foreach (DataTable table in result.Tables)
                {
                    foreach (DataColumn col in table.Columns)
                    {
                        // Only DateTime columns in UnspecifiedLocal mode change. ADO.NET permits
                        // switching between Unspecified and UnspecifiedLocal even when the table
                        // already holds rows.
                        if ((col.DataType == typeof(DateTime)) &&
                            (col.DateTimeMode == DataSetDateTime.UnspecifiedLocal))
                        {
                            col.DateTimeMode = DataSetDateTime.Unspecified;
                        }
                    }
                }
                
                result.WriteXml(path);

                // An existing zip for the same ticket is removed first, so the new archive
                // replaces it.
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }
                    CompressionManager.Compress(path, zipPath);

                // The plain XML is removed once compressed, leaving only the zip.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error on Process and Save Result of DataSet {0}", ex.Message);
                throw;
            }

            return zipPath;

        }

        /// <summary>
        /// Creates the folder when it is absent and returns its full path. Errors propagate to the
        /// caller.
        /// </summary>
        private string createNewDirectory(string path)
        {
            DirectoryInfo di = null;
            try
            {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    di = new DirectoryInfo(path);
            }
            catch (Exception)
            {
                throw;
            }
            return di.FullName;
        }

        #region Stop/Start SQLWriter Service

        /// <summary>
        /// Sends the resume command only when the service reports Running, and then marks the
        /// writer enabled. Any other status leaves it marked disabled. If the controller call
        /// throws, the warning is logged and the flag keeps its previous value.
        /// </summary>
        private void StartSQLWriterService()
        {
            Logger.Log(Level.Debug, "Attempting to resume SQLWriter service");
            try
            {
                ServiceController targetService = new ServiceController("jaltaRen SQLWriter");
                if (targetService != null && targetService.Status == ServiceControllerStatus.Running)
                {
                    targetService.ExecuteCommand(c_RESUME_SQLWRITER);
                    Logger.Log(Level.Debug, "Finished resuming SQLWriter service");
                    m_SQLWriterEnabled = true;
                }
                else
                {
                    Logger.Log(Level.Debug, "SQLWriter service is not running");
                    m_SQLWriterEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Warning: Failed to resume jaltaRen SQLWriter." + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Sends the suspend command when the service is running, and marks the writer disabled in
        /// both branches, so OnSummarize does not suspend again. If the call throws, the flag is
        /// unchanged. A still-true flag then makes the SendToSQL stage try again on its next poll.
        /// </summary>
        private void StopSQLWriterService()
        {
            Logger.Log(Level.Debug, "Attempting to suspend SQLWriter service. During manual summarize");
            try
            {
                ServiceController targetService = new ServiceController("jaltaRen SQLWriter");
                if (targetService != null && targetService.Status == ServiceControllerStatus.Running)
                {
                    targetService.ExecuteCommand(c_SUSPEND_SQLWRITER);
                    Logger.Log(Level.Debug, "Finished suspending SQLWriter service");
                    m_SQLWriterEnabled = false;
                }
                else
                {
                    Logger.Log(Level.Debug, "SQLWriter service is not running");
                    m_SQLWriterEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Warning: Failed to stop jaltaRen SQLWriter." + ex.Message);
                return;
            }
        }
        #endregion
    }
}
