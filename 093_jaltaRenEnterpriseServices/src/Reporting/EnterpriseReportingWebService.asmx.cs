/*
 * Exposes the reporting operations as an ASMX SOAP web service under a WSE 3 security policy, with
 * no logic of its own. The constructor gets a client-side reporting service object from a factory
 * and keeps it in one field. Every web method passes its deserialized request to the method of the
 * same name on that object and returns the response unchanged. Each operation is document/literal
 * with bare parameters, so the element names and the messages namespace in the attributes make up
 * the wire contract. FireForecastDataChanged is the only public method without WebMethod, so only
 * in-process callers can reach it.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;

using jaltaRen.EnterpriseServices.Reporting.Messages;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting
{
    /// <summary>
    /// The binding and the service share one namespace, which becomes the target namespace of the
    /// generated WSDL. The request and response elements use a separate messages namespace,
    /// declared on each method, so changing either namespace changes the XML that clients must
    /// send. The Policy attribute below applies the WSE 3 policy named pfSecurity, which is defined
    /// in configuration, to the service's messages, so the security requirements are set there and
    /// not in this class.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="EnterpriseReportingService", Namespace="http://www.jaltaren.com/es/2005/07/reporting/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/")]
    [Policy("pfSecurity")]

    public class EnterpriseReportingWebService : System.Web.Services.WebService, IEnterpriseReportingService
    {
        /// <summary>
        /// Holds the object that does all the work; every web method reads it and none replaces it.
        /// It starts as null and is set only in the constructor, so each call depends on the
        /// factory having returned an instance; a null result would make every method fail with a
        /// NullReferenceException.
        /// </summary>
        private jaltaRen.EnterpriseServices.Client.Reporting.EnterpriseReportingService m_EnterpriseReportingService = null;
                                                                                                     
        /// <summary>
        /// ASMX creates a new instance of the service class for each request, so this constructor
        /// and its factory call run once per call, not once per application.
        /// </summary>
        public EnterpriseReportingWebService()
        {
            // If the factory throws, the request fails before any web method body runs.
            m_EnterpriseReportingService = jaltaRen.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
        }

        /// <summary>
        /// WebMethod exposes the method. SoapDocumentMethod with the Bare parameter style makes the
        /// request object itself the child of the SOAP body, with no wrapper element named after
        /// the method. The XmlElement on the parameter names that child, and the return XmlElement
        /// names the response body. The same pattern is repeated on each operation below.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportStateCountsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportStateCountsResponse GetReportStateCounts([System.Xml.Serialization.XmlElement("GetReportStateCountsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportStateCountsRequest request)
        {
            // The request is passed on with no null or range check here. An exception thrown below
            // propagates, and ASMX returns it to the client as a SOAP fault.
            return this.m_EnterpriseReportingService.GetReportStateCounts(request);
        }
        /// <summary>
        /// The request element must be named GetReportPropertyBagRequest in the messages namespace,
        /// or the serializer will not map it to this parameter.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportPropertyBagResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportPropertyBagResponse GetReportPropertyBag([System.Xml.Serialization.XmlElement("GetReportPropertyBagRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportPropertyBagRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportPropertyBag(request);
        }
        /// <summary>
        /// The whole set of reports in the request goes down in one call; this layer neither splits
        /// the set nor reports progress for part of it.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportsInBulkResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public DeleteReportsInBulkResponse DeleteReportsInBulk([System.Xml.Serialization.XmlElement("DeleteReportsInBulkRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] DeleteReportsInBulkRequest request)
        {
            return this.m_EnterpriseReportingService.DeleteReportsInBulk(request);
        }
        /// <summary>
        /// The user is identified only by what the request carries, because this method reads
        /// nothing from the HTTP or WSE context.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetGeneratedReportStatisticsForUserResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser([System.Xml.Serialization.XmlElement("GetGeneratedReportStatisticsForUserRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetGeneratedReportStatisticsForUserRequest request)
        {
            return this.m_EnterpriseReportingService.GetGeneratedReportStatisticsForUser(request);
        }
        /// <summary>
        /// The date range, state and user filters named in the method all travel inside the single
        /// request object; no separate parameters exist.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportBaseForDateRangeByStateByUserResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser([System.Xml.Serialization.XmlElement("DeleteReportBaseForDateRangeByStateByUserRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] DeleteReportBaseForDateRangeByStateByUserRequest request)
        {
            return this.m_EnterpriseReportingService.DeleteReportBaseForDateRangeByStateByUser(request);
        }
        /// <summary>
        /// Schedule deletion goes straight through; any rule about which schedules may be removed
        /// is applied downstream, if anywhere.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public DeleteReportScheduleResponse DeleteReportSchedule([System.Xml.Serialization.XmlElement("DeleteReportScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] DeleteReportScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.DeleteReportSchedule(request);
        }
        /// <summary>
        /// The list of schedules for a user comes back inside the typed response, serialized as
        /// children of the GetAllReportSchedulesForUserResponse element.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAllReportSchedulesForUserResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser([System.Xml.Serialization.XmlElement("GetAllReportSchedulesForUserRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetAllReportSchedulesForUserRequest request)
        {
            return this.m_EnterpriseReportingService.GetAllReportSchedulesForUser(request);
        }
        /// <summary>
        /// The parameter attribute is written as XmlElement rather than fully qualified. The using
        /// for System.Xml.Serialization makes both spellings the same attribute, so the wire format
        /// matches the other methods.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public AddReportScheduleResponse AddReportSchedule([XmlElement("AddReportScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] AddReportScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.AddReportSchedule(request);
        }
        /// <summary>
        /// Updates and adds use separate request types and element names, so a client picks the
        /// operation by which element it sends, not by a flag.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateReportScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public UpdateReportScheduleResponse UpdateReportSchedule([System.Xml.Serialization.XmlElement("UpdateReportScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] UpdateReportScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.UpdateReportSchedule(request);
        }
        /// <summary>
        /// This operation and GetReportsForScheduleForDisplay further down have separate element
        /// names and downstream methods, and they share nothing here.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForScheduleResponse GetReportsForSchedule([System.Xml.Serialization.XmlElement("GetReportsForScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForSchedule(request);
        }
        /// <summary>
        /// This method returns as soon as the client service returns. Whether that waits for the
        /// schedule run to finish is decided downstream.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ExecuteScheduleNowResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public ExecuteScheduleNowResponse ExecuteScheduleNow([System.Xml.Serialization.XmlElement("ExecuteScheduleNowRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] ExecuteScheduleNowRequest request)
        {
            return this.m_EnterpriseReportingService.ExecuteScheduleNow(request);
        }
        /// <summary>
        /// A single schedule is fetched through its own message pair, separate from the per-user
        /// list above.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetSingleReportScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetSingleReportScheduleResponse GetSingleReportSchedule([System.Xml.Serialization.XmlElement("GetSingleReportScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetSingleReportScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.GetSingleReportSchedule(request);
        }
        /// <summary>
        /// Added reports travel in one request and produce one response, so a failure below
        /// surfaces as one fault for the whole call.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public AddReportsResponse AddReports([System.Xml.Serialization.XmlElement("AddReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] AddReportsRequest request)
        {
            return this.m_EnterpriseReportingService.AddReports(request);
        }
        /// <summary>
        /// The three GetReportsForDateRange variants differ only in their element names, message
        /// types and downstream methods. None of them chooses a subset in this class.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_AllResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_AllResponse GetReportsForDateRange_All([System.Xml.Serialization.XmlElement("GetReportsForDateRange_AllRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForDateRange_AllRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForDateRange_All(request);
        }
        /// <summary>
        /// Forwards to the NotScheduled variant.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_NotScheduledResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled([System.Xml.Serialization.XmlElement("GetReportsForDateRange_NotScheduledRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForDateRange_NotScheduledRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForDateRange_NotScheduled(request);
        }
        /// <summary>
        /// Forwards to the Scheduled variant.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_ScheduledResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled([System.Xml.Serialization.XmlElement("GetReportsForDateRange_ScheduledRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForDateRange_ScheduledRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForDateRange_Scheduled(request);
        }
        /// <summary>
        /// Forwards to the ForDisplay variant of the schedule query, with its own request and
        /// response types.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleForDisplayResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay([System.Xml.Serialization.XmlElement("GetReportsForScheduleForDisplayRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForScheduleForDisplayRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForScheduleForDisplay(request);
        }
        /// <summary>
        /// Whatever XML the response carries is serialized inside the SOAP body as part of the
        /// response object, so the XmlSerializer must be able to handle its type.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportXMLResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportXMLResponse GetReportXML([System.Xml.Serialization.XmlElement("GetReportXMLRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportXMLRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportXML(request);
        }
        /// <summary>
        /// The distribution query is passed on unchanged; its selection rules sit entirely in the
        /// client service.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDistributionResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetReportsForDistributionResponse GetReportsForDistribution([System.Xml.Serialization.XmlElement("GetReportsForDistributionRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetReportsForDistributionRequest request)
        {
            return this.m_EnterpriseReportingService.GetReportsForDistribution(request);
        }
        /// <summary>
        /// The purge request is forwarded without confirmation or filtering; what gets removed
        /// depends only on the request contents and the downstream method.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public PurgeReportsResponse PurgeReports([XmlElement("PurgeReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] PurgeReportsRequest request)
        {
            return this.m_EnterpriseReportingService.PurgeReports(request);
        }
        /// <summary>
        /// Life-cycle purging has its own message pair and downstream method, separate from
        /// PurgeReports above.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeLifeCycleReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public PurgeLifeCycleReportsResponse PurgeLifeCycleReports([XmlElement("PurgeLifeCycleReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] PurgeLifeCycleReportsRequest request)
        {
            return this.m_EnterpriseReportingService.PurgeLifeCycleReports(request);
        }
        /// <summary>
        /// Historical forecasting data is returned inside the typed response, so its size is
        /// bounded only by what the client service returns.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetForecastingHistoricalDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData([XmlElement("GetForecastingHistoricalDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetForecastingHistoricalDataRequest request)
        {
            return this.m_EnterpriseReportingService.GetForecastingHistoricalData(request);
        }
        /// <summary>
        /// Updates to distributed reports are applied below; this method returns that call's
        /// response as is.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateDistributedReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public UpdateDistributedReportsResponse UpdateDistributedReports([System.Xml.Serialization.XmlElement("UpdateDistributedReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] UpdateDistributedReportsRequest request)
        {
            return this.m_EnterpriseReportingService.UpdateDistributedReports(request);
        }
        /// <summary>
        /// Distribution users come back in the typed response without any change in this class.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDistributionUsersResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetDistributionUsersResponse GetDistributionUsers([System.Xml.Serialization.XmlElement("GetDistributionUsersRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetDistributionUsersRequest request)
        {
            return this.m_EnterpriseReportingService.GetDistributionUsers(request);
        }
        /// <summary>
        /// The schedule and the days involved come in and go out only through the request and
        /// response objects.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDaysWithStoredForecastDataForScheduleResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule([System.Xml.Serialization.XmlElement("GetDaysWithStoredForecastDataForScheduleRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetDaysWithStoredForecastDataForScheduleRequest request)
        {
            return this.m_EnterpriseReportingService.GetDaysWithStoredForecastDataForSchedule(request);
        }
        /// <summary>
        /// Storing forecast data here does not call FireForecastDataChanged in this class; any
        /// change notification for a store is left to the client service.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StoreForecastDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public StoreForecastDataResponse StoreForecastData([XmlElement("StoreForecastDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] StoreForecastDataRequest request)
        {
            return this.m_EnterpriseReportingService.StoreForecastData(request);
        }
        /// <summary>
        /// The XmlElement attributes decide the wire names for the flexible report queries, and
        /// they follow the same pattern as the other methods.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetFlexibleReportsResponse GetFlexibleReports([System.Xml.Serialization.XmlElement("GetFlexibleReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetFlexibleReportsRequest request)
        {
            return this.m_EnterpriseReportingService.GetFlexibleReports(request);
        }
        /// <summary>
        /// The RDL report list is forwarded unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRDLReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetRDLReportsResponse GetRDLReports([System.Xml.Serialization.XmlElement("GetRDLReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetRDLReportsRequest request)
        {
            return this.m_EnterpriseReportingService.GetRDLReports(request);
        }
        /// <summary>
        /// Forwards the friendly-devices query unchanged.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFriendlyDevicesForReportsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports([XmlElement("GetFriendlyDevicesForReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetFriendlyDevicesForReportsRequest request)
        {
            return this.m_EnterpriseReportingService.GetFriendlyDevicesForReports(request);
        }
        /// <summary>
        /// SaveManagedFlexibleReport further down uses this same request element,
        /// SaveFlexibleReportRequest, and this same response element, SaveFlexibleReportResponse.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public SaveFlexibleReportResponse SaveFlexibleReport([System.Xml.Serialization.XmlElement("SaveFlexibleReportRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] SaveFlexibleReportRequest request)
        {
            return this.m_EnterpriseReportingService.SaveFlexibleReport(request);
        }
        /// <summary>
        /// The response element is named DeleteFlexibleReportResponse, in the singular, while the
        /// request element and both types use DeleteFlexibleReports in the plural. Clients must
        /// send and expect exactly these names.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteFlexibleReportResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public DeleteFlexibleReportsResponse DeleteFlexibleReport([System.Xml.Serialization.XmlElement("DeleteFlexibleReportsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] DeleteFlexibleReportsRequest request)
        {
            return this.m_EnterpriseReportingService.DeleteFlexibleReport(request);
        }
        /// <summary>
        /// The report data is loaded by the client service, and its response object is returned as
        /// is.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LoadReportDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public LoadReportDataResponse LoadReportData([XmlElement("LoadReportDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] LoadReportDataRequest request)
        {
            return this.m_EnterpriseReportingService.LoadReportData(request);
        }
        /// <summary>
        /// The wire names come from the attributes, GetFlexibleSearchRequest and
        /// GetFlexibleSearchResponse, not from the method name GetFlexibleSearchData.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleSearchResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetFlexibleSearchResponse GetFlexibleSearchData([System.Xml.Serialization.XmlElement("GetFlexibleSearchRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetFlexibleSearchRequest request)
        {
            return this.m_EnterpriseReportingService.GetFlexibleSearchData(request);
        }
        /// <summary>
        /// Only what the client service puts in the response reaches the caller; this method builds
        /// no path or address of its own.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedReportLocationResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetRenderedReportLocationResponse GetRenderedReportLocation([System.Xml.Serialization.XmlElement("GetRenderedReportLocationRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetRenderedReportLocationRequest request)
        {
            return this.m_EnterpriseReportingService.GetRenderedReportLocation(request);
        }
        /// <summary>
        /// The rendered RDL output is carried inside the response object and serialized into the
        /// SOAP body.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedRDLReportResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetRenderedRDLReportResponse GetRenderedRDLReport([XmlElement("GetRenderedRDLReportRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetRenderedRDLReportRequest request)
        {
            return this.m_EnterpriseReportingService.GetRenderedRDLReport(request);
        }
        /// <summary>
        /// The method name is plural while the elements and types use the singular
        /// GetPreCannedReport.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetPreCannedReportResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public GetPreCannedReportResponse GetPreCannedReports([System.Xml.Serialization.XmlElement("GetPreCannedReportRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] GetPreCannedReportRequest request)
        {
            return this.m_EnterpriseReportingService.GetPreCannedReports(request);
        }
        /// <summary>
        /// The request and response element names are the same as SaveFlexibleReport's, so the SOAP
        /// body alone does not tell the two operations apart. Only the downstream method differs:
        /// SaveManagedFlexibleReport.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public SaveFlexibleReportResponse SaveManagedFlexibleReport([System.Xml.Serialization.XmlElement("SaveFlexibleReportRequest", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/")] SaveFlexibleReportRequest request)
        {
            return this.m_EnterpriseReportingService.SaveManagedFlexibleReport(request);
        }

        /// <summary>
        /// No WebMethod attribute is applied, so ASMX does not expose this method over SOAP, and
        /// only code holding an instance of this class can call it.
        /// </summary>
        public void FireForecastDataChanged(ForecastDataChangedEventArgs e)
        {
            // The event arguments are handed to the client service without inspection, so any
            // handlers run wherever that object raises the event.
            this.m_EnterpriseReportingService.FireForecastDataChanged(e);
        }
    }
}
