using jaltaRen.UnitTests.Common;
using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
