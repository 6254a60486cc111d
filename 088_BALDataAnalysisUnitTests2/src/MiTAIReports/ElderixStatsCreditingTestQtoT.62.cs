namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
