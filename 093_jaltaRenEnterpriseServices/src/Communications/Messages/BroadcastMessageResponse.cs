using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class that contains a response to broadcasting the message.
   /// </summary>
   [XmlType("BroadcastMessageResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class BroadcastMessageResponse: Response
   {
   }
}
