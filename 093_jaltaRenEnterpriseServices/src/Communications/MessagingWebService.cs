/*
 * Exposes a set of messaging operations as an ASMX SOAP service. The operations are events, direct
 * and broadcast messages, subscriptions, service registration, registry queries and ping. Every
 * web method hands its request unchanged to an inner IMessagingService built by the client-side
 * service factory, and returns that service's response as is. The class also implements
 * IMessagingService itself, so callers can treat the web front and the inner service the same way.
 * The WSE 3 policy named "pfSecurity" is attached to the service as a whole, so its filters run
 * around every operation.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Communications;
using System.Web.Services.Protocols;
using System.Web.Services;
using Microsoft.Web.Services3;

namespace jaltaRen.EnterpriseServices.Communications
{
    [WebServiceBindingAttribute(Name = "MessagingService", Namespace = "http://www.jaltaren.com/es/2005/07/communications/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/communications/")]
    [PolicyAttribute("pfSecurity")]
    public class MessagingWebService : System.Web.Services.WebService, IMessagingService
    {
        /// <summary>
        /// The inner service that every web method calls. It is set once in the constructor and
        /// never replaced. If the factory returns null, each operation fails with a
        /// NullReferenceException.
        /// </summary>
        private IMessagingService m_svc = null;
        /// <summary>
        /// ASMX creates a new service object for each incoming call, so the factory runs once per
        /// request, not once per application.
        /// </summary>
        public MessagingWebService()
            : base()
        {
            m_svc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Communications.CreateMessagingService();
        }

        /// <summary>
        /// Bare document style means the FireEventRequest element itself is the SOAP body, with no
        /// wrapper named after the method. The response goes out as a FireEventResponse element.
        /// Renaming these elements or namespaces changes the wire format that existing clients
        /// expect.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("FireEventResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public FireEventResponse FireEvent([XmlElement("FireEventRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] FireEventRequest request)
        {
            // Exceptions from the inner service are not caught here. ASMX turns them into SOAP
            // faults for the caller.
            return m_svc.FireEvent(request);
        }
        /// <summary>
        /// Same bare pattern as FireEvent, with SendMessageRequest and SendMessageResponse as the
        /// body elements.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("SendMessageResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public SendMessageResponse SendMessage([XmlElement("SendMessageRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] SendMessageRequest request)
        {
            return m_svc.SendMessage(request);
        }
        /// <summary>
        /// Removes a subscription by passing the request straight to the inner service. The shown
        /// code adds no checks of its own.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("UnSubscribeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public UnSubscribeResponse UnSubscribe([XmlElement("UnSubscribeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] UnSubscribeRequest request)
        {
            return m_svc.UnSubscribe(request);
        }
        /// <summary>
        /// Subscribe and UnSubscribe share the messages namespace and bare style, so their request
        /// elements must match what the inner service's message types expect.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("SubscribeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public SubscribeResponse Subscribe([XmlElement("SubscribeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] SubscribeRequest request)
        {
            return m_svc.Subscribe(request);
        }
        /// <summary>
        /// Forwards service deregistration unchanged.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("UnRegisterServiceResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public UnRegisterServiceResponse UnRegisterService([XmlElement("UnRegisterServiceRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] UnRegisterServiceRequest request)
        {
            return m_svc.UnRegisterService(request);
        }
        /// <summary>
        /// Ping is handled by the inner service, like every other operation. A reply shows that
        /// both this endpoint and the factory-built service respond.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("PingResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public PingResponse Ping([XmlElement("PingRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] PingRequest request)
        {
            return m_svc.Ping(request);
        }
        /// <summary>
        /// Forwards service registration unchanged.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("RegisterServiceResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public RegisterServiceResponse RegisterService([XmlElement("RegisterServiceRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] RegisterServiceRequest request)
        {
            return m_svc.RegisterService(request);
        }
        /// <summary>
        /// Forwards broadcast requests unchanged; any fan-out to recipients is done by the inner
        /// service.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("BroadcastMessageResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public BroadcastMessageResponse BroadcastMessage([XmlElement("BroadcastMessageRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] BroadcastMessageRequest request)
        {
            return m_svc.BroadcastMessage(request);
        }
        /// <summary>
        /// Returns whatever list of registered services the inner service produces for the request.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("GetRegisteredServicesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public GetRegisteredServicesResponse GetRegisteredServices([XmlElement("GetRegisteredServicesRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] GetRegisteredServicesRequest request)
        {
            return m_svc.GetRegisteredServices(request);
        }
        /// <summary>
        /// Forwards subscription cancellation unchanged, using the same bare request and response
        /// elements as the other operations.
        /// </summary>
        [WebMethod()]
        [return: XmlElement("CancelSubscriptionsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public CancelSubscriptionsResponse CancelSubscriptions([XmlElement("CancelSubscriptionsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] CancelSubscriptionsRequest request)
        {
            return m_svc.CancelSubscriptions(request);
        }
    }
}
