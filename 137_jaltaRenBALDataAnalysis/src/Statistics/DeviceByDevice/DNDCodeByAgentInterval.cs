/*
 * Accumulates, for one interval, how many times and for how long an agent used one DND reason
 * code, and saves those totals through the agent's statistics stream. The reason-code device is
 * the primary device and the agent is the parent, both passed to the base interval. Each setter
 * flags the record as dirty, and Flush clears that flag and sets it again when the save does not
 * succeed.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DNDCodeByAgentInterval : DeviceByDeviceIntervalData, IDNDCodeByAgentInterval
    {
        int m_iDNDCount;
        public int DNDCount
        {
            get
            {
                return m_iDNDCount;
            }
            set
            {
                m_iDNDCount = value;
                // Any assignment marks the record dirty, even one that leaves the value unchanged.
                Dirty = true;
            }
        }

        int m_iDNDDuration;
        public int DNDDuration
        {
            get
            {
                return m_iDNDDuration;
            }
            set
            {
                m_iDNDDuration = value;
                Dirty = true;
            }
        }

        private Agent m_Agent;

        public override DataTypes Type
        {
            get { return DataTypes.DNDCodeByAgent;}
        }

        public DNDCodeByAgentInterval(DateTime time, Device dndCode, Device agent)
            : base(time, dndCode, agent)
        {
            // dndCode.Type is read directly, so a null reason-code device fails here, while a
            // device of another type is rejected with an exception.
            if (DeviceTypes.DNDReasonCode != dndCode.Type)
            {
                throw new Exception("DND Device passed in is not a DNDCode Device");
            }
            // The parent is kept as an Agent so Flush can reach its statistics manager; a parent
            // that is not an Agent makes construction throw.
            m_Agent = agent as Agent;
            if (m_Agent == null)
            {
                throw new Exception("Cast for Agent failed");
            }
        }


        public override bool Flush(DateTime time)
        {
            // The dirty flag is cleared before saving and set again if the save fails.
            Dirty = false;
            // && short-circuits, so when the base flush returns false the agent stream update is
            // never attempted.
            bool flushed = base.Flush(time) && 
                m_Agent.StatisticManager.VoiceDeviceStatStream.UpdateDNDCodeByAgent(this);
            if (!flushed)
            {
                Dirty = true;
            }
            return flushed;
        }
        
    }
}
