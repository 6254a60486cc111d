using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents the service request for a proxy to a server to cancel one or more event subscriptions.
   /// </summary>
   [XmlType("CancelSubscriptionsRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CancelSubscriptionsRequest: Request
   {
      #region fields      

      /// <summary>
      /// stores a filter applied for cancelling subscriptions based upon the subscription id of the subscription instances
      /// </summary>
      private string m_subscriptionID;

      /// <summary>
      /// stores a filter applied for cancelling subscriptions based upon the name of the event the subscription instances apply to
      /// </summary>
      private string m_eventName;

      /// <summary>
      /// stores a filter applied for cancelling subscriptions based upon the destination URI for the subscription instances
      /// </summary>
      private string m_endTo;
      #endregion

      /// <summary>
      /// Creates a new CancelSubscriptionsRequest instance.
      /// </summary>
      public CancelSubscriptionsRequest()
      {
      }

      #region properties

      /// <summary>
      /// Gets/sets the a filter applied for cancelling subscriptions based upon the subscription id of the subscription instances
      /// </summary>
      public string SubscriptionID
      {
         // All three filters start null; nothing here requires any of them to be set.
         get
         {
            return m_subscriptionID;
         }
         set
         {
            m_subscriptionID = value;
         }
      }

      /// <summary>
      /// Gets/sets the a filter applied for cancelling subscriptions based upon the name of the event the subscription instances apply to
      /// </summary>
      public string EventName
      {
         get
         {
            return m_eventName;
         }
         set
         {
            m_eventName = value;
         }
      }

      /// <summary>
      /// Gets/sets the a filter applied for cancelling subscriptions based upon the destination URI for the subscription instances
      /// </summary>
      public string EndTo
      {
         get
         {
            return m_endTo;
         }
         set
         {
            m_endTo = value;
         }
      }
      #endregion
   }
}
