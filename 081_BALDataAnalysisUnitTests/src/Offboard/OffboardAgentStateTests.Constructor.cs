/*
 * Gives the test class a public parameterless constructor that adds no setup.
 */
using jaltaRen.UnitTests.Common;

#nullable enable

namespace BAL.DataAnalysis.UnitTests.Offboard {

    public partial class OffboardAgentStateTests : OffboardTesterBase {
        /// <summary>
        /// The implicit base constructor runs before this empty body.
        /// </summary>
        public OffboardAgentStateTests() { }
    }
}
