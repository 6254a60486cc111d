#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ma", Namespace="https://www.elderix.com/MiXML/ma")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SearchPredicate))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PairStruct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(EnumStruct))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldDesc))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Field))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldIn))]
    public class ma : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback insertTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCardinalityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFirstTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNextTupleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMetaDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchFirstNTuplesOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchNextNTuplesOperationCompleted;
        
        public ma() {
            this.Url = "https://localhost:18000";
        }

        public event getTupleCompletedEventHandler getTupleCompleted;
        
        public event insertTupleCompletedEventHandler insertTupleCompleted;
        
        public event updateTupleCompletedEventHandler updateTupleCompleted;
        
        public event deleteTupleCompletedEventHandler deleteTupleCompleted;
        
        public event getCardinalityCompletedEventHandler getCardinalityCompleted;
        
        public event getFirstTupleCompletedEventHandler getFirstTupleCompleted;
        
        public event getNextTupleCompletedEventHandler getNextTupleCompleted;
        
        public event getMetaDataCompletedEventHandler getMetaDataCompleted;
        
        public event searchFirstNTuplesCompletedEventHandler searchFirstNTuplesCompleted;
        
        public event searchNextNTuplesCompletedEventHandler searchNextNTuplesCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse getTuple(int sessionId, string viewId, FieldIn[] tupleIn) {
            object[] results = this.Invoke("getTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegingetTuple(int sessionId, string viewId, FieldIn[] tupleIn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn}, callback, asyncState);
        }
        
        public CmdResponse EndgetTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void getTupleAsync(int sessionId, string viewId, FieldIn[] tupleIn) {
            this.getTupleAsync(sessionId, viewId, tupleIn, null);
        }
        
        public void getTupleAsync(int sessionId, string viewId, FieldIn[] tupleIn, object userState) {
            if ((this.getTupleOperationCompleted == null)) {
                this.getTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTupleOperationCompleted);
            }
            this.InvokeAsync("getTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn}, this.getTupleOperationCompleted, userState);
        }
        
        private void OngetTupleOperationCompleted(object arg) {
            if ((this.getTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTupleCompleted(this, new getTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse insertTuple(int sessionId, string viewId, FieldIn[] newTuple) {
            object[] results = this.Invoke("insertTuple", new object[] {
                        sessionId,
                        viewId,
                        newTuple});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegininsertTuple(int sessionId, string viewId, FieldIn[] newTuple, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("insertTuple", new object[] {
                        sessionId,
                        viewId,
                        newTuple}, callback, asyncState);
        }
        
        public CmdResponse EndinsertTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void insertTupleAsync(int sessionId, string viewId, FieldIn[] newTuple) {
            this.insertTupleAsync(sessionId, viewId, newTuple, null);
        }
        
        public void insertTupleAsync(int sessionId, string viewId, FieldIn[] newTuple, object userState) {
            if ((this.insertTupleOperationCompleted == null)) {
                this.insertTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OninsertTupleOperationCompleted);
            }
            this.InvokeAsync("insertTuple", new object[] {
                        sessionId,
                        viewId,
                        newTuple}, this.insertTupleOperationCompleted, userState);
        }
        
        private void OninsertTupleOperationCompleted(object arg) {
            if ((this.insertTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.insertTupleCompleted(this, new insertTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse updateTuple(int sessionId, string viewId, FieldIn[] oldTuple, FieldIn[] newTuple) {
            object[] results = this.Invoke("updateTuple", new object[] {
                        sessionId,
                        viewId,
                        oldTuple,
                        newTuple});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginupdateTuple(int sessionId, string viewId, FieldIn[] oldTuple, FieldIn[] newTuple, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateTuple", new object[] {
                        sessionId,
                        viewId,
                        oldTuple,
                        newTuple}, callback, asyncState);
        }
        
        public CmdResponse EndupdateTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void updateTupleAsync(int sessionId, string viewId, FieldIn[] oldTuple, FieldIn[] newTuple) {
            this.updateTupleAsync(sessionId, viewId, oldTuple, newTuple, null);
        }
        
        public void updateTupleAsync(int sessionId, string viewId, FieldIn[] oldTuple, FieldIn[] newTuple, object userState) {
            if ((this.updateTupleOperationCompleted == null)) {
                this.updateTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateTupleOperationCompleted);
            }
            this.InvokeAsync("updateTuple", new object[] {
                        sessionId,
                        viewId,
                        oldTuple,
                        newTuple}, this.updateTupleOperationCompleted, userState);
        }
        
        private void OnupdateTupleOperationCompleted(object arg) {
            if ((this.updateTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateTupleCompleted(this, new updateTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse deleteTuple(int sessionId, string viewId, FieldIn[] deletedTuple) {
            object[] results = this.Invoke("deleteTuple", new object[] {
                        sessionId,
                        viewId,
                        deletedTuple});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteTuple(int sessionId, string viewId, FieldIn[] deletedTuple, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteTuple", new object[] {
                        sessionId,
                        viewId,
                        deletedTuple}, callback, asyncState);
        }
        
        public CmdResponse EnddeleteTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void deleteTupleAsync(int sessionId, string viewId, FieldIn[] deletedTuple) {
            this.deleteTupleAsync(sessionId, viewId, deletedTuple, null);
        }
        
        public void deleteTupleAsync(int sessionId, string viewId, FieldIn[] deletedTuple, object userState) {
            if ((this.deleteTupleOperationCompleted == null)) {
                this.deleteTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTupleOperationCompleted);
            }
            this.InvokeAsync("deleteTuple", new object[] {
                        sessionId,
                        viewId,
                        deletedTuple}, this.deleteTupleOperationCompleted, userState);
        }
        
        private void OndeleteTupleOperationCompleted(object arg) {
            if ((this.deleteTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTupleCompleted(this, new deleteTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse getCardinality(int sessionId, string viewId) {
            object[] results = this.Invoke("getCardinality", new object[] {
                        sessionId,
                        viewId});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegingetCardinality(int sessionId, string viewId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCardinality", new object[] {
                        sessionId,
                        viewId}, callback, asyncState);
        }
        
        public CmdResponse EndgetCardinality(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void getCardinalityAsync(int sessionId, string viewId) {
            this.getCardinalityAsync(sessionId, viewId, null);
        }
        
        public void getCardinalityAsync(int sessionId, string viewId, object userState) {
            if ((this.getCardinalityOperationCompleted == null)) {
                this.getCardinalityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCardinalityOperationCompleted);
            }
            this.InvokeAsync("getCardinality", new object[] {
                        sessionId,
                        viewId}, this.getCardinalityOperationCompleted, userState);
        }
        
        private void OngetCardinalityOperationCompleted(object arg) {
            if ((this.getCardinalityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCardinalityCompleted(this, new getCardinalityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse getFirstTuple(int sessionId, string viewId) {
            object[] results = this.Invoke("getFirstTuple", new object[] {
                        sessionId,
                        viewId});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegingetFirstTuple(int sessionId, string viewId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFirstTuple", new object[] {
                        sessionId,
                        viewId}, callback, asyncState);
        }
        
        public CmdResponse EndgetFirstTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void getFirstTupleAsync(int sessionId, string viewId) {
            this.getFirstTupleAsync(sessionId, viewId, null);
        }
        
        public void getFirstTupleAsync(int sessionId, string viewId, object userState) {
            if ((this.getFirstTupleOperationCompleted == null)) {
                this.getFirstTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFirstTupleOperationCompleted);
            }
            this.InvokeAsync("getFirstTuple", new object[] {
                        sessionId,
                        viewId}, this.getFirstTupleOperationCompleted, userState);
        }
        
        private void OngetFirstTupleOperationCompleted(object arg) {
            if ((this.getFirstTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFirstTupleCompleted(this, new getFirstTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse getNextTuple(int sessionId, string viewId, FieldIn[] tupleIn) {
            object[] results = this.Invoke("getNextTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegingetNextTuple(int sessionId, string viewId, FieldIn[] tupleIn, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getNextTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn}, callback, asyncState);
        }
        
        public CmdResponse EndgetNextTuple(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void getNextTupleAsync(int sessionId, string viewId, FieldIn[] tupleIn) {
            this.getNextTupleAsync(sessionId, viewId, tupleIn, null);
        }
        
        public void getNextTupleAsync(int sessionId, string viewId, FieldIn[] tupleIn, object userState) {
            if ((this.getNextTupleOperationCompleted == null)) {
                this.getNextTupleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNextTupleOperationCompleted);
            }
            this.InvokeAsync("getNextTuple", new object[] {
                        sessionId,
                        viewId,
                        tupleIn}, this.getNextTupleOperationCompleted, userState);
        }
        
        private void OngetNextTupleOperationCompleted(object arg) {
            if ((this.getNextTupleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNextTupleCompleted(this, new getNextTupleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse getMetaData(int sessionId, string viewId) {
            object[] results = this.Invoke("getMetaData", new object[] {
                        sessionId,
                        viewId});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BegingetMetaData(int sessionId, string viewId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMetaData", new object[] {
                        sessionId,
                        viewId}, callback, asyncState);
        }
        
        public CmdResponse EndgetMetaData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void getMetaDataAsync(int sessionId, string viewId) {
            this.getMetaDataAsync(sessionId, viewId, null);
        }
        
        public void getMetaDataAsync(int sessionId, string viewId, object userState) {
            if ((this.getMetaDataOperationCompleted == null)) {
                this.getMetaDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMetaDataOperationCompleted);
            }
            this.InvokeAsync("getMetaData", new object[] {
                        sessionId,
                        viewId}, this.getMetaDataOperationCompleted, userState);
        }
        
        private void OngetMetaDataOperationCompleted(object arg) {
            if ((this.getMetaDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMetaDataCompleted(this, new getMetaDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse searchFirstNTuples(int sessionId, string viewId, int n, SearchPredicate[] searchCondition) {
            object[] results = this.Invoke("searchFirstNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginsearchFirstNTuples(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("searchFirstNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition}, callback, asyncState);
        }
        
        public CmdResponse EndsearchFirstNTuples(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void searchFirstNTuplesAsync(int sessionId, string viewId, int n, SearchPredicate[] searchCondition) {
            this.searchFirstNTuplesAsync(sessionId, viewId, n, searchCondition, null);
        }
        
        public void searchFirstNTuplesAsync(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, object userState) {
            if ((this.searchFirstNTuplesOperationCompleted == null)) {
                this.searchFirstNTuplesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchFirstNTuplesOperationCompleted);
            }
            this.InvokeAsync("searchFirstNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition}, this.searchFirstNTuplesOperationCompleted, userState);
        }
        
        private void OnsearchFirstNTuplesOperationCompleted(object arg) {
            if ((this.searchFirstNTuplesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchFirstNTuplesCompleted(this, new searchFirstNTuplesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="https://www.elderix.com/MiXML/ma", ResponseNamespace="https://www.elderix.com/MiXML/ma")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public CmdResponse searchNextNTuples(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, FieldIn[] startTuple) {
            object[] results = this.Invoke("searchNextNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition,
                        startTuple});
            return ((CmdResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginsearchNextNTuples(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, FieldIn[] startTuple, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("searchNextNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition,
                        startTuple}, callback, asyncState);
        }
        
        public CmdResponse EndsearchNextNTuples(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CmdResponse)(results[0]));
        }
        
        public void searchNextNTuplesAsync(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, FieldIn[] startTuple) {
            this.searchNextNTuplesAsync(sessionId, viewId, n, searchCondition, startTuple, null);
        }
        
        public void searchNextNTuplesAsync(int sessionId, string viewId, int n, SearchPredicate[] searchCondition, FieldIn[] startTuple, object userState) {
            if ((this.searchNextNTuplesOperationCompleted == null)) {
                this.searchNextNTuplesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchNextNTuplesOperationCompleted);
            }
            this.InvokeAsync("searchNextNTuples", new object[] {
                        sessionId,
                        viewId,
                        n,
                        searchCondition,
                        startTuple}, this.searchNextNTuplesOperationCompleted, userState);
        }
        
        private void OnsearchNextNTuplesOperationCompleted(object arg) {
            if ((this.searchNextNTuplesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchNextNTuplesCompleted(this, new searchNextNTuplesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class FieldIn {
        
        private string fNameField;
        
        private string fValField;

        public FieldIn()
        {
        }

        public FieldIn(SearchPair aSearchPair) : this(aSearchPair.Field, aSearchPair.Value)
        {
        }

        public FieldIn(string aFNameField, string aFValField)
        {
            fNameField = aFNameField;
            fValField = aFValField;
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fName {
            get {
                return this.fNameField;
            }
            set {
                this.fNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fVal {
            get {
                return this.fValField;
            }
            set {
                this.fValField = value;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", fName, fVal);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class SearchPredicate {
        
        private string fieldNameField;
        
        private string valueField;
        
        private SearchOperator searchOperatorField;

        public SearchPredicate()
        {
        }

        public SearchPredicate(SearchPair aSearchPair, SearchOperator aSearchOperator) : this(aSearchPair.Field, aSearchPair.Value, aSearchOperator)
        {
        }

        public SearchPredicate(string aFieldName, string aValue, SearchOperator aSearchOperator)
        {
            fieldNameField = aFieldName;
            valueField = aValue;
            searchOperatorField = aSearchOperator;
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public SearchOperator searchOperator {
            get {
                return this.searchOperatorField;
            }
            set {
                this.searchOperatorField = value;
            }
        }
    }

    public struct SearchPair
    {
        public readonly string Field;
        public readonly string Value;
 
        public SearchPair(string aField, string aValue)
        {
            Field = aField;
            Value = aValue;
        }

        public override string ToString()
        {
            return this.Field + "," + Value;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class BoolFieldDesc {
        
        private int fieldIdField;
        
        private string fieldNameField;
        
        private string fieldTypeField;
        
        private boolType isKeyField;
        
        private boolType isWritableField;
        
        public int fieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        public boolType isKey {
            get {
                return this.isKeyField;
            }
            set {
                this.isKeyField = value;
            }
        }
        
        public boolType isWritable {
            get {
                return this.isWritableField;
            }
            set {
                this.isWritableField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class PairStruct {
        
        private string pairIdField;
        
        private string valueField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string pairId {
            get {
                return this.pairIdField;
            }
            set {
                this.pairIdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class PairFieldDesc {
        
        private int fieldIdField;
        
        private string fieldNameField;
        
        private string fieldTypeField;
        
        private boolType isKeyField;
        
        private boolType isWritableField;
        
        private PairStruct[] pairListField;
        
        public int fieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        public boolType isKey {
            get {
                return this.isKeyField;
            }
            set {
                this.isKeyField = value;
            }
        }
        
        public boolType isWritable {
            get {
                return this.isWritableField;
            }
            set {
                this.isWritableField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public PairStruct[] pairList {
            get {
                return this.pairListField;
            }
            set {
                this.pairListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class EnumStruct {
        
        private int enumIdField;
        
        private string valueField;
        
        public int enumId {
            get {
                return this.enumIdField;
            }
            set {
                this.enumIdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="https://www.elderix.com/MiXML/ma")]
    [System.SerializableAttribute()]
    public class EnumFieldDesc {
        
        private int fieldIdField;
        
        private string fieldNameField;
        
        private string fieldTypeField;
        
        private boolType isKeyField;
        
        private boolType isWritableField;
        
        private EnumStruct[] enumListField;
        
        public int fieldId {
            get {
                return this.fieldIdField;
            }
            set {
                this.fieldIdField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string fieldType {
            get {
                return this.fieldTypeField;
            }
            set {
                this.fieldTypeField = value;
            }
        }
        
        public boolType isKey {
            get {
                return this.isKeyField;
            }
            set {
                this.isKeyField = value;
            }
        }
        
        public boolType isWritable {
            get {
                return this.isWritableField;
            }
            set {
                this.isWritableField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public EnumStruct[] enumList {
            get {
                return this.enumListField;
            }
            set {
                this.enumListField = value;
            }
        }
    }
}
#pragma warning restore 1591
