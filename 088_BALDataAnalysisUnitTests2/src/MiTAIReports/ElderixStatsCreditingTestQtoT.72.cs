using System.Dynamic;
using BAL.DataAnalysis.BL.SQL;
using BAL.DataAnalysis.UnitTests.Common;
using Framework.ContactCenterManagement.BO;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.BL;
using jaltaRen.BAL.DataAnalysis.BL.XL;
using jaltaRen.UnitTests.Common.XL;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.BL;
using jaltaRen.Framework.Common.BO;
using jaltaRen.Framework.Common.BO.Util;
using Framework.ContactCenterManagement.BL;
using Framework.Cacheing;
using BAL.DataAnalysis.BL;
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
