using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to add a WorkItem to a WorkQueue response.
   /// </summary>
   [XmlType("AddResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class AddResponse: Response
   {
      #region fields

      /// <summary>
      /// stores the identifier of the work item
      /// </summary>
      private Guid m_identifier;

      #endregion

      /// <summary>
      /// Creates a new AddResponse instance.
      /// </summary>
      public AddResponse()
         : this(Guid.Empty)
      {
      }

      /// <summary>
      /// Creates a new AddResponse instance.
      /// </summary>
      public AddResponse(Guid identifier)
      {
         // Guid.Empty is the value when no identifier has been set.
         m_identifier = identifier;
      }

      #region properties

      /// <summary>
      /// Gets/sets the identifier of the work item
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
