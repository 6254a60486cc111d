namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LogicalEvtsList")]
    public class LogicalEvtsList : EntityBase<LogicalEvtsList> {
        
        [System.Xml.Serialization.XmlElementAttribute("agentBusy")]
        public AgentBusyCaps AgentBusy {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("agentLoggedOff")]
        public AgentLoggedOffCaps AgentLoggedOff {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("agentLoggedOn")]
        public AgentLoggedOnCaps AgentLoggedOn {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("agentNotReady")]
        public AgentNotReadyCaps AgentNotReady {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("agentReady")]
        public AgentReadyCaps AgentReady {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("agentWorkingAfterCall")]
        public AgentWorkingAfterCallCaps AgentWorkingAfterCall {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("autoAnswer")]
        public AutoAnswerCaps AutoAnswer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("autoWorkMode")]
        public AutoWorkModeCaps AutoWorkMode {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callBack")]
        public CallBackEventCaps CallBack {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callBackMessage")]
        public CallBackMessageEventCaps CallBackMessage {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callerIDStatus")]
        public CallerIDStatusCaps CallerIDStatus {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("doNotDisturb")]
        public DoNotDisturbCaps DoNotDisturb {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwarding")]
        public ForwardingCaps Forwarding {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("presenceState")]
        public PresenceStateEventCaps PresenceState {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("routeingMode")]
        public RouteingModeCaps RouteingMode {
            get;
            set;
        }
        
        public LogicalEvtsList() {
            this.RouteingMode = new RouteingModeCaps();
            this.PresenceState = new PresenceStateEventCaps();
            this.Forwarding = new ForwardingCaps();
            this.DoNotDisturb = new DoNotDisturbCaps();
            this.CallerIDStatus = new CallerIDStatusCaps();
            this.CallBackMessage = new CallBackMessageEventCaps();
            this.CallBack = new CallBackEventCaps();
            this.AutoWorkMode = new AutoWorkModeCaps();
            this.AutoAnswer = new AutoAnswerCaps();
            this.AgentWorkingAfterCall = new AgentWorkingAfterCallCaps();
            this.AgentReady = new AgentReadyCaps();
            this.AgentNotReady = new AgentNotReadyCaps();
            this.AgentLoggedOn = new AgentLoggedOnCaps();
            this.AgentLoggedOff = new AgentLoggedOffCaps();
            this.AgentBusy = new AgentBusyCaps();
        }
    }
}
