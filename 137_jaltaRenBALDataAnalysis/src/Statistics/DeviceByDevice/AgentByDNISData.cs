/*
 * Accumulates answered ACD and non-ACD counts, durations and times to answer for one agent paired
 * with a DNIS device, exposed as IEmployeeByDNISData. SMDR records go through a two-step check
 * chain, while the CreditACD and CreditNonACD overrides walk the per-leg entries of linked call
 * metadata. Counter setters mark the object Dirty. Flush clears that flag and writes through the
 * employee-by-DNIS stream update once the base flush succeeds.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.DataAccess;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class AgentByDNISData : DeviceByDeviceData, IEmployeeByDNISData
    {
        // Statistics 
        public override DataTypes Type => DataTypes.AgentByDNIS;

        private int m_ACDCount;
        public int ACDCount
        {
            get => m_ACDCount;
            set { m_ACDCount = value; Dirty = true; }
        }

        private int m_ACDDuration;
        public int ACDDuration
        {
            get => m_ACDDuration;
            set { m_ACDDuration = value; Dirty = true; }
        }

        private int m_NonACDCount;
        public int NonACDCount
        {
            get => m_NonACDCount;
            set { m_NonACDCount = value; Dirty = true; }
        }

        private int m_NonACDDuration;
        public int NonACDDuration
        {
            get => m_NonACDDuration;
            set { m_NonACDDuration = value; Dirty = true; }
        }

        /// <summary>
        /// Only answered calls are tracked here, so Offered is ACD plus non-ACD answers. Example: 4
        /// and 1 give 5.
        /// </summary>
        public int Offered => (m_ACDCount + m_NonACDCount);

        private int m_ACDTotalTTAns;
        public int ACDTotalTimeToAnswer
        {
            get => m_ACDTotalTTAns;
            set { m_ACDTotalTTAns = value; Dirty = true; }
        }

        private int m_NonACDTotalTTAns;
        public int NonACDTotalTimeToAnswer
        {
            get => m_NonACDTotalTTAns;
            set { m_NonACDTotalTTAns = value; Dirty = true; }
        }

        public AgentByDNISData(Device agent, Device dnis)
            : base(agent, dnis)
        {
            if (DeviceTypes.Agent != agent.Type)
            {
                throw new Exception("Device is not an Agent");
            }
        }

        public override bool Credit(IRecord record)
        {
            // The base result survives only for records that are neither ACD nor SMDR, because
            // both branches below overwrite it.
            bool isCredited = base.Credit(record);

            if (record.IsACD())
            {
                isCredited = CreditACD(record as IACDRecord);
            }
            else if(record.IsSMDR())
            {
                isCredited = CreditSMDR(record);
            }
            return isCredited;
        }

        public override bool Flush(DateTime time)
        {
            Dirty = false;
            // Dirty is cleared regardless of outcome, and the stream update runs only when
            // base.Flush returns true.
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateEmployeeByDNISData(this);
        }

        private bool CreditACD(IACDRecord record)
        {
            return false;
        }

        /// <summary>
        /// Answered ACD is tried before answered non-ACD, and only the first match is credited.
        /// Counts rise only when stats is true, while durations and times to answer are added on
        /// any match.
        /// </summary>
        private bool CreditSMDR(IRecord record)
        {
            if (Device == null) return false;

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
                ACDTotalTimeToAnswer += timeToAnswer;
                hasCredited = true;
            }
            else if (smdr.CreditAnswerNonACD(Device, ref stats, ref callDuration, ref timeToAnswer))
            {
                if (stats)
                {
                    NonACDCount++;
                }
                NonACDDuration += callDuration;
                NonACDTotalTimeToAnswer += timeToAnswer;
                hasCredited = true;
            }
            return hasCredited;
        }

        protected override bool CreditACD(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // Only legs flagged isAcd count. A leg with zero ACD time is skipped only on Elderix
            // media servers. Example: legs with acdTime 0 and 30 add one count and 30 on Elderix,
            // but two counts and 30 elsewhere.
            if (call.IsACDConvForDevice(Device, out var conv))
            {
                foreach (var info in conv)
                {
                    if (info.isAcd)
                    {
                        if (info.acdTime > 0 || Device.MediaServer.NodeType != NodeTypes.Elderix)
                        {
                            ACDCount++;
                            ACDDuration += info.acdTime;
                            if (info.timeToAnswer > 0)
                            {
                                ACDTotalTimeToAnswer += info.timeToAnswer;
                            }

                            hasCredited = true;
                        }
                    }

                }
            }

            return hasCredited;
        }

        protected override bool CreditNonACD(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // Only legs with positive non-ACD time count, and this path adds no time to answer. If
            // every leg has zero time, the method returns false.
            if (call.IsNonACDConvForDevice(Device, out var conv))
            {
                foreach(var info in conv)
                {
                    if (info.nonAcdTime > 0)
                    {
                        NonACDCount++;
                        NonACDDuration += info.nonAcdTime;
                        hasCredited = true;
                    }
                }
            }

            return hasCredited;
        }
    }
}
