using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents the message that contains a work item's the cancel file stream response.
   /// </summary>
   [XmlType("CancelResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CancelResponse: Response
   {
      /// <summary>
      /// Creates a new CancelResponse instance.
      /// </summary>
      public CancelResponse()
      {
      }
   }
}
