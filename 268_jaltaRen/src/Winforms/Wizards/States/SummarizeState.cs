/*
 * Runs a summarize job against the reporting data service and reports its progress to the UI
 * through events. GetMedias fetches the list of media servers asynchronously and raises
 * GetMediaServers when the call returns. StartSummarize begins the job. Its callback stores the
 * ticket and the service instance, raises an initial in-progress update and starts a timer. On
 * each tick the timer checks the job status, raising SummarizeStatusUpdate while the job runs and
 * SummarizeComplete on completion or after too many failed checks. When SynchronizingObject is
 * set, all events are marshalled onto its thread.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using System.Timers;
using System.Configuration;
using System.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;

namespace jaltaRen.WinForms.Wizards.States
{
    /// <summary>
    /// Represents a state in the Summarize Process.
    /// </summary>
    public class SummarizeState : DockingState
    {
        #region Delegate Definitions
        /// <summary>
        /// Signature of SummarizeComplete, raised on success, no data, cancellation or when the
        /// status-check failure tolerance is reached.
        /// </summary>
        public delegate void SummarizeCompleteHandler(object sender, SummarizeCompleteEventArgs e);
        /// <summary>
        /// Signature of SummarizeStatusUpdate, raised with an in-progress status response.
        /// </summary>
        public delegate void SummarizeStatusUpdateHandler(object sender, SummarizeStatusUpdateEventArgs e);
        #endregion

        #region Member Variables
        /// <summary>
        /// Poll interval in milliseconds, used when the config value is missing or unparsable.
        /// </summary>
        private const double c_DEFAULTPOLLTIMERINTERVAL = 5000;
        /// <summary>
        /// Consecutive failed status checks allowed before the job is reported as failed, used when
        /// the config value is missing or unparsable.
        /// </summary>
        private const int c_DEFAULTSTATUSCHECKFAILURECOUNTTOLERENCE = 5;

        /// <summary>
        /// appSettings key holding the poll interval in milliseconds.
        /// </summary>
        private const String c_SUMMARIZESTATUSCHECKINTERVAL = "SummarizeStatusCheckInterval";
        /// <summary>
        /// appSettings key holding the failure tolerance; the key string must match the
        /// configuration file exactly, spelling included.
        /// </summary>
        private const String c_SUMMARIZESTATUSCHECKFAILURECOUNTTOLERENCE = "SummarizeStatusCheckFailureCountTolerence";

        /// <summary>
        /// Counts failed status checks for this instance's polling job only; it resets to zero
        /// after any successful status check.
        /// </summary>
        private int statusCheckFailureCount;
        /// <summary>
        /// Filled only by a successful GetMedias callback; stays at its previous value, possibly
        /// null, when that call fails.
        /// </summary>
        private MediaServer[] m_mediaServers;
        /// <summary>
        /// Created on the first successful start and reused by later jobs, so the Elapsed handler
        /// is attached only once.
        /// </summary>
        private System.Timers.Timer m_polltimer;
        /// <summary>
        /// Service instance that began the job, kept so every status check goes through it.
        /// </summary>
        private DataService m_svc;
        /// <summary>
        /// Ticket of the most recently started job; each status check sends it, and a new
        /// StartSummarize overwrites it.
        /// </summary>
        private Guid m_ticketID;
        /// <summary>
        /// When set and the caller is on another thread, the raising methods re-enter themselves on
        /// this object's thread.
        /// </summary>
        private ISynchronizeInvoke m_synchronizingObject = null;
        /// <summary>
        /// Kept so the callback can find the delegate whose EndInvoke it must call.
        /// </summary>
        private ServiceCall<GetAvailableSummarizeMediasRequest, GetAvailableSummarizeMediasResponse> getMediasDel;
        /// <summary>
        /// OnStartSummarizeComplete calls EndInvoke through this field, because the async state
        /// carries the service instead.
        /// </summary>
        private ServiceCall<StartSummarizeRequest, StartSummarizeResponse> startSumDel;
        #endregion

        #region CTOR
        public SummarizeState()
        {
        }

        public SummarizeState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        public SummarizeState(Guid taskId)
            : base(taskId)
        {
        }

        public SummarizeState(Guid taskId, String navGraph)
            : base(taskId, navGraph)
        {
        }

        public SummarizeState(Guid taskId, String navGraph, String currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public SummarizeState(Guid taskId, String navigationGraph, String currentView, String navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when StartSummarize completes.
        /// </summary>
        public event SummarizeCompleteHandler SummarizeComplete;

        /// <summary>
        /// Occurs when CheckStatus is returned with an update.
        /// </summary>
        public event SummarizeStatusUpdateHandler SummarizeStatusUpdate;

        /// <summary>
        /// Occurs when GetMedias complets.
        /// </summary>
        public event EventHandler GetMediaServers;

        #endregion

        #region Properties

        public ISynchronizeInvoke SynchronizingObject
        {
            get { return m_synchronizingObject; }
            set { m_synchronizingObject = value; }
        }

        /// <summary>
        /// Gets the available media servers for summarizing.
        /// If null, call GetMedias() to obtain medias.
        /// </summary>
        public MediaServer[] MediaServers
        {
            get { return m_mediaServers; }
            set { m_mediaServers = value; }
        }

        /// <summary>
        /// Read from configuration on every access. A missing key gives null, which TryParse
        /// rejects, so the default of 5 applies. With 5, the fifth consecutive failed check ends
        /// the job.
        /// </summary>
        public int SummarizeStatusCheckFailureCountTolerence
        {
            get
            {
                int tolerance = 0;
                if (!Int32.TryParse(ConfigurationManager.AppSettings[c_SUMMARIZESTATUSCHECKFAILURECOUNTTOLERENCE], out tolerance))
                {
                    tolerance = c_DEFAULTSTATUSCHECKFAILURECOUNTTOLERENCE;
                }
                return tolerance;
            }
        }

        /// <summary>
        /// A missing or unparsable value keeps the 5000 ms default. The catch also turns any error
        /// reading configuration into the default.
        /// </summary>
        private static double SummarizeStatusCheckInterval
        {
            get
            {
                double defaultInterval = c_DEFAULTPOLLTIMERINTERVAL;
                try
                {
                    double interval;
                    if (Double.TryParse(ConfigurationManager.AppSettings[c_SUMMARIZESTATUSCHECKINTERVAL], out interval))
                    {
                        defaultInterval = interval;
                    }
                }
                catch { }

                return defaultInterval;
            }
        }

        /// <summary>
        /// Empty Guid until a start request has returned a ticket.
        /// </summary>
        public Guid TicketID
        {
            get { return m_ticketID;  }
        }

        #endregion

        #region Event Raising Methods
        /// <summary>
        /// Invoke blocks until the handler runs on the target thread. There InvokeRequired is
        /// false, so the second pass raises the event, and the return stops it being raised twice.
        /// </summary>
        protected virtual void OnSummarizeComplete(object sender, SummarizeCompleteEventArgs e)
        {
           //if the object is in a differing apartment (like WindowsForms form), invoke the event there
           if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
           {
              m_synchronizingObject.Invoke(new SummarizeCompleteHandler(OnSummarizeComplete), new object[] { sender, e });
              return;
           }
           if (SummarizeComplete != null)
           {
              SummarizeComplete(sender, e);
           }
        }

        /// <summary>
        /// Same marshalling pattern as OnSummarizeComplete; the timer callback raises status
        /// updates on a worker thread, so this marshalling is what lets a form handle them.
        /// </summary>
        protected virtual void OnSummarizeStatusUpdate(object sender, SummarizeStatusUpdateEventArgs e)
        {
           if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
           {
              //if the object is in a differing apartment (like WindowsForms form), invoke the event there
              m_synchronizingObject.Invoke(new SummarizeStatusUpdateHandler(OnSummarizeStatusUpdate), new object[] { sender, e });
              return;
           }
           if (SummarizeStatusUpdate != null)
           {
              SummarizeStatusUpdate(sender, e);
           }
        }

        /// <summary>
        /// Raised with null EventArgs whether or not the media list was loaded; handlers should
        /// read MediaServers and allow for null.
        /// </summary>
        protected virtual void OnGetMediaServersComplete(object sender, EventArgs e)
        {
           if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
           {
              //if the object is in a differing apartment (like WindowsForms form), invoke the event there
              m_synchronizingObject.Invoke(new EventHandler(OnGetMediaServersComplete), new object[] { sender, e });
              return;
           }
           if (GetMediaServers != null)
           {
              GetMediaServers(sender, e);
           }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Submit a Get Medias Request.
        /// When completed, the GetMedias Event is raised.
        /// </summary>
        public void GetMedias()
        {
            // EndInvoke must be called on the delegate that began the call, so that delegate is
            // passed as the async state and read back in the callback.
            DataService svc = ServiceFactory.Reporting.CreateDataService();
            GetAvailableSummarizeMediasRequest m_getMedias = new GetAvailableSummarizeMediasRequest();

            // The same delegate is passed as the async state, so the callback can cast it back and
            // call EndInvoke on it.
            getMediasDel = svc.GetAvailableSummarizeMedias;
            getMediasDel.BeginInvoke(m_getMedias, OnGetEnterpriseDataComplete, getMediasDel);

        }

        /// <summary>
        /// Submit a Start Summarize Request.
        /// When completed, OnStartSummarizeComplete starts polling the job's status.
        /// </summary>
        public void StartSummarize(StartSummarizeRequest request)
        {
            DataService svc = ServiceFactory.Reporting.CreateDataService();
            startSumDel = svc.StartSummarize;
            startSumDel.BeginInvoke(request, OnStartSummarizeComplete, svc);
        }

        /// <summary>
        /// Runs on the thread that completes the async call. Errors are logged, not rethrown, and
        /// the completion event is raised in both cases.
        /// </summary>
        public void OnGetEnterpriseDataComplete(IAsyncResult result)
        {
            if (result.IsCompleted)
            {

                try
                {
                    GetAvailableSummarizeMediasResponse response = ((ServiceCall<GetAvailableSummarizeMediasRequest, GetAvailableSummarizeMediasResponse>)result.AsyncState).EndInvoke(result);
                    // Throws for an error response, so the catch logs it and skips the list
                    // rebuild.
                    response.CheckErrorsAndThrow();

                    if (!response.HasErrors)
                    {
                        List<MediaServer> msList = new List<MediaServer>();
                        for (int i = 0; i < response.Medias.Length; i++)
                        {
                            // Entries whose key equals this fixed Guid are left out of the list.
                            if (response.Medias[i].Pkey == new Guid("31930290-B22D-44E6-BA78-D36062B4FA19"))
                            {
                                Logger.Log(Level.INFO, "Skipping IVR Media Server");
                                continue;
                            }
                            MediaServer ms = new MediaServer();
                            ms.Name = response.Medias[i].Name;
                            ms.Uid = response.Medias[i].Pkey;
                            msList.Add(ms);
                        }
                        // The array is replaced wholesale, so readers never see a partly built
                        // list.
                        m_mediaServers = msList.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "SummarizeState:OnGetEnterpriseDataComplete - {0}", ex);
                }
                OnGetMediaServersComplete(this, null);

            }
        }

        /// <summary>
        /// Stores the service and ticket, then reports an initial in-progress status. It then
        /// starts polling. Any failure here, including a bad start response, is reported through
        /// CancelSummarize, so the UI always gets a completion.
        /// </summary>
        public void OnStartSummarizeComplete(IAsyncResult result)
        {
            if (result.IsCompleted)
            {
                try
                {
                    DataService svc = result.AsyncState as DataService;
                    // Saved before EndInvoke so the poll handler can use the same service
                    // instance.
                    m_svc = svc;
                    StartSummarizeResponse response = startSumDel.EndInvoke(result);
                    response.CheckErrorsAndThrow();
                    m_ticketID = response.Ticket;
                    //Start polltimer to check status every SummarizeStatusCheckInterval milliseconds, until Summarize completes.
                    CheckSummarizeStatusResponse statusResponse = new CheckSummarizeStatusResponse()
                    {
                        ItemStatus = WorkItemStatus.InProgress,
                        Ticket = m_ticketID,
                        CreatedTime = response.CreatedTime,
                        CurrentTime = DateTime.Now
                    };
                    SummarizeStatusUpdateEventArgs suea = new SummarizeStatusUpdateEventArgs()
                    {
                        CheckStatusResponse = statusResponse
                    };
                    Logger.Log(Level.INFO, "Summarize Job Started. Ticket id:{0} Status:{1} Created{2}", m_ticketID, statusResponse.ItemStatus, statusResponse.CreatedTime);
                    OnSummarizeStatusUpdate(this, suea);
                    if (m_polltimer == null)
                    {
                        // A configured interval of zero or less makes the Timer constructor throw,
                        // which the catch below turns into a cancellation.
                        m_polltimer = new System.Timers.Timer(SummarizeStatusCheckInterval);
                        m_polltimer.Elapsed += new ElapsedEventHandler(m_polltimer_Elapsed);
                    }
                    // Timers.Timer raises Elapsed on a thread-pool thread unless its own
                    // SynchronizingObject is set, which it is not here.
                    m_polltimer.Start();

                }
                catch (Exception e)
                {
                    Logger.Log(Level.ERROR, "SummarizeState:OnStartSummarizeComplete. Could not get ticket for summarize job {0}", e);
                    CancelSummarize("Canceled because of error on status check: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Raises a synthetic in-progress update with no ticket and both times set to now, without
        /// contacting the service.
        /// </summary>
        public void UpdateSummarizeState()
        {
            SummarizeStatusUpdateEventArgs suea = new SummarizeStatusUpdateEventArgs();
            CheckSummarizeStatusResponse statusResponse = new CheckSummarizeStatusResponse() { ItemStatus = WorkItemStatus.InProgress, CreatedTime = DateTime.Now, CurrentTime = DateTime.Now };
            
            suea.CheckStatusResponse = statusResponse;
            
            OnSummarizeStatusUpdate(this, suea);
        }

        /// <summary>
        /// Reports the job as finished with errors, carrying the given reason as the error text.
        /// </summary>
        public void CancelSummarize(String reason)
        {
            SummarizeCompleteEventArgs sceArgs = new SummarizeCompleteEventArgs
            {
                HasErrors = true,
                Errors = reason
            };
            OnSummarizeComplete(this, sceArgs);
        }
        #endregion

        #region Internal methods


        /// <summary>
        /// Stops the timer first so a slow status call cannot overlap the next tick. The finally
        /// block restarts it unless the job has finished, so polling continues until completion or
        /// until the failure limit is reached.
        /// </summary>
        private void m_polltimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_polltimer.Stop();
            bool finished = false;
            try
            {
                CheckSummarizeStatusRequest request = new CheckSummarizeStatusRequest() { Ticket = m_ticketID };
                // Synchronous call on the timer thread through the service saved at start.
                CheckSummarizeStatusResponse statusResponse = m_svc.CheckSummarizeStatus(request);
                
                if (statusResponse == null)
                {
                    throw new Exception("A response was not received from the server");
                }

                // A response with errors and task FinishedNoData is not treated as a failure. It
                // falls through and is reported below as complete with no data.
                if (statusResponse.HasErrors && statusResponse.CurrentTask != SummarizeTask.FinishedNoData)
                {
                    throw new Exception(statusResponse.Error.ToString());
                }

                Logger.Log(Level.INFO, "Summarize Job Check. TicketId:{0} Status:{1} CurrentTask:{2} LastUpdated:{3}", m_ticketID, statusResponse.ItemStatus, statusResponse.CurrentTask, statusResponse.LastUpdated);
                // Any successful check resets the count, so only consecutive failures reach the
                // tolerance; e.g. 4 failures, 1 success, then 4 failures never reaches 5.
                statusCheckFailureCount = 0;
                //Check the status returned
                if (statusResponse.ItemStatus == WorkItemStatus.Complete)
                {
                    finished = true;
                    SummarizeCompleteEventArgs sceArgs = new SummarizeCompleteEventArgs();

                    // No data for the time range is reported as an error result with
                    // HadNoDataForTimerange set, using the server's error message.
                    if (statusResponse.CurrentTask == SummarizeTask.FinishedNoData)
                    {
                        sceArgs.HasErrors = true;
                        sceArgs.HadNoDataForTimerange = true;
                        sceArgs.Errors = statusResponse.Error.Message;

                    }
                    Logger.Log(Level.INFO, "Summarize Job Completed. TicketId:{0} Status:{1} CurrentTask:{2} LastUpdated:{3}", m_ticketID, statusResponse.ItemStatus, statusResponse.CurrentTask, statusResponse.LastUpdated);
                    OnSummarizeComplete(this, sceArgs);
                }
                else
                {

                    // Any status other than Complete is forwarded unchanged as a progress update.
                    SummarizeStatusUpdateEventArgs suea = new SummarizeStatusUpdateEventArgs
                    {
                        CheckStatusResponse = statusResponse
                    };

                    OnSummarizeStatusUpdate(this, suea);

                }
            }
            catch (Exception error)
            {
                Logger.Log(Level.ERROR, "SummarizeState:m_polltimer_Elapsed {0}", error);

                // With tolerance 5, failures 1 to 4 only log and keep polling; the fifth sets
                // finished and raises a completion with the last error's message.
                statusCheckFailureCount++;
                if (statusCheckFailureCount >= this.SummarizeStatusCheckFailureCountTolerence)
                {

                    finished = true;
                    SummarizeCompleteEventArgs sceArgs = new SummarizeCompleteEventArgs
                    {
                        HasErrors = true,
                        Errors = error.Message
                    };
                    OnSummarizeComplete(this, sceArgs);
                }
            }
            finally
            {
                // Skipping the restart once finished is what ends polling; the stopped timer is
                // restarted by the next successful start.
                if (!finished)
                {
                    m_polltimer.Start();
                }
            }
        }
        #endregion
    }
}
