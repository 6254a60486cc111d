/*
 * Gives clients a typed SOAP proxy for the messaging service's operations. These cover registering
 * and unregistering services, pinging, sending and broadcasting messages, firing events,
 * subscribing, unsubscribing, cancelling subscriptions and listing registered services. Each
 * operation has a blocking method and a Begin/End pair. All three forms pass one request object to
 * the inherited Invoke or BeginInvoke/EndInvoke, which write it as the whole SOAP body and read
 * the reply back as the matching response type. The only state the methods share is the inherited
 * endpoint Url, which the constructor sets to a local default. A subclass adds the
 * IMessagingService interface so callers can depend on that contract rather than on this class.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications {

    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using Microsoft.Web.Services3;
    using System.Web.Services.Description;
    using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Communications;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin forwarding methods, and
    /// DesignerCategory opens the class in code view rather than a designer. The binding attribute
    /// names the service-description binding and namespace that every operation below belongs to,
    /// so both must match what the server publishes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MessagingServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/communications/")]
    public class MessagingServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <summary>
        /// The base constructor runs first. Afterwards the proxy targets a default address on the
        /// local machine, so callers need to assign Url before the first call whenever the service
        /// is hosted elsewhere.
        /// </summary>
        public MessagingServiceWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/Communications/MessagingService.as" +
                "mx";
        }
        
        /// <summary>
        /// The first attribute argument is the SOAPAction header value the server dispatches on.
        /// Literal use means the message follows the XML schema with no SOAP encoding. Bare style
        /// makes the request object itself the only child of the SOAP body, which is why each
        /// operation takes exactly one parameter. The return attribute names the response element
        /// the reply must carry for deserialization to succeed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/UnRegisterService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UnRegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse UnRegisterService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceRequest UnRegisterServiceRequest) {
            // Invoke looks up this method's SOAP metadata by the name passed here, so the string
            // must stay equal to the method name, and the array order must match the parameter
            // order. A SOAP fault surfaces here as a SoapException and a transport failure as a
            // WebException.
            object[] results = this.Invoke("UnRegisterService", new object[] {
                        UnRegisterServiceRequest});
            // results[0] holds the deserialized return value. With no out parameters it is the
            // only entry, and the cast assumes the serializer produced the declared response type.
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking and returns at once. The callback runs when the
        /// reply or a failure arrives, and asyncState comes back through the result's AsyncState
        /// property.
        /// </summary>
        public System.IAsyncResult BeginUnRegisterService(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceRequest UnRegisterServiceRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnRegisterService", new object[] {
                        UnRegisterServiceRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs only with BeginUnRegisterService. The IAsyncResult passed in must be the one that
        /// call returned.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse EndUnRegisterService(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet and rethrows any failure it met. A
            // fault therefore appears here rather than at the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse)(results[0]));
        }
        
        /// <summary>
        /// Same SOAP settings as the other operations. The parameter's XmlElement attribute gives a
        /// namespace but no element name, so the element on the wire takes the parameter's name.
        /// Renaming RegisterServiceRequest would change the XML sent to the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/RegisterService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceResponse RegisterService([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceRequest RegisterServiceRequest) {
            // Invoke serializes the request into the body posted to Url and blocks the calling
            // thread until the whole response has been read and deserialized.
            object[] results = this.Invoke("RegisterService", new object[] {
                        RegisterServiceRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceResponse)(results[0]));
        }
        
        /// <summary>
        /// BeginInvoke finds its metadata by the same operation name as the blocking method, so the
        /// two strings have to stay in step.
        /// </summary>
        public System.IAsyncResult BeginRegisterService(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceRequest RegisterServiceRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterService", new object[] {
                        RegisterServiceRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the reply deserialized to anything other than
        /// RegisterServiceResponse.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceResponse EndRegisterService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceResponse)(results[0]));
        }
        
        /// <summary>
        /// A successful Ping means the endpoint at Url answered with a PingResponse element. Any
        /// failure is thrown rather than returned as a value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Ping", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PingResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingResponse Ping([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingRequest PingRequest) {
            // Runs the full serialize, send, receive and deserialize round trip, so it goes
            // through the same endpoint, headers and settings as every other operation.
            object[] results = this.Invoke("Ping", new object[] {
                        PingRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingResponse)(results[0]));
        }
        
        /// <summary>
        /// The callback may run on a different thread from the caller. Code it triggers must not
        /// assume the caller's thread.
        /// </summary>
        public System.IAsyncResult BeginPing(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingRequest PingRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Ping", new object[] {
                        PingRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Call once per BeginPing. The returned response is the same type the blocking Ping
        /// yields.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingResponse EndPing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingResponse)(results[0]));
        }
        
        /// <summary>
        /// SendMessage differs from BroadcastMessage only in its request and response element types
        /// and its SOAPAction. The proxy treats both the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/SendMessage", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse SendMessage([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest SendMessageRequest) {
            // The request travels as the body element named after the parameter, in the messages
            // namespace declared on it.
            object[] results = this.Invoke("SendMessage", new object[] {
                        SendMessageRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse)(results[0]));
        }
        
        /// <summary>
        /// Each Begin call keeps its own request and state inside the returned IAsyncResult.
        /// Several sends can be in flight on one proxy, each finished by its own EndSendMessage.
        /// </summary>
        public System.IAsyncResult BeginSendMessage(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest SendMessageRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        SendMessageRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until that particular send completes. Calling it before the callback fires simply
        /// waits.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse EndSendMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse)(results[0]));
        }
        
        /// <summary>
        /// The SOAPAction value ends in FireEvent. Changing it without the server side leaves the
        /// server unable to dispatch the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/FireEvent", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("FireEventResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventResponse FireEvent([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventRequest FireEventRequest) {
            // The response is still read and deserialized before this returns, so the call does
            // not behave as fire-and-forget.
            object[] results = this.Invoke("FireEvent", new object[] {
                        FireEventRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventResponse)(results[0]));
        }
        
        /// <summary>
        /// Gives an asynchronous form of FireEvent. The work is not done until EndFireEvent is
        /// called with this result.
        /// </summary>
        public System.IAsyncResult BeginFireEvent(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventRequest FireEventRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FireEvent", new object[] {
                        FireEventRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any SoapException or WebException raised while the asynchronous call ran.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventResponse EndFireEvent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventResponse)(results[0]));
        }
        
        /// <summary>
        /// The reverse of Subscribe below. The proxy does nothing to check that a matching
        /// Subscribe was made earlier, so that rule, if any, lives on the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/UnSubscribe", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UnSubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeResponse UnSubscribe([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeRequest UnSubscribeRequest) {
            // The single request object is the whole payload. Any identifying data must already be
            // set on UnSubscribeRequest before this call.
            object[] results = this.Invoke("UnSubscribe", new object[] {
                        UnSubscribeRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeResponse)(results[0]));
        }
        
        /// <summary>
        /// Pairs with EndUnSubscribe.
        /// </summary>
        public System.IAsyncResult BeginUnSubscribe(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeRequest UnSubscribeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnSubscribe", new object[] {
                        UnSubscribeRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// results has the same one-entry layout as in the blocking form.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeResponse EndUnSubscribe(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeResponse)(results[0]));
        }
        
        /// <summary>
        /// The return attribute expects a SubscribeResponse element in the messages namespace. A
        /// reply with another element name does not deserialize into this type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Subscribe", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeResponse Subscribe([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeRequest SubscribeRequest) {
            // Blocks the caller for the whole network round trip. UI threads can use
            // BeginSubscribe instead.
            object[] results = this.Invoke("Subscribe", new object[] {
                        SubscribeRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeResponse)(results[0]));
        }
        
        /// <summary>
        /// asyncState is handed back unchanged through the result's AsyncState property, which lets
        /// a callback tell concurrent subscriptions apart.
        /// </summary>
        public System.IAsyncResult BeginSubscribe(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeRequest SubscribeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Subscribe", new object[] {
                        SubscribeRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the result from BeginSubscribe and not one from another operation, because
        /// EndInvoke only returns the raw result array.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeResponse EndSubscribe(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeResponse)(results[0]));
        }
        
        /// <summary>
        /// Like SendMessage, this sends exactly one request object per call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/BroadcastMessage", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("BroadcastMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageResponse BroadcastMessage([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageRequest BroadcastMessageRequest) {
            // The operation name string picks the BroadcastMessage metadata, including its
            // SOAPAction and its response element name.
            object[] results = this.Invoke("BroadcastMessage", new object[] {
                        BroadcastMessageRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageResponse)(results[0]));
        }
        
        /// <summary>
        /// Returns before the request is written to the network. Send failures show up only in
        /// EndBroadcastMessage.
        /// </summary>
        public System.IAsyncResult BeginBroadcastMessage(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageRequest BroadcastMessageRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BroadcastMessage", new object[] {
                        BroadcastMessageRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the first result entry to BroadcastMessageResponse, as the blocking form does.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageResponse EndBroadcastMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageResponse)(results[0]));
        }
        
        /// <summary>
        /// Takes a request object even though it only queries. Bare style needs exactly one body
        /// element, so an otherwise empty request still has to be passed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/GetRegisteredServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRegisteredServicesResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse GetRegisteredServices([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest GetRegisteredServicesRequest) {
            // The list of registered services arrives inside the deserialized response object, not
            // as a separate return value.
            object[] results = this.Invoke("GetRegisteredServices", new object[] {
                        GetRegisteredServicesRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse)(results[0]));
        }
        
        /// <summary>
        /// Pairs with EndGetRegisteredServices.
        /// </summary>
        public System.IAsyncResult BeginGetRegisteredServices(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest GetRegisteredServicesRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRegisteredServices", new object[] {
                        GetRegisteredServicesRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed and rethrows any failure from the call.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse EndGetRegisteredServices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse)(results[0]));
        }
        
        /// <summary>
        /// The plural name is carried into the SOAPAction and into both element names, so it must
        /// match the server's contract exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/CancelSubscriptions", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelSubscriptionsResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse CancelSubscriptions([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsRequest CancelSubscriptionsRequest) {
            // Same Invoke path as the other operations. The method name string must stay equal to
            // CancelSubscriptions.
            object[] results = this.Invoke("CancelSubscriptions", new object[] {
                        CancelSubscriptionsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse)(results[0]));
        }
        
        /// <summary>
        /// Pairs with EndCancelSubscriptions.
        /// </summary>
        public System.IAsyncResult BeginCancelSubscriptions(jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsRequest CancelSubscriptionsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelSubscriptions", new object[] {
                        CancelSubscriptionsRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// The last of the End methods. Like the others, it adds nothing beyond a cast of the first
        /// result entry.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse EndCancelSubscriptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse)(results[0]));
        }
    }

    /// <summary>
    /// Declares no members of its own, so IMessagingService has to be satisfied entirely by the
    /// public methods inherited from MessagingServiceWebProxy. Renaming or retyping any of them
    /// breaks this interface implementation.
    /// </summary>
    public class MessagingServiceWebProxyEx : MessagingServiceWebProxy, IMessagingService
    {
		/// <summary>
		/// The implicit base call runs MessagingServiceWebProxy's constructor, so this type starts
		/// with the same default Url.
		/// </summary>
		public MessagingServiceWebProxyEx() { }	
    }
}
