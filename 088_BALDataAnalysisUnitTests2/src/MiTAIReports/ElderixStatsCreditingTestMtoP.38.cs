using jaltaRen.Common.Configuration;
using jaltaRen.Common.Querying;
using jaltaRen.Common.DataAccess.Providers.SqlClient;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Queries.MiTAIReports;
using System.Dynamic;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using FCManagementBO = jaltaRen.Common.bo.DataAccess.Generated.ContactCenterManagement;
using jaltaRen.BAL.DataAccess.DataAccess.Queries.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {

    }
}
