/*
 * Asks to end recording with the same media server id and extension as a start request; only its
 * XmlType name differs.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("StopRecordingRequest", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class StopRecordingRequest : RecordingRequest
	{
		public StopRecordingRequest()
		{
		}

		public StopRecordingRequest( Guid aMediaServerId, string aExtension ) : base( aMediaServerId, aExtension )
		{
		}
	}
}
