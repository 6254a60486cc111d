/*
 * A data contract that wraps a list of CallbackRequest entries; the KnownType entry lets the
 * serializer resolve each element.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace jaltaRen.Ivr.Common.DataContracts
{
	[ServiceBehavior(IgnoreExtensionDataObject=false)]
	[DataContract(Namespace="http://www.jaltaren.com/ivr")]
	[KnownType(typeof(CallbackRequest))]
	public class CallbackDataRequest
	{
		[DataMember]
		public List<CallbackRequest> CallbackRequests { get; set; }
	}
}
