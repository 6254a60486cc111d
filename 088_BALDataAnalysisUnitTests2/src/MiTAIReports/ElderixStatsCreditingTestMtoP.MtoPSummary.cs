using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    /// <summary>
    /// Tests for Elderix Stats Crediting (Mto P)
    /// </summary>
    internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
