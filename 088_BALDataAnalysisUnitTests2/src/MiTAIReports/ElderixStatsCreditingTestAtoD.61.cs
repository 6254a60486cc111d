using System.Data.SqlClient;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
	}
}
