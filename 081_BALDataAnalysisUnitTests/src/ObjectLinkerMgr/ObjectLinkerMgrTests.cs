/*
 * Checks that an ObjectLinkerMgr built with both constructor flags set to true reports
 * AnalyseRecords as true.
 */
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.ObjectLinkerMgr
{
    [TestFixture]
    public class ObjectLinkerMgrTests
    {
        [Test]
        public void TestInitAnalysingRecords()
        {
            var objLinkerMgr = new jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr(true, true);
            Assert.AreEqual(true, objLinkerMgr.AnalyseRecords);
        }
    }
}
