/*
 * Drives an offboard agent-state scenario: sets a node, the current agent and the current queue,
 * injects an event sequence and one conversation event, then requests the queue's interval for a
 * start time.
 */
using System;

using NUnit;
using NUnit.Framework;

using Rhino.Mocks;

using jaltaRen.UnitTests.Common;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;


using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        [Test]
        public void BurkenIsOfferedMoreThanOnce()
        {
            this.UseNodeAs(2, "10.47.26.79");

            this.SetCurrentAgentAs(ref fsAgent1, "842", "842@10.60.10.10", "Alex", "Sample");
            this.SetCurrentQueueAs(ref fsQueue1, "800", "800", true);

            // Runs after the agent and queue set-up, so the injected events can use fsAgent1 and
            // fsQueue1.
            InjectBurkenIsOfferedMoreThanOnce();

            // Passes 2, the same number given to UseNodeAs.
            this.InjectConversationEvent(@"{""T"":""2017-09-04T23:47:48"",""ET"":37,""SS"":3}", 2);

            DateTime lfStart = new DateTime(2017, 09, 04, 22, 45, 0);
            fsQueue1.IntervalData.GetCreateInterval(lfStart, false);
        }
    }
}
