using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using NUnit.Framework.Internal;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
    }
}
