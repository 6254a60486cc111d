using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Fixture has no tests yet; it only inherits the OffboardTesterBase setup, so it runs and
    /// passes with nothing to check.
    /// </summary>
    [TestFixture]
    public partial class AgnTransferTests : OffboardTesterBase
    { }
}
