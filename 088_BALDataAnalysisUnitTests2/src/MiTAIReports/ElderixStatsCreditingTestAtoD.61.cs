using System.Data.SqlClient;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using BAL.DataAnalysis.UnitTests2.Helper;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
	{
	}
}
