using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{    
    /// <summary>
    /// Empty fixture; NUnit runs the test methods inherited from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
    }
}
