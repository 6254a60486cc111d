/*
 * Gives the partial AgnQueueTests test class an empty parameterless constructor.
 */
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    public partial class AgnQueueTests : OffboardTesterBase
    {
        #region Constructors

        /// <summary>
        /// Adds no setup beyond the implicit OffboardTesterBase constructor call.
        /// </summary>
        public AgnQueueTests()
        {
        }

        #endregion
    }
}
