using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;



namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
