/*
 * Describes a request to add a work item to a queue. It carries the queue ID, the request payload,
 * and priority, status, TTL, execution time and user, which match fields on WorkItemData. Both
 * shorter constructors chain to the seven-argument one, so every default is set in one place.
 * XmlSerializer can use the parameterless form and then fill the properties.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A request to add a new work item.
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="AddRequest")]
    public class AddRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private string m_queueID;
        private string m_requestData;
        /// <summary>
        /// This initializer and those on the next three fields are overwritten by the
        /// seven-argument constructor, which every constructor reaches.
        /// </summary>
        private byte m_priority = 0;
        private byte m_status = 0;
        private int m_TTL = 0;
        /// <summary>
        /// DateTime.Now is local time, and the shorter constructors also pass DateTime.Now. An item
        /// with no schedule therefore gets the moment of construction as its execution time.
        /// </summary>
        private DateTime m_executionTime = DateTime.Now;
        private string m_user;

        /// <summary>
        /// Leaves every string empty rather than null, with priority, status and TTL at zero.
        /// </summary>
        public AddRequest() : this(string.Empty, string.Empty, 0, 0, 0, DateTime.Now, string.Empty)
        {
        }
        public AddRequest(string queueID, string requestData) : this(queueID, requestData, 0, 0, 0, DateTime.Now, string.Empty)
        {
        }
        /// <summary>
        /// Stores the arguments as given without checks, so null strings and a zero or negative TTL
        /// pass through unchanged.
        /// </summary>
        public AddRequest(string queueID, string requestData, byte priority, byte status, int TTL, DateTime executionTime, string user)
        {
            m_queueID = queueID;
            m_requestData = requestData;
            m_priority = priority;
            m_status = status;
            m_TTL = TTL;
            m_executionTime = executionTime;
            m_user = user;
        }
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
        public int TTL
        {
            get
            {
                return m_TTL;
            }
            set
            {
                m_TTL = value;
            }
        }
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
