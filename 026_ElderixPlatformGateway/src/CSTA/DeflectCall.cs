using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class DeflectCall : EntityBase<DeflectCall> {
        private EventCause? _reason;
        
        /// <remarks/>
        public DeflectCall() {
            this.CallToBeDiverted = new ConnectionID();
            this.NewDestination = new System.Collections.Generic.List<DeviceID>();
            this.CorrelatorData = new CorrelatorData();
            this.UserData = new UserData();
            this.CallCharacteristics = new CallCharacteristics();
            this.Extensions = new CSTACommonArguments();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callToBeDiverted")]
        public ConnectionID CallToBeDiverted {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("newDestination")]
        [System.Xml.Serialization.XmlArrayItemAttribute("device", IsNullable=false)]
        public System.Collections.Generic.List<DeviceID> NewDestination {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public EventCause Reason {
            get {
                if (_reason.HasValue) {return _reason.Value;}
                    return EventCause.aCDBusy;
            }
            set {
                _reason = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnore()]
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        public bool ReasonSpecified {
            get {
                return _reason.HasValue;
            }
            set {
                if ((value == false)) {
                    _reason = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions {
            get;
            set;
        }
    }
}
