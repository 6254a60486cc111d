/*
 * NUnit test, skipped by its Ignore attribute, that registers two phone extensions on the same
 * site data source and then asserts that GetStats returns a result for this test's own name.
 */
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Data.SqlTypes;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region MtoP calls

    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        #region OutHoldDurationLessThan0 tests

        [Test, Ignore("")]
        public void OutHoldDurationLessThan0_539672()
        {
            #region Setup
            yf.AddExtn(Global.YoursiteDS, "1", "9834258", ExtensionTypes.Phone);
            yf.AddExtn(Global.YoursiteDS, "1", "6766922", ExtensionTypes.Phone);

            // The name comes from reflection, so renaming the method changes the value passed to
            // GetStats.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            #endregion 

            Assert.IsNotNull(GetStats(testName));

            string msg = string.Format("CallScenarioCrediting.{0}", testName);
        }
        #endregion OutHoldDurationLessThan0 tests
    }
    #endregion MtoP calls
}
