using BAL.DataAnalysis;
using System.Dynamic;
using System.Data.SqlClient;
using NUnit.Framework;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Declares no tests of its own; NUnit runs the test methods inherited from
    /// ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
