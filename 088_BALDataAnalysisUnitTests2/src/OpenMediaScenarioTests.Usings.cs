namespace BAL.DataAnalysis.UnitTests2
{
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.Configuration;
    using jaltaRen.Framework.Common.Configuration;
    using jaltaRen.UnitTests.Common;
    using NUnit.Framework;

    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
    }
}
