/*
 * Checks that logging an agent into and out of an extension flips that extension's ring group
 * status. The test feeds raw PBX records and simulated ACD login and logout events through the
 * inherited injection helpers. It then asserts on agent2 and mRingGroupExtn. The whole cycle runs
 * twice, an hour apart.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public class AgentStateChanges : StatisticTesterBase
    {
        [Test]
        public void AgentLogsIntoExtensionInRingGroup()
        {
            string pbxId = "1";
            DateTime time = new DateTime(2014, 6, 5, 14, 54, 0);
            // Raw records for this PBX are injected in order; the test never asserts on them
            // directly, only on the state they help build.
            InjectRecord(pbxId, "--y145400|63|1|50|7102-|213060316|3015|270|6|0|");
            InjectRecord(pbxId, "--y145407|64|1|50|7102-|213060316|3017|278|11|0|");
            // Logging agent2 into mRingGroupExtn should make both available and clear the
            // extension's ring group flag.
            InjectRecord(sim.CreateACDLogin(time, mRingGroupExtn.ID, agent2.ID, 0));
            Assert.IsTrue(agent2.LoggedIn);
            Assert.AreEqual(agent2.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(mRingGroupExtn.GetOverridingState(), AgentStates.Available);
            Assert.IsFalse(mRingGroupExtn.IsRingGroupExtn);
            InjectRecord(pbxId, "--y145407|65|2|49|7102-|213060316|3019|1300|13|1002|7102|1|");
            InjectRecord(pbxId, "--y145407|66|2|49|2001-|212610604|3019|1300|13|1002|7102|1|");
            InjectRecord(pbxId, "--y145407|68|1|50|2001-|212610604|3015|270|6|0|");
            // The logout comes between the raw records, and afterwards the agent must be logged
            // out and the flag restored.
            InjectRecord(sim.CreateACDLogout(time, mRingGroupExtn.ID, agent2.ID, 0));
            InjectRecord(pbxId, "--y145408|69|1|50|7102-|213060316|3017|278|11|0|");
            Assert.IsFalse(agent2.LoggedIn);
            Assert.AreEqual(agent2.GetOverridingState(), AgentStates.LoggedOut);
            Assert.IsTrue(mRingGroupExtn.IsRingGroupExtn);
            // Moving forward an hour gives the second cycle later timestamps. Here the login falls
            // between the two raw records rather than after both.
            time = time.AddHours(1);
            InjectRecord(pbxId, "--y155400|73|1|50|7102-|213060316|3015|270|6|0|");
            InjectRecord(sim.CreateACDLogin(time, mRingGroupExtn.ID, agent2.ID, 0));
            InjectRecord(pbxId, "--y155407|74|1|50|7102-|213060316|3017|278|11|0|");
            Assert.IsTrue(agent2.LoggedIn);
            Assert.AreEqual(agent2.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(AgentStates.Available, mRingGroupExtn.GetOverridingState());
            Assert.IsFalse(mRingGroupExtn.IsRingGroupExtn);
            InjectRecord(pbxId, "--y155407|75|2|49|7102-|213060316|3019|1300|13|1002|7102|1|");
            InjectRecord(pbxId, "--y155407|76|2|49|2001-|212610604|3019|1300|13|1002|7102|1|");
            InjectRecord(pbxId, "--y155407|78|1|50|2001-|212610604|3015|270|6|0|");
            InjectRecord(sim.CreateACDLogout(time, mRingGroupExtn.ID, agent2.ID, 0));
            InjectRecord(pbxId, "--y155408|79|1|50|7102-|213060316|3017|278|11|0|");
            Assert.IsFalse(agent2.LoggedIn);
            Assert.AreEqual(agent2.GetOverridingState(), AgentStates.LoggedOut);
            Assert.IsTrue(mRingGroupExtn.IsRingGroupExtn);
        }
    }
}
