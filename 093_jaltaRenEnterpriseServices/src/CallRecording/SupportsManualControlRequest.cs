/*
 * Asks whether the media server with the given id supports manual control; unlike the recording
 * requests, it carries no extension.
 */
using System;
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("SupportsManualControlRequest", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class SupportsManualControlRequest : Request
	{
		public SupportsManualControlRequest()
		{
		}

		public SupportsManualControlRequest( Guid aMediaServerId )
		{
			MediaServerId = aMediaServerId;
		}

		public Guid MediaServerId { get; set; }
	}
}
