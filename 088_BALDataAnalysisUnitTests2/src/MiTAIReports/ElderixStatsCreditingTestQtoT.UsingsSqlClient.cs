using NUnit.Framework;
using System.Data.SqlClient;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    internal partial class ElderixStatsCreditingTestQtoT: ElderixStatsCreditingParent
    {
        
    }
}
