/*
 * Unknown is last at 5, so an unassigned value is EnterpriseServer, not Unknown.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public enum Container
    {
        EnterpriseServer,
        SuperAuditor,
        Summarize,
        AcdInspector,
        SmdrInspector,
        Unknown
    }
}
