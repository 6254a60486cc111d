using System.Dynamic;

using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Body is empty, so every test here is inherited from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
