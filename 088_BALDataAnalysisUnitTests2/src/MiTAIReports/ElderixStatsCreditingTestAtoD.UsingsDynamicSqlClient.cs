using System.Dynamic;

using NUnit.Framework;
using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
