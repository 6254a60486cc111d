/*
 * Gives the partial test class a parameterless constructor that only runs the base constructor.
 */
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        public SIPCallScenarioTests()
            : base()
        {
        }
    }
}
