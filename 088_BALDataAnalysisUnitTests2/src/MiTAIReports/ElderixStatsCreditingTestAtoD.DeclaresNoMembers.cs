using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Declares no members, so every test it runs comes from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

    }
}
