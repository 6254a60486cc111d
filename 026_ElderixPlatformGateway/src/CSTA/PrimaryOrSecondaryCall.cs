using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[System.Xml.Serialization.XmlRootAttribute("PrimaryOrSecondaryCall")]
	public class PrimaryOrSecondaryCall : EntityBase<PrimaryOrSecondaryCall>
	{
		public PrimaryOrSecondaryCall()
		{
			ConnectionInfo = new ConnectionInformation();
			this.ConnectionID = new ConnectionID();
			this.DeviceID = new DeviceID();
		}

		[System.Xml.Serialization.XmlElementAttribute("deviceID")]
		public DeviceID DeviceID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionID")]
		public ConnectionID ConnectionID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("localConnectionState")]
		public LocalConnectionState LocalConnectionState { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public ConnectionInformation ConnectionInfo { get; set; }
	}
}
