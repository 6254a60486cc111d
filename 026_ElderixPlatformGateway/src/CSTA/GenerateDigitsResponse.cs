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
	public class GenerateDigitsResponse : EntityBase<GenerateDigitsResponse>
	{
		public GenerateDigitsResponse()
		{
			Extensions = new CSTACommonArguments();
		}

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
