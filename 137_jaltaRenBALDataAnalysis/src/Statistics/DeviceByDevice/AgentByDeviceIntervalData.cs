/*
 * Holds one interval's statistics for an agent measured against another device, keyed by dimension
 * date and time keys taken from the interval start. Three sources feed the counters: call records
 * through Credit and the CreditACD override, agent state time through CreditAgentShift, and
 * callback requests through CreditVWM. The measured member is ParentDevice and Device is what it
 * is measured against, and conversation crediting needs Device to be a queue. Flush writes only
 * when Dirty and keeps the flag set if that write fails, so the next Flush tries again.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class AgentByDeviceIntervalData : DeviceByDeviceIntervalData
    {
        //new interval db record data
        #region Properties
        private int m_ACDCount;
        private int m_ACDDuration;
        private int m_ACDTotalTTA;
        private int m_ACDMaxTTA;
        private int m_HoldACDCount;
        private int m_HoldACDDuration;
        private int m_RequeueCount;
        private int m_MKBCount;
        private int m_MKBDuration;
        private int m_DNDCount;
        private int m_DNDDuration;
        private int m_WTCount;
        private int m_WTDuration;
        private int m_acctCodeCount;
        private int m_acctCodeDuration;
        private int m_offered;
        private int m_rejected;
        private int m_callbackhandled;
        private int m_callbackanswered;
        private int m_callbackTotalTalkTime;

        public override DataTypes Type => DataTypes.AgentByDevice;

        /// <summary>
        /// Counter setters mark Dirty, but DateKey, TimeKey and CallbackQueuePegged are plain
        /// auto-properties that do not.
        /// </summary>
        public int ACDCount
        {
            get => m_ACDCount;
            set { m_ACDCount = value; Dirty = true; }
        }

        public int ACDDuration
        {
            get => m_ACDDuration;
            set { m_ACDDuration = value; Dirty = true; }
        }

        public int ACDTotalTTA
        {
            get => m_ACDTotalTTA;
            set { m_ACDTotalTTA = value; Dirty = true; }
        }

        public int ACDMaxTTA
        {
            get => m_ACDMaxTTA;
            set { m_ACDMaxTTA = value; Dirty = true; }
        }

        public int HoldACDCount
        {
            get => m_HoldACDCount;
            set { m_HoldACDCount = value; Dirty = true; }
        }

        public int HoldACDDuration
        {
            get => m_HoldACDDuration;
            set { m_HoldACDDuration = value; Dirty = true; }
        }

        public int RequeueCount
        {
            get => m_RequeueCount;
            set { m_RequeueCount = value; Dirty = true; }
        }

        public int MKBCount
        {
            get => m_MKBCount;
            set { m_MKBCount = value; Dirty = true; }
        }

        public int MKBDuration
        {
            get => m_MKBDuration;
            set { m_MKBDuration = value; Dirty = true; }
        }

        public int DNDCount
        {
            get => m_DNDCount;
            set { m_DNDCount = value; Dirty = true; }
        }

        public int DNDDuration
        {
            get => m_DNDDuration;
            set { m_DNDDuration = value; Dirty = true; }
        }

        public int WTCount
        {
            get => m_WTCount;
            set { m_WTCount = value; Dirty = true; }
        }

        public int WTDuration
        {
            get => m_WTDuration;
            set { m_WTDuration = value; Dirty = true; }
        }

        public int AcctCodeCount
        {
            get => m_acctCodeCount;
            set { m_acctCodeCount = value; Dirty = true; }
        }

        public int AcctCodeDuration
        {
            get => m_acctCodeDuration;
            set { m_acctCodeDuration = value; Dirty = true; }
        }

        public int Offered
        {
            get => m_offered;
            set { m_offered = value; Dirty = true; }
        }

        public int Rejected
        {
            get => m_rejected;
            set { m_rejected = value; Dirty = true; }
        }

        public int CallbackHandled
        {
            get => m_callbackhandled;
            set { m_callbackhandled = value; Dirty = true; }
        }

        public int CallbackAnswered
        {
            get => m_callbackanswered;
            set { m_callbackanswered = value; Dirty = true; }
        }

        public int DateKey { get; set; }

        public int TimeKey { get; set; }

        public bool CallbackQueuePegged { get; set; }

        public int CallbackTotalTalkTime
        {
            get => m_callbackTotalTalkTime;
            set { m_callbackTotalTalkTime = value; Dirty = true; }
        }
        #endregion

        public AgentByDeviceIntervalData(DateTime time, Device device, Device agent)
            : base(time, device, agent)
        {
            // Both keys are derived from the interval start through the DimDateKey and DimTimeKey
            // extensions.
            DateKey = time.DimDateKey();
            TimeKey = time.DimTimeKey();
        }

        /// <summary>
        /// Each callback request counts as one offer, and its boolean flags become 0 or 1 through
        /// Convert.ToInt32. Example: Requeued true, Rejected false, Handled true, Answered false
        /// adds 1 to Offered, RequeueCount and CallbackHandled only.
        /// </summary>
        public void CreditVWM(VWMAgent request)
        {
            Offered += 1;
            RequeueCount += Convert.ToInt32(request.Requeued);
            Rejected += Convert.ToInt32(request.Rejected);
            CallbackHandled += Convert.ToInt32(request.Handled);
            CallbackAnswered += Convert.ToInt32(request.Answered);
            CallbackQueuePegged = true;
        }

        public override bool Credit(IRecord record)
        {
            var credited = base.Credit(record);
            if (record.IsACD())
            {
                // ACD records are reported as credited without touching any counter. The base
                // result is kept only for records that are neither ACD nor SMDR.
                credited = true;
            }
            else if (record.IsSMDR())
            {
                credited = CreditSMDR(record);
            }

            return credited;
        }

        public bool CreditAgentShift(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            // The state's duration is routed by state, states not listed leave everything
            // unchanged, and the method returns true in every case.
            switch (intervalArgs.StateCredited)
            {
                case AgentStates.LogIn:
                    // LogIn durations feed both the total and the maximum. Example: 5, 12 and 8
                    // leave ACDTotalTTA 25 and ACDMaxTTA 12.
                    ACDTotalTTA += intervalArgs.StateDuration;
                    if (intervalArgs.StateDuration > ACDMaxTTA)
                    {
                        ACDMaxTTA = intervalArgs.StateDuration;
                    }
                    break;
                case AgentStates.Held:
                    if (intervalArgs.StatePegCount)
                    {
                        HoldACDCount++;
                    }
                    HoldACDDuration += intervalArgs.StateDuration;
                    break;
                case AgentStates.Worktimer:
                    if (intervalArgs.StatePegCount)
                    {
                        WTCount++;
                    }
                    WTDuration += intervalArgs.StateDuration;
                    // Work timer time also counts as ACD time when the agent's work timer queue
                    // exists and has IncludeWorkTimer set.
                    var worktimerQueue = intervalArgs.Agent.WorktimerQueue;
                    if (worktimerQueue != null && worktimerQueue.IncludeWorkTimer)
                    {
                        ACDDuration += intervalArgs.StateDuration;
                    }
                    break;
                case AgentStates.DND:
                    if (intervalArgs.StatePegCount)
                    {
                        DNDCount++;
                    }
                    DNDDuration += intervalArgs.StateDuration;
                    break;
                case AgentStates.MKB:
                    if (intervalArgs.StatePegCount)
                    {
                        MKBCount++;
                    }
                    MKBDuration += intervalArgs.StateDuration;
                    break;
                case AgentStates.Logout:
                    break;
            }
            return true;
        }

        public override bool Flush(DateTime time)
        {
            // A failed base flush returns false before anything is written.
            if (!base.Flush(time))
            {
                return false;
            }

            // The write happens only when Dirty, and Dirty is cleared only after a successful
            // write. The method returns true even when the write fails.
            if (Dirty && Device.StatisticManager.VoiceDeviceStatStream.UpdateAgentByDeviceStats(this))
            {
                Dirty = false;
            }

            return true;
        }

        protected override bool CreditACD(CallRecordLinking.ConvMetadata call)
        {
            // Conversation crediting applies only when the measured-against device is a queue, and
            // additionally only when the member credits from events.
            if (!(Device is Queue))
            {
                return false;
            }

            var hasCredited = false;
            if (ParentDevice.IsCredittingEventBased && call.IsACDConvForDeviceOnQueue(ParentDevice, Device as Queue, out var conv))
            {
                foreach (var info in conv)
                {
                    if (info.isAcd)
                    {
                        // On Elderix nodes a zero-length ACD leg is not counted; on other node types
                        // it is counted even with zero time.
                        if (info.acdTime > 0 || (Device as Queue).MediaServer.NodeType != NodeTypes.Elderix)
                        {
                            ACDCount++;
                            ACDDuration += info.acdTime;

                            // For a VWM callback, each counted leg also pegs a whole callback: one
                            // offer, one answer, one handled, and its ACD time as callback talk
                            // time.
                            if (call.IsVWMCallback)
                            {
                                CallbackTotalTalkTime += info.acdTime;
                                Offered += 1;
                                CallbackAnswered += 1;
                                CallbackQueuePegged = true;
                                CallbackHandled += 1;
                            }

                            hasCredited = true;
                        }
                    }
                }
            }

            return hasCredited;
        }

        private bool CreditSMDR(IRecord record)
        {
            if (Device == null) return false;

            var smdr = record.SMDRCast();
            if (smdr == null) return false;

            var isAcdCall = false;
            var timeToAns = 0;
            var acdTime = 0;
            var hasCredited = false;
            // The SMDR checks use ParentDevice, the member. The count rises only when the check
            // flags an ACD call, but the duration is added on any match.
            if (smdr.CreditAnswerACD(ParentDevice, ref isAcdCall, ref acdTime, ref timeToAns))
            {
                if (isAcdCall)
                {
                    ACDCount++;
                }
                ACDDuration += acdTime;

                if (smdr.IsVWMCallback)
                {
                    // Talk time is added only when this interval already holds a handled or
                    // answered callback, for example from CreditVWM. Otherwise only the peg flag
                    // is set.
                    if (CallbackHandled != 0 || CallbackAnswered != 0)
                    {
                        CallbackTotalTalkTime += acdTime;
                    }
                    CallbackQueuePegged = true;
                }

                hasCredited = true;
            }
            else if (!smdr.CreditAccountCode(ParentDevice) && smdr.CreditRequeued(ParentDevice, ref isAcdCall))
            {
                // Requeues count only when the parent device is an agent; for other device types the
                // record goes uncredited.
                if (ParentDevice.Type == DeviceTypes.Agent)
                {
                    RequeueCount++;
                    hasCredited = true;
                }
            }
            return hasCredited;
        }
    }
}
