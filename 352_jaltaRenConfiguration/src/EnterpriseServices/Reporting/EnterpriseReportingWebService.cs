/*
 * Exposes the reporting operations as an ASMX SOAP web service that holds no logic of its own.
 * Each web method takes one document-literal request element and passes the deserialized message
 * object to a reporting service object. It then returns that object's response unchanged for
 * serialization. That object is the class's only state: it comes from the client-side service
 * factory and is created in the constructor before any method can run. ASP.NET builds a new
 * instance of a WebService class for each request, so each call gets a fresh object from the
 * factory. One public method that is not a web method forwards forecast-change event data in the
 * same way.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting {
    using System.Web.Services;
	using System.Web.Services.Protocols;
	using Microsoft.Web.Services3;

	using jaltaRen.Configuration;
	using jaltaRen.Configuration.EnterpriseServices;
	using jaltaRen.Configuration.EnterpriseServices.Reporting;
	using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
	using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
	using jaltaRen.Configuration.EnterpriseServices.Client;
    using System.Xml.Serialization;

	/// <summary>
	/// The binding name and namespace set here are the ones published in the generated WSDL, so
	/// changing either one changes the contract that existing clients were built against. Message
	/// elements use a separate messages namespace, which is set on each method rather than here.
	/// </summary>
	[WebServiceBinding(Name="EnterpriseReportingService", Namespace="http://www.vendor.example/es/2005/07/reporting/")]
    [WebService(Namespace="http://www.vendor.example/es/2005/07/reporting/")]
	[PolicyAttribute("pfSecurity")]
	public class EnterpriseReportingWebService : WebService, IEnterpriseReportingService{
		
		/// <summary>
		/// Every web method below calls through this single object. It is assigned once in the
		/// constructor and never reassigned, so within one request all forwarding goes to the same
		/// instance.
		/// </summary>
		private jaltaRen.Configuration.EnterpriseServices.Client.Reporting.EnterpriseReportingService m_EnterpriseReportingService;

		/// <summary>
		/// The factory call runs once per service instance, before dispatch to any web method. If
		/// it throws, no operation of that request can run, because every method depends on the
		/// field being set.
		/// </summary>
		public EnterpriseReportingWebService(){
			m_EnterpriseReportingService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
		}

        /// <summary>
        /// Bare parameter style makes the request element the whole SOAP body, with no wrapper
        /// element named after the method, so the XmlElement names on the parameter and on the
        /// return value form the wire contract. This pattern repeats on every web method below. The
        /// request is passed on without checks. A null result or an exception from the delegate
        /// goes back to the caller, with exceptions reported as SOAP faults.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportStateCountsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportStateCountsResponse GetReportStateCounts([XmlElement("GetReportStateCountsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportStateCountsRequest request)
        {
			return m_EnterpriseReportingService.GetReportStateCounts(request);
		}

        /// <summary>
        /// Forwards the property-bag request unchanged. Whatever object the delegate returns,
        /// including null, becomes the response body.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportPropertyBagResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportPropertyBagResponse GetReportPropertyBag([XmlElement("GetReportPropertyBagRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportPropertyBagRequest request)
        {
			return m_EnterpriseReportingService.GetReportPropertyBag(request);
		}

        /// <summary>
        /// The bulk delete passes straight through. Which records are affected is decided entirely
        /// by the request contents and by the delegate, because this layer neither filters nor
        /// confirms the request.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportsInBulkResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public DeleteReportsInBulkResponse DeleteReportsInBulk([XmlElement("DeleteReportsInBulkRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] DeleteReportsInBulkRequest request)
        {
			return m_EnterpriseReportingService.DeleteReportsInBulk(request);
		}

        /// <summary>
        /// The per-user statistics request is forwarded as sent. Any user identification must
        /// travel inside the request message, because this method reads nothing from the caller's
        /// context.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetGeneratedReportStatisticsForUserResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser([XmlElement("GetGeneratedReportStatisticsForUserRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetGeneratedReportStatisticsForUserRequest request)
        {
			return m_EnterpriseReportingService.GetGeneratedReportStatisticsForUser(request);
		}

        /// <summary>
        /// The date range, state and user filters all travel inside the request object. This
        /// wrapper does not validate them, so an empty or reversed range reaches the delegate
        /// exactly as the client sent it.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportBaseForDateRangeByStateByUserResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser([XmlElement("DeleteReportBaseForDateRangeByStateByUserRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] DeleteReportBaseForDateRangeByStateByUserRequest request)
        {
			return m_EnterpriseReportingService.DeleteReportBaseForDateRangeByStateByUser(request);
		}

        /// <summary>
        /// The schedule operations from here through GetSingleReportSchedule each map one-to-one
        /// onto a delegate method of the same name, taking the same request type and returning the
        /// same response type.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public DeleteReportScheduleResponse DeleteReportSchedule([XmlElement("DeleteReportScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] DeleteReportScheduleRequest request)
        {
			return m_EnterpriseReportingService.DeleteReportSchedule(request);
		}

        /// <summary>
        /// Returns the delegate's response for the user's schedules without filtering or paging it
        /// here.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAllReportSchedulesForUserResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser([XmlElement("GetAllReportSchedulesForUserRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetAllReportSchedulesForUserRequest request)
        {
			return m_EnterpriseReportingService.GetAllReportSchedulesForUser(request);
		}

        /// <summary>
        /// Whatever the delegate places in AddReportScheduleResponse is returned untouched. This
        /// layer does not alter or add to the response.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public AddReportScheduleResponse AddReportSchedule([XmlElement("AddReportScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] AddReportScheduleRequest request)
        {
			return m_EnterpriseReportingService.AddReportSchedule(request);
		}

        /// <summary>
        /// The update is forwarded as a whole message. This method does not merge the request with
        /// any stored schedule.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateReportScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public UpdateReportScheduleResponse UpdateReportSchedule([XmlElement("UpdateReportScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] UpdateReportScheduleRequest request)
        {
			return m_EnterpriseReportingService.UpdateReportSchedule(request);
		}

        /// <summary>
        /// Forwards the schedule's report lookup. GetReportsForScheduleForDisplay further down is a
        /// separate operation with its own message types.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForScheduleResponse GetReportsForSchedule([XmlElement("GetReportsForScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForScheduleRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForSchedule(request);
		}

        /// <summary>
        /// Calls the delegate's ExecuteScheduleNow synchronously within this request, so the SOAP
        /// call does not return until that call returns or throws.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ExecuteScheduleNowResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public ExecuteScheduleNowResponse ExecuteScheduleNow([XmlElement("ExecuteScheduleNowRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] ExecuteScheduleNowRequest request)
        {
			return m_EnterpriseReportingService.ExecuteScheduleNow(request);
		}

        /// <summary>
        /// Forwards the lookup for a single schedule. A missing schedule is handled by the
        /// delegate, not here.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetSingleReportScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetSingleReportScheduleResponse GetSingleReportSchedule([XmlElement("GetSingleReportScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetSingleReportScheduleRequest request)
        {
			return m_EnterpriseReportingService.GetSingleReportSchedule(request);
		}

        /// <summary>
        /// The reports to add arrive together in one AddReportsRequest and are handed over in a
        /// single call.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public AddReportsResponse AddReports([XmlElement("AddReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] AddReportsRequest request)
        {
			return m_EnterpriseReportingService.AddReports(request);
		}

        /// <summary>
        /// The three date-range queries, All, NotScheduled and Scheduled, are separate operations
        /// with their own request types, response types and wire elements, rather than one
        /// operation with a flag. Clients choose among them by element and action.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_AllResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_AllResponse GetReportsForDateRange_All([XmlElement("GetReportsForDateRange_AllRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForDateRange_AllRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForDateRange_All(request);
		}

        /// <summary>
        /// The same forwarding is used for the not-scheduled variant. Its filter is expressed only
        /// by which delegate method is called.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_NotScheduledResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled([XmlElement("GetReportsForDateRange_NotScheduledRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForDateRange_NotScheduledRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForDateRange_NotScheduled(request);
		}

        /// <summary>
        /// The scheduled variant is forwarded to its own delegate method in the same way.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_ScheduledResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled([XmlElement("GetReportsForDateRange_ScheduledRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForDateRange_ScheduledRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForDateRange_Scheduled(request);
		}

        /// <summary>
        /// Forwards the display variant of the per-schedule report query to its own delegate
        /// method.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleForDisplayResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay([XmlElement("GetReportsForScheduleForDisplayRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForScheduleForDisplayRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForScheduleForDisplay(request);
		}

        /// <summary>
        /// Returns GetReportXMLResponse as the delegate built it. Any XML content inside it is
        /// serialized as part of that response element, not as a separate document.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportXMLResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportXMLResponse GetReportXML([XmlElement("GetReportXMLRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportXMLRequest request)
        {
			return m_EnterpriseReportingService.GetReportXML(request);
		}

        /// <summary>
        /// Forwards the request that selects reports for distribution. UpdateDistributedReports and
        /// GetDistributionUsers below are separate calls with their own messages.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDistributionResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetReportsForDistributionResponse GetReportsForDistribution([XmlElement("GetReportsForDistributionRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetReportsForDistributionRequest request)
        {
			return m_EnterpriseReportingService.GetReportsForDistribution(request);
		}

        /// <summary>
        /// The purge request passes straight to the delegate. No confirmation step or extra check
        /// is performed in this layer.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeLifeCycleReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public PurgeLifeCycleReportsResponse PurgeLifeCycleReports([XmlElement("PurgeLifeCycleReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] PurgeLifeCycleReportsRequest request)
        {
			return m_EnterpriseReportingService.PurgeLifeCycleReports(request);
		}

        /// <summary>
        /// Forwards the request for historical forecasting data. The range and selection it uses
        /// are carried in the request.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetForecastingHistoricalDataResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData([XmlElement("GetForecastingHistoricalDataRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetForecastingHistoricalDataRequest request)
        {
			return m_EnterpriseReportingService.GetForecastingHistoricalData(request);
		}

        /// <summary>
        /// Passes the distributed-report update through in one call, however many reports the
        /// request holds.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateDistributedReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public UpdateDistributedReportsResponse UpdateDistributedReports([XmlElement("UpdateDistributedReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] UpdateDistributedReportsRequest request)
        {
			return m_EnterpriseReportingService.UpdateDistributedReports(request);
		}

        /// <summary>
        /// Forwards the request for distribution users and returns the delegate's list unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDistributionUsersResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetDistributionUsersResponse GetDistributionUsers([XmlElement("GetDistributionUsersRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetDistributionUsersRequest request)
        {
			return m_EnterpriseReportingService.GetDistributionUsers(request);
		}

        /// <summary>
        /// Forwards the per-schedule query for days that have stored forecast data.
        /// StoreForecastData below is the matching write operation.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDaysWithStoredForecastDataForScheduleResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule([XmlElement("GetDaysWithStoredForecastDataForScheduleRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetDaysWithStoredForecastDataForScheduleRequest request)
        {
			return m_EnterpriseReportingService.GetDaysWithStoredForecastDataForSchedule(request);
		}

        /// <summary>
        /// The forecast data to store travels inside the request, and the delegate's response is
        /// returned as is.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StoreForecastDataResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public StoreForecastDataResponse StoreForecastData([XmlElement("StoreForecastDataRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] StoreForecastDataRequest request)
        {
			return m_EnterpriseReportingService.StoreForecastData(request);
		}

        /// <summary>
        /// Forwards the flexible-report listing request to the delegate.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetFlexibleReportsResponse GetFlexibleReports([XmlElement("GetFlexibleReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetFlexibleReportsRequest request)
        {
			return m_EnterpriseReportingService.GetFlexibleReports(request);
		}

        /// <summary>
        /// Forwards the RDL report listing request. Rendering is handled by the separate
        /// GetRenderedRDLReport operation further down.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRDLReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetRDLReportsResponse GetRDLReports([XmlElement("GetRDLReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetRDLReportsRequest request)
        {
			return m_EnterpriseReportingService.GetRDLReports(request);
		}

        /// <summary>
        /// Forwards the device lookup for reports and returns the delegate's response unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFriendlyDevicesForReportsResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports([XmlElement("GetFriendlyDevicesForReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetFriendlyDevicesForReportsRequest request)
        {
			return m_EnterpriseReportingService.GetFriendlyDevicesForReports(request);
		}

        /// <summary>
        /// Saves through the delegate's SaveFlexibleReport. SaveManagedFlexibleReport below shares
        /// this method's message elements.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public SaveFlexibleReportResponse SaveFlexibleReport([XmlElement("SaveFlexibleReportRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] SaveFlexibleReportRequest request)
        {
			return m_EnterpriseReportingService.SaveFlexibleReport(request);
		}

        /// <summary>
        /// Here the wire names differ from the .NET type names. The response element is the
        /// singular DeleteFlexibleReportResponse, while the request element and both types use the
        /// plural, so clients must match these attribute values rather than the type names.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteFlexibleReportResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public DeleteFlexibleReportsResponse DeleteFlexibleReport([XmlElement("DeleteFlexibleReportsRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] DeleteFlexibleReportsRequest request)
        {
			return m_EnterpriseReportingService.DeleteFlexibleReport(request);
		}

        /// <summary>
        /// Forwards the load request for report data to the delegate's LoadReportData.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LoadReportDataResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public LoadReportDataResponse LoadReportData([XmlElement("LoadReportDataRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] LoadReportDataRequest request)
        {
			return m_EnterpriseReportingService.LoadReportData(request);
		}

        /// <summary>
        /// The method is named GetFlexibleSearchData, but its elements are GetFlexibleSearchRequest
        /// and GetFlexibleSearchResponse. With bare style, only those element names appear in the
        /// body.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleSearchResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetFlexibleSearchResponse GetFlexibleSearchData([XmlElement("GetFlexibleSearchRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetFlexibleSearchRequest request)
        {
			return m_EnterpriseReportingService.GetFlexibleSearchData(request);
		}

        /// <summary>
        /// Forwards the request for a rendered report's location and returns the delegate's answer
        /// unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedReportLocationResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetRenderedReportLocationResponse GetRenderedReportLocation([XmlElement("GetRenderedReportLocationRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetRenderedReportLocationRequest request)
        {
			return m_EnterpriseReportingService.GetRenderedReportLocation(request);
		}

        /// <summary>
        /// Forwards the RDL rendering request. The rendered result comes back inside the response
        /// object built by the delegate.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedRDLReportResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetRenderedRDLReportResponse GetRenderedRDLReport([XmlElement("GetRenderedRDLReportRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetRenderedRDLReportRequest request)
        {
            return m_EnterpriseReportingService.GetRenderedRDLReport(request);
        }

        /// <summary>
        /// The elements are named in the singular, GetPreCannedReportRequest and
        /// GetPreCannedReportResponse, even though the method name is plural.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetPreCannedReportResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public GetPreCannedReportResponse GetPreCannedReports([XmlElement("GetPreCannedReportRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] GetPreCannedReportRequest request)
        {
			return m_EnterpriseReportingService.GetPreCannedReports(request);
		}

        /// <summary>
        /// Uses the same request and response elements and types as SaveFlexibleReport, so the SOAP
        /// body alone is the same for both operations. The operation is selected by the SOAP
        /// action, which by default is built from the method name. This method then forwards to the
        /// delegate's SaveManagedFlexibleReport instead.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public SaveFlexibleReportResponse SaveManagedFlexibleReport([XmlElement("SaveFlexibleReportRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] SaveFlexibleReportRequest request)
        {
			return m_EnterpriseReportingService.SaveManagedFlexibleReport(request);
		}

        /// <summary>
        /// Forwards the move request. The source and target of the move are read only from the
        /// request message.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("MoveFlexibleReportToUserResponse", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")]
        public MoveFlexibleReportToUserResponse MoveFlexibleReportToUser([XmlElement("MoveFlexibleReportToUserRequest", Namespace = "http://www.vendor.example/es/2005/07/reporting/messages/")] MoveFlexibleReportToUserRequest request)
        {
			return m_EnterpriseReportingService.MoveFlexibleReportToUser(request);
		}

		/// <summary>
		/// This method has no WebMethod attribute, so it is not exposed over SOAP. Only in-process
		/// code that holds this instance can call it. It hands the event arguments to the delegate,
		/// and whatever follows from the event depends on how the delegate handles them.
		/// </summary>
		public void FireForecastDataChanged(ForecastDataChangedEventArgs e)
		{
			m_EnterpriseReportingService.FireForecastDataChanged(e);
		}

	}
}
