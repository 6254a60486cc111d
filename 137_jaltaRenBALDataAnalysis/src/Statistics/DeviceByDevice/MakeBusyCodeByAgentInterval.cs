/*
 * Accumulates, for one interval, the count and total duration of one make-busy reason code used by
 * one agent, and saves them through the agent's statistics stream. The reason-code device is
 * primary and the agent is the parent. Each setter marks the record dirty, and Flush restores that
 * flag whenever the save does not complete.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class MakeBusyCodeByAgentInterval : DeviceByDeviceIntervalData, IMakeBusyCodeByAgentInterval
    {
        int m_iMkBCount;
        public int MkBCount
        {
            get
            {
                return m_iMkBCount;
            }
            set
            {
                m_iMkBCount = value;
                // Marking dirty happens on every assignment, including one that does not change
                // the value.
                Dirty = true;
            }
        }

        int m_iMkBDuration;
        public int MkBDuration
        {
            get
            {
                return m_iMkBDuration;
            }
            set
            {
                m_iMkBDuration = value;
                Dirty = true;
            }
        }

        private Agent m_Agent;

        public override DataTypes Type
        {
            get { return DataTypes.MakeBusyCodeByAgent; }
        }

        public MakeBusyCodeByAgentInterval(DateTime time, Device mkBCode, Device agent)
            : base(time, mkBCode, agent)
        {
            // The code device's Type is read directly, so it must be non-null; any type other than
            // a make-busy reason code is rejected with an exception.
            if (DeviceTypes.MakeBusyReasonCode != mkBCode.Type)
            {
                throw new Exception("MakeBusy Device passed in is not a MakeBusyCode Device");
            }
            // The agent reference is needed by Flush to reach its statistics stream; a parent that
            // is not an Agent fails construction instead of failing later in Flush.
            m_Agent = agent as Agent;
            if (m_Agent == null)
            {
                throw new Exception("Cast for Agent failed");
            }
        }


        public override bool Flush(DateTime time)
        {
            // The dirty flag is cleared first and set again if the save fails. The agent stream
            // save runs only when the base flush succeeds.
            Dirty = false;
            bool flushed = base.Flush(time) && m_Agent.StatisticManager.VoiceDeviceStatStream.UpdateMakeBusyCodeByAgent(this);
            if (!flushed)
            {
                Dirty = true;
            }
            return flushed;
        }
    }
}
