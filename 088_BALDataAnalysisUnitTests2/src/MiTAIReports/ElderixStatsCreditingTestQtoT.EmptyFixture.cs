using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Empty fixture: NUnit runs the test methods inherited from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
