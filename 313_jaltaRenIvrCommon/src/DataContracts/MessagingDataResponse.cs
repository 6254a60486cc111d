/*
 * An empty response subtype, listed as a KnownType of IvrBaseDataResponse.
 */
using System;
using jaltaRen.Framework.Common;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.DataContracts
{
	[Serializable]
	[DataContract(Namespace = "http://www.jaltaren.com/ivr")]

	public class MessagingDataResponse: IvrBaseDataResponse
	{      
	}

}
