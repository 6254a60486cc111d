/*
 * Exposes the work-item operations as an ASMX SOAP web service that only forwards calls. The
 * constructor asks ServiceFactory.Communications for an IWorkItemService implementation and keeps
 * it in m_svc. Every web method passes its request object straight to the same-named method on
 * that instance and returns its response unchanged, with no checks or translation of its own. The
 * attributes fix the wire contract: document-style SOAP with bare parameters, so each request and
 * response is a single body element in the messages namespace, and a WSE 3 policy named pfSecurity
 * is applied to the service.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
    /// <summary>
    /// The binding name and namespace here, together with the XmlElement names on each method,
    /// define the generated WSDL, so changing any of them changes what existing clients must send
    /// and expect.
    /// </summary>
    [WebServiceBinding(Name = "WorkItemService", Namespace = "http://www.vendor.example/es/2005/07/communications/")]
    [WebService(Namespace = "http://www.vendor.example/es/2005/07/communications/")]
    [PolicyAttribute("pfSecurity")]
    public class WorkItemWebService : System.Web.Services.WebService, IWorkItemService
    {
        /// <summary>
        /// Backing implementation for every operation; it is set once per instance in the
        /// constructor and never replaced.
        /// </summary>
        private IWorkItemService m_svc;

        /// <summary>
        /// ASP.NET creates a web-service instance for each request, so a new backing service is
        /// obtained from the factory for every call.
        /// </summary>
        public WorkItemWebService()
        {
            m_svc = ServiceFactory.Communications.CreateWorkItemService();
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AddResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.AddResponse Add([XmlElement("AddRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.AddRequest request)
        {
            // Delegates without catching, so any exception from the backing service reaches the
            // client as a SOAP fault.
            return m_svc.Add(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("AcquireResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.AcquireResponse Acquire([XmlElement("AcquireRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.AcquireRequest request)
        {
            return m_svc.Acquire(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ReleaseResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.ReleaseResponse Release([XmlElement("ReleaseRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.ReleaseRequest request)
        {
            return m_svc.Release(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CompleteResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.CompleteResponse Complete([XmlElement("CompleteRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.CompleteRequest request)
        {
            return m_svc.Complete(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CancelResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.CancelResponse Cancel([XmlElement("CancelRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.CancelRequest request)
        {
            return m_svc.Cancel(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.GetResponse Get([XmlElement("GetRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.GetRequest request)
        {
            return m_svc.Get(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.UpdateResponse Update([XmlElement("UpdateRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.UpdateRequest request)
        {
            return m_svc.Update(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CleanupResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.CleanupResponse Cleanup([XmlElement("CleanupRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.CleanupRequest request)
        {
            return m_svc.Cleanup(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("PurgeQueueResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.PurgeQueueResponse PurgeQueue([XmlElement("PurgeQueueRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.PurgeQueueRequest request)
        {
            // Like the other operations, PurgeQueue leaves all validation to the backing service
            // and passes even a null request through unchanged.
            return m_svc.PurgeQueue(request);
        }

        [System.Web.Services.WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAllForQueueResponse", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")]
        public Messages.GetAllForQueueResponse GetAllForQueue([XmlElement("GetAllForQueueRequest", Namespace = "http://www.vendor.example/es/2005/07/communications/messages/")] Messages.GetAllForQueueRequest request)
        {
            return m_svc.GetAllForQueue(request);
        }
    }
}
