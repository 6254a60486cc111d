using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Utilities;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestItoL: ElderixStatsCreditingParent
    {
    }
}
