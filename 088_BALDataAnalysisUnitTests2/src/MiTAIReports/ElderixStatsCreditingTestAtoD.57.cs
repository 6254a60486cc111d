using BusinessAccessProject.DataAccess;
using jaltaRen.BAL.DataAnalysis.Base.Reporting;
using jaltaRen.BAL.DataAnalysis.Utils;
using jaltaRen.Framework.ContactCenterManagement.Framework.Utils;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.ReportTestsCommon;
using System.Dynamic;
using System.Net.Mail;
using System.Net.Mime;
using jaltaRen.BAL.DataAnalysis.MiTAIReports.Elderix;
using BAL.DataAnalysis.UnitTests2.Common;
using ReportStructureObjects.MiTAIReports.Elderix;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{

	}
}
