using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a service response for the communications service to clean up any data files that are out of date.
   /// </summary>
   [XmlType("CleanupResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CleanupResponse: Response
   {
      #region fields

      /// <summary>
      /// the list of deleted item identifiers
      /// </summary>
      private Guid[] m_deletedItemIdentifiers;

      #endregion

      /// <summary>
      /// Creates a new CleanupResponse instance.
      /// </summary>
      public CleanupResponse()
         : this(new Guid[] {})
      {
      }

      /// <summary>
      /// Creates a new CleanupResponse instance.
      /// </summary>
      public CleanupResponse(Guid[] deletedItemIdentifiers)
      {
         // The default is an empty array, not null, but the setter accepts null.
         m_deletedItemIdentifiers = deletedItemIdentifiers;
      }

      #region properties

      /// <summary>
      /// Gets/sets the list of deleted item identifiers
      /// </summary>
      public Guid[] DeletedItemIdentifiers
      {
         get
         {
            return m_deletedItemIdentifiers;
         }
         set
         {
            m_deletedItemIdentifiers = value;
         }
      }
      #endregion
   }
}
