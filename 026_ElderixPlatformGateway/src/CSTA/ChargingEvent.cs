using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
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
	public class ChargingEvent : EntityBase<ChargingEvent>
	{
		private EventCause _causeField;

		private bool _causeFieldSpecified;

		public ChargingEvent()
		{
			Extensions = new CSTACommonArguments();
			this.ChargingInfo = new ChargingInfo();
			this.ChargedDevice = new DeviceID();
			Connection = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
		public string MonitorCrossRefID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connection")]
		public ConnectionID Connection { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("chargedDevice")]
		public DeviceID ChargedDevice { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("chargingInfo")]
		public ChargingInfo ChargingInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("cause")]
		public EventCause Cause {
			get {
				if ((this._causeFieldSpecified == true)) {
					return this._causeField;
				}
				else {
					return EventCause.aCDBusy;
				}
			}
			set {
				this._causeField = value;
				this._causeFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CauseSpecified {
			get {
				return this._causeFieldSpecified;
			}
			set {
				if ((value == false)) {
					this._causeFieldSpecified = false;
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
