using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
	}
}
