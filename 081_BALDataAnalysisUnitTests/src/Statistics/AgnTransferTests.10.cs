using BAL.DataAnalysis.Stream;
using DAL.Services;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.AvayaEvents;
using jaltaRen.BAL.DataAnalysis.RunningStatistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.PFBase;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using Plugins = jaltaRen.Framework.Common.Plugins;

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
