using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
    }
}
