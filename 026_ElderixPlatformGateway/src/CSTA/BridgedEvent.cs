using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class BridgedEvent : EntityBase<BridgedEvent> {
        
        private System.Nullable<LocalConnectionState> _localConnectionInfo;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("bridgedConnection")]
        public ConnectionID BridgedConnection { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("bridgedAppearance")]
        public SubjectDeviceID BridgedAppearance { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("bridgedConnectionInfo")]
        public ConnectionInformation BridgedConnectionInfo { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public BridgedEvent() {
            Extensions = new CSTACommonArguments();
            LocationInfoList = new List<LocationInfo>();
            this.CallLinkageData = new CallLinkageData();
            BridgedConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            BridgedAppearance = new SubjectDeviceID();
            BridgedConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo {
            get {
                if ((_localConnectionInfo.HasValue == true)) {
                    return _localConnectionInfo.Value;
                }
                else {
                    return LocalConnectionState.@null;
                }
            }
            set {
                _localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        public bool LocalConnectionInfoSpecified {
            get {
                return _localConnectionInfo.HasValue;
            }
            set {
                if ((value == false)) {
                    _localConnectionInfo = null;
                }
            }
        }
    }
}
