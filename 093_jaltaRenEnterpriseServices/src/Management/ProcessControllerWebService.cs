/*
 * Exposes the process controller as an ASMX SOAP web service under the WSE 3 policy named
 * pfSecurity, passing each call unchanged to an IProcessControllerService created by
 * ServiceFactory. Every method uses bare document-style SOAP, so each request and response object
 * is itself the body element, named and namespaced by its XmlElement attribute.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Management.Messages;

namespace jaltaRen.EnterpriseServices.Management
{
    [WebServiceBinding(Name = "ProcessControllerService", Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [Policy("pfSecurity")]
    public class ProcessControllerWebService : WebService, IProcessControllerService
    {
        private IProcessControllerService m_svc;

        /// <summary>
        /// ASMX creates a web service instance for each request, so the inner controller is created
        /// fresh per call as well.
        /// </summary>
        public ProcessControllerWebService() : base()
        {
            m_svc = ServiceFactory.Management.CreateProcessControllerService();
        }

        /// <summary>
        /// With bare parameter style, renaming the XmlElement or changing its namespace changes the
        /// wire contract that existing clients send and expect.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("StartResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public StartResponse Start([XmlElement("StartRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] StartRequest request)
        {
            // Failures come back inside the response's error fields rather than as SOAP faults,
            // because the inner service catches them.
            return m_svc.Start(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("StopResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public StopResponse Stop([XmlElement("StopRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] StopRequest request)
        {
            return m_svc.Stop(request);
        }

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("RestartResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public RestartResponse Restart([XmlElement("RestartRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RestartRequest request)
        {
            // A null request is the exception: Restart throws ArgumentNullException, which
            // surfaces to the client as a fault.
            return m_svc.Restart(request);
        }

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("GetProcessesResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetProcessesResponse GetProcesses([XmlElement("GetProcessesRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetProcessesRequest request)
        {
            return m_svc.GetProcesses(request);
        }
    }
}
