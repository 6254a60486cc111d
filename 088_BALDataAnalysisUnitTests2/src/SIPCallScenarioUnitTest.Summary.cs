namespace BAL.DataAnalysis.UnitTests2
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.UnitTests.Common;

    /// <summary>
    /// This unit test covers various use cases in the SIP scenarios.
    /// </summary>
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
    }
}
