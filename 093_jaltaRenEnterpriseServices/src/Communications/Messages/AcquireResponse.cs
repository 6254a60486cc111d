using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to acquire a WorkItem from a WorkQueue.
   /// </summary>
   [XmlType("AcquireResponse", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class AcquireResponse: Response
   {
      #region fields

      /// <summary>
      /// stores the data of the acquired WorkItem.
      /// </summary>
      private WorkItemData m_workItemData;
      #endregion


      /// <summary>
      /// Creates a new AcquireResponse instance.
      /// </summary>
      public AcquireResponse()
      {
      }

      #region properties

      /// <summary>
      /// Gets/sets the data of the acquired WorkItem.
      /// </summary>
      public WorkItemData WorkItemData
      {
         // Null until it is set, for example when nothing was acquired.
         get
         {
            return m_workItemData;
         }
         set
         {
            m_workItemData = value;
         }
      }
      #endregion
   }
}
