/*
 * Holds one queue's raw statistics and exposes them through getters that clamp them for display.
 * Counts below zero read as 0, and the four time values read within 3 to 3600. Subclasses write
 * the protected fields and share m_lockStats with the getters. ExpectedWaitTime, CallLoad and
 * UPiQExpectedWaitTime are derived from the clamped getters. GetStat selects a statistic by enum,
 * and Clone makes a deep copy through binary serialization.
 */
using jaltaRen.Common;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    [Serializable()]
    public abstract class QueueStatsBase :
        Queue,
        IQueueStats
    {
        #region Members

        /// <summary>
        /// Starting value for the time fields and idle agents, and the lower bound the time getters
        /// and ExpectedWaitTime clamp to.
        /// </summary>
        public const int cDefaultValue = 3;

        // Boundaries for decent numbers for UI
        private const int MIN_TIME = 3;
        /// <summary>
        /// Upper bound for every time value, and the value ExpectedWaitTime returns while the queue
        /// is offline.
        /// </summary>
        private const int MAX_TIME = 3600; // one hour

        private string m_queueID = String.Empty;
        /// <summary>
        /// Stays -1 until Type is assigned.
        /// </summary>
        private int m_queueType = -1;

        /// <summary>
        /// Subclasses should update the fields below under this lock. Because it is re-entrant,
        /// ExpectedWaitTime can call the other locking getters while holding it.
        /// </summary>
        protected object m_lockStats = new object();

        protected int m_longestWaiting = cDefaultValue;
        protected int m_avgTimeToAnswer = cDefaultValue;
        protected int m_avgTalkTime = cDefaultValue;
        protected int m_avgAbandonTime = cDefaultValue;

        protected int m_agentsAvailable = 0;
        protected int m_agentsUnavailable = 0;
        protected int m_callsWaiting = 0;
        /// <summary>
        /// Unlike the other counts, idle agents start at cDefaultValue rather than 0.
        /// </summary>
        protected int m_agentsIdle = cDefaultValue;

        protected bool m_pathDND = false;

        protected int m_serviceLevel = 0;

        protected int m_agentsLoggedIn = 0;

        protected bool m_queueOnline = false;               // online status

        #endregion
        #region Properties
        
        public override string QueueID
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

        public override int Type
        {
            get
            {
                return m_queueType;
            }
            set
            {
                m_queueType = value;
            }
        }

        public int AgentsLoggedIn
        {
            get
            {
                int temp = 0;

                lock (m_lockStats)
                {
                    // Negative stored counts read as 0; the other count getters follow the same
                    // rule.
                    if (m_agentsLoggedIn > 0)
                        temp = m_agentsLoggedIn;
                }

                return temp;
            }
        }

        public int AgentsAvailable
        {
            get
            {
                int temp = 0;

                lock (m_lockStats)
                {
                    if (m_agentsAvailable > 0)
                        temp = m_agentsAvailable;
                }

                return temp;
            }
        }

        public int AgentsUnavailable
        {
            get
            {
                int temp = 0;

                lock (m_lockStats)
                {
                    if (m_agentsUnavailable > 0)
                        temp = m_agentsUnavailable;
                }

                return temp;
            }
        }

        public int CallsWaiting
        {
            get
            {
                int temp = 0;

                lock (m_lockStats)
                {
                    if (m_callsWaiting > 0)
                        temp = m_callsWaiting;
                }

                return temp;
            }
        }

        public int LongestWaiting
        {
            get
            {
                int temp = cDefaultValue;

                lock (m_lockStats)
                {
                    // Values at or below 3 read as 3 and values above 3600 read as 3600. For
                    // example, -5 gives 3 and 4000 gives 3600. The three average-time getters
                    // below use the same bounds.
                    if (m_longestWaiting <= cDefaultValue)
                        temp = cDefaultValue; // Minimum
                    else if (m_longestWaiting > MAX_TIME)
                        temp = MAX_TIME;
                    else
                        temp = m_longestWaiting;
                }

                return temp;
            }
        }

        public int AvgTimeToAnswer
        {
            get
            {
                int temp = cDefaultValue;

                lock (m_lockStats)
                {
                    if (m_avgTimeToAnswer <= cDefaultValue)
                        temp = cDefaultValue; // Minimum
                    else if (m_avgTimeToAnswer > MAX_TIME)
                        temp = MAX_TIME;
                    else
                        temp = m_avgTimeToAnswer;
                }

                return temp;
            }
        }

        public int AvgTalkTime
        {
            get
            {
                int temp = cDefaultValue;

                lock (m_lockStats)
                {
                    if (m_avgTalkTime <= cDefaultValue)
                        temp = cDefaultValue; // Minimum
                    else if (m_avgTalkTime > MAX_TIME)
                        temp = MAX_TIME;
                    else
                        temp = m_avgTalkTime;
                }

                return temp;
            }
        }

        public int AvgTimeToAbandon
        {
            get
            {
                int temp = cDefaultValue;

                lock (m_lockStats)
                {
                    if (m_avgAbandonTime <= cDefaultValue)
                        temp = cDefaultValue; // Minimum
                    else if (m_avgAbandonTime > MAX_TIME)
                        temp = MAX_TIME;
                    else
                        temp = m_avgAbandonTime;
                }

                return temp;
            }
        }

        /// <summary>
        /// Estimates the wait for the whole queue.
        /// </summary>
        public int ExpectedWaitTime
        {
            get
            {
                int temp;

                lock (m_lockStats)
                {
                    // Assume busy
                    if (!IsQueueOnline)
                    {
                        temp = MAX_TIME;
                    }
                    else if (AgentsAvailable == 0)
                    {
                        int callsWaiting = 0;

                        // With no agents available, at least one call is assumed. For example, 0
                        // calls and a 30 s answer time give 30, and 4 calls give 120.
                        if (CallsWaiting == 0)
                            callsWaiting = 1;
                        else
                            callsWaiting = CallsWaiting;

                        temp = AvgTimeToAnswer * callsWaiting;
                    }
                    else
                    {
                        // Uses integer division. For example, 120 s talk time, 5 calls and 2
                        // agents give 600 / 2 = 300. With 0 calls waiting the result is 0, which
                        // the clamp below raises to 3.
                        temp = System.Math.Abs((AvgTalkTime * CallsWaiting) / AgentsAvailable);  // integral part of equation
                    }
                }

                // Clean up the numbers so they don't exceed our expectations
                if (temp < cDefaultValue)
                    temp = cDefaultValue;

                if (temp > MAX_TIME)
                    temp = MAX_TIME;

                // Done
                return temp;
            }
        }

        /// <summary>
        /// Calls waiting per available agent, rounded by Math.Round's default to-even rule: 5 calls
        /// and 2 agents give 2.5, which becomes 2, while 7 and 2 give 3.5, which becomes 4. With no
        /// agents available it is simply the calls waiting.
        /// </summary>
        public int CallLoad
        {
            get
            {
                int temp = 0;
                double tempD;

                try
                {
                    lock (m_lockStats)
                    {
                        if (AgentsAvailable > 0)
                        {
                            tempD = (double)(CallsWaiting) / (double)AgentsAvailable;
                            temp = (int)System.Math.Round(tempD);
                        }
                        else
                        {
                            temp = CallsWaiting;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, ex.ToString());
                }


                return temp;
            }
        }

        public int AgentsIdle
        {
            get
            {
                int temp = 0;

                lock (m_lockStats)
                {
                    if (m_agentsIdle > 0)
                        temp = m_agentsIdle;
                }

                return temp;
            }
        }

        public bool PathDND
        {
            get
            {
                bool temp = false;

                lock (m_lockStats)
                {
                    temp = m_pathDND;
                }

                return temp;
            }
        }


        public int ServiceLevel
        {
            get
            {
                int value;

                lock (m_lockStats)
                {
                    value = m_serviceLevel;
                }

                return value;
            }
        }

        public bool IsQueueOnline
        {
            get
            {
                bool bTemp;

                lock (m_lockStats)
                {
                    // Logs a warning on every read while offline, including reads made inside
                    // ExpectedWaitTime and StatsToString.
                    if (m_queueOnline == false)
                        Logger.Log(Level.WARNING, "{0}  is offline", this);

                    bTemp = m_queueOnline;
                }

                return bTemp;
            }
        }


        #endregion
        #region Construction/Destruction
        protected QueueStatsBase() : base()
        {
        }
        #endregion
        #region Public Methods

        public override string ToString()
        {
            // DN and Name come from the Queue base class.
            return "[Q" + DN + " - " + Name + "]";
        }

        public string StatsToString()
        {
            return string.Format("Agents Available: {0}\r\nCalls Waiting: {1}\r\nLongest Waiting: {2}\r\nAvg Time to Answer: {3}\r\nAvg Talk Time: {4}\r\nAgents Idle: {5}\r\nExpected Wait Time: {6}",
                this.AgentsAvailable,
                this.CallsWaiting,
                this.LongestWaiting,
                this.AvgTimeToAnswer,
                this.AvgTalkTime,
                this.AgentsIdle,
                this.ExpectedWaitTime
            );
        }

        public string QueueNowStatsToString()
        {
             // Reads m_queueOnline directly rather than IsQueueOnline, so printing an offline
             // queue logs no warning.
             return string.Format("Agents Available: {0} Calls Waiting: {1} Longest Waiting: {2} Agents Idle: {3} In Service: {4}",
                this.AgentsAvailable,
                this.CallsWaiting,
                this.LongestWaiting,
                this.AgentsIdle,
                this.m_queueOnline
            );
        }

        public string QueueTotalStatsToString()
        {
             return string.Format("Average Talk Time: {0} Average Time to Answer: {1} Expected Wait Time: {2}",
                this.AvgTalkTime,
                this.AvgTimeToAnswer,
                this.ExpectedWaitTime
            );
        }

        /// <summary>
        /// Serializing and deserializing builds a new, independent object graph, including its own
        /// lock object. Every field type, the base class and each subclass must be serializable.
        /// </summary>
        public IQueueStats Clone()
        {
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, this);
                stream.Seek(0, SeekOrigin.Begin);
                return (IQueueStats)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// position only matters for EXPECTED_WAIT_TIME: 0 or more selects the per-position
        /// estimate, and a negative value selects the queue-wide one. Stat types without a case,
        /// and exceptions, which are logged, return 0.
        /// </summary>
        public int GetStat(eQueueStatType statType, int position)
        {
            int value = 0;

            try
            {
                switch (statType)
                {
                    case eQueueStatType.LONGEST_WAIT_TIME:
                        value = this.LongestWaiting;
                        break;
                    case eQueueStatType.NUMBER_CALLS_WAITING:
                        value = this.CallsWaiting;
                        break;
                    case eQueueStatType.EXPECTED_WAIT_TIME:
                        if (position >= 0)
                            value = UPiQExpectedWaitTime(position);
                        else
                            value = this.ExpectedWaitTime;
                        break;
                    case eQueueStatType.AGENTS_AVAILABLE:
                        value = this.AgentsAvailable;
                        break;
                    case eQueueStatType.AGENTS_IDLE:
                        value = this.AgentsIdle;
                        break;
                    case eQueueStatType.CALL_LOAD:
                        value = this.CallLoad;
                        break;
                    case eQueueStatType.AGENTS_UNAVAILABLE:
                        value = this.AgentsUnavailable;
                        break;
                    case eQueueStatType.AVERAGE_TIME_TO_ABANDON:
                        value = this.AvgTimeToAbandon;
                        break;
                    case eQueueStatType.AVERAGE_TIME_TO_ANSWER:
                        value = this.AvgTimeToAnswer;
                        break;
                    case eQueueStatType.PATH_DND:
                        // Maps true to 1 and false to 0.
                        value = Convert.ToInt16(this.PathDND);
                        break;
                    case eQueueStatType.SERVICE_LEVEL:
                        value = Convert.ToInt16(this.ServiceLevel);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return value;
        }

        public int GetStat(eQueueStatType statType)
        {
            // -1 selects the queue-wide ExpectedWaitTime.
            return this.GetStat(statType, -1);
        }

        /// <summary>
        /// Estimates the wait for a caller at a given queue position. Unlike ExpectedWaitTime it
        /// does not check IsQueueOnline and does not hold m_lockStats across the reads, so each
        /// getter locks on its own.
        /// </summary>
        public int UPiQExpectedWaitTime(int position)
        {
            int temp;
            int newPosition = position;

            if (this.AgentsAvailable == 0)
            {
                // With no agents available the position is ignored and the average time to answer
                // is returned.
                temp = this.AvgTimeToAnswer;
            }
            else
            {
                // Position 0 is treated as 1. For example, 60 s talk time, position 3 and 2 agents
                // give 180 / 2 = 90.
                if (newPosition == 0)
                    newPosition = 1;
                temp = System.Math.Abs((this.AvgTalkTime * newPosition) / this.AgentsAvailable);  // integral part of equation
            }

            // Clean up the numbers so they don't exceed our expectations
            if (temp < MIN_TIME)
                temp = MIN_TIME;

            if (temp > MAX_TIME)
                temp = MAX_TIME;

            // Done
            return temp;

        }

        #endregion
    }
}
