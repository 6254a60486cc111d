using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[System.Xml.Serialization.XmlRootAttribute("OtherCall")]
	public class OtherCall : EntityBase<OtherCall>
	{
		private LocalConnectionState _localConnectionStateField;

		private bool _localConnectionStateFieldSpecified;

		public OtherCall()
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
		public LocalConnectionState LocalConnectionState {
			get {
				if ((this._localConnectionStateFieldSpecified == true)) {
					return this._localConnectionStateField;
				}
				else {
					return PlatformGateway.CSTA.LocalConnectionState.@null;
				}
			}
			set {
				this._localConnectionStateField = value;
				this._localConnectionStateFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LocalConnectionStateSpecified {
			get {
				return this._localConnectionStateFieldSpecified;
			}
			set {
				if ((value == false)) {
					this._localConnectionStateFieldSpecified = false;
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public ConnectionInformation ConnectionInfo { get; set; }
	}
}
