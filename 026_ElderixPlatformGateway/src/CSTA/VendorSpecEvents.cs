using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("VendorSpecEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class VendorSpecEvents : EntityBase<VendorSpecEvents>
	{
		[XmlElement("private")]
		public bool Private { get; set; }

		[XmlIgnore]
		[XmlElement("privateSpecified")]
		public bool PrivateSpecified { get; set; }
	}
}
