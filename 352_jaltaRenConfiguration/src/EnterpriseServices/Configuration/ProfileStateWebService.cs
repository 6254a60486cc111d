/*
 * Publishes the profile-state operations as SOAP web methods. Each one forwards its request
 * unchanged to an IProfileStateService obtained from ServiceFactory and returns that service's
 * response as is. Every method uses bare parameters with fixed request and response element names,
 * so the XML shape clients see is set by these attributes and not by the method signatures.
 */
using System.Web;
using System.Web.Services;

using Microsoft.Web.Services3;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    /// <summary>
    /// Web Service wrapper around the ProfileStateService.  Enables us to use the same logic locally and remotely
    /// </summary>
    [WebServiceBinding(Name = "ProfileStateService", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/")]
    [Policy("pfSecurity")]
    public class ProfileStateWebService : System.Web.Services.WebService, IProfileStateService
    {
        /// <summary>
        /// A new service is obtained per web service instance, and ASMX creates one instance per
        /// request.
        /// </summary>
        public ProfileStateWebService()
        {
            m_svc = ServiceFactory.Configuration.CreateProfileStateService();
        }

        #region IProfileStateService Members

        /// <summary>
        /// Bare style makes the UpdateProfileStateRequest element the whole SOAP body part;
        /// renaming it or changing its namespace breaks existing clients.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("UpdateProfileStateResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public UpdateProfileStateResponse UpdateProfileState([System.Xml.Serialization.XmlElement("UpdateProfileStateRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] UpdateProfileStateRequest request)
        {
            // No checks are made here; a null request is passed on for the service to handle.
            return m_svc.UpdateProfileState(request);
        }

        /// <summary>
        /// The same element naming rule applies, with LoadProfileStateRequest and
        /// LoadProfileStateResponse as the fixed element names.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("LoadProfileStateResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public LoadProfileStateResponse LoadProfileState([System.Xml.Serialization.XmlElement("LoadProfileStateRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] LoadProfileStateRequest request)
        {
            return m_svc.LoadProfileState(request);
        }

        /// <summary>
        /// GetProfilesForUserRequest and GetProfilesForUserResponse are likewise fixed element
        /// names that clients depend on.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("GetProfilesForUserResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public GetProfilesForUserResponse GetProfilesForUser([System.Xml.Serialization.XmlElement("GetProfilesForUserRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] GetProfilesForUserRequest request)
        {
            return m_svc.GetProfilesForUser(request);
        }

        /// <summary>
        /// ProfileStateService ignores the request's contents, but clients must still send the
        /// element for the bare body to bind.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("LoadCardDesignsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public LoadCardDesignsResponse LoadCardDesigns([System.Xml.Serialization.XmlElement("LoadCardDesignsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] LoadCardDesignsRequest request)
        {
            return m_svc.LoadCardDesigns(request);
        }

        /// <summary>
        /// The changes travel inside the request's DataSet, so pending row states must survive XML
        /// serialization for the save to write anything.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElement("SaveCardDesignsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public SaveCardDesignsResponse SaveCardDesigns([System.Xml.Serialization.XmlElement("SaveCardDesignsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")] SaveCardDesignsRequest request)
        {
            return m_svc.SaveCardDesigns(request);
        }

        #endregion

        #region fields

        /// <summary>
        /// Held as the interface, so the factory may supply any implementation; every web method
        /// goes through it.
        /// </summary>
        private IProfileStateService m_svc;

        #endregion
    }
}
