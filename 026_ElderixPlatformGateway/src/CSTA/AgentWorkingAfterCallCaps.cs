namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AgentWorkingAfterCallCaps")]
    public class AgentWorkingAfterCallCaps : EntityBase<AgentWorkingAfterCallCaps> {
        
        [System.Xml.Serialization.XmlElementAttribute("agentID")]
        public bool AgentID {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("agentIDSpecified")]
        public bool AgentIDSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("acdGroup")]
        public bool AcdGroup {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("acdGroupSpecified")]
        public bool AcdGroupSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateNotReady")]
        public bool PendingAgentStateNotReady {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateNotReadySpecified")]
        public bool PendingAgentStateNotReadySpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateReady")]
        public bool PendingAgentStateReady {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateReadySpecified")]
        public bool PendingAgentStateReadySpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateNull")]
        public bool PendingAgentStateNull {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("pendingAgentStateNullSpecified")]
        public bool PendingAgentStateNullSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get;
            set;
        }
    }
}
