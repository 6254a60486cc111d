#region using

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;

#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
