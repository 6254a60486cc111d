/*
 * Accumulates call statistics for one ANI device paired with a DNIS device: answered ACD and
 * non-ACD counts and durations, abandons, interflows, and their summed times. Credit sends SMDR
 * records through a chain of SMDR checks. The CreditACD, CreditNonACD and CreditAbandoned
 * overrides read linked call metadata instead. Every counter setter marks the object Dirty, and
 * Flush clears that flag and writes the whole object to the voice device statistics stream once
 * the base flush succeeds.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.CallControl.Events;
using jaltaRen.DataAccess;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class ANIByDNISData : DeviceByDeviceData
    {
        // Statistics 
        public override DataTypes Type => DataTypes.ANIByDNIS;

        private int m_ACDCount;
        /// <summary>
        /// The setter sets Dirty, so an increment through the property such as ACDCount++ also
        /// flags the object for the next Flush. Every counter below follows the same pattern.
        /// </summary>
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

        private int m_ACDAbandonCount;
        public int ACDAbandonCount
        {
            get => m_ACDAbandonCount;
            set { m_ACDAbandonCount = value; Dirty = true; }
        }

        private int m_NonACDAbandonCount;
        public int NonACDAbandonCount
        {
            get => m_NonACDAbandonCount;
            set { m_NonACDAbandonCount = value; Dirty = true; }
        }

        private int m_InterflowCount;
        public int InterflowCount
        {
            get => m_InterflowCount;
            set { m_InterflowCount = value; Dirty = true; }
        }

        private int m_TotalTTInt;
        public int TotalTimeToInterflow
        {
            get => m_TotalTTInt;
            set { m_TotalTTInt = value; Dirty = true; }
        }

        /// <summary>
        /// Derived on each read and never stored, so reading it does not set Dirty. Example: 3 ACD
        /// answers, 2 non-ACD answers, 1 ACD abandon, 0 non-ACD abandons and 1 interflow give 7.
        /// </summary>
        public int Offered => (m_ACDCount + m_NonACDCount + m_ACDAbandonCount + m_NonACDAbandonCount + m_InterflowCount);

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

        private int m_ACDTotalTTAbd;
        public int ACDTotalTimeToAbandon
        {
            get => m_ACDTotalTTAbd;
            set { m_ACDTotalTTAbd = value; Dirty = true; }
        }

        private int m_NonACDTotalTTAbd;
        public int NonACDTotalTimeToAbandon
        {
            get => m_NonACDTotalTTAbd;
            set { m_NonACDTotalTTAbd = value; Dirty = true; }
        }

        private ANIDigits m_ANI;

        public ANIByDNISData(Device ani, Device dnis)
            : base(ani, dnis)
        {
            // The type is checked before the cast. A device of another type fails with the first
            // exception. An ANI-typed device that is not an ANIDigits makes the as-cast yield null
            // and fails with the second.
            if (DeviceTypes.ANI == ani.Type)
            {
                m_ANI = ani as ANIDigits;
            }
            else
            {
                throw new Exception("Device is not an ANI");
            }

            if (m_ANI == null)
            {
                throw new Exception("ANI Device is Null");
            }
        }

        #region Public Methods
        public override bool Credit(IRecord record)
        {
            // The base credit runs for every record, but its result is returned only when the
            // record is neither ACD nor SMDR, because both branches below replace it.
            bool isCredited = base.Credit(record);

            if (record.IsACD())
            {
                isCredited = CreditACD(record as IACDRecord);
            }
            else if (record.IsSMDR())
            {
                isCredited = CreditSMDR(record);
            }
            return isCredited;
        }

        public override bool Flush(DateTime time)
        {
            Dirty = false;
            // Dirty is cleared first in every case, and && short-circuits, so the stream update
            // runs only when base.Flush returns true.
            return base.Flush(time) && Device.StatisticManager.VoiceDeviceStatStream.UpdateANIByDNISData(this);
        }
        #endregion

        #region Private Methods

        private bool CreditACD(IACDRecord record)
        {
            return false;
        }

        /// <summary>
        /// The SMDR checks run in a fixed order (answered ACD, answered non-ACD, abandoned,
        /// interflowed), and only the first match is credited, so one record lands in at most one
        /// bucket.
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
            // Counts rise only when the check reports stats true, but duration and time to answer
            // are added on any match.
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
            else if (smdr.CreditAbandonned(Device, ref stats, ref callDuration))
            {
                // The stats flag is not read in this branch. The bucket comes from the record's
                // IsACDCall, and the call duration serves as the time to abandon.
                if (smdr.IsACDCall)
                {
                    ACDAbandonCount++;
                    ACDTotalTimeToAbandon += callDuration;
                }
                else
                {
                    NonACDAbandonCount++;
                    NonACDTotalTimeToAbandon += callDuration;
                }
                hasCredited = true;
            }
            else if (smdr.CreditInterflowed(Device, ref stats, ref callDuration))
            {
                InterflowCount++;

                // An external ring group overflow uses the parser's time to answer, while an
                // internal one or a non-ring-group interflow uses the call duration. Any other
                // ring group overflow adds 0 but is still counted. Example: external,
                // TimeToAnswerSecs 12, duration 40 adds 12.
                var timeToInterflow = 0;
                if (smdr.IsExternalRingGroupOverflowCall)
                {
                    timeToInterflow = smdr.Parser.TimeToAnswerSecs;
                }
                else if (smdr.IsInternalRingGroupOverflowCall || !smdr.IsRingGroupOverflowCall)
                {
                    timeToInterflow = callDuration;
                }

                TotalTimeToInterflow += timeToInterflow;
                hasCredited = true;
            }
            return hasCredited;
        }

        protected override bool CreditACD(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // The queue is the one the metadata links to this device. On a match the count always
            // rises, while time to answer is added only when positive.
            if (call.IsACDConvForDeviceOnQueue(Device, call.GetQueueForDevice(Device), out var reason, out var acdTime, out var timeToAnswer))
            {
                ACDCount++;
                ACDDuration += acdTime;
                if (0 < timeToAnswer)
                {
                    ACDTotalTimeToAnswer += timeToAnswer;
                }
                hasCredited = true;
            }

            return hasCredited;
        }

        protected override bool CreditNonACD(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // A match is reported as credited even when nonAcdTime is 0, but then nothing is
            // recorded. Example: nonAcdTime 0 and timeToAnswer 5 return true with every counter
            // unchanged.
            if (call.IsNonACDConvForDevice(Device, out var reason, out var nonAcdTime, out var timeToAnswer))
            {
                if (nonAcdTime > 0)
                {
                    NonACDCount++;
                    NonACDDuration += nonAcdTime;
                    if (timeToAnswer > 0)
                    {
                        NonACDTotalTimeToAnswer += timeToAnswer;
                    }
                }
                hasCredited = true;
            }

            return hasCredited;
        }

        protected override bool CreditAbandoned(CallRecordLinking.ConvMetadata call)
        {
            var hasCredited = false;
            // Each abandon entry for the device's queue counts separately and adds its queued
            // time, with the bucket chosen from call.IsACD for all entries alike. A null or empty
            // list returns false.
            if (call.IsAbandonedForQueue(call.GetQueueForDevice(Device), out var info) && info != null)
            {
                foreach (var abdInfo in info)
                {
                    if (call.IsACD)
                    {
                        ACDAbandonCount++;
                        ACDTotalTimeToAbandon += abdInfo.mTimeQueued;
                    }
                    else
                    {
                        NonACDAbandonCount++;
                        NonACDTotalTimeToAbandon += abdInfo.mTimeQueued;
                    }

                    hasCredited = true;
                }
            }
            return hasCredited;
        }
        #endregion
    }
}
