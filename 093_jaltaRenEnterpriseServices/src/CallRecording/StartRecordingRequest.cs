/*
 * Asks to begin recording; only the XmlType name tells it apart from a stop request carrying the
 * same fields.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("StartRecordingRequest", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class StartRecordingRequest : RecordingRequest
	{
		public StartRecordingRequest()
		{
		}

		public StartRecordingRequest( Guid aMediaServerId, string aExtension ) : base( aMediaServerId, aExtension )
		{
		}
	}
}
