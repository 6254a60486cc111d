using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;

namespace Elderix.PlatformGateway.CSTA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RouteRequestCaps")]
    public class RouteRequestCaps : EntityBase<RouteRequestCaps> {
        
        public RouteRequestCaps() {
        }
        
        [XmlElement("callingDevice")]
        public bool CallingDevice { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("callingDeviceSpecified")]
        public bool CallingDeviceSpecified { get; set; }
        
        [XmlElement("routeingDevice")]
        public bool RouteingDevice { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeingDeviceSpecified")]
        public bool RouteingDeviceSpecified { get; set; }
        
        [XmlElement("routeSelAlgorithmACD")]
        public bool RouteSelAlgorithmACD { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeSelAlgorithmACDSpecified")]
        public bool RouteSelAlgorithmACDSpecified { get; set; }
        
        [XmlElement("routeSelAlgorithmEmergency")]
        public bool RouteSelAlgorithmEmergency { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeSelAlgorithmEmergencySpecified")]
        public bool RouteSelAlgorithmEmergencySpecified { get; set; }
        
        [XmlElement("routeSelAlgorithmLeastCost")]
        public bool RouteSelAlgorithmLeastCost { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeSelAlgorithmLeastCostSpecified")]
        public bool RouteSelAlgorithmLeastCostSpecified { get; set; }
        
        [XmlElement("routeSelAlgorithmNormal")]
        public bool RouteSelAlgorithmNormal { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeSelAlgorithmNormalSpecified")]
        public bool RouteSelAlgorithmNormalSpecified { get; set; }
        
        [XmlElement("routeSelAlgorithmUserDefined")]
        public bool RouteSelAlgorithmUserDefined { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeSelAlgorithmUserDefinedSpecified")]
        public bool RouteSelAlgorithmUserDefinedSpecified { get; set; }
        
        [XmlElement("priority")]
        public bool Priority { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("prioritySpecified")]
        public bool PrioritySpecified { get; set; }
        
        [XmlElement("replyTimeout")]
        public bool ReplyTimeout { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("replyTimeoutSpecified")]
        public bool ReplyTimeoutSpecified { get; set; }
        
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }
        
        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }
        
        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }
        
        [XmlElement("routedCallInfo")]
        public bool RoutedCallInfo { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routedCallInfoSpecified")]
        public bool RoutedCallInfoSpecified { get; set; }
        
        [XmlElement("subjectOfCall")]
        public bool SubjectOfCall { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }
        
        [XmlElement("messageInformation")]
        public bool MessageInformation { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("messageInformationSpecified")]
        public bool MessageInformationSpecified { get; set; }
        
        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }
        
        [XmlElement("deviceHistory")]
        public bool DeviceHistory { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("deviceHistorySpecified")]
        public bool DeviceHistorySpecified { get; set; }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [XmlElement("nonCallRelatedRouteing")]
        public bool NonCallRelatedRouteing { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("nonCallRelatedRouteingSpecified")]
        public bool NonCallRelatedRouteingSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RouteSelectCaps")]
    public class RouteSelectCaps : EntityBase<RouteSelectCaps> {
        
        public RouteSelectCaps() {
        }
        
        [XmlElement("alternateRoutes")]
        public bool AlternateRoutes { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("alternateRoutesSpecified")]
        public bool AlternateRoutesSpecified { get; set; }
        
        [XmlElement("remainRetriesNoListAvailable")]
        public bool RemainRetriesNoListAvailable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("remainRetriesNoListAvailableSpecified")]
        public bool RemainRetriesNoListAvailableSpecified { get; set; }
        
        [XmlElement("remainRetriesNoCountAvailable")]
        public bool RemainRetriesNoCountAvailable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("remainRetriesNoCountAvailableSpecified")]
        public bool RemainRetriesNoCountAvailableSpecified { get; set; }
        
        [XmlElement("remainRetriesRetryCount")]
        public bool RemainRetriesRetryCount { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("remainRetriesRetryCountSpecified")]
        public bool RemainRetriesRetryCountSpecified { get; set; }
        
        [XmlElement("routeUsed")]
        public bool RouteUsed { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("routeUsedSpecified")]
        public bool RouteUsedSpecified { get; set; }
        
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RouteUsedCaps")]
    public class RouteUsedCaps : EntityBase<RouteUsedCaps> {
        
        public RouteUsedCaps() {
        }
        
        [XmlElement("callingDevice")]
        public bool CallingDevice { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("callingDeviceSpecified")]
        public bool CallingDeviceSpecified { get; set; }
        
        [XmlElement("domain")]
        public bool Domain { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("domainSpecified")]
        public bool DomainSpecified { get; set; }
        
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("PhysDevServList")]
    public class PhysDevServList : EntityBase<PhysDevServList> {
        
        public PhysDevServList() {
            this.SetSpeakerVolume = new SetSpeakerVolumeCaps();
            this.SetSpeakerMute = new SetSpeakerMuteCaps();
            this.SetRingerStatus = new SetRingerStatusCaps();
            this.SetMicrophoneMute = new SetMicrophoneMuteCaps();
            this.SetMicrophoneGain = new SetMicrophoneGainCaps();
            this.SetMessageWaitingIndicator = new SetMessageWaitingIndicatorCaps();
            this.SetLampMode = new SetLampModeCaps();
            this.SetHookSwitchStatus = new SetHookSwitchStatusCaps();
            this.SetDisplay = new SetDisplayCaps();
            this.SetButtonInformation = new SetButtonInformationCaps();
            this.GetSpeakerVolume = new GetSpeakerVolumeCaps();
            this.GetSpeakerMute = new GetSpeakerMuteCaps();
            this.GetRingerStatus = new GetRingerStatusCaps();
            this.GetMicrophoneMute = new GetMicrophoneMuteCaps();
            this.GetMicrophoneGain = new GetMicrophoneGainCaps();
            this.GetMessageWaitingIndicator = new GetMessageWaitingIndicatorCaps();
            this.GetLampMode = new GetLampModeCaps();
            this.GetLampInfo = new GetLampInfoCaps();
            this.GetHookSwitchStatus = new GetHookSwitchStatusCaps();
            this.GetDisplay = new GetDisplayCaps();
            this.GetButtonInformation = new GetButtonInformationCaps();
            this.GetAuditoryApparatusInfo = new GetAuditoryApparatusInfoCaps();
            this.ButtonPress = new ButtonPressCaps();
        }
        
        [XmlElement("buttonPress")]
        public ButtonPressCaps ButtonPress { get; set; }
        
        [XmlElement("getAuditoryApparatusInfo")]
        public GetAuditoryApparatusInfoCaps GetAuditoryApparatusInfo { get; set; }
        
        [XmlElement("getButtonInformation")]
        public GetButtonInformationCaps GetButtonInformation { get; set; }
        
        [XmlElement("getDisplay")]
        public GetDisplayCaps GetDisplay { get; set; }
        
        [XmlElement("getHookSwitchStatus")]
        public GetHookSwitchStatusCaps GetHookSwitchStatus { get; set; }
        
        [XmlElement("getLampInfo")]
        public GetLampInfoCaps GetLampInfo { get; set; }
        
        [XmlElement("getLampMode")]
        public GetLampModeCaps GetLampMode { get; set; }
        
        [XmlElement("getMessageWaitingIndicator")]
        public GetMessageWaitingIndicatorCaps GetMessageWaitingIndicator { get; set; }
        
        [XmlElement("getMicrophoneGain")]
        public GetMicrophoneGainCaps GetMicrophoneGain { get; set; }
        
        [XmlElement("getMicrophoneMute")]
        public GetMicrophoneMuteCaps GetMicrophoneMute { get; set; }
        
        [XmlElement("getRingerStatus")]
        public GetRingerStatusCaps GetRingerStatus { get; set; }
        
        [XmlElement("getSpeakerMute")]
        public GetSpeakerMuteCaps GetSpeakerMute { get; set; }
        
        [XmlElement("getSpeakerVolume")]
        public GetSpeakerVolumeCaps GetSpeakerVolume { get; set; }
        
        [XmlElement("setButtonInformation")]
        public SetButtonInformationCaps SetButtonInformation { get; set; }
        
        [XmlElement("setDisplay")]
        public SetDisplayCaps SetDisplay { get; set; }
        
        [XmlElement("setHookSwitchStatus")]
        public SetHookSwitchStatusCaps SetHookSwitchStatus { get; set; }
        
        [XmlElement("setLampMode")]
        public SetLampModeCaps SetLampMode { get; set; }
        
        [XmlElement("setMessageWaitingIndicator")]
        public SetMessageWaitingIndicatorCaps SetMessageWaitingIndicator { get; set; }
        
        [XmlElement("setMicrophoneGain")]
        public SetMicrophoneGainCaps SetMicrophoneGain { get; set; }
        
        [XmlElement("setMicrophoneMute")]
        public SetMicrophoneMuteCaps SetMicrophoneMute { get; set; }
        
        [XmlElement("setRingerStatus")]
        public SetRingerStatusCaps SetRingerStatus { get; set; }
        
        [XmlElement("setSpeakerMute")]
        public SetSpeakerMuteCaps SetSpeakerMute { get; set; }
        
        [XmlElement("setSpeakerVolume")]
        public SetSpeakerVolumeCaps SetSpeakerVolume { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ButtonPressCaps")]
    public class ButtonPressCaps : EntityBase<ButtonPressCaps> {
        
        public ButtonPressCaps() {
        }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
        
        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetAuditoryApparatusInfoCaps")]
    public class GetAuditoryApparatusInfoCaps : EntityBase<GetAuditoryApparatusInfoCaps> {
        
        public GetAuditoryApparatusInfoCaps() {
        }
        
        [XmlElement("auditoryApparatus")]
        public bool AuditoryApparatus { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusSpecified")]
        public bool AuditoryApparatusSpecified { get; set; }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [XmlElement("auditoryApparatusTypeSpeakerphone")]
        public bool AuditoryApparatusTypeSpeakerphone { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusTypeSpeakerphoneSpecified")]
        public bool AuditoryApparatusTypeSpeakerphoneSpecified { get; set; }
        
        [XmlElement("auditoryApparatusTypeHandset")]
        public bool AuditoryApparatusTypeHandset { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusTypeHandsetSpecified")]
        public bool AuditoryApparatusTypeHandsetSpecified { get; set; }
        
        [XmlElement("auditoryApparatusTypeHeadset")]
        public bool AuditoryApparatusTypeHeadset { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusTypeHeadsetSpecified")]
        public bool AuditoryApparatusTypeHeadsetSpecified { get; set; }
        
        [XmlElement("auditoryApparatusTypeSpeakerOnlyPhone")]
        public bool AuditoryApparatusTypeSpeakerOnlyPhone { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusTypeSpeakerOnlyPhoneSpecified")]
        public bool AuditoryApparatusTypeSpeakerOnlyPhoneSpecified { get; set; }
        
        [XmlElement("auditoryApparatusTypeother")]
        public bool AuditoryApparatusTypeother { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("auditoryApparatusTypeotherSpecified")]
        public bool AuditoryApparatusTypeotherSpecified { get; set; }
        
        [XmlElement("speakerPresent")]
        public bool SpeakerPresent { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("speakerPresentSpecified")]
        public bool SpeakerPresentSpecified { get; set; }
        
        [XmlElement("speakerVolumeSettable")]
        public bool SpeakerVolumeSettable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("speakerVolumeSettableSpecified")]
        public bool SpeakerVolumeSettableSpecified { get; set; }
        
        [XmlElement("speakerVolumeReadable")]
        public bool SpeakerVolumeReadable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("speakerVolumeReadableSpecified")]
        public bool SpeakerVolumeReadableSpecified { get; set; }
        
        [XmlElement("speakerMuteSettable")]
        public bool SpeakerMuteSettable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("speakerMuteSettableSpecified")]
        public bool SpeakerMuteSettableSpecified { get; set; }
        
        [XmlElement("speakerMuteReadable")]
        public bool SpeakerMuteReadable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("speakerMuteReadableSpecified")]
        public bool SpeakerMuteReadableSpecified { get; set; }
        
        [XmlElement("microphonePresent")]
        public bool MicrophonePresent { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("microphonePresentSpecified")]
        public bool MicrophonePresentSpecified { get; set; }
        
        [XmlElement("microphoneGainSettable")]
        public bool MicrophoneGainSettable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("microphoneGainSettableSpecified")]
        public bool MicrophoneGainSettableSpecified { get; set; }
        
        [XmlElement("microphoneGainReadable")]
        public bool MicrophoneGainReadable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("microphoneGainReadableSpecified")]
        public bool MicrophoneGainReadableSpecified { get; set; }
        
        [XmlElement("microphoneMuteSettable")]
        public bool MicrophoneMuteSettable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("microphoneMuteSettableSpecified")]
        public bool MicrophoneMuteSettableSpecified { get; set; }
        
        [XmlElement("microphoneMuteReadable")]
        public bool MicrophoneMuteReadable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("microphoneMuteReadableSpecified")]
        public bool MicrophoneMuteReadableSpecified { get; set; }
        
        [XmlElement("hookswitchSettable")]
        public bool HookswitchSettable { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("hookswitchSettableSpecified")]
        public bool HookswitchSettableSpecified { get; set; }
        
        [XmlElement("hookswitchOnHook")]
        public bool HookswitchOnHook { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("hookswitchOnHookSpecified")]
        public bool HookswitchOnHookSpecified { get; set; }
        
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetButtonInformationCaps")]
    public class GetButtonInformationCaps : EntityBase<GetButtonInformationCaps> {
        
        public GetButtonInformationCaps() {
        }
        
        [XmlElement("button")]
        public bool Button { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonSpecified")]
        public bool ButtonSpecified { get; set; }
        
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        
        [XmlElement("buttonLabelInAck")]
        public bool ButtonLabelInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonLabelInAckSpecified")]
        public bool ButtonLabelInAckSpecified { get; set; }
        
        [XmlElement("buttonLabelSettableInAck")]
        public bool ButtonLabelSettableInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonLabelSettableInAckSpecified")]
        public bool ButtonLabelSettableInAckSpecified { get; set; }
        
        [XmlElement("buttonFunctionInAck")]
        public bool ButtonFunctionInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonFunctionInAckSpecified")]
        public bool ButtonFunctionInAckSpecified { get; set; }
        
        [XmlElement("buttonAssociatedNumberInAck")]
        public bool ButtonAssociatedNumberInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonAssociatedNumberInAckSpecified")]
        public bool ButtonAssociatedNumberInAckSpecified { get; set; }
        
        [XmlElement("buttonAssociatedNumberSettableInAck")]
        public bool ButtonAssociatedNumberSettableInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("buttonAssociatedNumberSettableInAckSpecified")]
        public bool ButtonAssociatedNumberSettableInAckSpecified { get; set; }
        
        [XmlElement("listOfLampsInAck")]
        public bool ListOfLampsInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("listOfLampsInAckSpecified")]
        public bool ListOfLampsInAckSpecified { get; set; }
        
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        
        [XmlIgnoreAttribute()]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
