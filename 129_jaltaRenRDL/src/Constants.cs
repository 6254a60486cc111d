/*
 * Shared compile-time values: data set names, stored procedure names and two float sizes. These
 * are const, so C# copies their values into each calling assembly at build time. Changing one
 * therefore means rebuilding every project that uses it.
 */
namespace jaltaRen.RDL
{
    public class Constants
    {
        public const string C_REPORT_DATA = "ReportData";
        public const string C_MULTIMATRIX_DS = "MultiMatrixDS";
        public const string C_REPORT_TOTALDATA = "ReportTotalData";
        public const string C_PROC_VOICE_DEVICE_BY_PERIOD = "proc_Reporting_FlexibleReports_VoiceDeviceByPeriod";
        public const string C_PROC_VOICE_DEVICE_BY_DEVICE = "proc_Reporting_FlexibleReports_VoiceDeviceByDevice";
        public const string C_PROC_VOICE_ANSWERING_POINTS = "proc_Reporting_Voice_AnsweringPoints";
        public const string C_PROC_VOICE_TRACE = "proc_Reporting_FlexibleReports_VoiceTrace";
        public const string C_PROC_VOICE_AGENTSUMMARY = "proc_Reporting_FlexibleReports_VoiceAgentSummary";
        public const float C_NUMBER_OF_PIXELS_INLANDSCAPE = 792;
        public const float C_TOMBSTONE_SIZE = 1000;        
        public const string atemp = "test";
    }
}
