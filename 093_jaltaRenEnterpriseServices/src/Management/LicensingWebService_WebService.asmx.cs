/*
 * Exposes the licensing operations as an ASMX SOAP endpoint under a WSE policy, and adds no logic
 * of its own. The constructor asks the management service factory for an ILicenseService. Each web
 * method passes its deserialized request straight to that object and returns its reply unchanged.
 * Errors and response contents therefore come entirely from the factory-made service. ASP.NET
 * creates a new WebService instance for each request, so the factory runs once per call and no
 * state carries between calls.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Microsoft.Web.Services3;
using Microsoft.Synchronization;

using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Management
{
    /// <summary>
    /// The service and the binding share one namespace, while the request and response elements
    /// below use a separate messages namespace. Clients depend on both strings matching exactly.
    /// </summary>
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [WebServiceBinding(Name = "LicensingService",
        Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [Policy("pfSecurity")]
    public class LicensingWebService : WebService, ILicenseService
    {
        /// <summary>
        /// Back-end implementation that every web method delegates to. It is set only in the
        /// constructor.
        /// </summary>
        private ILicenseService m_svc;

        #region Ctor
        public LicensingWebService()
        {
            // Obtained per instance from the factory, so the factory, not this class, decides
            // which implementation serves the calls.
            m_svc = ServiceFactory.Management.CreateLicensingService();
        }
        #endregion

        #region ILicenseService members
        /// <summary>
        /// Bare parameter style makes the request element itself the SOAP body child. The element
        /// name and namespace given here and in the return attribute define the wire contract.
        /// </summary>
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [WebMethod]
        [return: XmlElement("GetLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetLicenseInformationResponse GetLicenseInformation([XmlElement("GetLicenseInformationRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseInformationRequest request)
        {
            return m_svc.GetLicenseInformation(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("GetLicenseViolationDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetLicenseViolationDataResponse GetLicenseViolationData([XmlElement("GetLicenseViolationDataRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseViolationDataRequest request)
        {
            return m_svc.GetLicenseViolationData(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("ReloadLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public ReloadLicenseInformationResponse ReloadLicenseInformation([XmlElement("ReloadLicenseInformationRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReloadLicenseInformationRequest request)
        {
            return m_svc.ReloadLicenseInformation(request);
        }


        [WebMethod]
        [SoapDocumentMethod( ParameterStyle = SoapParameterStyle.Bare )]
        [return: XmlElement("ReportLicenseViolationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public ReportLicenseViolationResponse ReportLicenseViolation([XmlElement("ReportLicenseViolationRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReportLicenseViolationRequest request)
        {
            return m_svc.ReportLicenseViolation(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("RegisterSoftwareResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public RegisterSoftwareResponse RegisterSoftware([XmlElement("RegisterSoftwareRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RegisterSoftwareRequest request)
        {
            return m_svc.RegisterSoftware(request);
        }


        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateLicenseResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public UpdateLicenseResponse UpdateLicense([XmlElement("UpdateLicenseRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] UpdateLicenseRequest aRequest)
        {
            // The parameter is named aRequest, unlike its siblings, but the XmlElement attribute
            // fixes the wire name, so the C# name does not affect clients.
            return m_svc.UpdateLicense(aRequest);
        }


        /// <summary>
        /// Unlike the other methods, the request parameter names no element. The serializer's
        /// default naming, based on the parameter, decides the incoming element's name, so renaming
        /// the parameter can change what clients must send.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetActivationServerTimeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        public GetActivationServerTimeResponse GetActivationServerTime([XmlElement(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
                                                                         GetActivationServerTimeRequest aRequest)
                                                                       
         {
            return m_svc.GetActivationServerTime(aRequest);
        }
        #endregion

    }
}
