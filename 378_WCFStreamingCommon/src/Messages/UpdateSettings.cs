/*
 * Settings carried as a message header on the application list response.
 */
namespace WCFStreamingCommon.Messages
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class UpdateSettings
	{
		[DataMember]
		public Int32 Throttle { get; set; }

		[DataMember]
		public bool DownloadEnabled { get; set; }
	}
}
