using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    /// <summary>
    /// Event data carrying the time of a queue state change and the queue it happened in; both
    /// values are fixed at construction.
    /// </summary>
    public class QueueStateChangedEventArgs : EventArgs
    {

        private DateTime m_CurrentTime;
        /// <summary>
        /// The time in which the event occured
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                return m_CurrentTime;
            }
        }


        private jaltaRen.BAL.DataAnalysis.Devices.Queue m_Queue;
        /// <summary>
        /// The queue that the event ocurred in
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Devices.Queue Queue
        {
            get { return m_Queue; }
        }

        public QueueStateChangedEventArgs(DateTime currentTime, jaltaRen.BAL.DataAnalysis.Devices.Queue queue)
        {
            m_CurrentTime = currentTime;
            m_Queue = queue;
        }
    }
}
