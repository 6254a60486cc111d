using BAL.DataAnalysis.UnitTests2.MiTAIReports;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
