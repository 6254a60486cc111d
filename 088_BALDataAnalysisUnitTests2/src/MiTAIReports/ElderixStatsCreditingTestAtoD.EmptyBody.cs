using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Empty body: NUnit runs the test methods inherited from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
