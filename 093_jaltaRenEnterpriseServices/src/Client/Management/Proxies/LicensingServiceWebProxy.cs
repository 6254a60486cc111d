/*
 * Client-side SOAP proxy that sends licensing requests to a web service and returns typed
 * responses. The class gets its SOAP plumbing from the WSE 3.0 client protocol and implements
 * ILicenseService, so it can be used wherever that interface is expected. Each synchronous method
 * passes its single request object to Invoke and casts the first result. Most operations also get
 * a Begin/End pair built on BeginInvoke and EndInvoke. Requests and responses travel as bare
 * document-literal elements in the messages namespace, so their element names and namespaces must
 * match what the service expects.
 */
namespace jaltaRen.EnterpriseServices.Client.Management.Proxies {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using jaltaRen.EnterpriseServices.Management;
    using jaltaRen.EnterpriseServices.Management.Messages;
    
    
    /// <summary>
    /// The binding name and namespace tie this proxy to one binding of the service description, and
    /// each SOAPAction below is this namespace followed by the operation name.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="LicensingServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/management/")]
    public class LicensingServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, ILicenseService {
        /// <summary>
        /// The endpoint is the only setting made here. It is just a default: callers can replace it
        /// through the inherited Url property before the first call.
        /// </summary>
        public LicensingServiceWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/Management/LicensingService.asmx";
        }
        
