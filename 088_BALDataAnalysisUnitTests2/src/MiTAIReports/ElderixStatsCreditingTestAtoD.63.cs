using System.Dynamic;
using NUnit.Framework;
using BAL.DataAnalysis.UnitTests2.Common;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
