namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RecordMsgCaps")]
    public class RecordMsgCaps : EntityBase<RecordMsgCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("samplingRate")]
        public bool SamplingRate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("samplingRateSpecified")]
        public bool SamplingRateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmADPCM6K")]
        public bool EncodingAlgorithmADPCM6K { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmADPCM6KSpecified")]
        public bool EncodingAlgorithmADPCM6KSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmADPCM8K")]
        public bool EncodingAlgorithmADPCM8K { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmADPCM8KSpecified")]
        public bool EncodingAlgorithmADPCM8KSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmMuLawPCM6K")]
        public bool EncodingAlgorithmMuLawPCM6K { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmMuLawPCM6KSpecified")]
        public bool EncodingAlgorithmMuLawPCM6KSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmALawPCM6K")]
        public bool EncodingAlgorithmALawPCM6K { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("encodingAlgorithmALawPCM6KSpecified")]
        public bool EncodingAlgorithmALawPCM6KSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maxDuration")]
        public bool MaxDuration { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxDurationSpecified")]
        public bool MaxDurationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationParameter")]
        public bool TerminationParameter { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationParameterSpecified")]
        public bool TerminationParameterSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationDurationExceeded")]
        public bool TerminationDurationExceeded { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationDurationExceededSpecified")]
        public bool TerminationDurationExceededSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationDTMFDigitDetected")]
        public bool TerminationDTMFDigitDetected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationDTMFDigitDetectedSpecified")]
        public bool TerminationDTMFDigitDetectedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationEndOfDataDetected")]
        public bool TerminationEndOfDataDetected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationEndOfDataDetectedSpecified")]
        public bool TerminationEndOfDataDetectedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationSpeechDetected")]
        public bool TerminationSpeechDetected { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationSpeechDetectedSpecified")]
        public bool TerminationSpeechDetectedSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("RepositionCaps")]
    public class RepositionCaps : EntityBase<RepositionCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("msgToReposition")]
        public bool MsgToReposition { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("msgToRepositionSpecified")]
        public bool MsgToRepositionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionStartOfMsg")]
        public bool PeriodOfRepositionStartOfMsg { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionStartOfMsgSpecified")]
        public bool PeriodOfRepositionStartOfMsgSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionEndOfMsg")]
        public bool PeriodOfRepositionEndOfMsg { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionEndOfMsgSpecified")]
        public bool PeriodOfRepositionEndOfMsgSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionRelativePointer")]
        public bool PeriodOfRepositionRelativePointer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("periodOfRepositionRelativePointerSpecified")]
        public bool PeriodOfRepositionRelativePointerSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("ResumeCaps")]
    public class ResumeCaps : EntityBase<ResumeCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("msgToResume")]
        public bool MsgToResume { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("msgToResumeSpecified")]
        public bool MsgToResumeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("duration")]
        public bool Duration { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("durationSpecified")]
        public bool DurationSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("ReviewCaps")]
    public class ReviewCaps : EntityBase<ReviewCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("msgToReview")]
        public bool MsgToReview { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("msgToReviewSpecified")]
        public bool MsgToReviewSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("periodToResumeStartOfMsg")]
        public bool PeriodToResumeStartOfMsg { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("periodToResumeStartOfMsgSpecified")]
        public bool PeriodToResumeStartOfMsgSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("periodToResumeLengthOfReview")]
        public bool PeriodToResumeLengthOfReview { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("periodToResumeLengthOfReviewSpecified")]
        public bool PeriodToResumeLengthOfReviewSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("StartCaps")]
    public class StartCaps : EntityBase<StartCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("text")]
        public bool Text { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("textSpecified")]
        public bool TextSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("SetVoiceAttribCaps")]
    public class SetVoiceAttribCaps : EntityBase<SetVoiceAttribCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("message")]
        public bool Message { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("messageSpecified")]
        public bool MessageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currentSpeed")]
        public bool CurrentSpeed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("currentSpeedSpecified")]
        public bool CurrentSpeedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currentVolumeAbs")]
        public bool CurrentVolumeAbs { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("currentVolumeAbsSpecified")]
        public bool CurrentVolumeAbsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currentVolumeInc")]
        public bool CurrentVolumeInc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("currentVolumeIncSpecified")]
        public bool CurrentVolumeIncSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currentGain")]
        public bool CurrentGain { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("currentGainSpecified")]
        public bool CurrentGainSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("grammars")]
        public bool Grammars { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("grammarsSpecified")]
        public bool GrammarsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("language")]
        public bool Language { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("languageSpecified")]
        public bool LanguageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mode")]
        public bool Mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("modeSpecified")]
        public bool ModeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("retainAudio")]
        public bool RetainAudio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("retainAudioSpecified")]
        public bool RetainAudioSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("silenceTimeout")]
        public bool SilenceTimeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("silenceTimeoutSpecified")]
        public bool SilenceTimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("maxTimeout")]
        public bool MaxTimeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("maxTimeoutSpecified")]
        public bool MaxTimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("babbleTimeout")]
        public bool BabbleTimeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("babbleTimeoutSpecified")]
        public bool BabbleTimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("endSilence")]
        public bool EndSilence { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("endSilenceSpecified")]
        public bool EndSilenceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("rejectionThreshold")]
        public bool RejectionThreshold { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("rejectionThresholdSpecified")]
        public bool RejectionThresholdSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autoInterruptable")]
        public bool AutoInterruptable { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("autoInterruptableSpecified")]
        public bool AutoInterruptableSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("innerXML")]
        public bool InnerXML { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("innerXMLSpecified")]
        public bool InnerXMLSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("interdigitTimeout")]
        public bool InterdigitTimeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("interdigitTimeoutSpecified")]
        public bool InterdigitTimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("preflush")]
        public bool Preflush { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("preflushSpecified")]
        public bool PreflushSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("StopCaps")]
    public class StopCaps : EntityBase<StopCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("msgToBeStopped")]
        public bool MsgToBeStopped { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("msgToBeStoppedSpecified")]
        public bool MsgToBeStoppedSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("SuspendCaps")]
    public class SuspendCaps : EntityBase<SuspendCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("message")]
        public bool Message { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("messageSpecified")]
        public bool MessageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified { get; set; }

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
    [System.Xml.Serialization.XmlRootAttribute("SynthesizeMsgCaps")]
    public class SynthesizeMsgCaps : EntityBase<SynthesizeMsgCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("genderMale")]
        public bool GenderMale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("genderMaleSpecified")]
        public bool GenderMaleSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("genderFemale")]
        public bool GenderFemale { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("genderFemaleSpecified")]
        public bool GenderFemaleSpecified { get; set; }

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
}
