namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetDisplayCaps")]
    public class GetDisplayCaps : EntityBase<GetDisplayCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("displayID")]
        public bool DisplayID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayIDSpecified")]
        public bool DisplayIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("characterSetASCII")]
        public bool CharacterSetASCII { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetASCIISpecified")]
        public bool CharacterSetASCIISpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("characterSetUnicode")]
        public bool CharacterSetUnicode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetUnicodeSpecified")]
        public bool CharacterSetUnicodeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("characterSetProprietary")]
        public bool CharacterSetProprietary { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("characterSetProprietarySpecified")]
        public bool CharacterSetProprietarySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetHookSwitchStatusCaps")]
    public class GetHookSwitchStatusCaps : EntityBase<GetHookSwitchStatusCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("hookSwitch")]
        public bool HookSwitch { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("hookSwitchSpecified")]
        public bool HookSwitchSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetLampInfoCaps")]
    public class GetLampInfoCaps : EntityBase<GetLampInfoCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("lamp")]
        public bool Lamp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampSpecified")]
        public bool LampSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampLabelInAck")]
        public bool LampLabelInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampLabelInAckSpecified")]
        public bool LampLabelInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("buttonInAck")]
        public bool ButtonInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonInAckSpecified")]
        public bool ButtonInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampColorInAck")]
        public bool LampColorInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorInAckSpecified")]
        public bool LampColorInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetLampModeCaps")]
    public class GetLampModeCaps : EntityBase<GetLampModeCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("lamp")]
        public bool Lamp { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampSpecified")]
        public bool LampSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampModeInAck")]
        public bool LampModeInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeInAckSpecified")]
        public bool LampModeInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessNormal")]
        public bool LampBrightnessNormal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessNormalSpecified")]
        public bool LampBrightnessNormalSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessDim")]
        public bool LampBrightnessDim { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessDimSpecified")]
        public bool LampBrightnessDimSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessBright")]
        public bool LampBrightnessBright { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessBrightSpecified")]
        public bool LampBrightnessBrightSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampColorInAck")]
        public bool LampColorInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorInAckSpecified")]
        public bool LampColorInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("buttonInAck")]
        public bool ButtonInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonInAckSpecified")]
        public bool ButtonInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetMessageWaitingIndicatorCaps")]
    public class GetMessageWaitingIndicatorCaps : EntityBase<GetMessageWaitingIndicatorCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceForMsgInAck")]
        public bool DeviceForMsgInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceForMsgInAckSpecified")]
        public bool DeviceForMsgInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("lampIsPresentInAck")]
        public bool LampIsPresentInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampIsPresentInAckSpecified")]
        public bool LampIsPresentInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetMicrophoneGainCaps")]
    public class GetMicrophoneGainCaps : EntityBase<GetMicrophoneGainCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatus")]
        public bool AuditoryApparatus { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatusSpecified")]
        public bool AuditoryApparatusSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("micGainAbsInAck")]
        public bool MicGainAbsInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("micGainAbsInAckSpecified")]
        public bool MicGainAbsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetMicrophoneMuteCaps")]
    public class GetMicrophoneMuteCaps : EntityBase<GetMicrophoneMuteCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatus")]
        public bool AuditoryApparatus { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatusSpecified")]
        public bool AuditoryApparatusSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetRingerStatusCaps")]
    public class GetRingerStatusCaps : EntityBase<GetRingerStatusCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("ringer")]
        public bool Ringer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringerSpecified")]
        public bool RingerSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ringCountInAck")]
        public bool RingCountInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringCountInAckSpecified")]
        public bool RingCountInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ringPatternInAck")]
        public bool RingPatternInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringPatternInAckSpecified")]
        public bool RingPatternInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ringVolumeInAck")]
        public bool RingVolumeInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeInAckSpecified")]
        public bool RingVolumeInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ringVolumeAbsInAck")]
        public bool RingVolumeAbsInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringVolumeAbsInAckSpecified")]
        public bool RingVolumeAbsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetSpeakerMuteCaps")]
    public class GetSpeakerMuteCaps : EntityBase<GetSpeakerMuteCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatus")]
        public bool AuditoryApparatus { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatusSpecified")]
        public bool AuditoryApparatusSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("GetSpeakerVolumeCaps")]
    public class GetSpeakerVolumeCaps : EntityBase<GetSpeakerVolumeCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatus")]
        public bool AuditoryApparatus { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("auditoryApparatusSpecified")]
        public bool AuditoryApparatusSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("speakerVolAbsInAck")]
        public bool SpeakerVolAbsInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("speakerVolAbsInAckSpecified")]
        public bool SpeakerVolAbsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetButtonInformationCaps")]
    public class SetButtonInformationCaps : EntityBase<SetButtonInformationCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("buttonLabel")]
        public bool ButtonLabel { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonLabelSpecified")]
        public bool ButtonLabelSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("buttonAssociatedNumber")]
        public bool ButtonAssociatedNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("buttonAssociatedNumberSpecified")]
        public bool ButtonAssociatedNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetDisplayCaps")]
    public class SetDisplayCaps : EntityBase<SetDisplayCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("physBaseRowNumber")]
        public bool PhysBaseRowNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("physBaseRowNumberSpecified")]
        public bool PhysBaseRowNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("physColumnRowNumber")]
        public bool PhysColumnRowNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("physColumnRowNumberSpecified")]
        public bool PhysColumnRowNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("offset")]
        public bool Offset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("offsetSpecified")]
        public bool OffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPosition")]
        public bool SupportsModifyingPosition { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPositionSpecified")]
        public bool SupportsModifyingPositionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SetHookSwitchStatusCaps")]
    public class SetHookSwitchStatusCaps : EntityBase<SetHookSwitchStatusCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
