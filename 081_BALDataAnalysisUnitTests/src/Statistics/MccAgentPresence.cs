/*
 * Checks the presence data of two MCC agents supplied by AGPTesterBase: emailAgentForEmail and
 * emailAgentForHybrid. Before any join, each agent must report itself absent from every group in
 * its AgentGrps. The individual-join tests walk AgentGrps one group at a time. For each group they
 * assert the agent is absent, join that group's ID alone, assert it is present, leave, and assert
 * it is absent again. Because the agent leaves each group before the loop moves on, every group
 * starts its check from the absent state. The JoinAll tests have empty bodies.
 */
namespace BAL.DataAnalysis.UnitTests.Statistics
{
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
    using jaltaRen.UnitTests.Common;
    using NUnit.Framework;
    using Rhino.Mocks;

    // Test fixture for MccAgentPresence
    // Presense data for agents changes when the agent is in email/chat/social groups
    // The intent of this test fixture is to confirm that the presense data is being set/unset correctly.
    [TestFixture]
    public class MccAgentPresence : AGPTesterBase
    {
        [Test]
        public void EmailAgentForEmail_NotPresent_BeforeLogin()
        {
            // The agent is copied into a local only for use in the loop and in the failure
            // messages, which show its ID and the group.
            MCCAgent emailAgentForEmail = this.emailAgentForEmail;
            foreach (var kvp in emailAgentForEmail.AgentGrps)
            {
                // If AgentGrps is empty the loop runs zero times and the test passes without any
                // assertion.
                Assert.IsFalse(emailAgentForEmail.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} before login", emailAgentForEmail.ID, kvp.Value);
            }
        }

        [Test]
        public void EmailAgentForEmail_Present_AfterIndividualJoin()
        {
            MCCAgent emailAgentForEmail = this.emailAgentForEmail;
            foreach (var kvp in emailAgentForEmail.AgentGrps)
            {
                Assert.IsFalse(emailAgentForEmail.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} before join command", emailAgentForEmail.ID, kvp.Value);
                // CreditJoinGroups takes an array of group IDs. Passing a single ID tests presence
                // for this group alone.
                emailAgentForEmail.CreditJoinGroups(new string[] { kvp.Value.ID });
                Assert.IsTrue(emailAgentForEmail.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be present in group {1} after join command", emailAgentForEmail.ID, kvp.Value);
                // Leaving here returns this group to absent, so presence does not carry into later
                // assertions.
                emailAgentForEmail.CreditLeaveGroups(new string[] { kvp.Value.ID });
                Assert.IsFalse(emailAgentForEmail.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} after leave command", emailAgentForEmail.ID, kvp.Value);
            }
        }

        [Test]
        public void EmailAgentForEmail_Present_AfterJoinAll_1()
        {

        }

        [Test]
        public void EmailAgentForEmail_Present_AfterJoinAll_2()
        {

        }

        [Test]
        public void EmailAgentForHybrid_NotPresent_BeforeLogin()
        {
            // Same absent-before-login check as for emailAgentForEmail, applied to the hybrid
            // agent's groups.
            MCCAgent emailAgentForHybrid = this.emailAgentForHybrid;
            foreach (var kvp in emailAgentForHybrid.AgentGrps)
            {
                Assert.IsFalse(emailAgentForHybrid.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} before login", emailAgentForHybrid.ID, kvp.Value);
            }
        }

        [Test]
        public void EmailAgentForHybrid_Present_AfterIndividualJoin()
        {
            MCCAgent emailAgentForHybrid = this.emailAgentForHybrid;
            foreach (var kvp in emailAgentForHybrid.AgentGrps)
            {
                Assert.IsFalse(emailAgentForHybrid.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} before join command", emailAgentForHybrid.ID, kvp.Value);
                // Same join, check and leave cycle as the email-agent test, one group ID at a
                // time.
                emailAgentForHybrid.CreditJoinGroups(new string[] { kvp.Value.ID });
                Assert.IsTrue(emailAgentForHybrid.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be present in group {1} after join command", emailAgentForHybrid.ID, kvp.Value);
                emailAgentForHybrid.CreditLeaveGroups(new string[] { kvp.Value.ID });
                Assert.IsFalse(emailAgentForHybrid.PresenceData.IsPresentIn(kvp.Value), "Expected agent {0} to be absent from group {1} after leave command", emailAgentForHybrid.ID, kvp.Value);
            }
        }

        [Test]
        public void EmailAgentForHybrid_Present_AfterJoinAll_1()
        {

        }

        [Test]
        public void EmailAgentForHybrid_Present_AfterJoinLeaveAll_2()
        {

        }
    }
}
