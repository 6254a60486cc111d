/*
 * Base request that names a media server by id and an extension on it; the start and stop
 * recording requests inherit both fields unchanged.
 */
using System;
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("RecordingRequest", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class RecordingRequest : Request
	{
		public RecordingRequest()
		{
		}

		public RecordingRequest( Guid aMediaServerId, string aExtension )
		{
			MediaServerId = aMediaServerId;
			Extension = aExtension;
		}

		public Guid MediaServerId { get; set; }

		public string Extension { get; set; }
	}
}
