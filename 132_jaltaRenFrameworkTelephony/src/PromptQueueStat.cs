/*
 * A dynamic prompt that names one queue statistic to be spoken. It carries the queue definition,
 * an optional stats source and the stat type.
 */
using System;
using jaltaRen.Common;
using jaltaRen.IQFramework.IQLogging;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This is a stat object, whose value can be zero.
    /// </summary>
    [Serializable()]
    public class PromptQueueStat: PromptDynamic
    {
        #region Members
        private IQueue m_queue;
        /// <summary>
        /// Kept apart from the queue definition; the constructor sets only the queue and the stat
        /// type, so this stays null until QueueStats is assigned.
        /// </summary>
        private IQueueStats m_queueStatsQueue;
        /// <summary>
        /// Used unless a stat type is set later; the constructor always overwrites it with its
        /// statsType argument.
        /// </summary>
        private eQueueStatType m_queueStatsType = eQueueStatType.CALL_LOAD;
        #endregion
        #region Properties
        public eQueueStatType QueueStatsType
        {
            get { return m_queueStatsType ; }
            set { m_queueStatsType = value; }
        }

        public IQueue QueueDefinition
        {
            get { return m_queue; }
            set { m_queue = value; }
        }

        public IQueueStats QueueStats
        {
            get { return this.m_queueStatsQueue; }
            set { m_queueStatsQueue = value; }
        }
        #endregion

        #region Constructors
        public PromptQueueStat(int ID, IQueue queue, eQueueStatType statsType)
            :base ( ID )
        {
            QueueDefinition = queue;
            QueueStatsType = statsType;
        }
        #endregion

        public override string ToString()
        {
            // This reads Name from QueueStats when set, otherwise from QueueDefinition.
            IQueue queue = m_queueStatsQueue ?? m_queue;
            return "StatsItem[ Q" + (queue != null ? queue.Name : null) + "| " + m_queueStatsType.ToString() + "]"; 
        }
    }
}
