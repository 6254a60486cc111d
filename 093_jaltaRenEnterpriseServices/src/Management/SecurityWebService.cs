/*
 * Exposes login and logout as a SOAP web service by forwarding each call to an ISecurityService
 * that the client service factory creates. The constructor fetches that inner service for each
 * instance, and each web method passes its request through unchanged and returns the inner result
 * as it is.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Management.Messages;
using Microsoft.Web.Services3;

namespace jaltaRen.EnterpriseServices.Management
{
    /// <summary>
    /// The service and binding share the management namespace, while the request and response
    /// elements use the separate messages namespace declared on each method.
    /// </summary>
    [WebServiceAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/management/"),
     WebServiceBinding(Name = "SecurityService", Namespace = "http://www.jaltaren.com/es/2005/07/management/"),
     PolicyAttribute("TimeStampPolicy")]
    public class SecurityWebService : System.Web.Services.WebService, ISecurityService
    {
        /// <summary>
        /// Inner service that every web method delegates to; it is assigned only in the
        /// constructor.
        /// </summary>
        ISecurityService m_svc;

        public SecurityWebService()
        {
            m_svc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Management.CreateSecurityService();
        }

        [System.Web.Services.WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("LoginResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public LoginResponse Login([System.Xml.Serialization.XmlElementAttribute("LoginRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] LoginRequest request)
        {
            return m_svc.Login(request);
        }

        [System.Web.Services.WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("LogoutResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public LogoutResponse Logout([System.Xml.Serialization.XmlElementAttribute("LogoutRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] LogoutRequest request)
        {
            return m_svc.Logout(request);
        }

    }
}
