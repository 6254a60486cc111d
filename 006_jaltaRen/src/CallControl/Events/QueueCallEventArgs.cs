/*
 * Event arguments reporting a queue change for one record: the state, the record, the queue id and
 * its position. All of these are fixed at construction except the state, which code in the same
 * assembly may reset.
 */
using System;

namespace jaltaRen.CallControl.Events
{
	
	public class QueueCallEventArgs : EventArgs
	{
        protected QueueCallEventState m_callEventState;
		protected BaseRecord m_call;
		protected Guid m_queue;
        protected Int32 m_positionInQueue;

        public QueueCallEventState CallEventState
        {
            get { return m_callEventState; }
            internal set { m_callEventState = value; }
        }
        public BaseRecord Call { get { return m_call; } }
        public Guid Queue { get { return m_queue; } }
        public Int32 PositionInQueue { get { return m_positionInQueue; } }

		/// <summary>
		/// State-only form: the call is null, the queue is Guid.Empty and the position is -1.
		/// </summary>
		public QueueCallEventArgs(QueueCallEventState eventState)
            : this(eventState, null, Guid.Empty, -1)
        {
        }

        public QueueCallEventArgs(QueueCallEventState eventState, BaseRecord call, Guid queue, Int32 positionInQueue)
        {
            m_callEventState = eventState;
            m_call = call;
            m_queue = queue;
            m_positionInQueue = positionInQueue;
        }

        public override string ToString()
        {
            // The arguments are placed out of order so the record text sits between path and
            // position, giving for example Path:[<queue>] - Null Pos:[-1].
            return string.Format("Path:[{0}] - {2} Pos:[{1}]", Queue, PositionInQueue, Call == null ? "Null" : Call.ToString());
        }
	}
}
