namespace Elderix.PlatformGateway.CSTA
{
	using System.CodeDom.Compiler;
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.ComponentModel;

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("RequestSystemStatusCaps")]
	public class RequestSystemStatusCaps: EntityBase<RequestSystemStatusCaps>
	{
		[XmlElement("privateDataInReq")]
		public bool PrivateDataInReq { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInReqSpecified")]
		public bool PrivateDataInReqSpecified { get; set; }

		[XmlElement("systemStatusInitializing")]
		public bool SystemStatusInitializing { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusInitializingSpecified")]
		public bool SystemStatusInitializingSpecified { get; set; }

		[XmlElement("systemStatusEnabled")]
		public bool SystemStatusEnabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusEnabledSpecified")]
		public bool SystemStatusEnabledSpecified { get; set; }

		[XmlElement("systemStatusNormal")]
		public bool SystemStatusNormal { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusNormalSpecified")]
		public bool SystemStatusNormalSpecified { get; set; }

		[XmlElement("systemStatusMessageLost")]
		public bool SystemStatusMessageLost { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusMessageLostSpecified")]
		public bool SystemStatusMessageLostSpecified { get; set; }

		[XmlElement("systemStatusDisabled")]
		public bool SystemStatusDisabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusDisabledSpecified")]
		public bool SystemStatusDisabledSpecified { get; set; }

		[XmlElement("systemStatusPartiallyDisabled")]
		public bool SystemStatusPartiallyDisabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusPartiallyDisabledSpecified")]
		public bool SystemStatusPartiallyDisabledSpecified { get; set; }

		[XmlElement("systemStatusOverloadImminent")]
		public bool SystemStatusOverloadImminent { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadImminentSpecified")]
		public bool SystemStatusOverloadImminentSpecified { get; set; }

		[XmlElement("systemStatusOverloadReached")]
		public bool SystemStatusOverloadReached { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadReachedSpecified")]
		public bool SystemStatusOverloadReachedSpecified { get; set; }

		[XmlElement("systemStatusOverloadRelieved")]
		public bool SystemStatusOverloadRelieved { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadRelievedSpecified")]
		public bool SystemStatusOverloadRelievedSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsSending")]
		public bool SwitchingFunctionSupportsSending { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsSendingSpecified")]
		public bool SwitchingFunctionSupportsSendingSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsReceiving")]
		public bool SwitchingFunctionSupportsReceiving { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsReceivingSpecified")]
		public bool SwitchingFunctionSupportsReceivingSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("SystemStatusCaps")]
	public class SystemStatusCaps: EntityBase<SystemStatusCaps>
	{
		[XmlElement("systemStatusInitializing")]
		public bool SystemStatusInitializing { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusInitializingSpecified")]
		public bool SystemStatusInitializingSpecified { get; set; }

		[XmlElement("systemStatusEnabled")]
		public bool SystemStatusEnabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusEnabledSpecified")]
		public bool SystemStatusEnabledSpecified { get; set; }

		[XmlElement("systemStatusNormal")]
		public bool SystemStatusNormal { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusNormalSpecified")]
		public bool SystemStatusNormalSpecified { get; set; }

		[XmlElement("systemStatusMessageLost")]
		public bool SystemStatusMessageLost { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusMessageLostSpecified")]
		public bool SystemStatusMessageLostSpecified { get; set; }

		[XmlElement("systemStatusDisabled")]
		public bool SystemStatusDisabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusDisabledSpecified")]
		public bool SystemStatusDisabledSpecified { get; set; }

		[XmlElement("systemStatusPartiallyDisabled")]
		public bool SystemStatusPartiallyDisabled { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusPartiallyDisabledSpecified")]
		public bool SystemStatusPartiallyDisabledSpecified { get; set; }

		[XmlElement("systemStatusOverloadImminent")]
		public bool SystemStatusOverloadImminent { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadImminentSpecified")]
		public bool SystemStatusOverloadImminentSpecified { get; set; }

		[XmlElement("systemStatusOverloadReached")]
		public bool SystemStatusOverloadReached { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadReachedSpecified")]
		public bool SystemStatusOverloadReachedSpecified { get; set; }

		[XmlElement("systemStatusOverloadRelieved")]
		public bool SystemStatusOverloadRelieved { get; set; }

		[XmlIgnore()]
		[XmlElement("systemStatusOverloadRelievedSpecified")]
		public bool SystemStatusOverloadRelievedSpecified { get; set; }

		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsSending")]
		public bool SwitchingFunctionSupportsSending { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsSendingSpecified")]
		public bool SwitchingFunctionSupportsSendingSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsReceiving")]
		public bool SwitchingFunctionSupportsReceiving { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsReceivingSpecified")]
		public bool SwitchingFunctionSupportsReceivingSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("SwFunctionCapsChangedCaps")]
	public class SwFunctionCapsChangedCaps: EntityBase<SwFunctionCapsChangedCaps>
	{
		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("SwFunctionDevicesChangedCaps")]
	public class SwFunctionDevicesChangedCaps: EntityBase<SwFunctionDevicesChangedCaps>
	{
		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("GetRegistrationsCaps")]
	public class GetRegistrationsCaps: EntityBase<GetRegistrationsCaps>
	{
		[XmlElement("requestedRegTypes")]
		public bool RequestedRegTypes { get; set; }

		[XmlIgnore()]
		[XmlElement("requestedRegTypesSpecified")]
		public bool RequestedRegTypesSpecified { get; set; }

		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("segmentedResponseProvided")]
		public bool SegmentedResponseProvided { get; set; }

		[XmlIgnore()]
		[XmlElement("segmentedResponseProvidedSpecified")]
		public bool SegmentedResponseProvidedSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("RegistrationInfoCaps")]
	public class RegistrationInfoCaps: EntityBase<RegistrationInfoCaps>
	{
		[XmlElement("segmentID")]
		public bool SegmentID { get; set; }

		[XmlIgnore()]
		[XmlElement("segmentIDSpecified")]
		public bool SegmentIDSpecified { get; set; }

		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("MonitoringServList")]
	public class MonitoringServList: EntityBase<MonitoringServList>
	{
		[XmlElement("changeMonitorFilter")]
		public ChangeMonitorFilterCaps ChangeMonitorFilter { get; set; }

		[XmlElement("monitorStart")]
		public MonitorStartCaps MonitorStart { get; set; }

		[XmlElement("monitorStop")]
		public MonitorStopCaps MonitorStop { get; set; }

		[XmlElement("getMonitors")]
		public GetMonitorsCaps GetMonitors { get; set; }

		[XmlElement("monitorInfo")]
		public MonitorInfoCaps MonitorInfo { get; set; }

		public MonitoringServList()
		{
			this.MonitorInfo = new MonitorInfoCaps();
			this.GetMonitors = new GetMonitorsCaps();
			this.MonitorStop = new MonitorStopCaps();
			this.MonitorStart = new MonitorStartCaps();
			this.ChangeMonitorFilter = new ChangeMonitorFilterCaps();
		}
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("ChangeMonitorFilterCaps")]
	public class ChangeMonitorFilterCaps: EntityBase<ChangeMonitorFilterCaps>
	{
		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("MonitorStartCaps")]
	public class MonitorStartCaps: EntityBase<MonitorStartCaps>
	{
		[XmlElement("monitorObjectDevice")]
		public bool MonitorObjectDevice { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorObjectDeviceSpecified")]
		public bool MonitorObjectDeviceSpecified { get; set; }

		[XmlElement("monitorObjectCall")]
		public bool MonitorObjectCall { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorObjectCallSpecified")]
		public bool MonitorObjectCallSpecified { get; set; }

		[XmlElement("requestedMonitorFilter")]
		public bool RequestedMonitorFilter { get; set; }

		[XmlIgnore()]
		[XmlElement("requestedMonitorFilterSpecified")]
		public bool RequestedMonitorFilterSpecified { get; set; }

		[XmlElement("monitorTypeCall")]
		public bool MonitorTypeCall { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorTypeCallSpecified")]
		public bool MonitorTypeCallSpecified { get; set; }

		[XmlElement("monitorTypeDevice")]
		public bool MonitorTypeDevice { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorTypeDeviceSpecified")]
		public bool MonitorTypeDeviceSpecified { get; set; }

		[XmlElement("monitorMediaClassParameter")]
		public bool MonitorMediaClassParameter { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassParameterSpecified")]
		public bool MonitorMediaClassParameterSpecified { get; set; }

		[XmlElement("monitorMediaClassAudio")]
		public bool MonitorMediaClassAudio { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassAudioSpecified")]
		public bool MonitorMediaClassAudioSpecified { get; set; }

		[XmlElement("monitorMediaClassData")]
		public bool MonitorMediaClassData { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassDataSpecified")]
		public bool MonitorMediaClassDataSpecified { get; set; }

		[XmlElement("monitorMediaClassImage")]
		public bool MonitorMediaClassImage { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassImageSpecified")]
		public bool MonitorMediaClassImageSpecified { get; set; }

		[XmlElement("monitorMediaClassVoice")]
		public bool MonitorMediaClassVoice { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassVoiceSpecified")]
		public bool MonitorMediaClassVoiceSpecified { get; set; }

		[XmlElement("monitorMediaClassChat")]
		public bool MonitorMediaClassChat { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassChatSpecified")]
		public bool MonitorMediaClassChatSpecified { get; set; }

		[XmlElement("monitorMediaClassEmail")]
		public bool MonitorMediaClassEmail { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassEmailSpecified")]
		public bool MonitorMediaClassEmailSpecified { get; set; }

		[XmlElement("monitorMediaClassMessage")]
		public bool MonitorMediaClassMessage { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassMessageSpecified")]
		public bool MonitorMediaClassMessageSpecified { get; set; }

		[XmlElement("monitorMediaClassIM")]
		public bool MonitorMediaClassIM { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassIMSpecified")]
		public bool MonitorMediaClassIMSpecified { get; set; }

		[XmlElement("monitorMediaClassSMS")]
		public bool MonitorMediaClassSMS { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassSMSSpecified")]
		public bool MonitorMediaClassSMSSpecified { get; set; }

		[XmlElement("monitorMediaClassMMS")]
		public bool MonitorMediaClassMMS { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorMediaClassMMSSpecified")]
		public bool MonitorMediaClassMMSSpecified { get; set; }

		[XmlElement("monitorExistingCallsInAck")]
		public bool MonitorExistingCallsInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("monitorExistingCallsInAckSpecified")]
		public bool MonitorExistingCallsInAckSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("callIDOnly")]
		public bool CallIDOnly { get; set; }

		[XmlIgnore()]
		[XmlElement("callIDOnlySpecified")]
		public bool CallIDOnlySpecified { get; set; }

		[XmlElement("swDomainDefaultForMonitorTypeIsDevice")]
		public bool SwDomainDefaultForMonitorTypeIsDevice { get; set; }

		[XmlIgnore()]
		[XmlElement("swDomainDefaultForMonitorTypeIsDeviceSpecified")]
		public bool SwDomainDefaultForMonitorTypeIsDeviceSpecified { get; set; }

		[XmlElement("acceptsMonitorStartWhileOOS")]
		public bool AcceptsMonitorStartWhileOOS { get; set; }

		[XmlIgnore()]
		[XmlElement("acceptsMonitorStartWhileOOSSpecified")]
		public bool AcceptsMonitorStartWhileOOSSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("MonitorStopCaps")]
	public class MonitorStopCaps: EntityBase<MonitorStopCaps>
	{
		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsSending")]
		public bool SwitchingFunctionSupportsSending { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsSendingSpecified")]
		public bool SwitchingFunctionSupportsSendingSpecified { get; set; }

		[XmlElement("switchingFunctionSupportsReceiving")]
		public bool SwitchingFunctionSupportsReceiving { get; set; }

		[XmlIgnore()]
		[XmlElement("switchingFunctionSupportsReceivingSpecified")]
		public bool SwitchingFunctionSupportsReceivingSpecified { get; set; }
	}

	[Serializable()]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("GetMonitorsCaps")]
	public class GetMonitorsCaps: EntityBase<GetMonitorsCaps>
	{
		[XmlElement("privateData")]
		public bool PrivateData { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataSpecified")]
		public bool PrivateDataSpecified { get; set; }

		[XmlElement("privateDataInAck")]
		public bool PrivateDataInAck { get; set; }

		[XmlIgnore()]
		[XmlElement("privateDataInAckSpecified")]
		public bool PrivateDataInAckSpecified { get; set; }

		[XmlElement("segmentedResponseProvided")]
		public bool SegmentedResponseProvided { get; set; }

		[XmlIgnore()]
		[XmlElement("segmentedResponseProvidedSpecified")]
		public bool SegmentedResponseProvidedSpecified { get; set; }
	}
}
