using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
