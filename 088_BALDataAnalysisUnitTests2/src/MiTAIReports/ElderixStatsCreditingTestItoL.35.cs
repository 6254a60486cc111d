using BAL.DataAnalysis.UnitTests2.GenericReport.UnattendedCall;
using ClientSideAPIs;
using DAL.DataAnalysis2;
using MiTAIReports;
using MiTAIReports.Attended.Tests;
using NUnit.Framework;
using jaltaRen.AML.Common.ELM;
using jaltaRen.AML.Common.ELM.Statements;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Parser;
using jaltaRen.Framework.Common.BAL.DataAnalysis;
using jaltaRen.Framework.Common.BAL.DataAnalysisStatsShare;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Payroll.BAL.Attributes;
using jaltaRen.UnitTests.Common;
using System.CodeDom;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
