using NUnit.Framework;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
