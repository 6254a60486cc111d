/*
 * Records a single message's place in the exchange workflow as a read-only snapshot. It holds the
 * message and case ids, the agent, the queue key, the current state and four timestamps. Every
 * value is fixed by the constructor, and the class has no setters, validation or behavior of its
 * own.
 */
using System;

namespace jaltaRen.Interfaces.ExchangeStateMachine
{
    /// <summary>
    /// Because the class is marked [Serializable], the runtime serializers store the private
    /// fields, so renaming them changes the serialized form.
    /// </summary>
    [Serializable]
    public class ExchangeItem
    {
        private long m_msgId;
        private long m_caseId;
        private string m_agentId;
        private Guid m_queuePKey;
        private ExchangeItemState m_state;
        private DateTime m_dtCreated;
        private DateTime m_dtQueued;
        private DateTime m_dtAnswered;
        private DateTime m_dtLastStateChange;

        /// <summary>
        /// Nothing is checked here, so null agent ids, empty Guids and default DateTimes are stored
        /// exactly as passed.
        /// </summary>
        public ExchangeItem(long msgId, long caseId, string agentId, Guid queuePKey, ExchangeItemState state, DateTime dtCreated, DateTime dtQueued, DateTime dtAnswered, DateTime dtLastStateChange)
        {
            this.m_msgId = msgId;
            this.m_caseId = caseId;
            this.m_agentId = agentId;
            this.m_queuePKey = queuePKey;
            this.m_state = state;
            this.m_dtCreated = dtCreated;
            this.m_dtQueued = dtQueued;
            this.m_dtAnswered = dtAnswered;
            this.m_dtLastStateChange = dtLastStateChange;
        }

        public long MsgID { get { return m_msgId; } }

        public long CaseID { get { return m_caseId; } }

        public Guid QueuePKey { get { return m_queuePKey; } }

        public ExchangeItemState State { get { return m_state; } }

        public DateTime Created {  get { return m_dtCreated; } }

        public DateTime Queued {  get { return m_dtQueued; } }

        public DateTime Answered { get { return m_dtAnswered; } }

        public DateTime LastStateChange { get { return m_dtLastStateChange; } }

        /// <summary>
        /// The agent id is the third constructor argument even though its property comes last.
        /// </summary>
        public string AgentID { get { return m_agentId; } }
    }

}
