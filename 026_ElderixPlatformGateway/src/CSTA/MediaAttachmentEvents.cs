using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("MediaAttachmentEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class MediaAttachmentEvents : EntityBase<MediaAttachmentEvents>
	{
		[XmlElement("mediaAttached")]
		public bool MediaAttached { get; set; }

		[XmlIgnore]
		[XmlElement("mediaAttachedSpecified")]
		public bool MediaAttachedSpecified { get; set; }

		[XmlElement("mediaDetached")]
		public bool MediaDetached { get; set; }

		[XmlIgnore]
		[XmlElement("mediaDetachedSpecified")]
		public bool MediaDetachedSpecified { get; set; }
	}
}
