namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ConsultationCallResponse : EntityBase<ConsultationCallResponse> {
        
        /// <remarks/>
        public ConsultationCallResponse() {
            this.InitiatedCall = new ConnectionID();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.InitiatedCallInfo = new ConnectionInformation();
            this.CallLinkageData = new CallLinkageData();
            this.Extensions = new CSTACommonArguments();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatedCall")]
        public ConnectionID InitiatedCall {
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
        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfo")]
        public ConnectionInformation InitiatedCallInfo {
            get;
            set;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData {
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
