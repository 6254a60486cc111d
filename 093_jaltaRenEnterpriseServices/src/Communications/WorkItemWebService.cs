/*
 * Exposes the work item operations as a SOAP web service. Each web method takes a document-style
 * request message and hands it unchanged to an IWorkItemService. That service comes from the
 * client service factory at construction, and its response is returned as the reply body. The
 * class implements IWorkItemService itself, so it offers exactly the operations of the object it
 * forwards to. The only state is that one delegate.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Communications.Messages;
using Microsoft.Web.Services3;

namespace jaltaRen.EnterpriseServices.Communications
{
	/// <summary>
	/// Binding and service share one namespace, which becomes the target namespace of the generated
	/// WSDL and the prefix of each SOAP action. Message bodies use a separate messages namespace,
	/// set on every parameter and return value. The named WSE policy attribute below attaches that
	/// policy to this service's messages.
	/// </summary>
	[WebServiceBinding(Name="WorkItemService",Namespace="http://www.jaltaren.com/es/2005/07/communications/")]
	[WebService(Namespace="http://www.jaltaren.com/es/2005/07/communications/")]
	[Policy("pfSecurity")]
	public class WorkItemWebService : System.Web.Services.WebService, IWorkItemService
	{
		/// <summary>
		/// Target of every call. It is assigned once in the constructor and never replaced, so all
		/// web methods of one instance share it.
		/// </summary>
		private IWorkItemService m_svc = null;

		/// <summary>
		/// ASP.NET normally creates a new web service object for each request, so the factory call
		/// below runs once per call. An exception from it fails the request before any web method
		/// runs.
		/// </summary>
		public WorkItemWebService()
		{
			m_svc = Client.ServiceFactory.Communications.CreateWorkItemService();
		}

		/// <summary>
		/// Bare parameter style makes the request element the whole SOAP body content, with no
		/// wrapper element named after the method. The XmlElement attributes fix the element names
		/// and namespace used on the wire, so renaming the C# parameters or types does not change
		/// the messages.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("AddResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.AddResponse Add([System.Xml.Serialization.XmlElement("AddRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.AddRequest request)
		{
			// The deserialized request is passed through untouched, so a null request reaches
			// m_svc as is. Any exception it throws is returned to the caller as a SOAP fault.
			return m_svc.Add(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("AcquireResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.AcquireResponse Acquire([System.Xml.Serialization.XmlElement("AcquireRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.AcquireRequest request)
		{
			return m_svc.Acquire(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("ReleaseResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.ReleaseResponse Release([System.Xml.Serialization.XmlElement("ReleaseRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.ReleaseRequest request)
		{
			return m_svc.Release(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("CompleteResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.CompleteResponse Complete([System.Xml.Serialization.XmlElement("CompleteRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.CompleteRequest request)
		{
			// Any state change behind this call belongs to m_svc; this class adds no checks or
			// ordering between operations.
			return m_svc.Complete(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("CancelResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.CancelResponse Cancel([System.Xml.Serialization.XmlElement("CancelRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.CancelRequest request)
		{
			return m_svc.Cancel(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("GetResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.GetResponse Get([System.Xml.Serialization.XmlElement("GetRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.GetRequest request)
		{
			return m_svc.Get(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("UpdateResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.UpdateResponse Update([System.Xml.Serialization.XmlElement("UpdateRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.UpdateRequest request)
		{
			return m_svc.Update(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("CleanupResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.CleanupResponse Cleanup([System.Xml.Serialization.XmlElement("CleanupRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.CleanupRequest request)
		{
			return m_svc.Cleanup(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("PurgeQueueResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.PurgeQueueResponse PurgeQueue([System.Xml.Serialization.XmlElement("PurgeQueueRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.PurgeQueueRequest request)
		{
			// The result is whatever m_svc returns; nothing here inspects or alters the response
			// before it is serialized as PurgeQueueResponse.
			return m_svc.PurgeQueue(request);
		}

		[WebMethod]
		[SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)] 
		[return: System.Xml.Serialization.XmlElement("GetAllForQueueResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
		public Communications.Messages.GetAllForQueueResponse GetAllForQueue([System.Xml.Serialization.XmlElement("GetAllForQueueRequest", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] Communications.Messages.GetAllForQueueRequest request)
		{
			// Last forwarded operation. Because the class implements IWorkItemService, any
			// operation added to that interface needs a matching forwarding method here, with its
			// own request and response element names.
			return m_svc.GetAllForQueue(request);
		}
	}
}
