using BAL.DataAnalysis.UnitTests2.MiTAIReports;
using jaltaRen.BAL.DataAnalysis.MTAI;
using static jaltaRen.BAL.DataAnalysis.MTAI.ElderixStatsCreditingReportGenerator;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
