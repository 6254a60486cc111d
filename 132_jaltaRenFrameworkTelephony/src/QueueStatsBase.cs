/*
 * Holds live queue statistics behind one lock and hands them out in bounded, readable form.
 * Derived classes write the protected raw fields under m_lockStats. The public getters read those
 * fields under the same lock and clamp them. Counts are floored at zero, and times are kept
 * between MIN_TIME and MAX_TIME seconds. ExpectedWaitTime, CallLoad and the position-based
 * estimate build on those clamped getters, not on the raw fields. GetStat maps a stat type onto
 * the matching getter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using jaltaRen.IQFramework.IQLogging;
using jaltaRen.IQInterfaces;
using jaltaRen.IQFramework;
using jaltaRen.Common;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This is a base class for Stats to a Queue.  Done here so specific driver implementations don't have to worry about 
    /// synchronization and threading issues.
    /// </summary>
    public abstract class QueueStatsBase : Queue, IQueueStats
    {
        #region Members
        // Maximum and Minimum Stats in Seconds
        private const int MIN_TIME = 3;
        /// <summary>
        /// Time getters return values in the range 3 to 3600 seconds, whatever the raw field holds.
        /// </summary>
        private const int MAX_TIME = 3600;

        // Synchronization.
        protected object m_lockStats = new object();

        // Stats....
        protected int m_longestWaiting = 3;
        /// <summary>
        /// Starting values until a derived class writes real figures. The time fields and
        /// m_agentsIdle start at 3, and the other counts start at 0.
        /// </summary>
        protected int m_agentsAvailable =0;
        protected int m_callsWaiting = 0;
        protected int m_avgTimeToAnswer = 3;
        protected int m_avgTalkTime = 3;
        protected int m_agentsIdle = 3;
        protected bool m_pathDND = false;
        private string m_queueID = String.Empty;
        private int m_queueType = -1;

        #endregion

        #region Properties
        public override string QueueID
        {
            get { return m_queueID; }
            set { m_queueID = value; }
        }
        public override int Type
        {
            get { return m_queueType; }
            set { m_queueType = value; }
        }

        #endregion
        #region IQueueStats Members

        public int AgentsAvailable
        {
            get
            {
                // A zero or negative raw count is reported as 0, so callers never see a negative
                // agent count.
                var ret = 0;
                lock (this.m_lockStats)
                {
                    if ( this.m_agentsAvailable > 0 )
                    {
                        ret = this.m_agentsAvailable;
                    }
                }
                return ret;
            }
        }

        public int CallsWaiting
        {
            get
            {
                var ret = 0;
                lock (this.m_lockStats)
                {
                    if ( this.m_callsWaiting > 0 )
                    {
                        ret = this.m_callsWaiting;
                    }
                }
                return ret;
            }
        }

        public int LongestWaiting
        {
            get
            {
                // Clamped into range. For example, a raw value of 2 gives 3, 5000 gives 3600 and
                // 120 is returned unchanged.
                var ret = MIN_TIME;
                lock (this.m_lockStats)
                {
                    if (this.m_longestWaiting <= MIN_TIME)
                    {
                        ret = MIN_TIME;
                    }

                    else if (this.m_longestWaiting > MAX_TIME)
                    {
                        ret = MAX_TIME;
                    }

                    else
                    {
                        ret = this.m_longestWaiting;
                    }
                }
                return ret;
            }
        }

        public int AvgTimeToAnswer
        {
            get
            {
                var ret = MIN_TIME;
                lock (this.m_lockStats)
                {
                    if (this.m_avgTimeToAnswer <= MIN_TIME)
                    {
                        ret = MIN_TIME;
                    }

                    else if (this.m_avgTimeToAnswer > MAX_TIME)
                    {
                        ret = MAX_TIME;
                    }

                    else
                    {
                        ret = this.m_avgTimeToAnswer;
                    }
                }
                return ret;
            }
        }

        public int AvgTalkTime
        {
            get
            {
                var ret = MIN_TIME;
                lock (this.m_lockStats)
                {
                    if (this.m_avgTalkTime <= MIN_TIME)
                    {
                        ret = MIN_TIME;
                    }

                    else if (this.m_avgTalkTime > MAX_TIME)
                    {
                        ret = MAX_TIME;
                    }

                    else
                    {
                        ret = this.m_avgTalkTime;
                    }
                }
                return ret;
            }
        }

        public int ExpectedWaitTime
        {
            get
            {
                int expWaitTime;

                // AgentsAvailable, AvgTimeToAnswer and the other getters lock m_lockStats again
                // while it is already held here. This works because a C# lock can be re-entered by
                // the thread that owns it.
                lock ( this.m_lockStats )
                {
                    // If nobody is available to take the call, just return the avg time to answer.
                    if ( this.AgentsAvailable == 0 )
                    {
                        expWaitTime = this.AvgTimeToAnswer;
                    }

                    // Else do the real calculation.
                    else
                    {
                        int callsWaiting = this.CallsWaiting;
                        // Talk time times calls waiting, split across available agents, using
                        // integer division. For example, 120 s × 5 calls / 2 agents gives 300.
                        // With no calls waiting the result is 0, which the clamp below raises to
                        // 3.
                        expWaitTime = System.Math.Abs( this.AvgTalkTime * callsWaiting / this.AgentsAvailable );
                    }
                }

                // The clamp is applied outside the lock to the locally computed value, so both
                // branches end up in the 3 to 3600 range.
                if ( expWaitTime < MIN_TIME )
                {
                    expWaitTime = MIN_TIME;
                }

                if (expWaitTime > MAX_TIME)
                {
                    expWaitTime = MAX_TIME;
                }

                return expWaitTime;
            }
        }


        public int CallLoad
        {
            get
            {
                int callLoad = 0;
                try
                {
                    lock ( this.m_lockStats )
                    {
                        if ( this.AgentsAvailable > 0 )
                        {
                            // Math.Round uses round-half-to-even by default. So 5 calls over 2
                            // agents (2.5) gives 2, while 7 over 2 (3.5) gives 4.
                            double divResult = (double) this.CallsWaiting / (double) this.AgentsAvailable;
                            callLoad = (int) System.Math.Round( divResult );
                        }
                        else
                        {
                            // With no agents available, the load is simply the number of calls
                            // waiting.
                            callLoad = this.CallsWaiting;
                        }
                    }
                }
                catch ( Exception exAppErr )
                {
                    // The error is logged and not rethrown. The caller gets whatever callLoad held
                    // at the time of the failure, which is 0 if nothing had been assigned yet.
                    LoggerUtil.LogError( MethodBase.GetCurrentMethod(), exAppErr );
                }
                return callLoad;
            }
        }

        public int AgentsIdle
        {
            get 
            {
                var ret = 0;
                lock (this.m_lockStats)
                {
                    if ( this.m_agentsIdle > 0 )
                    {
                        ret = this.m_agentsIdle;
                    }
                }
                return ret;
            }

        }

        public bool PathDND
        {
            get 
            { 
                var ret = false;
                lock (this.m_lockStats)
                {
                    ret = this.m_pathDND;
                }

                return ret;
            }
        }

        #endregion

        #region Object OverRides

        public override string ToString()
        {
            // DN and Name come from the Queue base class, not from the stats fields.
            return "[Q" + this.DN + " - " + this.Name + "]";
        }


        /// <summary>
        /// Displays stat information about the Path.
        /// </summary>
        /// <returns>Message if available</returns>
        public string StatsToString()
        {
            // Each getter takes the lock on its own, so the seven values are read one after
            // another and not as a single snapshot.
            var sb = "Agents Available: {0}" + "\r\n" +
                     "Calls Waiting: {1}" + "\r\n" +
                     "Longest Waiting: {2}" + "\r\n" +
                     "Avg Time to Answer: {3}" + "\r\n" +
                     "Avg Talk Time: {4}" + "\r\n" +
                     "Agents Idle: {5}" + "\r\n" +
                     "Expected Wait Time: {6}";
            return string.Format(sb,
                                this.AgentsAvailable,
                                this.CallsWaiting,
                                this.LongestWaiting,
                                this.AvgTimeToAnswer,
                                this.AvgTalkTime,
                                this.AgentsIdle,
                                this.ExpectedWaitTime);
        }

        public string QueueNowStatsToString()
        { 
            var sb = "Agents Available: {0} Calls Waiting: {1} Longest Waiting: {2} Agents Idle: {3}";
            return string.Format(sb,
                                this.AgentsAvailable,
                                this.CallsWaiting,
                                this.LongestWaiting,
                                this.AgentsIdle);

        }
        public string QueueTotalStatsToString()
        {
            return string.Format("Average Talk Time: {0} Average Time to Answer: {1} Expected Wait Time: {2}",
                                this.AvgTalkTime,
                                this.AvgTimeToAnswer,
                                this.ExpectedWaitTime);
        }

        #endregion

        #region IQueueStats Methods

        /// <summary>
        /// Returns the requested stat value.
        /// </summary>
        /// <param name="statType">Requested queue stat type</param>
        /// <param name="position">-1 to exclude position</param>
        /// <returns></returns>
        public int GetStat(eQueueStatType statType, int position)
        {
            // Stat types not handled by the switch leave this at 0. An exception is logged and
            // also returns whatever retVal held at that point.
            int retVal = 0;
            try
            {
                switch (statType)
                {
                    case eQueueStatType.LONGEST_WAIT_TIME:
                        retVal = this.LongestWaiting;
                        break;
                    case eQueueStatType.NUMBER_CALLS_WAITING:
                        retVal = this.CallsWaiting;
                        break;
                    case eQueueStatType.EXPECTED_WAIT_TIME:
                        {
                            // A non-negative position asks for that caller's own estimate. A
                            // negative position, such as the -1 passed by the one-argument
                            // overload, falls back to the whole-queue ExpectedWaitTime.
                            if (position >= 0)
                            {
                                retVal = this.UPiQExpectedWaitTime(position);
                            }
                            else
                            {
                                retVal = this.ExpectedWaitTime;
                            }
                            break;
                        }
                    case eQueueStatType.AGENTS_AVAILABLE:
                        retVal = this.AgentsAvailable;
                        break;
                    case eQueueStatType.AGENTS_IDLE:
                        retVal = this.AgentsIdle;
                        break;
                    case eQueueStatType.CALL_LOAD:
                        retVal = this.CallLoad;
                        break;
                }
            }
            catch (Exception exErr)
            {
                LoggerUtil.LogError(MethodBase.GetCurrentMethod(), exErr.Message, exErr.StackTrace);
            }
            return retVal;
        }

        public int GetStat(eQueueStatType statType)
        {
            // Passing -1 means no queue position, so EXPECTED_WAIT_TIME uses the whole-queue
            // estimate.
            return GetStat(statType, -1);
        }

        /// <summary>
        /// Expected wait time based on the position
        /// </summary>
        /// <param name="position">Position in the queue</param>
        /// <returns></returns>
        public int UPiQExpectedWaitTime(int position)
        {
            // Unlike ExpectedWaitTime, this method does not hold m_lockStats across the
            // calculation. Each getter it calls locks on its own.
            int expWaitTime;
            int pos = position;
            if (this.AgentsAvailable == 0)
            {
                expWaitTime = this.AvgTimeToAnswer;
            }
            else
            {
                // Position 0 is treated as position 1, so the caller at the head of the queue is
                // still estimated at one talk time per agent. For example, 90 s × 1 / 3 agents
                // gives 30.
                if (position == 0)
                {
                    pos = 1;
                }

                // When called directly with a negative position, Abs turns the negative product
                // positive. For example, 90 × -2 / 3 = -60, which becomes 60.
                expWaitTime = System.Math.Abs(this.AvgTalkTime * pos / this.AgentsAvailable);
            }

            // The same 3 to 3600 second bounds as ExpectedWaitTime are applied here.
            if (expWaitTime < MIN_TIME)
            {
                expWaitTime = MIN_TIME;
            }

            if (expWaitTime > MAX_TIME)
            {
                expWaitTime = MAX_TIME;
            }

            return expWaitTime;
        }

        #endregion
    }
}
