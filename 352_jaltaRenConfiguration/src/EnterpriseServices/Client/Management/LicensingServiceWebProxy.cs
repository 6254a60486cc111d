/*
 * Client-side SOAP proxy for the licensing web service, built on the WSE 3 client protocol and
 * exposed through ILicenseService. Each synchronous method passes its one request object to Invoke
 * under the operation's name and casts the first result element to the matching response type.
 * Every operation except GetActivationServerTime also has a Begin/End pair built on BeginInvoke
 * and EndInvoke. The attributes select document/literal SOAP with bare parameters, so each request
 * object is serialized directly as the body element in the messages namespace, and the reply body
 * becomes the response object.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;

using Microsoft.Web.Services3;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	/// <remarks/>
	[System.Web.Services.WebServiceBindingAttribute(Name="LicensingServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/management/")]
	public class LicensingServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol,ILicenseService
	{
	    /// <summary>
	    /// Sets a fixed local default endpoint, so a new instance always targets the local host
	    /// until a caller changes it.
	    /// </summary>
	    public LicensingServiceWebProxy()
		{
            // Callers that reach another server must assign Url after construction and before the
            // first call, because Invoke and BeginInvoke read it when each request is sent.
            Url = "http://localhost/EnterpriseServicesWeb/Management/LicensingService.asmx";
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/RegisterSoftware", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("RegisterSoftwareResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual RegisterSoftwareResponse RegisterSoftware([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RegisterSoftwareRequest RegisterSoftwareRequest)
		{
            
			// Invoke finds this method by the name string to read its SOAP attributes, so the
			// string must match the method name exactly; renaming one without the other makes
			// every call fail.
			object[] results = this.Invoke("RegisterSoftware", new object[] {RegisterSoftwareRequest});
			// With one return value, results holds a single element; a SOAP fault from the server
			// is raised as an exception by Invoke before this cast is reached.
			return ((RegisterSoftwareResponse)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/UpdateLicense", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("UpdateLicenseResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual UpdateLicenseResponse UpdateLicense([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] UpdateLicenseRequest UpdateLicenseRequest)
		{
			// Same pattern as RegisterSoftware: the request is the sole body element and the
			// attribute's action identifies UpdateLicense to the server.
			object[] results = this.Invoke("UpdateLicense", new object[] {UpdateLicenseRequest});
			// A response that does not deserialize as this type cannot reach this cast; a server
			// fault has already thrown inside Invoke.
			return ((UpdateLicenseResponse)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetActivationServerTime", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetActivationServerTimeResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual GetActivationServerTimeResponse GetActivationServerTime([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetActivationServerTimeRequest GetActivationServerTimeRequest) {
            // Synchronous only: no Begin/End pair exists for this operation, so callers that need
            // it off the calling thread must supply their own threading.
            object[] results = this.Invoke("GetActivationServerTime", new object[] {GetActivationServerTimeRequest});
			return ((GetActivationServerTimeResponse)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/ReportLicenseViolation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("ReportLicenseViolationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual ReportLicenseViolationResponse ReportLicenseViolation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReportLicenseViolationRequest ReportLicenseViolationRequest) {
			// Invoke blocks the calling thread until the server replies or the protocol's timeout
			// expires.
			object[] results = this.Invoke("ReportLicenseViolation", new object[] {ReportLicenseViolationRequest});
			return ((ReportLicenseViolationResponse)(results[0]));
		}

		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/ReloadLicenseInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("ReloadLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual ReloadLicenseInformationResponse ReloadLicenseInformation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] ReloadLicenseInformationRequest ReloadLicenseInformationRequest) {
			// Sends the reload request as a bare body element and waits for the reply like the
			// other synchronous calls.
			object[] results = this.Invoke("ReloadLicenseInformation", new object[] {ReloadLicenseInformationRequest});
			return ((ReloadLicenseInformationResponse)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetLicenseViolationData", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetLicenseViolationDataResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual GetLicenseViolationDataResponse GetLicenseViolationData([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseViolationDataRequest GetLicenseViolationDataRequest) {
			// The operation name here must stay in step with both the synchronous method and
			// BeginGetLicenseViolationData.
			object[] results = this.Invoke("GetLicenseViolationData", new object[] {GetLicenseViolationDataRequest});
			return ((GetLicenseViolationDataResponse)(results[0]));
		}
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/management/GetLicenseInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetLicenseInformationResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
		public virtual GetLicenseInformationResponse GetLicenseInformation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] GetLicenseInformationRequest GetLicenseInformationRequest) {
			// Builds a one-element argument array because bare style sends exactly one body
			// element per call.
			object[] results = this.Invoke("GetLicenseInformation", new object[] {GetLicenseInformationRequest});
			return ((GetLicenseInformationResponse)(results[0]));
		}

        /// <summary>
        /// The Begin methods carry no SOAP attributes of their own; BeginInvoke looks up the
        /// synchronous method named in the string, so that method's action and namespaces apply
        /// here too.
        /// </summary>
        public IAsyncResult BeginRegisterSoftware( RegisterSoftwareRequest RegisterSoftwareRequest, AsyncCallback callback, object asyncState )
        {
            // Returns at once; callback runs when the reply arrives, and asyncState comes back
            // unchanged in the IAsyncResult.
            return BeginInvoke( "RegisterSoftware", new object[] { RegisterSoftwareRequest }, callback, asyncState );
        }

        public RegisterSoftwareResponse EndRegisterSoftware( IAsyncResult asyncResult )
        {
            // EndInvoke blocks until the call finishes and rethrows any fault or transport error,
            // so it must be called with the IAsyncResult from the matching Begin call.
            object[] results = EndInvoke( asyncResult );
            // The first element holds the deserialized reply, as in the synchronous path.
            return ( RegisterSoftwareResponse ) results[ 0 ];
        }

        public IAsyncResult BeginUpdateLicense( UpdateLicenseRequest UpdateLicenseRequest, AsyncCallback callback, object asyncState )
        {
            // Uses the same operation string as UpdateLicense, so both paths send identical
            // messages.
            return BeginInvoke( "UpdateLicense", new object[] { UpdateLicenseRequest }, callback, asyncState );
        }

        public UpdateLicenseResponse EndUpdateLicense( IAsyncResult asyncResult )
        {
            // Passing an IAsyncResult from a different proxy call will not yield an
            // UpdateLicenseResponse here.
            object[] results = EndInvoke( asyncResult );
            return ( UpdateLicenseResponse ) results[ 0 ];
        }

        public IAsyncResult BeginReportLicenseViolation( ReportLicenseViolationRequest ReportLicenseViolationRequest, AsyncCallback callback, object asyncState )
        {
            // Starts the violation report without waiting; the outcome is only seen through
            // EndReportLicenseViolation.
            return BeginInvoke( "ReportLicenseViolation", new object[] { ReportLicenseViolationRequest }, callback, asyncState );
        }

        public ReportLicenseViolationResponse EndReportLicenseViolation( IAsyncResult asyncResult )
        {
            object[] results = EndInvoke( asyncResult );
            return ( ReportLicenseViolationResponse ) results[ 0 ];
        }

        public IAsyncResult BeginReloadLicenseInformation( ReloadLicenseInformationRequest ReloadLicenseInformationRequest, AsyncCallback callback, object asyncState )
        {
            // Shares the operation name with ReloadLicenseInformation so the same SOAP action is
            // sent.
            return BeginInvoke( "ReloadLicenseInformation", new object[] { ReloadLicenseInformationRequest }, callback, asyncState );
        }

        public ReloadLicenseInformationResponse EndReloadLicenseInformation( IAsyncResult asyncResult )
        {
            object[] results = EndInvoke( asyncResult );
            return ( ReloadLicenseInformationResponse ) results[ 0 ];
        }

        public IAsyncResult BeginGetLicenseViolationData( GetLicenseViolationDataRequest GetLicenseViolationDataRequest, AsyncCallback callback, object asyncState )
        {
            // Starts the request for violation data; the reply is read through
            // EndGetLicenseViolationData.
            return BeginInvoke( "GetLicenseViolationData", new object[] { GetLicenseViolationDataRequest }, callback, asyncState );
        }

        public GetLicenseViolationDataResponse EndGetLicenseViolationData( IAsyncResult asyncResult )
        {
            object[] results = EndInvoke( asyncResult );
            return ( GetLicenseViolationDataResponse ) results[ 0 ];
        }

        public IAsyncResult BeginGetLicenseInformation( GetLicenseInformationRequest GetLicenseInformationRequest, AsyncCallback callback, object asyncState )
        {
            // Starts GetLicenseInformation asynchronously; the response is retrieved through
            // EndGetLicenseInformation.
            return BeginInvoke( "GetLicenseInformation", new object[] { GetLicenseInformationRequest }, callback, asyncState );
        }

        public GetLicenseInformationResponse EndGetLicenseInformation( IAsyncResult asyncResult )
        {
            // Completes the asynchronous request; errors raised on the background call surface
            // here, not in the callback itself.
            object[] results = EndInvoke( asyncResult );
            return ( GetLicenseInformationResponse ) results[ 0 ];
        }
	}
}
