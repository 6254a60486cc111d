using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents the service response for a proxy to a server to cancel one or more event subscriptions.
   /// </summary>
   [XmlType("CancelSubscriptionsResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CancelSubscriptionsResponse: Response
   {
      /// <summary>
      /// Creates a new CancelSubscriptionsResponse instance.
      /// </summary>
      public CancelSubscriptionsResponse()
      {
      }
   }
}
