/*
 * Client-side SOAP proxy for a reporting web service. Each synchronous method puts one request
 * message object into an array, passes it to the inherited Invoke, and casts the first element of
 * the returned array to the matching response type. The class attributes name the WSDL binding,
 * and each method's attributes fix its SOAPAction, literal encoding and bare parameter style,
 * which the base protocol reads by method name when it builds the message. The only shared state
 * is the inherited Url, which the constructor sets and every call posts to. Some operations also
 * have Begin/End pairs, and each pair must be used together on the same IAsyncResult.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DesignerCategory("code") makes Visual Studio open the class as plain code instead of the
    /// component designer, which it would otherwise try because the base class is a Component.
    /// WebServiceBinding names the WSDL binding and its namespace, and these identify the service
    /// contract. WebServicesClientProtocol comes from WSE 3.0 and extends SoapHttpClientProtocol,
    /// so Invoke, BeginInvoke, EndInvoke and Url used below are inherited from there.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="EnterpriseReportingServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/reporting/")]
    public class EnterpriseReportingServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        /// <summary>
        /// The only constructor takes no arguments, so the endpoint is fixed here. To reach a
        /// different server, assign Url after construction and before the first call; every Invoke
        /// and BeginInvoke reads Url when it sends, not when the proxy is created.
        /// </summary>
        public EnterpriseReportingServiceWebProxy() {
            // The default points at a local IIS path ending in an .asmx file. Against any other
            // host, calls fail with a WebException until Url is changed.
            this.Url = "http://localhost/EnterpriseServicesWeb/Reporting/EnterpriseReportingService.asmx";
        }
        /// <summary>
        /// AddReports sends one AddReportsRequest as the only child of the SOAP body and returns
        /// the deserialized AddReportsResponse. The style is Bare, and the XmlElement attribute on
        /// the parameter gives a namespace but no element name, so the request element takes the
        /// parameter's own name. Renaming the parameter therefore changes the XML on the wire. The
        /// SOAPAction header uses the reporting namespace, while both body elements live in the
        /// separate messages sub-namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/AddReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse AddReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest AddReportsRequest) {
            // Invoke finds this method's SOAP metadata by this name string through reflection, not
            // by the SOAPAction. The string must match the C# method name exactly, or the call
            // throws before anything is sent. Invoke then serializes the array, posts it to Url,
            // and blocks until the reply arrives. A SOAP fault from the server is raised here as a
            // SoapException.
            object[] results = this.Invoke("AddReports", new object[] {
                        AddReportsRequest});
            // The result array holds the return value first, followed by any out or ref
            // parameters. None are declared here, so index 0 is the whole response, and the cast
            // restores its static type.
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetSingleReportSchedule posts a GetSingleReportScheduleRequest element and reads back a
        /// GetSingleReportScheduleResponse element, both in the messages namespace.
        /// BeginGetSingleReportSchedule and EndGetSingleReportSchedule further down pass the same
        /// name to BeginInvoke, so they rely on the attributes declared here. Changing this
        /// method's attributes changes the asynchronous form as well.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetSingleReportSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSingleReportScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleResponse GetSingleReportSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleRequest GetSingleReportScheduleRequest) {
            // The call blocks the current thread for the full HTTP round trip. The base class's
            // Timeout property decides how long it waits before throwing a WebException.
            object[] results = this.Invoke("GetSingleReportSchedule", new object[] {
                        GetSingleReportScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// ExecuteScheduleNow follows the same single-message pattern: the
        /// ExecuteScheduleNowRequest body element goes out and the ExecuteScheduleNowResponse
        /// element comes back. The virtual modifier lets a subclass or test double override the
        /// call without touching the network.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/ExecuteScheduleNow", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ExecuteScheduleNowResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowResponse ExecuteScheduleNow([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowRequest ExecuteScheduleNowRequest) {
            // The name passed here is the key that ties this call to the SoapDocumentMethod
            // attribute above.
            object[] results = this.Invoke("ExecuteScheduleNow", new object[] {
                        ExecuteScheduleNowRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForSchedule sends a GetReportsForScheduleRequest element and expects a
        /// GetReportsForScheduleResponse element. It is a different operation from
        /// GetReportsForScheduleForDisplay, which has its own SOAPAction and message types further
        /// down.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleResponse GetReportsForSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleRequest GetReportsForScheduleRequest) {
            // Any transport error, such as an unreachable host or an HTTP error status, surfaces
            // as a WebException from this line rather than as a null result.
            object[] results = this.Invoke("GetReportsForSchedule", new object[] {
                        GetReportsForScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// UpdateReportSchedule sends an UpdateReportScheduleRequest element and reads back an
        /// UpdateReportScheduleResponse element. Under Bare style there is no wrapper element named
        /// after the operation. The server tells operations apart by the SOAPAction header and the
        /// body element's qualified name, so both must stay as the attributes define them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/UpdateReportSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateReportScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleResponse UpdateReportSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleRequest UpdateReportScheduleRequest) {
            object[] results = this.Invoke("UpdateReportSchedule", new object[] {
                        UpdateReportScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// AddReportSchedule posts an AddReportScheduleRequest element and returns the
        /// AddReportScheduleResponse it receives. The asynchronous pair BeginAddReportSchedule and
        /// EndAddReportSchedule reaches the same operation through BeginInvoke with the same name
        /// string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/AddReportSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddReportScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleResponse AddReportSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleRequest AddReportScheduleRequest) {
            // Invoke wraps the array in a SOAP envelope. With Literal use, the request object is
            // written according to its XmlSerializer attributes, with no SOAP-encoding type
            // annotations.
            object[] results = this.Invoke("AddReportSchedule", new object[] {
                        AddReportScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// GetAllReportSchedulesForUser exchanges a GetAllReportSchedulesForUserRequest element for
        /// a GetAllReportSchedulesForUserResponse element. Callers that must not block can use
        /// BeginGetAllReportSchedulesForUser instead, which shares this method's SOAP metadata.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetAllReportSchedulesForUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAllReportSchedulesForUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserRequest GetAllReportSchedulesForUserRequest) {
            object[] results = this.Invoke("GetAllReportSchedulesForUser", new object[] {
                        GetAllReportSchedulesForUserRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// DeleteReportSchedule sends a DeleteReportScheduleRequest and returns a
        /// DeleteReportScheduleResponse. Whatever the server reports about the deletion travels
        /// back inside that response object. The proxy adds no checks of its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/DeleteReportSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteReportScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleResponse DeleteReportSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleRequest DeleteReportScheduleRequest) {
            object[] results = this.Invoke("DeleteReportSchedule", new object[] {
                        DeleteReportScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// DeleteReportBaseForDateRangeByStateByUser posts a
        /// DeleteReportBaseForDateRangeByStateByUserRequest element. It reads the reply from a
        /// DeleteReportBaseForDateRangeByStateByUserResponse element. Any filtering values travel
        /// inside the request object, since the method takes no separate arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/DeleteReportBaseForDateRangeByStateByUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteReportBaseForDateRangeByStateByUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserRequest DeleteReportBaseForDateRangeByStateByUserRequest) {
            object[] results = this.Invoke("DeleteReportBaseForDateRangeByStateByUser", new object[] {
                        DeleteReportBaseForDateRangeByStateByUserRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserResponse)(results[0]));
        }
        
        /// <summary>
        /// GetGeneratedReportStatisticsForUser splits its SOAPAction across two string literals
        /// joined with +. The compiler folds them into one constant URI, as attribute arguments
        /// require. The request element is GetGeneratedReportStatisticsForUserRequest and the
        /// response element is GetGeneratedReportStatisticsForUserResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetGeneratedReportStatisticsForUser" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetGeneratedReportStatisticsForUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserRequest GetGeneratedReportStatisticsForUserRequest) {
            object[] results = this.Invoke("GetGeneratedReportStatisticsForUser", new object[] {
                        GetGeneratedReportStatisticsForUserRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// DeleteReportsInBulk sends a single DeleteReportsInBulkRequest, however many items it
        /// carries, so the whole batch travels in one HTTP request. The reply is one
        /// DeleteReportsInBulkResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/DeleteReportsInBulk", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteReportsInBulkResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkResponse DeleteReportsInBulk([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkRequest DeleteReportsInBulkRequest) {
            // One message goes out and one comes back. Any per-item outcome is only visible
            // through the fields of the response object, not through separate calls.
            object[] results = this.Invoke("DeleteReportsInBulk", new object[] {
                        DeleteReportsInBulkRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportPropertyBag exchanges a GetReportPropertyBagRequest element for a
        /// GetReportPropertyBagResponse element in the messages namespace. Its Begin and End
        /// counterparts appear in the asynchronous block further down.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportPropertyBag", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportPropertyBagResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagResponse GetReportPropertyBag([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagRequest GetReportPropertyBagRequest) {
            object[] results = this.Invoke("GetReportPropertyBag", new object[] {
                        GetReportPropertyBagRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportStateCounts posts a GetReportStateCountsRequest element and casts the returned
        /// GetReportStateCountsResponse element back to its message type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportStateCounts", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportStateCountsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsResponse GetReportStateCounts([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsRequest GetReportStateCountsRequest) {
            object[] results = this.Invoke("GetReportStateCounts", new object[] {
                        GetReportStateCountsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForDateRange_All is one of three sibling operations that share a name prefix.
        /// Each has its own SOAPAction and its own request and response types, so they cannot be
        /// swapped by changing only the name string in Invoke. Here the body elements are
        /// GetReportsForDateRange_AllRequest and GetReportsForDateRange_AllResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForDateRange_All", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForDateRange_AllResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllResponse GetReportsForDateRange_All([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllRequest GetReportsForDateRange_AllRequest) {
            object[] results = this.Invoke("GetReportsForDateRange_All", new object[] {
                        GetReportsForDateRange_AllRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForDateRange_NotScheduled also builds its action from two joined literals. It
        /// sends a GetReportsForDateRange_NotScheduledRequest element and reads a
        /// GetReportsForDateRange_NotScheduledResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForDateRange_NotScheduled" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForDateRange_NotScheduledResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledRequest GetReportsForDateRange_NotScheduledRequest) {
            object[] results = this.Invoke("GetReportsForDateRange_NotScheduled", new object[] {
                        GetReportsForDateRange_NotScheduledRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForDateRange_Scheduled is the third date-range operation. It sends a
        /// GetReportsForDateRange_ScheduledRequest element and reads back a
        /// GetReportsForDateRange_ScheduledResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForDateRange_Scheduled", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForDateRange_ScheduledResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledRequest GetReportsForDateRange_ScheduledRequest) {
            object[] results = this.Invoke("GetReportsForDateRange_Scheduled", new object[] {
                        GetReportsForDateRange_ScheduledRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForScheduleForDisplay sends a GetReportsForScheduleForDisplayRequest element
        /// and returns a GetReportsForScheduleForDisplayResponse. Its message types differ from
        /// GetReportsForSchedule's, so the two replies cannot be cast to each other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForScheduleForDisplay", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForScheduleForDisplayResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayRequest GetReportsForScheduleForDisplayRequest) {
            object[] results = this.Invoke("GetReportsForScheduleForDisplay", new object[] {
                        GetReportsForScheduleForDisplayRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayResponse)(results[0]));
        }
        
        /// <summary>
        /// GenerateReportsByPriority exchanges a GenerateReportsByPriorityRequest element for a
        /// GenerateReportsByPriorityResponse element. Because the call is synchronous, the caller
        /// waits for as long as the server takes to answer, up to the inherited Timeout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GenerateReportsByPriority", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GenerateReportsByPriorityResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityResponse GenerateReportsByPriority([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityRequest GenerateReportsByPriorityRequest) {
            object[] results = this.Invoke("GenerateReportsByPriority", new object[] {
                        GenerateReportsByPriorityRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityResponse)(results[0]));
        }
        
        /// <summary>
        /// ProcessPendingReportSchedules posts a ProcessPendingReportSchedulesRequest element and
        /// reads a ProcessPendingReportSchedulesResponse element. Like the other long-running
        /// operations, it also has a Begin/End pair further down, so callers can avoid holding a
        /// thread during the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/ProcessPendingReportSchedules", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProcessPendingReportSchedulesResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesResponse ProcessPendingReportSchedules([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesRequest ProcessPendingReportSchedulesRequest) {
            object[] results = this.Invoke("ProcessPendingReportSchedules", new object[] {
                        ProcessPendingReportSchedulesRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesResponse)(results[0]));
        }
        
        /// <summary>
        /// Synchronous fetch of report XML. BeginGetReportXML takes an AsyncCallback and
        /// EndGetReportXML takes an IAsyncResult for the asynchronous form.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportXML", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportXMLResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLResponse GetReportXML([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLRequest GetReportXMLRequest) {
            // The request element is named GetReportXMLRequest after the parameter, and the reply
            // is read from a GetReportXMLResponse element. Whatever XML the service returns stays
            // inside that response object; the proxy does not parse it separately.
            object[] results = this.Invoke("GetReportXML", new object[] {
                        GetReportXMLRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLResponse)(results[0]));
        }
        
        /// <summary>
        /// GetReportsForDistribution sends a GetReportsForDistributionRequest element and returns a
        /// GetReportsForDistributionResponse. Unlike the operations above it, this one has no
        /// Begin/End pair in the class, so it can only be called synchronously here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetReportsForDistribution", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetReportsForDistributionResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDistributionResponse GetReportsForDistribution([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDistributionRequest GetReportsForDistributionRequest) {
            object[] results = this.Invoke("GetReportsForDistribution", new object[] {
                        GetReportsForDistributionRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDistributionResponse)(results[0]));
        }
        
        /// <summary>
        /// PurgeLifeCycleReports exchanges a PurgeLifeCycleReportsRequest element for a
        /// PurgeLifeCycleReportsResponse element. It can only be called synchronously from this
        /// proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/PurgeLifeCycleReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PurgeLifeCycleReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.PurgeLifeCycleReportsResponse PurgeLifeCycleReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.PurgeLifeCycleReportsRequest PurgeLifeCycleReportsRequest) {
            object[] results = this.Invoke("PurgeLifeCycleReports", new object[] {
                        PurgeLifeCycleReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.PurgeLifeCycleReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetForecastingHistoricalData sends a GetForecastingHistoricalDataRequest and reads a
        /// GetForecastingHistoricalDataResponse. This method is declared without virtual, so a
        /// subclass cannot override it, though it can still hide it with new.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetForecastingHistoricalData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetForecastingHistoricalDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetForecastingHistoricalDataResponse GetForecastingHistoricalData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetForecastingHistoricalDataRequest GetForecastingHistoricalDataRequest) {
            // As in every synchronous method, this string must keep matching the method name for
            // the metadata lookup to succeed.
            object[] results = this.Invoke("GetForecastingHistoricalData", new object[] {
                        GetForecastingHistoricalDataRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetForecastingHistoricalDataResponse)(results[0]));
        }
        
        /// <summary>
        /// UpdateDistributedReports posts an UpdateDistributedReportsRequest element and returns
        /// the UpdateDistributedReportsResponse element from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/UpdateDistributedReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateDistributedReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateDistributedReportsResponse UpdateDistributedReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateDistributedReportsRequest UpdateDistributedReportsRequest) {
            object[] results = this.Invoke("UpdateDistributedReports", new object[] {
                        UpdateDistributedReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateDistributedReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetDaysWithStoredForecastDataForSchedule sends a
        /// GetDaysWithStoredForecastDataForScheduleRequest element and returns a
        /// GetDaysWithStoredForecastDataForScheduleResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetDaysWithStoredForecastDataForSchedule", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDaysWithStoredForecastDataForScheduleResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDaysWithStoredForecastDataForScheduleRequest GetDaysWithStoredForecastDataForScheduleRequest) {
            object[] results = this.Invoke("GetDaysWithStoredForecastDataForSchedule", new object[] {
                        GetDaysWithStoredForecastDataForScheduleRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDaysWithStoredForecastDataForScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// StoreForecastData exchanges a StoreForecastDataRequest element for a
        /// StoreForecastDataResponse element. The whole payload is serialized into the single
        /// request body, so its size is bounded only by what the server and HTTP stack accept.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/StoreForecastData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("StoreForecastDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.StoreForecastDataResponse StoreForecastData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.StoreForecastDataRequest StoreForecastDataRequest) {
            object[] results = this.Invoke("StoreForecastData", new object[] {
                        StoreForecastDataRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.StoreForecastDataResponse)(results[0]));
        }
        
        /// <summary>
        /// GetFlexibleReports sends a GetFlexibleReportsRequest element and reads back a
        /// GetFlexibleReportsResponse element in the messages namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetFlexibleReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFlexibleReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleReportsResponse GetFlexibleReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleReportsRequest GetFlexibleReportsRequest) {
            object[] results = this.Invoke("GetFlexibleReports", new object[] {
                        GetFlexibleReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetRDLReports posts a GetRDLReportsRequest element and returns the GetRDLReportsResponse
        /// element from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetRDLReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRDLReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRDLReportsResponse GetRDLReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRDLReportsRequest GetRDLReportsRequest) {
            object[] results = this.Invoke("GetRDLReports", new object[] {
                        GetRDLReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRDLReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// GetFriendlyDevicesForReports sends a GetFriendlyDevicesForReportsRequest element and
        /// casts the GetFriendlyDevicesForReportsResponse element it gets back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetFriendlyDevicesForReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFriendlyDevicesForReportsResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFriendlyDevicesForReportsRequest GetFriendlyDevicesForReportsRequest) {
            object[] results = this.Invoke("GetFriendlyDevicesForReports", new object[] {
                        GetFriendlyDevicesForReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFriendlyDevicesForReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// SaveFlexibleReport sends a SaveFlexibleReportRequest element and returns a
        /// SaveFlexibleReportResponse. SaveManagedFlexibleReport further down uses the same request
        /// and response types under a different SOAPAction. A change to either message type
        /// therefore affects both operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/SaveFlexibleReport", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SaveFlexibleReportResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportResponse SaveFlexibleReport([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportRequest SaveFlexibleReportRequest) {
            object[] results = this.Invoke("SaveFlexibleReport", new object[] {
                        SaveFlexibleReportRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportResponse)(results[0]));
        }
        
        /// <summary>
        /// Here the C# method name, the SOAPAction and the response element use the singular
        /// DeleteFlexibleReport, but the request and response classes are the plural
        /// DeleteFlexibleReportsRequest and DeleteFlexibleReportsResponse. The request element on
        /// the wire follows the parameter name, DeleteFlexibleReportsRequest. The reply is read
        /// from a DeleteFlexibleReportResponse element and deserialized into the plural response
        /// class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/DeleteFlexibleReport", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteFlexibleReportResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteFlexibleReportsResponse DeleteFlexibleReport([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteFlexibleReportsRequest DeleteFlexibleReportsRequest) {
            // The singular name here matches the C# method, which is what the metadata lookup
            // needs. The plural type names play no part in that lookup.
            object[] results = this.Invoke("DeleteFlexibleReport", new object[] {
                        DeleteFlexibleReportsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteFlexibleReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// LoadReportData sends a LoadReportDataRequest element and returns a
        /// LoadReportDataResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/LoadReportData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadReportDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.LoadReportDataResponse LoadReportData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.LoadReportDataRequest LoadReportDataRequest) {
            object[] results = this.Invoke("LoadReportData", new object[] {
                        LoadReportDataRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.LoadReportDataResponse)(results[0]));
        }
        
        /// <summary>
        /// The method name GetFlexibleSearchData matches the SOAPAction and the Invoke string. The
        /// body elements are named GetFlexibleSearchRequest and GetFlexibleSearchResponse, after
        /// the parameter and the return attribute. Renaming the method alone does not change the
        /// wire format, but it does break the name lookup in Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetFlexibleSearchData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetFlexibleSearchResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleSearchResponse GetFlexibleSearchData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleSearchRequest GetFlexibleSearchRequest) {
            object[] results = this.Invoke("GetFlexibleSearchData", new object[] {
                        GetFlexibleSearchRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetFlexibleSearchResponse)(results[0]));
        }
        
        /// <summary>
        /// GetPreCannedReports uses a plural method name and action, but singular message names.
        /// The request element is GetPreCannedReportRequest and the response element is
        /// GetPreCannedReportResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetPreCannedReports", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPreCannedReportResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetPreCannedReportResponse GetPreCannedReports([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetPreCannedReportRequest GetPreCannedReportRequest) {
            object[] results = this.Invoke("GetPreCannedReports", new object[] {
                        GetPreCannedReportRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetPreCannedReportResponse)(results[0]));
        }
        
        /// <summary>
        /// SaveManagedFlexibleReport reuses SaveFlexibleReportRequest and
        /// SaveFlexibleReportResponse, including the same response element name, so the body looks
        /// the same as SaveFlexibleReport's. The service can tell the two operations apart only by
        /// the SOAPAction header. That header and the Invoke string here must stay distinct from
        /// the ones above.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/SaveManagedFlexibleReport", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SaveFlexibleReportResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportResponse SaveManagedFlexibleReport([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportRequest SaveFlexibleReportRequest) {
            // Passing SaveFlexibleReport here instead would send the other operation's action,
            // since the attributes are found by this name.
            object[] results = this.Invoke("SaveManagedFlexibleReport", new object[] {
                        SaveFlexibleReportRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.SaveFlexibleReportResponse)(results[0]));
        }
        
        /// <summary>
        /// MoveFlexibleReportToUser sends a MoveFlexibleReportToUserRequest element and returns the
        /// MoveFlexibleReportToUserResponse element from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/MoveFlexibleReportToUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("MoveFlexibleReportToUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.MoveFlexibleReportToUserResponse MoveFlexibleReportToUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.MoveFlexibleReportToUserRequest MoveFlexibleReportToUserRequest) {
            object[] results = this.Invoke("MoveFlexibleReportToUser", new object[] {
                        MoveFlexibleReportToUserRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.MoveFlexibleReportToUserResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetAllReportSchedulesForUser starts the GetAllReportSchedulesForUser exchange and
        /// returns immediately with an IAsyncResult. It has no attributes of its own, because
        /// BeginInvoke looks up the synchronous method by the name given and uses that method's
        /// SOAP metadata. The callback, if not null, runs when the reply arrives. The asyncState
        /// object comes back unchanged as IAsyncResult.AsyncState, which lets a caller tell
        /// concurrent requests apart.
        /// </summary>
        public System.IAsyncResult BeginGetAllReportSchedulesForUser(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserRequest GetAllReportSchedulesForUserRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllReportSchedulesForUser", new object[] {
                        GetAllReportSchedulesForUserRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetAllReportSchedulesForUser waits for the request started by
        /// BeginGetAllReportSchedulesForUser if it has not finished yet, then returns its response.
        /// The asyncResult passed in must be the one that Begin call returned. Any fault or
        /// transport error from the exchange is thrown here rather than from Begin.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserResponse EndGetAllReportSchedulesForUser(System.IAsyncResult asyncResult) {
            // EndInvoke returns the same array layout as Invoke, with the return value at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetAllReportSchedulesForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginAddReportSchedule starts the AddReportSchedule operation without blocking.
        /// Serialization and sending follow the metadata on the synchronous AddReportSchedule
        /// method.
        /// </summary>
        public System.IAsyncResult BeginAddReportSchedule(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleRequest AddReportScheduleRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddReportSchedule", new object[] {
                        AddReportScheduleRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndAddReportSchedule completes a call started by BeginAddReportSchedule and blocks if
        /// the reply has not yet arrived. Calling it from the callback avoids that wait, because
        /// the callback runs after completion.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleResponse EndAddReportSchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportsForSchedule queues the GetReportsForSchedule request and hands back the
        /// IAsyncResult that EndGetReportsForSchedule needs.
        /// </summary>
        public System.IAsyncResult BeginGetReportsForSchedule(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleRequest GetReportsForScheduleRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportsForSchedule", new object[] {
                        GetReportsForScheduleRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportsForSchedule returns the GetReportsForScheduleResponse for the matching
        /// Begin call, or throws the error that ended that call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleResponse EndGetReportsForSchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginExecuteScheduleNow starts ExecuteScheduleNow in the background. The name string
        /// must match the synchronous method, or BeginInvoke cannot find the metadata.
        /// </summary>
        public System.IAsyncResult BeginExecuteScheduleNow(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowRequest ExecuteScheduleNowRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteScheduleNow", new object[] {
                        ExecuteScheduleNowRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndExecuteScheduleNow collects the ExecuteScheduleNowResponse once the request started
        /// by BeginExecuteScheduleNow has finished.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowResponse EndExecuteScheduleNow(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ExecuteScheduleNowResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetSingleReportSchedule starts the GetSingleReportSchedule exchange, passing the
        /// callback and state straight through to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginGetSingleReportSchedule(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleRequest GetSingleReportScheduleRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSingleReportSchedule", new object[] {
                        GetSingleReportScheduleRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetSingleReportSchedule waits for and unpacks the GetSingleReportScheduleResponse
        /// from the matching Begin call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleResponse EndGetSingleReportSchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetSingleReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginAddReports sends the AddReportsRequest asynchronously, using the Bare, literal
        /// message format declared on AddReports.
        /// </summary>
        public System.IAsyncResult BeginAddReports(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsRequest AddReportsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddReports", new object[] {
                        AddReportsRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndAddReports completes the AddReports call. A SOAP fault returned by the service
        /// surfaces here as a SoapException.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse EndAddReports(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.AddReportsResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginUpdateReportSchedule starts UpdateReportSchedule without waiting for the server.
        /// </summary>
        public System.IAsyncResult BeginUpdateReportSchedule(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleRequest UpdateReportScheduleRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateReportSchedule", new object[] {
                        UpdateReportScheduleRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndUpdateReportSchedule returns the UpdateReportScheduleResponse for the request started
        /// by BeginUpdateReportSchedule.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleResponse EndUpdateReportSchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.UpdateReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginDeleteReportSchedule starts DeleteReportSchedule asynchronously. The operation may
        /// already be running on the server before End is called, so the outcome is only known
        /// after End returns.
        /// </summary>
        public System.IAsyncResult BeginDeleteReportSchedule(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleRequest DeleteReportScheduleRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteReportSchedule", new object[] {
                        DeleteReportScheduleRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndDeleteReportSchedule collects the DeleteReportScheduleResponse, or throws if the
        /// deletion request failed.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleResponse EndDeleteReportSchedule(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportScheduleResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginDeleteReportsInBulk starts the bulk-delete operation. The whole batch still travels
        /// as one request message, as in the synchronous form.
        /// </summary>
        public System.IAsyncResult BeginDeleteReportsInBulk(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkRequest DeleteReportsInBulkRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteReportsInBulk", new object[] {
                        DeleteReportsInBulkRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndDeleteReportsInBulk waits for and returns the single DeleteReportsInBulkResponse for
        /// that batch.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkResponse EndDeleteReportsInBulk(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportsInBulkResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginDeleteReportBaseForDateRangeByStateByUser starts that operation, using the metadata
        /// found under the same name on the synchronous method.
        /// </summary>
        public System.IAsyncResult BeginDeleteReportBaseForDateRangeByStateByUser(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserRequest DeleteReportBaseForDateRangeByStateByUserRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteReportBaseForDateRangeByStateByUser", new object[] {
                        DeleteReportBaseForDateRangeByStateByUserRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndDeleteReportBaseForDateRangeByStateByUser returns the matching response or rethrows
        /// the call's error.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserResponse EndDeleteReportBaseForDateRangeByStateByUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.DeleteReportBaseForDateRangeByStateByUserResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetGeneratedReportStatisticsForUser starts the statistics request and returns at
        /// once.
        /// </summary>
        public System.IAsyncResult BeginGetGeneratedReportStatisticsForUser(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserRequest GetGeneratedReportStatisticsForUserRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGeneratedReportStatisticsForUser", new object[] {
                        GetGeneratedReportStatisticsForUserRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetGeneratedReportStatisticsForUser blocks until the statistics reply is available,
        /// then casts it to its response type.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserResponse EndGetGeneratedReportStatisticsForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetGeneratedReportStatisticsForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportPropertyBag starts GetReportPropertyBag in the background, passing
        /// callback and asyncState through unchanged.
        /// </summary>
        public System.IAsyncResult BeginGetReportPropertyBag(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagRequest GetReportPropertyBagRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportPropertyBag", new object[] {
                        GetReportPropertyBagRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportPropertyBag completes the GetReportPropertyBag call and returns its
        /// response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagResponse EndGetReportPropertyBag(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportPropertyBagResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportStateCounts starts GetReportStateCounts asynchronously.
        /// </summary>
        public System.IAsyncResult BeginGetReportStateCounts(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsRequest GetReportStateCountsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportStateCounts", new object[] {
                        GetReportStateCountsRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportStateCounts returns the GetReportStateCountsResponse for the matching Begin
        /// call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsResponse EndGetReportStateCounts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportStateCountsResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportsForDateRange_All starts the all-reports date-range query. Its End method
        /// returns a GetReportsForDateRange_AllResponse, not the type of either sibling query.
        /// </summary>
        public System.IAsyncResult BeginGetReportsForDateRange_All(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllRequest GetReportsForDateRange_AllRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportsForDateRange_All", new object[] {
                        GetReportsForDateRange_AllRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportsForDateRange_All waits for and unpacks the reply of the matching Begin
        /// call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllResponse EndGetReportsForDateRange_All(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_AllResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportsForDateRange_NotScheduled starts that query using its own name string,
        /// which selects its own SOAPAction.
        /// </summary>
        public System.IAsyncResult BeginGetReportsForDateRange_NotScheduled(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledRequest GetReportsForDateRange_NotScheduledRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportsForDateRange_NotScheduled", new object[] {
                        GetReportsForDateRange_NotScheduledRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportsForDateRange_NotScheduled returns the response for the matching Begin call,
        /// or throws its error.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledResponse EndGetReportsForDateRange_NotScheduled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_NotScheduledResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportsForDateRange_Scheduled starts the scheduled-reports date-range query
        /// asynchronously.
        /// </summary>
        public System.IAsyncResult BeginGetReportsForDateRange_Scheduled(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledRequest GetReportsForDateRange_ScheduledRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportsForDateRange_Scheduled", new object[] {
                        GetReportsForDateRange_ScheduledRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportsForDateRange_Scheduled completes that query and returns its typed response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledResponse EndGetReportsForDateRange_Scheduled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForDateRange_ScheduledResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGetReportsForScheduleForDisplay starts GetReportsForScheduleForDisplay. It is
        /// separate from BeginGetReportsForSchedule, and its IAsyncResult must not be passed to
        /// that method's End.
        /// </summary>
        public System.IAsyncResult BeginGetReportsForScheduleForDisplay(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayRequest GetReportsForScheduleForDisplayRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReportsForScheduleForDisplay", new object[] {
                        GetReportsForScheduleForDisplayRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGetReportsForScheduleForDisplay returns the response for the matching Begin call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayResponse EndGetReportsForScheduleForDisplay(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportsForScheduleForDisplayResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginGenerateReportsByPriority starts GenerateReportsByPriority without holding the
        /// caller's thread for the duration of the request.
        /// </summary>
        public System.IAsyncResult BeginGenerateReportsByPriority(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityRequest GenerateReportsByPriorityRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateReportsByPriority", new object[] {
                        GenerateReportsByPriorityRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndGenerateReportsByPriority collects the result, blocking only if the server has not
        /// yet replied.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityResponse EndGenerateReportsByPriority(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GenerateReportsByPriorityResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginProcessPendingReportSchedules starts ProcessPendingReportSchedules in the
        /// background.
        /// </summary>
        public System.IAsyncResult BeginProcessPendingReportSchedules(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesRequest ProcessPendingReportSchedulesRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProcessPendingReportSchedules", new object[] {
                        ProcessPendingReportSchedulesRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// EndProcessPendingReportSchedules returns the response for that call, or throws the fault
        /// or transport error that ended it.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesResponse EndProcessPendingReportSchedules(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ProcessPendingReportSchedulesResponse)(results[0]));
        }
        
        /// <summary>
        /// Starting method for the asynchronous GetReportXML call. Complete it with
        /// EndGetReportXML.
        /// </summary>
        public System.IAsyncResult BeginGetReportXML(jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLRequest GetReportXMLRequest, System.AsyncCallback callback, object asyncState) {
            // The metadata used here comes from the synchronous GetReportXML method, found through
            // this name string.
            return this.BeginInvoke("GetReportXML", new object[] {
                        GetReportXMLRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Completing method for the asynchronous GetReportXML call. It must receive the
        /// result from the starting method above.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLResponse EndGetReportXML(System.IAsyncResult asyncResult) {
            // If the request has not completed, EndInvoke waits for it first, and any error raised
            // during the exchange is thrown from this line.
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetReportXMLResponse)(results[0]));
        }
        
        /// <summary>
        /// GetDistributionUsers sends a GetDistributionUsersRequest element and returns the
        /// GetDistributionUsersResponse element from the reply. It has no asynchronous pair in this
        /// class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetDistributionUsers", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDistributionUsersResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDistributionUsersResponse GetDistributionUsers([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDistributionUsersRequest GetDistributionUsersRequest) {
            object[] results = this.Invoke("GetDistributionUsers", new object[] {
                        GetDistributionUsersRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetDistributionUsersResponse)(results[0]));
        }
        
        /// <summary>
        /// GetRenderedReportLocation posts a GetRenderedReportLocationRequest element and returns a
        /// GetRenderedReportLocationResponse. The result is whatever the response object carries;
        /// the proxy does not follow or open it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetRenderedReportLocation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRenderedReportLocationResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedReportLocationResponse GetRenderedReportLocation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedReportLocationRequest GetRenderedReportLocationRequest) {
            object[] results = this.Invoke("GetRenderedReportLocation", new object[] {
                        GetRenderedReportLocationRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedReportLocationResponse)(results[0]));
        }
        
        /// <summary>
        /// GetRenderedRDLReport sends a GetRenderedRDLReportRequest element and returns a
        /// GetRenderedRDLReportResponse element. The whole rendered payload must fit in that one
        /// response message, which is deserialized in full before this method returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetRenderedRDLReport", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRenderedRDLReportResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedRDLReportResponse GetRenderedRDLReport([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedRDLReportRequest GetRenderedRDLReportRequest) {
            // Like every synchronous call in this class, this one blocks until the full reply has
            // been received and parsed, or until the inherited Timeout expires.
            object[] results = this.Invoke("GetRenderedRDLReport", new object[] {
                        GetRenderedRDLReportRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.GetRenderedRDLReportResponse)(results[0]));
        }
    }
}
