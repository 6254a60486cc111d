using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using System.Dynamic;
using System.Net.Mail;
using System.Net.Mime;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{

	}
}