        /// <summary>
        /// Bare parameter style makes the request object itself the SOAP body element, with no
        /// wrapper named after the operation. That element takes the parameter's name and the
        /// namespace given on the parameter, so renaming the parameter changes the message on the
        /// wire. The return attribute names the element read back from the response body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/RegisterSoftware", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("RegisterSoftwareResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual RegisterSoftwareResponse RegisterSoftware([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RegisterSoftwareRequest RegisterSoftwareRequest) {
            // Invoke finds this method's SOAP attributes by the name string, serializes the
            // request, posts it, and throws a SoapException if the server answers with a fault.
            // The string must therefore stay equal to the method's own name.
            object[] results = this.Invoke("RegisterSoftware", new object[] {RegisterSoftwareRequest});
            // With a single bare return value, the result array holds one element, the
            // deserialized response, so index 0 is cast to the response type.
            return ((RegisterSoftwareResponse)(results[0]));
        }
        
        /// <summary>
        /// This follows the same bare document-literal pattern as RegisterSoftware. Only the
        /// action, the element names and the message types differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/UpdateLicense", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateLicenseResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual UpdateLicenseResponse UpdateLicense([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] UpdateLicenseRequest UpdateLicenseRequest) {
            object[] results = this.Invoke("UpdateLicense", new object[] {UpdateLicenseRequest});
            return ((UpdateLicenseResponse)(results[0]));
        }
        
        /// <summary>
        /// This operation can be called only synchronously through this class, since no Begin/End
        /// pair is declared for it below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetActivationServerTime", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetActivationServerTimeResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual GetActivationServerTimeResponse GetActivationServerTime([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetActivationServerTimeRequest GetActivationServerTimeRequest) {
            object[] results = this.Invoke("GetActivationServerTime", new object[] {GetActivationServerTimeRequest});
            return ((GetActivationServerTimeResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/ReportLicenseViolation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReportLicenseViolationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual ReportLicenseViolationResponse ReportLicenseViolation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReportLicenseViolationRequest ReportLicenseViolationRequest) {
            // As in every synchronous method here, the cast fails at run time if the returned
            // object is not of the declared response type.
            object[] results = this.Invoke("ReportLicenseViolation", new object[] {ReportLicenseViolationRequest});
            return ((ReportLicenseViolationResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/ReloadLicenseInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReloadLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual ReloadLicenseInformationResponse ReloadLicenseInformation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReloadLicenseInformationRequest ReloadLicenseInformationRequest) {
            object[] results = this.Invoke("ReloadLicenseInformation", new object[] {ReloadLicenseInformationRequest});
            return ((ReloadLicenseInformationResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetLicenseViolationData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetLicenseViolationDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual GetLicenseViolationDataResponse GetLicenseViolationData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseViolationDataRequest GetLicenseViolationDataRequest) {
            object[] results = this.Invoke("GetLicenseViolationData", new object[] {GetLicenseViolationDataRequest});
            return ((GetLicenseViolationDataResponse)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous pairs that follow send the same SOAP messages as these synchronous
        /// methods, because they look up their settings by the operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetLicenseInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        public virtual GetLicenseInformationResponse GetLicenseInformation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseInformationRequest GetLicenseInformationRequest) {
            object[] results = this.Invoke("GetLicenseInformation", new object[] {GetLicenseInformationRequest});
            return ((GetLicenseInformationResponse)(results[0]));
        }
        
        /// <summary>
        /// Begin methods carry no SOAP attributes of their own. BeginInvoke uses the action and
        /// element settings of the synchronous method named by the string, then returns at once
        /// with an IAsyncResult while the request runs. The callback is invoked when the call
        /// completes, and asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRegisterSoftware(RegisterSoftwareRequest RegisterSoftwareRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterSoftware", new object[] {RegisterSoftwareRequest}, callback, asyncState);
        }

        /// <summary>
        /// Pass the IAsyncResult returned by the matching Begin call. EndInvoke waits if the call
        /// is still running and rethrows any fault or transport error that occurred during it.
        /// </summary>
        public RegisterSoftwareResponse EndRegisterSoftware(System.IAsyncResult asyncResult) {
            // The result array has the same shape as in the synchronous call, so the response
            // again sits at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((RegisterSoftwareResponse)(results[0]));
        }
        
        /// <summary>
        /// This pair mirrors UpdateLicense: both ends must name the same operation for the returned
        /// object to match the cast in the End method.
        /// </summary>
        public System.IAsyncResult BeginUpdateLicense(UpdateLicenseRequest UpdateLicenseRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLicense", new object[] {UpdateLicenseRequest}, callback, asyncState);
        }
        
        public UpdateLicenseResponse EndUpdateLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateLicenseResponse)(results[0]));
        }
        
        /// <summary>
        /// Violation reports can be sent without blocking the caller. The response is only
        /// available after EndReportLicenseViolation returns.
        /// </summary>
        public System.IAsyncResult BeginReportLicenseViolation(ReportLicenseViolationRequest ReportLicenseViolationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportLicenseViolation", new object[] {ReportLicenseViolationRequest}, callback, asyncState);
        }
        
        public ReportLicenseViolationResponse EndReportLicenseViolation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReportLicenseViolationResponse)(results[0]));
        }
        
        /// <summary>
        /// The string passed to BeginInvoke must name the synchronous ReloadLicenseInformation
        /// method, or the call fails before any request is sent.
        /// </summary>
        public System.IAsyncResult BeginReloadLicenseInformation(ReloadLicenseInformationRequest ReloadLicenseInformationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReloadLicenseInformation", new object[] {ReloadLicenseInformationRequest}, callback, asyncState);
        }

        public ReloadLicenseInformationResponse EndReloadLicenseInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReloadLicenseInformationResponse)(results[0]));
        }

        /// <summary>
        /// This pair follows the same pattern for GetLicenseViolationData, reusing that method's
        /// SOAP action and message elements.
        /// </summary>
        public System.IAsyncResult BeginGetLicenseViolationData(GetLicenseViolationDataRequest GetLicenseViolationDataRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLicenseViolationData", new object[] {GetLicenseViolationDataRequest}, callback, asyncState);
        }
        
        public GetLicenseViolationDataResponse EndGetLicenseViolationData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetLicenseViolationDataResponse)(results[0]));
        }
        
        /// <summary>
        /// The last asynchronous pair reuses the GetLicenseInformation settings in the same way.
        /// </summary>
        public System.IAsyncResult BeginGetLicenseInformation(GetLicenseInformationRequest GetLicenseInformationRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLicenseInformation", new object[] {GetLicenseInformationRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Calling this with an IAsyncResult from a different operation's Begin method returns that
        /// operation's result array, and the cast to GetLicenseInformationResponse then fails.
        /// </summary>
        public GetLicenseInformationResponse EndGetLicenseInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetLicenseInformationResponse)(results[0]));
        }
    }
}
