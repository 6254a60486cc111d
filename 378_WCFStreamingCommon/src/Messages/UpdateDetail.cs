/*
 * Data contract tying a file name to an application Guid and a manifest Guid.
 */
namespace WCFStreamingCommon.Messages
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class UpdateDetail
	{
		[DataMember]
		public Guid ApplicationId { get; set; }

		[DataMember]
		public Guid ManifestId { get; set; }

		[DataMember]
		public string Filename { get; set; }
	}
}
