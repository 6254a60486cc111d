/*
 * Holds one agent shift's key and its login and logout times, and writes them as a tab-separated
 * line followed by the shift's agent key and ID.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using System;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimAgentShiftRow : CSVRow
    {
        public ulong AgentShiftId { get; set; }
        public DateTime LoginTime { get; set; }
        public DateTime LogoutTime { get; set; }
        public VoiceAgentShift OriginalShift { get; set; }
        public bool MatchingLogoutRecordCreated { get; set; }

        /// <summary>
        /// Times use the culture's default DateTime format; OriginalShift and its AssocAgent must
        /// be set before this is called.
        /// </summary>
        public override string ToCSVString()
        {
            return this.AgentShiftId.ToString() + "\t" +
                this.LoginTime.ToString() + "\t" +
                this.LogoutTime.ToString() + "\t" +
                this.OriginalShift.AssocAgent.PKey.ToString() + "\t" +
                this.OriginalShift.AssocAgent.ID;
        }
    }
}
