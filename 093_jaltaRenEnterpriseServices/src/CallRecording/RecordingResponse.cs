/*
 * Common base for start and stop recording replies, adding nothing to the error fields of
 * Response.
 */
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("RecordingResponse", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class RecordingResponse : Response
	{
		public RecordingResponse()
		{
		}
	}
}
