/*
 * Tests that a DND reason code requested for an agent ends up on the agent's current state, on the
 * extension and on the extension's current state. PreDBLoad adds reason codes with IDs "1" and "2"
 * to the data source, and PostInit looks up the same two IDs through m_stats and fails if either
 * is missing. Each test injects an ACD login, a set-DND request naming a reason, and then records
 * that follow it. VerifyDNDCodeInAgentAndExtn then compares all three places with the expected
 * code.
 */
namespace BAL.DataAnalysis.UnitTests.Statistics
{
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Stream;
    using jaltaRen.UnitTests.Common;
    using NUnit.Framework;
    using System;

    [TestFixture]
    public class DNDReasonCodeTests : StatisticTesterBase
    {
        #region SetUp
        /// <summary>
        /// The DNDCode objects loaded in PostInit for IDs "1" and "2", used as the expected values
        /// in both tests.
        /// </summary>
        private DNDCode dndCode1;
        private DNDCode dndCode2;
        #endregion

        #region Test Methods
        [Test]
        public void DNDReasonCodePopulatedForAgentAndExtension()
        {
            DateTime time; // In order to stay below 86400 seconds from startTime
            DateTime startTime = DateTime.Now.Date;   // restrict to this date
            time = startTime.AddHours(8);
            InjectRecord("1", sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // The request names reason 1 before the ACD set-DND record, so after that record the
            // agent and extension are expected to hold dndCode1.
            InjectRecord("1", sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 1, "", ""));
            InjectRecord("1", sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));

            VerifyDNDCodeInAgentAndExtn(dndCode1);
        }

        [Test]
        public void SetDNDRequestWhileAlreadyInDNDChangesReasonCode()
        {
            DateTime time; // In order to stay below 86400 seconds from startTime
            DateTime startTime = DateTime.Now.Date;   // restrict to this date
            time = startTime.AddHours(8);
            InjectRecord("1", sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            InjectRecord("1", sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 1, "", ""));
            InjectRecord("1", sim.CreateACDSetDND(time, extn.ID, agent.ID, 0));

            // A second request naming reason 2, with no new set-DND record after it, must replace
            // the reason already held while in DND.
            InjectRecord("1", sim.CreateMiTAIAgentSetDNDRequest(time, extn.ID, agent.ID, 2, "", ""));

            VerifyDNDCodeInAgentAndExtn(dndCode2);
        }

        private void VerifyDNDCodeInAgentAndExtn(DNDCode expected)
        {
            // All three holders of the reason must match, because the agent state and the
            // extension state are checked separately.
            Assert.AreEqual(expected, agent.AgentNow.IfDNDThisIsTheReason, "AgentNow has wrong DND reason code");
            Assert.AreEqual(expected, extn.DNDCode, "Extension has wrong DND reason code");
            Assert.AreEqual(expected, extn.ExtensionNow.IfDNDThisIsTheReason, "ExtensionNow has wrong DND reason code");
        }
        #endregion

        protected override void PreDBLoad()
        {
            yf.AddDndReasonCode(Global.YoursiteDS, "1", "Test Reason Code 1");
            yf.AddDndReasonCode(Global.YoursiteDS, "2", "Test Reason Code 2");
        }

        public override void PostInit()
        {
            // Guid.Empty is passed as the second argument for both lookups, and the IDs match
            // those added in PreDBLoad.
            dndCode1 = m_stats.GetDNDCode("1", Guid.Empty);
            dndCode2 = m_stats.GetDNDCode("2", Guid.Empty);
            Assert.IsNotNull(dndCode1, "Failed to load DND code 1");
            Assert.IsNotNull(dndCode2, "Failed to load DND code 2");
        }
    }
}
