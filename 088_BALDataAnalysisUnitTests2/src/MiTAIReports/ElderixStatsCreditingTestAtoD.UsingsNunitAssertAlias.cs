using NunitAssert = NUnit.Framework.Assert;
using NUnit.Framework;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Declares no tests of its own; every case it runs is inherited from
    /// ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
