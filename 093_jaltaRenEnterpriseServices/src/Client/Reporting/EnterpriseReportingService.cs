/*
 * Client-side proxy for the enterprise reporting service. Each interface method passes its request
 * object to InnerChannel and returns that call's response as is; several go through the base class
 * helper CallInnerChannelWithRetry, and StoreForecastData changes the request first. The transport
 * is chosen at construction, by default from ProxyHelper.GetCurrentTransport, and ConfigureProxy
 * installs a web-service proxy as the inner channel when that transport is Webservice. The
 * ForecastDataChanged event keeps a local multicast delegate plus one shared RemoteEvent
 * subscription: the first add subscribes remotely, removing the last handler unsubscribes, and
 * remote messages are unwrapped and raised to the local handlers.
 */
using System;
using System.Collections.Generic;
using jaltaRen.EnterpriseServices.Reporting;
using jaltaRen.EnterpriseServices.Reporting.Messages;
using jaltaRen.EnterpriseServices.Reporting.Types;
using jaltaRen.EnterpriseServices.Client.Communications;

namespace jaltaRen.EnterpriseServices.Client.Reporting
{
    /// <summary>
    /// Implements IEnterpriseReportingService both as the typed channel of ServiceProxyBase and as
    /// its own public surface, so callers use it wherever the service interface is expected.
    /// </summary>
    public class EnterpriseReportingService : ServiceProxyBase<IEnterpriseReportingService>, IEnterpriseReportingService
    {
        /// <summary>
        /// Backing fields for the two base-directory properties; they are only stored and returned,
        /// and no call in this class reads them.
        /// </summary>
        private string m_ZENVAFENExcelTemplatesBaseDirectory;
        private string m_ZENVAFENRuleFilesBaseDirectory;
        /// <summary>
        /// Default constructor: takes the transport from ProxyHelper.GetCurrentTransport and
        /// delegates to the transport-taking constructor.
        /// </summary>
        public EnterpriseReportingService()
            : this(ProxyHelper.GetCurrentTransport())
        {

        }
        /// <summary>
        /// Assembly-qualified type name in the usual "Type, Assembly" form, returned as ServerType
        /// to identify the server-side implementation.
        /// </summary>
        private readonly string serviceName = "jaltaRen.EnterpriseServices.Reporting.EnterpriseReportingService, jaltaRen.EnterpriseServices";

        /// <summary>
        /// Hands the chosen transport to ServiceProxyBase; ConfigureProxy later reads it back
        /// through Transport.
        /// </summary>
        public EnterpriseReportingService(ProxyTransport transport)
            : base(transport)
        {
        }

        /// <summary>
        /// Overrides the base class's server type with the fixed serviceName string, so every
        /// instance names the same server type whatever its transport.
        /// </summary>
        protected override string ServerType
        {
            get
            {
                return serviceName;
            }
        }

        #region IEnterpriseReportingService Members
        /// <summary>
        /// Plain get/set with no validation; null and empty strings are stored as given.
        /// </summary>
        public string ZENVAFENExcelTemplatesBaseDirectory
        {
            get { return m_ZENVAFENExcelTemplatesBaseDirectory; }
            set { m_ZENVAFENExcelTemplatesBaseDirectory = value; }
        }

        public string ZENVAFENRuleFilesBaseDirectory
        {
            get { return m_ZENVAFENRuleFilesBaseDirectory; }
            set { m_ZENVAFENRuleFilesBaseDirectory = value; }
        }
        
