/*
 * Exposes the license operations as an ASMX SOAP web service under the WSE "pfSecurity" policy,
 * adding no logic of its own. Each web method forwards the request unchanged to an ILicenseService
 * client obtained from the service factory and returns that service's response as is. Nothing is
 * caught here, so errors the service reports arrive in the response's HasErrors and Error fields,
 * while exceptions thrown by the client propagate to the caller.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Management {
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ServiceModel;
    using Microsoft.Web.Services3;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using WS = jaltaRen.Configuration.EnterpriseServices;
    
    /// <summary>
    /// The service and binding share one namespace, while the request and response elements use the
    /// separate messages namespace set on each method.
    /// </summary>
    [WebService(Namespace = "http://www.vendor.example/es/2005/07/management/")]
    [WebServiceBinding(
        Name = "LicensingService",
        Namespace = "http://www.vendor.example/es/2005/07/management/"
        )]
    [Microsoft.Web.Services3.PolicyAttribute("pfSecurity")]
    public class LicensingWebService : System.Web.Services.WebService, ILicenseService {

        /// <summary>
        /// Client for the underlying license service; every web method delegates to it.
        /// </summary>
        private ILicenseService m_svc;

        /// <summary>
        /// ASMX creates a new instance for each request, so a fresh client is made for every call.
        /// </summary>
        public LicensingWebService() {
            m_svc = WS.Client.ServiceFactory.Management.CreateLicensingService();
        }

        #region ILicenseService Members

        /// <summary>
        /// Bare parameter style makes the request element the whole SOAP body, named by the
        /// XmlElement attribute on the parameter; the response element is named the same way by the
        /// return attribute.
        /// </summary>
        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("GetLicenseInformationResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public GetLicenseInformationResponse GetLicenseInformation([System.Xml.Serialization.XmlElement("GetLicenseInformationRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]GetLicenseInformationRequest request) {
            return this.m_svc.GetLicenseInformation(request);
        }

        /// <summary>
        /// The day count passes through unchanged, and the typed data set comes back inside the
        /// response.
        /// </summary>
        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("GetLicenseViolationDataResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public GetLicenseViolationDataResponse GetLicenseViolationData ([System.Xml.Serialization.XmlElement("GetLicenseViolationDataRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]GetLicenseViolationDataRequest request) {
            return this.m_svc.GetLicenseViolationData(request);
        }

        /// <summary>
        /// The violation checks and reports run in the underlying service, not in this web service.
        /// </summary>
        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("ReloadLicenseInformationResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public ReloadLicenseInformationResponse ReloadLicenseInformation([System.Xml.Serialization.XmlElement("ReloadLicenseInformationRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]ReloadLicenseInformationRequest request) {
            return this.m_svc.ReloadLicenseInformation(request);
        }

        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("ReportLicenseViolationResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public ReportLicenseViolationResponse ReportLicenseViolation([System.Xml.Serialization.XmlElement("ReportLicenseViolationRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]ReportLicenseViolationRequest request) {
            return this.m_svc.ReportLicenseViolation(request);
        }

        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("RegisterSoftwareResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public RegisterSoftwareResponse RegisterSoftware([System.Xml.Serialization.XmlElement("RegisterSoftwareRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]RegisterSoftwareRequest request) {
            return this.m_svc.RegisterSoftware(request);
        }

        /// <summary>
        /// Whatever result code and description the service produced are returned without
        /// interpretation.
        /// </summary>
        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("UpdateLicenseResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public UpdateLicenseResponse UpdateLicense([System.Xml.Serialization.XmlElement("UpdateLicenseRequest", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]UpdateLicenseRequest aRequest) {
            return this.m_svc.UpdateLicense(aRequest);
        }

        /// <summary>
        /// Unlike the other methods, this parameter's XmlElement gives no name, so the request
        /// element takes the parameter name aRequest.
        /// </summary>
        [WebMethod()]
        [return: System.Xml.Serialization.XmlElement("GetActivationServerTimeResponse", Namespace = "http://www.vendor.example/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        public GetActivationServerTimeResponse GetActivationServerTime([System.Xml.Serialization.XmlElement(Namespace = "http://www.vendor.example/es/2005/07/management/messages/")] GetActivationServerTimeRequest aRequest) {
            return this.m_svc.GetActivationServerTime(aRequest);
        }

        #endregion

    }
}
