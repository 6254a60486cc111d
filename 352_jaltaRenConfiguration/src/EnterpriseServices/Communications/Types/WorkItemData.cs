using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Types;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    /// <summary>
    /// A class that will be used to communicate the data between the server and the client.
    /// </summary>
    [Serializable()]
    [XmlTypeAttribute(Namespace = jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Types, TypeName = "WorkItemData")]
    [DataContract()]
    public class WorkItemData
    {
        private Guid m_identifier;
        private string m_queueID;
        private DateTime m_createdTimeStamp;
        private DateTime m_lastModifiedTimeStamp;
        private string m_requestedData;
        private string m_responseData;
        private byte m_priority;
        private WorkItemStatus m_itemStatus;
        private byte m_customStatus;
        private int m_TTL;
        private bool m_markedForDeletion;
        private DateTime m_executionTime;
        private string m_user;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WorkItemData()
        {
            // A new item starts Pending with Guid.Empty as its identifier. ExecutionTime stays
            // DateTime.MinValue and User stays null.
            m_identifier = Guid.Empty;
            m_queueID = string.Empty;
            // Both timestamps use local time from the moment of construction.
            m_createdTimeStamp = DateTime.Now;
            m_lastModifiedTimeStamp = DateTime.Now;
            m_requestedData = string.Empty;
            m_responseData = string.Empty;
            m_priority = 0;
            m_itemStatus = WorkItemStatus.Pending;
            m_customStatus = 0;
            m_TTL = 0;
            m_markedForDeletion = false;
        }

        /// <summary>
        /// Stores every value as given, without any checks.
        /// </summary>
        public WorkItemData(Guid identifier, string queueID, DateTime createdTimeStamp, DateTime lastModifiedTimeStamp, string requestedData, string responseData, byte priority, WorkItemStatus itemStatus, byte customStatus, int TTL, bool markedForDeletion, DateTime executionTime, string user)
        {
            m_identifier = identifier;
            m_queueID = queueID;
            m_createdTimeStamp = createdTimeStamp;
            m_lastModifiedTimeStamp = lastModifiedTimeStamp;
            m_requestedData = requestedData;
            m_responseData = responseData;
            m_priority = priority;
            m_itemStatus = itemStatus;
            m_customStatus = customStatus;
            m_TTL = TTL;
            m_markedForDeletion = markedForDeletion;
            m_executionTime = executionTime;
            m_user = user;
        }

        /// <summary>
        /// This is the unique identifier of the work item.
        /// </summary>
        [DataMember()]
        public Guid Indentifier
        {
            // The property name is part of the data contract, so renaming it changes the
            // serialized member name.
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
        /// This is the Queue ID of the work item.
        /// </summary>
        [DataMember()]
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
        /// This is the Created Time Stamp.
        /// </summary>
        [DataMember()]
        public DateTime CreatedTimeStamp
        {
            get
            {
                return m_createdTimeStamp;
            }
            set
            {
                m_createdTimeStamp = value;
            }
        }

        /// <summary>
        /// This is the last modified Time Stamp.
        /// </summary>
        [DataMember()]
        public DateTime LastModifiedTimeStamp
        {
            get
            {
                return m_lastModifiedTimeStamp;
            }
            set
            {
                m_lastModifiedTimeStamp = value;
            }
        }

        /// <summary>
        /// This is the Requested Data of the work item.
        /// </summary>
        [DataMember()]
        public string RequestedData
        {
            get
            {
                return m_requestedData;
            }
            set
            {
                m_requestedData = value;
            }
        }

        /// <summary>
        /// The is the Response data of the work item.
        /// </summary>
        [DataMember()]
        public string ResponseData
        {
            get
            {
                return m_responseData;
            }
            set
            {
                m_responseData = value;
            }
        }

        /// <summary>
        /// This is the priority of the work item.
        /// </summary>
        [DataMember()]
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
        /// This is the status of the work item.
        /// </summary>
        [DataMember()]
        public WorkItemStatus ItemStatus
        {
            get
            {
                return m_itemStatus;
            }
            set
            {
                m_itemStatus = value;
            }
        }

        /// <summary>
        /// This is a custom defined status that the client can set to be whatever the client wants.
        /// </summary>
        [DataMember()]
        public byte CustomStatus
        {
            get
            {
                return m_customStatus;
            }
            set
            {
                m_customStatus = value;
            }
        }

        /// <summary>
        /// This is the time to live for work item in minutes.
        /// </summary>
        [DataMember()]
        public int TTL
        {
            // Minutes to live. The default constructor sets 0.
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
        /// This Guids that this work item is marked for purging.
        /// </summary>
        [DataMember()]
        public bool MarkedForDeletion
        {
            get
            {
                return m_markedForDeletion;
            }
            set
            {
                m_markedForDeletion = value;
            }
        }

        /// <summary>
        /// The execution time is the time the work item is supposed to be executed. Before this date the work item will not be executed. This is to allow for scheduled activities.
        /// </summary>
        [DataMember()]
        public DateTime ExecutionTime
        {
            // Left at DateTime.MinValue by the default constructor.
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
        /// Not set by the default constructor, so it stays null unless assigned.
        /// </summary>
        [DataMember()]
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
    }
}
