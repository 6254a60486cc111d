namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DataCollectionServList")]
    [System.ComponentModel.DesignerCategory("code")]
    public class DataCollectionServList : EntityBase<DataCollectionServList>
    {
        [System.Xml.Serialization.XmlElementAttribute("dataCollected")]
        public DataCollectedCaps DataCollected
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataCollectionResumed")]
        public DataCollectionResumedCaps DataCollectionResumed
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataCollectionSuspended")]
        public DataCollectionSuspendedCaps DataCollectionSuspended
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("resumeDataCollection")]
        public ResumeDataCollectionCaps ResumeDataCollection
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("startDataCollection")]
        public StartDataCollectionCaps StartDataCollection
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("stopDataCollection")]
        public StopDataCollectionCaps StopDataCollection
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("suspendDataCollection")]
        public SuspendDataCollectionCaps SuspendDataCollection
        {
            get;
            set;
        }
        public DataCollectionServList() {
            this.SuspendDataCollection = new SuspendDataCollectionCaps();
            this.StopDataCollection = new StopDataCollectionCaps();
            this.StartDataCollection = new StartDataCollectionCaps();
            this.ResumeDataCollection = new ResumeDataCollectionCaps();
            this.DataCollectionSuspended = new DataCollectionSuspendedCaps();
            this.DataCollectionResumed = new DataCollectionResumedCaps();
            this.DataCollected = new DataCollectedCaps();
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("FastDataCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class FastDataCaps : EntityBase<FastDataCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("objectDevice")]
        public bool ObjectDevice {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("objectDeviceSpecified")]
        public bool ObjectDeviceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("objectCall")]
        public bool ObjectCall {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("objectCallSpecified")]
        public bool ObjectCallSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeText")]
        public bool DataPathTypeText {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeTextSpecified")]
        public bool DataPathTypeTextSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoice")]
        public bool DataPathTypeVoice {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoiceSpecified")]
        public bool DataPathTypeVoiceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumber")]
        public bool DisplayAttribPhyBaseRowNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumberSpecified")]
        public bool DisplayAttribPhyBaseRowNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumber")]
        public bool DisplayAttribPhyBaseColumnNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumberSpecified")]
        public bool DisplayAttribPhyBaseColumnNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffset")]
        public bool DisplayAttribOffset {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffsetSpecified")]
        public bool DisplayAttribOffsetSpecified {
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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPosition")]
        public bool SupportsModifyingPosition {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPositionSpecified")]
        public bool SupportsModifyingPositionSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ResumeDataPathCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class ResumeDataPathCaps : EntityBase<ResumeDataPathCaps>
    {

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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("sendsDataPathResumed")]
        public bool SendsDataPathResumed {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("sendsDataPathResumedSpecified")]
        public bool SendsDataPathResumedSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SendBroadcastDataCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class SendBroadcastDataCaps : EntityBase<SendBroadcastDataCaps>
    {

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

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeText")]
        public bool DataPathTypeText {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeTextSpecified")]
        public bool DataPathTypeTextSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoice")]
        public bool DataPathTypeVoice {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoiceSpecified")]
        public bool DataPathTypeVoiceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumber")]
        public bool DisplayAttribPhyBaseRowNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumberSpecified")]
        public bool DisplayAttribPhyBaseRowNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumber")]
        public bool DisplayAttribPhyBaseColumnNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumberSpecified")]
        public bool DisplayAttribPhyBaseColumnNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffset")]
        public bool DisplayAttribOffset {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffsetSpecified")]
        public bool DisplayAttribOffsetSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPosition")]
        public bool SupportsModifyingPosition {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPositionSpecified")]
        public bool SupportsModifyingPositionSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SendDataCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class SendDataCaps : EntityBase<SendDataCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumber")]
        public bool DisplayAttribPhyBaseRowNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumberSpecified")]
        public bool DisplayAttribPhyBaseRowNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumber")]
        public bool DisplayAttribPhyBaseColumnNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumberSpecified")]
        public bool DisplayAttribPhyBaseColumnNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffset")]
        public bool DisplayAttribOffset {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffsetSpecified")]
        public bool DisplayAttribOffsetSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ioCauseTerminationCharReceived")]
        public bool IoCauseTerminationCharReceived {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioCauseTerminationCharReceivedSpecified")]
        public bool IoCauseTerminationCharReceivedSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ioCauseCharCountReached")]
        public bool IoCauseCharCountReached {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioCauseCharCountReachedSpecified")]
        public bool IoCauseCharCountReachedSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ioCauseTimeout")]
        public bool IoCauseTimeout {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioCauseTimeoutSpecified")]
        public bool IoCauseTimeoutSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ioCauseSfTerminated")]
        public bool IoCauseSfTerminated {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioCauseSfTerminatedSpecified")]
        public bool IoCauseSfTerminatedSpecified {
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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPosition")]
        public bool SupportsModifyingPosition {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPositionSpecified")]
        public bool SupportsModifyingPositionSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SendMulticastDataCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class SendMulticastDataCaps : EntityBase<SendMulticastDataCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("ioData")]
        public bool IoData {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioDataSpecified")]
        public bool IoDataSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumber")]
        public bool DisplayAttribPhyBaseRowNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseRowNumberSpecified")]
        public bool DisplayAttribPhyBaseRowNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumber")]
        public bool DisplayAttribPhyBaseColumnNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribPhyBaseColumnNumberSpecified")]
        public bool DisplayAttribPhyBaseColumnNumberSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffset")]
        public bool DisplayAttribOffset {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("displayAttribOffsetSpecified")]
        public bool DisplayAttribOffsetSpecified {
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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPosition")]
        public bool SupportsModifyingPosition {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("supportsModifyingPositionSpecified")]
        public bool SupportsModifyingPositionSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StartDataPathCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class StartDataPathCaps : EntityBase<StartDataPathCaps>
    {

        [System.Xml.Serialization.XmlElementAttribute("objectDevice")]
        public bool ObjectDevice {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("objectDeviceSpecified")]
        public bool ObjectDeviceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("objectCall")]
        public bool ObjectCall {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("objectCallSpecified")]
        public bool ObjectCallSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionCfToObject")]
        public bool DataPathDirectionCfToObject {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionCfToObjectSpecified")]
        public bool DataPathDirectionCfToObjectSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionObjectToCf")]
        public bool DataPathDirectionObjectToCf {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionObjectToCfSpecified")]
        public bool DataPathDirectionObjectToCfSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionBidirectional")]
        public bool DataPathDirectionBidirectional {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionBidirectionalSpecified")]
        public bool DataPathDirectionBidirectionalSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeText")]
        public bool DataPathTypeText {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeTextSpecified")]
        public bool DataPathTypeTextSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoice")]
        public bool DataPathTypeVoice {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeVoiceSpecified")]
        public bool DataPathTypeVoiceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("numberOfCharsToCollect")]
        public bool NumberOfCharsToCollect {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberOfCharsToCollectSpecified")]
        public bool NumberOfCharsToCollectSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("terminationChar")]
        public bool TerminationChar {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationCharSpecified")]
        public bool TerminationCharSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public bool Timeout {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("timeoutSpecified")]
        public bool TimeoutSpecified {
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

        [System.Xml.Serialization.XmlElementAttribute("numberOfCharsToCollectInAck")]
        public bool NumberOfCharsToCollectInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberOfCharsToCollectInAckSpecified")]
        public bool NumberOfCharsToCollectInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("terminationCharInAck")]
        public bool TerminationCharInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("terminationCharInAckSpecified")]
        public bool TerminationCharInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("timeoutInAck")]
        public bool TimeoutInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("timeoutInAckSpecified")]
        public bool TimeoutInAckSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("StopDataPathCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class StopDataPathCaps : EntityBase<StopDataPathCaps>
    {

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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SuspendDataPathCaps")]
    [System.ComponentModel.DesignerCategory("code")]
    public class SuspendDataPathCaps : EntityBase<SuspendDataPathCaps>
    {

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

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get;
            set;
        }
    }
}
