/*
 * Provides a client-side SOAP proxy that exposes each operation of the remote configuration
 * service as an ordinary method call. Each synchronous method passes its single request message to
 * the base-class Invoke. Invoke serializes the request as the literal, unwrapped body of a SOAP
 * document message, posts it to Url and deserializes the reply into the matching response type.
 * Most operations also have a Begin/End pair that runs the same exchange on the base class's
 * asynchronous path; the caller later passes the returned IAsyncResult to End to get the response
 * or see the fault. The only state is what the base class holds, chiefly the endpoint Url set in
 * the constructor, and two void overloads fill in a missing request identity before sending.
 */
namespace jaltaRen.EnterpriseServices.Client.Configuration.Proxies {

    /// <summary>
    /// The attributes make the debugger step over these methods and open the file in code view
    /// rather than a designer. They also name the SOAP binding and XML namespace that the
    /// operations below belong to. Deriving from WebServicesClientProtocol rather than the plain
    /// SOAP client base routes each call through the WSE message pipeline, so any policy or
    /// security settings applied to an instance affect every call below.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute(),
    System.ComponentModel.DesignerCategoryAttribute("code"),
    System.Web.Services.WebServiceBindingAttribute(Name="EnterpriseConfigServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
    public class EnterpriseConfigServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, jaltaRen.EnterpriseServices.Configuration.IEnterpriseConfigService {
        
        /// <summary>
        /// Sets only the endpoint; every other setting keeps the base-class default. To reach
        /// another server, assign Url after construction and before the first call. Invoke and
        /// BeginInvoke read Url each time they build a request, so a later change affects only the
        /// calls made after it.
        /// </summary>
        public EnterpriseConfigServiceWebProxy() {
            // The default endpoint points at the local web server, so any deployment that talks to
            // a remote machine depends on this value being overwritten.
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/EnterpriseConfigService.asmx";
        }
        
        /// <summary>
        /// The first argument is the SOAPAction URI sent with the request, and it identifies this
        /// operation to the service. Literal use means the body is plain XML Schema instances with
        /// no SOAP encoding. Bare means the request object itself becomes the body element instead
        /// of being wrapped in an element named after the method. Every synchronous operation below
        /// carries the same kind of attribute with its own action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/RegisterEnterpriseComputer", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RegisterEnterpriseComputerResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse RegisterEnterpriseComputer([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerRequest RegisterEnterpriseComputerRequest) {
            // Invoke finds this attribute metadata by the method-name string, so the string has to
            // match this method's name exactly. It wraps the request in a one-element parameter
            // array, serializes it, posts it and blocks the calling thread until the reply or a
            // fault arrives. A SOAP fault from the service comes back as a SoapException thrown
            // from here.
            object[] results = this.Invoke("RegisterEnterpriseComputer", new object[] {
                        RegisterEnterpriseComputerRequest});
            // Invoke returns the return value at index 0, and with no out parameters that is the
            // only entry. The serializer has already built the object from the
            // RegisterEnterpriseComputerResponse element named on the return attribute, so the
            // cast only restores the static type.
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse)(results[0]));
        }

		/// <summary>
		/// Starts the same exchange without blocking. The base class serializes and sends the
		/// request on its asynchronous path, and the callback, if one is given, runs once the reply
		/// is in. asyncState travels on the returned IAsyncResult so the callback can tell which
		/// call finished.
		/// </summary>
		public System.IAsyncResult BeginRegisterEnterpriseComputer(jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerRequest RegisterEnterpriseComputerRequest, System.AsyncCallback callback, object asyncState) {
            // Passes the synchronous method's name, so the action URI, binding style and element
            // names all come from the attributes on RegisterEnterpriseComputer; this Begin method
            // carries no attribute of its own.
            return this.BeginInvoke("RegisterEnterpriseComputer", new object[] {
                        RegisterEnterpriseComputerRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Expects the IAsyncResult that BeginRegisterEnterpriseComputer returned on this same
		/// proxy. It completes that call and returns the response in the same form as the
		/// synchronous method.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse EndRegisterEnterpriseComputer(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any transport error or
            // SOAP fault raised during the exchange. Failures of the call therefore surface here,
            // not in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the deserialized reply; a failed call has already thrown in EndInvoke,
            // so only a completed exchange reaches this cast.
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.RegisterEnterpriseComputerResponse)(results[0]));
        }
        
        /// <summary>
        /// The parameter's element attribute places the GetScheduleDataRequest element in the
        /// messages namespace, which differs from the binding namespace used for the action URIs.
        /// The XML serializer matches elements by both name and namespace, so both must stay in
        /// step with the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetScheduleData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetScheduleDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse GetScheduleData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataRequest GetScheduleDataRequest) {
            // As in every synchronous call here, the request object is sent as passed. Nothing is
            // checked or filled in locally, so a null or incomplete request is left to the
            // serializer and the service.
            object[] results = this.Invoke("GetScheduleData", new object[] {
                        GetScheduleDataRequest});
            // Returns the GetScheduleDataResponse built from the reply body named on the return
            // attribute above.
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse)(results[0]));
        }
        
		/// <summary>
		/// The IAsyncResult is the only link between this Begin call and its End call. The caller
		/// must keep it, or take it from the callback, to collect the GetScheduleDataResponse.
		/// </summary>
		public System.IAsyncResult BeginGetScheduleData(jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataRequest GetScheduleDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScheduleData", new object[] {
                        GetScheduleDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Blocks until the GetScheduleData reply has arrived if the call has not finished yet,
		/// then returns it.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse EndGetScheduleData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetScheduleDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Marked virtual, like most synchronous operations here, so a subclass can replace the
        /// remote call while callers keep the same signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetEmailContactsData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEmailContactsDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse GetEmailContactsData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataRequest GetEmailContactsDataRequest) {
            // The operation-name string must follow any rename of this method, because Invoke
            // finds the operation metadata through the string rather than through the compiler.
            object[] results = this.Invoke("GetEmailContactsData", new object[] {
                        GetEmailContactsDataRequest});
            // The GetEmailContactsDataResponse comes from the reply element named on the return
            // attribute.
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse)(results[0]));
        }
       
	   /// <summary>
	   /// Builds the same GetEmailContactsData message as the synchronous call, because it looks up
	   /// that method's attributes by name.
	   /// </summary>
	   public System.IAsyncResult BeginGetEmailContactsData(jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataRequest GetEmailContactsDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmailContactsData", new object[] {
                        GetEmailContactsDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes a call started by BeginGetEmailContactsData and rethrows its failure, if any.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse EndGetEmailContactsData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmailContactsDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Update operations follow the same request and response pattern as the reads. Whatever
        /// the UpdateQueueDataRequest carries is sent unchanged, and the reply is returned as an
        /// UpdateQueueDataResponse; the proxy keeps no copy of either.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateQueueData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse UpdateQueueData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataRequest UpdateQueueDataRequest) {
            // A blocking call: the thread waits here for the whole round trip, including any
            // server-side work the update triggers.
            object[] results = this.Invoke("UpdateQueueData", new object[] {
                        UpdateQueueDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse)(results[0]));
        }

		/// <summary>
		/// The non-blocking form of UpdateQueueData. It sends the same action and request element,
		/// because it reuses the synchronous method's attributes.
		/// </summary>
		public System.IAsyncResult BeginUpdateQueueData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataRequest UpdateQueueDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateQueueData", new object[] {
                        UpdateQueueDataRequest}, callback, asyncState);
        }

		/// <summary>
		/// Returns the UpdateQueueDataResponse, or throws the fault the service returned for the
		/// update.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse EndUpdateQueueData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateQueueDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the GetQueueData action with a bare GetQueueDataRequest body and expects a
        /// GetQueueDataResponse element in reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetQueueData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetQueueDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse GetQueueData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataRequest GetQueueDataRequest) {
            // Blocks the calling thread for the full exchange.
            object[] results = this.Invoke("GetQueueData", new object[] {
                        GetQueueDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Starts GetQueueData asynchronously; the callback and state are handed straight to the
		/// base class.
		/// </summary>
		public System.IAsyncResult BeginGetQueueData(jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataRequest GetQueueDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueueData", new object[] {
                        GetQueueDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Collects the GetQueueDataResponse of an earlier BeginGetQueueData call.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse EndGetQueueData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetQueueDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the UpdateExtensionData action. The parameter element attribute fixes the request
        /// element's namespace, and the return attribute names the reply element that the
        /// deserializer reads.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateExtensionData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse UpdateExtensionData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataRequest UpdateExtensionDataRequest) {
            // Invoke resolves the operation from this name string and serializes the single
            // request into the body.
            object[] results = this.Invoke("UpdateExtensionData", new object[] {
                        UpdateExtensionDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse)(results[0]));
        }
        
		/// <summary>
		/// The asynchronous start of UpdateExtensionData; it shares the synchronous method's SOAP
		/// metadata through the name string.
		/// </summary>
		public System.IAsyncResult BeginUpdateExtensionData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataRequest UpdateExtensionDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateExtensionData", new object[] {
                        UpdateExtensionDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Ends the call that BeginUpdateExtensionData started and returns the typed response.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse EndUpdateExtensionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateExtensionDataResponse)(results[0]));
        }
        
        /// <summary>
        /// A read paired with UpdateExtensionData above. Each has its own request and response
        /// types, so the two messages are serialized independently.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetExtensionData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetExtensionDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse GetExtensionData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataRequest GetExtensionDataRequest) {
            // Blocks until the GetExtensionData reply is deserialized.
            object[] results = this.Invoke("GetExtensionData", new object[] {
                        GetExtensionDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Returns immediately; the reply is read later through EndGetExtensionData.
		/// </summary>
		public System.IAsyncResult BeginGetExtensionData(jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataRequest GetExtensionDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExtensionData", new object[] {
                        GetExtensionDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Any fault of the GetExtensionData call is rethrown here.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse EndGetExtensionData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetExtensionDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends an UpdateEmployeeDataRequest as the bare body under the UpdateEmployeeData action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateEmployeeData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse UpdateEmployeeData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataRequest UpdateEmployeeDataRequest) {
            // The one-element array mirrors the single bare parameter; Bare style requires exactly
            // one body part, which this keeps.
            object[] results = this.Invoke("UpdateEmployeeData", new object[] {
                        UpdateEmployeeDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Asynchronous form of UpdateEmployeeData, built from the same attributes.
		/// </summary>
		public System.IAsyncResult BeginUpdateEmployeeData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataRequest UpdateEmployeeDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateEmployeeData", new object[] {
                        UpdateEmployeeDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes BeginUpdateEmployeeData and returns its UpdateEmployeeDataResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse EndUpdateEmployeeData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEmployeeDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Reads employee data with a GetEmployeeDataRequest and a GetEmployeeDataResponse, both in
        /// the messages namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetEmployeeData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEmployeeDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse GetEmployeeData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest GetEmployeeDataRequest) {
            // Synchronous round trip through the base-class Invoke.
            object[] results = this.Invoke("GetEmployeeData", new object[] {
                        GetEmployeeDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Non-blocking start of GetEmployeeData.
		/// </summary>
		public System.IAsyncResult BeginGetEmployeeData(jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataRequest GetEmployeeDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmployeeData", new object[] {
                        GetEmployeeDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Waits for and returns the GetEmployeeDataResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse EndGetEmployeeData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEmployeeDataResponse)(results[0]));
        }
        
        /// <summary>
        /// The UpdateAgentData action, sent as a literal document with the request element
        /// unwrapped.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateAgentData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse UpdateAgentData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataRequest UpdateAgentDataRequest) {
            // Blocks for the reply; a SOAP fault arrives as an exception from this call.
            object[] results = this.Invoke("UpdateAgentData", new object[] {
                        UpdateAgentDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Starts UpdateAgentData on the asynchronous path of the base class.
		/// </summary>
		public System.IAsyncResult BeginUpdateAgentData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataRequest UpdateAgentDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAgentData", new object[] {
                        UpdateAgentDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the UpdateAgentDataResponse of that call.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse EndUpdateAgentData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateAgentDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the GetAgentData action and reads the GetAgentDataResponse element from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetAgentData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAgentDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse GetAgentData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataRequest GetAgentDataRequest) {
            // Synchronous call; the name string ties it to the attributes on this method.
            object[] results = this.Invoke("GetAgentData", new object[] {
                        GetAgentDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Asynchronous start of GetAgentData.
		/// </summary>
		public System.IAsyncResult BeginGetAgentData(jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataRequest GetAgentDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAgentData", new object[] {
                        GetAgentDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes BeginGetAgentData.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse EndGetAgentData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetAgentDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the UpdateEnterpriseData action with the request as the bare body element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateEnterpriseData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse UpdateEnterpriseData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataRequest UpdateEnterpriseDataRequest) {
            // Blocks until the UpdateEnterpriseData reply is back.
            object[] results = this.Invoke("UpdateEnterpriseData", new object[] {
                        UpdateEnterpriseDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse)(results[0]));
        }

		/// <summary>
		/// Asynchronous form; the same message as the synchronous call is produced.
		/// </summary>
		public System.IAsyncResult BeginUpdateEnterpriseData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataRequest UpdateEnterpriseDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateEnterpriseData", new object[] {
                        UpdateEnterpriseDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the UpdateEnterpriseDataResponse or rethrows the call's failure.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse EndUpdateEnterpriseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateEnterpriseDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Reads wallboard data through the GetWallboardData action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetWallboardData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse GetWallboardData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataRequest GetWallboardDataRequest) {
            // Synchronous exchange for GetWallboardData.
            object[] results = this.Invoke("GetWallboardData", new object[] {
                        GetWallboardDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse)(results[0]));
        }
        
		/// <summary>
		/// The same literal, bare document call as the others, with the attribute written on one
		/// line. This operation has no Begin/End pair in this class, so it always blocks the
		/// calling thread until the reply arrives.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateWallboardData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateWallboardDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateWallboardDataResponse UpdateWallboardData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateWallboardDataRequest UpdateWallboardDataRequest) {
            // The UpdateWallboardDataRequest is serialized unchanged into the body.
            object[] results = this.Invoke("UpdateWallboardData", new object[] {
                        UpdateWallboardDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateWallboardDataResponse)(results[0]));
        }

		/// <summary>
		/// Pairs with GetWallboardData above, not with UpdateWallboardData, which sits between
		/// them.
		/// </summary>
		public System.IAsyncResult BeginGetWallboardData(jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataRequest GetWallboardDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWallboardData", new object[] {
                        GetWallboardDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the GetWallboardDataResponse of a call started by BeginGetWallboardData.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse EndGetWallboardData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetWallboardDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the GetEnterpriseData action and expects a GetEnterpriseDataResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetEnterpriseData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEnterpriseDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse GetEnterpriseData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest GetEnterpriseDataRequest) {
            // Blocks for the round trip.
            object[] results = this.Invoke("GetEnterpriseData", new object[] {
                        GetEnterpriseDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Starts GetEnterpriseData without blocking.
		/// </summary>
		public System.IAsyncResult BeginGetEnterpriseData(jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataRequest GetEnterpriseDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEnterpriseData", new object[] {
                        GetEnterpriseDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes that call and returns its typed response.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse EndGetEnterpriseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetEnterpriseDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends an UpdateYourSiteDataRequest under the UpdateYourSiteData action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateYourSiteData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse UpdateYourSiteData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataRequest UpdateYourSiteDataRequest) {
            // Synchronous call through Invoke.
            object[] results = this.Invoke("UpdateYourSiteData", new object[] {
                        UpdateYourSiteDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Asynchronous start of UpdateYourSiteData.
		/// </summary>
		public System.IAsyncResult BeginUpdateYourSiteData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataRequest UpdateYourSiteDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateYourSiteData", new object[] {
                        UpdateYourSiteDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the UpdateYourSiteDataResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse EndUpdateYourSiteData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateYourSiteDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Reads site data through the GetYourSiteData action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetYourSiteData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetYourSiteDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse GetYourSiteData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest GetYourSiteDataRequest) {
            // Blocks until the GetYourSiteDataResponse has been deserialized.
            object[] results = this.Invoke("GetYourSiteData", new object[] {
                        GetYourSiteDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Non-blocking start of GetYourSiteData.
		/// </summary>
		public System.IAsyncResult BeginGetYourSiteData(jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataRequest GetYourSiteDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetYourSiteData", new object[] {
                        GetYourSiteDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes BeginGetYourSiteData.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse EndGetYourSiteData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetYourSiteDataResponse)(results[0]));
        }
        
        /// <summary>
        /// The synchronous Restore sends RequestIdentity exactly as the caller set it; only the
        /// void BeginRestore overload below fills it in when it is missing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/Restore", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RestoreResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.RestoreResponse Restore([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest) {
            // Blocks for the whole Restore exchange, however long the service takes to answer.
            object[] results = this.Invoke("Restore", new object[] {
                        RestoreRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.RestoreResponse)(results[0]));
        }
        
        /// <summary>
        /// A separate SOAP operation with its own BeginRestore action, not the asynchronous form of
        /// Restore. It is sent and awaited synchronously like any other Invoke call, it is not
        /// virtual, and its void return means nothing from the reply reaches the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/BeginRestore", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void BeginRestore([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest) {
            // If the caller left RequestIdentity null, the current identity from the
            // Authentication singleton is written into the caller's own request object, which
            // keeps it after the call. A request that already carries an identity is sent
            // unchanged. RestoreRequest must not be null, or this line throws a
            // NullReferenceException.
            if (RestoreRequest.RequestIdentity == null) RestoreRequest.RequestIdentity = Authentication.Instance.CurrentIdentity;
            // The operation name passed is BeginRestore, so this message goes out under the
            // BeginRestore action rather than Restore's; the returned array is discarded.
            this.Invoke("BeginRestore", new object[] {
                        RestoreRequest});
        }

		/// <summary>
		/// The asynchronous form of Restore. It sends the Restore action using the attributes on
		/// Restore, not the BeginRestore operation above, and it does not fill in RequestIdentity.
		/// </summary>
		public System.IAsyncResult BeginRestore(jaltaRen.EnterpriseServices.Configuration.Messages.RestoreRequest RestoreRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Restore", new object[] {
                        RestoreRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the RestoreResponse of a call started by the three-argument BeginRestore.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.RestoreResponse EndRestore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.RestoreResponse)(results[0]));
        }
        
        /// <summary>
        /// Asks for the backup file list through the GetBackupFileList action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetBackupFileList", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetBackupFileListResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse GetBackupFileList([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListRequest GetBackupFileListRequest) {
            // Synchronous round trip for GetBackupFileList.
            object[] results = this.Invoke("GetBackupFileList", new object[] {
                        GetBackupFileListRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse)(results[0]));
        }
        
		/// <summary>
		/// Starts GetBackupFileList asynchronously.
		/// </summary>
		public System.IAsyncResult BeginGetBackupFileList(jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListRequest GetBackupFileListRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBackupFileList", new object[] {
                        GetBackupFileListRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the GetBackupFileListResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse EndGetBackupFileList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetBackupFileListResponse)(results[0]));
        }
        
        /// <summary>
        /// The synchronous Backup, like Restore, sends RequestIdentity exactly as the caller set
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/Backup", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse Backup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest) {
            // Blocks until the BackupResponse arrives.
            object[] results = this.Invoke("Backup", new object[] {
                        BackupRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse)(results[0]));
        }
        
        /// <summary>
        /// A distinct BeginBackup SOAP operation, invoked synchronously and not virtual; its reply
        /// is not returned to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/BeginBackup", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void BeginBackup([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest) {
            // Fills a null RequestIdentity from the current Authentication identity by changing
            // the caller's request object; an identity already present is left as is. A null
            // BackupRequest throws here before anything is sent.
            if (BackupRequest.RequestIdentity == null) BackupRequest.RequestIdentity = Authentication.Instance.CurrentIdentity;
            // Sent under the BeginBackup action, so the service sees a different operation from
            // Backup.
            this.Invoke("BeginBackup", new object[] {
                        BackupRequest});
        }
        
		/// <summary>
		/// The asynchronous form of Backup. It uses Backup's attributes and sends RequestIdentity
		/// unchanged.
		/// </summary>
		public System.IAsyncResult BeginBackup(jaltaRen.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Backup", new object[] {
                        BackupRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the BackupResponse of that call.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse EndBackup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends an MccBackupRequest under the MccBackup action but reads the reply from a
        /// BackupResponse element, so its result has the same type as Backup's.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/MccBackup", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("BackupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse MccBackup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.MccBackupRequest MccBackupRequest) {
            // Blocks for the MccBackup exchange.
            object[] results = this.Invoke("MccBackup", new object[] {
                        MccBackupRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse)(results[0]));
        }
        
		public System.IAsyncResult BeginMccBackup(jaltaRen.EnterpriseServices.Configuration.Messages.BackupRequest BackupRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MccBackup", new object[] {
                        BackupRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the BackupResponse, matching the type the synchronous MccBackup returns.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse EndMccBackup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.BackupResponse)(results[0]));
        }
        
        /// <summary>
        /// Changes nothing on this proxy: the Url it calls stays as it is, whatever address the
        /// request carries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateServerAddress", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateServerAddressResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse UpdateServerAddress([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressRequest UpdateServerAddressRequest) {
            // Synchronous call for UpdateServerAddress.
            object[] results = this.Invoke("UpdateServerAddress", new object[] {
                        UpdateServerAddressRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse)(results[0]));
        }
        
		/// <summary>
		/// Asynchronous start of UpdateServerAddress.
		/// </summary>
		public System.IAsyncResult BeginUpdateServerAddress(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressRequest UpdateServerAddressRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServerAddress", new object[] {
                        UpdateServerAddressRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the UpdateServerAddressResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse EndUpdateServerAddress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateServerAddressResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the ProcessQuickConfiguration action with the request as the bare body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/ProcessQuickConfiguration", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProcessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse ProcessQuickConfiguration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationRequest ProcessQuickConfigurationRequest) {
            // Blocks until the ProcessQuickConfigurationResponse arrives.
            object[] results = this.Invoke("ProcessQuickConfiguration", new object[] {
                        ProcessQuickConfigurationRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse)(results[0]));
        }
        
		/// <summary>
		/// Non-blocking start of ProcessQuickConfiguration.
		/// </summary>
		public System.IAsyncResult BeginProcessQuickConfiguration(jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationRequest ProcessQuickConfigurationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProcessQuickConfiguration", new object[] {
                        ProcessQuickConfigurationRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes that call and returns its response.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse EndProcessQuickConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.ProcessQuickConfigurationResponse)(results[0]));
        }
        
        /// <summary>
        /// The C# method and action are spelled PreProcess, while the message types and the reply
        /// element use Preprocess. XML names are case-sensitive, so the element name on the return
        /// attribute must match the service's spelling exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/PreProcessQuickConfiguration", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PreprocessQuickConfigurationResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse PreProcessQuickConfiguration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationRequest PreprocessQuickConfigurationRequest) {
            // The name string uses the method's spelling, PreProcessQuickConfiguration, which is
            // what Invoke looks up.
            object[] results = this.Invoke("PreProcessQuickConfiguration", new object[] {
                        PreprocessQuickConfigurationRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse)(results[0]));
        }
        
		/// <summary>
		/// Passes the same capitalized name so that the lookup finds the synchronous method's
		/// attributes.
		/// </summary>
		public System.IAsyncResult BeginPreProcessQuickConfiguration(jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationRequest PreprocessQuickConfigurationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PreProcessQuickConfiguration", new object[] {
                        PreprocessQuickConfigurationRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the PreprocessQuickConfigurationResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse EndPreProcessQuickConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.PreprocessQuickConfigurationResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends the Upgrade action with an UpgradeRequest body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/Upgrade", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpgradeResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeResponse Upgrade([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeRequest UpgradeRequest) {
            // Blocks for the whole Upgrade exchange.
            object[] results = this.Invoke("Upgrade", new object[] {
                        UpgradeRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeResponse)(results[0]));
        }
        
		/// <summary>
		/// BeginUpgade starts Upgrade asynchronously. It passes the Upgrade name, so the message is
		/// identical to the synchronous call's.
		/// </summary>
		public System.IAsyncResult BeginUpgade(jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeRequest UpgradeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Upgrade", new object[] {
                        UpgradeRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes a call started by BeginUpgade and returns the UpgradeResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeResponse EndUpgrade(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpgradeResponse)(results[0]));
        }
        
        /// <summary>
        /// Like the void BeginRestore and BeginBackup, this has no return attribute. Invoke still
        /// waits for the service's reply and raises any fault, but no response value is read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/ClearCache", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public virtual void ClearCache([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.ClearCacheRequest ClearCacheRequest) {
            // The array Invoke returns is discarded.
            this.Invoke("ClearCache", new object[] {
                        ClearCacheRequest});
        }

		/// <summary>
		/// Asynchronous start of ClearCache.
		/// </summary>
		public System.IAsyncResult BeginClearCache(jaltaRen.EnterpriseServices.Configuration.Messages.ClearCacheRequest ClearCacheRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearCache", new object[] {
                        ClearCacheRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns nothing, but it still has to be called to learn whether ClearCache failed, since
		/// EndInvoke is where errors are rethrown.
		/// </summary>
		public void EndClearCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Reads data through the GetIQData action into a GetIQDataResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/GetIQData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataResponse GetIQData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataRequest GetIQDataRequest) {
            // Synchronous round trip for GetIQData.
            object[] results = this.Invoke("GetIQData", new object[] {
                        GetIQDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataResponse)(results[0]));
        }

		/// <summary>
		/// Starts GetIQData without blocking.
		/// </summary>
		public System.IAsyncResult BeginGetIQData(jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataRequest GetIQDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIQData", new object[] {
                        GetIQDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Returns the GetIQDataResponse.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataResponse EndGetIQData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetIQDataResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends an UpdateIQDataRequest under the UpdateIQData action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/UpdateIQData", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateIQDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse UpdateIQData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataRequest UpdateIQDataRequest) {
            // Blocks until the UpdateIQDataResponse is back.
            object[] results = this.Invoke("UpdateIQData", new object[] {
                        UpdateIQDataRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse)(results[0]));
        }
        
		/// <summary>
		/// Asynchronous start of UpdateIQData.
		/// </summary>
		public System.IAsyncResult BeginUpdateIQData(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataRequest UpdateIQDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIQData", new object[] {
                        UpdateIQDataRequest}, callback, asyncState);
        }
        
		/// <summary>
		/// Completes that call.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse EndUpdateIQData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateIQDataResponse)(results[0]));
        }

        /// <summary>
        /// The sync-stamp and SyncYourSite operations are not virtual and have no Begin/End pair,
        /// so they always run synchronously and a subclass cannot override them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetSyncStamp", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSyncStampResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.EnterpriseServices.Configuration.Messages.GetSyncStampResponse GetSyncStamp([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetSyncStampRequest GetSyncStampRequest) {
            // Blocks until the GetSyncStampResponse has been deserialized.
            object[] results = this.Invoke("GetSyncStamp", new object[] {
                        GetSyncStampRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetSyncStampResponse)(results[0]));
        }
        
        /// <summary>
        /// Sends a SetSyncStampRequest under the SetSyncStamp action and reads a
        /// SetSyncStampResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SetSyncStamp", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetSyncStampResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.EnterpriseServices.Configuration.Messages.SetSyncStampResponse SetSyncStamp([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.SetSyncStampRequest SetSyncStampRequest) {
            // Synchronous call; the stamp travels as the request passes it, with nothing added
            // here.
            object[] results = this.Invoke("SetSyncStamp", new object[] {
                        SetSyncStampRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.SetSyncStampResponse)(results[0]));
        }

        /// <summary>
        /// The reply element named on the return attribute is SyncYourSite, not a name ending in
        /// Response, so the service's reply body has to use that element name to deserialize into a
        /// SyncYourSiteResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SyncYourSite", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SyncYourSite", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.EnterpriseServices.Configuration.Messages.SyncYourSiteResponse SyncYourSite([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.SyncYourSiteRequest SyncYourSiteRequest) {
            // Blocks for the SyncYourSite exchange.
            object[] results = this.Invoke("SyncYourSite", new object[] {
                        SyncYourSiteRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.SyncYourSiteResponse)(results[0]));
        }
        
        /// <summary>
        /// Virtual, but only synchronous: this class has no Begin/End pair for
        /// DeleteTrackingCleanup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(
        "http://www.jaltaren.com/es/2005/07/configuration/DeleteTrackingCleanup", 
        Use=System.Web.Services.Description.SoapBindingUse.Literal, 
        ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteTrackingCleanupResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public virtual jaltaRen.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupResponse DeleteTrackingCleanup([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupRequest DeleteTrackingCleanupRequest) {
            // Blocks until the DeleteTrackingCleanupResponse arrives, or throws the service's
            // fault.
            object[] results = this.Invoke("DeleteTrackingCleanup", new object[] {
                        DeleteTrackingCleanupRequest});
            return ((jaltaRen.EnterpriseServices.Configuration.Messages.DeleteTrackingCleanupResponse)(results[0]));
        }
    }
}
