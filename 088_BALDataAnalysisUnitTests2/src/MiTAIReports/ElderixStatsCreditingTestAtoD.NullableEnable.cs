using System.Data.SqlClient;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;

#nullable enable

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// The class body is empty, so NUnit runs only the tests this fixture inherits from
    /// ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
