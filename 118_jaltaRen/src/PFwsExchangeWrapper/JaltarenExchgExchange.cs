/*
 * Client proxies for two SOAP web services reached over plain HTTP at a caller-supplied host. Each
 * synchronous method packs its arguments into an object array in the order the service expects,
 * hands it to Invoke under an operation name, and casts element 0 of the reply.
 * PFExchangeADSIWrapper wraps that cast in a try that writes to its event log and falls back to a
 * default; its Begin/End pairs and the PFExchangeTimerRegWrapper methods do no such catching.
 * Transport and SOAP faults from Invoke lie outside every try, so they always reach the caller.
 */
namespace jaltaRen.PFwsExchangeWrapper {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Diagnostics;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members; the WebServiceBinding
    /// namespace is the one every SoapDocumentMethod action in this class is prefixed with.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="PFExchangeADSIWrapperSoap", Namespace="http://webservices.vendor.example/")]
    public class PFExchangeADSIWrapper : SoapHttpClientProtocol {
        /// <summary>
        /// Written to only from the synchronous methods' catch blocks; the asynchronous End methods
        /// never touch it, so their conversion errors are thrown to the caller instead.
        /// </summary>
        private EventLog _Log;

        /// <summary>
        /// The address is joined to the path as given, so any text valid as a URL authority works,
        /// such as a host name with ":8080" appended; nothing checks it, and a null becomes an
        /// empty host. A new event log handle is opened for each proxy instance.
        /// </summary>
        public PFExchangeADSIWrapper(string sIPAddress) {
            // "." selects the local machine, and the same string serves as both log name and
            // source.
            this._Log = new EventLog("6110ZENVAFEN Web", ".", "6110ZENVAFEN Web");
            Url = ("http://" + (sIPAddress + "/PFwsPublicFoldermanager/PFExchangeADSIWrapper.asmx"));
        }

