using System.Dynamic;
using FWK = jaltaRen.Framework.Common;
using FWT = jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// NUnit runs tests inherited from ElderixStatsCreditingParent here; the class needs
    /// TestFixture and no abstract modifier to be discovered.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD :
        ElderixStatsCreditingParent
    {
    }
}
