using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to signal completion of processing on a work item from a WorkQueue.
   /// </summary>
   [XmlType("CompleteRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class CompleteRequest: Request
   {
      #region fields

      /// <summary>
      /// stores the identifier of the work item that is to be signaled complete.
      /// </summary>
      private Guid m_identifier;

      /// <summary>
      /// stores the accompanying data that is to be saved with the work item being signaled complete
      /// </summary>
      private WorkItemFieldUpdateData[] m_updateData;
      #endregion

      /// <summary>
      /// Creates a new CompleteRequest instance.
      /// </summary>
      public CompleteRequest()
         : this(Guid.Empty, new WorkItemFieldUpdateData[] {})
      {
      }

      /// <summary>
      /// Creates a new CompleteRequest instance.
      /// </summary>
      /// <param name="identifier"></param>
      /// <param name="updateData"></param>
      public CompleteRequest(Guid identifier, WorkItemFieldUpdateData[] updateData)
      {
         // The default constructor uses Guid.Empty and an empty update array; the constructor
         // stores whatever it is passed, null included.
         m_identifier = identifier;
         m_updateData = updateData;
      }

      #region properties

      /// <summary>
      /// Gets/sets the identifier of the work item that is to be signaled complete.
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

      /// <summary>
      /// Gets/sets the accompanying data that is to be saved with the work item being signaled complete
      /// </summary>
      public WorkItemFieldUpdateData[] UpdateData
      {
         get
         {
            return m_updateData;
         }
         set
         {
            m_updateData = value;
         }
      }
      #endregion
   }
}
