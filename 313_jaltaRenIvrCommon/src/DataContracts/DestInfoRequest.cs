using System;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.DataContracts
{
	/// <summary>
	/// A destination number and the DN of the port that dials it, for which the phone number
	/// services find the area code and country (DestInfoResponse); 240's CallControlHelper asks so.
	/// </summary>
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	public class DestInfoRequest
	{
		[DataMember]
		public string destinationNumber { get; set; }

		[DataMember]
		public string Port { get; set; }
	}
}
