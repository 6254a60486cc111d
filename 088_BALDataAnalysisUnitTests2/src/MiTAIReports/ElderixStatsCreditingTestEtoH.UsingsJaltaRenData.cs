using System.Dynamic;
using jaltaRen.Framework.Common;
using NUnit.Framework;
using jaltaRen.Data;
using BAL.DataAnalysis;
using jaltaRen.UnitTests;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
	{
	}
}
