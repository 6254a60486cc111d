using System.Dynamic;
using BAL.DataAnalysis;
using jaltaRen.BAL;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
