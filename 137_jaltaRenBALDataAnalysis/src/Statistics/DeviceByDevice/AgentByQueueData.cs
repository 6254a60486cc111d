/*
 * Accumulates ACD answers, durations, times to answer and requeues for one agent or extension on
 * one queue, and can add work timer time to ACD duration. Credit sends SMDR records to CreditSMDR,
 * while the CreditACD and CreditRequeued overrides read linked call metadata. The SMDR path
 * returns false whenever either device credits from events. Flush clears Dirty and writes through
 * the device-by-device stream update after a successful base flush.
 */
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using jaltaRen.DataAccess;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class AgentByQueueData : DeviceByDeviceData, IStandardDeviceByDeviceData
    {
        #region Properties

        private int m_iACDCount = 0;
        public int ACDCount
        {
            get => m_iACDCount;
            set { m_iACDCount = value; Dirty = true; }
        }

        private int m_iACDDuration = 0;
        public int ACDDuration
        {
            get => m_iACDDuration;
            set { m_iACDDuration = value; Dirty = true; }
        }

        private int m_iACDTimeToAns = 0;
        public int ACDTimeToAns
        {
            get => m_iACDTimeToAns;
            set { m_iACDTimeToAns = value; Dirty = true; }
        }

        private int m_iRequeueCount = 0;
        public int RequeueCount
        {
            get => m_iRequeueCount;
            set { m_iRequeueCount = value; Dirty = true; }
        }
        #endregion

        public AgentByQueueData(Device member, Device queue)
            : base(member, queue)
        {
            // Members may be agents or voice extensions. The queue argument is not type-checked
            // here, and CreditACD casts it to Queue.
            if (DeviceTypes.Agent != member.Type && DeviceTypes.VoiceExtension != member.Type)
            {
                throw new Exception("Device passed in is not an agent or extension");
            }
        }

        public override bool Credit(IRecord record)
        {
            var credited = base.Credit(record);

            if (record.IsSMDR())
            {
                credited = CreditSMDR(record);
            }
            return credited;

        }

        public override bool Flush(DateTime time)
        {
            Dirty = false;
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateDeviceByDevice(this);
        }

        protected override bool CreditACD(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // ACDCount counts crediting lines, not legs. Qualifying legs are grouped by
            // CreditingLine, each named line counts once, and legs with a null or empty line each
            // count. Example: legs on lines A, A, B and two unnamed ones add 1+1+2=4, while the
            // loop below adds duration over all five.
            if (call.IsACDConvForDeviceOnQueue(Device, ParentDevice as Queue, out var conv))
            {
                //Which line did we credit the call on??
                //Credit the ACD on the correct line
                var lineAcd = conv.Where(c => c.isAcd && (c.acdTime > 0 || (ParentDevice as Queue).MediaServer.NodeType != NodeTypes.Elderix))
                    .GroupBy(info => info.CreditingLine)
                    .Select(group => new {Key = group.Key, Count = string.IsNullOrEmpty(group.Key) ? group.Count() : 1});

                ACDCount += lineAcd.Sum(c => c.Count);

                foreach (var info in conv)
                {
                    if (info.isAcd)
                    {
                        if (info.acdTime > 0 || (ParentDevice as Queue).MediaServer.NodeType != NodeTypes.Elderix)
                        {
                            ACDDuration += info.acdTime;

                            if (info.timeToAnswer > 0)
                            {
                                ACDTimeToAns += info.timeToAnswer;
                            }
                            hasCredited = true;
                        }
                    }
                }
            }
            return hasCredited;
        }

        protected override bool CreditRequeued(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // A requeue is credited only when both the member and the queue show as requeued, and
            // the count added is the member's.
            if (call.IsRequeuedDevice(Device, out var count) && call.IsRequeuedDevice(ParentDevice, out _))
            {
                RequeueCount += count;
                hasCredited = true;
            }

            return hasCredited;
        }

        private bool CreditSMDR(IRecord record)
        {
            if (Device == null) return false;

            if (Device.IsCredittingEventBased || ParentDevice.IsCredittingEventBased) return false;

            var smdr = record.SMDRCast();
            if (smdr == null) return false;

            int callDuration = 0;
            int timeToAnswer = 0;
            bool stats = false;
            var hasCredited = false;
            if (smdr.CreditAnswerACD(Device, ref stats, ref callDuration, ref timeToAnswer))
            {
                if (stats)
                {
                    ACDCount++;
                }
                ACDDuration += callDuration;
                if (0 < timeToAnswer)
                {
                    ACDTimeToAns += timeToAnswer;
                }
                hasCredited = true;
            }
            else if (smdr.CreditRequeued(Device, ref stats))
            {
                if (stats)
                {
                    RequeueCount++;
                    hasCredited = true;
                }
            }
            return hasCredited;
        }

        public bool CreditAgentShift(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            // Only work timer intervals matter. The time counts as ACD when the queue includes
            // work timer and the agent's extension is missing or last took an ACD call. The
            // midnight start date is set to the interval date even when no time is added.
            if (intervalArgs.StateCredited == AgentStates.Worktimer)
            {
                var queue = ParentDevice as Queue;
                var agent = Device as Agent;
                if (agent != null)
                {
                    var extn = agent.AssocExtn as VoiceExtn;
                    if (queue != null && queue.IncludeWorkTimer)
                    {
                        if (extn == null || extn.LastAcdCallType == AcdCallType.Acd)
                        {
                            ACDDuration += intervalArgs.StateDuration;
                        }
                    }
                }
                m_MidnightStartDate = intervalArgs.Interval.IntervalTime.Date;
            }

            return true;
        }
    }
}
