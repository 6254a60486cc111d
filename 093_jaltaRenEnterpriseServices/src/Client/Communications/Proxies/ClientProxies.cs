/*
 * Provides a SOAP client for a messaging web service, plus an event-data class that carries one
 * received message. Each service operation has three entry points. The synchronous method sends
 * one request object and blocks until the typed response returns. The Begin method starts the same
 * call and returns an IAsyncResult. The End method takes that IAsyncResult, waits for completion
 * and returns the typed response. All calls go through the Invoke, BeginInvoke and EndInvoke
 * methods inherited from the Web Services Enhancements client base, and they share that instance's
 * Url and other protocol settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace jaltaRen.EnterpriseServices.Client.Communications.Proxies
{
	/// <summary>
	/// The debugger steps over every method of this proxy, and the designer opens the class as
	/// code. The binding name and namespace must match the service description, because the SOAP
	/// serializer reads them through reflection.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="MessagingServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/communications/")]
    public class MessagingServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol
	{
        /// <summary>
        /// The endpoint starts at a fixed local address. Callers that target another server must
        /// assign Url after construction and before the first call.
        /// </summary>
        public MessagingServiceWebProxy()
        {
            this.Url = "http://localhost/EnterpriseServicesWeb/Communications/MessagingService.asmx";
        }

        /// <summary>
        /// Document/literal with the Bare style means the request object itself becomes the SOAP
        /// body element, with no wrapper element named after the operation. The first attribute
        /// argument is the SOAPAction value the server uses to route the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/UnRegisterService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UnRegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse UnRegisterService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceRequest UnRegisterServiceRequest)
        {
            // The string passed to Invoke must equal the name of this C# method, because the
            // framework uses it to look up this method's attributes. If the method is renamed
            // without changing the string, the call fails at run time. A SOAP fault from the
            // server surfaces as an exception here, not as a null result.
            object[] results = this.Invoke("UnRegisterService", new object[] {
                        UnRegisterServiceRequest});
            // Invoke returns the return value at index 0, followed by any out parameters. This
            // operation has none, so the array holds only the deserialized
            // UnRegisterServiceResponse.
            return ((jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse)(results[0]));
        }
        /// <summary>
        /// Starts the call without blocking. The callback, if given, runs when the reply arrives,
        /// and asyncState travels through to the IAsyncResult unchanged.
        /// </summary>
        public System.IAsyncResult BeginUnRegisterService(jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceRequest UnRegisterServiceRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("UnRegisterService", new object[] {
                        UnRegisterServiceRequest}, callback, asyncState);
        }
        /// <summary>
        /// Must receive the IAsyncResult produced by BeginUnRegisterService on this instance. It
        /// blocks if the call has not finished yet.
        /// </summary>
        public jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse EndUnRegisterService(System.IAsyncResult asyncResult)
        {
            // Any server fault or transport error from the asynchronous call is raised here, so
            // callers must handle exceptions at the End call, not at the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse)(results[0]));
        }
		
		/// <summary>
		/// Follows the same document/literal bare pattern as UnRegisterService, with its own
		/// SOAPAction. The response element name in the return attribute must match what the server
		/// sends, or deserialization will not find the response.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/RegisterService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("RegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceResponse RegisterService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceRequest RegisterServiceRequest)
		{
			// As with every operation here, the name string is what ties this call to its
			// attributes, so it must stay in step with the method name.
			object[] results = this.Invoke("RegisterService", new object[] {
						RegisterServiceRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceResponse)(results[0]));
		}
        /// <summary>
        /// Asynchronous start of RegisterService. Pair it with EndRegisterService to get the
        /// response or any fault.
        /// </summary>
        public System.IAsyncResult BeginRegisterService(jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceRequest RegisterServiceRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RegisterService", new object[] {
                        RegisterServiceRequest}, callback, asyncState);
        }
        /// <summary>
        /// The cast assumes the server replied with a RegisterServiceResponse element. A different
        /// element would not deserialize into this type.
        /// </summary>
        public jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceResponse EndRegisterService(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.RegisterServiceResponse)(results[0]));
        }
		
		/// <summary>
		/// Ping uses the same request/response message pattern as the other operations, so even a
		/// liveness check sends and receives typed message objects.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Ping", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("PingResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.PingResponse Ping([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.PingRequest PingRequest)
		{
			// A failed or unreachable endpoint raises an exception from this Invoke, so callers
			// can treat a normal return as proof the service answered.
			object[] results = this.Invoke("Ping", new object[] {
						PingRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.PingResponse)(results[0]));
		}
        /// <summary>
        /// Asynchronous Ping, useful when a caller must not block a UI thread while checking the
        /// service.
        /// </summary>
        public System.IAsyncResult BeginPing(jaltaRen.EnterpriseServices.Communications.Messages.PingRequest PingRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Ping", new object[] {
                        PingRequest}, callback, asyncState);
        }
        /// <summary>
        /// Completes a BeginPing call on this same proxy instance.
        /// </summary>
        public jaltaRen.EnterpriseServices.Communications.Messages.PingResponse EndPing(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.PingResponse)(results[0]));
        }
		
		/// <summary>
		/// Sends a single message as one document/literal bare request, using the SendMessage
		/// SOAPAction.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/SendMessage", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("SendMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.SendMessageResponse SendMessage([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.SendMessageRequest SendMessageRequest)
		{
			object[] results = this.Invoke("SendMessage", new object[] {
						SendMessageRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.SendMessageResponse)(results[0]));
		}
        public System.IAsyncResult BeginSendMessage(jaltaRen.EnterpriseServices.Communications.Messages.SendMessageRequest SendMessageRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("SendMessage", new object[] {
                        SendMessageRequest}, callback, asyncState);
        }
        public jaltaRen.EnterpriseServices.Communications.Messages.SendMessageResponse EndSendMessage(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.SendMessageResponse)(results[0]));
        }
		
		/// <summary>
		/// FireEvent follows the same pattern, with its own SOAPAction and response element name.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/FireEvent", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("FireEventResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.FireEventResponse FireEvent([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.FireEventRequest FireEventRequest)
		{
			object[] results = this.Invoke("FireEvent", new object[] {
						FireEventRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.FireEventResponse)(results[0]));
		}
        public System.IAsyncResult BeginFireEvent(jaltaRen.EnterpriseServices.Communications.Messages.FireEventRequest FireEventRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("FireEvent", new object[] {
                        FireEventRequest}, callback, asyncState);
        }
        public jaltaRen.EnterpriseServices.Communications.Messages.FireEventResponse EndFireEvent(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.FireEventResponse)(results[0]));
        }
		
		/// <summary>
		/// UnSubscribe and Subscribe are separate operations with distinct request types, so each
		/// SOAPAction and element name must match its server-side counterpart exactly.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/UnSubscribe", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("UnSubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeResponse UnSubscribe([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeRequest UnSubscribeRequest)
		{
			object[] results = this.Invoke("UnSubscribe", new object[] {
						UnSubscribeRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeResponse)(results[0]));
		}
        public System.IAsyncResult BeginUnSubscribe(jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeRequest UnSubscribeRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("UnSubscribe", new object[] {
                        UnSubscribeRequest}, callback, asyncState);
        }
        public jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeResponse EndUnSubscribe(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.UnSubscribeResponse)(results[0]));
        }
		
		/// <summary>
		/// Subscribe request. The response type is SubscribeResponse, and the cast in each entry
		/// point relies on that.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Subscribe", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("SubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.EnterpriseServices.Communications.Messages.SubscribeResponse Subscribe([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.SubscribeRequest SubscribeRequest)
		{
			object[] results = this.Invoke("Subscribe", new object[] {
						SubscribeRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.SubscribeResponse)(results[0]));
		}
        public System.IAsyncResult BeginSubscribe(jaltaRen.EnterpriseServices.Communications.Messages.SubscribeRequest SubscribeRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Subscribe", new object[] {
                        SubscribeRequest}, callback, asyncState);
        }
        public jaltaRen.EnterpriseServices.Communications.Messages.SubscribeResponse EndSubscribe(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.SubscribeResponse)(results[0]));
        }
		
		/// <summary>
		/// Every method in this proxy serializes its request under the messages namespace from the
		/// parameter attribute, while the SOAPAction uses the communications namespace. Both must
		/// match the service description.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/BroadcastMessage", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("BroadcastMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageResponse BroadcastMessage([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageRequest BroadcastMessageRequest)
		{
			object[] results = this.Invoke("BroadcastMessage", new object[] {
						BroadcastMessageRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageResponse)(results[0]));
		}
		
		/// <summary>
		/// Starts the broadcast without waiting. The IAsyncResult must later be passed to
		/// EndBroadcastMessage to collect the result or any exception.
		/// </summary>
		public System.IAsyncResult BeginBroadcastMessage(jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageRequest BroadcastMessageRequest, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("BroadcastMessage", new object[] {
						BroadcastMessageRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// Completes a BeginBroadcastMessage call and returns its typed response.
		/// </summary>
		public jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageResponse EndBroadcastMessage(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Communications.Messages.BroadcastMessageResponse)(results[0]));
		}
		
		/// <summary>
		/// Requests the list of registered services. The result comes back wrapped in
		/// GetRegisteredServicesResponse, not as a bare collection.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/GetRegisteredServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetRegisteredServicesResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse GetRegisteredServices([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest GetRegisteredServicesRequest)
		{
			object[] results = this.Invoke("GetRegisteredServices", new object[] {
						GetRegisteredServicesRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse)(results[0]));
		}
		
		/// <summary>
		/// Asynchronous form of GetRegisteredServices, using the same operation-name string as the
		/// synchronous call.
		/// </summary>
		public System.IAsyncResult BeginGetRegisteredServices(jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest GetRegisteredServicesRequest, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetRegisteredServices", new object[] {
						GetRegisteredServicesRequest}, callback, asyncState);
		}
		
        /// <summary>
        /// Blocks until the matching BeginGetRegisteredServices call completes, then casts its
        /// single result.
        /// </summary>
        public jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse EndGetRegisteredServices(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse)(results[0]));
		}
		
		/// <summary>
		/// CancelSubscriptions is the last operation. It follows the same Invoke-and-cast pattern
		/// as the rest.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/CancelSubscriptions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("CancelSubscriptionsResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse CancelSubscriptions([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsRequest CancelSubscriptionsRequest)
		{
			object[] results = this.Invoke("CancelSubscriptions", new object[] {
						CancelSubscriptionsRequest});
			return ((jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse)(results[0]));
		}
		
		/// <summary>
		/// Begins CancelSubscriptions asynchronously. The callback and asyncState are forwarded
		/// unchanged to BeginInvoke.
		/// </summary>
		public System.IAsyncResult BeginCancelSubscriptions(jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsRequest CancelSubscriptionsRequest, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("CancelSubscriptions", new object[] {
						CancelSubscriptionsRequest}, callback, asyncState);
		}
		
        /// <summary>
        /// Completes the matching BeginCancelSubscriptions and returns its typed response.
        /// </summary>
        public jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse EndCancelSubscriptions(System.IAsyncResult asyncResult)
		{
			object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse)(results[0]));
		}
    }

    /// <summary>
    /// Adds no members of its own. Every IMessagingService member must therefore be met by the
    /// public methods inherited from MessagingServiceWebProxy. This lets callers hold the proxy
    /// through the interface type instead of the concrete proxy class.
    /// </summary>
    public class MessagingServiceWebProxyEx : MessagingServiceWebProxy, jaltaRen.EnterpriseServices.Communications.IMessagingService
    {
        public MessagingServiceWebProxyEx()
        {
        }
    }
}

namespace jaltaRen.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Event data carrying a received message
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class ReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the message carried by this event. It stays null when the parameterless
        /// constructor is used and nothing assigns Message.
        /// </summary>
        private jaltaRen.EnterpriseServices.Communications.Types.Message m_message;

        /// <summary>
        /// Parameterless constructor for serializers and callers that fill in Message afterwards.
        /// It leaves the message null.
        /// </summary>
        public ReceivedEventArgs() { }
        /// <summary>
        /// Constructor accepting the message
        /// </summary>
        /// <param name="message">the message to be received</param>
        public ReceivedEventArgs(jaltaRen.EnterpriseServices.Communications.Types.Message message)
        {
            // Stores the reference as given, with no copy and no null check, so a null message is
            // accepted.
            m_message = message;
        }

        /// <summary>
        /// DataMember marks Message for data-contract serialization. The class is also marked
        /// Serializable, so it can be serialized either way.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public jaltaRen.EnterpriseServices.Communications.Types.Message Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }
}
