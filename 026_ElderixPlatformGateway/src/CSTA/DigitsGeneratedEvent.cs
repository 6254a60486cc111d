using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.CSTA
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
	public class DigitsGeneratedEvent : EntityBase<DigitsGeneratedEvent>
	{
		public DigitsGeneratedEvent()
		{
			Extensions = new CSTACommonArguments();
			ConnectionInfo = new ConnectionInformation();
			Connection = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
		public string MonitorCrossRefID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connection")]
		public ConnectionID Connection { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("digitGeneratedList")]
		public string DigitGeneratedList { get; set; }

		[System.Xml.Serialization.XmlArrayItemAttribute("digitDuration", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayAttribute("digitDurationList")]
		public List<long> DigitDurationList { get; set; }

		[System.Xml.Serialization.XmlArrayItemAttribute("pauseDuration", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayAttribute("pauseDurationList")]
		public List<long> PauseDurationList { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public ConnectionInformation ConnectionInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
