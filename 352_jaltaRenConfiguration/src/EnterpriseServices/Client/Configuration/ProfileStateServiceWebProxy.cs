/*
 * Client-side SOAP proxy that lets callers reach the remote profile-state service through the same
 * IProfileStateService interface the server implements. Each of the five operations comes in three
 * forms: a blocking call, and a Begin/End pair for the asynchronous pattern. Every form hands its
 * single request message to the WSE base class. The base class serializes the message as the SOAP
 * body, posts it to Url and deserializes the reply. The methods here only pack the argument array
 * and cast the first result back to the typed response, and the class keeps no state beyond the
 * inherited endpoint and protocol settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration {
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these pass-through members, and
    /// DesignerCategory("code") keeps the class opening as code rather than in a designer. The
    /// binding name and namespace declared here are the ones the SOAP actions on every method below
    /// are built in.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProfileStateServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
    public class ProfileStateServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, jaltaRen.Configuration.EnterpriseServices.Configuration.IProfileStateService {
        
        /// <summary>
        /// Points the proxy at a fixed default endpoint on the local machine. To target another
        /// server, assign Url after construction; each call below uses the Url value current at the
        /// time it is made.
        /// </summary>
        public ProfileStateServiceWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/ProfileStateService.asmx";
        }
        
        /// <summary>
        /// Document/literal with Bare parameter style: the request object itself becomes the single
        /// SOAP body element, qualified by the messages namespace, and is not wrapped in an
        /// operation element. The reply is read from an element named UpdateProfileStateResponse in
        /// that same namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/UpdateProfileState", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateProfileStateResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse UpdateProfileState([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateRequest UpdateProfileStateRequest) {
            // Invoke finds this method's SOAP attributes by the given name, so the string must
            // match the method name exactly. The object array holds the arguments in declaration
            // order.
            object[] results = this.Invoke("UpdateProfileState", new object[] {
                        UpdateProfileStateRequest});
            // Invoke returns the deserialized outputs with the return value at index 0. With one
            // return value and no out parameters, that slot is the whole response.
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the same UpdateProfileState exchange without blocking. The callback runs when the
        /// exchange completes, and asyncState is handed back through the returned IAsyncResult for
        /// the caller's own bookkeeping.
        /// </summary>
        public System.IAsyncResult BeginUpdateProfileState(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateRequest UpdateProfileStateRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProfileState", new object[] {
                        UpdateProfileStateRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginUpdateProfileState. EndInvoke waits for
        /// the exchange to finish and rethrows any transport error or SOAP fault raised during it.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse EndUpdateProfileState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.UpdateProfileStateResponse)(results[0]));
        }
        
        /// <summary>
        /// Same bare document/literal mapping as UpdateProfileState, applied to the load request;
        /// its reply element is LoadProfileStateResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/LoadProfileState", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadProfileStateResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse LoadProfileState([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateRequest LoadProfileStateRequest) {
            object[] results = this.Invoke("LoadProfileState", new object[] {
                        LoadProfileStateRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of LoadProfileState; pair each call with EndLoadProfileState to
        /// collect the response or the error.
        /// </summary>
        public System.IAsyncResult BeginLoadProfileState(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateRequest LoadProfileStateRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoadProfileState", new object[] {
                        LoadProfileStateRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// The result comes back as an object array whose first slot holds the typed
        /// LoadProfileStateResponse.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse EndLoadProfileState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadProfileStateResponse)(results[0]));
        }
        
        /// <summary>
        /// Follows the identical pattern. Because the parameter's XmlElement attribute gives no
        /// element name, the request element is named after the parameter, so renaming the
        /// parameter changes the wire format.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetProfilesForUser", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetProfilesForUserResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse GetProfilesForUser([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserRequest GetProfilesForUserRequest) {
            object[] results = this.Invoke("GetProfilesForUser", new object[] {
                        GetProfilesForUserRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// Begin half of GetProfilesForUser. The operation name string passed to BeginInvoke
        /// selects the method metadata, just as it does in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginGetProfilesForUser(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserRequest GetProfilesForUserRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProfilesForUser", new object[] {
                        GetProfilesForUserRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes GetProfilesForUser by unwrapping results[0] as the typed response.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse EndGetProfilesForUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetProfilesForUserResponse)(results[0]));
        }
        
        /// <summary>
        /// LoadCardDesigns uses the same action namespace and bare message style as the profile
        /// operations, so both groups of calls share one binding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/LoadCardDesigns", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("LoadCardDesignsResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse LoadCardDesigns([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsRequest LoadCardDesignsRequest) {
            object[] results = this.Invoke("LoadCardDesigns", new object[] {
                        LoadCardDesignsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of LoadCardDesigns; the callback and asyncState are passed straight
        /// through to the base class.
        /// </summary>
        public System.IAsyncResult BeginLoadCardDesigns(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsRequest LoadCardDesignsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoadCardDesigns", new object[] {
                        LoadCardDesignsRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends LoadCardDesigns and casts the first result slot to its response type.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse EndLoadCardDesigns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.LoadCardDesignsResponse)(results[0]));
        }
        
        /// <summary>
        /// SaveCardDesigns completes the set of five operations; like the others, its request and
        /// response elements live in the messages namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/SaveCardDesigns", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SaveCardDesignsResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse SaveCardDesigns([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsRequest SaveCardDesignsRequest) {
            object[] results = this.Invoke("SaveCardDesigns", new object[] {
                        SaveCardDesignsRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse)(results[0]));
        }
        
        /// <summary>
        /// Begin half of SaveCardDesigns; the matching EndSaveCardDesigns call must receive the
        /// IAsyncResult returned here.
        /// </summary>
        public System.IAsyncResult BeginSaveCardDesigns(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsRequest SaveCardDesignsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveCardDesigns", new object[] {
                        SaveCardDesignsRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for SaveCardDesigns to finish and returns its typed response from the first result
        /// slot.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse EndSaveCardDesigns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.SaveCardDesignsResponse)(results[0]));
        }
    }
}
