using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
