/*
 * Update mode sent with each request; the client does nothing further in Server mode.
 */
using System.Runtime.Serialization;

namespace WCFStreamingCommon.Messages
{
	[DataContract]
	public enum CheckForUpdateType
	{
		[EnumMember]
		Client,
		[EnumMember]
		Remote,
		[EnumMember]
		Server
	}
}
