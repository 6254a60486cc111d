using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("LogicalDeviceFeatureEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class LogicalDeviceFeatureEvents : EntityBase<LogicalDeviceFeatureEvents>
	{
		[XmlElement("agentBusy")]
		public bool AgentBusy { get; set; }

		[XmlIgnore]
		[XmlElement("agentBusySpecified")]
		public bool AgentBusySpecified { get; set; }

		[XmlElement("agentLoggedOn")]
		public bool AgentLoggedOn { get; set; }

		[XmlIgnore]
		[XmlElement("agentLoggedOnSpecified")]
		public bool AgentLoggedOnSpecified { get; set; }

		[XmlElement("agentLoggedOff")]
		public bool AgentLoggedOff { get; set; }

		[XmlIgnore]
		[XmlElement("agentLoggedOffSpecified")]
		public bool AgentLoggedOffSpecified { get; set; }

		[XmlElement("agentNotReady")]
		public bool AgentNotReady { get; set; }

		[XmlIgnore]
		[XmlElement("agentNotReadySpecified")]
		public bool AgentNotReadySpecified { get; set; }

		[XmlElement("agentReady")]
		public bool AgentReady { get; set; }

		[XmlIgnore]
		[XmlElement("agentReadySpecified")]
		public bool AgentReadySpecified { get; set; }

		[XmlElement("agentWorkingAfterCall")]
		public bool AgentWorkingAfterCall { get; set; }

		[XmlIgnore]
		[XmlElement("agentWorkingAfterCallSpecified")]
		public bool AgentWorkingAfterCallSpecified { get; set; }

		[XmlElement("autoAnswer")]
		public bool AutoAnswer { get; set; }

		[XmlIgnore]
		[XmlElement("autoAnswerSpecified")]
		public bool AutoAnswerSpecified { get; set; }

		[XmlElement("autoWorkMode")]
		public bool AutoWorkMode { get; set; }

		[XmlIgnore]
		[XmlElement("autoWorkModeSpecified")]
		public bool AutoWorkModeSpecified { get; set; }

		[XmlElement("callBack")]
		public bool CallBack { get; set; }

		[XmlIgnore]
		[XmlElement("callBackSpecified")]
		public bool CallBackSpecified { get; set; }

		[XmlElement("callBackMessage")]
		public bool CallBackMessage { get; set; }

		[XmlIgnore]
		[XmlElement("callBackMessageSpecified")]
		public bool CallBackMessageSpecified { get; set; }

		[XmlElement("callerIDStatus")]
		public bool CallerIDStatus { get; set; }

		[XmlIgnore]
		[XmlElement("callerIDStatusSpecified")]
		public bool CallerIDStatusSpecified { get; set; }

		[XmlElement("doNotDisturb")]
		public bool DoNotDisturb { get; set; }

		[XmlIgnore]
		[XmlElement("doNotDisturbSpecified")]
		public bool DoNotDisturbSpecified { get; set; }

		[XmlElement("forwarding")]
		public bool Forwarding { get; set; }

		[XmlIgnore]
		[XmlElement("forwardingSpecified")]
		public bool ForwardingSpecified { get; set; }

		[XmlElement("presenceState")]
		public bool PresenceState { get; set; }

		[XmlIgnore]
		[XmlElement("presenceStateSpecified")]
		public bool PresenceStateSpecified { get; set; }

		[XmlElement("routeingMode")]
		public bool RouteingMode { get; set; }

		[XmlIgnore]
		[XmlElement("routeingModeSpecified")]
		public bool RouteingModeSpecified { get; set; }
	}
}
