using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// This class contains tests pertaining to the production of Elderix view credits.
    /// </summary>
	[TestFixture()]
	internal partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
	{
    }
}
