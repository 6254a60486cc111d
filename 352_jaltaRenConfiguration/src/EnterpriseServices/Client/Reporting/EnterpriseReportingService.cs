using System;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Framework.Common.Reflection;
using System.Linq;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting
{
	/// <summary>
	/// Client proxy for the enterprise reporting service.
	/// </summary>
	public class EnterpriseReportingService : ServiceProxyBase<IEnterpriseReportingService>, IEnterpriseReportingService
	{
		//Fields
		private static readonly string serviceName = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Reporting.EnterpriseReportingService>(false);

		/// <summary>
		/// Local handlers for ForecastDataChanged. This is non-null exactly while at least one
		/// handler is attached.
		/// </summary>
		private EventHandler<ForecastDataChangedEventArgs> m_forecastDataChangedDelegate;
		/// <summary>
		/// Shared subscription to the remote forecast-data-changed event. It is non-null only while
		/// local handlers exist.
		/// </summary>
		private RemoteEvent m_forcastDataChangedRemote;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnterpriseReportingService"/> class.
		/// </summary>
		public EnterpriseReportingService() : this(ProxyHelper.GetCurrentTransport())
		{ }

		/// <summary>
		/// The parameterless constructor passes the transport from ProxyHelper.GetCurrentTransport;
		/// this overload lets a caller choose it explicitly.
		/// </summary>
		public EnterpriseReportingService(ProxyTransport transport)
			: base(transport)
		{ }

		protected override string ServerType
		{
			// The assembly-qualified name of the server-side EnterpriseReportingService type,
			// computed once for all instances.
			get { return serviceName; }
		}

		public string ZENVAFENExcelTemplatesBaseDirectory
		{ get; set; }

		public string ZENVAFENRuleFilesBaseDirectory
		{ get; set; }

		/// <summary>
		/// get report state counts for user, reporttype
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request)
		{
			return this.InnerChannel.GetReportStateCounts(request);
		}

		/// <summary>
		/// get report's property bag.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request)
		{
			return this.InnerChannel.GetReportPropertyBag(request);
		}

		/// <summary>
		/// bulk delete reports.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request)
		{
			return this.InnerChannel.DeleteReportsInBulk(request);
		}

		/// <summary>
		/// gets the generated report states for users
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request)
		{
			return this.InnerChannel.GetGeneratedReportStatisticsForUser(request);
		}

		///<summary>
		///Deletes to report on a set of dates by user.
		///</summary>
		///<param name="request"></param>
		///<returns></returns>
		public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request)
		{
			return this.InnerChannel.DeleteReportBaseForDateRangeByStateByUser(request);
		}

		/// <summary>
		/// Deletes the report schedule.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request)
		{
			return this.InnerChannel.DeleteReportSchedule(request);
		}

		/// <summary>
		/// Gets all the report schedules for the given user.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request)
		{
			return this.InnerChannel.GetAllReportSchedulesForUser(request);
		}

		/// <summary>
		/// Adds the report schedule.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request)
		{
			return this.InnerChannel.AddReportSchedule(request);
		}

		/// <summary>
		/// Updates the report schedule.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request)
		{
			return this.InnerChannel.UpdateReportSchedule(request);
		}

		/// <summary>
		/// Gets the reports for the given schedule id from the listener's report pool.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request)
		{
			return this.InnerChannel.GetReportsForSchedule(request);
		}

		/// <summary>
		/// Executes the schedule immediately.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request)
		{
			return this.InnerChannel.ExecuteScheduleNow(request);
		}

		/// <summary>
		/// Gets the single report schedule for the given schedule id.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request)
		{
			return this.InnerChannel.GetSingleReportSchedule(request);
		}

		/// <summary>
		/// Add a Report.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public AddReportsResponse AddReports(AddReportsRequest request)
		{
			return this.InnerChannel.AddReports(request);
		}

		/// <summary>
		/// Get's the reports for date range.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request)
		{
			return this.InnerChannel.GetReportsForDateRange_All(request);
		}

		/// <summary>
		/// Get's the reports for date range that are not scheduled.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request)
		{
			return this.InnerChannel.GetReportsForDateRange_NotScheduled(request);
		}

		/// <summary>
		/// Get's the reports for date range that are scheduled.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request)
		{
			return this.InnerChannel.GetReportsForDateRange_Scheduled(request);
		}

		/// <summary>
		/// Get's the reports for a given scheduleid for display.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request)
		{
			return this.InnerChannel.GetReportsForScheduleForDisplay(request);
		}

		/// <summary>
		/// get the reports xml
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportXMLResponse GetReportXML(GetReportXMLRequest request)
		{
			return this.InnerChannel.GetReportXML(request);
		}

		/// <summary>
		/// Get all the reports for which to distribute.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request)
		{
			return this.InnerChannel.GetReportsForDistribution(request);
		}

		/// <summary>
		/// Purge life cycle reports.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public PurgeLifeCycleReportsResponse PurgeLifeCycleReports(PurgeLifeCycleReportsRequest request)
		{
			return this.InnerChannel.PurgeLifeCycleReports(request);
		}

		/// <summary>
		/// Get the historical data.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetForecastingHistoricalDataResponse GetForecastingHistoricalData(GetForecastingHistoricalDataRequest request)
		{
			return this.InnerChannel.GetForecastingHistoricalData(request);
		}

		/// <summary>
		/// Get the days that have forecast data stored for a schedule between a start and end date.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request)
		{
			return this.InnerChannel.GetDaysWithStoredForecastDataForSchedule(request);
		}

		/// <summary>
		/// Update the distribution for the reports to the supplied users.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request)
		{
			return this.InnerChannel.UpdateDistributedReports(request);
		}

		/// <summary>
		/// Get the users that can be distributed to.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request)
		{
			return this.InnerChannel.GetDistributionUsers(request);
		}

		/// <summary>
		/// Store the forecast data into the data pool.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request)
		{
			//Store the data without checking for constraints since the temporary views won't exist due to parallel processing
			request.DSForecasting.EnforceConstraints = false;
			// The caller's request object is modified in place, so EnforceConstraints stays false
			// on its dataset after this call returns.
			return this.InnerChannel.StoreForecastData(request);
		}

		/// <summary>
		/// Get the list of flexible reports
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request)
		{
			// Flexible report calls go through CallInnerChannelWithRetry, while the plain calls in
			// this class make a single attempt.
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.GetFlexibleReports(request);
			});
		}

		/// <summary>
		/// Get the list of RDL reports
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetRDLReportsResponse GetRDLReports(GetRDLReportsRequest request)
		{
			return this.InnerChannel.GetRDLReports(request);
		}

		/// <summary>
		/// Get the devices for a given flexible report defn
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports(GetFriendlyDevicesForReportsRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.GetFriendlyDevicesForReports(request);
			});
		}

		/// <summary>
		/// Save a flexible report to the management's data pool
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.SaveFlexibleReport(request);
			});
		}

		/// <summary>
		/// Delete a flexible report(s) from the management's data pool
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.DeleteFlexibleReport(request);
			});
		}

		/// <summary>
		/// Load a managed flexible report
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public LoadReportDataResponse LoadReportData(LoadReportDataRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.LoadReportData(request);
			});
		}

		/// <summary>
		/// Gets the (flexible) search data.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request)
		{
			return this.InnerChannel.GetFlexibleSearchData(request);
		}

		/// <summary>
		/// Gets the rendered report location.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request)
		{
			return this.InnerChannel.GetRenderedReportLocation(request);
		}

		/// <summary>
		/// Gets the rendered RDL report.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request)
		{
			return this.InnerChannel.GetRenderedRDLReport(request);
		}

		/// <summary>
		/// Gets the pre canned reports.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request)
		{
			return this.InnerChannel.GetPreCannedReports(request);
		}

		/// <summary>
		/// Saves a managed flexible report.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.SaveManagedFlexibleReport(request);
			});
		}

		/// <summary>
		/// Moves a form report to the user level
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public MoveFlexibleReportToUserResponse MoveFlexibleReportToUser(MoveFlexibleReportToUserRequest request)
		{
			return CallInnerChannelWithRetry(() =>
			{
				return this.InnerChannel.MoveFlexibleReportToUser(request);
			});
		}

		protected override void ConfigureProxy()
		{
			base.ConfigureProxy();

			// For the web service transport, the channel set up by the base class is replaced with
			// a web proxy. Other transports keep what base.ConfigureProxy set up, so the base call
			// must come first.
			if (Transport == ProxyTransport.Webservice)
			{
				EnterpriseReportingServiceWebProxyEx proxy = new EnterpriseReportingServiceWebProxyEx();
				ProxyHelper.ConfigureProxy(proxy);
				this.m_innerChannel = proxy;
			}
		}

		#region Events

		/// <summary>
		/// Fires when forecast data is changed.
		/// </summary>
		public event EventHandler<ForecastDataChangedEventArgs> ForecastDataChanged
		{
			// Custom accessors so that attaching the first handler subscribes to the remote event
			// and removing the last one unsubscribes.
			add { addForecastDataChangedHandler(value); }
			remove { removeForecastDataChangedHandler(value); }
		}

		/// <summary>
		/// Fires the OnForecastDataChanged event.
		/// </summary>
		/// <param name="e">The <see cref="ForecastDataChangedEventArgs"/> instance containing the event data.</param>
		public virtual void FireForecastDataChanged(ForecastDataChangedEventArgs e)
		{

			// A new RemoteEvent is built on each call and is not the instance held for
			// subscriptions; firing goes out through the remote channel rather than invoking local
			// handlers directly. Handlers in this process run only if the event comes back through
			// the subscription.
			RemoteEvent ev = new RemoteEvent("http://www.vendor.example/events/forecastdatachanged.evt");
			Message eventMessage = new Message();
			// The event args are carried as the message object; the receiving side reads them back
			// with GetObject.
			eventMessage.SetObject(e);
			ev.Fire(eventMessage);
		}

		/// <summary>
		/// Raises the ForecastDataChanged event.
		/// </summary>
		/// <param name="e">The <see cref="ForecastDataChangedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnForecastDataChanged(ForecastDataChangedEventArgs e)
		{
			// The delegate is copied to a local before the null check, so a handler removed
			// between the check and the call cannot cause a null invocation.
			EventHandler<ForecastDataChangedEventArgs> receiver = m_forecastDataChangedDelegate;
			if (receiver != null)
			{
				receiver(this, e);
			}
		}

		private void addForecastDataChangedHandler(Delegate handler)
		{
			bool found = false;
			if (m_forecastDataChangedDelegate != null)
			{
				//Validate that the delegate does not already exist in the invocation list
				if (m_forecastDataChangedDelegate.GetInvocationList().Any(d => d.Equals(handler)))
					found = true;
			}

			if (!found)
				m_forecastDataChangedDelegate += (EventHandler<ForecastDataChangedEventArgs>)handler;

			// The remote subscription is created once, on the first add, and shared by all local
			// handlers; later adds reuse it rather than subscribing again.
			if (m_forcastDataChangedRemote == null)
			{
				RemoteEvent remote = new RemoteEvent("http://www.vendor.example/events/forecastdatachanged.evt");
				remote.EventReceived += m_forcastDataChangedRemote_EventReceived;
				remote.Subscribe();
				m_forcastDataChangedRemote = remote;
			}
		}

		private void removeForecastDataChangedHandler(Delegate handler)
		{
			if (m_forecastDataChangedDelegate != null)
				m_forecastDataChangedDelegate -= (EventHandler<ForecastDataChangedEventArgs>)handler;

			// The remote subscription is torn down only once no local handlers remain, so removing
			// one of several handlers leaves it live. Removing a handler that was never added
			// still runs this check.
			if (m_forecastDataChangedDelegate == null || m_forecastDataChangedDelegate.GetInvocationList().Length == 0)
			{
				if (m_forcastDataChangedRemote != null)
				{
					m_forcastDataChangedRemote.EventReceived -= m_forcastDataChangedRemote_EventReceived;
					m_forcastDataChangedRemote.UnSubscribe();
					// Clearing the field lets the next add create and subscribe a fresh
					// RemoteEvent.
					m_forcastDataChangedRemote = null;
				}
			}
		}

		#endregion

		#region Event Handlers

		private void m_forcastDataChangedRemote_EventReceived(object sender, ReceivedEventArgs e)
		{
			// If the message does not carry a ForecastDataChangedEventArgs, the cast yields null
			// and handlers are still invoked with null args.
			var raisedException = e.Message.GetObject() as ForecastDataChangedEventArgs;

			OnForecastDataChanged(raisedException);
		}

		#endregion Event Handlers

	}
}
