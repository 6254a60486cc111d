/*
 * Data contracts sent as the detail of typed WCF faults, so clients can catch a hash mismatch or a
 * missing manifest by type.
 */
namespace WCFStreamingCommon.Faults
{
	using System.Runtime.Serialization;

	#region Faults

	[DataContract]
	public class HashDoNotMatchFaultException
	{
		[DataMember]
		public string Title { get; set; }

		[DataMember]
		public string ExceptionMessage { get; set; }

		[DataMember]
		public string InnerException { get; set; }

		[DataMember]
		public string StackTrace { get; set; }
	}

	[DataContract]
	public class ManifestMissingFaultException
	{
		[DataMember]
		public string MissingManifestName { get; set; }
	}
	#endregion
}
