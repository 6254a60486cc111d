namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ConsultationCall : EntityBase<ConsultationCall> {
        
        private ConsultOptions? _consultOptions;
        
        /// <remarks/>
        public ConsultationCall() {
            this.ExistingCall = new ConnectionID();
            this.ConsultedDevice = new DeviceID();
            this.CorrelatorData = new CorrelatorData();
            this.UserData = new UserData();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CallingConnectionInfo = new ConnectionInformation();
            this.Extensions = new CSTACommonArguments();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("existingCall")]
        public ConnectionID ExistingCall {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultedDevice")]
        public DeviceID ConsultedDevice {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consultOptions")]
        public ConsultOptions ConsultOptions {
            get {
                if (_consultOptions.HasValue) {return _consultOptions.Value;}
                    return ConsultOptions.unrestricted;
            }
            set {
                _consultOptions = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("consultOptionsSpecified")]
        public bool ConsultOptionsSpecified {
            get {
                return _consultOptions.HasValue;
            }
            set {
                if ((value == false)) {
                    _consultOptions = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectionReservation")]
        public bool ConnectionReservation {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionReservationSpecified")]
        public bool ConnectionReservationSpecified {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode {
            get;
            set;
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
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callingConnectionInfo")]
        public ConnectionInformation CallingConnectionInfo {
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
