using jaltaRen.EnterpriseServices.CallRecording;

namespace jaltaRen.EnterpriseServices.Client.CallRecording {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RemoteRecorderWebControllerSoap", Namespace="http://www.jaltaren.com/es/2005/07/callrecording/")]
    public class RemoteRecorderWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, IRemoteRecorderController {
        
        private System.Threading.SendOrPostCallback SupportsManualControlOperationCompleted;

        private System.Threading.SendOrPostCallback StartRecordingOperationCompleted;

        private System.Threading.SendOrPostCallback StopRecordingOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public RemoteRecorderWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/CallRecording/RemoteRecorderController.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event SupportsManualControlCompletedEventHandler SupportsManualControlCompleted;

        /// <remarks/>
        public event StartRecordingCompletedEventHandler StartRecordingCompleted;

        /// <remarks/>
        public event StopRecordingCompletedEventHandler StopRecordingCompleted;

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/SupportsManualControl", RequestNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest) {
            object[] results = this.Invoke("SupportsManualControl", new object[] {
                        aRequest});
            return ((SupportsManualControlResponse)(results[0]));
        }

        /// <remarks/>
        public void SupportsManualControlAsync(SupportsManualControlRequest aRequest) {
            this.SupportsManualControlAsync(aRequest, null);
        }

        /// <remarks/>
        public void SupportsManualControlAsync(SupportsManualControlRequest aRequest, object aUserState) {
            if ((this.SupportsManualControlOperationCompleted == null)) {
                this.SupportsManualControlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSupportsManualControlOperationCompleted);
            }
            this.InvokeAsync("SupportsManualControl", new object[] {
                        aRequest}, this.SupportsManualControlOperationCompleted, aUserState);
        }

        private void OnSupportsManualControlOperationCompleted(object aArg) {
            if ((this.SupportsManualControlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
                this.SupportsManualControlCompleted(this, new SupportsManualControlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/StartRecording", RequestNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StartRecordingResponse StartRecording(StartRecordingRequest aRequest) {
            object[] results = this.Invoke("StartRecording", new object[] {
                        aRequest});
            return ((StartRecordingResponse)(results[0]));
        }

        /// <remarks/>
        public void StartRecordingAsync(StartRecordingRequest aRequest) {
            this.StartRecordingAsync(aRequest, null);
        }

        /// <remarks/>
        public void StartRecordingAsync(StartRecordingRequest aRequest, object aUserState) {
            if ((this.StartRecordingOperationCompleted == null)) {
                this.StartRecordingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartRecordingOperationCompleted);
            }
            this.InvokeAsync("StartRecording", new object[] {
                        aRequest}, this.StartRecordingOperationCompleted, aUserState);
        }

        private void OnStartRecordingOperationCompleted(object aArg) {
            if ((this.StartRecordingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
                this.StartRecordingCompleted(this, new StartRecordingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/callrecording/StopRecording", RequestNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/callrecording/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StopRecordingResponse StopRecording(StopRecordingRequest aRequest) {
            object[] results = this.Invoke("StopRecording", new object[] {
                        aRequest});
            return ((StopRecordingResponse)(results[0]));
        }

        /// <remarks/>
        public void StopRecordingAsync(StopRecordingRequest aRequest) {
            this.StopRecordingAsync(aRequest, null);
        }

        /// <remarks/>
        public void StopRecordingAsync(StopRecordingRequest aRequest, object aUserState) {
            if ((this.StopRecordingOperationCompleted == null)) {
                this.StopRecordingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopRecordingOperationCompleted);
            }
            this.InvokeAsync("StopRecording", new object[] {
                        aRequest}, this.StopRecordingOperationCompleted, aUserState);
        }

        private void OnStopRecordingOperationCompleted(object aArg) {
            if ((this.StopRecordingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(aArg));
                this.StopRecordingCompleted(this, new StopRecordingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object aUserState) {
            base.CancelAsync(aUserState);
        }

        private bool IsLocalFileSystemWebService(string aUrl) {
            if (((aUrl == null) 
                        || (aUrl == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(aUrl);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SupportsManualControlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private readonly object[] mResults;
        
        internal SupportsManualControlCompletedEventArgs(object[] aResults, System.Exception aException, bool aCancelled, object aUserState) : 
                base(aException, aCancelled, aUserState) {
            this.mResults = aResults;
        }
        
        /// <remarks/>
        public SupportsManualControlResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SupportsManualControlResponse)(this.mResults[0]));
            }
        }
    }
}
