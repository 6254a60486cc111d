using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
	public class GenerateTelephonyTones : EntityBase<GenerateTelephonyTones>
	{
		public GenerateTelephonyTones()
		{
			Extensions = new CSTACommonArguments();
			ConnectionToSendTone = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("connectionToSendTone")]
		public ConnectionID ConnectionToSendTone { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("toneToSend")]
		public TelephonyTone ToneToSend { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("toneDuration")]
		public long ToneDuration { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ToneDurationSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
