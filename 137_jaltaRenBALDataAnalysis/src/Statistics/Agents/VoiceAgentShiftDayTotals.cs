/*
 * Day-total shift statistics for one voice agent. The agent is read through its VoiceAgentShifts
 * collection, and the reported device is the agent's associated extension. The constructor
 * captures that extension and chooses full or null transfer/conference calculations from a global
 * setting. ResetStats clears login, logout and extension when the agent is not logged in, before
 * the base reset runs.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class VoiceAgentShiftDayTotals : AgentShiftDayTotals
    {
        /// <summary>
        /// The shifts collection is the source both for Agent and for the logged-in test in
        /// ResetStats.
        /// </summary>
        private readonly VoiceAgentShifts m_AgentShifts = null;

        public override jaltaRen.BAL.DataAnalysis.Devices.Agent Agent
        {
            get { return m_AgentShifts.Agent; }
        }

        public override Device GetDevice()
        {
            if (AssocAgent == null)
                return null;
            else return AssocAgent.AssocExtn;
        }

        public VoiceAgentShiftDayTotals(DateTime time, VoiceAgentShifts agentShifts)
            : base(time, agentShifts)
        {
            m_AgentShifts = agentShifts;
            m_Extn = AssocAgent.AssocExtn;

            // The setting is read once, at construction time.
            transConfExtendedCalculations = StatisticGlobal.Settings.IsTransConfExtendedCalculations 
                                                ? (ITransConfExtendedCalculations) new TransConfExtendedCalculations(AssocAgent) 
                                                : new NullTransConfExtendedCalculations();
        }

        public override bool ResetStats()
        {
            // Locking this makes the clearing and the base reset a single step for any other code
            // that locks the same object.
            lock (this)
            {
                // Reset login / logout time to n/a if the agent is not logged in.
                if ( !this.m_AgentShifts.IsLoggedIn(this.Agent.ACDTimeByMediaUsingAssocExtn) )
                {
                    m_Login = System.DateTime.MinValue;
                    m_Logout = System.DateTime.MinValue;
                    m_Extn = null;
                }
                base.ResetStats();
            }
            return true;
        }
    }
}
