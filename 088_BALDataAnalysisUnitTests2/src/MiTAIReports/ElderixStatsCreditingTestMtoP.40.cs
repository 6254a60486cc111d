using BAL.DataAnalysis.DataAnalysis;
using NUnit.Framework;
using jaltaRen.UnitTests.Common.PFApplication;
using jaltaRen.UnitTests.Common.PFUser;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
    }
}
