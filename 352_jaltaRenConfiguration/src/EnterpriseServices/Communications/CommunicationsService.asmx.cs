/*
 * Exposes a SOAP web service in which every operation is a pass-through: each web method hands its
 * deserialized request to an IMessagingService instance created by a factory in the constructor,
 * and returns that instance's response unchanged. The class attributes fix the binding name and
 * namespace and attach the WSE policy "pfSecurity", whose assertions filter incoming and outgoing
 * messages around these methods. Each method uses bare document-style parameters with explicit
 * element names. As a result, the request and response elements sit directly in the SOAP body
 * under the messages namespace, with no wrapping operation element. The only state the methods
 * share is the delegate held in m_svc.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using WS = Microsoft.Web.Services3;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
	/// <summary>
	/// The binding name and namespace set the service's WSDL identity. The Policy attribute names
	/// the configured WSE policy "pfSecurity", so its assertions process every SOAP message before
	/// and after these methods.
	/// </summary>
	[WebServiceBinding(Name="MessagingService", Namespace="http://www.jaltaren.com/es/2005/07/communications/"),
    WebService(Namespace="http://www.jaltaren.com/es/2005/07/communications/"),
    WS.Policy( "pfSecurity" )]
	public class MessagingWebService : System.Web.Services.WebService, IMessagingService
	{
		#region private variables
		

		/// <summary>
		/// Receives every call. It is set once in the constructor and never replaced, so all ten
		/// web methods use the same implementation for the life of this instance.
		/// </summary>
		private IMessagingService m_svc;
		#endregion

		#region constructors

		/// <summary>
		/// ASP.NET creates a new instance of an ASMX service class for each request, so this
		/// factory call runs once per request. If it throws, the request fails before any web
		/// method runs.
		/// </summary>
		public MessagingWebService()
		{
			m_svc =
				jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Communications.CreateMessagingService();
		}

		#endregion

		#region methods

        /// <summary>
        /// The bare parameter style makes the FireEventRequest element itself the body child.
        /// Changing the XmlElement names or namespace on the parameter or return value changes the
        /// wire contract that clients must follow.
        /// </summary>
        [WebMethod(MessageName="FireEvent")]
        [SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return:XmlElement("FireEventResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventResponse FireEvent([XmlElement("FireEventRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.FireEventRequest request)
        {
            // Nothing is validated or transformed here. Whatever the serializer produced is passed
            // straight to the implementation, and any exception it throws surfaces to the caller
            // as a SOAP fault.
            return m_svc.FireEvent(request);
        }

		[WebMethod(MessageName="SendMessage")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("SendMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse SendMessage([XmlElement("SendMessageRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest request)
		{		
            // This uses the same pass-through pattern as FireEvent; the returned object is
            // serialized as the SendMessageResponse element.
            return m_svc.SendMessage(request);
		}

		[WebMethod(MessageName="UnSubscribe")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("UnSubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeResponse UnSubscribe([XmlElement("UnSubscribeRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnSubscribeRequest request)
		{		
            // Unsubscription is handled entirely by the implementation, and this class keeps no
            // subscription state of its own.
            return m_svc.UnSubscribe(request);			
		}

		[WebMethod(MessageName="Subscribe")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("SubscribeResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeResponse Subscribe([XmlElement("SubscribeRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SubscribeRequest request)
		{		
            return m_svc.Subscribe(request);			
		}

		[WebMethod(MessageName="UnRegisterService")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("UnRegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceResponse UnRegisterService([XmlElement("UnRegisterServiceRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.UnRegisterServiceRequest request)
		{		
			return m_svc.UnRegisterService(request);
		}

		[WebMethod(MessageName="Ping")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("PingResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingResponse Ping([XmlElement("PingRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.PingRequest request)
		{
			// Ping goes through the same factory-created implementation and the same policy
			// pipeline as the other operations.
			return m_svc.Ping(request);
		}

		[WebMethod(MessageName="RegisterService")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("RegisterServiceResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceResponse RegisterService([XmlElement("RegisterServiceRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.RegisterServiceRequest request)
		{
			// Because m_svc is recreated on each request, any registration that must outlast one
			// call has to be held by the factory or the implementation, not by this class.
			return m_svc.RegisterService(request);
		}

		[WebMethod(MessageName="BroadcastMessage")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("BroadcastMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageResponse BroadcastMessage([XmlElement("BroadcastMessageRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.BroadcastMessageRequest request)
		{		
			return m_svc.BroadcastMessage(request);
		}

		[WebMethod(MessageName="GetRegisteredServices")]
		[SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return:XmlElement("GetRegisteredServicesResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse GetRegisteredServices([XmlElement("GetRegisteredServicesRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest request)
		{		
			return m_svc.GetRegisteredServices(request);
		}

		#endregion

        /// <summary>
        /// This method sits outside the methods region but follows the same bare-parameter
        /// pass-through pattern, with its own request and response element names.
        /// </summary>
        [WebMethod(MessageName = "CancelSubscriptions")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("CancelSubscriptionsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsResponse CancelSubscriptions([XmlElement("CancelSubscriptionsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]  jaltaRen.Configuration.EnterpriseServices.Communications.Messages.CancelSubscriptionsRequest request)
        {
            return m_svc.CancelSubscriptions(request);
        }

    }

   
}
