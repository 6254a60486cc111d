using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("CallAssociatedEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class CallAssociatedEvents : EntityBase<CallAssociatedEvents>
	{
		[XmlElement("callInformation")]
		public bool CallInformation { get; set; }

		[XmlIgnore]
		[XmlElement("callInformationSpecified")]
		public bool CallInformationSpecified { get; set; }

		[XmlElement("charging")]
		public bool Charging { get; set; }

		[XmlIgnore]
		[XmlElement("chargingSpecified")]
		public bool ChargingSpecified { get; set; }

		[XmlElement("digitsGenerated")]
		public bool DigitsGenerated { get; set; }

		[XmlIgnore]
		[XmlElement("digitsGeneratedSpecified")]
		public bool DigitsGeneratedSpecified { get; set; }

		[XmlElement("telephonyTonesGenerated")]
		public bool TelephonyTonesGenerated { get; set; }

		[XmlIgnore]
		[XmlElement("telephonyTonesGeneratedSpecified")]
		public bool TelephonyTonesGeneratedSpecified { get; set; }

		[XmlElement("serviceCompletionFailure")]
		public bool ServiceCompletionFailure { get; set; }

		[XmlIgnore]
		[XmlElement("serviceCompletionFailureSpecified")]
		public bool ServiceCompletionFailureSpecified { get; set; }
	}
}
