/*
 * Reply to a stop recording request; it carries only the inherited error fields.
 */
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("StopRecordingResponse", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class StopRecordingResponse : RecordingResponse
	{
		public StopRecordingResponse()
		{
		}
	}
}
