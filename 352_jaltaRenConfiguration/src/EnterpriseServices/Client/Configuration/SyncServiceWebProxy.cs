/*
 * Defines a SOAP client proxy for the configuration sync service, built on
 * WebServicesClientProtocol and implementing ISyncService. Each synchronous operation calls Invoke
 * with the operation name and an argument array, then casts element 0 of the returned array;
 * GetChangesBinary also reads its out value from element 1. ApplyChanges, GetChanges, GetSchema
 * and GetServerInfo also have async forms: these lazily create a SendOrPostCallback, start
 * InvokeAsync, and on completion raise the matching Completed event with a typed event-args
 * object. The Url and UseDefaultCredentials members record whether credentials were chosen
 * explicitly. This lets default credentials that were switched on automatically for a localhost
 * endpoint be switched off again when the URL moves elsewhere.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using Microsoft.Synchronization.Data;
    using Microsoft.Web.Services3;
    using System.Collections.ObjectModel;
    using System.Data;
    using jaltaRen.Configuration.EnterpriseServices.Configuration;
    

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SyncWebServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/configuration/")]
    public class SyncServiceWebProxy : WebServicesClientProtocol, ISyncService {

        /// <summary>
        /// Each of these callbacks is created on the first async call of its operation and reused
        /// for every later call.
        /// </summary>
        private System.Threading.SendOrPostCallback ApplyChangesOperationCompleted;

        private System.Threading.SendOrPostCallback GetChangesOperationCompleted;

        private System.Threading.SendOrPostCallback GetSchemaOperationCompleted;

        private System.Threading.SendOrPostCallback GetServerInfoOperationCompleted;

        /// <summary>
        /// Stays false only while default credentials were switched on automatically by the
        /// constructor. Any assignment through UseDefaultCredentials sets it to true.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncServiceWebProxy"/> class.
        /// </summary>
        public SyncServiceWebProxy() {
            // This goes through the hiding Url setter. That setter tests base.Url, which is still
            // unset here, so IsLocalFileSystemWebService returns false and credentials are not
            // touched.
            this.Url = "http://localhost/EnterpriseServicesWeb/Configuration/SyncService.asmx";
            // The default URL has no port, so Uri.Port is 80, which is below 1024. The test is
            // therefore false and the else branch marks credentials as explicitly set. Only a
            // localhost URL with a port of 1024 or more takes the automatic branch.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // This writes to the base property directly, so the explicit flag stays false
                    // and a later move back to a local URL leaves it as it is.
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether [use default credentials].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use default credentials]; otherwise, <c>false</c>.
        /// </value>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Once a caller sets this, later URL changes no longer adjust credentials.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ApplyChangesCompletedEventHandler ApplyChangesCompleted;
        
        /// <remarks/>
        public event GetChangesCompletedEventHandler GetChangesCompleted;

        /// <remarks/>
        public event GetSchemaCompletedEventHandler GetSchemaCompleted;
        
        /// <remarks/>
        public event GetServerInfoCompletedEventHandler GetServerInfoCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/ApplyChanges", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession) {
            // Invoke returns the response values in order; element 0 holds the operation's return
            // value.
            return ((SyncContext)(this.Invoke("ApplyChanges", new object[] {
                        groupMetadata,
                        dataSet,
                        syncSession})[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/ApplyChangesBinary", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncContext ApplyChangesBinary(SyncGroupMetadata groupMetadata, byte[] dataSetSurrogate, SyncSession syncSession) {
            // Same contract as ApplyChanges, but the data set is sent as the given byte array
            // instead of a DataSet.
            return ((SyncContext)(this.Invoke("ApplyChangesBinary", new object[] {
                        groupMetadata,
                        dataSetSurrogate,
                        syncSession})[0]));
        }

        /// <remarks/>
        public void ApplyChangesAsync(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession) {
            // Passes a null user state, so completion handlers receive null in UserState.
            this.ApplyChangesAsync(groupMetadata, dataSet, syncSession, null);
        }

        /// <remarks/>
        public void ApplyChangesAsync(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession, object userState) {
            // Created lazily so that a proxy used only synchronously never allocates the callback.
            if ((this.ApplyChangesOperationCompleted == null)) {
                this.ApplyChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyChangesOperationCompleted);
            }
            this.InvokeAsync("ApplyChanges", new object[] {
                        groupMetadata,
                        dataSet,
                        syncSession}, this.ApplyChangesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs produced when InvokeAsync finishes. With no
        /// subscriber the result, including any error, is dropped.
        /// </summary>
        private void OnApplyChangesOperationCompleted(object arg) {
            if ((this.ApplyChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args hold the raw results array and surface the stored error only when
                // Result is read.
                this.ApplyChangesCompleted(this, new ApplyChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetChanges", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession) {
            // The server's SyncContext for the requested group and session is element 0 of the
            // response.
            return ((SyncContext)(this.Invoke("GetChanges", new object[] {
                        groupMetadata,
                        syncSession})[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetChangesBinary", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncContext GetChangesBinary(SyncGroupMetadata groupMetadata, SyncSession syncSession, out byte[] dataSetSurrogateByteArray) {
            // Out parameters follow the return value in the results array, so the byte array is
            // element 1 and the SyncContext is element 0.
            object[] results = this.Invoke("GetChangesBinary", new object[] {
                        groupMetadata,
                        syncSession});
            dataSetSurrogateByteArray = ((byte[])(results[1]));
            return ((SyncContext)(results[0]));
        }

        /// <remarks/>
        public void GetChangesAsync(SyncGroupMetadata groupMetadata, SyncSession syncSession) {
            this.GetChangesAsync(groupMetadata, syncSession, null);
        }
        
        /// <remarks/>
        public void GetChangesAsync(SyncGroupMetadata groupMetadata, SyncSession syncSession, object userState) {
            if ((this.GetChangesOperationCompleted == null)) {
                // Bound to this proxy instance, so completions are delivered to this object's
                // GetChangesCompleted subscribers.
                this.GetChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChangesOperationCompleted);
            }
            this.InvokeAsync("GetChanges", new object[] {
                        groupMetadata,
                        syncSession}, this.GetChangesOperationCompleted, userState);
        }
        
        private void OnGetChangesOperationCompleted(object arg) {
            if ((this.GetChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChangesCompleted(this, new GetChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetSchema", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession) {
            // Sends the list of table names and casts the first response value to SyncSchema.
            return ((SyncSchema)(this.Invoke("GetSchema", new object[] {
                        tableNames,
                        syncSession})[0]));
        }
        
        /// <remarks/>
        public void GetSchemaAsync(Collection<string> tableNames, SyncSession syncSession) {
            this.GetSchemaAsync(tableNames, syncSession, null);
        }
        
        /// <remarks/>
        public void GetSchemaAsync(Collection<string> tableNames, SyncSession syncSession, object userState) {
            // Same lazy setup as the other async operations, kept in its own field so each
            // operation raises only its own event.
            if ((this.GetSchemaOperationCompleted == null)) {
                this.GetSchemaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSchemaOperationCompleted);
            }
            this.InvokeAsync("GetSchema", new object[] {
                        tableNames,
                        syncSession}, this.GetSchemaOperationCompleted, userState);
        }
        
        private void OnGetSchemaOperationCompleted(object arg) {
            if ((this.GetSchemaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSchemaCompleted(this, new GetSchemaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/configuration/GetServerInfo", RequestNamespace="http://www.jaltaren.com/es/2005/07/configuration/", ResponseNamespace="http://www.jaltaren.com/es/2005/07/configuration/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SyncServerInfo GetServerInfo(SyncSession syncSession) {
            // Takes only the session and returns the first response value as SyncServerInfo.
            return ((SyncServerInfo)(this.Invoke("GetServerInfo", new object[] {
                        syncSession})[0]));
        }
        
        /// <remarks/>
        public void GetServerInfoAsync(SyncSession syncSession) {
            this.GetServerInfoAsync(syncSession, null);
        }
        
        /// <remarks/>
        public void GetServerInfoAsync(SyncSession syncSession, object userState) {
            if ((this.GetServerInfoOperationCompleted == null)) {
                this.GetServerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerInfoOperationCompleted);
            }
            // The user state given here comes back unchanged as UserState on
            // GetServerInfoCompletedEventArgs, so callers can match each completion to its
            // request.
            this.InvokeAsync("GetServerInfo", new object[] {
                        syncSession}, this.GetServerInfoOperationCompleted, userState);
        }
        
        private void OnGetServerInfoOperationCompleted(object arg) {
            if ((this.GetServerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerInfoCompleted(this, new GetServerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Hides the base method and forwards to it unchanged. Pass the same user state that
            // was given to the async call.
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Determines whether [is local file system web service] [the specified URL].
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>
        /// 	<c>true</c> if [is local file system web service] [the specified URL]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL counts as not local. This lets the constructor and the Url
            // setter test an unset base.Url without constructing a Uri.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed URL throws UriFormatException here, so the Url setter fails
            // before base.Url is changed.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    public delegate void ApplyChangesCompletedEventHandler(object sender, ApplyChangesCompletedEventArgs e);

    /// <remarks/>
    public class ApplyChangesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        /// <summary>
        /// The raw response array from InvokeCompletedEventArgs; it is read only through Result.
        /// </summary>
        private object[] results;

        internal ApplyChangesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public SyncContext Result {
            get {
                // Throws the stored error, or reports cancellation, before any result is read, so
                // results[0] is touched only after a successful call.
                this.RaiseExceptionIfNecessary();
                return ((SyncContext)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    public delegate void GetChangesCompletedEventHandler(object sender, GetChangesCompletedEventArgs e);

    /// <remarks/>
    public class GetChangesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetChangesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            // Kept as given; the array is indexed only when Result is read.
            this.results = results;
        }

        /// <remarks/>
        public SyncContext Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 is the SyncContext returned by GetChanges.
                return ((SyncContext)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    public delegate void GetSchemaCompletedEventHandler(object sender, GetSchemaCompletedEventArgs e);

    /// <remarks/>
    public class GetSchemaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetSchemaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            // Stores the raw response array until Result is read.
            this.results = results;
        }

        /// <remarks/>
        public SyncSchema Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reached only after RaiseExceptionIfNecessary has passed, so a failed or
                // cancelled call never gets to this cast.
                return ((SyncSchema)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    public delegate void GetServerInfoCompletedEventHandler(object sender, GetServerInfoCompletedEventArgs e);

    /// <remarks/>
    public class GetServerInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetServerInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            // Stores the raw response array until Result is read.
            this.results = results;
        }

        /// <remarks/>
        public SyncServerInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 is the SyncServerInfo returned by GetServerInfo; reading Result on a
                // failed call throws instead of returning null.
                return ((SyncServerInfo)(this.results[0]));
            }
        }
    }
}
