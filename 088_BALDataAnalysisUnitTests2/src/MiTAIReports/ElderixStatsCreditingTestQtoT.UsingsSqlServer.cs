using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using System.Dynamic;
using System.Data.Sql;
using Microsoft.SqlServer.Server;
using jaltaRen.Framework.Common;
using jaltaRen.Security;
using jaltaRen.Framework.ContactCenterManagement;
using BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	/// <summary>
	/// Declares no members of its own, so every test it runs comes from
	/// ElderixStatsCreditingParent. The [TestFixture] attribute makes NUnit run those inherited
	/// tests under this class.
	/// </summary>
	[TestFixture]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
	}
}
