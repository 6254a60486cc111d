using System;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.DataContracts
{
	/// <summary>
	/// The area code and country of a destination number, as the phone number services find them
	/// from the site's dialling rules; Guid.Empty where no match was found.
	/// </summary>
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]
	public class DestInfoResponse
	{
		[DataMember]
		public Guid destinationAreadCodeId { get; set; }

		[DataMember]
		public Guid DestinationCountryId { get; set; }
	}
}
