/*
 * Declares an NUnit fixture, split as a partial class deriving from OffboardTesterBase, with three
 * parameterless test methods for Lync and SIP agent login/logout and a basic non-ACD offboard
 * agent call flow.
 */
using System.Timers;
using NUnit.Framework;
using Rhino.Mocks;
using Rhino.Mocks.Constraints;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    #region Tests
    [TestFixture()]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        [Test]
        public void LyncAgentLoginLogoutTest()
        {
        }

        [Test]
        public void SipAgentLoginLogoutTest()
        {
        }

        [Test]
        public void OffboardAgentBasicNonACDCallflow() 
        {
        }
    }
    #endregion Tests
}
