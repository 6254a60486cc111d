/*
 * Exposes MultiMediaService as a SOAP web method by passing each call straight to a service object
 * built by ServiceFactory. The web service holds no logic of its own, so its results and errors
 * are exactly those of the underlying service.
 */
using System.Web;
using System.Web.Services;

using Microsoft.Web.Services3;

using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    [WebServiceBinding(Name = "MultiMediaService", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [Microsoft.Web.Services3.Policy("pfSecurity")]
    public class MultiMediaWebService : WebService, IMultiMediaService
    {
        public MultiMediaWebService()
        {
            // ASMX creates a new instance per request, so a fresh service is built for each call.
            m_svc = ServiceFactory.Configuration.CreateMultiMediaService();
        }

        #region methods

        /// <summary>
        /// Bare style makes the request element itself the SOAP body part, so its element name and
        /// namespace must match what clients send.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetClientHistoryResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryResponse GetClientHistory([System.Xml.Serialization.XmlElement("GetClientHistoryRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] Messages.GetClientHistoryRequest request)
        {
            return m_svc.GetClientHistory(request);
        }

        #endregion

        #region Fire Events

        /// <summary>
        /// This method has no WebMethod attribute, so only in-process code holding this object can
        /// call it.
        /// </summary>
        public void FireWallboardNetworkCommand(Types.WallboardNetworkCommandEventArgs e)
        {
            m_svc.FireWallboardNetworkCommand(e);
        }

        #endregion

        #region fields

        private jaltaRen.Configuration.EnterpriseServices.Client.Configuration.MultiMediaService m_svc;

        #endregion
    }
}
