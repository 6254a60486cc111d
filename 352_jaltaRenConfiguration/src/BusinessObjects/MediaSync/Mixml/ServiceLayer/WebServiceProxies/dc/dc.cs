namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.dc {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="dc", Namespace="https://www.elderix.com/MiXML/dc")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SoftKeyLabel))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(AppKeyFeature))]
    public class dc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterAppNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDCApplicationNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOptionalResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback FreeResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback FreeOptionalResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDisplayLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearAllDisplayOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearDisplayLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSoftKeyLabelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMessageLampOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLineKeyStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFeatureIndicatorStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForKeyEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryResourceAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForLostResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GoToURLOperationCompleted;
        
        public dc() {
            this.Url = "https://localhost:18000";
        }
        
        public event RegisterCompletedEventHandler RegisterCompleted;
        
        public event RegisterAppNameCompletedEventHandler RegisterAppNameCompleted;
        
        public event UnregisterCompletedEventHandler UnregisterCompleted;
        
        public event AddDCApplicationNameCompletedEventHandler AddDCApplicationNameCompleted;
        
        public event GetResourceCompletedEventHandler GetResourceCompleted;
        
        public event GetOptionalResourceCompletedEventHandler GetOptionalResourceCompleted;
        
        public event FreeResourceCompletedEventHandler FreeResourceCompleted;
        
        public event FreeOptionalResourceCompletedEventHandler FreeOptionalResourceCompleted;
        
        public event SetDisplayLineCompletedEventHandler SetDisplayLineCompleted;
        
        public event ClearAllDisplayCompletedEventHandler ClearAllDisplayCompleted;
        
        public event ClearDisplayLineCompletedEventHandler ClearDisplayLineCompleted;
        
        public event SetSoftKeyLabelsCompletedEventHandler SetSoftKeyLabelsCompleted;
        
        public event SetMessageLampCompletedEventHandler SetMessageLampCompleted;
        
        public event SetLineKeyStateCompletedEventHandler SetLineKeyStateCompleted;
        
        public event SetFeatureIndicatorStateCompletedEventHandler SetFeatureIndicatorStateCompleted;
        
        public event WaitForKeyEventCompletedEventHandler WaitForKeyEventCompleted;
        
        public event QueryResourceAvailableCompletedEventHandler QueryResourceAvailableCompleted;
        
        public event WaitForLostResourceCompletedEventHandler WaitForLostResourceCompleted;
        
        public event GetDeviceInfoCompletedEventHandler GetDeviceInfoCompleted;
        
        public event GoToURLCompletedEventHandler GoToURLCompleted;

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse Register(int sessionId, int commandId) {
            object[] results = this.Invoke("Register", new object[] {
                        sessionId,
                        commandId});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginRegister(int sessionId, int commandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Register", new object[] {
                        sessionId,
                        commandId}, callback, asyncState);
        }
        
        public CmdResponse EndRegister(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void RegisterAsync(int sessionId, int commandId) {
            this.RegisterAsync(sessionId, commandId, null);
        }
        
        public void RegisterAsync(int sessionId, int commandId, object userState) {
            if ((this.RegisterOperationCompleted == null)) {
                this.RegisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
            }
            this.InvokeAsync("Register", new object[] {
                        sessionId,
                        commandId}, this.RegisterOperationCompleted, userState);
        }
        
        private void OnRegisterOperationCompleted(object arg) {
            if ((this.RegisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterCompleted(this, new RegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse RegisterAppName(int sessionId, int commandId, string applicationName) {
            object[] results = this.Invoke("RegisterAppName", new object[] {
                        sessionId,
                        commandId,
                        applicationName});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterAppName(int sessionId, int commandId, string applicationName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterAppName", new object[] {
                        sessionId,
                        commandId,
                        applicationName}, callback, asyncState);
        }
        
        public CmdResponse EndRegisterAppName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void RegisterAppNameAsync(int sessionId, int commandId, string applicationName) {
            this.RegisterAppNameAsync(sessionId, commandId, applicationName, null);
        }
        
        public void RegisterAppNameAsync(int sessionId, int commandId, string applicationName, object userState) {
            if ((this.RegisterAppNameOperationCompleted == null)) {
                this.RegisterAppNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterAppNameOperationCompleted);
            }
            this.InvokeAsync("RegisterAppName", new object[] {
                        sessionId,
                        commandId,
                        applicationName}, this.RegisterAppNameOperationCompleted, userState);
        }
        
        private void OnRegisterAppNameOperationCompleted(object arg) {
            if ((this.RegisterAppNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterAppNameCompleted(this, new RegisterAppNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse Unregister(int sessionId, int commandId) {
            object[] results = this.Invoke("Unregister", new object[] {
                        sessionId,
                        commandId});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUnregister(int sessionId, int commandId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Unregister", new object[] {
                        sessionId,
                        commandId}, callback, asyncState);
        }
        
        public CmdResponse EndUnregister(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void UnregisterAsync(int sessionId, int commandId) {
            this.UnregisterAsync(sessionId, commandId, null);
        }
        
        public void UnregisterAsync(int sessionId, int commandId, object userState) {
            if ((this.UnregisterOperationCompleted == null)) {
                this.UnregisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterOperationCompleted);
            }
            this.InvokeAsync("Unregister", new object[] {
                        sessionId,
                        commandId}, this.UnregisterOperationCompleted, userState);
        }
        
        private void OnUnregisterOperationCompleted(object arg) {
            if ((this.UnregisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterCompleted(this, new UnregisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse AddDCApplicationName(int sessionId, int commandId, string applicationName, ApplicationType applicationType, AppKeyFeature[] features) {
            object[] results = this.Invoke("AddDCApplicationName", new object[] {
                        sessionId,
                        commandId,
                        applicationName,
                        applicationType,
                        features});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAddDCApplicationName(int sessionId, int commandId, string applicationName, ApplicationType applicationType, AppKeyFeature[] features, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDCApplicationName", new object[] {
                        sessionId,
                        commandId,
                        applicationName,
                        applicationType,
                        features}, callback, asyncState);
        }
        
        public CmdResponse EndAddDCApplicationName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void AddDCApplicationNameAsync(int sessionId, int commandId, string applicationName, ApplicationType applicationType, AppKeyFeature[] features) {
            this.AddDCApplicationNameAsync(sessionId, commandId, applicationName, applicationType, features, null);
        }
        
        public void AddDCApplicationNameAsync(int sessionId, int commandId, string applicationName, ApplicationType applicationType, AppKeyFeature[] features, object userState) {
            if ((this.AddDCApplicationNameOperationCompleted == null)) {
                this.AddDCApplicationNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDCApplicationNameOperationCompleted);
            }
            this.InvokeAsync("AddDCApplicationName", new object[] {
                        sessionId,
                        commandId,
                        applicationName,
                        applicationType,
                        features}, this.AddDCApplicationNameOperationCompleted, userState);
        }
        
        private void OnAddDCApplicationNameOperationCompleted(object arg) {
            if ((this.AddDCApplicationNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDCApplicationNameCompleted(this, new AddDCApplicationNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse GetResource(int sessionId, int commandId, string dn) {
            object[] results = this.Invoke("GetResource", new object[] {
                        sessionId,
                        commandId,
                        dn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetResource(int sessionId, int commandId, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResource", new object[] {
                        sessionId,
                        commandId,
                        dn}, callback, asyncState);
        }
        
        public CmdResponse EndGetResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void GetResourceAsync(int sessionId, int commandId, string dn) {
            this.GetResourceAsync(sessionId, commandId, dn, null);
        }
        
        public void GetResourceAsync(int sessionId, int commandId, string dn, object userState) {
            if ((this.GetResourceOperationCompleted == null)) {
                this.GetResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceOperationCompleted);
            }
            this.InvokeAsync("GetResource", new object[] {
                        sessionId,
                        commandId,
                        dn}, this.GetResourceOperationCompleted, userState);
        }
        
        private void OnGetResourceOperationCompleted(object arg) {
            if ((this.GetResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceCompleted(this, new GetResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse GetOptionalResource(int sessionId, int commandId, string dn, Resource[] resources, boolean userAction) {
            object[] results = this.Invoke("GetOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources,
                        userAction});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetOptionalResource(int sessionId, int commandId, string dn, Resource[] resources, boolean userAction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources,
                        userAction}, callback, asyncState);
        }
        
        public CmdResponse EndGetOptionalResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void GetOptionalResourceAsync(int sessionId, int commandId, string dn, Resource[] resources, boolean userAction) {
            this.GetOptionalResourceAsync(sessionId, commandId, dn, resources, userAction, null);
        }
        
        public void GetOptionalResourceAsync(int sessionId, int commandId, string dn, Resource[] resources, boolean userAction, object userState) {
            if ((this.GetOptionalResourceOperationCompleted == null)) {
                this.GetOptionalResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOptionalResourceOperationCompleted);
            }
            this.InvokeAsync("GetOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources,
                        userAction}, this.GetOptionalResourceOperationCompleted, userState);
        }
        
        private void OnGetOptionalResourceOperationCompleted(object arg) {
            if ((this.GetOptionalResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOptionalResourceCompleted(this, new GetOptionalResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse FreeResource(int sessionId, int commandId, string dn) {
            object[] results = this.Invoke("FreeResource", new object[] {
                        sessionId,
                        commandId,
                        dn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginFreeResource(int sessionId, int commandId, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FreeResource", new object[] {
                        sessionId,
                        commandId,
                        dn}, callback, asyncState);
        }
        
        public CmdResponse EndFreeResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void FreeResourceAsync(int sessionId, int commandId, string dn) {
            this.FreeResourceAsync(sessionId, commandId, dn, null);
        }
        
        public void FreeResourceAsync(int sessionId, int commandId, string dn, object userState) {
            if ((this.FreeResourceOperationCompleted == null)) {
                this.FreeResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFreeResourceOperationCompleted);
            }
            this.InvokeAsync("FreeResource", new object[] {
                        sessionId,
                        commandId,
                        dn}, this.FreeResourceOperationCompleted, userState);
        }
        
        private void OnFreeResourceOperationCompleted(object arg) {
            if ((this.FreeResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FreeResourceCompleted(this, new FreeResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse FreeOptionalResource(int sessionId, int commandId, string dn, Resource[] resources) {
            object[] results = this.Invoke("FreeOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginFreeOptionalResource(int sessionId, int commandId, string dn, Resource[] resources, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FreeOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources}, callback, asyncState);
        }
        
        public CmdResponse EndFreeOptionalResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void FreeOptionalResourceAsync(int sessionId, int commandId, string dn, Resource[] resources) {
            this.FreeOptionalResourceAsync(sessionId, commandId, dn, resources, null);
        }
        
        public void FreeOptionalResourceAsync(int sessionId, int commandId, string dn, Resource[] resources, object userState) {
            if ((this.FreeOptionalResourceOperationCompleted == null)) {
                this.FreeOptionalResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFreeOptionalResourceOperationCompleted);
            }
            this.InvokeAsync("FreeOptionalResource", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resources}, this.FreeOptionalResourceOperationCompleted, userState);
        }
        
        private void OnFreeOptionalResourceOperationCompleted(object arg) {
            if ((this.FreeOptionalResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FreeOptionalResourceCompleted(this, new FreeOptionalResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse SetDisplayLine(int sessionId, int commandId, string dn, string displayMessage, int column, int line) {
            object[] results = this.Invoke("SetDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        displayMessage,
                        column,
                        line});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSetDisplayLine(int sessionId, int commandId, string dn, string displayMessage, int column, int line, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        displayMessage,
                        column,
                        line}, callback, asyncState);
        }
        
        public CmdResponse EndSetDisplayLine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void SetDisplayLineAsync(int sessionId, int commandId, string dn, string displayMessage, int column, int line) {
            this.SetDisplayLineAsync(sessionId, commandId, dn, displayMessage, column, line, null);
        }
        
        public void SetDisplayLineAsync(int sessionId, int commandId, string dn, string displayMessage, int column, int line, object userState) {
            if ((this.SetDisplayLineOperationCompleted == null)) {
                this.SetDisplayLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDisplayLineOperationCompleted);
            }
            this.InvokeAsync("SetDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        displayMessage,
                        column,
                        line}, this.SetDisplayLineOperationCompleted, userState);
        }
        
        private void OnSetDisplayLineOperationCompleted(object arg) {
            if ((this.SetDisplayLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDisplayLineCompleted(this, new SetDisplayLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse ClearAllDisplay(int sessionId, int commandId, string dn) {
            object[] results = this.Invoke("ClearAllDisplay", new object[] {
                        sessionId,
                        commandId,
                        dn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginClearAllDisplay(int sessionId, int commandId, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearAllDisplay", new object[] {
                        sessionId,
                        commandId,
                        dn}, callback, asyncState);
        }
        
        public CmdResponse EndClearAllDisplay(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void ClearAllDisplayAsync(int sessionId, int commandId, string dn) {
            this.ClearAllDisplayAsync(sessionId, commandId, dn, null);
        }
        
        public void ClearAllDisplayAsync(int sessionId, int commandId, string dn, object userState) {
            if ((this.ClearAllDisplayOperationCompleted == null)) {
                this.ClearAllDisplayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearAllDisplayOperationCompleted);
            }
            this.InvokeAsync("ClearAllDisplay", new object[] {
                        sessionId,
                        commandId,
                        dn}, this.ClearAllDisplayOperationCompleted, userState);
        }
        
        private void OnClearAllDisplayOperationCompleted(object arg) {
            if ((this.ClearAllDisplayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearAllDisplayCompleted(this, new ClearAllDisplayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse ClearDisplayLine(int sessionId, int commandId, string dn, int line) {
            object[] results = this.Invoke("ClearDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        line});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginClearDisplayLine(int sessionId, int commandId, string dn, int line, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        line}, callback, asyncState);
        }
        
        public CmdResponse EndClearDisplayLine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void ClearDisplayLineAsync(int sessionId, int commandId, string dn, int line) {
            this.ClearDisplayLineAsync(sessionId, commandId, dn, line, null);
        }
        
        public void ClearDisplayLineAsync(int sessionId, int commandId, string dn, int line, object userState) {
            if ((this.ClearDisplayLineOperationCompleted == null)) {
                this.ClearDisplayLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearDisplayLineOperationCompleted);
            }
            this.InvokeAsync("ClearDisplayLine", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        line}, this.ClearDisplayLineOperationCompleted, userState);
        }
        
        private void OnClearDisplayLineOperationCompleted(object arg) {
            if ((this.ClearDisplayLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearDisplayLineCompleted(this, new ClearDisplayLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse SetSoftKeyLabels(int sessionId, int commandId, SoftKeyLabel[] labels, string dn) {
            object[] results = this.Invoke("SetSoftKeyLabels", new object[] {
                        sessionId,
                        commandId,
                        labels,
                        dn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSetSoftKeyLabels(int sessionId, int commandId, SoftKeyLabel[] labels, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSoftKeyLabels", new object[] {
                        sessionId,
                        commandId,
                        labels,
                        dn}, callback, asyncState);
        }
        
        public CmdResponse EndSetSoftKeyLabels(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void SetSoftKeyLabelsAsync(int sessionId, int commandId, SoftKeyLabel[] labels, string dn) {
            this.SetSoftKeyLabelsAsync(sessionId, commandId, labels, dn, null);
        }
        
        public void SetSoftKeyLabelsAsync(int sessionId, int commandId, SoftKeyLabel[] labels, string dn, object userState) {
            if ((this.SetSoftKeyLabelsOperationCompleted == null)) {
                this.SetSoftKeyLabelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSoftKeyLabelsOperationCompleted);
            }
            this.InvokeAsync("SetSoftKeyLabels", new object[] {
                        sessionId,
                        commandId,
                        labels,
                        dn}, this.SetSoftKeyLabelsOperationCompleted, userState);
        }
        
        private void OnSetSoftKeyLabelsOperationCompleted(object arg) {
            if ((this.SetSoftKeyLabelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSoftKeyLabelsCompleted(this, new SetSoftKeyLabelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse SetMessageLamp(int sessionId, int commandId, string dn, State state, LedFlashRate flashRate) {
            object[] results = this.Invoke("SetMessageLamp", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        state,
                        flashRate});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSetMessageLamp(int sessionId, int commandId, string dn, State state, LedFlashRate flashRate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMessageLamp", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        state,
                        flashRate}, callback, asyncState);
        }
        
        public CmdResponse EndSetMessageLamp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void SetMessageLampAsync(int sessionId, int commandId, string dn, State state, LedFlashRate flashRate) {
            this.SetMessageLampAsync(sessionId, commandId, dn, state, flashRate, null);
        }
        
        public void SetMessageLampAsync(int sessionId, int commandId, string dn, State state, LedFlashRate flashRate, object userState) {
            if ((this.SetMessageLampOperationCompleted == null)) {
                this.SetMessageLampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMessageLampOperationCompleted);
            }
            this.InvokeAsync("SetMessageLamp", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        state,
                        flashRate}, this.SetMessageLampOperationCompleted, userState);
        }
        
        private void OnSetMessageLampOperationCompleted(object arg) {
            if ((this.SetMessageLampCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetMessageLampCompleted(this, new SetMessageLampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse SetLineKeyState(int sessionId, int commandId, string dn, Resource resource, State state, LedFlashRate flashRate, LedColor color) {
            object[] results = this.Invoke("SetLineKeyState", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resource,
                        state,
                        flashRate,
                        color});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSetLineKeyState(int sessionId, int commandId, string dn, Resource resource, State state, LedFlashRate flashRate, LedColor color, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetLineKeyState", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resource,
                        state,
                        flashRate,
                        color}, callback, asyncState);
        }
        
        public CmdResponse EndSetLineKeyState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void SetLineKeyStateAsync(int sessionId, int commandId, string dn, Resource resource, State state, LedFlashRate flashRate, LedColor color) {
            this.SetLineKeyStateAsync(sessionId, commandId, dn, resource, state, flashRate, color, null);
        }
        
        public void SetLineKeyStateAsync(int sessionId, int commandId, string dn, Resource resource, State state, LedFlashRate flashRate, LedColor color, object userState) {
            if ((this.SetLineKeyStateOperationCompleted == null)) {
                this.SetLineKeyStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLineKeyStateOperationCompleted);
            }
            this.InvokeAsync("SetLineKeyState", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        resource,
                        state,
                        flashRate,
                        color}, this.SetLineKeyStateOperationCompleted, userState);
        }
        
        private void OnSetLineKeyStateOperationCompleted(object arg) {
            if ((this.SetLineKeyStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLineKeyStateCompleted(this, new SetLineKeyStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse SetFeatureIndicatorState(int sessionId, int commandId, int featureId, State state, LedFlashRate flashRate, LedColor color) {
            object[] results = this.Invoke("SetFeatureIndicatorState", new object[] {
                        sessionId,
                        commandId,
                        featureId,
                        state,
                        flashRate,
                        color});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginSetFeatureIndicatorState(int sessionId, int commandId, int featureId, State state, LedFlashRate flashRate, LedColor color, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetFeatureIndicatorState", new object[] {
                        sessionId,
                        commandId,
                        featureId,
                        state,
                        flashRate,
                        color}, callback, asyncState);
        }
        
        public CmdResponse EndSetFeatureIndicatorState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void SetFeatureIndicatorStateAsync(int sessionId, int commandId, int featureId, State state, LedFlashRate flashRate, LedColor color) {
            this.SetFeatureIndicatorStateAsync(sessionId, commandId, featureId, state, flashRate, color, null);
        }
        
        public void SetFeatureIndicatorStateAsync(int sessionId, int commandId, int featureId, State state, LedFlashRate flashRate, LedColor color, object userState) {
            if ((this.SetFeatureIndicatorStateOperationCompleted == null)) {
                this.SetFeatureIndicatorStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFeatureIndicatorStateOperationCompleted);
            }
            this.InvokeAsync("SetFeatureIndicatorState", new object[] {
                        sessionId,
                        commandId,
                        featureId,
                        state,
                        flashRate,
                        color}, this.SetFeatureIndicatorStateOperationCompleted, userState);
        }
        
        private void OnSetFeatureIndicatorStateOperationCompleted(object arg) {
            if ((this.SetFeatureIndicatorStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetFeatureIndicatorStateCompleted(this, new SetFeatureIndicatorStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public KeyPressedInfo WaitForKeyEvent(int sessionId, int commandId, int timeout) {
            object[] results = this.Invoke("WaitForKeyEvent", new object[] {
                        sessionId,
                        commandId,
                        timeout});
            return ((KeyPressedInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForKeyEvent(int sessionId, int commandId, int timeout, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForKeyEvent", new object[] {
                        sessionId,
                        commandId,
                        timeout}, callback, asyncState);
        }
        
        public KeyPressedInfo EndWaitForKeyEvent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyPressedInfo)(results[0]));
        }
        
        public void WaitForKeyEventAsync(int sessionId, int commandId, int timeout) {
            this.WaitForKeyEventAsync(sessionId, commandId, timeout, null);
        }
        
        public void WaitForKeyEventAsync(int sessionId, int commandId, int timeout, object userState) {
            if ((this.WaitForKeyEventOperationCompleted == null)) {
                this.WaitForKeyEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForKeyEventOperationCompleted);
            }
            this.InvokeAsync("WaitForKeyEvent", new object[] {
                        sessionId,
                        commandId,
                        timeout}, this.WaitForKeyEventOperationCompleted, userState);
        }
        
        private void OnWaitForKeyEventOperationCompleted(object arg) {
            if ((this.WaitForKeyEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForKeyEventCompleted(this, new WaitForKeyEventCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ResourceAvailableInfo QueryResourceAvailable(int sessionId, int commandId, string dn) {
            object[] results = this.Invoke("QueryResourceAvailable", new object[] {
                        sessionId,
                        commandId,
                        dn});
            return ((ResourceAvailableInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryResourceAvailable(int sessionId, int commandId, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryResourceAvailable", new object[] {
                        sessionId,
                        commandId,
                        dn}, callback, asyncState);
        }
        
        public ResourceAvailableInfo EndQueryResourceAvailable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceAvailableInfo)(results[0]));
        }
        
        public void QueryResourceAvailableAsync(int sessionId, int commandId, string dn) {
            this.QueryResourceAvailableAsync(sessionId, commandId, dn, null);
        }
        
        public void QueryResourceAvailableAsync(int sessionId, int commandId, string dn, object userState) {
            if ((this.QueryResourceAvailableOperationCompleted == null)) {
                this.QueryResourceAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryResourceAvailableOperationCompleted);
            }
            this.InvokeAsync("QueryResourceAvailable", new object[] {
                        sessionId,
                        commandId,
                        dn}, this.QueryResourceAvailableOperationCompleted, userState);
        }
        
        private void OnQueryResourceAvailableOperationCompleted(object arg) {
            if ((this.QueryResourceAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryResourceAvailableCompleted(this, new QueryResourceAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ResourceInfo WaitForLostResource(int sessionId, int commandId, int timeout) {
            object[] results = this.Invoke("WaitForLostResource", new object[] {
                        sessionId,
                        commandId,
                        timeout});
            return ((ResourceInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForLostResource(int sessionId, int commandId, int timeout, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForLostResource", new object[] {
                        sessionId,
                        commandId,
                        timeout}, callback, asyncState);
        }
        
        public ResourceInfo EndWaitForLostResource(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceInfo)(results[0]));
        }
        
        public void WaitForLostResourceAsync(int sessionId, int commandId, int timeout) {
            this.WaitForLostResourceAsync(sessionId, commandId, timeout, null);
        }
        
        public void WaitForLostResourceAsync(int sessionId, int commandId, int timeout, object userState) {
            if ((this.WaitForLostResourceOperationCompleted == null)) {
                this.WaitForLostResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForLostResourceOperationCompleted);
            }
            this.InvokeAsync("WaitForLostResource", new object[] {
                        sessionId,
                        commandId,
                        timeout}, this.WaitForLostResourceOperationCompleted, userState);
        }
        
        private void OnWaitForLostResourceOperationCompleted(object arg) {
            if ((this.WaitForLostResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForLostResourceCompleted(this, new WaitForLostResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public DeviceInfo GetDeviceInfo(int sessionId, int commandId, string dn) {
            object[] results = this.Invoke("GetDeviceInfo", new object[] {
                        sessionId,
                        commandId,
                        dn});
            return ((DeviceInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDeviceInfo(int sessionId, int commandId, string dn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceInfo", new object[] {
                        sessionId,
                        commandId,
                        dn}, callback, asyncState);
        }
        
        public DeviceInfo EndGetDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeviceInfo)(results[0]));
        }
        
        public void GetDeviceInfoAsync(int sessionId, int commandId, string dn) {
            this.GetDeviceInfoAsync(sessionId, commandId, dn, null);
        }
        
        public void GetDeviceInfoAsync(int sessionId, int commandId, string dn, object userState) {
            if ((this.GetDeviceInfoOperationCompleted == null)) {
                this.GetDeviceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceInfoOperationCompleted);
            }
            this.InvokeAsync("GetDeviceInfo", new object[] {
                        sessionId,
                        commandId,
                        dn}, this.GetDeviceInfoOperationCompleted, userState);
        }
        
        private void OnGetDeviceInfoOperationCompleted(object arg) {
            if ((this.GetDeviceInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceInfoCompleted(this, new GetDeviceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/dc", ResponseNamespace="https://www.elderix.com/MiXML/dc")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse GoToURL(int sessionId, int commandId, string dn, string url) {
            object[] results = this.Invoke("GoToURL", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        url});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGoToURL(int sessionId, int commandId, string dn, string url, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GoToURL", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        url}, callback, asyncState);
        }
        
        public CmdResponse EndGoToURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void GoToURLAsync(int sessionId, int commandId, string dn, string url) {
            this.GoToURLAsync(sessionId, commandId, dn, url, null);
        }
        
        public void GoToURLAsync(int sessionId, int commandId, string dn, string url, object userState) {
            if ((this.GoToURLOperationCompleted == null)) {
                this.GoToURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGoToURLOperationCompleted);
            }
            this.InvokeAsync("GoToURL", new object[] {
                        sessionId,
                        commandId,
                        dn,
                        url}, this.GoToURLOperationCompleted, userState);
        }
        
        private void OnGoToURLOperationCompleted(object arg) {
            if ((this.GoToURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GoToURLCompleted(this, new GoToURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
