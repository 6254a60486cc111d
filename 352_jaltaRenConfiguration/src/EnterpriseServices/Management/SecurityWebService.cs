/*
 * Publishes login, logout and authorization-data requests as an ASMX SOAP web service. Each call
 * is forwarded unchanged to an ISecurityService obtained from the management service factory, and
 * its response is returned as is. Every web method uses bare document style, so the request
 * message element is the SOAP body's direct child, and its element names and namespaces form the
 * wire contract. The class also implements ISecurityService itself and keeps no state beyond the
 * inner service.
 */
using Microsoft.Web.Services3;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Web.Services;
using jaltaRen.Framework.Common;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    [WebServiceBinding(Name = "SecurityService", Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [Microsoft.Web.Services3.Policy("TimeStampPolicy")]
    public class SecurityWebService : System.Web.Services.WebService, ISecurityService
    {
        /// <summary>
        /// Inner implementation that all three web methods delegate to; it is assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private ISecurityService m_svc;

        public SecurityWebService()
        {
            // ASMX builds a new service instance for each request, so this factory call runs once
            // per incoming call.
            m_svc = ServiceFactory.Management.CreateSecurityService();
        }

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LoginResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public LoginResponse Login([XmlElement("LoginRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] LoginRequest request)
        {
            return m_svc.Login(request);
        }

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("LogoutResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public LogoutResponse Logout([XmlElement("LogoutRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] LogoutRequest request)
        {
            return m_svc.Logout(request);
        }

        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetAuthorizationDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetAuthorizationDataResponse GetAuthorizationData([XmlElement("GetAuthorizationDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] GetAuthorizationDataRequest request)
        {
            return m_svc.GetAuthorizationData(request);
        }
    }
}
