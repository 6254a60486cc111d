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
	public class GenerateDigits : EntityBase<GenerateDigits>
	{
		private DigitMode _digitModeField;

		private bool _digitModeFieldSpecified;

		public GenerateDigits()
		{
			Extensions = new CSTACommonArguments();
			ConnectionToSendDigits = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("connectionToSendDigits")]
		public ConnectionID ConnectionToSendDigits { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("charactersToSend")]
		public string CharactersToSend { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("digitMode")]
		public DigitMode DigitMode
		{
			get {
				if ((this._digitModeFieldSpecified == true)) {
					return this._digitModeField;
				}
				else {
					return PlatformGateway.CSTA.DigitMode.dtmf;
				}
			}
			set {
				this._digitModeField = value;
				this._digitModeFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool DigitModeSpecified {
			get {
				return this._digitModeFieldSpecified;
			}
			set {
				if ((value == false)) {
					this._digitModeFieldSpecified = false;
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("toneDuration")]
		public long ToneDuration { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ToneDurationSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("pulseRate")]
		public long PulseRate { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PulseRateSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("pauseDuration")]
		public long PauseDuration { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PauseDurationSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
