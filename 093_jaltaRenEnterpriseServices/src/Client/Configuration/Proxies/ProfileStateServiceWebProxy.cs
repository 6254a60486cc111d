/*
 * A SOAP client for a profile-state and card-design configuration service. It exposes five
 * operations through the IProfileStateService contract: update profile state, load profile state,
 * list profiles for a user, and load and save card designs. Each operation has a blocking form
 * plus a Begin/End pair. All of them pass one request message object to the base class's Invoke or
 * BeginInvoke under the operation's name and cast the first result to the matching response type.
 * The only state is the endpoint Url inherited from the WSE 3 base class, set once in the
 * constructor.
 */
using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;


using jaltaRen.EnterpriseServices;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.EnterpriseServices.Client.Configuration.Proxies {
	
	/// <summary>
	/// DebuggerStepThrough makes the debugger step over these members, and DesignerCategory("code")
	/// opens the class in code view. The binding name and namespace must match the service
	/// description for the SOAP actions below to resolve.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="ProfileStateServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
	public class ProfileStateServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, IProfileStateService {
		
		/// <summary>
		/// Points at a default local endpoint; callers targeting another server must assign Url
		/// after construction and before the first call.
		/// </summary>
		public ProfileStateServiceWebProxy() {
			this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/ProfileStateService.asmx";
		}
		
		/// <summary>
		/// Bare parameter style sends the request message object itself as the SOAP body element
		/// instead of wrapping it in an element named after the operation. The literal use and
		/// namespaces on the parameter and return value must match the server's message schema, or
		/// serialization will not line up.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateProfileState", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("UpdateProfileStateResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse UpdateProfileState([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateRequest UpdateProfileStateRequest) {
			// Invoke finds this method by the name string, so the string must stay equal to the
			// method's name. A SOAP fault from the server surfaces here as an exception rather
			// than as a null result.
			object[] results = this.Invoke("UpdateProfileState", new object[] {
						UpdateProfileStateRequest});
			// The results array holds the return value at index 0; with no out parameters, that is
			// its only entry.
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse)(results[0]));
		}
		
		/// <summary>
		/// Begins the same call without blocking; the callback and asyncState pass through
		/// unchanged to the IAsyncResult returned here.
		/// </summary>
		public System.IAsyncResult BeginUpdateProfileState(jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateRequest UpdateProfileStateRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("UpdateProfileState", new object[] {
						UpdateProfileStateRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// Must receive the IAsyncResult from BeginUpdateProfileState. It blocks until the call
		/// finishes, and any fault or transport error raised during the call is thrown here.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse EndUpdateProfileState(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse)(results[0]));
		}
		
		/// <summary>
		/// Same document/bare shape as UpdateProfileState, with its own SOAP action and response
		/// element.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/LoadProfileState", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("LoadProfileStateResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse LoadProfileState([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateRequest LoadProfileStateRequest) {
			// The name string must match this method so the SOAP action and serialization settings
			// come from its attributes.
			object[] results = this.Invoke("LoadProfileState", new object[] {
						LoadProfileStateRequest});
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse)(results[0]));
		}
		
		/// <summary>
		/// The asynchronous start for LoadProfileState; finish it with EndLoadProfileState.
		/// </summary>
		public System.IAsyncResult BeginLoadProfileState(jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateRequest LoadProfileStateRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("LoadProfileState", new object[] {
						LoadProfileStateRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// EndInvoke returns the same results layout as Invoke, so index 0 is the deserialized
		/// response.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse EndLoadProfileState(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse)(results[0]));
		}
		
		/// <summary>
		/// Request and response bodies are the Get...Request and Get...Response messages, each in
		/// the messages namespace.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetProfilesForUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("GetProfilesForUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse GetProfilesForUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserRequest GetProfilesForUserRequest) {
			// The single request object becomes the entire SOAP body under the bare style.
			object[] results = this.Invoke("GetProfilesForUser", new object[] {
						GetProfilesForUserRequest});
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse)(results[0]));
		}
		
		/// <summary>
		/// Pairs with EndGetProfilesForUser; calling a different End method with this IAsyncResult
		/// would cast the result to the wrong response type.
		/// </summary>
		public System.IAsyncResult BeginGetProfilesForUser(jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserRequest GetProfilesForUserRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetProfilesForUser", new object[] {
						GetProfilesForUserRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// Blocks until the call completes if it has not yet finished.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse EndGetProfilesForUser(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse)(results[0]));
		}
		
		/// <summary>
		/// The read half of the card-design operations; its save counterpart follows.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/LoadCardDesigns", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("LoadCardDesignsResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse LoadCardDesigns([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsRequest LoadCardDesignsRequest) {
			// The request goes to the current Url, so any endpoint change must happen before this
			// call.
			object[] results = this.Invoke("LoadCardDesigns", new object[] {
						LoadCardDesignsRequest});
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse)(results[0]));
		}
		
		/// <summary>
		/// Starts LoadCardDesigns asynchronously; the result is read with EndLoadCardDesigns.
		/// </summary>
		public System.IAsyncResult BeginLoadCardDesigns(jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsRequest LoadCardDesignsRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("LoadCardDesigns", new object[] {
						LoadCardDesignsRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// Unpacks the result of BeginLoadCardDesigns from index 0.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse EndLoadCardDesigns(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse)(results[0]));
		}
		
		/// <summary>
		/// The save operation sends a SaveCardDesignsRequest and expects a SaveCardDesignsResponse
		/// element back.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SaveCardDesigns", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("SaveCardDesignsResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
		public jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse SaveCardDesigns([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsRequest SaveCardDesignsRequest) {
			// A server fault during the save throws, so no response object is returned in that
			// case.
			object[] results = this.Invoke("SaveCardDesigns", new object[] {
						SaveCardDesignsRequest});
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse)(results[0]));
		}
		
		/// <summary>
		/// Asynchronous form of SaveCardDesigns; completion must be collected through
		/// EndSaveCardDesigns.
		/// </summary>
		public System.IAsyncResult BeginSaveCardDesigns(jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsRequest SaveCardDesignsRequest, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("SaveCardDesigns", new object[] {
						SaveCardDesignsRequest}, callback, asyncState);
		}
		
		/// <summary>
		/// Rethrows any failure from the asynchronous save and otherwise casts the first result to
		/// the response type.
		/// </summary>
		public jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse EndSaveCardDesigns(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((jaltaRen.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse)(results[0]));
		}
	}
}
