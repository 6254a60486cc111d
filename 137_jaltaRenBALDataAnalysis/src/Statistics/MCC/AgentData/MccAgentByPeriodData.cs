/*
 * Accumulates one MCC agent's per-period counters and durations from incoming records, and keeps
 * separate make-busy and DND sub-intervals for each code. CreditInterval accepts only MCC
 * ALVOTORecord input, then credits either a completion or a requeue, plus account codes and
 * transfers, through properties whose setters mark the object Dirty. CreditMakeBusyCode and
 * CreditDNDCode create a sub-interval for a code key on first use and add counts and durations to
 * it. Flush reads the current time for the agent's media server, flushes dirty sub-intervals and
 * drops those more than a day old. Nothing is flushed until the device has a statistic manager.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    public abstract class MCCAgentByPeriodData : IntervalData
    {
        #region fields

        /// <summary>
        /// Backing fields for the counters below. They are written only through their properties,
        /// so every assignment, even of an unchanged value, raises Dirty.
        /// </summary>
        int m_Shift;
        int m_LogInsThisInterval;
        int m_LogOutsThisInterval;
        int m_Handled;
        int m_HandledTotalDurationSecs;
        int m_Requeued;
        int m_TransferredToThisAgent;
        int m_TransferredToAnotherAgent;
        int m_TransferredToAnotherQueue;
        int m_ValidAccountCode;
        int m_ValidMkBusytCode;
        int m_MakeBusy;
        int m_MakeBusyDurationSecs;
        int m_DND;
        int m_DNDDurationSecs;
        int m_IdleDurationSecs;
        int m_SystemMakeBusy;
        int m_SystemMakeBusyDurationSecs;
        int m_ShortHandled;
        int m_Ringing;
        int m_RingingDuration;
        int m_RepliedCount;
        int m_NoReplyNeeded;
        int m_HoldRecall;
        int m_HoldCount;
        int m_HoldTotalDuration;
        int m_Junk;
        int m_Completed;
        int m_CompletedTotalDurationSecs;

        /// <summary>
        /// The same device passed to the base constructor, kept already cast to MCCAgent so the
        /// credit code can reach MCC members such as AssocQueue.
        /// </summary>
        readonly MCCAgent m_Agent;

        /// <summary>
        /// Make-busy sub-intervals keyed by MKBCode.MakeKey(). An entry is created by the first
        /// credit for its code and removed by FlushByMakeBusyCode.
        /// </summary>
        readonly Dictionary<string, IMakeBusyCodeByAgentInterval> m_mkbData;
        /// <summary>
        /// DND sub-intervals keyed by DNDCode.MakeKey(), created and pruned the same way through
        /// GetCreateDNDInterval and FlushByDNDCode.
        /// </summary>
        readonly Dictionary<string, IDNDCodeByAgentInterval> m_dndData;
        #endregion

        #region properties
        public MCCAgent Agent
        {
            get { return m_Agent; }
        }

        public int LogInsThisInterval
        {
            get { return m_LogInsThisInterval; }
            set
            {
                Dirty = true;
                m_LogInsThisInterval = value;
            }
        }

        public int LogOutsThisInterval
        {
            get { return m_LogOutsThisInterval; }
            set
            {
                Dirty = true;
                m_LogOutsThisInterval = value;
            }
        }

        public int Shift
        {
            get { return m_Shift; }
            set
            {
                Dirty = true;
                m_Shift = value;
            }
        }

        public int HandledCount
        {
            get { return m_Handled; }
            set
            {
                Dirty = true;
                m_Handled = value;
            }
        }

        public int HandledTotalDurationSecs
        {
            get { return m_HandledTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_HandledTotalDurationSecs = value;
            }
        }

        public int RequeuedCount
        {
            get { return m_Requeued; }
            set
            {
                Dirty = true;
                m_Requeued = value;
            }
        }

        public int TransferredToThisAgentCount
        {
            get { return m_TransferredToThisAgent; }
            set
            {
                Dirty = true;
                m_TransferredToThisAgent = value;
            }
        }

        public int TransferredToAnotherAgentCount
        {
            get { return m_TransferredToAnotherAgent; }
            set
            {
                Dirty = true;
                m_TransferredToAnotherAgent = value;
            }
        }

        public int TransferredToAnotherQueueCount
        {
            get { return m_TransferredToAnotherQueue; }
            set
            {
                Dirty = true;
                m_TransferredToAnotherQueue = value;
            }
        }

        public int ValidAccountCodeCount
        {
            get { return m_ValidAccountCode; }
            set
            {
                Dirty = true;
                m_ValidAccountCode = value;
            }
        }

        public int ValidMkBusytCodeCount
        {
            get { return m_ValidMkBusytCode; }
            set
            {
                Dirty = true;
                m_ValidMkBusytCode = value;
            }
        }
        
        public int MakeBusyCount
        {
            get { return m_MakeBusy; }
            set
            {
                Dirty = true;
                m_MakeBusy = value;
            }
        }

        public int MakeBusyDurationSecs
        {
            get { return m_MakeBusyDurationSecs; }
            set
            {
                Dirty = true;
                m_MakeBusyDurationSecs = value;
            }
        }

        public int DNDCount
        {
            get { return m_DND; }
            set
            {
                Dirty = true;
                m_DND = value;
            }
        }

        public int DNDDurationSecs
        {
            get { return m_DNDDurationSecs; }
            set
            {
                Dirty = true;
                m_DNDDurationSecs = value;
            }
        }

        public int IdleDurationSecs
        {
            get { return m_IdleDurationSecs; }
            set
            {
                Dirty = true;
                m_IdleDurationSecs = value;
            }
        }

        public int SystemMakeBusyCount
        {
            get { return m_SystemMakeBusy; }
            set
            {
                Dirty = true;
                m_SystemMakeBusy = value;
            }
        }

        public int SystemMakeBusyDurationSecs
        {
            get { return m_SystemMakeBusyDurationSecs; }
            set
            {
                Dirty = true;
                m_SystemMakeBusyDurationSecs = value;
            }
        }

        public int ShortHandledCount
        {
            get { return m_ShortHandled; }
            set
            {
                Dirty = true;
                m_ShortHandled = value;
            }
        }

        public int RingingCount
        {
            get { return m_Ringing; }
            set
            {
                Dirty = true;
                m_Ringing = value;
            }
        }
        
        public int RingingDuration
        {
            get { return m_RingingDuration; }
            set
            {
                Dirty = true;
                m_RingingDuration = value;
            }
        }

        public int CompletedCount
        {
            get { return m_Completed; }
            set
            {
                Dirty = true;
                m_Completed = value;
            }
        }

        public int CompletedTotalDurationSecs
        {
            get { return m_CompletedTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_CompletedTotalDurationSecs = value;
            }
        }

        public int RepliedCount
        {
            get { return m_RepliedCount; }
            set
            {
                Dirty = true;
                m_RepliedCount = value;
            }
        }

        public int NoReplyNeeded
        {
            get { return m_NoReplyNeeded; }
            set
            {
                Dirty = true;
                m_NoReplyNeeded = value;
            }
        }

        public int HoldRecall
        {
            get { return m_HoldRecall; }
            set
            {
                Dirty = true;
                m_HoldRecall = value;
            }
        }

        public int HoldCount
        {
            get { return m_HoldCount; }
            set
            {
                Dirty = true;
                m_HoldCount = value;
            }
        }

        public int HoldTotalDuration
        {
            get { return m_HoldTotalDuration; }
            set
            {
                Dirty = true;
                m_HoldTotalDuration = value;
            }
        }

        public int Junk
        {
            get { return m_Junk; }
            set
            {
                Dirty = true;
                m_Junk = value;
            }
        }

        #endregion
        /// <summary>
        /// Passes date before agent to the base constructor. The explicit cast throws
        /// InvalidCastException for any agent that is not an MCCAgent, so only MCC agents can own
        /// this data.
        /// </summary>
        protected MCCAgentByPeriodData(Agent agent, DateTime date)
            : base(date, agent)
        {
            m_Agent = (MCCAgent)agent;
            m_mkbData = new Dictionary<string, IMakeBusyCodeByAgentInterval>();
            m_dndData = new Dictionary<string, IDNDCodeByAgentInterval>();
        }

        /// <summary>
        /// Returns true only when a requeue, account code or transfer was credited. A completed
        /// message updates the counters but leaves the return value false on its own. Non-MCC
        /// records and records that are not ALVOTORecord are ignored.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            // Both filters return before any counter is touched, so an ignored record leaves Dirty
            // unchanged.
            if (!RecordHelper.IsMCC(record))
            {
                return false;
            }

            ALVOTORecord mccrecord = record as ALVOTORecord;

            if (mccrecord == null)
            {
                return false;
            }

            // The Credit* calls fill these through ref. After a failed completion check, the same
            // pegCount variable is passed to the requeue check.
            bool pegCount = false;
            int duration = 0, timetoans = 0;
            bool creditInterval = false;

            // check for complete first.  We will not check for requeues on completes
            if (mccrecord.CreditComplete(Agent, ref pegCount, ref duration, ref timetoans))
            {
                int holdDuration = 0;
                // Recomputes duration for the message and also yields a hold time that is
                // discarded here. The agent call below then adjusts duration for logged-out park
                // time before it is counted.
                MCCAgentMsgState.GetMsgDuration(mccrecord, ref duration, ref holdDuration);
                //hold Duration is not used for statistics.

                Agent.GetCompletedDurationWithoutLoggedOutParkTime(mccrecord.Parser.AnsweredTime, mccrecord.Parser.MessageID, ref duration, mccrecord.Parser.CaseHandledStatus);

                // The duration below is added even when pegCount is false, so a record can add
                // time without adding to the count.
                if (pegCount)
                {
                    this.CompletedCount++;
                }

                //// short handle
                int shortACDTalk = 20;

                // The short-handled threshold starts at 20 and is replaced by the queue's
                // ShortACDTalk only when the associated queue is an MCCQueue.
                MCCQueue mccQueue = m_Agent.AssocQueue as MCCQueue;

                if (mccQueue != null)
                {
                    shortACDTalk = mccQueue.ShortACDTalk;
                }

                // The comparison is strict. With a threshold of 20, a counted completion lasting
                // 19 is short and one lasting 20 is not. A completion that is not counted is never
                // short.
                if (pegCount && shortACDTalk > duration)
                {
                    ShortHandledCount++;
                }

                // Added outside the pegCount check, so every credited completion adds to the time
                // total.
                CompletedTotalDurationSecs += duration;
            }
            else if (mccrecord.CreditRequeued(Agent, ref pegCount))
            {
                // A requeue with pegCount false changes no counter and does not make the method
                // return true.
                if (pegCount)
                {
                    RequeuedCount++;
                    creditInterval = true;
                }
            }

            // Tested for every MCC record whichever branch ran above, so one record can count as
            // both a completion and an account code in the same call.
            if ( mccrecord.AccountCode != null)
            {
                ValidAccountCodeCount++;
                creditInterval = true;
            }

            // Transfer-in is tested first. CreditTransferredFrom is consulted only when the record
            // was not credited as a transfer to this agent.
            if (mccrecord.CreditTransferredIn(Agent))
            {
                this.TransferredToThisAgentCount++;
                creditInterval = true;
            }
            else if (mccrecord.CreditTransferredFrom(Agent))
            {
                // Only Agent and Queue destinations are counted. Any other ToDeviceType leaves
                // both counters and the return value unchanged.
                switch (mccrecord.Parser.ToDeviceType)
                {
                    case DeviceTypes.Agent:
                        this.TransferredToAnotherAgentCount++;
                        creditInterval = true;
                        break;

                    case DeviceTypes.Queue:
                        this.TransferredToAnotherQueueCount++;
                        creditInterval = true;
                        break;
                }
            }

            return creditInterval;
        }

        /// <summary>
        /// Adds duration even when pegCount is false, so time can grow without a count. Returns
        /// false only when no sub-interval could be found or created for the code.
        /// </summary>
        public bool CreditMakeBusyCode(MKBCode mkBCode, bool pegCount, int duration)
        {
            bool result = false;
            IMakeBusyCodeByAgentInterval mkBlast = GetCreateMkBInterval(mkBCode);

            if (mkBlast != null)
            {
                if (pegCount)
                {
                    mkBlast.MkBCount++;
                }

                mkBlast.MkBDuration += duration;

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns the stored sub-interval for the code's key, or creates one stamped with this
        /// interval's time and device and stores it. A null key makes the Dictionary throw
        /// ArgumentNullException, which is logged at DEBUG and yields null.
        /// </summary>
        IMakeBusyCodeByAgentInterval GetCreateMkBInterval(MKBCode mkBCode)
        {
            IMakeBusyCodeByAgentInterval mkBrl = null;

            try
            {
                if (!m_mkbData.ContainsKey(mkBCode.MakeKey()))
                {
                    mkBrl = new MakeBusyCodeByMCCAgentData(IntervalTime, mkBCode, Device);
                    m_mkbData.Add(mkBCode.MakeKey(), mkBrl);
                }
                else
                {
                    mkBrl = m_mkbData[mkBCode.MakeKey()];
                }
            }
            catch (ArgumentNullException argEx)
            {
                Logger.Log(Level.DEBUG, "{0} {1}", argEx.Message, argEx.StackTrace);
            }

            return mkBrl;
        }

        /// <summary>
        /// Follows the same rules as CreditMakeBusyCode, applied to the DND map.
        /// </summary>
        public bool CreditDNDCode(DNDCode dndCode, bool pegCount, int duration)
        {
            bool result = false;
            IDNDCodeByAgentInterval dndInterval = GetCreateDNDInterval(dndCode);

            if (dndInterval != null)
            {
                if (pegCount)
                {
                    dndInterval.DNDCount++;
                }

                dndInterval.DNDDuration += duration;

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Works like GetCreateMkBInterval for DND codes. A null key likewise yields null after a
        /// DEBUG log entry.
        /// </summary>
        IDNDCodeByAgentInterval GetCreateDNDInterval(DNDCode dndCode)
        {
            IDNDCodeByAgentInterval dlast = null;

            try
            {
                if (!m_dndData.ContainsKey(dndCode.MakeKey()))
                {
                    dlast = new DNDCodeByMCCAgentData(IntervalTime, dndCode, Device);
                    m_dndData.Add(dndCode.MakeKey(), dlast);
                }
                else
                {
                    dlast = m_dndData[dndCode.MakeKey()];
                }
            }
            catch (ArgumentNullException argEx)
            {
                Logger.Log(Level.DEBUG, "{0} {1}", argEx.Message, argEx.StackTrace);
            }

            return dlast;
        }

        /// <summary>
        /// Always returns true, even when nothing was flushed. Both sub-interval maps are pruned
        /// against the ACD time reported for this device's media server.
        /// </summary>
        public override bool Flush()
        {
            // don't flush if we haven't been added to the stat stream
            if (base.Device.StatisticManager != null)
            {
                DateTime currentGmtTime =
                        base.Device.StatisticManager.GetACDTimeByMedia(base.Device.MediaServer.ID);

                // update make busy intervals
                FlushByMakeBusyCode(currentGmtTime);

                // update DND intervals
                FlushByDNDCode(currentGmtTime);
            }

            return true;
        }

        /// <summary>
        /// Flushes each dirty sub-interval and removes it once its flush succeeds and its interval
        /// start lies more than 86400 seconds before time. For example, an interval starting at
        /// 00:00 and flushed at 00:30 the next day is 88200 seconds old and is dropped. Clean
        /// entries are kept. Values that do not implement IDeviceByDeviceIntervalData are removed
        /// without being flushed.
        /// </summary>
        protected bool FlushByMakeBusyCode(DateTime time)
        {
            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<string> _toRemove = new List<string>();

            foreach (KeyValuePair<string, IMakeBusyCodeByAgentInterval> k in m_mkbData)
            {
                IDeviceByDeviceIntervalData blast = k.Value as IDeviceByDeviceIntervalData;

                if (blast != null)
                {
                    if (blast.Dirty)
                    {
                        if (blast.Flush())
                        {
                            TimeSpan difference = time - blast.IntervalTime;

                            if (86400 < difference.TotalSeconds)
                            {
                                _toRemove.Add(k.Key);
                            }
                        }
                    }
                }
                else
                {
                    _toRemove.Add(k.Key);
                }
            }

            foreach (string s in _toRemove)
            {
                m_mkbData.Remove(s);
            }

            return true;
        }

        /// <summary>
        /// Applies the same flush and pruning rules as FlushByMakeBusyCode to the DND map.
        /// </summary>
        protected bool FlushByDNDCode(DateTime time)
        {
            List<string> _toRemove = new List<string>();

            foreach (KeyValuePair<string, IDNDCodeByAgentInterval> k in m_dndData)
            {
                IDeviceByDeviceIntervalData dlast = k.Value as IDeviceByDeviceIntervalData;

                if (dlast != null)
                {
                    if (dlast.Dirty)
                    {
                        if (dlast.Flush())
                        {
                            TimeSpan difference = time - dlast.IntervalTime;

                            if (86400 < difference.TotalSeconds)
                            {
                                _toRemove.Add(k.Key);
                            }
                        }
                    }
                }
                else
                {
                    _toRemove.Add(k.Key);
                }
            }

            foreach (string s in _toRemove)
            {
                m_dndData.Remove(s);
            }

            return true;
        }
    }
}
