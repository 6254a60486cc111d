using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a service request for the communications service to clean up any data files that are out of date.
   /// </summary>
   [XmlType("CleanupRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CleanupRequest: Request
   {
      /// <summary>
      /// Creates a new CleanupRequest instance.
      /// </summary>
      public CleanupRequest()
      {
      }
   }
}
