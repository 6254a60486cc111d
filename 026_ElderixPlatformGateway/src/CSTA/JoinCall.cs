namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class JoinCall : EntityBase<JoinCall> {
        
        /// <remarks/>
        public JoinCall() {
            this.ActiveCall = new ConnectionID();
            this.JoiningDevice = new DeviceID();
            this.AutoOriginate = AutoOriginate.prompt;
            this.ParticipationType = ParticipationType.active;
            this.CorrelatorData = new CorrelatorData();
            this.UserData = new UserData();
            this.Extensions = new CSTACommonArguments();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activeCall")]
        public ConnectionID ActiveCall {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("joiningDevice")]
        public DeviceID JoiningDevice {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autoOriginate")]
        public AutoOriginate AutoOriginate {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("participationType")]
        public ParticipationType ParticipationType {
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
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions {
            get;
            set;
        }
    }
}
