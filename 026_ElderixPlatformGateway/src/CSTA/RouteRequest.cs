namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RouteRequest : global::Elderix.PlatformGateway.CSTA.EntityBase<RouteRequest> {

        private System.Nullable<SelectValue> _routeSelAlgorithm;
        
        [System.Xml.Serialization.XmlElement("crossRefIdentifier")]
        public string CrossRefIdentifier { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeRegisterReqID")]
        public string RouteRegisterReqID { get; set; }
        
        [System.Xml.Serialization.XmlElement("currentRoute")]
        public CalledDeviceID CurrentRoute { get; set; }
        
        [System.Xml.Serialization.XmlElement("callingDevice")]
        public CallingDeviceID CallingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeingDevice")]
        public SubjectDeviceID RouteingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("routedCall")]
        public ConnectionID RoutedCall { get; set; }
        
        [System.Xml.Serialization.XmlElement("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("priority")]
        public bool Priority { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("prioritySpecified")]
        public bool PrioritySpecified { get; set; }
        
        [System.Xml.Serialization.XmlElement("replyTimeout")]
        public long ReplyTimeout { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("replyTimeoutSpecified")]
        public bool ReplyTimeoutSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElement("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElement("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElement("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElement("routeCallInfo")]
        public ConnectionInformation RouteCallInfo { get; set; }
        
        [System.Xml.Serialization.XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        [System.Xml.Serialization.XmlElement("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        [System.Xml.Serialization.XmlArray("messageInfo")]
        public System.Collections.Generic.List<MessageInfoItem> MessageInfo { get; set; }
        
        [System.Xml.Serialization.XmlElement("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArray("deviceHistory")]
        public System.Collections.Generic.List<DeviceHistoryListItem> DeviceHistory { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public RouteRequest() {
            this.Extensions = new CSTACommonArguments();
            this.DeviceHistory = new System.Collections.Generic.List<DeviceHistoryListItem>();
            this.MessageInfo = new System.Collections.Generic.List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            RouteCallInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CorrelatorData = new CorrelatorData();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.RoutedCall = new ConnectionID();
            this.RouteingDevice = new SubjectDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.CurrentRoute = new CalledDeviceID();
        }
        
        [System.Xml.Serialization.XmlElement("routeSelAlgorithm")]
        public SelectValue RouteSelAlgorithm {
            get {
                if ((this._routeSelAlgorithm.HasValue == true)) {
                    return this._routeSelAlgorithm.Value;
                }
                else {
                    return SelectValue.normal;
                }
            }
            set {
                this._routeSelAlgorithm = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("routeSelAlgorithmSpecified")]
        public bool RouteSelAlgorithmSpecified {
            get {
                return this._routeSelAlgorithm.HasValue;
            }
            set {
                if ((value == false)) {
                    this._routeSelAlgorithm = new System.Nullable<SelectValue>();
                }
            }
        }


    }
}
