using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// NUnit runs every test inherited from ElderixStatsCreditingParent under this fixture.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
