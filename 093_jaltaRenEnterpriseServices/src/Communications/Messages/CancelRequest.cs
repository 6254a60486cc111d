using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class that contains a cancellation request from a process to cancel streaming a work item.
   /// </summary>
   [XmlType("CancelRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CancelRequest: Request
   {
      private Guid m_identifier;

      /// <summary>
      /// Creates a new CancelRequest instance.
      /// </summary>
      public CancelRequest()
         : this(Guid.Empty)
      {
      }

      /// <summary>
      /// Creates a new CancelRequest instance.
      /// </summary>
      public CancelRequest(Guid identifier)
      {
         // The parameterless constructor uses Guid.Empty, so that stands for no item.
         m_identifier = identifier;
      }

      #region properties

      /// <summary>
      /// Gets/sets the identifier of the work item being streamed.
      /// </summary>
      public Guid Identifier
      {
         get
         {
            return m_identifier;
         }
         set
         {
            m_identifier = value;
         }
      }
      #endregion
   }
}
