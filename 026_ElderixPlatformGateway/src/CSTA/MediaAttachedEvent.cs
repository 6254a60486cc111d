namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MediaAttachedEvent : global::Elderix.PlatformGateway.CSTA.EntityBase<MediaAttachedEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        [System.Xml.Serialization.XmlElement("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaConnection")]
        public ConnectionID MediaConnection { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaDevice")]
        public SubjectDeviceID MediaDevice { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaServiceType")]
        public MediaServiceType MediaServiceType { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaServiceVersion")]
        public long MediaServiceVersion { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaServiceInstanceID")]
        public string MediaServiceInstanceID { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaStreamID")]
        public string MediaStreamID { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElement("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElement("mediaConnectionInfo")]
        public ConnectionInformation MediaConnectionInfo { get; set; }
        
        [System.Xml.Serialization.XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }
        
        public MediaAttachedEvent() {
            this.Extensions = new CSTACommonArguments();
            this.MediaConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.MediaDevice = new SubjectDeviceID();
            this.MediaConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElement("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo {
            get {
                if ((this._localConnectionInfo.HasValue == true)) {
                    return this._localConnectionInfo.Value;
                }
                else {
                    return LocalConnectionState.@null;
                }
            }
            set {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("localConnectionInfoSpecified")]
        public bool LocalConnectionInfoSpecified {
            get {
                return this._localConnectionInfo.HasValue;
            }
            set {
                if ((value == false)) {
                    this._localConnectionInfo = new System.Nullable<LocalConnectionState>();
                }
            }
        }
    }
}
