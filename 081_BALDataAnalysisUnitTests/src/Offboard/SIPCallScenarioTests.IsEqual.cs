/*
 * Adds a private integer equality helper to the partial SIPCallScenarioTests NUnit fixture.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        #region Private methods
        /// <summary>
        /// Returns true only when both values match exactly, e.g. 3 and 3.
        /// </summary>
        private bool IsEqual(int expected, int was)
        {
            return expected == was;
        }

        #endregion
    }
}
