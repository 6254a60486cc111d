using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using jaltaRen.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.EnterpriseServices.Client.Configuration.Proxies
{
    /// <summary>
    /// SOAP client for the MultiMedia configuration web service.
    /// </summary>
    [WebServiceBinding(Name = "MultiMediaWebServiceSoap", Namespace = "http://www.jaltaren.example/es/2005/07/configuration/")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class MultiMediaWebServiceWebProxy : WebServicesClientProtocol
    {
        private SendOrPostCallback GetClientHistoryOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        /// <summary>
        /// Defines a new instance of the proxy using the default url.
        /// </summary>
        public MultiMediaWebServiceWebProxy()
        {
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/MultiMediaService.asmx";
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// Gets/Sets the url of the web service.
        /// </summary>
        public new string Url
        {
            get { return base.Url; }
            set
            {
                if (this.IsLocalFileSystemWebService(base.Url)
                    && !this.useDefaultCredentialsSetExplicitly
                    && !this.IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether the default credentials are used.
        /// </summary>
        public new bool UseDefaultCredentials
        {
            get { return base.UseDefaultCredentials; }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// This event is fired when an asynchronous GetClientHistory call completes.
        /// </summary>
        public event GetClientHistoryCompletedEventHandler GetClientHistoryCompleted;

        /// <summary>
        /// Returns the client history for the given request.
        /// </summary>
        [SoapDocumentMethod("http://www.jaltaren.example/es/2005/07/configuration/GetClientHistory", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetClientHistoryResponse", Namespace = "http://www.jaltaren.example/es/2005/07/configuration/messages/")]
        public GetClientHistoryResponse GetClientHistory([XmlElement(Namespace = "http://www.jaltaren.example/es/2005/07/configuration/messages/")] GetClientHistoryRequest GetClientHistoryRequest)
        {
            object[] results = this.Invoke("GetClientHistory", new object[] { GetClientHistoryRequest });
            return (GetClientHistoryResponse)results[0];
        }

        /// <summary>
        /// Requests the client history asynchronously.
        /// </summary>
        public void GetClientHistoryAsync(GetClientHistoryRequest GetClientHistoryRequest)
        {
            this.GetClientHistoryAsync(GetClientHistoryRequest, null);
        }

        /// <summary>
        /// Requests the client history asynchronously.
        /// </summary>
        public void GetClientHistoryAsync(GetClientHistoryRequest GetClientHistoryRequest, object userState)
        {
            if (this.GetClientHistoryOperationCompleted == null)
            {
                this.GetClientHistoryOperationCompleted = new SendOrPostCallback(this.OnGetClientHistoryOperationCompleted);
            }
            this.InvokeAsync("GetClientHistory", new object[] { GetClientHistoryRequest }, this.GetClientHistoryOperationCompleted, userState);
        }

        private void OnGetClientHistoryOperationCompleted(object arg)
        {
            GetClientHistoryCompletedEventHandler handler = this.GetClientHistoryCompleted;
            if (handler != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                handler(this, new GetClientHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Cancels an asynchronous call.
        /// </summary>
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (url == null || url == string.Empty)
            {
                return false;
            }
            Uri uri = new Uri(url);
            return uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
        }
    }

    /// <summary>
    /// Event arguments for a completed asynchronous GetClientHistory call.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    [DesignerCategory("code")]
    public class GetClientHistoryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetClientHistoryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>
        /// Gets the response of the call.
        /// </summary>
        public GetClientHistoryResponse Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (GetClientHistoryResponse)this.results[0];
            }
        }
    }
}
