#pragma warning disable 1591

namespace jaltaRen.EnterpriseServices.Client.Communications.Proxies {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Description;
    using Microsoft.Web.Services3;
    using jaltaRen.EnterpriseServices.Communications.Messages;


    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin wrappers.
    /// DesignerCategory("code") keeps the designer from treating the class as a visual component.
    /// The binding attribute names the SOAP binding and its namespace, which is also the prefix of
    /// every SoapAction URI below.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "WorkItemServiceSoap", Namespace = "http://www.jaltaren.com/es/2005/07/communications/")]
    public class WorkItemServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, jaltaRen.EnterpriseServices.Communications.IWorkItemService
    {

        /// <summary>
        /// Presets the endpoint to a localhost address, so any other deployment must assign Url
        /// before the first call.
        /// </summary>
        public WorkItemServiceWebProxy()
        {
            this.Url = "http://localhost/EnterpriseServicesWeb/Communications/WorkItemService.asmx";
        }

        /// <summary>
        /// Document/literal with Bare parameters means the request object is serialized directly as
        /// the body element in the messages namespace, not wrapped in an element named after the
        /// operation. The response is read from a GetAllForQueueResponse element in the same
        /// namespace. The SoapAction is the binding namespace plus the operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/GetAllForQueue", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAllForQueueResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public GetAllForQueueResponse GetAllForQueue([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] GetAllForQueueRequest GetAllForQueueRequest)
        {
            // Invoke finds this method by the name passed in and reads its SOAP attributes, so the
            // string must stay equal to the method name. It sends the request synchronously and
            // throws if the server answers with a SOAP fault.
            object[] results = this.Invoke("GetAllForQueue", new object[] {
                        GetAllForQueueRequest});
            // With a bare response the result array holds a single element: the deserialized
            // response message.
            return ((GetAllForQueueResponse)(results[0]));
        }

