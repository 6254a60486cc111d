using System.Dynamic;
using System.Security.Cryptography;

using NUnit.Framework;

using BAL.DataAnalysis.UnitTests.Fixtures;

using ASTDataAccessLayer;
using CommonLibrary;
using BusinessAccessLayer;
using jaltaRen.UnitTests.Common;

using System.Data.SqlClient;
using BAL.DataAnalysis.UnitTests.ClusterPayLoadFrameWork;
using BAL.DataAnalysis.UnitTests.MiTAIReports.TemplateTestData;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
