namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.Web.Services3;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/reporting/")]
    public class DataServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, jaltaRen.Configuration.EnterpriseServices.Reporting.Data.IDataService {
        
        private System.Threading.SendOrPostCallback StartSummarizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartACDInspectorSearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartSMDRInspectorSearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRawDataFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSummarizeStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckACDInspectorSearchStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSMDRInspectorSearchStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelSummarizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelACDInspectorSearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelSMDRInspectorSearchOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireSummarizeWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSummarizeWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireACDInspectorSearchWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateACDInspectorSearchWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireSMDRInspectorSearchWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSMDRInspectorSearchWorkItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailableSummarizeMediasOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompressDataFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProcessFileConversionOperationCompleted;
        
        public DataServiceWebProxy() {
            this.Url = "http://localhost/EnterpriseServicesWeb/Reporting/DataService.asmx";
        }
        
        public event StartSummarizeCompletedEventHandler StartSummarizeCompleted;
        
        public event StartACDInspectorSearchCompletedEventHandler StartACDInspectorSearchCompleted;
        
        public event StartSMDRInspectorSearchCompletedEventHandler StartSMDRInspectorSearchCompleted;
        
        public event GetRawDataFilesCompletedEventHandler GetRawDataFilesCompleted;
        
        public event CheckSummarizeStatusCompletedEventHandler CheckSummarizeStatusCompleted;
        
        public event CheckACDInspectorSearchStatusCompletedEventHandler CheckACDInspectorSearchStatusCompleted;
        
        public event CheckSMDRInspectorSearchStatusCompletedEventHandler CheckSMDRInspectorSearchStatusCompleted;
        
        public event CancelSummarizeCompletedEventHandler CancelSummarizeCompleted;
        
        public event CancelACDInspectorSearchCompletedEventHandler CancelACDInspectorSearchCompleted;
        
        public event CancelSMDRInspectorSearchCompletedEventHandler CancelSMDRInspectorSearchCompleted;
        
        public event AcquireSummarizeWorkItemCompletedEventHandler AcquireSummarizeWorkItemCompleted;
        
        public event UpdateSummarizeWorkItemCompletedEventHandler UpdateSummarizeWorkItemCompleted;
        
        public event AcquireACDInspectorSearchWorkItemCompletedEventHandler AcquireACDInspectorSearchWorkItemCompleted;
        
        public event UpdateACDInspectorSearchWorkItemCompletedEventHandler UpdateACDInspectorSearchWorkItemCompleted;
        
        public event AcquireSMDRInspectorSearchWorkItemCompletedEventHandler AcquireSMDRInspectorSearchWorkItemCompleted;
        
        public event UpdateSMDRInspectorSearchWorkItemCompletedEventHandler UpdateSMDRInspectorSearchWorkItemCompleted;
        
        public event GetAvailableSummarizeMediasCompletedEventHandler GetAvailableSummarizeMediasCompleted;
        
        public event CompressDataFilesCompletedEventHandler CompressDataFilesCompleted;

        public event ProcessFileConversionCompletedEventHandler ProcessFileConversionCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/StartSummarize", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("StartSummarizeResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse StartSummarize([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest StartSummarizeRequest) {
            object[] results = this.Invoke("StartSummarize", new object[] {
                        StartSummarizeRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginStartSummarize(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest StartSummarizeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartSummarize", new object[] {
                        StartSummarizeRequest}, callback, asyncState);
        }

        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse EndStartSummarize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse)(results[0]));
        }
        
        public void StartSummarizeAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest StartSummarizeRequest) {
            this.StartSummarizeAsync(StartSummarizeRequest, null);
        }
        
        public void StartSummarizeAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeRequest StartSummarizeRequest, object userState) {
            if ((this.StartSummarizeOperationCompleted == null)) {
                this.StartSummarizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartSummarizeOperationCompleted);
            }
            this.InvokeAsync("StartSummarize", new object[] {
                        StartSummarizeRequest}, this.StartSummarizeOperationCompleted, userState);
        }
        
        private void OnStartSummarizeOperationCompleted(object arg) {
            if ((this.StartSummarizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartSummarizeCompleted(this, new StartSummarizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/StartACDInspectorSearch", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("StartACDInspectorSearchResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse StartACDInspectorSearch([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest StartACDInspectorSearchRequest) {
            object[] results = this.Invoke("StartACDInspectorSearch", new object[] {
                        StartACDInspectorSearchRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginStartACDInspectorSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest StartACDInspectorSearchRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartACDInspectorSearch", new object[] {
                        StartACDInspectorSearchRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse EndStartACDInspectorSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse)(results[0]));
        }
        
        public void StartACDInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest StartACDInspectorSearchRequest) {
            this.StartACDInspectorSearchAsync(StartACDInspectorSearchRequest, null);
        }
        
        public void StartACDInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchRequest StartACDInspectorSearchRequest, object userState) {
            if ((this.StartACDInspectorSearchOperationCompleted == null)) {
                this.StartACDInspectorSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartACDInspectorSearchOperationCompleted);
            }
            this.InvokeAsync("StartACDInspectorSearch", new object[] {
                        StartACDInspectorSearchRequest}, this.StartACDInspectorSearchOperationCompleted, userState);
        }
        
        private void OnStartACDInspectorSearchOperationCompleted(object arg) {
            if ((this.StartACDInspectorSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartACDInspectorSearchCompleted(this, new StartACDInspectorSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/StartSMDRInspectorSearch", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("StartSMDRInspectorSearchResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse StartSMDRInspectorSearch([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest StartSMDRInspectorSearchRequest) {
            object[] results = this.Invoke("StartSMDRInspectorSearch", new object[] {
                        StartSMDRInspectorSearchRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginStartSMDRInspectorSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest StartSMDRInspectorSearchRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartSMDRInspectorSearch", new object[] {
                        StartSMDRInspectorSearchRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse EndStartSMDRInspectorSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse)(results[0]));
        }
        
        public void StartSMDRInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest StartSMDRInspectorSearchRequest) {
            this.StartSMDRInspectorSearchAsync(StartSMDRInspectorSearchRequest, null);
        }
        
        public void StartSMDRInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchRequest StartSMDRInspectorSearchRequest, object userState) {
            if ((this.StartSMDRInspectorSearchOperationCompleted == null)) {
                this.StartSMDRInspectorSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartSMDRInspectorSearchOperationCompleted);
            }
            this.InvokeAsync("StartSMDRInspectorSearch", new object[] {
                        StartSMDRInspectorSearchRequest}, this.StartSMDRInspectorSearchOperationCompleted, userState);
        }
        
        private void OnStartSMDRInspectorSearchOperationCompleted(object arg) {
            if ((this.StartSMDRInspectorSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartSMDRInspectorSearchCompleted(this, new StartSMDRInspectorSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetRawDataFiles", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRawDataFilesResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse GetRawDataFiles([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest GetRawDataFilesRequest) {
            object[] results = this.Invoke("GetRawDataFiles", new object[] {
                        GetRawDataFilesRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRawDataFiles(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest GetRawDataFilesRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRawDataFiles", new object[] {
                        GetRawDataFilesRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse EndGetRawDataFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse)(results[0]));
        }
        
        public void GetRawDataFilesAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest GetRawDataFilesRequest) {
            this.GetRawDataFilesAsync(GetRawDataFilesRequest, null);
        }
        
        public void GetRawDataFilesAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest GetRawDataFilesRequest, object userState) {
            if ((this.GetRawDataFilesOperationCompleted == null)) {
                this.GetRawDataFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRawDataFilesOperationCompleted);
            }
            this.InvokeAsync("GetRawDataFiles", new object[] {
                        GetRawDataFilesRequest}, this.GetRawDataFilesOperationCompleted, userState);
        }
        
        private void OnGetRawDataFilesOperationCompleted(object arg) {
            if ((this.GetRawDataFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRawDataFilesCompleted(this, new GetRawDataFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CheckSummarizeStatus", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CheckSummarizeStatusResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse CheckSummarizeStatus([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest CheckSummarizeStatusRequest) {
            object[] results = this.Invoke("CheckSummarizeStatus", new object[] {
                        CheckSummarizeStatusRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckSummarizeStatus(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest CheckSummarizeStatusRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckSummarizeStatus", new object[] {
                        CheckSummarizeStatusRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse EndCheckSummarizeStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse)(results[0]));
        }
        
        public void CheckSummarizeStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest CheckSummarizeStatusRequest) {
            this.CheckSummarizeStatusAsync(CheckSummarizeStatusRequest, null);
        }
        
        public void CheckSummarizeStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusRequest CheckSummarizeStatusRequest, object userState) {
            if ((this.CheckSummarizeStatusOperationCompleted == null)) {
                this.CheckSummarizeStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckSummarizeStatusOperationCompleted);
            }
            this.InvokeAsync("CheckSummarizeStatus", new object[] {
                        CheckSummarizeStatusRequest}, this.CheckSummarizeStatusOperationCompleted, userState);
        }
        
        private void OnCheckSummarizeStatusOperationCompleted(object arg) {
            if ((this.CheckSummarizeStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckSummarizeStatusCompleted(this, new CheckSummarizeStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CheckACDInspectorSearchStatus", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CheckACDInspectorSearchStatusResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse CheckACDInspectorSearchStatus([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest CheckACDInspectorSearchStatusRequest) {
            object[] results = this.Invoke("CheckACDInspectorSearchStatus", new object[] {
                        CheckACDInspectorSearchStatusRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckACDInspectorSearchStatus(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest CheckACDInspectorSearchStatusRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckACDInspectorSearchStatus", new object[] {
                        CheckACDInspectorSearchStatusRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse EndCheckACDInspectorSearchStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse)(results[0]));
        }
        
        public void CheckACDInspectorSearchStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest CheckACDInspectorSearchStatusRequest) {
            this.CheckACDInspectorSearchStatusAsync(CheckACDInspectorSearchStatusRequest, null);
        }
        
        public void CheckACDInspectorSearchStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusRequest CheckACDInspectorSearchStatusRequest, object userState) {
            if ((this.CheckACDInspectorSearchStatusOperationCompleted == null)) {
                this.CheckACDInspectorSearchStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckACDInspectorSearchStatusOperationCompleted);
            }
            this.InvokeAsync("CheckACDInspectorSearchStatus", new object[] {
                        CheckACDInspectorSearchStatusRequest}, this.CheckACDInspectorSearchStatusOperationCompleted, userState);
        }
        
        private void OnCheckACDInspectorSearchStatusOperationCompleted(object arg) {
            if ((this.CheckACDInspectorSearchStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckACDInspectorSearchStatusCompleted(this, new CheckACDInspectorSearchStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CheckSMDRInspectorSearchStatus", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CheckSMDRInspectorSearchStatusResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse CheckSMDRInspectorSearchStatus([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest CheckSMDRInspectorSearchStatusRequest) {
            object[] results = this.Invoke("CheckSMDRInspectorSearchStatus", new object[] {
                        CheckSMDRInspectorSearchStatusRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckSMDRInspectorSearchStatus(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest CheckSMDRInspectorSearchStatusRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckSMDRInspectorSearchStatus", new object[] {
                        CheckSMDRInspectorSearchStatusRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse EndCheckSMDRInspectorSearchStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse)(results[0]));
        }
        
        public void CheckSMDRInspectorSearchStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest CheckSMDRInspectorSearchStatusRequest) {
            this.CheckSMDRInspectorSearchStatusAsync(CheckSMDRInspectorSearchStatusRequest, null);
        }
        
        public void CheckSMDRInspectorSearchStatusAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusRequest CheckSMDRInspectorSearchStatusRequest, object userState) {
            if ((this.CheckSMDRInspectorSearchStatusOperationCompleted == null)) {
                this.CheckSMDRInspectorSearchStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckSMDRInspectorSearchStatusOperationCompleted);
            }
            this.InvokeAsync("CheckSMDRInspectorSearchStatus", new object[] {
                        CheckSMDRInspectorSearchStatusRequest}, this.CheckSMDRInspectorSearchStatusOperationCompleted, userState);
        }
        
        private void OnCheckSMDRInspectorSearchStatusOperationCompleted(object arg) {
            if ((this.CheckSMDRInspectorSearchStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckSMDRInspectorSearchStatusCompleted(this, new CheckSMDRInspectorSearchStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CancelSummarize", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelSummarizeResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse CancelSummarize([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest CancelSummarizeRequest) {
            object[] results = this.Invoke("CancelSummarize", new object[] {
                        CancelSummarizeRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelSummarize(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest CancelSummarizeRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelSummarize", new object[] {
                        CancelSummarizeRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse EndCancelSummarize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse)(results[0]));
        }
        
        public void CancelSummarizeAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest CancelSummarizeRequest) {
            this.CancelSummarizeAsync(CancelSummarizeRequest, null);
        }
        
        public void CancelSummarizeAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeRequest CancelSummarizeRequest, object userState) {
            if ((this.CancelSummarizeOperationCompleted == null)) {
                this.CancelSummarizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelSummarizeOperationCompleted);
            }
            this.InvokeAsync("CancelSummarize", new object[] {
                        CancelSummarizeRequest}, this.CancelSummarizeOperationCompleted, userState);
        }
        
        private void OnCancelSummarizeOperationCompleted(object arg) {
            if ((this.CancelSummarizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelSummarizeCompleted(this, new CancelSummarizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CancelACDInspectorSearch", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelACDInspectorSearchResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse CancelACDInspectorSearch([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest CancelACDInspectorSearchRequest) {
            object[] results = this.Invoke("CancelACDInspectorSearch", new object[] {
                        CancelACDInspectorSearchRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelACDInspectorSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest CancelACDInspectorSearchRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelACDInspectorSearch", new object[] {
                        CancelACDInspectorSearchRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse EndCancelACDInspectorSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse)(results[0]));
        }
        
        public void CancelACDInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest CancelACDInspectorSearchRequest) {
            this.CancelACDInspectorSearchAsync(CancelACDInspectorSearchRequest, null);
        }
        
        public void CancelACDInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchRequest CancelACDInspectorSearchRequest, object userState) {
            if ((this.CancelACDInspectorSearchOperationCompleted == null)) {
                this.CancelACDInspectorSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelACDInspectorSearchOperationCompleted);
            }
            this.InvokeAsync("CancelACDInspectorSearch", new object[] {
                        CancelACDInspectorSearchRequest}, this.CancelACDInspectorSearchOperationCompleted, userState);
        }
        
        private void OnCancelACDInspectorSearchOperationCompleted(object arg) {
            if ((this.CancelACDInspectorSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelACDInspectorSearchCompleted(this, new CancelACDInspectorSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CancelSMDRInspectorSearch", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelSMDRInspectorSearchResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse CancelSMDRInspectorSearch([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest CancelSMDRInspectorSearchRequest) {
            object[] results = this.Invoke("CancelSMDRInspectorSearch", new object[] {
                        CancelSMDRInspectorSearchRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelSMDRInspectorSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest CancelSMDRInspectorSearchRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelSMDRInspectorSearch", new object[] {
                        CancelSMDRInspectorSearchRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse EndCancelSMDRInspectorSearch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse)(results[0]));
        }
        
        public void CancelSMDRInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest CancelSMDRInspectorSearchRequest) {
            this.CancelSMDRInspectorSearchAsync(CancelSMDRInspectorSearchRequest, null);
        }
        
        public void CancelSMDRInspectorSearchAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchRequest CancelSMDRInspectorSearchRequest, object userState) {
            if ((this.CancelSMDRInspectorSearchOperationCompleted == null)) {
                this.CancelSMDRInspectorSearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelSMDRInspectorSearchOperationCompleted);
            }
            this.InvokeAsync("CancelSMDRInspectorSearch", new object[] {
                        CancelSMDRInspectorSearchRequest}, this.CancelSMDRInspectorSearchOperationCompleted, userState);
        }
        
        private void OnCancelSMDRInspectorSearchOperationCompleted(object arg) {
            if ((this.CancelSMDRInspectorSearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelSMDRInspectorSearchCompleted(this, new CancelSMDRInspectorSearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/AcquireSummarizeWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AcquireSummarizeWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse AcquireSummarizeWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest AcquireSummarizeWorkItemRequest) {
            object[] results = this.Invoke("AcquireSummarizeWorkItem", new object[] {
                        AcquireSummarizeWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAcquireSummarizeWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest AcquireSummarizeWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireSummarizeWorkItem", new object[] {
                        AcquireSummarizeWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse EndAcquireSummarizeWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse)(results[0]));
        }
        
        public void AcquireSummarizeWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest AcquireSummarizeWorkItemRequest) {
            this.AcquireSummarizeWorkItemAsync(AcquireSummarizeWorkItemRequest, null);
        }
        
        public void AcquireSummarizeWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemRequest AcquireSummarizeWorkItemRequest, object userState) {
            if ((this.AcquireSummarizeWorkItemOperationCompleted == null)) {
                this.AcquireSummarizeWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireSummarizeWorkItemOperationCompleted);
            }
            this.InvokeAsync("AcquireSummarizeWorkItem", new object[] {
                        AcquireSummarizeWorkItemRequest}, this.AcquireSummarizeWorkItemOperationCompleted, userState);
        }
        
        private void OnAcquireSummarizeWorkItemOperationCompleted(object arg) {
            if ((this.AcquireSummarizeWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireSummarizeWorkItemCompleted(this, new AcquireSummarizeWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/UpdateSummarizeWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateSummarizeWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse UpdateSummarizeWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest UpdateSummarizeWorkItemRequest) {
            object[] results = this.Invoke("UpdateSummarizeWorkItem", new object[] {
                        UpdateSummarizeWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateSummarizeWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest UpdateSummarizeWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSummarizeWorkItem", new object[] {
                        UpdateSummarizeWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse EndUpdateSummarizeWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse)(results[0]));
        }
        
        public void UpdateSummarizeWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest UpdateSummarizeWorkItemRequest) {
            this.UpdateSummarizeWorkItemAsync(UpdateSummarizeWorkItemRequest, null);
        }
        
        public void UpdateSummarizeWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemRequest UpdateSummarizeWorkItemRequest, object userState) {
            if ((this.UpdateSummarizeWorkItemOperationCompleted == null)) {
                this.UpdateSummarizeWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSummarizeWorkItemOperationCompleted);
            }
            this.InvokeAsync("UpdateSummarizeWorkItem", new object[] {
                        UpdateSummarizeWorkItemRequest}, this.UpdateSummarizeWorkItemOperationCompleted, userState);
        }
        
        private void OnUpdateSummarizeWorkItemOperationCompleted(object arg) {
            if ((this.UpdateSummarizeWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSummarizeWorkItemCompleted(this, new UpdateSummarizeWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/AcquireACDInspectorSearchWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AcquireACDInspectorSearchWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse AcquireACDInspectorSearchWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest AcquireACDInspectorSearchWorkItemRequest) {
            object[] results = this.Invoke("AcquireACDInspectorSearchWorkItem", new object[] {
                        AcquireACDInspectorSearchWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAcquireACDInspectorSearchWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest AcquireACDInspectorSearchWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireACDInspectorSearchWorkItem", new object[] {
                        AcquireACDInspectorSearchWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse EndAcquireACDInspectorSearchWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public void AcquireACDInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest AcquireACDInspectorSearchWorkItemRequest) {
            this.AcquireACDInspectorSearchWorkItemAsync(AcquireACDInspectorSearchWorkItemRequest, null);
        }
        
        public void AcquireACDInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemRequest AcquireACDInspectorSearchWorkItemRequest, object userState) {
            if ((this.AcquireACDInspectorSearchWorkItemOperationCompleted == null)) {
                this.AcquireACDInspectorSearchWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireACDInspectorSearchWorkItemOperationCompleted);
            }
            this.InvokeAsync("AcquireACDInspectorSearchWorkItem", new object[] {
                        AcquireACDInspectorSearchWorkItemRequest}, this.AcquireACDInspectorSearchWorkItemOperationCompleted, userState);
        }
        
        private void OnAcquireACDInspectorSearchWorkItemOperationCompleted(object arg) {
            if ((this.AcquireACDInspectorSearchWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireACDInspectorSearchWorkItemCompleted(this, new AcquireACDInspectorSearchWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/UpdateACDInspectorSearchWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateACDInspectorSearchWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse UpdateACDInspectorSearchWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest UpdateACDInspectorSearchWorkItemRequest) {
            object[] results = this.Invoke("UpdateACDInspectorSearchWorkItem", new object[] {
                        UpdateACDInspectorSearchWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateACDInspectorSearchWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest UpdateACDInspectorSearchWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateACDInspectorSearchWorkItem", new object[] {
                        UpdateACDInspectorSearchWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse EndUpdateACDInspectorSearchWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public void UpdateACDInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest UpdateACDInspectorSearchWorkItemRequest) {
            this.UpdateACDInspectorSearchWorkItemAsync(UpdateACDInspectorSearchWorkItemRequest, null);
        }
        
        public void UpdateACDInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemRequest UpdateACDInspectorSearchWorkItemRequest, object userState) {
            if ((this.UpdateACDInspectorSearchWorkItemOperationCompleted == null)) {
                this.UpdateACDInspectorSearchWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateACDInspectorSearchWorkItemOperationCompleted);
            }
            this.InvokeAsync("UpdateACDInspectorSearchWorkItem", new object[] {
                        UpdateACDInspectorSearchWorkItemRequest}, this.UpdateACDInspectorSearchWorkItemOperationCompleted, userState);
        }
        
        private void OnUpdateACDInspectorSearchWorkItemOperationCompleted(object arg) {
            if ((this.UpdateACDInspectorSearchWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateACDInspectorSearchWorkItemCompleted(this, new UpdateACDInspectorSearchWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/AcquireSMDRInspectorSearchWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AcquireSMDRInspectorSearchWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse AcquireSMDRInspectorSearchWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest AcquireSMDRInspectorSearchWorkItemRequest) {
            object[] results = this.Invoke("AcquireSMDRInspectorSearchWorkItem", new object[] {
                        AcquireSMDRInspectorSearchWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAcquireSMDRInspectorSearchWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest AcquireSMDRInspectorSearchWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireSMDRInspectorSearchWorkItem", new object[] {
                        AcquireSMDRInspectorSearchWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse EndAcquireSMDRInspectorSearchWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public void AcquireSMDRInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest AcquireSMDRInspectorSearchWorkItemRequest) {
            this.AcquireSMDRInspectorSearchWorkItemAsync(AcquireSMDRInspectorSearchWorkItemRequest, null);
        }
        
        public void AcquireSMDRInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemRequest AcquireSMDRInspectorSearchWorkItemRequest, object userState) {
            if ((this.AcquireSMDRInspectorSearchWorkItemOperationCompleted == null)) {
                this.AcquireSMDRInspectorSearchWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireSMDRInspectorSearchWorkItemOperationCompleted);
            }
            this.InvokeAsync("AcquireSMDRInspectorSearchWorkItem", new object[] {
                        AcquireSMDRInspectorSearchWorkItemRequest}, this.AcquireSMDRInspectorSearchWorkItemOperationCompleted, userState);
        }
        
        private void OnAcquireSMDRInspectorSearchWorkItemOperationCompleted(object arg) {
            if ((this.AcquireSMDRInspectorSearchWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireSMDRInspectorSearchWorkItemCompleted(this, new AcquireSMDRInspectorSearchWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/UpdateSMDRInspectorSearchWorkItem", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateSMDRInspectorSearchWorkItemResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse UpdateSMDRInspectorSearchWorkItem([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest UpdateSMDRInspectorSearchWorkItemRequest) {
            object[] results = this.Invoke("UpdateSMDRInspectorSearchWorkItem", new object[] {
                        UpdateSMDRInspectorSearchWorkItemRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateSMDRInspectorSearchWorkItem(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest UpdateSMDRInspectorSearchWorkItemRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSMDRInspectorSearchWorkItem", new object[] {
                        UpdateSMDRInspectorSearchWorkItemRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse EndUpdateSMDRInspectorSearchWorkItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse)(results[0]));
        }
        
        public void UpdateSMDRInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest UpdateSMDRInspectorSearchWorkItemRequest) {
            this.UpdateSMDRInspectorSearchWorkItemAsync(UpdateSMDRInspectorSearchWorkItemRequest, null);
        }
        
        public void UpdateSMDRInspectorSearchWorkItemAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemRequest UpdateSMDRInspectorSearchWorkItemRequest, object userState) {
            if ((this.UpdateSMDRInspectorSearchWorkItemOperationCompleted == null)) {
                this.UpdateSMDRInspectorSearchWorkItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSMDRInspectorSearchWorkItemOperationCompleted);
            }
            this.InvokeAsync("UpdateSMDRInspectorSearchWorkItem", new object[] {
                        UpdateSMDRInspectorSearchWorkItemRequest}, this.UpdateSMDRInspectorSearchWorkItemOperationCompleted, userState);
        }
        
        private void OnUpdateSMDRInspectorSearchWorkItemOperationCompleted(object arg) {
            if ((this.UpdateSMDRInspectorSearchWorkItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSMDRInspectorSearchWorkItemCompleted(this, new UpdateSMDRInspectorSearchWorkItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetAvailableSummarizeMedias", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAvailableSummarizeMediasResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse GetAvailableSummarizeMedias([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest GetAvailableSummarizeMediasRequest) {
            object[] results = this.Invoke("GetAvailableSummarizeMedias", new object[] {
                        GetAvailableSummarizeMediasRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/GetMediasForInspectors", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetMediasForInspectors", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse GetMediasForInspectors([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest GetAvailableSummarizeMediasRequest) {
            object[] results = this.Invoke("GetMediasForInspectors", new object[] {
                        GetAvailableSummarizeMediasRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAvailableSummarizeMedias(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest GetAvailableSummarizeMediasRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAvailableSummarizeMedias", new object[] {
                        GetAvailableSummarizeMediasRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse EndGetAvailableSummarizeMedias(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse)(results[0]));
        }
        
        public void GetAvailableSummarizeMediasAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest GetAvailableSummarizeMediasRequest) {
            this.GetAvailableSummarizeMediasAsync(GetAvailableSummarizeMediasRequest, null);
        }
        
        public void GetAvailableSummarizeMediasAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasRequest GetAvailableSummarizeMediasRequest, object userState) {
            if ((this.GetAvailableSummarizeMediasOperationCompleted == null)) {
                this.GetAvailableSummarizeMediasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableSummarizeMediasOperationCompleted);
            }
            this.InvokeAsync("GetAvailableSummarizeMedias", new object[] {
                        GetAvailableSummarizeMediasRequest}, this.GetAvailableSummarizeMediasOperationCompleted, userState);
        }
        
        private void OnGetAvailableSummarizeMediasOperationCompleted(object arg) {
            if ((this.GetAvailableSummarizeMediasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableSummarizeMediasCompleted(this, new GetAvailableSummarizeMediasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/CompressDataFiles", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CompressDataFilesResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse CompressDataFiles([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest CompressDataFilesRequest) {
            object[] results = this.Invoke("CompressDataFiles", new object[] {
                        CompressDataFilesRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCompressDataFiles(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest CompressDataFilesRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CompressDataFiles", new object[] {
                        CompressDataFilesRequest}, callback, asyncState);
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse EndCompressDataFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse)(results[0]));
        }
        
        public void CompressDataFilesAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest CompressDataFilesRequest) {
            this.CompressDataFilesAsync(CompressDataFilesRequest, null);
        }
        
        public void CompressDataFilesAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesRequest CompressDataFilesRequest, object userState) {
            if ((this.CompressDataFilesOperationCompleted == null)) {
                this.CompressDataFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompressDataFilesOperationCompleted);
            }
            this.InvokeAsync("CompressDataFiles", new object[] {
                        CompressDataFilesRequest}, this.CompressDataFilesOperationCompleted, userState);
        }
        
        private void OnCompressDataFilesOperationCompleted(object arg) {
            if ((this.CompressDataFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompressDataFilesCompleted(this, new CompressDataFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/reporting/ProcessFileConversion", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ProcessFileConversionResponse", Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse ProcessFileConversion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")] jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionRequest ProcessFileConversionRequest) {
            object[] results = this.Invoke("ProcessFileConversion", new object[] {
                        ProcessFileConversionRequest});
            return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse)(results[0]));
        }
        
        public void ProcessFileConversionAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionRequest ProcessFileConversionRequest) {
            this.ProcessFileConversionAsync(ProcessFileConversionRequest, null);
        }
        
        public void ProcessFileConversionAsync(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionRequest ProcessFileConversionRequest, object userState) {
            if ((this.ProcessFileConversionOperationCompleted == null)) {
                this.ProcessFileConversionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProcessFileConversionOperationCompleted);
            }
            this.InvokeAsync("ProcessFileConversion", new object[] {
                        ProcessFileConversionRequest}, this.ProcessFileConversionOperationCompleted, userState);
        }
        
        private void OnProcessFileConversionOperationCompleted(object arg) {
            if ((this.ProcessFileConversionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ProcessFileConversionCompleted(this, new ProcessFileConversionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void StartSummarizeCompletedEventHandler(object sender, StartSummarizeCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class StartSummarizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal StartSummarizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSummarizeResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void StartACDInspectorSearchCompletedEventHandler(object sender, StartACDInspectorSearchCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class StartACDInspectorSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal StartACDInspectorSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartACDInspectorSearchResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void StartSMDRInspectorSearchCompletedEventHandler(object sender, StartSMDRInspectorSearchCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class StartSMDRInspectorSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal StartSMDRInspectorSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.StartSMDRInspectorSearchResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void GetRawDataFilesCompletedEventHandler(object sender, GetRawDataFilesCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class GetRawDataFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal GetRawDataFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CheckSummarizeStatusCompletedEventHandler(object sender, CheckSummarizeStatusCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CheckSummarizeStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CheckSummarizeStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSummarizeStatusResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CheckACDInspectorSearchStatusCompletedEventHandler(object sender, CheckACDInspectorSearchStatusCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CheckACDInspectorSearchStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CheckACDInspectorSearchStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckACDInspectorSearchStatusResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CheckSMDRInspectorSearchStatusCompletedEventHandler(object sender, CheckSMDRInspectorSearchStatusCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CheckSMDRInspectorSearchStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CheckSMDRInspectorSearchStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CheckSMDRInspectorSearchStatusResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CancelSummarizeCompletedEventHandler(object sender, CancelSummarizeCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CancelSummarizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CancelSummarizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSummarizeResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CancelACDInspectorSearchCompletedEventHandler(object sender, CancelACDInspectorSearchCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CancelACDInspectorSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CancelACDInspectorSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelACDInspectorSearchResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CancelSMDRInspectorSearchCompletedEventHandler(object sender, CancelSMDRInspectorSearchCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CancelSMDRInspectorSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CancelSMDRInspectorSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CancelSMDRInspectorSearchResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void AcquireSummarizeWorkItemCompletedEventHandler(object sender, AcquireSummarizeWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class AcquireSummarizeWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal AcquireSummarizeWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void UpdateSummarizeWorkItemCompletedEventHandler(object sender, UpdateSummarizeWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class UpdateSummarizeWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal UpdateSummarizeWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSummarizeWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void AcquireACDInspectorSearchWorkItemCompletedEventHandler(object sender, AcquireACDInspectorSearchWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class AcquireACDInspectorSearchWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal AcquireACDInspectorSearchWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void UpdateACDInspectorSearchWorkItemCompletedEventHandler(object sender, UpdateACDInspectorSearchWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class UpdateACDInspectorSearchWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal UpdateACDInspectorSearchWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateACDInspectorSearchWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void AcquireSMDRInspectorSearchWorkItemCompletedEventHandler(object sender, AcquireSMDRInspectorSearchWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class AcquireSMDRInspectorSearchWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal AcquireSMDRInspectorSearchWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void UpdateSMDRInspectorSearchWorkItemCompletedEventHandler(object sender, UpdateSMDRInspectorSearchWorkItemCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class UpdateSMDRInspectorSearchWorkItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal UpdateSMDRInspectorSearchWorkItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.UpdateSMDRInspectorSearchWorkItemResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void GetAvailableSummarizeMediasCompletedEventHandler(object sender, GetAvailableSummarizeMediasCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class GetAvailableSummarizeMediasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal GetAvailableSummarizeMediasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }

            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetAvailableSummarizeMediasResponse)(this.results[0]));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void CompressDataFilesCompletedEventHandler(object sender, CompressDataFilesCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class CompressDataFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal CompressDataFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.CompressDataFilesResponse)(this.results[0]));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        public delegate void ProcessFileConversionCompletedEventHandler(object sender, ProcessFileConversionCompletedEventArgs e);
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.26")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        public class ProcessFileConversionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
            
            private object[] results;
            
            internal ProcessFileConversionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                    base(exception, cancelled, userState) {
                this.results = results;
            }
            
            public jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse Result {
                get {
                    this.RaiseExceptionIfNecessary();
                    return ((jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.ProcessFileConversionResponse)(this.results[0]));
                }
            }
        }
    }
}
