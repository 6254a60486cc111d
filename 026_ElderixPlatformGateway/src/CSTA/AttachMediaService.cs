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
	public class AttachMediaService : EntityBase<AttachMediaService>
	{
		private LocalConnectionState _requestedConnectionStateField;

		private bool _requestedConnectionStateFieldSpecified;

		public AttachMediaService()
		{
			Extensions = new CSTACommonArguments();
			Connection = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("connection")]
		public ConnectionID Connection { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("mediaServiceType")]
		public MediaServiceType MediaServiceType { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("mediaServiceVersion")]
		public long MediaServiceVersion { get; set; }

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MediaServiceVersionSpecified { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("mediaServiceInstanceID")]
		public string MediaServiceInstanceID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionMode")]
		public ConnectionMode ConnectionMode { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("requestedConnectionState")]
		public LocalConnectionState RequestedConnectionState {
			get {
				if ((this._requestedConnectionStateFieldSpecified == true)) {
					return this._requestedConnectionStateField;
				}
				else {
					return LocalConnectionState.@null;
				}
			}
			set {
				this._requestedConnectionStateField = value;
				this._requestedConnectionStateFieldSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RequestedConnectionStateSpecified {
			get {
				return this._requestedConnectionStateFieldSpecified;
			}
			set {
				if ((value == false)) {
					this._requestedConnectionStateFieldSpecified = false;
				}
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
