/*
 * Declares an empty public scenario test base class that inherits all of its members from
 * TestsBase.
 */
using BAL.DataAnalysis.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.BusinessCode;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2
{
    public class MCCScenarioTestsBase : TestsBase
    {
    }
}
