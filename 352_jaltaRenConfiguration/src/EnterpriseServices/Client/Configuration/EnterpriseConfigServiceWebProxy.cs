#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration {
    using System;
    using System.Web.Services;
    using CSLA = global::Csla;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Diagnostics;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members rather than into them, so a
    /// breakpoint has to be set inside a proxy method to stop there. DesignerCategory "code" makes
    /// the IDE open the class as code rather than in a component designer. The binding attribute
    /// ties every SOAP method below to the named binding, and the class inherits the WSE 3 client
    /// protocol, which supplies Invoke, BeginInvoke, EndInvoke, Url and the transport.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EnterpriseConfigServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
    public class EnterpriseConfigServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, jaltaRen.Configuration.EnterpriseServices.Configuration.IEnterpriseConfigService {
        
        /// <summary>
        /// Only the endpoint is set here, and every other inherited setting keeps its base-class
        /// default. A caller that needs a different server assigns Url after construction and
        /// before the first call.
        /// </summary>
        public EnterpriseConfigServiceWebProxy() {
            // This is a default local address. Invoke and BeginInvoke read Url when each call is
            // made, so changing it between calls redirects only the calls that follow.
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/EnterpriseConfigService.asmx";
        }

        /// <summary>
        /// The first argument is the SOAPAction header sent with the request. Literal use with Bare
        /// parameter style means the request object itself becomes the single child of the SOAP
        /// body, serialized by XmlSerializer under its own element, with no wrapper element named
        /// after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetScheduleData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetScheduleDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse GetScheduleData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
            // Invoke finds this method's SOAP attributes by the name string, so the string must
            // stay identical to the method name. It returns an object array whose element zero is
            // the deserialized reply, and a SOAP fault surfaces as a SoapException instead of a
            // return value.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse)(this.Invoke("GetScheduleData", new object[] { GetScheduleDataRequest})[0]));
        }
        
        /// <summary>
        /// Starts the same GetScheduleData exchange and returns at once without waiting for the
        /// reply. The callback runs when the reply arrives, and asyncState comes back through
        /// IAsyncResult.AsyncState so the caller can tell its calls apart.
        /// </summary>
        public System.IAsyncResult BeginGetScheduleData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataRequest GetScheduleDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScheduleData", new object[] { GetScheduleDataRequest}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult returned by BeginGetScheduleData. EndInvoke blocks if the
        /// exchange has not finished and rethrows any fault or transport error here rather than in
        /// Begin, and element zero holds the response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse EndGetScheduleData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse)(this.EndInvoke(asyncResult)[0]));
        }

        /// <summary>
        /// Follows the same document/literal pattern as GetScheduleData. The SOAPAction uses the
        /// base service namespace, while the request and response elements live in the messages
        /// namespace, and the return attribute names the element the reply must contain.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetEmailContactsData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEmailContactsDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse GetEmailContactsData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataRequest GetEmailContactsDataRequest) {
            // This is a blocking call, and the thread waits until the reply arrives or the
            // inherited Timeout elapses. A timeout or connection failure is raised as a
            // WebException.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse)(this.Invoke("GetEmailContactsData", new object[] { GetEmailContactsDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetEmailContactsData. It serializes and sends the same request as the
        /// blocking call, so any change to the request type affects both paths alike.
        /// </summary>
        public System.IAsyncResult BeginGetEmailContactsData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataRequest GetEmailContactsDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmailContactsData", new object[] { GetEmailContactsDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Pair this only with the result from BeginGetEmailContactsData. The cast throws
        /// InvalidCastException if element zero is not a GetEmailContactsDataResponse.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse EndGetEmailContactsData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operations have the same shape as reads: the request carries the data to change,
        /// and a typed response returns. The proxy neither caches nor retries, so calling it twice
        /// sends two separate requests.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateQueueData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse UpdateQueueData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataRequest UpdateQueueDataRequest) {
            // Sends the queue changes and waits for the service's reply. Any failure on the server
            // side arrives as a SoapException thrown from this line, so the caller decides whether
            // to resend.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse)(this.Invoke("UpdateQueueData", new object[] { UpdateQueueDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateQueueData. The request object is captured in the parameter
        /// array, so mutating it after Begin returns can race with its serialization.
        /// </summary>
        public System.IAsyncResult BeginUpdateQueueData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataRequest UpdateQueueDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateQueueData", new object[] { UpdateQueueDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the UpdateQueueData result. Calling it a second time on the same IAsyncResult
        /// is not supported by the async pattern.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse EndUpdateQueueData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for queue data. The response element name GetQueueDataResponse in the
        /// messages namespace has to match the reply exactly, because XML names are matched
        /// case-sensitively.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetQueueData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataResponse GetQueueData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataRequest GetQueueDataRequest) {
            // The single-element parameter array matches the one Bare parameter declared on the
            // method. Adding a second parameter would break the Bare style, which allows only one
            // body element.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataResponse)(this.Invoke("GetQueueData", new object[] { GetQueueDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetQueueData, using the same callback and state conventions as every other
        /// Begin method in the class.
        /// </summary>
        public System.IAsyncResult BeginGetQueueData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataRequest GetQueueDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueueData", new object[] { GetQueueDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the typed queue data once the exchange finishes, blocking until then if the
        /// caller arrives early.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataResponse EndGetQueueData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetQueueDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for extension data, wired the same way as the other updates: the
        /// SOAPAction is built from the operation name, and the request and response elements are
        /// in the messages namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateExtensionData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse UpdateExtensionData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataRequest UpdateExtensionDataRequest) {
            // Posts the extension changes and casts element zero of the reply to
            // UpdateExtensionDataResponse.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse)(this.Invoke("UpdateExtensionData", new object[] { UpdateExtensionDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateExtensionData, with completion reported through the callback
        /// and collected by EndUpdateExtensionData.
        /// </summary>
        public System.IAsyncResult BeginUpdateExtensionData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataRequest UpdateExtensionDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateExtensionData", new object[] { UpdateExtensionDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the UpdateExtensionData exchange completes, then returns its typed response
        /// or throws the stored error.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse EndUpdateExtensionData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for extension data, using the same attribute layout as the other read
        /// operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetExtensionData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse GetExtensionData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataRequest GetExtensionDataRequest) {
            // Blocking fetch of extension data. A null response element in the reply would make
            // this return null rather than throw, since casting null succeeds.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse)(this.Invoke("GetExtensionData", new object[] { GetExtensionDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetExtensionData.
        /// </summary>
        public System.IAsyncResult BeginGetExtensionData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataRequest GetExtensionDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExtensionData", new object[] { GetExtensionDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetExtensionData, which must be given the matching IAsyncResult.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse EndGetExtensionData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for employee data. Its request and response types are distinct classes,
        /// so the serializer handles each by its own schema.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateEmployeeData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse UpdateEmployeeData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataRequest UpdateEmployeeDataRequest) {
            // Sends the employee update and waits for the reply. The caller owns the request
            // object, and the proxy does not change it.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse)(this.Invoke("UpdateEmployeeData", new object[] { UpdateEmployeeDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateEmployeeData.
        /// </summary>
        public System.IAsyncResult BeginUpdateEmployeeData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataRequest UpdateEmployeeDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateEmployeeData", new object[] { UpdateEmployeeDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateEmployeeData and returns its typed response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse EndUpdateEmployeeData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for employee data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetEmployeeData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse GetEmployeeData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest GetEmployeeDataRequest) {
            // Blocking fetch. On a SOAP fault the exception is thrown before any cast happens.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse)(this.Invoke("GetEmployeeData", new object[] { GetEmployeeDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetEmployeeData.
        /// </summary>
        public System.IAsyncResult BeginGetEmployeeData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest GetEmployeeDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmployeeData", new object[] { GetEmployeeDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetEmployeeData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse EndGetEmployeeData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for agent data, following the same request-in, response-out shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateAgentData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse UpdateAgentData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataRequest UpdateAgentDataRequest) {
            // Sends the agent update and returns the typed reply from element zero.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse)(this.Invoke("UpdateAgentData", new object[] { UpdateAgentDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateAgentData.
        /// </summary>
        public System.IAsyncResult BeginUpdateAgentData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataRequest UpdateAgentDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentData", new object[] { UpdateAgentDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateAgentData and returns its response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse EndUpdateAgentData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for agent data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetAgentData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataResponse GetAgentData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataRequest GetAgentDataRequest) {
            // Blocking fetch of agent data.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataResponse)(this.Invoke("GetAgentData", new object[] { GetAgentDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetAgentData.
        /// </summary>
        public System.IAsyncResult BeginGetAgentData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataRequest GetAgentDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAgentData", new object[] { GetAgentDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetAgentData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataResponse EndGetAgentData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetAgentDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for enterprise-level data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateEnterpriseData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse UpdateEnterpriseData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataRequest UpdateEnterpriseDataRequest) {
            // Sends the enterprise update and waits for the reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse)(this.Invoke("UpdateEnterpriseData", new object[] { UpdateEnterpriseDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateEnterpriseData.
        /// </summary>
        public System.IAsyncResult BeginUpdateEnterpriseData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataRequest UpdateEnterpriseDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateEnterpriseData", new object[] { UpdateEnterpriseDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateEnterpriseData and returns its response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse EndUpdateEnterpriseData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for wallboard data. Its Begin/End pair is declared after
        /// UpdateWallboardData rather than directly below it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetWallboardData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse GetWallboardData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataRequest GetWallboardDataRequest) {
            // Blocking fetch of wallboard data.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse)(this.Invoke("GetWallboardData", new object[] { GetWallboardDataRequest})[0]));
        }
        
        /// <summary>
        /// UpdateWallboardData has no Begin/End pair, so a caller that must not block runs this
        /// call on its own thread. The asynchronous pair that follows belongs to GetWallboardData.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateWallboardData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateWallboardDataResponse UpdateWallboardData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateWallboardDataRequest UpdateWallboardDataRequest) {
            // Sends the wallboard changes and returns the typed reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateWallboardDataResponse)(this.Invoke("UpdateWallboardData", new object[] { UpdateWallboardDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetWallboardData, which starts the same exchange as the blocking
        /// GetWallboardData above.
        /// </summary>
        public System.IAsyncResult BeginGetWallboardData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataRequest GetWallboardDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWallboardData", new object[] { GetWallboardDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetWallboardData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse EndGetWallboardData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for enterprise-level data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetEnterpriseData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse GetEnterpriseData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest GetEnterpriseDataRequest) {
            // Blocking fetch of enterprise data.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse)(this.Invoke("GetEnterpriseData", new object[] { GetEnterpriseDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetEnterpriseData.
        /// </summary>
        public System.IAsyncResult BeginGetEnterpriseData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest GetEnterpriseDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEnterpriseData", new object[] { GetEnterpriseDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetEnterpriseData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse EndGetEnterpriseData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for site data, using the same attribute layout as the other updates.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateYourSiteData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse UpdateYourSiteData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataRequest UpdateYourSiteDataRequest) {
            // Sends the site update and waits for the reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse)(this.Invoke("UpdateYourSiteData", new object[] { UpdateYourSiteDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateYourSiteData.
        /// </summary>
        public System.IAsyncResult BeginUpdateYourSiteData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataRequest UpdateYourSiteDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateYourSiteData", new object[] { UpdateYourSiteDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateYourSiteData and returns its response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse EndUpdateYourSiteData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation for site data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetYourSiteData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse GetYourSiteData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest GetYourSiteDataRequest) {
            // Blocking fetch of site data.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse)(this.Invoke("GetYourSiteData", new object[] { GetYourSiteDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetYourSiteData.
        /// </summary>
        public System.IAsyncResult BeginGetYourSiteData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest GetYourSiteDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetYourSiteData", new object[] { GetYourSiteDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetYourSiteData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse EndGetYourSiteData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Blocking restore. Unlike the void one-argument BeginRestore below, it sends the request
        /// exactly as the caller built it, without filling any identity fields.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/Restore", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RestoreResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreResponse Restore([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest) {
            // Waits for the whole restore exchange, so the inherited Timeout bounds how long it
            // may take before a WebException is thrown.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreResponse)(this.Invoke("Restore", new object[] { RestoreRequest})[0]));
        }
        
        /// <summary>
        /// This one-argument overload is a separate operation with its own SOAPAction,
        /// BeginRestore, and no return element. It blocks like the other synchronous calls but
        /// hands nothing back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/BeginRestore", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void BeginRestore([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest) {
            // The identity is read once so both fills below see the same value. When it is null,
            // the request is sent unchanged, and a null RestoreRequest is then passed through
            // rather than dereferenced.
            var managementIdentity = Authentication.Instance.CurrentIdentity;

            // Only with an identity present are the request's fields touched. From here on a null
            // RestoreRequest would throw NullReferenceException.
            if (managementIdentity != null) {
                // The null-coalescing operator fills only a null name and keeps any value the
                // caller set. For example, a null IdentityName with an identity named ops becomes
                // ops, while a preset svc stays svc.
                RestoreRequest.IdentityName = RestoreRequest.IdentityName ?? managementIdentity.Name;
                // Both EndPoint and its Identifier must be non-null, or the ToString call below
                // would throw. When either is missing, EndPointIdentifier is left as the caller
                // set it.
                if (managementIdentity.EndPoint != null && managementIdentity.EndPoint.Identifier != null) {
                    // The identifier is stored as its ToString text, and again only when the
                    // caller left the field null.
                    RestoreRequest.EndPointIdentifier = RestoreRequest.EndPointIdentifier ?? managementIdentity.EndPoint.Identifier.ToString();
                }
            }

            // The result array is discarded because the method returns void. Faults and transport
            // errors still throw from this line.
            this.Invoke("BeginRestore", new object[] {RestoreRequest});
        }
        
        /// <summary>
        /// The three-argument overload is the asynchronous half of Restore: it sends under
        /// Restore's metadata and does no identity filling. Callers on this path set IdentityName
        /// and EndPointIdentifier themselves if they want them sent.
        /// </summary>
        public System.IAsyncResult BeginRestore(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Restore", new object[] { RestoreRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the Restore result started by the three-argument BeginRestore.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreResponse EndRestore(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.RestoreResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Read operation that lists backup files.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetBackupFileList", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetBackupFileListResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse GetBackupFileList([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListRequest GetBackupFileListRequest) {
            // Blocking fetch of the backup file list.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse)(this.Invoke("GetBackupFileList", new object[] { GetBackupFileListRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetBackupFileList.
        /// </summary>
        public System.IAsyncResult BeginGetBackupFileList(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListRequest GetBackupFileListRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBackupFileList", new object[] { GetBackupFileListRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetBackupFileList.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse EndGetBackupFileList(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Blocking backup, which returns a BackupResponse read from the BackupResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/Backup", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse Backup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest) {
            // Sends the backup request and waits for the full reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse)(this.Invoke("Backup", new object[] { BackupRequest})[0]));
        }
        
        /// <summary>
        /// Like the void BeginRestore, this is a blocking one-argument overload with its own
        /// BeginBackup SOAPAction and no return value. It adds no identity data to the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/BeginBackup", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void BeginBackup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest) {
            // The result is ignored, so only an exception reports failure.
            this.Invoke("BeginBackup", new object[] { BackupRequest});
        }
        
        /// <summary>
        /// The three-argument overload sends under Backup's metadata and is paired with EndBackup.
        /// </summary>
        public System.IAsyncResult BeginBackup(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Backup", new object[] { BackupRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the Backup result started by the three-argument BeginBackup.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse EndBackup(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Returns the same BackupResponse type, under the same response element name, as Backup,
        /// so both replies are read into one type. The request type here is MccBackupRequest.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/MccBackup", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse MccBackup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.MccBackupRequest MccBackupRequest) {
            // Sends the MccBackupRequest under the MccBackup SOAPAction and casts the reply to
            // BackupResponse.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse)(this.Invoke("MccBackup", new object[] { MccBackupRequest})[0]));
        }
        
        /// <summary>
        /// Takes a BackupRequest and sends it through the MccBackup operation. Its result is
        /// collected with EndMccBackup.
        /// </summary>
        public System.IAsyncResult BeginMccBackup(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MccBackup", new object[] { BackupRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of the MccBackup pair, returning the shared BackupResponse type.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse EndMccBackup(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.BackupResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for a server address held by the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateServerAddress", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateServerAddressResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse UpdateServerAddress([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressRequest UpdateServerAddressRequest) {
            // Nothing here changes this proxy's own Url, so the call and every later one still
            // post to whatever Url currently holds.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse)(this.Invoke("UpdateServerAddress", new object[] { UpdateServerAddressRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateServerAddress.
        /// </summary>
        public System.IAsyncResult BeginUpdateServerAddress(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressRequest UpdateServerAddressRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServerAddress", new object[] { UpdateServerAddressRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateServerAddress and returns its response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse EndUpdateServerAddress(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Operation that processes a quick-configuration request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/ProcessQuickConfiguration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProcessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse ProcessQuickConfiguration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationRequest ProcessQuickConfigurationRequest) {
            // Blocking call that returns the typed processing result.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse)(this.Invoke("ProcessQuickConfiguration", new object[] { ProcessQuickConfigurationRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of ProcessQuickConfiguration.
        /// </summary>
        public System.IAsyncResult BeginProcessQuickConfiguration(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationRequest ProcessQuickConfigurationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProcessQuickConfiguration", new object[] { ProcessQuickConfigurationRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of ProcessQuickConfiguration.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse EndProcessQuickConfiguration(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// The operation name spells PreProcess with a capital P, while the request and response
        /// types and the response element use Preprocess. Because XML names are case-sensitive,
        /// each spelling must stay as written to match the service contract.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/PreProcessQuickConfiguration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PreprocessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse PreProcessQuickConfiguration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationRequest PreprocessQuickConfigurationRequest) {
            // The Invoke name string must match the C# method name PreProcessQuickConfiguration,
            // not the element or type spelling.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse)(this.Invoke("PreProcessQuickConfiguration", new object[] { PreprocessQuickConfigurationRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of PreProcessQuickConfiguration, which uses the same name string as the
        /// blocking call.
        /// </summary>
        public System.IAsyncResult BeginPreProcessQuickConfiguration(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationRequest PreprocessQuickConfigurationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PreProcessQuickConfiguration", new object[] { PreprocessQuickConfigurationRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of PreProcessQuickConfiguration.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse EndPreProcessQuickConfiguration(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Blocking upgrade operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/Upgrade", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpgradeResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeResponse Upgrade([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeRequest UpgradeRequest) {
            // Waits for the upgrade exchange to finish and returns the typed reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeResponse)(this.Invoke("Upgrade", new object[] { UpgradeRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of Upgrade, which sends under Upgrade's metadata. Pair it with EndUpgrade.
        /// </summary>
        public System.IAsyncResult BeginUpgade(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeRequest UpgradeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Upgrade", new object[] { UpgradeRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of Upgrade.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeResponse EndUpgrade(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpgradeResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// No return element is declared, so the blocking call returns void once the HTTP exchange
        /// completes. Only an exception signals failure.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/ClearCache", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public virtual void ClearCache([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ClearCacheRequest ClearCacheRequest) {
            // The result array is not read, because there is no response body to deserialize.
            this.Invoke("ClearCache", new object[] {
                        ClearCacheRequest});
        }
        
        /// <summary>
        /// Asynchronous start of ClearCache.
        /// </summary>
        public System.IAsyncResult BeginClearCache(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.ClearCacheRequest ClearCacheRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearCache", new object[] {
                        ClearCacheRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Still required to complete the call and surface any error, even though there is nothing
        /// to return.
        /// </summary>
        public void EndClearCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Read operation for IQ data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetIQData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataResponse GetIQData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataRequest GetIQDataRequest) {
            // Blocking fetch of IQ data.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataResponse)(this.Invoke("GetIQData", new object[] {
                        GetIQDataRequest})[0]));
        }
        
        /// <summary>
        /// Begin half of GetIQData.
        /// </summary>
        public System.IAsyncResult BeginGetIQData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataRequest GetIQDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIQData", new object[] {
                        GetIQDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// End half of GetIQData.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataResponse EndGetIQData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetIQDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Update operation for IQ data.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateIQData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse UpdateIQData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataRequest UpdateIQDataRequest) {
            // Sends the IQ update and waits for the reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse)(this.Invoke("UpdateIQData", new object[] {
                        UpdateIQDataRequest})[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UpdateIQData.
        /// </summary>
        public System.IAsyncResult BeginUpdateIQData(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataRequest UpdateIQDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIQData", new object[] {
                        UpdateIQDataRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes UpdateIQData and returns its response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse EndUpdateIQData(System.IAsyncResult asyncResult) {
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse)(this.EndInvoke(asyncResult)[0]));
        }
        
        /// <summary>
        /// Unlike most reads here, this is neither virtual nor given a Begin/End pair, so a
        /// subclass cannot override it and it always blocks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetSyncStamp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSyncStampResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetSyncStampResponse GetSyncStamp([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetSyncStampRequest GetSyncStampRequest) {
            // Blocking fetch of the sync stamp.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetSyncStampResponse)(this.Invoke("GetSyncStamp", new object[] {
                        GetSyncStampRequest})[0]));
        }
        
        /// <summary>
        /// Counterpart to GetSyncStamp, also non-virtual and synchronous only.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SetSyncStamp", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetSyncStampResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SetSyncStampResponse SetSyncStamp([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SetSyncStampRequest SetSyncStampRequest) {
            // Sends the new stamp and waits for the reply.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SetSyncStampResponse)(this.Invoke("SetSyncStamp", new object[] {
                        SetSyncStampRequest})[0]));
        }
        
        /// <summary>
        /// Synchronous-only and non-virtual. The return attribute names the element the reply is
        /// read from.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SyncYourSite", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SyncYourSite", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SyncYourSiteResponse SyncYourSite([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SyncYourSiteRequest SyncYourSiteRequest) {
            // Blocking site sync that returns the typed SyncYourSiteResponse.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SyncYourSiteResponse)(this.Invoke("SyncYourSite", new object[] {
                        SyncYourSiteRequest})[0]));
        }
        
        /// <summary>
        /// Virtual, so subclasses can override it, but it has no Begin/End pair and always blocks
        /// the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/DeleteTrackingCleanup", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteTrackingCleanupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupResponse DeleteTrackingCleanup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupRequest DeleteTrackingCleanupRequest) {
            // Sends the cleanup request and casts element zero of the reply to
            // DeleteTrackingCleanupResponse.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupResponse)(this.Invoke("DeleteTrackingCleanup", new object[] {
                        DeleteTrackingCleanupRequest})[0]));
        }
    }
}

#pragma warning restore 1591
