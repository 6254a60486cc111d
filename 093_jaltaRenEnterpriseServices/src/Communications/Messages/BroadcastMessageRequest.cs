using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class that contains a request to broadcast a message.
   /// </summary>
   [XmlType("BroadcastMessageRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class BroadcastMessageRequest: Request
   {
      /// <summary>
      /// stores the filter
      /// </summary>
      private ServiceFilter m_filter;

      /// <summary>
      /// stores the sender of the message
      /// </summary>
      private EndPoint m_from;

      /// <summary>
      /// stores the action of what endpoint the message is to go to; also acts as the source
      /// </summary>
      private string m_action = "http://www.jaltaren.com/es/2005/07/communications/MessageAction";

      /// <summary>
      /// stores the message to broadcast
      /// </summary>
      private Message m_message;
   

      /// <summary>
      /// Initializes a new instance of the <see cref="BroadcastMessageRequest"/> class.
      /// </summary>
      public BroadcastMessageRequest()
      {
      }


      /// <summary>
      /// Gets or sets the filter.
      /// </summary>
      /// <value>The filter.</value>
      public ServiceFilter Filter
      {
         // A null filter is sent as is; nothing here requires one to be set.
         get { return m_filter; }
         set { m_filter = value; }
      }


      /// <summary>
      /// Gets or sets the from.
      /// </summary>
      /// <value>From.</value>
      public EndPoint From
      {
         get { return m_from; }
         set { m_from = value; }
      }


      /// <summary>
      /// Gets or sets the action.
      /// </summary>
      /// <value>The action.</value>
      public string Action
      {
         // This defaults to the shared message action URI unless it is overwritten.
         get { return m_action; }
         set { m_action = value; }
      }


      /// <summary>
      /// Gets or sets the message.
      /// </summary>
      /// <value>The message.</value>
      public Message Message
      {
         get { return m_message; }
         set { m_message = value; }
      }
   }
}
