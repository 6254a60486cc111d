using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SnapshotServList")]
    public class SnapshotServList : EntityBase<SnapshotServList> {

        [System.Xml.Serialization.XmlElementAttribute("snapshotCall")]
        public SnapshotCallCaps SnapshotCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("snapshotDevice")]
        public SnapshotDeviceCaps SnapshotDevice {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("snapshotCallData")]
        public SnapshotCallDataCaps SnapshotCallData {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("snapshotDeviceData")]
        public SnapshotDeviceDataCaps SnapshotDeviceData {get;set;}

        public SnapshotServList() {
            SnapshotDeviceData = new SnapshotDeviceDataCaps();
            SnapshotCallData = new SnapshotCallDataCaps();
            SnapshotDevice = new SnapshotDeviceCaps();
            SnapshotCall = new SnapshotCallCaps();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SnapshotCallCaps")]
    public class SnapshotCallCaps : EntityBase<SnapshotCallCaps> {

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locaConnectionStateInAck")]
        public bool LocaConnectionStateInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("locaConnectionStateInAckSpecified")]
        public bool LocaConnectionStateInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInfoListInAck")]
        public bool MediaServiceInfoListInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInfoListInAckSpecified")]
        public bool MediaServiceInfoListInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionInAck")]
        public bool MediaServiceVersionInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionInAckSpecified")]
        public bool MediaServiceVersionInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceInAck")]
        public bool MediaServiceInstanceInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceInAckSpecified")]
        public bool MediaServiceInstanceInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaStreamID")]
        public bool MediaStreamID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamIDSpecified")]
        public bool MediaStreamIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInformation")]
        public bool ConnectionInformation {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionInformationSpecified")]
        public bool ConnectionInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsInAck")]
        public bool MediaCallCharacteristicsInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsInAckSpecified")]
        public bool MediaCallCharacteristicsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsInAck")]
        public bool CallCharacteristicsInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristicsInAckSpecified")]
        public bool CallCharacteristicsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callingDeviceInAck")]
        public bool CallingDeviceInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callingDeviceInAckSpecified")]
        public bool CallingDeviceInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("calledDeviceInAck")]
        public bool CalledDeviceInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("calledDeviceInAckSpecified")]
        public bool CalledDeviceInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallInAck")]
        public bool SubjectOfCallInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCallInAckSpecified")]
        public bool SubjectOfCallInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("messageInfoInAck")]
        public bool MessageInfoInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("messageInfoInAckSpecified")]
        public bool MessageInfoInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesInAck")]
        public bool LanguagePreferencesInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("languagePreferencesInAckSpecified")]
        public bool LanguagePreferencesInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceHistoryInAck")]
        public bool DeviceHistoryInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceHistoryInAckSpecified")]
        public bool DeviceHistoryInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callIDOnly")]
        public bool CallIDOnly {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callIDOnlySpecified")]
        public bool CallIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reportsWithSnapsCallData")]
        public bool ReportsWithSnapsCallData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reportsWithSnapsCallDataSpecified")]
        public bool ReportsWithSnapsCallDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SnapshotDeviceCaps")]
    public class SnapshotDeviceCaps : EntityBase<SnapshotDeviceCaps> {

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateCompoundCallState")]
        public bool LocalCallStateCompoundCallState {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateCompoundCallStateSpecified")]
        public bool LocalCallStateCompoundCallStateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateSimpleCallState")]
        public bool LocalCallStateSimpleCallState {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateSimpleCallStateSpecified")]
        public bool LocalCallStateSimpleCallStateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateUnknown")]
        public bool LocalCallStateUnknown {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateUnknownSpecified")]
        public bool LocalCallStateUnknownSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInfoListInAck")]
        public bool MediaServiceInfoListInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInfoListInAckSpecified")]
        public bool MediaServiceInfoListInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionInAck")]
        public bool MediaServiceVersionInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionInAckSpecified")]
        public bool MediaServiceVersionInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceInAck")]
        public bool MediaServiceInstanceInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceInAckSpecified")]
        public bool MediaServiceInstanceInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaStreamID")]
        public bool MediaStreamID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamIDSpecified")]
        public bool MediaStreamIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInformation")]
        public bool ConnectionInformation {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionInformationSpecified")]
        public bool ConnectionInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsInAck")]
        public bool MediaCallCharacteristicsInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsInAckSpecified")]
        public bool MediaCallCharacteristicsInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reportsWithSnapsDeviceData")]
        public bool ReportsWithSnapsDeviceData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reportsWithSnapsDeviceDataSpecified")]
        public bool ReportsWithSnapsDeviceDataSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SnapshotCallDataCaps")]
    public class SnapshotCallDataCaps : EntityBase<SnapshotCallDataCaps> {

        [System.Xml.Serialization.XmlElementAttribute("segmentID")]
        public bool SegmentID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("segmentIDSpecified")]
        public bool SegmentIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localConnectionState")]
        public bool LocalConnectionState {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localConnectionStateSpecified")]
        public bool LocalConnectionStateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInformationList")]
        public bool MediaServiceInformationList {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInformationListSpecified")]
        public bool MediaServiceInformationListSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersion")]
        public bool MediaServiceVersion {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstance")]
        public bool MediaServiceInstance {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceSpecified")]
        public bool MediaServiceInstanceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaStreamID")]
        public bool MediaStreamID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamIDSpecified")]
        public bool MediaStreamIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInformation")]
        public bool ConnectionInformation {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionInformationSpecified")]
        public bool ConnectionInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("locationInfoList")]
        public bool LocationInfoList {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SnapshotDeviceDataCaps")]
    public class SnapshotDeviceDataCaps : EntityBase<SnapshotDeviceDataCaps> {

        [System.Xml.Serialization.XmlElementAttribute("segmentID")]
        public bool SegmentID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("segmentIDSpecified")]
        public bool SegmentIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateCompoundCallState")]
        public bool LocalCallStateCompoundCallState {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateCompoundCallStateSpecified")]
        public bool LocalCallStateCompoundCallStateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateSimpleCallState")]
        public bool LocalCallStateSimpleCallState {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateSimpleCallStateSpecified")]
        public bool LocalCallStateSimpleCallStateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("localCallStateUnknown")]
        public bool LocalCallStateUnknown {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("localCallStateUnknownSpecified")]
        public bool LocalCallStateUnknownSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInformationList")]
        public bool MediaServiceInformationList {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInformationListSpecified")]
        public bool MediaServiceInformationListSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersion")]
        public bool MediaServiceVersion {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceVersionSpecified")]
        public bool MediaServiceVersionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstance")]
        public bool MediaServiceInstance {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceSpecified")]
        public bool MediaServiceInstanceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaStreamID")]
        public bool MediaStreamID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaStreamIDSpecified")]
        public bool MediaStreamIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("connectionInformation")]
        public bool ConnectionInformation {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("connectionInformationSpecified")]
        public bool ConnectionInformationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("endpointDeviceID")]
        public bool EndpointDeviceID {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("endpointDeviceIDSpecified")]
        public bool EndpointDeviceIDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
