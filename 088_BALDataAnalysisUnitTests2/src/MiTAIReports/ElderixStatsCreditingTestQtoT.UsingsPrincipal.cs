using NUnit.Framework;
using jaltaRen.Framework.Common;
using System.Security.Principal;

using Assert = NUnit.Framework.Assert;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Empty fixture; every test it runs comes from ElderixStatsCreditingParent.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
    }
}
