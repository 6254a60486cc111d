using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using NUnit.Framework;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public class PresenceEnabledOn3300Tests : StatisticTesterBase
    {
        private StatisticsAgentGrp agentGroup = null;

        /// <summary>
        /// Runs after base setup; the assert stops a test early if group "101" on media "1" is
        /// missing.
        /// </summary>
        public override void PostInit()
        {
            agentGroup = m_stats.GetAgentGrp("1", "101") as StatisticsAgentGrp;
            Assert.IsNotNull(agentGroup);
        }

        [Test]
        public void LoginAgentFirstTimeMakesAgentPresent()
        {
            EnableAgpOnMediaServers();
            ForceMediaServerReload();
            DoesAgentLoginMakeAgentPresentByDefault(true);
        }

        [Test]
        public void SettingPbxVersionEmptyCausesDefaultEverywherePresence()
        {
            SetPbxVersionOnAllMediaServers("");
            ForceMediaServerReload();
            DoesAgentLoginMakeAgentPresentByDefault(true);
        }

        [Test]
        public void SettingPbxVersionNullCausesDefaultEverywherePresence()
        {
            SetPbxVersionOnAllMediaServers(null);
            ForceMediaServerReload();
            DoesAgentLoginMakeAgentPresentByDefault(true);
        }

        [Test]
        public void SettingPbxVersionToV9CausesDefaultEverywherePresence()
        {
            SetPbxVersionOnAllMediaServers("9.0.0.0");
            ForceMediaServerReload();
            DoesAgentLoginMakeAgentPresentByDefault(true);
        }

        /// <summary>
        /// Every test here passes true.
        /// </summary>
        private void DoesAgentLoginMakeAgentPresentByDefault(bool expected)
        {
            DateTime now;
            now = DateTime.Now.Date;
            var time = now.AddHours(8);

            // agent login
            InjectRecord(sim.CreateACDLogin(time, extn.ID, agent.ID, 0));
            // The check reads the agent's presence for this one group right after the single login
            // record.
            Assert.AreEqual(expected, agent.PresenceData.IsPresentIn(agentGroup));
        }

        /// <summary>
        /// Enables the AGP's on media server
        /// </summary>
        private static void EnableAgpOnMediaServers()
        {
            const string version10 = "10.0.0.0";

            SetPbxVersionOnAllMediaServers(version10);
        }

        /// <summary>
        /// Writes into the shared Global.YoursiteDS table, so every 3300 MiTAI node row gets the
        /// same value.
        /// </summary>
        private static void SetPbxVersionOnAllMediaServers(string version)
        {
            var tables = Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
            foreach (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow record in tables.Rows)
            {
                record.PbxVersion = version;
            }
        }

        /// <summary>
        /// Reloads each media server after the rows change, so the new PbxVersion is in place
        /// before the login record is injected.
        /// </summary>
        private void ForceMediaServerReload()
        {
            foreach (MediaServer media in m_stats.Media.Values)
            {
                media.Load();
            }
        }
    }
}