        /// <summary>
        /// Starts the same call without blocking. The callback runs when the response arrives, and
        /// asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetAllForQueue(GetAllForQueueRequest GetAllForQueueRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetAllForQueue", new object[] {
                        GetAllForQueueRequest}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the call started by BeginGetAllForQueue if it has not finished, rethrows any
        /// fault it produced, and unpacks the response the same way as the blocking method.
        /// </summary>
        public GetAllForQueueResponse EndGetAllForQueue(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetAllForQueueResponse)(results[0]));
        }

        /// <summary>
        /// Same document/literal bare mapping as GetAllForQueue, with its own action URI and
        /// PurgeQueueResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/PurgeQueue", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PurgeQueueResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public PurgeQueueResponse PurgeQueue([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] PurgeQueueRequest PurgeQueueRequest)
        {
            // The operation string here must match the method name PurgeQueue, because the base
            // class uses it to find the serialization attributes.
            object[] results = this.Invoke("PurgeQueue", new object[] {
                        PurgeQueueRequest});
            return ((PurgeQueueResponse)(results[0]));
        }

        public System.IAsyncResult BeginPurgeQueue(PurgeQueueRequest PurgeQueueRequest, System.AsyncCallback callback, object asyncState)
        {
            // The asynchronous form reuses the attributes of PurgeQueue, found through the same
            // operation string.
            return this.BeginInvoke("PurgeQueue", new object[] {
                        PurgeQueueRequest}, callback, asyncState);
        }

        public PurgeQueueResponse EndPurgeQueue(System.IAsyncResult asyncResult)
        {
            // EndInvoke rethrows any fault raised by the purge, so callers of EndPurgeQueue see
            // the same exceptions as callers of PurgeQueue.
            object[] results = this.EndInvoke(asyncResult);
            return ((PurgeQueueResponse)(results[0]));
        }

        /// <summary>
        /// Cleanup follows the same pattern; only the action suffix and the request and response
        /// element names differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Cleanup", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CleanupResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public CleanupResponse Cleanup([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] CleanupRequest CleanupRequest)
        {
            // A new one-element array wraps the request each call, because Invoke takes the
            // method's parameters positionally.
            object[] results = this.Invoke("Cleanup", new object[] {
                        CleanupRequest});
            return ((CleanupResponse)(results[0]));
        }

        public System.IAsyncResult BeginCleanup(CleanupRequest CleanupRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Cleanup", new object[] {
                        CleanupRequest}, callback, asyncState);
        }

        public CleanupResponse EndCleanup(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((CleanupResponse)(results[0]));
        }

        /// <summary>
        /// Update uses the same bare mapping, so the UpdateRequest object itself becomes the SOAP
        /// body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Update", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public UpdateResponse Update([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] UpdateRequest UpdateRequest)
        {
            object[] results = this.Invoke("Update", new object[] {
                        UpdateRequest});
            return ((UpdateResponse)(results[0]));
        }

        /// <summary>
        /// Returns at once; the UpdateResponse is only available through EndUpdate with this
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdate(UpdateRequest UpdateRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Update", new object[] {
                        UpdateRequest}, callback, asyncState);
        }

        public UpdateResponse EndUpdate(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateResponse)(results[0]));
        }

        /// <summary>
        /// Get is mapped the same way, with its request in the messages namespace and a GetResponse
        /// element on return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Get", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public GetResponse Get([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] GetRequest GetRequest)
        {
            object[] results = this.Invoke("Get", new object[] {
                        GetRequest});
            return ((GetResponse)(results[0]));
        }

        public System.IAsyncResult BeginGet(GetRequest GetRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Get", new object[] {
                        GetRequest}, callback, asyncState);
        }

        public GetResponse EndGet(System.IAsyncResult asyncResult)
        {
            // If the IAsyncResult came from another operation's Begin method, element 0 would hold
            // that operation's response and the cast below would throw.
            object[] results = this.EndInvoke(asyncResult);
            return ((GetResponse)(results[0]));
        }

        /// <summary>
        /// Cancel uses the same document/literal bare mapping with its own action URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Cancel", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public CancelResponse Cancel([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] CancelRequest CancelRequest)
        {
            object[] results = this.Invoke("Cancel", new object[] {
                        CancelRequest});
            return ((CancelResponse)(results[0]));
        }

        public System.IAsyncResult BeginCancel(CancelRequest CancelRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Cancel", new object[] {
                        CancelRequest}, callback, asyncState);
        }

        public CancelResponse EndCancel(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelResponse)(results[0]));
        }

        /// <summary>
        /// Complete uses the same mapping; its response is read from a CompleteResponse element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Complete", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CompleteResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public CompleteResponse Complete([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] CompleteRequest CompleteRequest)
        {
            object[] results = this.Invoke("Complete", new object[] {
                        CompleteRequest});
            return ((CompleteResponse)(results[0]));
        }

        public System.IAsyncResult BeginComplete(CompleteRequest CompleteRequest, System.AsyncCallback callback, object asyncState)
        {
            // The asyncState object is not inspected here; it is only carried through to the
            // callback and the IAsyncResult.
            return this.BeginInvoke("Complete", new object[] {
                        CompleteRequest}, callback, asyncState);
        }

        public CompleteResponse EndComplete(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((CompleteResponse)(results[0]));
        }

        /// <summary>
        /// Release uses the same mapping with a ReleaseResponse element on return.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Release", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReleaseResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public ReleaseResponse Release([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] ReleaseRequest ReleaseRequest)
        {
            object[] results = this.Invoke("Release", new object[] {
                        ReleaseRequest});
            return ((ReleaseResponse)(results[0]));
        }

        public System.IAsyncResult BeginRelease(ReleaseRequest ReleaseRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Release", new object[] {
                        ReleaseRequest}, callback, asyncState);
        }

        public ReleaseResponse EndRelease(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReleaseResponse)(results[0]));
        }

        /// <summary>
        /// Acquire uses the same mapping; the blocking form holds the calling thread until the
        /// response or a fault arrives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Acquire", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AcquireResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public AcquireResponse Acquire([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] AcquireRequest AcquireRequest)
        {
            object[] results = this.Invoke("Acquire", new object[] {
                        AcquireRequest});
            return ((AcquireResponse)(results[0]));
        }

        public System.IAsyncResult BeginAcquire(AcquireRequest AcquireRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Acquire", new object[] {
                        AcquireRequest}, callback, asyncState);
        }

        public AcquireResponse EndAcquire(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((AcquireResponse)(results[0]));
        }

        /// <summary>
        /// Add is the last operation and follows the identical pattern of action URI, bare request
        /// element and named response element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Add", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public AddResponse Add([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] AddRequest AddRequest)
        {
            object[] results = this.Invoke("Add", new object[] {
                        AddRequest});
            return ((AddResponse)(results[0]));
        }

        public System.IAsyncResult BeginAdd(AddRequest AddRequest, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Add", new object[] {
                        AddRequest}, callback, asyncState);
        }

        /// <summary>
        /// Completes a BeginAdd call and casts the single returned element to AddResponse.
        /// </summary>
        public AddResponse EndAdd(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddResponse)(results[0]));
        }
    }
}
#pragma warning restore 1591
