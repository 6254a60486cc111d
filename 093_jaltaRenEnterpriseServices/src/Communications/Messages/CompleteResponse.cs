using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to signal completion of processing on a work item from a WorkQueue response.
   /// </summary>
   [XmlType("CompleteResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CompleteResponse: Response
   {
      /// <summary>
      /// Creates a new CompleteResponse instance.
      /// </summary>
      public CompleteResponse()
      {
      }
   }
}
