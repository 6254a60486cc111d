using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
namespace jaltaRen.EnterpriseServices.Communications.Messages
{
   /// <summary>
   /// This class represents a class to add a WorkItem to a WorkQueue.
   /// </summary>
   [XmlType("AddRequest", Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/")]
   public class AddRequest: Request
   {
      #region fields

      /// <summary>
      /// stores the identifier of the related queue to which the WorkItem is to be added.
      /// </summary>
      private string m_queueID;

      /// <summary>
      /// stores the data relating to the WorkItem to add to the WorkQueue.
      /// </summary>
      private string m_requestData;

      /// <summary>
      /// stores the priority of the work item
      /// </summary>
      private byte m_priority;

      /// <summary>
      /// stores the status of the work item
      /// </summary>
      private byte m_status;

      /// <summary>
      /// the number of seconds that the work item is valid for.
      /// </summary>
      private int m_TTL;

      /// <summary>
      /// the time that the work item is to wait until attempting to be executed.
      /// </summary>
      private DateTime m_executionTime;

      /// <summary>
      /// the user associated with the process creating the request
      /// </summary>
      private string m_user;

      #endregion

      /// <summary>
      /// Creates a new AddRequest instance.
      /// </summary>
      public AddRequest()
         : this(string.Empty, string.Empty, 0, 0, 0, DateTime.Now, string.Empty)
      {
      }

      /// <summary>
      /// Creates a new AddRequest instance.
      /// </summary>
      /// <param name="queueID">The queue ID.</param>
      /// <param name="requestData">The request data.</param>
      public AddRequest(string queueID, string requestData)
         : this(queueID, requestData, 0, 0, 0, DateTime.Now, string.Empty)
      {
      }

      /// <summary>
      /// Creates a new AddRequest instance.
      /// </summary>
      /// <param name="queueID">The queue ID.</param>
      /// <param name="requestData">The request data.</param>
      /// <param name="priority">The data item priority.</param>
      /// <param name="status">The status.</param>
      /// <param name="TTL">The TTL.</param>
      /// <param name="executionTime">The execution time.</param>
      /// <param name="user">The user.</param>
      public AddRequest(string queueID, string requestData, byte priority, byte status, int TTL,
         DateTime executionTime, string user)
      {
         // The shorter constructors pass priority, status and TTL as zero, the execution time as
         // the local DateTime.Now at construction, and the user as empty.
         m_queueID = queueID;
         m_requestData = requestData;
         m_priority = priority;
         m_status = status;
         m_TTL = TTL;
         // The default is local time taken at construction, not UTC.
         m_executionTime = executionTime;
         m_user = user;
      }

      #region properties

      /// <summary>
      /// Gets/sets the identifier of the related queue to which the WorkItem is to be added.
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

      /// <summary>
      /// Gets/sets the data relating to the WorkItem to add to the WorkQueue.
      /// </summary>
      public string RequestData
      {
         get
         {
            return m_requestData;
         }
         set
         {
            m_requestData = value;
         }
      }


      /// <summary>
      /// Gets/sets the priority of the work item
      /// </summary>
      public byte Priority
      {
         get
         {
            return m_priority;
         }
         set
         {
            m_priority = value;
         }
      }


      /// <summary>
      /// Gets/sets the status of the work item
      /// </summary>
      public byte Status
      {
         get
         {
            return m_status;
         }
         set
         {
            m_status = value;
         }
      }


      /// <summary>
      /// Gets/sets the the number of seconds that the work item is valid for..
      /// </summary>
      public int TTL
      {
         // The value is in seconds; nothing here checks it for zero or negative values.
         get
         {
            return m_TTL;
         }
         set
         {
            m_TTL = value;
         }
      }


      /// <summary>
      /// Gets/sets the the time that the work item is to wait until attempting to be executed.
      /// </summary>
      public DateTime ExecutionTime
      {
         get
         {
            return m_executionTime;
         }
         set
         {
            m_executionTime = value;
         }
      }

      /// <summary>
      /// Gets/sets the user assocaited with the process creating the request.
      /// </summary>
      public string User
      {
         get
         {
            return m_user;
         }
         set
         {
            m_user = value;
         }
      }
      #endregion
   }
}
