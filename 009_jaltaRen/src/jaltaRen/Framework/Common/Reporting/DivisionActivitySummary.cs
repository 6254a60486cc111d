namespace jaltaRen.Framework.Common.Reporting
{
    /// <summary>
    /// The options of a division activity summary report, as an RDL report request carries them
    /// (RDLReport.DivSummaryOptions); no caller sets or reads any of them yet.
    /// </summary>
    public class DivisionActivitySummary
    {
    }
}
