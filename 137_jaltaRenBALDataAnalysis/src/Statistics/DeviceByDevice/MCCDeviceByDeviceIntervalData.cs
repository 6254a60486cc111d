using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    /// <summary>
    /// Interval statistics for text-message and chat cases of one device against another; the
    /// counters feed the MCC device-by-device statistics stream when flushed.
    /// </summary>
    public abstract class MCCDeviceByDeviceIntervalData : DeviceByDeviceIntervalData, IMCCDeviceByDeviceIntervalData
    {
        //How many cases were handeld by this agent for this interval 
        private int m_Handled;

        //How many cases did this device complete
        private int m_Completed;

        //How many cases were requeued to this device
        private int m_Requeued;

        //How many cases were handeld and were junk
        private int m_Junk;

        //How many cases were handled but didn't need a reply
        private int m_NoReplyNeeded;

        //How many cases were handled and were replied 
        private int m_RepliedCount;

        /// <summary>
        /// Count only; setting it through AccountCodes marks the interval dirty.
        /// </summary>
        private int m_AccountCodes;

        private int m_HoldCount;

        //How many cases were handled within the short duration
        private int m_ShortDurationCount;

        //How long a case was not in Service
        private int m_TimeToAnswerTotalDurationSecs;

        /// <summary>
        /// Part of the time-to-answer total that fell before the service threshold, kept apart from
        /// the full total.
        /// </summary>
        private int m_TimeToAnswerBeforeServiceThresholdTime;

        //How long a case was in Service
        private int m_TotalDurationSecs;

        //How long was the case with an agent and was completed
        private int m_CompletedDurationSecs;

        //How long the case was put on hold by this agent
        private int m_HoldDurationSecs;

        private int m_TimeToAnswerSpam;

        private int m_TimeToAnswerSpamBeforeServiceThresholdTime;

        /// <summary>
        /// Gets the node family.
        /// </summary>
        public abstract int NodeFamily { get; }

        /// <summary>
        /// Credits the SMDR.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        protected abstract bool CreditSMDR(IRecord record);

        /// <summary>
        /// Offered is reported as the completed count, so it has no backing field and changes only
        /// through Completed.
        /// </summary>
        public int Offered
        {
            get { return Completed; }
        }

        /// <summary>
        /// Every counter setter that sets Dirty makes the next Flush write this interval; Junk,
        /// NoReplyNeeded and Hold do not, so changing only those is not saved until another counter
        /// changes.
        /// </summary>
        public int Handled
        {
            get { return m_Handled; }
            set
            {
                Dirty = true;
                m_Handled = value;
            }
        }

        public int TimeToAnswerTotalDurationSecs
        {
            get { return m_TimeToAnswerTotalDurationSecs; }
            set
            {
                Dirty = true;
                m_TimeToAnswerTotalDurationSecs = value;
            }
        }

        public int TimeToAnswerBeforeServiceThresholdTime
        {
            get { return m_TimeToAnswerBeforeServiceThresholdTime; }
            set
            {
                Dirty = true;
                m_TimeToAnswerBeforeServiceThresholdTime = value;
            }
        }

        public int HandledTotalDurationSecs
        {
            get { return m_TotalDurationSecs; }
            set
            {
                Dirty = true;
                m_TotalDurationSecs = value;
            }
        }

        public int ShortDurationCount
        {
            get { return m_ShortDurationCount; }
            set
            {
                Dirty = true;
                m_ShortDurationCount = value;
            }
        }

        public int Requeued
        {
            get { return m_Requeued; }
            set
            {
                Dirty = true;
                m_Requeued = value;
            }
        }

        public int Completed
        {
            get { return m_Completed; }
            set
            {
                Dirty = true;
                m_Completed = value;
            }
        }

        public int CompletedDurationSecs
        {
            get { return m_CompletedDurationSecs; }
            set
            {
                Dirty = true;
                m_CompletedDurationSecs = value;
            }
        }

        public int HoldDurationSecs
        {
            get { return m_HoldDurationSecs; }
            set
            {
                Dirty = true;
                m_HoldDurationSecs = value;
            }
        }

        /// <summary>
        /// Setting Junk alone does not mark the interval dirty.
        /// </summary>
        public int Junk
        {
            get { return m_Junk; }
            set { m_Junk = value; }
        }

        public int NoReplyNeeded
        {
            get { return m_NoReplyNeeded; }
            set { m_NoReplyNeeded = value; }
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

        /// <summary>
        /// Setting Hold alone does not mark the interval dirty.
        /// </summary>
        public int Hold
        {
            get { return m_HoldCount; }
            set { m_HoldCount = value; }
        }

        public int AccountCodes
        {
            get { return m_AccountCodes; }
            set
            {
                Dirty = true;
                m_AccountCodes = value;
            }
        }

        public int TimeToAnswerSpam
        {
            get { return m_TimeToAnswerSpam; }
            set
            {
                Dirty = true;
                m_TimeToAnswerSpam = value;
            }
        }

        public int TimeToAnswerSpamBeforeServiceThresholdTime
        {
            get
            {
                return m_TimeToAnswerSpamBeforeServiceThresholdTime;
            }
            set
            {
                Dirty = true;
                m_TimeToAnswerSpamBeforeServiceThresholdTime = value;
            }
        }

        public override DataTypes Type
        {
            get { return DataTypes.MCCDeviceByDevice; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MCCDeviceByDeviceIntervalData" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="device">The device.</param>
        /// <param name="parentDevice">The parent device.</param>
        protected MCCDeviceByDeviceIntervalData(DateTime data, Device device, Device parentDevice)
            : base(data, device, parentDevice)
        {}

        /// <summary>
        /// Credits the specified data type.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        public override bool Credit(IRecord record)
        {
            // The base credit always runs first; for MCC records its result is replaced by the
            // derived class's CreditSMDR result rather than combined with it.
            bool credited = base.Credit(record);
            if (RecordHelper.IsMCC(record))
            {
                credited = CreditSMDR(record);
            }
            return credited;
        }

        /// <summary>
        /// Returns false only when the base flush fails; a failed stream update still returns true
        /// but leaves Dirty set, so the same counters are written again on the next flush.
        /// </summary>
        public override bool Flush(DateTime time)
        {
            if (!base.Flush(time))
            {
                return false;
            }

            if (Dirty)
            {
                // Dirty is cleared only after the stream accepts the update.
                if (Device.StatisticManager.VoiceDeviceStatStream.UpdateMCCDeviceByDeviceStats(this))
                {
                    Dirty = false;
                }
            }

            return true;
        }
    }

}