        /// <summary>
        /// Pass-through call: the request goes to InnerChannel unchanged and any exception from the
        /// channel reaches the caller. Most members of this region follow this shape.
        /// </summary>
        public GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request)
        {
            return InnerChannel.GetReportStateCounts(request);
        }
        public GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request)
        {
            return InnerChannel.GetReportPropertyBag(request);
        }

        public DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request)
        {
            return InnerChannel.DeleteReportsInBulk(request);
        }
        public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request)
        {
            return InnerChannel.GetGeneratedReportStatisticsForUser(request);
        }
        public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request)
        {
            return InnerChannel.DeleteReportBaseForDateRangeByStateByUser(request);
        }

        public DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request)
        {
            return InnerChannel.DeleteReportSchedule(request);
        }

        public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request)
        {
            return InnerChannel.GetAllReportSchedulesForUser(request);
        }

        public AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request)
        {
            return InnerChannel.AddReportSchedule(request);
        }

        public UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request)
        {
            return InnerChannel.UpdateReportSchedule(request);
        }

        public GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request)
        {
            return InnerChannel.GetReportsForSchedule(request);
        }

        public ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request)
        {
            return InnerChannel.ExecuteScheduleNow(request);
        }

        public GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request)
        {
            return InnerChannel.GetSingleReportSchedule(request);
        }

        public AddReportsResponse AddReports(AddReportsRequest request)
        {
            return InnerChannel.AddReports(request);
        }
        public GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request)
        {
            return InnerChannel.GetReportsForDateRange_All(request);
        }

        public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request)
        {
            return InnerChannel.GetReportsForDateRange_NotScheduled(request);
        }

        public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request)
        {
            return InnerChannel.GetReportsForDateRange_Scheduled(request);
        }

        public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request)
        {
            return InnerChannel.GetReportsForScheduleForDisplay(request);
        }

        public GetReportXMLResponse GetReportXML(GetReportXMLRequest request)
        {
            return InnerChannel.GetReportXML(request);
        }

        public GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request)
        {
            return InnerChannel.GetReportsForDistribution(request);
        }
        
        /// <summary>
        /// Unlike the plain pass-throughs, this call is wrapped in an anonymous delegate and handed
        /// to CallInnerChannelWithRetry, so the base helper decides how the channel call is made;
        /// GetFlexibleReports, GetFriendlyDevicesForReports, SaveFlexibleReport,
        /// DeleteFlexibleReport, LoadReportData and SaveManagedFlexibleReport do the same.
        /// </summary>
        public PurgeReportsResponse PurgeReports(PurgeReportsRequest request)
        {
            return CallInnerChannelWithRetry<PurgeReportsResponse>
                (delegate { return InnerChannel.PurgeReports(request); });
        }

        /// <summary>
        /// Called directly on InnerChannel, without the CallInnerChannelWithRetry wrapper that
        /// PurgeReports uses.
        /// </summary>
        public PurgeLifeCycleReportsResponse PurgeLifeCycleReports(PurgeLifeCycleReportsRequest request)
        {
            return InnerChannel.PurgeLifeCycleReports(request);
        }
        
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData(GetForecastingHistoricalDataRequest request)
        {
            return InnerChannel.GetForecastingHistoricalData(request);
        }
         public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request)
        {
            return InnerChannel.GetDaysWithStoredForecastDataForSchedule(request);
        }

        public UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request)
        {
            return InnerChannel.UpdateDistributedReports(request);
        }

        public GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request)
        {
            return InnerChannel.GetDistributionUsers(request);
        }


        /// <summary>
        /// The only method here that changes its request before sending it.
        /// </summary>
        public StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request)
        {
            // Turns off EnforceConstraints on the request's DSForecasting object. This alters the
            // caller's own request object, and a null DSForecasting makes this line throw before
            // any channel call.
            request.DSForecasting.EnforceConstraints = false;
            return InnerChannel.StoreForecastData(request);
        }

        public GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request)
        {
            return CallInnerChannelWithRetry<GetFlexibleReportsResponse>
                (delegate { return InnerChannel.GetFlexibleReports(request); });
        }

        public GetRDLReportsResponse GetRDLReports(GetRDLReportsRequest request)
        {
            return InnerChannel.GetRDLReports(request);
        }

        public GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports(GetFriendlyDevicesForReportsRequest request)
        {
            return CallInnerChannelWithRetry<GetFriendlyDevicesForReportsResponse>
                (delegate { return InnerChannel.GetFriendlyDevicesForReports(request); });
        }

        public SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request)
        {
            return CallInnerChannelWithRetry<SaveFlexibleReportResponse>
               (delegate { return InnerChannel.SaveFlexibleReport(request); });
        }

        /// <summary>
        /// The method name is singular while the request and response types are plural; the
        /// interface requires this exact signature.
        /// </summary>
        public DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request)
        {
            return CallInnerChannelWithRetry<DeleteFlexibleReportsResponse>
               (delegate { return InnerChannel.DeleteFlexibleReport(request); });
        }

        public LoadReportDataResponse LoadReportData(LoadReportDataRequest request)
        {
            return CallInnerChannelWithRetry<LoadReportDataResponse>
                (delegate { return InnerChannel.LoadReportData(request); });
        }

        public GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request)
        {
            return InnerChannel.GetFlexibleSearchData(request);
        }

        public GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request)
        {
            return InnerChannel.GetRenderedReportLocation(request);
        }

        public GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request)
        {
            return InnerChannel.GetRenderedRDLReport(request);
        }

        public GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request)
        {
            return InnerChannel.GetPreCannedReports(request);
        }

        /// <summary>
        /// Takes the same request and response types as SaveFlexibleReport but calls the channel's
        /// SaveManagedFlexibleReport operation.
        /// </summary>
        public SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request)
        {
            return CallInnerChannelWithRetry<SaveFlexibleReportResponse>
                (delegate { return InnerChannel.SaveManagedFlexibleReport(request); });
        }
        #endregion

        #region Inner channel management

        /// <summary>
        /// Runs the base configuration first, then replaces the inner channel only for the
        /// web-service transport; for any other transport the base setup stands.
        /// </summary>
        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();

            // Example: an instance built with ProxyTransport.Webservice gets an
            // EnterpriseReportingServiceWebProxyEx as its channel, so every InnerChannel call
            // above goes through that proxy.
            if (Transport == ProxyTransport.Webservice)
            {
                Proxies.EnterpriseReportingServiceWebProxyEx wsProxy = new Proxies.EnterpriseReportingServiceWebProxyEx();
                // ProxyHelper applies its shared settings to the new proxy before the proxy is
                // stored as m_innerChannel.
                ProxyHelper.ConfigureProxy(wsProxy);
                m_innerChannel = wsProxy;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event for forecastDataChanged
        /// </summary>
        public event EventHandler<ForecastDataChangedEventArgs> ForecastDataChanged
        {
            // Custom accessors route add and remove through the helper methods so that local
            // subscription and the remote subscription stay in step.
            add { addForecastDataChangedHandler(value); }
            remove { removeForecastDataChangedHandler(value); }
        }

        /// <summary>
        /// Fires ForecastDataChanged event on the service object
        /// AND IS USED BY THE SERVER TO RAISE THE EVENT REMOTELY
        /// </summary>
        public virtual void FireForecastDataChanged(ForecastDataChangedEventArgs e)
        {
            // Create an event object on a remote machine. 
            RemoteEvent remoteEvent = new RemoteEvent("http://www.events.example/events/forecastdatachanged.evt");
            
            // Create message and fire the event on remote machine.
            jaltaRen.EnterpriseServices.Communications.Types.Message message = new jaltaRen.EnterpriseServices.Communications.Types.Message();
            // The event args are packed into a Message, so they must be something
            // Message.SetObject can carry to the remote side.
            message.SetObject(e);
            // A new RemoteEvent is built for every fire; the method does not invoke the local
            // delegate directly.
            remoteEvent.Fire(message);
        }
        /// <summary>
        /// This method will be fired when ForecastDataChanged Event comes from the remote server
        /// </summary>
        private EventHandler<ForecastDataChangedEventArgs> m_forecastDataChangedDelegate;
        /// <summary>
        /// Copies the delegate field into a local first, so a handler removed on another thread
        /// between the null check and the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnForecastDataChanged(ForecastDataChangedEventArgs e)
        {
            EventHandler<ForecastDataChangedEventArgs> del = m_forecastDataChangedDelegate;
            if (del != null)
            {
                // Raises with this proxy as the sender, not the remote source of the message.
                del(this, e);
            }
        }

        /// <summary>
        /// Runs on every add: merges the handler into the local delegate unless an equal one is
        /// present, then ensures one remote subscription exists for all local handlers.
        /// </summary>
        private void addForecastDataChangedHandler(Delegate handler)
        {
            bool duplicateHandler = false;
            if (m_forecastDataChangedDelegate != null)
            {
                //we dont want to double up on our remote subscribe if the handler gets added twice
                foreach (Delegate invoker in m_forecastDataChangedDelegate.GetInvocationList())
                {
                    // A second handler with the same target object and the same method as one
                    // already subscribed is dropped; comparison is by Target and Method.
                    if (handler.Target == invoker.Target && handler.Method == invoker.Method)
                    {
                        duplicateHandler = true;
                        break;
                    }
                }
            }

            // Example: adding the same instance method of the same object twice leaves one entry,
            // so a single remove empties the list and lets the remote subscription be torn down.
            if (!duplicateHandler)
            {
                // Delegate.Combine returns a new delegate, and combining with a null field just
                // returns the handler, so the first add needs no special case.
                m_forecastDataChangedDelegate = (EventHandler<ForecastDataChangedEventArgs>)Delegate.Combine(m_forecastDataChangedDelegate, handler);
            }

            // Register the local callback with remote object.
            // This enables remote events to be received.
            if (m_forcastDataChangedRemote == null)
            {
                // Create an event object on a remote machine. 
                RemoteEvent remote = new RemoteEvent("http://www.events.example/events/forecastdatachanged.evt");

                // Have this class hook up to the remote event.
                remote.EventReceived += new RemoteEventReceivedDelegate(m_forcastDataChangedRemote_EventReceived);

                // Finalize subscription to the remote event.
                remote.Subscribe();
                // Stored only after Subscribe returns; if Subscribe throws, the field stays null
                // and the next add tries again, although the handler has already been combined
                // locally.
                m_forcastDataChangedRemote = remote;
            }
        }

        /// <summary>
        /// Removes the handler and, once no local handlers remain, drops the remote subscription; a
        /// later add then creates a fresh RemoteEvent.
        /// </summary>
        private void removeForecastDataChangedHandler(Delegate handler)
        {
            if (m_forecastDataChangedDelegate != null)
            {
                // Delegate.Remove returns null when the last entry goes and leaves the list
                // unchanged when the handler was never added.
                m_forecastDataChangedDelegate = (EventHandler<ForecastDataChangedEventArgs>)Delegate.Remove(m_forecastDataChangedDelegate, handler);
            }

            // If there are no more delegates in the list
            // then remove the local callback from the remote
            // object so that events won't be wasted.
            if (m_forecastDataChangedDelegate == null || m_forecastDataChangedDelegate.GetInvocationList().Length == 0)
            {
                // The null check makes removal on an unsubscribed proxy, or repeated removal of
                // the last handler, a no-op on the remote side.
                if (m_forcastDataChangedRemote != null)
                {
                    m_forcastDataChangedRemote.EventReceived -= new RemoteEventReceivedDelegate(m_forcastDataChangedRemote_EventReceived);
                    // The callback is detached first, then UnSubscribe is called, and then the
                    // field is cleared so the next add subscribes again.
                    m_forcastDataChangedRemote.UnSubscribe();
                    m_forcastDataChangedRemote = null;
                }
            }
        } // end removeForecastDataChangedHandler

        /// <summary>
        /// The single remote subscription shared by every local handler. When a message arrives,
        /// the receive callback extracts its object with an "as" cast, so a message whose object is
        /// not ForecastDataChangedEventArgs reaches local handlers as null args.
        /// </summary>
        private RemoteEvent m_forcastDataChangedRemote;
        /// <summary>
        /// Proxy side call back function which is called by Proxy
        /// when ForecastData got changed.
        /// </summary>
        private void m_forcastDataChangedRemote_EventReceived(object sender, ReceivedEventArgs e)
        {
            // Extract remote event object.
            ForecastDataChangedEventArgs forecastDataChangedArgs = e.Message.GetObject() as ForecastDataChangedEventArgs;

            // Raise remote event locally.
            OnForecastDataChanged(forecastDataChangedArgs);
        }

        #endregion
    }
}
