/*
 * SOAP client for the work-item service, built on the Microsoft.Web.Services3
 * WebServicesClientProtocol base. The base class serializes each request object, posts it to Url
 * and deserializes the reply. Every IWorkItemService operation comes in three forms that share one
 * SOAP method name: a blocking call through Invoke, and a Begin/End pair in which the IAsyncResult
 * from Begin is handed back to End to obtain the response. The only state is what the base class
 * holds, chiefly Url, which the constructor points at a localhost address.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
    
    
    /// <summary>
    /// The binding name and namespace tie this proxy to the service's SOAP binding;
    /// DebuggerStepThrough makes the debugger step over these members instead of into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WorkItemServiceSoap", Namespace="http://www.jaltaren.com/es/2005/07/communications/")]
    public class WorkItemServiceWebProxy : Microsoft.Web.Services3.WebServicesClientProtocol, IWorkItemService {
        
        /// <summary>
        /// Url is set here so a new proxy can send at once; because it names the local machine, any
        /// other host has to be assigned through Url before the first call.
        /// </summary>
        public WorkItemServiceWebProxy() 
        {
            this.Url = "http://localhost/EnterpriseServicesWeb/Communications/WorkItemService.asmx";
        }
        
        /// <summary>
        /// Bare parameter style sends the request object itself as the SOAP body element, in the
        /// messages namespace, with no wrapper element around it. The first attribute argument is
        /// the SOAPAction value, and the return attribute names the element the reply must carry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/GetAllForQueue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAllForQueueResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public GetAllForQueueResponse GetAllForQueue([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] GetAllForQueueRequest GetAllForQueueRequest) {
            // Invoke looks up this operation's SOAP metadata by the given method name, so the
            // string must equal the name of the C# method carrying the SoapDocumentMethod
            // attribute. A SOAP fault returned by the service surfaces here as an exception.
            object[] results = this.Invoke("GetAllForQueue", new object[] {
                        GetAllForQueueRequest});
            // The reply body holds the single response element, so results[0] is the deserialized
            // GetAllForQueueResponse.
            return ((GetAllForQueueResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The callback runs when the reply arrives, and
        /// asyncState comes back on the IAsyncResult so the caller can match replies to requests.
        /// </summary>
        public System.IAsyncResult BeginGetAllForQueue(GetAllForQueueRequest GetAllForQueueRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllForQueue", new object[] {
                        GetAllForQueueRequest}, callback, asyncState);
        }
        
        public GetAllForQueueResponse EndGetAllForQueue(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any fault or transport
            // error raised while it ran, so errors from the Begin form appear here rather than in
            // Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((GetAllForQueueResponse)(results[0]));
        }

      /// <summary>
      /// PurgeQueue follows the same Bare-style layout. Only the SOAPAction URI, the message types
      /// and the response element name differ, and all of them have to agree with what the service
      /// expects.
      /// </summary>
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/PurgeQueue", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
      [return: System.Xml.Serialization.XmlElementAttribute("PurgeQueueResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
      public PurgeQueueResponse PurgeQueue([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] PurgeQueueRequest PurgeQueueRequest) {
        // As for every operation here, the string is the C# method name, not the SOAPAction URI.
        object[] results = this.Invoke("PurgeQueue", new object[] {
                        PurgeQueueRequest});
        return ((PurgeQueueResponse)(results[0]));
      }

      /// <summary>
      /// The request goes into a one-element argument array, matching the single Bare parameter of
      /// the method named in the string.
      /// </summary>
      public System.IAsyncResult BeginPurgeQueue(PurgeQueueRequest PurgeQueueRequest, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PurgeQueue", new object[] {
                        PurgeQueueRequest}, callback, asyncState);
      }

      public PurgeQueueResponse EndPurgeQueue(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PurgeQueueResponse)(results[0]));
      }

      /// <summary>
      /// The request element takes its name from the parameter name, because the parameter's
      /// XmlElement attribute sets only the namespace; renaming the C# parameter would therefore
      /// change the element sent. The response element name, by contrast, is fixed in the return
      /// attribute.
      /// </summary>
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Cleanup", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
      [return: System.Xml.Serialization.XmlElementAttribute("CleanupResponse", Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")]
      public CleanupResponse Cleanup([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/")] CleanupRequest CleanupRequest) {
        object[] results = this.Invoke("Cleanup", new object[] {
                        CleanupRequest});
        return ((CleanupResponse)(results[0]));
      }

      /// <summary>
      /// Begin returns at once, and the IAsyncResult it returns is the only handle to the outcome;
      /// without it the matching End call cannot collect the reply.
      /// </summary>
      public System.IAsyncResult BeginCleanup(CleanupRequest CleanupRequest, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Cleanup", new object[] {
                        CleanupRequest}, callback, asyncState);
      }

      public CleanupResponse EndCleanup(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CleanupResponse)(results[0]));
      }

        /// <summary>
        /// Update and the operations after it repeat the GetAllForQueue pattern unchanged. Each
        /// keeps its own SOAPAction URI under the communications namespace, while its message
        /// elements live in the separate messages namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Update", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public UpdateResponse Update([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] UpdateRequest UpdateRequest) {
            // Invoke blocks the calling thread until the reply arrives or the base protocol's
            // Timeout expires.
            object[] results = this.Invoke("Update", new object[] {
                        UpdateRequest});
            return ((UpdateResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdate(UpdateRequest UpdateRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Update", new object[] {
                        UpdateRequest}, callback, asyncState);
        }
        
        public UpdateResponse EndUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateResponse)(results[0]));
        }
      
        /// <summary>
        /// Get's element names follow the same rule: the parameter name names the request element,
        /// and the return attribute names the response element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Get", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public GetResponse Get([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] GetRequest GetRequest) {
            object[] results = this.Invoke("Get", new object[] {
                        GetRequest});
            return ((GetResponse)(results[0]));
        }
        
        /// <summary>
        /// As with every Begin method here, the callback may be null; the caller then passes the
        /// IAsyncResult to EndGet, which blocks until the reply arrives.
        /// </summary>
        public System.IAsyncResult BeginGet(GetRequest GetRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Get", new object[] {
                        GetRequest}, callback, asyncState);
        }
        
        public GetResponse EndGet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetResponse)(results[0]));
        }
      
        /// <summary>
        /// Cancel is an ordinary request to the service, sent like the others; it is unrelated to
        /// abandoning a pending Begin call on this proxy object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Cancel", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CancelResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public CancelResponse Cancel([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] CancelRequest CancelRequest) {
            object[] results = this.Invoke("Cancel", new object[] {
                        CancelRequest});
            return ((CancelResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginCancel(CancelRequest CancelRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Cancel", new object[] {
                        CancelRequest}, callback, asyncState);
        }
        
        public CancelResponse EndCancel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelResponse)(results[0]));
        }
      
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Complete", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CompleteResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public CompleteResponse Complete([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] CompleteRequest CompleteRequest) {
            object[] results = this.Invoke("Complete", new object[] {
                        CompleteRequest});
            // A reply holding some other type would fail on this cast with InvalidCastException
            // rather than as a SOAP fault.
            return ((CompleteResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginComplete(CompleteRequest CompleteRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Complete", new object[] {
                        CompleteRequest}, callback, asyncState);
        }
        
        public CompleteResponse EndComplete(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CompleteResponse)(results[0]));
        }
      
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Release", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReleaseResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public ReleaseResponse Release([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] ReleaseRequest ReleaseRequest) {
            object[] results = this.Invoke("Release", new object[] {
                        ReleaseRequest});
            return ((ReleaseResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginRelease(ReleaseRequest ReleaseRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Release", new object[] {
                        ReleaseRequest}, callback, asyncState);
        }
        
        public ReleaseResponse EndRelease(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReleaseResponse)(results[0]));
        }
      
        /// <summary>
        /// The proxy keeps no state between calls, so on the client side nothing links an Acquire
        /// to a later Release or Complete except what the caller puts in the request objects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Acquire", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AcquireResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public AcquireResponse Acquire([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] AcquireRequest AcquireRequest) {
            object[] results = this.Invoke("Acquire", new object[] {
                        AcquireRequest});
            return ((AcquireResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAcquire(AcquireRequest AcquireRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Acquire", new object[] {
                        AcquireRequest}, callback, asyncState);
        }
        
        public AcquireResponse EndAcquire(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AcquireResponse)(results[0]));
        }
      
        /// <summary>
        /// Any operation added here needs its own SoapDocumentMethod attribute, with its SOAPAction
        /// and Bare style, on a method whose name matches the Invoke string. Without that, Invoke
        /// cannot find the metadata it serializes with.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.jaltaren.com/es/2005/07/communications/Add", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
        public AddResponse Add([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")] AddRequest AddRequest) {
            object[] results = this.Invoke("Add", new object[] {
                        AddRequest});
            return ((AddResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginAdd(AddRequest AddRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Add", new object[] {
                        AddRequest}, callback, asyncState);
        }
        
        public AddResponse EndAdd(System.IAsyncResult asyncResult) {
            // EndInvoke returns the same results array as the blocking form, with the response at
            // index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((AddResponse)(results[0]));
        }
    }
}
