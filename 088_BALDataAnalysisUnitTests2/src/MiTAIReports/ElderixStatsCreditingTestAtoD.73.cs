using NUnit.Framework;
using jaltaRen.Bal.DataAnalysis;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestKit;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
	}
}
