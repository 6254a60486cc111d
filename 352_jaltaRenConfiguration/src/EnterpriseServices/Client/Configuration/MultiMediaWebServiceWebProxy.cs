namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MultiMediaWebServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
    public class MultiMediaWebServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private System.Threading.SendOrPostCallback GetClientHistoryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public MultiMediaWebServiceWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/MultiMediaService.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        public event GetClientHistoryCompletedEventHandler GetClientHistoryCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetClientHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetClientHistoryResponse", Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryResponse GetClientHistory([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/configuration/messages/")] jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryRequest GetClientHistoryRequest) {
            object[] results = this.Invoke("GetClientHistory", new object[] {
                        GetClientHistoryRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetClientHistoryAsync(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryRequest GetClientHistoryRequest) {
            this.GetClientHistoryAsync(GetClientHistoryRequest, null);
        }
        
        /// <remarks/>
        public void GetClientHistoryAsync(jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryRequest GetClientHistoryRequest, object userState) {
            if ((this.GetClientHistoryOperationCompleted == null)) {
                this.GetClientHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientHistoryOperationCompleted);
            }
            this.InvokeAsync("GetClientHistory", new object[] {
                        GetClientHistoryRequest}, this.GetClientHistoryOperationCompleted, userState);
        }
        
        private void OnGetClientHistoryOperationCompleted(object arg) {
            if ((this.GetClientHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientHistoryCompleted(this, new GetClientHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetClientHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetClientHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((jaltaRen.Configuration.EnterpriseServices.Configuration.Messages.GetClientHistoryResponse)(this.results[0]));
            }
        }
    }
}
