using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SingleStepTransferCall : EntityBase<SingleStepTransferCall> {
        
        private EventCause? _reason;
        
        [System.Xml.Serialization.XmlElementAttribute("activeCall")]
        public ConnectionID ActiveCall { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("transferredTo")]
        public DeviceID TransferredTo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SingleStepTransferCall() {
            Extensions = new CSTACommonArguments();
            this.CallCharacteristics = new CallCharacteristics();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            TransferredTo = new DeviceID();
            ActiveCall = new ConnectionID();
        }

        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public EventCause Reason {
            get {
                if ((_reason.HasValue == true)) {
                    return _reason.Value;
                }
                else {
                    return EventCause.aCDBusy;
                }
            }
            set {
                _reason = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
    }
}
