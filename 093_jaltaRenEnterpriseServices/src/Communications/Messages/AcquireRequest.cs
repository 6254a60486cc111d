using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to acquire a WorkItem from a WorkQueue.
   /// </summary>
   [XmlType("AcquireRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class AcquireRequest: Request
   {
      #region fields

      /// <summary>
      /// stores the identifier of the related queue from which the WorkItem is to be acquired.
      /// </summary>
      private string m_queueID;

      #endregion


      /// <summary>
      /// Creates a new AcquireRequest instance.
      /// </summary>
      public AcquireRequest()
         : this(string.Empty)
      {
      }

      /// <summary>
      /// Creates a new AcquireRequest instance.
      /// </summary>
      /// <param name="queueID"></param>
      public AcquireRequest(string queueID)
      {
         // The parameterless constructor passes an empty string, so the queue ID starts empty
         // rather than null; the serializer needs that constructor.
         m_queueID = queueID;
      }
      #region properties

      /// <summary>
      /// Gets/sets the identifier of the related queue from which the WorkItem is to be acquired.
      /// </summary>
      public string QueueID
      {
         get
         {
            return m_queueID;
         }
         set
         {
            m_queueID = value;
         }
      }
      #endregion
   }
}
