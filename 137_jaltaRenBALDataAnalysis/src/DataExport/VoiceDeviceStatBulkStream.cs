using jaltaRen.BAL.DataAnalysis.AdvancedInspection;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
    /// <summary>
    /// The statistics stream that Summarize files through when it does not file in real time
    /// (Global.UseRealtimeFilingInsteadOfBulkFiling off), and that CallInfoMgr checks for before it
    /// keeps life-cycle data. Its rows go to SQL as VoiceDeviceStatStream's do, directly rather than
    /// through MSMQ; the per-table bulk files of another version are not written here.
    /// </summary>
    public class VoiceDeviceStatBulkStream : VoiceDeviceStatStream
    {
        public VoiceDeviceStatBulkStream()
            : base(false)
        {
        }

        /// <summary>
        /// The form Summarize uses when advanced inspection runs beside the summarize; the engine
        /// keeps its own tables, so the stream itself is the same.
        /// </summary>
        public VoiceDeviceStatBulkStream(IAdvancedInspectionEngine advancedInspectionEngine)
            : this()
        {
        }
    }
}
