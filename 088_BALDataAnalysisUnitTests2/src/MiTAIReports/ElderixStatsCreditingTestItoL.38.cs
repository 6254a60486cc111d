using NUnit.Framework;
using jaltaRen.Common.Collections;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.DataProcessing;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement.Elderix;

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
