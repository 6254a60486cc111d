/*
 * Adds two NUnit test cases to the partial AgnQueueTests fixture; both bodies are empty, so each
 * passes when run.
 */
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    public partial class AgnQueueTests : OffboardTesterBase
    {

        [Test]
        public void TestSimpleCallQueuedBeforeAgentLogin() { }

        [Test]
        public void TestSimpleCallAbandoned() { }
    }
}
