using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("MonitorFilter")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class MonitorFilter : EntityBase<MonitorFilter>
	{
		[XmlElement("callcontrol")]
		public CallControlEvents Callcontrol { get; set; }

		[XmlElement("callAssociated")]
		public CallAssociatedEvents CallAssociated { get; set; }

		[XmlElement("mediaAttachment")]
		public MediaAttachmentEvents MediaAttachment { get; set; }

		[XmlElement("physicalDeviceFeature")]
		public PhysicalDeviceFeatureEvents PhysicalDeviceFeature { get; set; }

		[XmlElement("logicalDeviceFeature")]
		public LogicalDeviceFeatureEvents LogicalDeviceFeature { get; set; }

		[XmlElement("maintenance")]
		public DeviceMaintenanceEvents Maintenance { get; set; }

		[XmlElement("voice")]
		public VoiceEvents Voice { get; set; }

		[XmlElement("private")]
		public VendorSpecEvents Private { get; set; }

		public MonitorFilter()
		{
			Private = new VendorSpecEvents();
			Voice = new VoiceEvents();
			Maintenance = new DeviceMaintenanceEvents();
			LogicalDeviceFeature = new LogicalDeviceFeatureEvents();
			PhysicalDeviceFeature = new PhysicalDeviceFeatureEvents();
			MediaAttachment = new MediaAttachmentEvents();
			CallAssociated = new CallAssociatedEvents();
			Callcontrol = new CallControlEvents();
		}
	}
}
