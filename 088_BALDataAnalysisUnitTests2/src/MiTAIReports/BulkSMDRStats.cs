namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// The stats type of the "MIA Programming" scenarios (ElderixStatsCreditingTestItoL's M_BULK_*):
    /// the bulk SMDR counters they name (BULK_*, SMDR_*, IMDR_*, AA_*, MISC_SYST_*). The fixtures name
    /// only the type, which RunTest checks the credited call against; no part credits such stats.
    /// </summary>
    public class BulkSMDRStats
    {
    }
}
