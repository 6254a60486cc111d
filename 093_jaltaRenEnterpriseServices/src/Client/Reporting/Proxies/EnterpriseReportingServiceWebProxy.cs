/*
 * Exposes the reporting web service's operations to client code as typed methods on a WSE 3.0 SOAP
 * client proxy. Each synchronous method carries document/literal SOAP metadata and passes its
 * single request object to the inherited Invoke. Invoke serializes the request as the bare body
 * element, posts it to Url and deserializes the reply, and the method then casts the first result
 * slot to its response type. The Begin/End methods run some of the same operations asynchronously
 * through BeginInvoke and EndInvoke, reusing the metadata of the synchronous method whose name
 * they pass. The only state is what the base protocol holds, chiefly Url, which the constructor
 * presets and callers may change before a call.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using jaltaRen.EnterpriseServices.Reporting.Messages;

namespace jaltaRen.EnterpriseServices.Client.Reporting.Proxies
{
    /// <summary>
    /// Marks the proxy as plain code so designer tools do not open it as a visual component, and
    /// names the WSDL binding the operations belong to. The binding namespace is the same constant
    /// used to build every SOAP action below.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "EnterpriseReportingServiceSoap", Namespace = ServiceNamespace)]
    public class EnterpriseReportingServiceWebProxy : WebServicesClientProtocol
    {
        /// <summary>
        /// Prefix for every SOAP action. Each operation name is appended to it with no separator,
        /// so the trailing slash is what divides the namespace from the operation name in the
        /// action header.
        /// </summary>
        private const string ServiceNamespace = "http://www.jaltaren.com/es/2005/07/reporting/";
        /// <summary>
        /// Qualifies every request and response body element. Each parameter and return attribute
        /// below refers to it, so changing it renames the body elements in both directions.
        /// </summary>
        private const string MessagesNamespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/";

        /// <summary>
        /// Presets the endpoint to a service on the local machine. Url is an ordinary settable
        /// property of the base protocol, so a deployment points the proxy elsewhere by assigning
        /// it after construction and before the first call.
        /// </summary>
        public EnterpriseReportingServiceWebProxy()
        {
            Url = "http://localhost/EnterpriseServicesWeb/Reporting/EnterpriseReportingService.asmx";
        }

        /// <summary>
        /// Every synchronous method follows this pattern. The action is the service namespace
        /// followed by AddReports. Because the style is Bare, the request goes out as the whole
        /// SOAP body, and its element is named after the parameter, so renaming AddReportsRequest
        /// changes the wire element name. A SOAP fault surfaces from Invoke as SoapException and a
        /// transport failure as WebException, before the cast runs.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "AddReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportsResponse", Namespace = MessagesNamespace)]
        public virtual AddReportsResponse AddReports([XmlElement(Namespace = MessagesNamespace)] AddReportsRequest AddReportsRequest)
        {
            // The string must equal the C# name of a method in this class that carries
            // SoapDocumentMethod, because Invoke looks up the serialization metadata by that name.
            object[] results = Invoke("AddReports", new object[] { AddReportsRequest });
            // There are no out or ref parameters, so the return value is the only entry and sits
            // in slot 0. A reply deserialized as another type makes this cast throw
            // InvalidCastException.
            return (AddReportsResponse)results[0];
        }

        /// <summary>
        /// The reply element must be named GetSingleReportScheduleResponse in the messages
        /// namespace for the serializer to bind it to the return type.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetSingleReportSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetSingleReportScheduleResponse", Namespace = MessagesNamespace)]
        public virtual GetSingleReportScheduleResponse GetSingleReportSchedule([XmlElement(Namespace = MessagesNamespace)] GetSingleReportScheduleRequest GetSingleReportScheduleRequest)
        {
            object[] results = Invoke("GetSingleReportSchedule", new object[] { GetSingleReportScheduleRequest });
            return (GetSingleReportScheduleResponse)results[0];
        }

        /// <summary>
        /// Blocks the calling thread until the reply arrives or the base protocol's Timeout
        /// elapses. BeginExecuteScheduleNow below starts the same operation without blocking.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "ExecuteScheduleNow", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ExecuteScheduleNowResponse", Namespace = MessagesNamespace)]
        public virtual ExecuteScheduleNowResponse ExecuteScheduleNow([XmlElement(Namespace = MessagesNamespace)] ExecuteScheduleNowRequest ExecuteScheduleNowRequest)
        {
            object[] results = Invoke("ExecuteScheduleNow", new object[] { ExecuteScheduleNowRequest });
            return (ExecuteScheduleNowResponse)results[0];
        }

        /// <summary>
        /// Declared virtual, like most operations here, so a subclass can replace a call, for
        /// instance to return prepared responses in tests without a live endpoint.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForScheduleResponse GetReportsForSchedule([XmlElement(Namespace = MessagesNamespace)] GetReportsForScheduleRequest GetReportsForScheduleRequest)
        {
            object[] results = Invoke("GetReportsForSchedule", new object[] { GetReportsForScheduleRequest });
            return (GetReportsForScheduleResponse)results[0];
        }

        /// <summary>
        /// Request and response cross the wire as XML. Changes the service makes to its copy of the
        /// request never reach the caller's object; only the returned response carries results
        /// back.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "UpdateReportSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateReportScheduleResponse", Namespace = MessagesNamespace)]
        public virtual UpdateReportScheduleResponse UpdateReportSchedule([XmlElement(Namespace = MessagesNamespace)] UpdateReportScheduleRequest UpdateReportScheduleRequest)
        {
            object[] results = Invoke("UpdateReportSchedule", new object[] { UpdateReportScheduleRequest });
            return (UpdateReportScheduleResponse)results[0];
        }

        /// <summary>
        /// BeginAddReportSchedule and EndAddReportSchedule pass the same operation name, so both
        /// paths share this method's SOAP metadata.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "AddReportSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddReportScheduleResponse", Namespace = MessagesNamespace)]
        public virtual AddReportScheduleResponse AddReportSchedule([XmlElement(Namespace = MessagesNamespace)] AddReportScheduleRequest AddReportScheduleRequest)
        {
            object[] results = Invoke("AddReportSchedule", new object[] { AddReportScheduleRequest });
            return (AddReportScheduleResponse)results[0];
        }

        /// <summary>
        /// Url, Timeout and credentials are read from the proxy instance when a call starts, so
        /// changing them affects only calls started afterward.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetAllReportSchedulesForUser", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAllReportSchedulesForUserResponse", Namespace = MessagesNamespace)]
        public virtual GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser([XmlElement(Namespace = MessagesNamespace)] GetAllReportSchedulesForUserRequest GetAllReportSchedulesForUserRequest)
        {
            object[] results = Invoke("GetAllReportSchedulesForUser", new object[] { GetAllReportSchedulesForUserRequest });
            return (GetAllReportSchedulesForUserResponse)results[0];
        }

        /// <summary>
        /// Here the response element and type both use the operation name plus Response, as most
        /// operations do. Where a few operations below differ, the return attribute, not the type
        /// name, decides the element name.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "DeleteReportSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportScheduleResponse", Namespace = MessagesNamespace)]
        public virtual DeleteReportScheduleResponse DeleteReportSchedule([XmlElement(Namespace = MessagesNamespace)] DeleteReportScheduleRequest DeleteReportScheduleRequest)
        {
            object[] results = Invoke("DeleteReportSchedule", new object[] { DeleteReportScheduleRequest });
            return (DeleteReportScheduleResponse)results[0];
        }

        /// <summary>
        /// The Invoke string must equal this method's C# name, while the action must equal what the
        /// service routes on. The two are kept in step by hand, so renaming one without the other
        /// breaks the call.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "DeleteReportBaseForDateRangeByStateByUser", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportBaseForDateRangeByStateByUserResponse", Namespace = MessagesNamespace)]
        public virtual DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser([XmlElement(Namespace = MessagesNamespace)] DeleteReportBaseForDateRangeByStateByUserRequest DeleteReportBaseForDateRangeByStateByUserRequest)
        {
            object[] results = Invoke("DeleteReportBaseForDateRangeByStateByUser", new object[] { DeleteReportBaseForDateRangeByStateByUserRequest });
            return (DeleteReportBaseForDateRangeByStateByUserResponse)results[0];
        }

        /// <summary>
        /// Literal use means the body follows the message classes' XmlSerializer attributes with no
        /// SOAP-encoding type annotations, so those classes alone define the wire format.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetGeneratedReportStatisticsForUser", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetGeneratedReportStatisticsForUserResponse", Namespace = MessagesNamespace)]
        public virtual GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser([XmlElement(Namespace = MessagesNamespace)] GetGeneratedReportStatisticsForUserRequest GetGeneratedReportStatisticsForUserRequest)
        {
            object[] results = Invoke("GetGeneratedReportStatisticsForUser", new object[] { GetGeneratedReportStatisticsForUserRequest });
            return (GetGeneratedReportStatisticsForUserResponse)results[0];
        }

        /// <summary>
        /// Whatever the request holds goes out as one SOAP message. The proxy does not split it
        /// into smaller calls.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "DeleteReportsInBulk", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteReportsInBulkResponse", Namespace = MessagesNamespace)]
        public virtual DeleteReportsInBulkResponse DeleteReportsInBulk([XmlElement(Namespace = MessagesNamespace)] DeleteReportsInBulkRequest DeleteReportsInBulkRequest)
        {
            object[] results = Invoke("DeleteReportsInBulk", new object[] { DeleteReportsInBulkRequest });
            return (DeleteReportsInBulkResponse)results[0];
        }

        /// <summary>
        /// The reply is deserialized inside Invoke, so a body that does not match
        /// GetReportPropertyBagResponse raises an exception there rather than at the cast.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportPropertyBag", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportPropertyBagResponse", Namespace = MessagesNamespace)]
        public virtual GetReportPropertyBagResponse GetReportPropertyBag([XmlElement(Namespace = MessagesNamespace)] GetReportPropertyBagRequest GetReportPropertyBagRequest)
        {
            object[] results = Invoke("GetReportPropertyBag", new object[] { GetReportPropertyBagRequest });
            return (GetReportPropertyBagResponse)results[0];
        }

        /// <summary>
        /// The base protocol builds the serializers for all of these message types from this
        /// class's attributes the first time the proxy type is used, then reuses them for later
        /// instances.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportStateCounts", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportStateCountsResponse", Namespace = MessagesNamespace)]
        public virtual GetReportStateCountsResponse GetReportStateCounts([XmlElement(Namespace = MessagesNamespace)] GetReportStateCountsRequest GetReportStateCountsRequest)
        {
            object[] results = Invoke("GetReportStateCounts", new object[] { GetReportStateCountsRequest });
            return (GetReportStateCountsResponse)results[0];
        }

        /// <summary>
        /// First of three date-range operations whose names differ only in the suffix after the
        /// underscore. Each has its own action, message types, return element and Invoke string,
        /// and the suffix must match in all of them.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForDateRange_All", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_AllResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForDateRange_AllResponse GetReportsForDateRange_All([XmlElement(Namespace = MessagesNamespace)] GetReportsForDateRange_AllRequest GetReportsForDateRange_AllRequest)
        {
            object[] results = Invoke("GetReportsForDateRange_All", new object[] { GetReportsForDateRange_AllRequest });
            return (GetReportsForDateRange_AllResponse)results[0];
        }

        /// <summary>
        /// Same shape as the _All variant with only the suffix changed. Adding another variant by
        /// copying means updating the action, return element, both types, the parameter name and
        /// the Invoke string together.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForDateRange_NotScheduled", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_NotScheduledResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled([XmlElement(Namespace = MessagesNamespace)] GetReportsForDateRange_NotScheduledRequest GetReportsForDateRange_NotScheduledRequest)
        {
            object[] results = Invoke("GetReportsForDateRange_NotScheduled", new object[] { GetReportsForDateRange_NotScheduledRequest });
            return (GetReportsForDateRange_NotScheduledResponse)results[0];
        }

        /// <summary>
        /// If the reply yields no object, slot 0 holds null and casting null succeeds. The caller
        /// then receives null rather than an exception, so code reading fields of the response
        /// needs a null check.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForDateRange_Scheduled", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDateRange_ScheduledResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled([XmlElement(Namespace = MessagesNamespace)] GetReportsForDateRange_ScheduledRequest GetReportsForDateRange_ScheduledRequest)
        {
            object[] results = Invoke("GetReportsForDateRange_Scheduled", new object[] { GetReportsForDateRange_ScheduledRequest });
            return (GetReportsForDateRange_ScheduledResponse)results[0];
        }

        /// <summary>
        /// Has its own action and message types, separate from GetReportsForSchedule even though
        /// the names share a prefix. The two are not interchangeable on the wire.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForScheduleForDisplay", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForScheduleForDisplayResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay([XmlElement(Namespace = MessagesNamespace)] GetReportsForScheduleForDisplayRequest GetReportsForScheduleForDisplayRequest)
        {
            object[] results = Invoke("GetReportsForScheduleForDisplay", new object[] { GetReportsForScheduleForDisplayRequest });
            return (GetReportsForScheduleForDisplayResponse)results[0];
        }

        /// <summary>
        /// A long server-side run keeps this call blocked up to Timeout. If the call exceeds it,
        /// the client gets a WebException, whatever the service goes on to do.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GenerateReportsByPriority", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GenerateReportsByPriorityResponse", Namespace = MessagesNamespace)]
        public virtual GenerateReportsByPriorityResponse GenerateReportsByPriority([XmlElement(Namespace = MessagesNamespace)] GenerateReportsByPriorityRequest GenerateReportsByPriorityRequest)
        {
            object[] results = Invoke("GenerateReportsByPriority", new object[] { GenerateReportsByPriorityRequest });
            return (GenerateReportsByPriorityResponse)results[0];
        }

        /// <summary>
        /// The request is serialized during the call, so changes made to the object after this
        /// method returns do not reach the service.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "ProcessPendingReportSchedules", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ProcessPendingReportSchedulesResponse", Namespace = MessagesNamespace)]
        public virtual ProcessPendingReportSchedulesResponse ProcessPendingReportSchedules([XmlElement(Namespace = MessagesNamespace)] ProcessPendingReportSchedulesRequest ProcessPendingReportSchedulesRequest)
        {
            object[] results = Invoke("ProcessPendingReportSchedules", new object[] { ProcessPendingReportSchedulesRequest });
            return (ProcessPendingReportSchedulesResponse)results[0];
        }

        /// <summary>
        /// This is the synchronous form. The same method name is also used by two asynchronous
        /// overloads further down, told apart only by their parameter lists.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportXML", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportXMLResponse", Namespace = MessagesNamespace)]
        public virtual GetReportXMLResponse GetReportXML([XmlElement(Namespace = MessagesNamespace)] GetReportXMLRequest GetReportXMLRequest)
        {
            object[] results = Invoke("GetReportXML", new object[] { GetReportXMLRequest });
            return (GetReportXMLResponse)results[0];
        }

        /// <summary>
        /// The WSE base class may add SOAP headers configured through its policy and context. This
        /// method supplies only the body.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetReportsForDistribution", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetReportsForDistributionResponse", Namespace = MessagesNamespace)]
        public virtual GetReportsForDistributionResponse GetReportsForDistribution([XmlElement(Namespace = MessagesNamespace)] GetReportsForDistributionRequest GetReportsForDistributionRequest)
        {
            object[] results = Invoke("GetReportsForDistribution", new object[] { GetReportsForDistributionRequest });
            return (GetReportsForDistributionResponse)results[0];
        }

        /// <summary>
        /// Sent once per call with no retry. After a timeout, the client cannot tell whether the
        /// service acted.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "PurgeReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeReportsResponse", Namespace = MessagesNamespace)]
        public virtual PurgeReportsResponse PurgeReports([XmlElement(Namespace = MessagesNamespace)] PurgeReportsRequest PurgeReportsRequest)
        {
            object[] results = Invoke("PurgeReports", new object[] { PurgeReportsRequest });
            return (PurgeReportsResponse)results[0];
        }

        /// <summary>
        /// Has its own action and message types, separate from PurgeReports, and only a synchronous
        /// form here.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "PurgeLifeCycleReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeLifeCycleReportsResponse", Namespace = MessagesNamespace)]
        public virtual PurgeLifeCycleReportsResponse PurgeLifeCycleReports([XmlElement(Namespace = MessagesNamespace)] PurgeLifeCycleReportsRequest PurgeLifeCycleReportsRequest)
        {
            object[] results = Invoke("PurgeLifeCycleReports", new object[] { PurgeLifeCycleReportsRequest });
            return (PurgeLifeCycleReportsResponse)results[0];
        }

        /// <summary>
        /// Unlike its neighbours this method is not virtual, so a subclass cannot override it and
        /// every call goes through Invoke.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetForecastingHistoricalData", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetForecastingHistoricalDataResponse", Namespace = MessagesNamespace)]
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData([XmlElement(Namespace = MessagesNamespace)] GetForecastingHistoricalDataRequest GetForecastingHistoricalDataRequest)
        {
            object[] results = Invoke("GetForecastingHistoricalData", new object[] { GetForecastingHistoricalDataRequest });
            return (GetForecastingHistoricalDataResponse)results[0];
        }

        /// <summary>
        /// XmlSerializer builds the body from the request's public fields and read/write properties
        /// as shaped by its serialization attributes. Members outside that set are not sent.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "UpdateDistributedReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateDistributedReportsResponse", Namespace = MessagesNamespace)]
        public virtual UpdateDistributedReportsResponse UpdateDistributedReports([XmlElement(Namespace = MessagesNamespace)] UpdateDistributedReportsRequest UpdateDistributedReportsRequest)
        {
            object[] results = Invoke("UpdateDistributedReports", new object[] { UpdateDistributedReportsRequest });
            return (UpdateDistributedReportsResponse)results[0];
        }

        /// <summary>
        /// The proxy keeps no cache of replies, so each call goes to the service and returns a
        /// newly deserialized response object.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetDaysWithStoredForecastDataForSchedule", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDaysWithStoredForecastDataForScheduleResponse", Namespace = MessagesNamespace)]
        public virtual GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule([XmlElement(Namespace = MessagesNamespace)] GetDaysWithStoredForecastDataForScheduleRequest GetDaysWithStoredForecastDataForScheduleRequest)
        {
            object[] results = Invoke("GetDaysWithStoredForecastDataForSchedule", new object[] { GetDaysWithStoredForecastDataForScheduleRequest });
            return (GetDaysWithStoredForecastDataForScheduleResponse)results[0];
        }

        /// <summary>
        /// No asynchronous form exists for this operation, so a caller that must not block has to
        /// make the call from a thread of its own.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "StoreForecastData", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("StoreForecastDataResponse", Namespace = MessagesNamespace)]
        public virtual StoreForecastDataResponse StoreForecastData([XmlElement(Namespace = MessagesNamespace)] StoreForecastDataRequest StoreForecastDataRequest)
        {
            object[] results = Invoke("StoreForecastData", new object[] { StoreForecastDataRequest });
            return (StoreForecastDataResponse)results[0];
        }

        /// <summary>
        /// First of the flexible-report operations. None of them has a Begin/End pair in this
        /// class.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetFlexibleReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleReportsResponse", Namespace = MessagesNamespace)]
        public virtual GetFlexibleReportsResponse GetFlexibleReports([XmlElement(Namespace = MessagesNamespace)] GetFlexibleReportsRequest GetFlexibleReportsRequest)
        {
            object[] results = Invoke("GetFlexibleReports", new object[] { GetFlexibleReportsRequest });
            return (GetFlexibleReportsResponse)results[0];
        }

        /// <summary>
        /// Uses the same bare mapping. The action, the Invoke string and both body element names
        /// are all built from GetRDLReports.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetRDLReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRDLReportsResponse", Namespace = MessagesNamespace)]
        public virtual GetRDLReportsResponse GetRDLReports([XmlElement(Namespace = MessagesNamespace)] GetRDLReportsRequest GetRDLReportsRequest)
        {
            object[] results = Invoke("GetRDLReports", new object[] { GetRDLReportsRequest });
            return (GetRDLReportsResponse)results[0];
        }

        /// <summary>
        /// The request element takes its name from the parameter,
        /// GetFriendlyDevicesForReportsRequest, and the reply element from the return attribute.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetFriendlyDevicesForReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFriendlyDevicesForReportsResponse", Namespace = MessagesNamespace)]
        public virtual GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports([XmlElement(Namespace = MessagesNamespace)] GetFriendlyDevicesForReportsRequest GetFriendlyDevicesForReportsRequest)
        {
            object[] results = Invoke("GetFriendlyDevicesForReports", new object[] { GetFriendlyDevicesForReportsRequest });
            return (GetFriendlyDevicesForReportsResponse)results[0];
        }

        /// <summary>
        /// SaveManagedFlexibleReport below uses the same request and response types and the same
        /// return element name. Only the action and the Invoke string tell the two apart.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "SaveFlexibleReport", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = MessagesNamespace)]
        public virtual SaveFlexibleReportResponse SaveFlexibleReport([XmlElement(Namespace = MessagesNamespace)] SaveFlexibleReportRequest SaveFlexibleReportRequest)
        {
            object[] results = Invoke("SaveFlexibleReport", new object[] { SaveFlexibleReportRequest });
            return (SaveFlexibleReportResponse)results[0];
        }

        /// <summary>
        /// The return element is named DeleteFlexibleReportResponse while the C# types use the
        /// plural Reports. The attribute fixes the reply element name, but the request element
        /// follows the parameter name, DeleteFlexibleReportsRequest.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "DeleteFlexibleReport", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("DeleteFlexibleReportResponse", Namespace = MessagesNamespace)]
        public virtual DeleteFlexibleReportsResponse DeleteFlexibleReport([XmlElement(Namespace = MessagesNamespace)] DeleteFlexibleReportsRequest DeleteFlexibleReportsRequest)
        {
            object[] results = Invoke("DeleteFlexibleReport", new object[] { DeleteFlexibleReportsRequest });
            return (DeleteFlexibleReportsResponse)results[0];
        }

        /// <summary>
        /// Follows the common pattern: the operation name plus Request and Response names the body
        /// elements, and it alone appears in the action and the Invoke string.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "LoadReportData", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LoadReportDataResponse", Namespace = MessagesNamespace)]
        public virtual LoadReportDataResponse LoadReportData([XmlElement(Namespace = MessagesNamespace)] LoadReportDataRequest LoadReportDataRequest)
        {
            object[] results = Invoke("LoadReportData", new object[] { LoadReportDataRequest });
            return (LoadReportDataResponse)results[0];
        }

        /// <summary>
        /// The operation name ends in Data but the messages do not. The action and Invoke string
        /// use GetFlexibleSearchData, while the body elements are GetFlexibleSearchRequest and
        /// GetFlexibleSearchResponse.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetFlexibleSearchData", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFlexibleSearchResponse", Namespace = MessagesNamespace)]
        public virtual GetFlexibleSearchResponse GetFlexibleSearchData([XmlElement(Namespace = MessagesNamespace)] GetFlexibleSearchRequest GetFlexibleSearchRequest)
        {
            object[] results = Invoke("GetFlexibleSearchData", new object[] { GetFlexibleSearchRequest });
            return (GetFlexibleSearchResponse)results[0];
        }

        /// <summary>
        /// The operation name is plural and the messages singular. The action uses
        /// GetPreCannedReports, while the body elements are GetPreCannedReportRequest and
        /// GetPreCannedReportResponse.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetPreCannedReports", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetPreCannedReportResponse", Namespace = MessagesNamespace)]
        public virtual GetPreCannedReportResponse GetPreCannedReports([XmlElement(Namespace = MessagesNamespace)] GetPreCannedReportRequest GetPreCannedReportRequest)
        {
            object[] results = Invoke("GetPreCannedReports", new object[] { GetPreCannedReportRequest });
            return (GetPreCannedReportResponse)results[0];
        }

        /// <summary>
        /// Sends the same request element and expects the same reply element as SaveFlexibleReport,
        /// so one request object works with either. Only the SOAP action differs in what goes out.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "SaveManagedFlexibleReport", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SaveFlexibleReportResponse", Namespace = MessagesNamespace)]
        public virtual SaveFlexibleReportResponse SaveManagedFlexibleReport([XmlElement(Namespace = MessagesNamespace)] SaveFlexibleReportRequest SaveFlexibleReportRequest)
        {
            object[] results = Invoke("SaveManagedFlexibleReport", new object[] { SaveFlexibleReportRequest });
            return (SaveFlexibleReportResponse)results[0];
        }

        /// <summary>
        /// Returns at once after starting the call. The string names the synchronous method so
        /// BeginInvoke can reuse its attributes, since this method carries none. The callback, if
        /// given, runs when the reply arrives, and asyncState comes back through
        /// IAsyncResult.AsyncState.
        /// </summary>
        public IAsyncResult BeginGetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest GetAllReportSchedulesForUserRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetAllReportSchedulesForUser", new object[] { GetAllReportSchedulesForUserRequest }, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from the matching Begin call. EndInvoke waits if the call
        /// is still running and rethrows any fault or transport error it raised.
        /// </summary>
        public GetAllReportSchedulesForUserResponse EndGetAllReportSchedulesForUser(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetAllReportSchedulesForUserResponse)results[0];
        }

        /// <summary>
        /// Non-blocking start of AddReportSchedule. The returned IAsyncResult is what
        /// EndAddReportSchedule needs.
        /// </summary>
        public IAsyncResult BeginAddReportSchedule(AddReportScheduleRequest AddReportScheduleRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("AddReportSchedule", new object[] { AddReportScheduleRequest }, callback, asyncState);
        }

        /// <summary>
        /// The slot 0 cast works as in the synchronous method, so a mismatched reply type throws
        /// InvalidCastException here.
        /// </summary>
        public AddReportScheduleResponse EndAddReportSchedule(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (AddReportScheduleResponse)results[0];
        }

        /// <summary>
        /// Reuses GetReportsForSchedule's metadata by name, so changes to that method's attributes
        /// apply to this path too.
        /// </summary>
        public IAsyncResult BeginGetReportsForSchedule(GetReportsForScheduleRequest GetReportsForScheduleRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportsForSchedule", new object[] { GetReportsForScheduleRequest }, callback, asyncState);
        }

        /// <summary>
        /// Completes the call and returns its response. A fault from the service surfaces here, not
        /// in the Begin call.
        /// </summary>
        public GetReportsForScheduleResponse EndGetReportsForSchedule(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportsForScheduleResponse)results[0];
        }

        /// <summary>
        /// Starts ExecuteScheduleNow without blocking the caller. A callback that needs the
        /// response calls EndExecuteScheduleNow with the IAsyncResult it receives.
        /// </summary>
        public IAsyncResult BeginExecuteScheduleNow(ExecuteScheduleNowRequest ExecuteScheduleNowRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("ExecuteScheduleNow", new object[] { ExecuteScheduleNowRequest }, callback, asyncState);
        }

        public ExecuteScheduleNowResponse EndExecuteScheduleNow(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (ExecuteScheduleNowResponse)results[0];
        }

        /// <summary>
        /// Same pattern, keyed on GetSingleReportSchedule.
        /// </summary>
        public IAsyncResult BeginGetSingleReportSchedule(GetSingleReportScheduleRequest GetSingleReportScheduleRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetSingleReportSchedule", new object[] { GetSingleReportScheduleRequest }, callback, asyncState);
        }

        public GetSingleReportScheduleResponse EndGetSingleReportSchedule(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetSingleReportScheduleResponse)results[0];
        }

        /// <summary>
        /// Asynchronous start of AddReports, sharing its single-slot request array layout.
        /// </summary>
        public IAsyncResult BeginAddReports(AddReportsRequest AddReportsRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("AddReports", new object[] { AddReportsRequest }, callback, asyncState);
        }

        public AddReportsResponse EndAddReports(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (AddReportsResponse)results[0];
        }

        /// <summary>
        /// Starts UpdateReportSchedule. Its response is read through EndUpdateReportSchedule.
        /// </summary>
        public IAsyncResult BeginUpdateReportSchedule(UpdateReportScheduleRequest UpdateReportScheduleRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("UpdateReportSchedule", new object[] { UpdateReportScheduleRequest }, callback, asyncState);
        }

        public UpdateReportScheduleResponse EndUpdateReportSchedule(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (UpdateReportScheduleResponse)results[0];
        }

        /// <summary>
        /// Starts DeleteReportSchedule without waiting for the service.
        /// </summary>
        public IAsyncResult BeginDeleteReportSchedule(DeleteReportScheduleRequest DeleteReportScheduleRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("DeleteReportSchedule", new object[] { DeleteReportScheduleRequest }, callback, asyncState);
        }

        public DeleteReportScheduleResponse EndDeleteReportSchedule(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (DeleteReportScheduleResponse)results[0];
        }

        /// <summary>
        /// The whole request is sent as one message, as in the synchronous form.
        /// </summary>
        public IAsyncResult BeginDeleteReportsInBulk(DeleteReportsInBulkRequest DeleteReportsInBulkRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("DeleteReportsInBulk", new object[] { DeleteReportsInBulkRequest }, callback, asyncState);
        }

        public DeleteReportsInBulkResponse EndDeleteReportsInBulk(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (DeleteReportsInBulkResponse)results[0];
        }

        /// <summary>
        /// The Invoke string here must match the long synchronous method name exactly for the
        /// metadata lookup to succeed.
        /// </summary>
        public IAsyncResult BeginDeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest DeleteReportBaseForDateRangeByStateByUserRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("DeleteReportBaseForDateRangeByStateByUser", new object[] { DeleteReportBaseForDateRangeByStateByUserRequest }, callback, asyncState);
        }

        public DeleteReportBaseForDateRangeByStateByUserResponse EndDeleteReportBaseForDateRangeByStateByUser(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (DeleteReportBaseForDateRangeByStateByUserResponse)results[0];
        }

        /// <summary>
        /// Starts GetGeneratedReportStatisticsForUser. The statistics come back only through the
        /// matching End method.
        /// </summary>
        public IAsyncResult BeginGetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest GetGeneratedReportStatisticsForUserRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetGeneratedReportStatisticsForUser", new object[] { GetGeneratedReportStatisticsForUserRequest }, callback, asyncState);
        }

        public GetGeneratedReportStatisticsForUserResponse EndGetGeneratedReportStatisticsForUser(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetGeneratedReportStatisticsForUserResponse)results[0];
        }

        /// <summary>
        /// Starts GetReportPropertyBag on the same proxy, using the same Url and Timeout as the
        /// synchronous form.
        /// </summary>
        public IAsyncResult BeginGetReportPropertyBag(GetReportPropertyBagRequest GetReportPropertyBagRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportPropertyBag", new object[] { GetReportPropertyBagRequest }, callback, asyncState);
        }

        public GetReportPropertyBagResponse EndGetReportPropertyBag(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportPropertyBagResponse)results[0];
        }

        /// <summary>
        /// Starts GetReportStateCounts asynchronously.
        /// </summary>
        public IAsyncResult BeginGetReportStateCounts(GetReportStateCountsRequest GetReportStateCountsRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportStateCounts", new object[] { GetReportStateCountsRequest }, callback, asyncState);
        }

        public GetReportStateCountsResponse EndGetReportStateCounts(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportStateCountsResponse)results[0];
        }

        /// <summary>
        /// Asynchronous forms exist for all three date-range variants, each keyed on its own
        /// suffixed name.
        /// </summary>
        public IAsyncResult BeginGetReportsForDateRange_All(GetReportsForDateRange_AllRequest GetReportsForDateRange_AllRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportsForDateRange_All", new object[] { GetReportsForDateRange_AllRequest }, callback, asyncState);
        }

        public GetReportsForDateRange_AllResponse EndGetReportsForDateRange_All(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportsForDateRange_AllResponse)results[0];
        }

        /// <summary>
        /// Keyed on the _NotScheduled suffix, matching the synchronous method name.
        /// </summary>
        public IAsyncResult BeginGetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest GetReportsForDateRange_NotScheduledRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportsForDateRange_NotScheduled", new object[] { GetReportsForDateRange_NotScheduledRequest }, callback, asyncState);
        }

        public GetReportsForDateRange_NotScheduledResponse EndGetReportsForDateRange_NotScheduled(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportsForDateRange_NotScheduledResponse)results[0];
        }

        /// <summary>
        /// Keyed on the _Scheduled suffix.
        /// </summary>
        public IAsyncResult BeginGetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest GetReportsForDateRange_ScheduledRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportsForDateRange_Scheduled", new object[] { GetReportsForDateRange_ScheduledRequest }, callback, asyncState);
        }

        public GetReportsForDateRange_ScheduledResponse EndGetReportsForDateRange_Scheduled(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportsForDateRange_ScheduledResponse)results[0];
        }

        /// <summary>
        /// Starts GetReportsForScheduleForDisplay, which is separate from GetReportsForSchedule on
        /// the wire.
        /// </summary>
        public IAsyncResult BeginGetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest GetReportsForScheduleForDisplayRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportsForScheduleForDisplay", new object[] { GetReportsForScheduleForDisplayRequest }, callback, asyncState);
        }

        public GetReportsForScheduleForDisplayResponse EndGetReportsForScheduleForDisplay(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportsForScheduleForDisplayResponse)results[0];
        }

        /// <summary>
        /// Lets a long GenerateReportsByPriority run proceed without holding the caller's thread.
        /// Timeout still applies to the underlying request.
        /// </summary>
        public IAsyncResult BeginGenerateReportsByPriority(GenerateReportsByPriorityRequest GenerateReportsByPriorityRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GenerateReportsByPriority", new object[] { GenerateReportsByPriorityRequest }, callback, asyncState);
        }

        public GenerateReportsByPriorityResponse EndGenerateReportsByPriority(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GenerateReportsByPriorityResponse)results[0];
        }

        /// <summary>
        /// Starts ProcessPendingReportSchedules. This is the last Begin/End pair that uses the
        /// Begin prefix.
        /// </summary>
        public IAsyncResult BeginProcessPendingReportSchedules(ProcessPendingReportSchedulesRequest ProcessPendingReportSchedulesRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("ProcessPendingReportSchedules", new object[] { ProcessPendingReportSchedulesRequest }, callback, asyncState);
        }

        public ProcessPendingReportSchedulesResponse EndProcessPendingReportSchedules(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (ProcessPendingReportSchedulesResponse)results[0];
        }

        /// <summary>
        /// Asynchronous start of GetReportXML, named like the synchronous method rather than with a
        /// Begin prefix. The callback and state parameters select this overload, and the
        /// IAsyncResult it returns goes to the overload below.
        /// </summary>
        public IAsyncResult GetReportXML(GetReportXMLRequest GetReportXMLRequest, AsyncCallback callback, object asyncState)
        {
            return BeginInvoke("GetReportXML", new object[] { GetReportXMLRequest }, callback, asyncState);
        }

        /// <summary>
        /// Completes a call started by the overload above. EndInvoke waits if needed, then slot 0
        /// is cast to GetReportXMLResponse.
        /// </summary>
        public GetReportXMLResponse GetReportXML(IAsyncResult asyncResult)
        {
            object[] results = EndInvoke(asyncResult);
            return (GetReportXMLResponse)results[0];
        }

        /// <summary>
        /// Synchronous only, like the other operations that follow it.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetDistributionUsers", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetDistributionUsersResponse", Namespace = MessagesNamespace)]
        public virtual GetDistributionUsersResponse GetDistributionUsers([XmlElement(Namespace = MessagesNamespace)] GetDistributionUsersRequest GetDistributionUsersRequest)
        {
            object[] results = Invoke("GetDistributionUsers", new object[] { GetDistributionUsersRequest });
            return (GetDistributionUsersResponse)results[0];
        }

        /// <summary>
        /// Uses the common mapping. The action and Invoke string both use
        /// GetRenderedReportLocation.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetRenderedReportLocation", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedReportLocationResponse", Namespace = MessagesNamespace)]
        public virtual GetRenderedReportLocationResponse GetRenderedReportLocation([XmlElement(Namespace = MessagesNamespace)] GetRenderedReportLocationRequest GetRenderedReportLocationRequest)
        {
            object[] results = Invoke("GetRenderedReportLocation", new object[] { GetRenderedReportLocationRequest });
            return (GetRenderedReportLocationResponse)results[0];
        }

        /// <summary>
        /// Last operation: same bare document/literal mapping, with the action, body elements and
        /// Invoke string all built from GetRenderedRDLReport.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetRenderedRDLReport", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetRenderedRDLReportResponse", Namespace = MessagesNamespace)]
        public virtual GetRenderedRDLReportResponse GetRenderedRDLReport([XmlElement(Namespace = MessagesNamespace)] GetRenderedRDLReportRequest GetRenderedRDLReportRequest)
        {
            object[] results = Invoke("GetRenderedRDLReport", new object[] { GetRenderedRDLReportRequest });
            return (GetRenderedRDLReportResponse)results[0];
        }
    }
}
