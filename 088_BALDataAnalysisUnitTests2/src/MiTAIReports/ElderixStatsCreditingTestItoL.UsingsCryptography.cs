using System.Dynamic;
using System.Security.Cryptography;

using NUnit.Framework;


using jaltaRen.UnitTests.Common;

using System.Data.SqlClient;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
