/*
 * Carries a callflow name, a port DN and whether the call is inbound, as data members.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.DataContracts
{

	public class MessagingDataRequest
	{
		[DataMember]
		public String CallflowName { get; set; }
		[DataMember]
		public String PortDN { get; set; }
		[DataMember]
		public Boolean IsInBound { get; set; }
	}
	
	
}
