using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetMessageWaitingIndicatorCaps")]
    public class SetMessageWaitingIndicatorCaps : EntityBase<SetMessageWaitingIndicatorCaps>
    {
        [XmlElement("deviceForMsg")]
        public bool DeviceForMsg { get; set; }

        [XmlElement("deviceForMsgSpecified")]
        [XmlIgnore]
        public bool DeviceForMsgSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetMicrophoneGainCaps")]
    public class SetMicrophoneGainCaps : EntityBase<SetMicrophoneGainCaps>
    {
        [XmlElement("microphoneGainAbs")]
        public bool MicrophoneGainAbs { get; set; }

        [XmlElement("microphoneGainAbsSpecified")]
        [XmlIgnore]
        public bool MicrophoneGainAbsSpecified { get; set; }

        [XmlElement("microphoneGainInc")]
        public bool MicrophoneGainInc { get; set; }

        [XmlElement("microphoneGainIncSpecified")]
        [XmlIgnore]
        public bool MicrophoneGainIncSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetMicrophoneMuteCaps")]
    public class SetMicrophoneMuteCaps : EntityBase<SetMicrophoneMuteCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetRingerStatusCaps")]
    public class SetRingerStatusCaps : EntityBase<SetRingerStatusCaps>
    {
        [XmlElement("ringerModeRinging")]
        public bool RingerModeRinging { get; set; }

        [XmlElement("ringerModeRingingSpecified")]
        [XmlIgnore]
        public bool RingerModeRingingSpecified { get; set; }

        [XmlElement("ringerModeNotRinging")]
        public bool RingerModeNotRinging { get; set; }

        [XmlElement("ringerModeNotRingingSpecified")]
        [XmlIgnore]
        public bool RingerModeNotRingingSpecified { get; set; }

        [XmlElement("ringVolumeAbs")]
        public bool RingVolumeAbs { get; set; }

        [XmlElement("ringVolumeAbsSpecified")]
        [XmlIgnore]
        public bool RingVolumeAbsSpecified { get; set; }

        [XmlElement("ringVolumeInc")]
        public bool RingVolumeInc { get; set; }

        [XmlElement("ringVolumeIncSpecified")]
        [XmlIgnore]
        public bool RingVolumeIncSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetSpeakerMuteCaps")]
    public class SetSpeakerMuteCaps : EntityBase<SetSpeakerMuteCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SetSpeakerVolumeCaps")]
    public class SetSpeakerVolumeCaps : EntityBase<SetSpeakerVolumeCaps>
    {
        [XmlElement("speakerVolumeAbs")]
        public bool SpeakerVolumeAbs { get; set; }

        [XmlElement("speakerVolumeAbsSpecified")]
        [XmlIgnore]
        public bool SpeakerVolumeAbsSpecified { get; set; }

        [XmlElement("speakerVolumeInc")]
        public bool SpeakerVolumeInc { get; set; }

        [XmlElement("speakerVolumeIncSpecified")]
        [XmlIgnore]
        public bool SpeakerVolumeIncSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }

        [XmlElement("resettedAfterCall")]
        public bool ResettedAfterCall { get; set; }

        [XmlElement("resettedAfterCallSpecified")]
        [XmlIgnore]
        public bool ResettedAfterCallSpecified { get; set; }

        [XmlElement("notSettableWhileActive")]
        public bool NotSettableWhileActive { get; set; }

        [XmlElement("notSettableWhileActiveSpecified")]
        [XmlIgnore]
        public bool NotSettableWhileActiveSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("LogicalServList")]
    public class LogicalServList : EntityBase<LogicalServList>
    {
        public LogicalServList()
        {
            CallBackNonCallRel = new CallBackNonCallRelCaps();
            CallBackMsgNonCallRel = new CallBackMsgNonCallRelCaps();
            CancelCallBack = new CancelCallBackCaps();
            CancelCallBackMsg = new CancelCallBackMsgCaps();
            GetAgentState = new GetAgentStateCaps();
            GetAutoAnswer = new GetAutoAnswerCaps();
            GetAutoWorkMode = new GetAutoWorkModeCaps();
            GetCallBack = new GetCallBackCaps();
            GetCallerIDStatus = new GetCallerIDStatusCaps();
            GetDoNotDisturb = new GetDoNotDisturbCaps();
            GetForwarding = new GetForwardingCaps();
            GetLastNumberDialed = new GetLastNumberDialedCaps();
            GetPresenceState = new GetPresenceStateCaps();
            GetRouteingMode = new GetRouteingModeCaps();
            SetAgentState = new SetAgentStateCaps();
            SetAutoAnswer = new SetAutoAnswerCaps();
            SetAutoWorkMode = new SetAutoWorkModeCaps();
            SetCallerIDStatus = new SetCallerIDStatusCaps();
            SetDoNotDisturb = new SetDoNotDisturbCaps();
            SetForwarding = new SetForwardingCaps();
            SetPresenceState = new SetPresenceStateCaps();
            SetRouteingMode = new SetRouteingModeCaps();
        }

        [XmlElement("callBackNonCallRel")]
        public CallBackNonCallRelCaps CallBackNonCallRel { get; set; }

        [XmlElement("callBackMsgNonCallRel")]
        public CallBackMsgNonCallRelCaps CallBackMsgNonCallRel { get; set; }

        [XmlElement("cancelCallBack")]
        public CancelCallBackCaps CancelCallBack { get; set; }

        [XmlElement("cancelCallBackMsg")]
        public CancelCallBackMsgCaps CancelCallBackMsg { get; set; }

        [XmlElement("getAgentState")]
        public GetAgentStateCaps GetAgentState { get; set; }

        [XmlElement("getAutoAnswer")]
        public GetAutoAnswerCaps GetAutoAnswer { get; set; }

        [XmlElement("getAutoWorkMode")]
        public GetAutoWorkModeCaps GetAutoWorkMode { get; set; }

        [XmlElement("getCallBack")]
        public GetCallBackCaps GetCallBack { get; set; }

        [XmlElement("getCallerIDStatus")]
        public GetCallerIDStatusCaps GetCallerIDStatus { get; set; }

        [XmlElement("getDoNotDisturb")]
        public GetDoNotDisturbCaps GetDoNotDisturb { get; set; }

        [XmlElement("getForwarding")]
        public GetForwardingCaps GetForwarding { get; set; }

        [XmlElement("getLastNumberDialed")]
        public GetLastNumberDialedCaps GetLastNumberDialed { get; set; }

        [XmlElement("getPresenceState")]
        public GetPresenceStateCaps GetPresenceState { get; set; }

        [XmlElement("getRouteingMode")]
        public GetRouteingModeCaps GetRouteingMode { get; set; }

        [XmlElement("setAgentState")]
        public SetAgentStateCaps SetAgentState { get; set; }

        [XmlElement("setAutoAnswer")]
        public SetAutoAnswerCaps SetAutoAnswer { get; set; }

        [XmlElement("setAutoWorkMode")]
        public SetAutoWorkModeCaps SetAutoWorkMode { get; set; }

        [XmlElement("setCallerIDStatus")]
        public SetCallerIDStatusCaps SetCallerIDStatus { get; set; }

        [XmlElement("setDoNotDisturb")]
        public SetDoNotDisturbCaps SetDoNotDisturb { get; set; }

        [XmlElement("setForwarding")]
        public SetForwardingCaps SetForwarding { get; set; }

        [XmlElement("setPresenceState")]
        public SetPresenceStateCaps SetPresenceState { get; set; }

        [XmlElement("setRouteingMode")]
        public SetRouteingModeCaps SetRouteingMode { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("CallBackNonCallRelCaps")]
    public class CallBackNonCallRelCaps : EntityBase<CallBackNonCallRelCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("additionalReqForbidden")]
        public bool AdditionalReqForbidden { get; set; }

        [XmlElement("additionalReqForbiddenSpecified")]
        [XmlIgnore]
        public bool AdditionalReqForbiddenSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("CallBackMsgNonCallRelCaps")]
    public class CallBackMsgNonCallRelCaps : EntityBase<CallBackMsgNonCallRelCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("additionalReqForbidden")]
        public bool AdditionalReqForbidden { get; set; }

        [XmlElement("additionalReqForbiddenSpecified")]
        [XmlIgnore]
        public bool AdditionalReqForbiddenSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("CancelCallBackCaps")]
    public class CancelCallBackCaps : EntityBase<CancelCallBackCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }

        [XmlElement("supportsClearing")]
        public bool SupportsClearing { get; set; }

        [XmlElement("supportsClearingSpecified")]
        [XmlIgnore]
        public bool SupportsClearingSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("CancelCallBackMsgCaps")]
    public class CancelCallBackMsgCaps : EntityBase<CancelCallBackMsgCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlElement("ackModelMultiStepSpecified")]
        [XmlIgnore]
        public bool AckModelMultiStepSpecified { get; set; }

        [XmlElement("supportsClearing")]
        public bool SupportsClearing { get; set; }

        [XmlElement("supportsClearingSpecified")]
        [XmlIgnore]
        public bool SupportsClearingSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GetAgentStateCaps")]
    public class GetAgentStateCaps : EntityBase<GetAgentStateCaps>
    {
        [XmlElement("acdGroup")]
        public bool AcdGroup { get; set; }

        [XmlElement("acdGroupSpecified")]
        [XmlIgnore]
        public bool AcdGroupSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("agentStateListAgentIDInAck")]
        public bool AgentStateListAgentIDInAck { get; set; }

        [XmlElement("agentStateListAgentIDInAckSpecified")]
        [XmlIgnore]
        public bool AgentStateListAgentIDInAckSpecified { get; set; }

        [XmlElement("agentGroupInAck")]
        public bool AgentGroupInAck { get; set; }

        [XmlElement("agentGroupInAckSpecified")]
        [XmlIgnore]
        public bool AgentGroupInAckSpecified { get; set; }

        [XmlElement("pendingAgentStateInAck")]
        public bool PendingAgentStateInAck { get; set; }

        [XmlElement("pendingAgentStateInAckSpecified")]
        [XmlIgnore]
        public bool PendingAgentStateInAckSpecified { get; set; }

        [XmlElement("agentStateConditionForcedPauseInAck")]
        public bool AgentStateConditionForcedPauseInAck { get; set; }

        [XmlElement("agentStateConditionForcedPauseInAckSpecified")]
        [XmlIgnore]
        public bool AgentStateConditionForcedPauseInAckSpecified { get; set; }

        [XmlElement("agentStateConditionPauseInAck")]
        public bool AgentStateConditionPauseInAck { get; set; }

        [XmlElement("agentStateConditionPauseInAckSpecified")]
        [XmlIgnore]
        public bool AgentStateConditionPauseInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GetAutoAnswerCaps")]
    public class GetAutoAnswerCaps : EntityBase<GetAutoAnswerCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlElement("privateDataSpecified")]
        [XmlIgnore]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("numberOfRingsInAck")]
        public bool NumberOfRingsInAck { get; set; }

        [XmlElement("numberOfRingsInAckSpecified")]
        [XmlIgnore]
        public bool NumberOfRingsInAckSpecified { get; set; }

        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlElement("privateDataInAckSpecified")]
        [XmlIgnore]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
