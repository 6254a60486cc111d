using jaltaRen.UnitTests.Common;
using System.Data.SqlClient;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.ContactCenterReports.MiTAI;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using MiTAIDALDataContext = jaltaRen.Framework.ContactCenterManagement.dcCallDesignerStatsElderix2DataContext;
using Flow = jaltaRen.BAL.DataAnalysis.CallDesignerStats.Flow2Service_ListClass;
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
