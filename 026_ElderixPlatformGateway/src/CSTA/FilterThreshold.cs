using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Elderix.PlatformGateway.CSTA {
    [System.Xml.Serialization.XmlRootAttribute("FilterThreshold")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FilterThreshold : EntityBase<FilterThreshold> {
        [XmlElement("getLogicalDeviceInformation")]
        public long GetLogicalDeviceInformation { get; set; }

        [XmlElement("getPhysicalDeviceInformation")]
        public long GetPhysicalDeviceInformation { get; set; }

        [XmlElement("getSwitchingFunctionCaps")]
        public long GetSwitchingFunctionCaps { get; set; }

        [XmlElement("getSwitchingFunctionDevices")]
        public long GetSwitchingFunctionDevices { get; set; }

        [XmlElement("switchingFunctionDevices")]
        public long SwitchingFunctionDevices { get; set; }

        [XmlElement("changeSystemStatusFilter")]
        public long ChangeSystemStatusFilter { get; set; }

        [XmlElement("systemStatusRegister")]
        public long SystemStatusRegister { get; set; }

        [XmlElement("systemStatusRegisterAbort")]
        public long SystemStatusRegisterAbort { get; set; }

        [XmlElement("systemStatusRegisterCancel")]
        public long SystemStatusRegisterCancel { get; set; }

        [XmlElement("requestSystemStatus")]
        public long RequestSystemStatus { get; set; }

        [XmlElement("systemStatus")]
        public long SystemStatus { get; set; }

        [XmlElement("switchingFunctionCapsChanged")]
        public long SwitchingFunctionCapsChanged { get; set; }

        [XmlElement("switchingFunctionDevsChanged")]
        public long SwitchingFunctionDevsChanged { get; set; }

        [XmlElement("changeMonitorFilter")]
        public long ChangeMonitorFilter { get; set; }

        [XmlElement("monitorStart")]
        public long MonitorStart { get; set; }

        [XmlElement("monitorStop")]
        public long MonitorStop { get; set; }

        [XmlElement("snapshotCall")]
        public long SnapshotCall { get; set; }

        [XmlElement("snapshotDevice")]
        public long SnapshotDevice { get; set; }

        [XmlElement("snapshotCallData")]
        public long SnapshotCallData { get; set; }

        [XmlElement("snapshotDeviceData")]
        public long SnapshotDeviceData { get; set; }

        [XmlElement("acceptCall")]
        public long AcceptCall { get; set; }

        [XmlElement("alternateCall")]
        public long AlternateCall { get; set; }

        [XmlElement("answerCall")]
        public long AnswerCall { get; set; }

        [XmlElement("callBackCallRelated")]
        public long CallBackCallRelated { get; set; }

        [XmlElement("callBackMessageCallRelated")]
        public long CallBackMessageCallRelated { get; set; }

        [XmlElement("campOnCall")]
        public long CampOnCall { get; set; }

        [XmlElement("clearCall")]
        public long ClearCall { get; set; }

        [XmlElement("clearConnection")]
        public long ClearConnection { get; set; }

        [XmlElement("conferenceCall")]
        public long ConferenceCall { get; set; }

        [XmlElement("consultationCall")]
        public long ConsultationCall { get; set; }

        [XmlElement("deflectCall")]
        public long DeflectCall { get; set; }

        [XmlElement("dialDigits")]
        public long DialDigits { get; set; }

        [XmlElement("directedPickupCall")]
        public long DirectedPickupCall { get; set; }

        [XmlElement("groupPickupCall")]
        public long GroupPickupCall { get; set; }

        [XmlElement("holdCall")]
        public long HoldCall { get; set; }

        [XmlElement("intrudeCall")]
        public long IntrudeCall { get; set; }

        [XmlElement("joinCall")]
        public long JoinCall { get; set; }

        [XmlElement("makeCall")]
        public long MakeCall { get; set; }

        [XmlElement("makePredictiveCall")]
        public long MakePredictiveCall { get; set; }

        [XmlElement("parkCall")]
        public long ParkCall { get; set; }

        [XmlElement("reconnectCall")]
        public long ReconnectCall { get; set; }

        [XmlElement("retrieveCall")]
        public long RetrieveCall { get; set; }

        [XmlElement("singleStepConferenceCall")]
        public long SingleStepConferenceCall { get; set; }

        [XmlElement("singleStepTransferCall")]
        public long SingleStepTransferCall { get; set; }

        [XmlElement("transferCall")]
        public long TransferCall { get; set; }

        [XmlElement("associateData")]
        public long AssociateData { get; set; }

        [XmlElement("cancelTelephonyTone")]
        public long CancelTelephonyTone { get; set; }

        [XmlElement("generateDigits")]
        public long GenerateDigits { get; set; }

        [XmlElement("generateTelephonyTone")]
        public long GenerateTelephonyTone { get; set; }

        [XmlElement("sendUserInformation")]
        public long SendUserInformation { get; set; }

        [XmlElement("startDTMFDigitsCollection")]
        public long StartDTMFDigitsCollection { get; set; }

        [XmlElement("startTelephonyTonesCollection")]
        public long StartTelephonyTonesCollection { get; set; }

        [XmlElement("stopDTMFDigitsCollection")]
        public long StopDTMFDigitsCollection { get; set; }

        [XmlElement("stopTelephonyTonesCollection")]
        public long StopTelephonyTonesCollection { get; set; }

        [XmlElement("attachMediaService")]
        public long AttachMediaService { get; set; }

        [XmlElement("detachMediaService")]
        public long DetachMediaService { get; set; }

        [XmlElement("routeRegister")]
        public long RouteRegister { get; set; }

        [XmlElement("routeRegisterAbort")]
        public long RouteRegisterAbort { get; set; }

        [XmlElement("routeRegisterCancel")]
        public long RouteRegisterCancel { get; set; }

        [XmlElement("reRoute")]
        public long ReRoute { get; set; }

        [XmlElement("routeEnd")]
        public long RouteEnd { get; set; }

        [XmlElement("routeReject")]
        public long RouteReject { get; set; }

        [XmlElement("routeRequest")]
        public long RouteRequest { get; set; }

        [XmlElement("routeSelect")]
        public long RouteSelect { get; set; }

        [XmlElement("routeUsed")]
        public long RouteUsed { get; set; }

        [XmlElement("buttonPress")]
        public long ButtonPress { get; set; }

        [XmlElement("getAuditoryApparatusInfo")]
        public long GetAuditoryApparatusInfo { get; set; }

        [XmlElement("getButtonInformation")]
        public long GetButtonInformation { get; set; }

        [XmlElement("getDisplay")]
        public long GetDisplay { get; set; }

        [XmlElement("getHookswitchStatus")]
        public long GetHookswitchStatus { get; set; }

        [XmlElement("getLampInformation")]
        public long GetLampInformation { get; set; }

        [XmlElement("getLampMode")]
        public long GetLampMode { get; set; }

        [XmlElement("getMicrophoneGain")]
        public long GetMicrophoneGain { get; set; }

        [XmlElement("getMicrophoneMute")]
        public long GetMicrophoneMute { get; set; }

        [XmlElement("getMessageWaitingIndicator")]
        public long GetMessageWaitingIndicator { get; set; }

        [XmlElement("getRingerStatus")]
        public long GetRingerStatus { get; set; }

        [XmlElement("getSpeakerMute")]
        public long GetSpeakerMute { get; set; }

        [XmlElement("getSpeakerVolume")]
        public long GetSpeakerVolume { get; set; }

        [XmlElement("setButtonInformation")]
        public long SetButtonInformation { get; set; }

        [XmlElement("setDisplay")]
        public long SetDisplay { get; set; }

        [XmlElement("setHookswitchStatus")]
        public long SetHookswitchStatus { get; set; }

        [XmlElement("setLampMode")]
        public long SetLampMode { get; set; }

        [XmlElement("setMsgWaitingIndicator")]
        public long SetMsgWaitingIndicator { get; set; }

        [XmlElement("setMicrophoneGain")]
        public long SetMicrophoneGain { get; set; }

        [XmlElement("setMicrophoneMute")]
        public long SetMicrophoneMute { get; set; }

        [XmlElement("setRingerStatus")]
        public long SetRingerStatus { get; set; }

        [XmlElement("setSpeakerMute")]
        public long SetSpeakerMute { get; set; }

        [XmlElement("setSpeakerVolume")]
        public long SetSpeakerVolume { get; set; }

        [XmlElement("callBackMessageNonCallRelated")]
        public long CallBackMessageNonCallRelated { get; set; }

        [XmlElement("callBackNonCallRelated")]
        public long CallBackNonCallRelated { get; set; }

        [XmlElement("cancelCallBack")]
        public long CancelCallBack { get; set; }

        [XmlElement("cancelCallBackMessage")]
        public long CancelCallBackMessage { get; set; }

        [XmlElement("getAgentState")]
        public long GetAgentState { get; set; }

        [XmlElement("getAutoAnswer")]
        public long GetAutoAnswer { get; set; }

        [XmlElement("getAutoWorkMode")]
        public long GetAutoWorkMode { get; set; }

        [XmlElement("getCallBack")]
        public long GetCallBack { get; set; }

        [XmlElement("getCallerIDStatus")]
        public long GetCallerIDStatus { get; set; }

        [XmlElement("getDoNotDisturb")]
        public long GetDoNotDisturb { get; set; }

        [XmlElement("getForwarding")]
        public long GetForwarding { get; set; }

        [XmlElement("getLastNumberDialed")]
        public long GetLastNumberDialed { get; set; }

        [XmlElement("getRouteingMode")]
        public long GetRouteingMode { get; set; }

        [XmlElement("setAgentState")]
        public long SetAgentState { get; set; }

        [XmlElement("setAutoAnswer")]
        public long SetAutoAnswer { get; set; }

        [XmlElement("setAutoWorkMode")]
        public long SetAutoWorkMode { get; set; }

        [XmlElement("setCallerIDStatus")]
        public long SetCallerIDStatus { get; set; }

        [XmlElement("setDoNotDisturb")]
        public long SetDoNotDisturb { get; set; }

        [XmlElement("setForwarding")]
        public long SetForwarding { get; set; }

        [XmlElement("setRouteingMode")]
        public long SetRouteingMode { get; set; }

        [XmlElement("backInService")]
        public long BackInService { get; set; }

        [XmlElement("deviceCapsChanged")]
        public long DeviceCapsChanged { get; set; }

        [XmlElement("outOfService")]
        public long OutOfService { get; set; }

        [XmlElement("partiallyInService")]
        public long PartiallyInService { get; set; }

        [XmlElement("ioRegister")]
        public long IoRegister { get; set; }

        [XmlElement("ioRegisterAbort")]
        public long IoRegisterAbort { get; set; }

        [XmlElement("ioRegisterCancel")]
        public long IoRegisterCancel { get; set; }

        [XmlElement("dataPathResumed")]
        public long DataPathResumed { get; set; }

        [XmlElement("dataPathSuspended")]
        public long DataPathSuspended { get; set; }

        [XmlElement("fastData")]
        public long FastData { get; set; }

        [XmlElement("resumeDataPath")]
        public long ResumeDataPath { get; set; }

        [XmlElement("sendBroadcastData")]
        public long SendBroadcastData { get; set; }

        [XmlElement("sendData")]
        public long SendData { get; set; }

        [XmlElement("sendMulticastData")]
        public long SendMulticastData { get; set; }

        [XmlElement("startDataPath")]
        public long StartDataPath { get; set; }

        [XmlElement("stopDataPath")]
        public long StopDataPath { get; set; }

        [XmlElement("suspendDataPath")]
        public long SuspendDataPath { get; set; }

        [XmlElement("concatenateMsg")]
        public long ConcatenateMsg { get; set; }

        [XmlElement("deleteMsg")]
        public long DeleteMsg { get; set; }

        [XmlElement("playMsg")]
        public long PlayMsg { get; set; }

        [XmlElement("queryVoiceAttribute")]
        public long QueryVoiceAttribute { get; set; }

        [XmlElement("recordMsg")]
        public long RecordMsg { get; set; }

        [XmlElement("reposition")]
        public long Reposition { get; set; }

        [XmlElement("resume")]
        public long Resume { get; set; }

        [XmlElement("review")]
        public long Review { get; set; }

        [XmlElement("setVoiceAttribute")]
        public long SetVoiceAttribute { get; set; }

        [XmlElement("stop")]
        public long Stop { get; set; }

        [XmlElement("suspend")]
        public long Suspend { get; set; }

        [XmlElement("synthesizeMsg")]
        public long SynthesizeMsg { get; set; }

        [XmlElement("cDRNotification")]
        public long CDRNotification { get; set; }

        [XmlElement("cDRReport")]
        public long CDRReport { get; set; }

        [XmlElement("sendStoredCDRs")]
        public long SendStoredCDRs { get; set; }

        [XmlElement("startCDRTransmission")]
        public long StartCDRTransmission { get; set; }

        [XmlElement("stopCDRTransmission")]
        public long StopCDRTransmission { get; set; }

        [XmlElement("escapeRegister")]
        public long EscapeRegister { get; set; }

        [XmlElement("escapeRegisterAbort")]
        public long EscapeRegisterAbort { get; set; }

        [XmlElement("escapeRegisterCancel")]
        public long EscapeRegisterCancel { get; set; }

        [XmlElement("escape")]
        public long Escape { get; set; }

        [XmlElement("privateDataVersion")]
        public long PrivateDataVersion { get; set; }
    }
}
