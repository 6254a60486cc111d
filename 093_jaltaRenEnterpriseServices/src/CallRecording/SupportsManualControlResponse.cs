/*
 * Answers a manual control query with one flag, which stays false under the parameterless
 * constructor unless the XML supplies a value.
 */
using jaltaRen.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.CallRecording
{
	[XmlType("SupportsManualControlResponse", Namespace = "http://www.jaltaren.com/es/2005/07/callrecording/")]
	public class SupportsManualControlResponse : Response
	{
		public SupportsManualControlResponse()
		{
		}

		public SupportsManualControlResponse( bool aSupportsManualControl )
		{
			SupportsManualControl = aSupportsManualControl;
		}
		
		public bool SupportsManualControl { get; set; }
	}
}
