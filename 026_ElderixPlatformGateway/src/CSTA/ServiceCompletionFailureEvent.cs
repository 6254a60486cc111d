using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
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
	public class ServiceCompletionFailureEvent : EntityBase<ServiceCompletionFailureEvent>
	{
		private EventCause _causeField;

		private bool _causeFieldSpecified;

		public ServiceCompletionFailureEvent()
		{
			Extensions = new CSTACommonArguments();
			this.MediaCallCharacteristics = new MediaCallCharacteristics();
			OtherDevsSecondaryCallList = new List<OtherCall>();
			OtherDevsPrimaryCallList = new List<OtherCall>();
			SecondaryCall = new PrimaryOrSecondaryCall();
			PrimaryCall = new PrimaryOrSecondaryCall();
		}

		[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
		public string MonitorCrossRefID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("primaryCall")]
		public PrimaryOrSecondaryCall PrimaryCall { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("secondaryCall")]
		public PrimaryOrSecondaryCall SecondaryCall { get; set; }

		[System.Xml.Serialization.XmlArrayItemAttribute("otherDevsPrimaryCall", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayAttribute("otherDevsPrimaryCallList")]
		public List<OtherCall> OtherDevsPrimaryCallList { get; set; }

		[System.Xml.Serialization.XmlArrayItemAttribute("otherDevsSecondaryCall", IsNullable=false)]
		[System.Xml.Serialization.XmlArrayAttribute("otherDevsSecondaryCallList")]
		public List<OtherCall> OtherDevsSecondaryCallList { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
		public MediaCallCharacteristics MediaCallCharacteristics { get; set; }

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
