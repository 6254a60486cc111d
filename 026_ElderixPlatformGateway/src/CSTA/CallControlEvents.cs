using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("CallControlEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class CallControlEvents : EntityBase<CallControlEvents>
	{
		[XmlElement("bridged")]
		public bool Bridged { get; set; }

		[XmlIgnore]
		[XmlElement("bridgedSpecified")]
		public bool BridgedSpecified { get; set; }

		[XmlElement("callCleared")]
		public bool CallCleared { get; set; }

		[XmlIgnore]
		[XmlElement("callClearedSpecified")]
		public bool CallClearedSpecified { get; set; }

		[XmlElement("conferenced")]
		public bool Conferenced { get; set; }

		[XmlIgnore]
		[XmlElement("conferencedSpecified")]
		public bool ConferencedSpecified { get; set; }

		[XmlElement("connectionCleared")]
		public bool ConnectionCleared { get; set; }

		[XmlIgnore]
		[XmlElement("connectionClearedSpecified")]
		public bool ConnectionClearedSpecified { get; set; }

		[XmlElement("delivered")]
		public bool Delivered { get; set; }

		[XmlIgnore]
		[XmlElement("deliveredSpecified")]
		public bool DeliveredSpecified { get; set; }

		[XmlElement("digitsDialed")]
		public bool DigitsDialed { get; set; }

		[XmlIgnore]
		[XmlElement("digitsDialedSpecified")]
		public bool DigitsDialedSpecified { get; set; }

		[XmlElement("diverted")]
		public bool Diverted { get; set; }

		[XmlIgnore]
		[XmlElement("divertedSpecified")]
		public bool DivertedSpecified { get; set; }

		[XmlElement("established")]
		public bool Established { get; set; }

		[XmlIgnore]
		[XmlElement("establishedSpecified")]
		public bool EstablishedSpecified { get; set; }

		[XmlElement("failed")]
		public bool Failed { get; set; }

		[XmlIgnore]
		[XmlElement("failedSpecified")]
		public bool FailedSpecified { get; set; }

		[XmlElement("held")]
		public bool Held { get; set; }

		[XmlIgnore]
		[XmlElement("heldSpecified")]
		public bool HeldSpecified { get; set; }

		[XmlElement("networkCapabilitiesChanged")]
		public bool NetworkCapabilitiesChanged { get; set; }

		[XmlIgnore]
		[XmlElement("networkCapabilitiesChangedSpecified")]
		public bool NetworkCapabilitiesChangedSpecified { get; set; }

		[XmlElement("networkReached")]
		public bool NetworkReached { get; set; }

		[XmlIgnore]
		[XmlElement("networkReachedSpecified")]
		public bool NetworkReachedSpecified { get; set; }

		[XmlElement("offered")]
		public bool Offered { get; set; }

		[XmlIgnore]
		[XmlElement("offeredSpecified")]
		public bool OfferedSpecified { get; set; }

		[XmlElement("originated")]
		public bool Originated { get; set; }

		[XmlIgnore]
		[XmlElement("originatedSpecified")]
		public bool OriginatedSpecified { get; set; }

		[XmlElement("queued")]
		public bool Queued { get; set; }

		[XmlIgnore]
		[XmlElement("queuedSpecified")]
		public bool QueuedSpecified { get; set; }

		[XmlElement("retrieved")]
		public bool Retrieved { get; set; }

		[XmlIgnore]
		[XmlElement("retrievedSpecified")]
		public bool RetrievedSpecified { get; set; }

		[XmlElement("serviceInitiated")]
		public bool ServiceInitiated { get; set; }

		[XmlIgnore]
		[XmlElement("serviceInitiatedSpecified")]
		public bool ServiceInitiatedSpecified { get; set; }

		[XmlElement("transferred")]
		public bool Transferred { get; set; }

		[XmlIgnore]
		[XmlElement("transferredSpecified")]
		public bool TransferredSpecified { get; set; }
	}
}
