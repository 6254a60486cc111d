/*
 * Event data for a trunk: its VoiceTrunkByPeriodData for one period and the time of the change.
 * The three values are set only through the constructor and exposed read-only.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;

namespace jaltaRen.BAL.DataAnalysis.Statistics.EventArguments
{
    public class TrunkByPeriodChangedEventArgs : EventArgs
    {
        private DateTime m_CurrentTime;
        private Trunk m_Trunk;
        private VoiceTrunkByPeriodData m_Data;

        public VoiceTrunkByPeriodData Data
        {
            get { return m_Data; }
        }


        public DateTime CurrentTime
        {
            get { return m_CurrentTime; }
        }

        public Trunk Trunk
        {
            get { return m_Trunk; }
        }

        /// <summary>
        /// Arguments are stored as given, without null checks.
        /// </summary>
        public TrunkByPeriodChangedEventArgs(DateTime currentTime, Trunk trunk, VoiceTrunkByPeriodData data)
        {
            this.m_CurrentTime = currentTime;
            this.m_Trunk = trunk;
            this.m_Data = data;
        }
    }
}
