using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System.Dynamic;
using BAL.DataAnalysis.ReportManager;
using jaltaRen.Framework.Common.DataModels;
using jaltaRen.Framework.DataAccess.BDO;
using jaltaRen.Framework.Report;
using jaltaRen.Framework.ContactCenterManagement;
using BAL.DataAnalysis.RepMngr;
using jaltaRen.Framework.DataAccess;
using BAL.DataAnalysis.ReportManager.MiTAI_Reports;
using jaltaRen.Framework.DataAnalysis.BDO;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {     
    }
}
