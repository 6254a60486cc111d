using System.Dynamic;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.UnitTests;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	/// <summary>
	/// Declares no tests or setup of its own, so everything NUnit runs here comes from
	/// ElderixStatsCreditingParent; the class is empty and exists only to make NUnit run that
	/// parent's tests.
	/// </summary>
	[TestFixture]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
	}
}
