using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using jaltaRen.Configuration;
namespace Elderix.PlatformGateway.CSTA
{
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("DataCollectedCaps")]
    public class DataCollectedCaps : EntityBase<DataCollectedCaps>
    {
        [XmlElement("digitsDuration")]
        public bool DigitsDuration { get; set; }
        [XmlIgnore]
        [XmlElement("digitsDurationSpecified")]
        public bool DigitsDurationSpecified { get; set; }
        [XmlElement("digitsPauseDuration")]
        public bool DigitsPauseDuration { get; set; }
        [XmlIgnore]
        [XmlElement("digitsPauseDurationSpecified")]
        public bool DigitsPauseDurationSpecified { get; set; }
        [XmlElement("toneDetectedBeep")]
        public bool ToneDetectedBeep { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedBeepSpecified")]
        public bool ToneDetectedBeepSpecified { get; set; }
        [XmlElement("toneDetectedBilling")]
        public bool ToneDetectedBilling { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedBillingSpecified")]
        public bool ToneDetectedBillingSpecified { get; set; }
        [XmlElement("toneDetectedBusy")]
        public bool ToneDetectedBusy { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedBusySpecified")]
        public bool ToneDetectedBusySpecified { get; set; }
        [XmlElement("toneDetectedCarrier")]
        public bool ToneDetectedCarrier { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedCarrierSpecified")]
        public bool ToneDetectedCarrierSpecified { get; set; }
        [XmlElement("toneDetectedConfirmation")]
        public bool ToneDetectedConfirmation { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedConfirmationSpecified")]
        public bool ToneDetectedConfirmationSpecified { get; set; }
        [XmlElement("toneDetectedDial")]
        public bool ToneDetectedDial { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedDialSpecified")]
        public bool ToneDetectedDialSpecified { get; set; }
        [XmlElement("toneDetectedFaxCNG")]
        public bool ToneDetectedFaxCNG { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedFaxCNGSpecified")]
        public bool ToneDetectedFaxCNGSpecified { get; set; }
        [XmlElement("toneDetectedHold")]
        public bool ToneDetectedHold { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedHoldSpecified")]
        public bool ToneDetectedHoldSpecified { get; set; }
        [XmlElement("toneDetectedHowler")]
        public bool ToneDetectedHowler { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedHowlerSpecified")]
        public bool ToneDetectedHowlerSpecified { get; set; }
        [XmlElement("toneDetectedIntrusion")]
        public bool ToneDetectedIntrusion { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedIntrusionSpecified")]
        public bool ToneDetectedIntrusionSpecified { get; set; }
        [XmlElement("toneDetectedModemCNG")]
        public bool ToneDetectedModemCNG { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedModemCNGSpecified")]
        public bool ToneDetectedModemCNGSpecified { get; set; }
        [XmlElement("toneDetectedPark")]
        public bool ToneDetectedPark { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedParkSpecified")]
        public bool ToneDetectedParkSpecified { get; set; }
        [XmlElement("toneDetectedRecordWarning")]
        public bool ToneDetectedRecordWarning { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedRecordWarningSpecified")]
        public bool ToneDetectedRecordWarningSpecified { get; set; }
        [XmlElement("toneDetectedReorder")]
        public bool ToneDetectedReorder { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedReorderSpecified")]
        public bool ToneDetectedReorderSpecified { get; set; }
        [XmlElement("toneDetectedRingback")]
        public bool ToneDetectedRingback { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedRingbackSpecified")]
        public bool ToneDetectedRingbackSpecified { get; set; }
        [XmlElement("toneDetectedSilence")]
        public bool ToneDetectedSilence { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSilenceSpecified")]
        public bool ToneDetectedSilenceSpecified { get; set; }
        [XmlElement("toneDetectedSitVC")]
        public bool ToneDetectedSitVC { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSitVCSpecified")]
        public bool ToneDetectedSitVCSpecified { get; set; }
        [XmlElement("toneDetectedSitIC")]
        public bool ToneDetectedSitIC { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSitICSpecified")]
        public bool ToneDetectedSitICSpecified { get; set; }
        [XmlElement("toneDetectedSitRO")]
        public bool ToneDetectedSitRO { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSitROSpecified")]
        public bool ToneDetectedSitROSpecified { get; set; }
        [XmlElement("toneDetectedSitNC")]
        public bool ToneDetectedSitNC { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSitNCSpecified")]
        public bool ToneDetectedSitNCSpecified { get; set; }
        [XmlElement("toneDetectedSf0")]
        public bool ToneDetectedSf0 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf0Specified")]
        public bool ToneDetectedSf0Specified { get; set; }
        [XmlElement("toneDetectedSf1")]
        public bool ToneDetectedSf1 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf1Specified")]
        public bool ToneDetectedSf1Specified { get; set; }
        [XmlElement("toneDetectedSf2")]
        public bool ToneDetectedSf2 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf2Specified")]
        public bool ToneDetectedSf2Specified { get; set; }
        [XmlElement("toneDetectedSf3")]
        public bool ToneDetectedSf3 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf3Specified")]
        public bool ToneDetectedSf3Specified { get; set; }
        [XmlElement("toneDetectedSf4")]
        public bool ToneDetectedSf4 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf4Specified")]
        public bool ToneDetectedSf4Specified { get; set; }
        [XmlElement("toneDetectedSf5")]
        public bool ToneDetectedSf5 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf5Specified")]
        public bool ToneDetectedSf5Specified { get; set; }
        [XmlElement("toneDetectedSf6")]
        public bool ToneDetectedSf6 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf6Specified")]
        public bool ToneDetectedSf6Specified { get; set; }
        [XmlElement("toneDetectedSf7")]
        public bool ToneDetectedSf7 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf7Specified")]
        public bool ToneDetectedSf7Specified { get; set; }
        [XmlElement("toneDetectedSf8")]
        public bool ToneDetectedSf8 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf8Specified")]
        public bool ToneDetectedSf8Specified { get; set; }
        [XmlElement("toneDetectedSf9")]
        public bool ToneDetectedSf9 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf9Specified")]
        public bool ToneDetectedSf9Specified { get; set; }
        [XmlElement("toneDetectedSf10")]
        public bool ToneDetectedSf10 { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedSf10Specified")]
        public bool ToneDetectedSf10Specified { get; set; }
        [XmlElement("toneDetectedOther")]
        public bool ToneDetectedOther { get; set; }
        [XmlIgnore]
        [XmlElement("toneDetectedOtherSpecified")]
        public bool ToneDetectedOtherSpecified { get; set; }
        [XmlElement("toneFrequency")]
        public bool ToneFrequency { get; set; }
        [XmlIgnore]
        [XmlElement("toneFrequencySpecified")]
        public bool ToneFrequencySpecified { get; set; }
        [XmlElement("toneDuration")]
        public bool ToneDuration { get; set; }
        [XmlIgnore]
        [XmlElement("toneDurationSpecified")]
        public bool ToneDurationSpecified { get; set; }
        [XmlElement("tonePauseDuration")]
        public bool TonePauseDuration { get; set; }
        [XmlIgnore]
        [XmlElement("tonePauseDurationSpecified")]
        public bool TonePauseDurationSpecified { get; set; }
        [XmlElement("connectionInfo")]
        public bool ConnectionInfo { get; set; }
        [XmlIgnore]
        [XmlElement("connectionInfoSpecified")]
        public bool ConnectionInfoSpecified { get; set; }
        [XmlElement("dcollCauseFushCharReceived")]
        public bool DcollCauseFushCharReceived { get; set; }
        [XmlIgnore]
        [XmlElement("dcollCauseFushCharReceivedSpecified")]
        public bool DcollCauseFushCharReceivedSpecified { get; set; }
        [XmlElement("dcollCauseCharCountReached")]
        public bool DcollCauseCharCountReached { get; set; }
        [XmlIgnore]
        [XmlElement("dcollCauseCharCountReachedSpecified")]
        public bool DcollCauseCharCountReachedSpecified { get; set; }
        [XmlElement("dcollCauseTimeout")]
        public bool DcollCauseTimeout { get; set; }
        [XmlIgnore]
        [XmlElement("dcollCauseTimeoutSpecified")]
        public bool DcollCauseTimeoutSpecified { get; set; }
        [XmlElement("dcollCauseSFTerminated")]
        public bool DcollCauseSFTerminated { get; set; }
        [XmlIgnore]
        [XmlElement("dcollCauseSFTerminatedSpecified")]
        public bool DcollCauseSFTerminatedSpecified { get; set; }
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("DataCollectionResumedCaps")]
    public class DataCollectionResumedCaps : EntityBase<DataCollectionResumedCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("DataCollectionSuspendedCaps")]
    public class DataCollectionSuspendedCaps : EntityBase<DataCollectionSuspendedCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("ResumeDataCollectionCaps")]
    public class ResumeDataCollectionCaps : EntityBase<ResumeDataCollectionCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("StartDataCollectionCaps")]
    public class StartDataCollectionCaps : EntityBase<StartDataCollectionCaps>
    {
        [XmlElement("objectDevice")]
        public bool ObjectDevice { get; set; }
        [XmlIgnore]
        [XmlElement("objectDeviceSpecified")]
        public bool ObjectDeviceSpecified { get; set; }
        [XmlElement("objectCall")]
        public bool ObjectCall { get; set; }
        [XmlIgnore]
        [XmlElement("objectCallSpecified")]
        public bool ObjectCallSpecified { get; set; }
        [XmlElement("dataCollectionTypeDigits")]
        public bool DataCollectionTypeDigits { get; set; }
        [XmlIgnore]
        [XmlElement("dataCollectionTypeDigitsSpecified")]
        public bool DataCollectionTypeDigitsSpecified { get; set; }
        [XmlElement("dataCollectionTypeTones")]
        public bool DataCollectionTypeTones { get; set; }
        [XmlIgnore]
        [XmlElement("dataCollectionTypeTonesSpecified")]
        public bool DataCollectionTypeTonesSpecified { get; set; }
        [XmlElement("digitsReportingCriteriaNumChars")]
        public bool DigitsReportingCriteriaNumChars { get; set; }
        [XmlIgnore]
        [XmlElement("digitsReportingCriteriaNumCharsSpecified")]
        public bool DigitsReportingCriteriaNumCharsSpecified { get; set; }
        [XmlElement("digitsReportingCriteriaFlushChar")]
        public bool DigitsReportingCriteriaFlushChar { get; set; }
        [XmlIgnore]
        [XmlElement("digitsReportingCriteriaFlushCharSpecified")]
        public bool DigitsReportingCriteriaFlushCharSpecified { get; set; }
        [XmlElement("digitsReportingCriteriaTimeout")]
        public bool DigitsReportingCriteriaTimeout { get; set; }
        [XmlIgnore]
        [XmlElement("digitsReportingCriteriaTimeoutSpecified")]
        public bool DigitsReportingCriteriaTimeoutSpecified { get; set; }
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("StopDataCollectionCaps")]
    public class StopDataCollectionCaps : EntityBase<StopDataCollectionCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("SuspendDataCollectionCaps")]
    public class SuspendDataCollectionCaps : EntityBase<SuspendDataCollectionCaps>
    {
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("VoiceServList")]
    public class VoiceServList : EntityBase<VoiceServList>
    {
        [XmlElement("activate")]
        public ActivateCaps Activate { get; set; }
        [XmlElement("clear")]
        public ClearCaps Clear { get; set; }
        [XmlElement("deactivate")]
        public DeactivateCaps Deactivate { get; set; }
        [XmlElement("concatenateMsg")]
        public ConcatenateMsgCaps ConcatenateMsg { get; set; }
        [XmlElement("deleteMsg")]
        public DeleteMsgCaps DeleteMsg { get; set; }
        [XmlElement("queueService")]
        public QueueServiceCaps QueueService { get; set; }
        [XmlElement("playMsg")]
        public PlayMsgCaps PlayMsg { get; set; }
        [XmlElement("queryVoiceAttrib")]
        public QueryVoiceAttribCaps QueryVoiceAttrib { get; set; }
        [XmlElement("recordMsg")]
        public RecordMsgCaps RecordMsg { get; set; }
        [XmlElement("reposition")]
        public RepositionCaps Reposition { get; set; }
        [XmlElement("resume")]
        public ResumeCaps Resume { get; set; }
        [XmlElement("review")]
        public ReviewCaps Review { get; set; }
        [XmlElement("start")]
        public StartCaps Start { get; set; }
        [XmlElement("setVoiceAttrib")]
        public SetVoiceAttribCaps SetVoiceAttrib { get; set; }
        [XmlElement("stop")]
        public StopCaps Stop { get; set; }
        [XmlElement("suspend")]
        public SuspendCaps Suspend { get; set; }
        [XmlElement("synthesizeMsg")]
        public SynthesizeMsgCaps SynthesizeMsg { get; set; }

        public VoiceServList()
        {
            Activate = new ActivateCaps();
            Clear = new ClearCaps();
            Deactivate = new DeactivateCaps();
            ConcatenateMsg = new ConcatenateMsgCaps();
            DeleteMsg = new DeleteMsgCaps();
            QueueService = new QueueServiceCaps();
            PlayMsg = new PlayMsgCaps();
            QueryVoiceAttrib = new QueryVoiceAttribCaps();
            RecordMsg = new RecordMsgCaps();
            Reposition = new RepositionCaps();
            Resume = new ResumeCaps();
            Review = new ReviewCaps();
            Start = new StartCaps();
            SetVoiceAttrib = new SetVoiceAttribCaps();
            Stop = new StopCaps();
            Suspend = new SuspendCaps();
            SynthesizeMsg = new SynthesizeMsgCaps();
        }
    }

    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlRoot("ActivateCaps")]
    public class ActivateCaps : EntityBase<ActivateCaps>
    {
        [XmlElement("resource")]
        public bool Resource { get; set; }
        [XmlIgnore]
        [XmlElement("resourceSpecified")]
        public bool ResourceSpecified { get; set; }
        [XmlElement("grammarName")]
        public bool GrammarName { get; set; }
        [XmlIgnore]
        [XmlElement("grammarNameSpecified")]
        public bool GrammarNameSpecified { get; set; }
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
    }
}