        [SoapDocumentMethod("http://webservices.vendor.example/CreatePublicFolder", RequestNamespace="http://webservices.vendor.example/", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string CreatePublicFolder(string sFolderName, string sFolderMailAddress, bool bHideFromAddressBook, bool bMailDisable, bool bAutoGenerateEmailAddress) {
            // Invoke serializes the array in order as the wrapped request elements, so the order
            // here must match the service's parameter order; the reply's return value arrives as
            // element 0. Network and SOAP faults thrown here propagate, since the try starts
            // below.
            object[] results = base.Invoke("CreatePublicFolder", new object[] {
                        sFolderName,
                        sFolderMailAddress,
                        bHideFromAddressBook,
                        bMailDisable,
                        bAutoGenerateEmailAddress});
            // Returned unchanged if the cast throws. A null element 0 does not throw on a string
            // cast, so a null reply comes back as null rather than empty.
            string sReturn = "";
            try {
                sReturn = ((string)(results[0]));
            }
            catch (Exception e) {
                // Only the exception message is recorded, and the method then returns the default
                // instead of rethrowing.
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return sReturn;
        }

        [SoapDocumentMethod("http://webservices.vendor.example/PingService", RequestNamespace="http://webservices.vendor.example/", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool PingService() {
            // An empty array because the operation takes no parameters.
            object[] results = base.Invoke("PingService", new object[0]);
            // False stands both for a negative reply and for a failed conversion; unboxing a null
            // element 0 to bool throws and lands in the catch, giving false.
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        /// <summary>
        /// Same pattern as PingService: a missing or malformed reply reads as the folder not
        /// existing.
        /// </summary>
        [SoapDocumentMethod("http://webservices.vendor.example/DoesPublicFolderExist", RequestNamespace="http://webservices.vendor.example/", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DoesPublicFolderExist(string sFolderName) {
            object[] results = base.Invoke("DoesPublicFolderExist", new object[] {
                        sFolderName});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        /// <summary>
        /// Starts the same CreatePublicFolder operation without blocking; the returned IAsyncResult
        /// must later be passed to EndCreatePublicFolder to collect the result, and callback, if
        /// given, runs when the reply arrives.
        /// </summary>
        public System.IAsyncResult BeginCreatePublicFolder(string sFolderName, string sFolderMailAddress, bool bHideFromAddressBook, bool bMailDisable, bool bAutoGenerateEmailAddress, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("CreatePublicFolder", new object[] {
                        sFolderName,
                        sFolderMailAddress,
                        bHideFromAddressBook,
                        bMailDisable,
                        bAutoGenerateEmailAddress}, callback, asyncState);
        }

        /// <summary>
        /// Unlike the synchronous version there is no try, so a SOAP fault rethrown by EndInvoke or
        /// a bad cast reaches the caller, and a null reply yields null.
        /// </summary>
        public string EndCreatePublicFolder(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// The C# name is shared by three overloads while the action and element names end in
        /// String; with no MessageName here, the message is keyed by the plain method name, which
        /// is the string Invoke passes below.
        /// </summary>
        [SoapDocumentMethod("http://webservices.vendor.example/ModifyCustomFieldToPublicFolderString", RequestElementName="ModifyCustomFieldToPublicFolderString", RequestNamespace="http://webservices.vendor.example/", ResponseElementName="ModifyCustomFieldToPublicFolderStringResponse", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return : System.Xml.Serialization.XmlElementAttribute("ModifyCustomFieldToPublicFolderStringResult")]
        public bool ModifyCustomFieldToPublicFolder(string sFolderName, string sFieldName, string sFieldValue) {
            // This string must equal the method's message name; Invoke looks up the SOAP metadata
            // by it, not by the C# signature.
            object[] results = base.Invoke("ModifyCustomFieldToPublicFolder", new object[] {
                        sFolderName,
                        sFieldName,
                        sFieldValue});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        /// <summary>
        /// Async start for the string overload, keyed by the same message name so
        /// EndModifyCustomFieldToPublicFolder reads a bool from its reply.
        /// </summary>
        public System.IAsyncResult BeginModifyCustomFieldToPublicFolder(string sFolderName, string sFieldName, string sFieldValue, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ModifyCustomFieldToPublicFolder", new object[] {
                        sFolderName,
                        sFieldName,
                        sFieldValue}, callback, asyncState);
        }

        /// <summary>
        /// Same unguarded cast as the other End methods: a null element 0 throws when unboxed to
        /// bool, where the synchronous overload would return false.
        /// </summary>
        public bool EndModifyCustomFieldToPublicFolder(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// MessageName tells this integer overload apart from its siblings; the suffix 1 here, in
        /// the Invoke call and in the Begin/End names must stay in step, since renaming one alone
        /// breaks the lookup.
        /// </summary>
        [WebMethod(MessageName="ModifyCustomFieldToPublicFolder1")]
        [SoapDocumentMethod("http://webservices.vendor.example/ModifyCustomFieldToPublicFolderInteger", RequestElementName="ModifyCustomFieldToPublicFolderInteger", RequestNamespace="http://webservices.vendor.example/", ResponseElementName="ModifyCustomFieldToPublicFolderIntegerResponse", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return : System.Xml.Serialization.XmlElementAttribute("ModifyCustomFieldToPublicFolderIntegerResult")]
        public bool ModifyCustomFieldToPublicFolder(string sFolderName, string sFieldName, int iFieldValue) {
            // iFieldValue is boxed into the array and serialized as the integer element of the
            // Integer-named request.
            object[] results = base.Invoke("ModifyCustomFieldToPublicFolder1", new object[] {
                        sFolderName,
                        sFieldName,
                        iFieldValue});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        public System.IAsyncResult BeginModifyCustomFieldToPublicFolder1(string sFolderName, string sFieldName, int iFieldValue, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ModifyCustomFieldToPublicFolder1", new object[] {
                        sFolderName,
                        sFieldName,
                        iFieldValue}, callback, asyncState);
        }

        public bool EndModifyCustomFieldToPublicFolder1(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Boolean overload, keyed by suffix 2 in the same way as the integer one.
        /// </summary>
        [WebMethod(MessageName="ModifyCustomFieldToPublicFolder2")]
        [SoapDocumentMethod("http://webservices.vendor.example/ModifyCustomFieldToPublicFolderBoolean", RequestElementName="ModifyCustomFieldToPublicFolderBoolean", RequestNamespace="http://webservices.vendor.example/", ResponseElementName="ModifyCustomFieldToPublicFolderBooleanResponse", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return : System.Xml.Serialization.XmlElementAttribute("ModifyCustomFieldToPublicFolderBooleanResult")]
        public bool ModifyCustomFieldToPublicFolder(string sFolderName, string sFieldName, bool bFieldValue) {
            object[] results = base.Invoke("ModifyCustomFieldToPublicFolder2", new object[] {
                        sFolderName,
                        sFieldName,
                        bFieldValue});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        public System.IAsyncResult BeginModifyCustomFieldToPublicFolder2(string sFolderName, string sFieldName, bool bFieldValue, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ModifyCustomFieldToPublicFolder2", new object[] {
                        sFolderName,
                        sFieldName,
                        bFieldValue}, callback, asyncState);
        }

        public bool EndModifyCustomFieldToPublicFolder2(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Five arguments sent in this order; bDeepScope is passed through unchanged and the
        /// reply's bool is the only result, with false also covering a failed conversion.
        /// </summary>
        [SoapDocumentMethod("http://webservices.vendor.example/RegisterEventSinkForPublicFolder", RequestNamespace="http://webservices.vendor.example/", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool RegisterEventSinkForPublicFolder(string sFolderName, string sEventName, string sEventFile, string sClassProgID, bool bDeepScope) {
            object[] results = base.Invoke("RegisterEventSinkForPublicFolder", new object[] {
                        sFolderName,
                        sEventName,
                        sEventFile,
                        sClassProgID,
                        bDeepScope});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        public System.IAsyncResult BeginRegisterEventSinkForPublicFolder(string sFolderName, string sEventName, string sEventFile, string sClassProgID, bool bDeepScope, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("RegisterEventSinkForPublicFolder", new object[] {
                        sFolderName,
                        sEventName,
                        sEventFile,
                        sClassProgID,
                        bDeepScope}, callback, asyncState);
        }

        public bool EndRegisterEventSinkForPublicFolder(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Two-argument call; like the others, a false return cannot tell a refused update from an
        /// unreadable reply.
        /// </summary>
        [SoapDocumentMethod("http://webservices.vendor.example/SetMailAddressOnExistingFolder", RequestNamespace="http://webservices.vendor.example/", ResponseNamespace="http://webservices.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool SetMailAddressOnExistingFolder(string sFolderName, string sEmail) {
            object[] results = base.Invoke("SetMailAddressOnExistingFolder", new object[] {
                        sFolderName,
                        sEmail});
            bool bReturn = false;
            try {
                bReturn = ((bool)(results[0]));
            }
            catch (Exception e) {
                this._Log.WriteEntry("Error from jaltaren.ADSIWrapperProxy" + " " + e.Message + " At CreatePublicFolder");
            }
            return bReturn;
        }

        public System.IAsyncResult BeginSetMailAddressOnExistingFolder(string sFolderName, string sEmail, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SetMailAddressOnExistingFolder", new object[] {
                        sFolderName,
                        sEmail}, callback, asyncState);
        }

        public bool EndSetMailAddressOnExistingFolder(System.IAsyncResult asyncResult) {
            object[] results = base.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
}

namespace jaltaRen.PFwsExchangeWrapper {   
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Second proxy with its own binding, whose namespace differs from the first class's, and every
    /// action below carries that namespace. It keeps no event log, so none of its methods catch
    /// anything.
    /// </summary>
    [DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [WebServiceBinding(Name="PFExchangeTimerRegWrapperSoap", Namespace="http://webservice.vendor.example/")]
    public class PFExchangeTimerRegWrapper : SoapHttpClientProtocol {
        public PFExchangeTimerRegWrapper(string sIPAddress) {
            // Same host handling as the first proxy, pointing at a different .asmx page on the
            // same path.
            this.Url = "http://" + sIPAddress + "/PFwsPublicFoldermanager/PFExchangeTimerRegWrapper.asmx";
        }

        [SoapDocumentMethod("http://webservice.vendor.example/UpdateMailAddressOnQueueTimer", RequestNamespace="http://webservice.vendor.example/", ResponseNamespace="http://webservice.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public object UpdateMailAddressOnQueueTimer(string sTimerURL, bool bEnableTimer, int iTimerInterval, System.DateTime dTimerStartTime) {
            // Argument order in the array must match the service's parameters; the DateTime is
            // serialized as given.
            object[] results = this.Invoke("UpdateMailAddressOnQueueTimer", new object[] {
                        sTimerURL,
                        bEnableTimer,
                        iTimerInterval,
                        dTimerStartTime});
            return ((object)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; pair it with EndUpdateMailAddressOnQueueTimer using the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateMailAddressOnQueueTimer(string sTimerURL, bool bEnableTimer, int iTimerInterval, System.DateTime dTimerStartTime, AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateMailAddressOnQueueTimer", new object[] {
                        sTimerURL,
                        bEnableTimer,
                        iTimerInterval,
                        dTimerStartTime}, callback, asyncState);
        }

        public object EndUpdateMailAddressOnQueueTimer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }

        /// <summary>
        /// No try here: a SOAP fault from Invoke or a null reply, which fails when unboxed to bool,
        /// propagates to the caller.
        /// </summary>
        [SoapDocumentMethod("http://webservice.vendor.example/RegisterMailAddressOnQueueTimer", RequestNamespace="http://webservice.vendor.example/", ResponseNamespace="http://webservice.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool RegisterMailAddressOnQueueTimer(string sFullPathToEventSyncFile) {
            object[] results = this.Invoke("RegisterMailAddressOnQueueTimer", new object[] {
                        sFullPathToEventSyncFile});
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginRegisterMailAddressOnQueueTimer(string sFullPathToEventSyncFile, AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterMailAddressOnQueueTimer", new object[] {
                        sFullPathToEventSyncFile}, callback, asyncState);
        }

        /// <summary>
        /// Same behaviour as the synchronous call, with faults rethrown from EndInvoke.
        /// </summary>
        public bool EndRegisterMailAddressOnQueueTimer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
}
