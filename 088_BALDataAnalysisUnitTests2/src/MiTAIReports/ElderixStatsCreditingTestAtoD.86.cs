using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Data.Administration.ContactCenterAdministration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.UnitTesting;
using NUnit.Framework;
using NUnit.Framework.Internal;
using jaltaRen.Data.MiTAI;
using jaltaRen.Data.UnitTesting;
using jaltaRen.BAL.DataAnalysis.UnitTests2.MiTAIReports;
using jaltaRen.BAL.DataProcessing;
using jaltaRen.BAL.CallCenterConfiguration;
using jaltaRen.BAL.ReCMessageProcessing.MessageTypes;
using jaltaRen.Configuration;
using ElderixStats = jaltaRen.BAL.DataAnalysis.MiTAI.Elderix.ElderixStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
    }
}
