namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetAgentStateCaps")]
    public class SetAgentStateCaps : EntityBase<SetAgentStateCaps>
    {
        [XmlElement("requestedAgentStateLoggedOn")]
        public bool RequestedAgentStateLoggedOn { get; set; }

        [XmlIgnore()]
        [XmlElement("requestedAgentStateLoggedOnSpecified")]
        public bool RequestedAgentStateLoggedOnSpecified { get; set; }

        [XmlElement("requestedAgentStateLoggedOff")]
        public bool RequestedAgentStateLoggedOff { get; set; }

        [XmlIgnore()]
        [XmlElement("requestedAgentStateLoggedOffSpecified")]
        public bool RequestedAgentStateLoggedOffSpecified { get; set; }

        [XmlElement("requestedAgentStateNotReady")]
        public bool RequestedAgentStateNotReady { get; set; }

        [XmlIgnore()]
        [XmlElement("requestedAgentStateNotReadySpecified")]
        public bool RequestedAgentStateNotReadySpecified { get; set; }

        [XmlElement("requestedAgentStateReady")]
        public bool RequestedAgentStateReady { get; set; }

        [XmlIgnore()]
        [XmlElement("requestedAgentStateReadySpecified")]
        public bool RequestedAgentStateReadySpecified { get; set; }

        [XmlElement("requestedAgentStateWorkingAfterCall")]
        public bool RequestedAgentStateWorkingAfterCall { get; set; }

        [XmlIgnore()]
        [XmlElement("requestedAgentStateWorkingAfterCallSpecified")]
        public bool RequestedAgentStateWorkingAfterCallSpecified { get; set; }

        [XmlElement("agentID")]
        public bool AgentID { get; set; }

        [XmlIgnore()]
        [XmlElement("agentIDSpecified")]
        public bool AgentIDSpecified { get; set; }

        [XmlElement("password")]
        public bool Password { get; set; }

        [XmlIgnore()]
        [XmlElement("passwordSpecified")]
        public bool PasswordSpecified { get; set; }

        [XmlElement("group")]
        public bool Group { get; set; }

        [XmlIgnore()]
        [XmlElement("groupSpecified")]
        public bool GroupSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("pendingAgentStateWorkingAfterCallInAck")]
        public bool PendingAgentStateWorkingAfterCallInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("pendingAgentStateWorkingAfterCallInAckSpecified")]
        public bool PendingAgentStateWorkingAfterCallInAckSpecified { get; set; }

        [XmlElement("pendingAgentStateNotReadyInAck")]
        public bool PendingAgentStateNotReadyInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("pendingAgentStateNotReadyInAckSpecified")]
        public bool PendingAgentStateNotReadyInAckSpecified { get; set; }

        [XmlElement("pendingAgentStateNullInAck")]
        public bool PendingAgentStateNullInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("pendingAgentStateNullInAckSpecified")]
        public bool PendingAgentStateNullInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlIgnore()]
        [XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }

        [XmlElement("groupDeviceAllowedInReq")]
        public bool GroupDeviceAllowedInReq { get; set; }

        [XmlIgnore()]
        [XmlElement("groupDeviceAllowedInReqSpecified")]
        public bool GroupDeviceAllowedInReqSpecified { get; set; }

        [XmlElement("aCDDeviceAllowedInReq")]
        public bool ACDDeviceAllowedInReq { get; set; }

        [XmlIgnore()]
        [XmlElement("aCDDeviceAllowedInReqSpecified")]
        public bool ACDDeviceAllowedInReqSpecified { get; set; }

        [XmlElement("delayTransitionIfBusy")]
        public bool DelayTransitionIfBusy { get; set; }

        [XmlIgnore()]
        [XmlElement("delayTransitionIfBusySpecified")]
        public bool DelayTransitionIfBusySpecified { get; set; }

        [XmlElement("delayTransitionIfWorkingAfterCall")]
        public bool DelayTransitionIfWorkingAfterCall { get; set; }

        [XmlIgnore()]
        [XmlElement("delayTransitionIfWorkingAfterCallSpecified")]
        public bool DelayTransitionIfWorkingAfterCallSpecified { get; set; }
    }
}
