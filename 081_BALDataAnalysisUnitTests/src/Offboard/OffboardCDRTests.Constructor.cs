/*
 * Gives the partial OffboardCDRTests test class a parameterless constructor that only runs
 * OffboardTesterBase's parameterless constructor.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class OffboardCDRTests : OffboardTesterBase
    {
        public OffboardCDRTests()
            : base()
        {
        }
    }
}
