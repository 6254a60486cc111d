using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("DeviceMaintenanceEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class DeviceMaintenanceEvents : EntityBase<DeviceMaintenanceEvents>
	{
		[XmlElement("backInService")]
		public bool BackInService { get; set; }

		[XmlIgnore]
		[XmlElement("backInServiceSpecified")]
		public bool BackInServiceSpecified { get; set; }

		[XmlElement("deviceCapabilityChanged")]
		public bool DeviceCapabilityChanged { get; set; }

		[XmlIgnore]
		[XmlElement("deviceCapabilityChangedSpecified")]
		public bool DeviceCapabilityChangedSpecified { get; set; }

		[XmlElement("outOfService")]
		public bool OutOfService { get; set; }

		[XmlIgnore]
		[XmlElement("outOfServiceSpecified")]
		public bool OutOfServiceSpecified { get; set; }

		[XmlElement("partiallyInService")]
		public bool PartiallyInService { get; set; }

		[XmlIgnore]
		[XmlElement("partiallyInServiceSpecified")]
		public bool PartiallyInServiceSpecified { get; set; }
	}
}
