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
	public class TelephonyTonesGeneratedEvent : EntityBase<TelephonyTonesGeneratedEvent>
	{
		private TelephonyTone _toneGeneratedField;

		private bool _toneGeneratedFieldSpecified;

		public TelephonyTonesGeneratedEvent()
		{
			Extensions = new CSTACommonArguments();
			ConnectionInfo = new ConnectionInformation();
			Connection = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
		public string MonitorCrossRefID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connection")]
		public ConnectionID Connection { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("toneGenerated")]
		public TelephonyTone ToneGenerated {
			get {
				if ((this._toneGeneratedFieldSpecified == true)) {
					return this._toneGeneratedField;
				}
				else {
					return PlatformGateway.CSTA.TelephonyTone.beep;
				}
			}
			set {
				this._toneGeneratedField = value;
				this._toneGeneratedFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ToneGeneratedSpecified {
			get {
				return this._toneGeneratedFieldSpecified;
			}
			set {
				if ((value == false)) {
					this._toneGeneratedFieldSpecified = false;
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("toneFrequency")]
		public long ToneFrequency { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ToneFrequencySpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("toneDuration")]
		public long ToneDuration { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ToneDurationSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("pauseDuration")]
		public long PauseDuration { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PauseDurationSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public ConnectionInformation ConnectionInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
