using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using jaltaRen.BAL.DataAnalysis.Stream;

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

        /// <summary>
        /// The folder the stream's bulk files go to: the statistics data folder, under which the raw
        /// data files keep their node folders (RawDataFile.GetRootDataDir). Rows go straight to SQL
        /// here, so no bulk file is written to it.
        /// </summary>
        public string CurrentDataFilesDir
        {
            get { return RawDataFile.GetRootDataDir(); }
        }
    }
}
