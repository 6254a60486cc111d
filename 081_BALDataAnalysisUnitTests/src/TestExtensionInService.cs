using System;
using NUnit.Framework;
using jaltaRen.UnitTests;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class TestExtensionInService : StatisticTesterBase
    {
        /// <summary>
        /// Inject a refresh. Monitored extn should go in service.
        /// </summary>
        [Test]
        public void GeneralBusinessExtensionInService()
        {
            // Fixed at 08:00 today, so every {0:HHmmss} field formats as 080000 plus the added
            // minutes and never runs past midnight.
            DateTime start = DateTime.Now.Date.AddHours(8);

            // 1. Refresh only.
            InjectRecord("1", sim.CreateRefreshRecord(start));
            
            // Check the out of service attribs have been set correctly
            Assert.AreEqual(true, VoiceExtnNow.InService);

        }

        /// <summary>
        /// Inject a refresh followed by a monitor stop. Monitored extn should go out of service.
        /// </summary>
        [Test]
        public void GeneralBusinessExtensionNotInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            // {0} takes the time as HHmmss, and {1} takes the device id in front of the "-". This
            // is the template the tests use as the monitor stop.
            string monitorRecord = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            // 2. Refresh, followed by a monitor stop, source and target being the same device.
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecord, start.AddMinutes(1), extn.ID));

            Assert.AreEqual(false, VoiceExtnNow.InService);
        }

        /// <summary>
        /// Inject a series of monitor records so that an extn goes in an out of service back into service
        /// </summary>
        [Test]
        public void GeneralBusinessExtensionBackInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            // Differs from the stop template in the four fields after the id; the tests use it as
            // the monitor start.
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            // 3. Same as above but start again
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(1), extn.ID));
            Assert.AreEqual(false, VoiceExtnNow.InService);

            InjectRecord("1", string.Format(monitorRecordStart, start.AddMinutes(2), extn.ID));
            Assert.AreEqual(true, VoiceExtnNow.InService);
        }

        /// <summary>
        /// Inject a series of monitor records so that an extn goes in an out of service back into service
        /// and then out of service again
        /// </summary>
        [Test]
        public void GeneralBusinessExtensionBackOutOfService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(1), extn.ID));
            Assert.AreEqual(false, VoiceExtnNow.InService);

            InjectRecord("1", string.Format(monitorRecordStart, start.AddMinutes(2), extn.ID));
            Assert.AreEqual(true, VoiceExtnNow.InService);

            // Same as above but start again
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(3), extn.ID));
            Assert.AreEqual(false, VoiceExtnNow.InService);


            InjectRecord("1", string.Format(monitorRecordStart, start.AddMinutes(4), extn.ID));
            Assert.AreEqual(true, VoiceExtnNow.InService);
        }

        /// <summary>
        /// Inject a refresh and then an ACD login. Monitored extn and agent should stay in service.
        /// </summary>
        [Test]
        public void TraditionalAgentExtensionInService()
        {
            // Agents start in service before any record arrives; later tests depend on this
            // default.
            Assert.AreEqual(true, agent.InService, "Agent's InService state incorrectly defaults to false");
            DateTime start = DateTime.Now.Date.AddHours(8);

            // Refresh, followed by an ACD login.
            InjectRecord("1", sim.CreateRefreshRecord(start));
            // For a non-hotdesking agent, login on the extension alone must not change the
            // extension's in-service state.
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            Assert.AreEqual(true, VoiceExtnNow.InService);
            Assert.AreEqual(true, agent.InService, "Agent's InService state incorrectly changed to false");
        }

        /// <summary>
        /// Inject a series of monitor records including a monitor stop on the extn. On a traditional this will
        /// set the extn out of service.
        /// </summary>
        [Test]
        public void TraditionalAgentExtensionNotInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            // A single stop on the extension is enough to take it out of service while a
            // non-hotdesking agent is logged in.
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(1), extn.ID));
            Assert.AreEqual(false, VoiceExtnNow.InService);
        }


        /// <summary>
        /// Inject a series of monitor and distribution records so that when an agent logs in and the monitor
        /// starts the extn should be in service.
        /// </summary>
        [Test]
        public void HotdeskingAgentExtensionInService()
        {
            // Hotdesking makes the agent id its own monitored device, so later records format
            // agent.ID into the device field.
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            // Stop the extension first, then log in and start the agent; the agent's start must
            // bring the extension back into service.
            InjectRecord("1", string.Format(monitorRecordStop, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            // All four records share one timestamp (08:00:00), so the outcome depends only on
            // injection order.
            InjectRecord("1", string.Format(monitorRecordStart, start, agent.ID));

            Assert.AreEqual(true, VoiceExtnNow.InService);
            Assert.AreEqual(true, agent.InService, "Agent incorrectly changed to out of service");
        }

        /// <summary>
        /// Verifies that extension enters and remains Out Of Service if we have a monitor pair for the extn which follows logout
        /// </summary>
        [Test]
        public void HotdeskingAgentExtensionNotInService_LogoutFirst()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            // Same as the start template except for the two fields after the id field, which are
            // taken from the stop template.
            string monitorRecordStop2 = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3017|278|11|0|";

            DateTime now = start;

            InjectRecord("1", sim.CreateRefreshRecord(now));
            InjectRecord("1", string.Format(monitorRecordStop, now, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(now, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, now, agent.ID));
            InjectRecord("1", sim.CreateACDLogout(now.AddSeconds(60), extn.ID, agent.ID));
            // Stop for the agent device arrives after the logout, so the extension has no
            // logged-in agent left to keep it in service.
            InjectRecord("1", string.Format(monitorRecordStop2, now.AddMinutes(1), agent.ID));

            Assert.AreEqual(false, VoiceExtnNow.InService);
        }

        /// <summary>
        /// Inject a series of monitor and distribution records so that when an agent logs out and then the monitor
        /// stops the extn should be out of service.
        /// </summary>
        [Test]
        public void HotdeskingAgentExtensionNotInService_LogoutSecond()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            DateTime now = start;
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            string monitorRecordStop2 = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStop, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, start, agent.ID));
            // Uses now, which equals start, so this is 08:01:00 while the next record is 08:00:30.
            InjectRecord("1", string.Format(monitorRecordStop2, now.AddMinutes(1), agent.ID));
            // The logout is stamped +30 s, but it is injected after a monitor record stamped +1
            // min. This checks that the out-of-service result does not depend on records arriving
            // in timestamp order.
            InjectRecord("1", sim.CreateACDLogout(start.AddSeconds(30), extn.ID, agent.ID));

            Assert.AreEqual(false, VoiceExtnNow.InService);
        }

        /// <summary>
        /// Verifies that extension is InService given a monitor on Logout
        /// </summary>
        [Test]
        public void HotdeskingAgentInServiceAfterMonitorSet()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            // Differs from the stop template in one field only. The test expects this variant to
            // leave both the extension and the agent in service.
            string monitorRecordStop2 = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3016|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStop, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, start, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStop2, start, extn.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");
        }

        /// <summary>
        /// Test verifies that the extension and agent remain in service if the agent stops monitoring after having logged out if they never logged out.
        /// </summary>
        [Test]
        public void HotdeskingAgentInServiceAfterLogout()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            // Same text as monitorRecordStop.
            string monitorRecordStop2 = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            // Despite the name, this is the same text as monitorRecordStart.
            string monitorRecordStop3 = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStop, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, start, agent.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");

            // The extension argument here is the agent id, not extn.ID, so the logout is addressed
            // to the agent device.
            InjectRecord("1", sim.CreateACDLogout(start, agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStop2, start, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStop3, start, extn.ID));

            // The hotdesking agent must stay in service when the monitor on its own device stops
            // after a logout.
            Assert.IsTrue(agent.InService, "Agent incorrectly set to out of service after logout");
        }

        /// <summary>
        /// Verifies that a hotdesking agent remains InService if we have no monitor on the extension
        /// </summary>
        [Test, Description("Verifies that a hotdesking agent remains InService if we have no monitor on the extension")]
        public void HotdeskingAgentInServiceAfterLogoutWithNoExtensionMonitor()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            string monitorRecordStartLogoutAgent = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");

            InjectRecord("1", sim.CreateACDLogout(start, agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartLogoutAgent, start, agent.ID));

            Assert.IsTrue(agent.InService, "Agent incorrectly set to out of service after logout");
        }

        /// <summary>
        /// Verifies that a hotdesking agent goes out of service on real monitoring stop while agent is in service
        /// </summary>
        [Test]        
        public void HotdeskingAgentOutOfServiceAfterRealOutOfService()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            // Same text as the stop template used in the earlier tests; in this method it is sent
            // to both the extension and the agent.
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");

            // The stop reaches the agent device before the logout. In this order, with the agent
            // still logged in, the agent must go out of service.
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, agent.ID));
            // Compare with HotdeskingAgentInServiceAfterLogout, where logout comes first and the
            // agent stays in service.
            InjectRecord("1", sim.CreateACDLogout(start, agent.ID, agent.ID));

            Assert.IsFalse(agent.InService, "Agent failed to be set to Out Of Service");
        }

        /// <summary>
        /// Verifies that our hotdesking agent goes back into service after logging out and after another agent logs in and then out
        /// </summary>
        [Test]
        public void HotdeskingAgentBackInServiceAfterAnotherAgentLogsIn()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            // Same text as monitorRecordStartExtn; the two names only separate how the test uses
            // them.
            string monitorRecordStopAgent = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");

            InjectRecord("1", sim.CreateACDLogout(start, agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStopAgent, start, agent.ID));
            // A start on the extension after the agent's logout and stop is what brings the first
            // agent back into service.
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, extn.ID));

            Assert.IsTrue(agent.InService, "Agent incorrectly set to out of service after logout");


            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            // A second agent logs in on the same extension. The first agent must not be pushed
            // back out of service by this.
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent2.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent2.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent 1 still out of service");
        }

        /// <summary>
        /// Verifies that the agent refresh behaviour runs by verifying the dirty flag is set
        /// </summary>
        [Test]       
        public void HotdeskingAgentDirtyFlagSetAfterOutOfServiceResolved()
        {
            // Checks that recovering from out of service marks both state objects dirty, so their
            // state gets refreshed.
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            string monitorRecordStopAgent = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");

            InjectRecord("1", sim.CreateACDLogout(start, agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStopAgent, start, agent.ID));

            ((DeviceNowData)((Agent)agent).AgentNow).Dirty = false;
            ((DeviceNowData)extn.ExtensionNow).Dirty = false;
            // Clear both dirty flags just before the recovering record, so any dirty flag seen
            // afterwards can only come from this record.
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, extn.ID));

            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent out of service");
            // The casts assume AgentNow and ExtensionNow are DeviceNowData at runtime; otherwise
            // they throw InvalidCastException.
            Assert.IsTrue(((DeviceNowData)((Agent)agent).AgentNow).Dirty, "Dirty flag not set for agent");
            Assert.IsTrue(((DeviceNowData)extn.ExtensionNow).Dirty, "Dirty flag not set for extension");
        }

        /// <summary>
        /// If ACD activity is detected on a monitored extension, it should bring the extension back into service
        /// </summary>
        [Test]
        public void AcdActivityBringsTraditionalAgentBackInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|", start.AddMinutes(1), extn.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case answer ACD)
            InjectRecord("1", sim.CreateACDAnswerACD(start.AddMinutes(2), queue.ID, agent.ID));
            Assert.IsTrue(VoiceExtnNow.InService, "Should have come back in service when ACD activity detected");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Logout records
        /// </summary>
        [Test]
        public void AcdLogoutDoesNotBringTraditionalAgentBackInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));

            // Need to log in and grab an ACD Key. Login alone will now result in InService.
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|", start.AddMinutes(1), extn.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Logout)
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), extn.ID, agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service when logout detected");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Idle records
        /// </summary>
        [Test]
        public void AcdIdleDoesNotBringTraditionalAgentBackInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));

            // Need to log in and grab an ACD Key. Login alone will now result in InService.
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|", start.AddMinutes(1), extn.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Idle).
            // This is actually a journey log off so we are passing in a blank string. Some versions of Aspect ACD do not include the agent ID
            // in this string so we cannot rely on it anyway.
            InjectRecord("1", sim.CreateACDIdle(start.AddMinutes(1), extn.ID, "", 0, IdleAgentModifier.JourneyLogout));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service when idle detected");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Abandon Hold records
        /// </summary>
        [Test]
        public void AcdAbandonHoldDoesNotBringTraditionalAgentBackInService()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));

            // Need to log in and grab an ACD Key. Login alone will now result in InService.
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|", start.AddMinutes(1), extn.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Hold Abandon).
            InjectRecord("1", sim.CreateACDHoldAbandon(start.AddMinutes(1), extn.ID, "", 0));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service when hold abandon detected");
        }

        /// <summary>
        /// If ACD activity is detected on a monitored extension, it should bring the extension back into service
        /// </summary>
        [Test]
        public void AcdActivityShouldBringsHotdeskingAgentBackInService()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), agent.ID, agent.ID));
            // Stop template despite the name, sent to the agent device.
            InjectRecord("1", string.Format(monitorRecordStartExtn, start.AddMinutes(1), agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case answer ACD)
            InjectRecord("1", sim.CreateACDAnswerACD(start.AddMinutes(2), queue.ID, agent.ID));
            Assert.IsTrue(VoiceExtnNow.InService, "Should have come back in service when ACD activity detected");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Logout records
        /// </summary>
        [Test]
        public void AcdLogoutDoesNotBringHotdeskingAgentBackInService()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start.AddMinutes(1), agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Logout)
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), agent.ID, agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service when logout detected");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Idle records
        /// </summary>
        [Test]
        public void AcdIdleDoesNotBringHotdeskingAgentBackInService()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start.AddMinutes(1), agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Idle).
            // This is actually a journey log off so we are passing in a blank string. Some versions of Aspect ACD do not include the agent ID
            // in this string so we cannot rely on it anyway.
            InjectRecord("1", sim.CreateACDIdle(start.AddMinutes(1), agent.ID, "", 0, IdleAgentModifier.JourneyLogout));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service on Idle record");
        }

        /// <summary>
        /// ACD key elements should not mean a monitored extension goes back into service, specifically ACD Abandon Hold records
        /// </summary>
        [Test]
        public void AcdAbandonHoldDoesNotBringHotdeskingAgentBackInService()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStartExtn = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStartAgent = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";

            // 1. Log in to the target extension
            InjectRecord("1", sim.CreateRefreshRecord(start));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start, extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start, extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartAgent, start, agent.ID));

            // 2. Remove the monitor
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(1), agent.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStartExtn, start.AddMinutes(1), agent.ID));
            Assert.IsFalse(VoiceExtnNow.InService, "Should have gone out of service to start");

            // 3. Simulate received ACD activity (in this case Hold Abandon).
            InjectRecord("1", sim.CreateACDHoldAbandon(start.AddMinutes(1), agent.ID, "", 0));
            Assert.IsFalse(VoiceExtnNow.InService, "Should not have come back in service on Idle record");
        }


        [Test]
        public void CampOnClearDoesNotPutTargetExtensionToIdle()
        {
            DateTime start = DateTime.Now.Date.AddHours(8);

            // start monitors
            InjectRecord("1", sim.CreateRefreshRecord(start));
            // Start a monitor on each of the three extensions one minute apart, so every later
            // call record lands on a device that is already monitored.
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|", start.AddMinutes(1), extn.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|", start.AddMinutes(2), extn2.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|", start.AddMinutes(3), extn3.ID));

            // make ext2 busy
            InjectRecord("1", string.Format("--y{0:HHmmss}|00|1|50|{1}-|162647324|3008|158|7|2063|72DA0A7DA8A009A2EE4B|||", start.AddMinutes(4), extn2.ID));

            // ext1 calls ext2
            InjectRecord("1", string.Format("--y{0:HHmmss}|58|1|49|{1}-|194797916|3010|197|10|2064|7|9204|{2}|Desk Phone 5|4006||2063|7|9204|||4006||0|7|9204|||||0|4006|72DA0A7DA8A009A2EE4B|||7|9204|||4006||0|", start.AddMinutes(5), extn.ID, extn2.ID));
            // Each call record carries its own sequence field (58, 59, 60 and so on) and a call
            // identifier. Ext1 and ext2 share one identifier and ext3 has a second, so the engine
            // can tell the two calls apart.
            InjectRecord("1", string.Format("--y{0:HHmmss}|59|1|49|{1}-|194726524|3003|32|1|2063|7|9204|{2}|Desk 5140IP|4006||2064|7|9204|||4006||0|72DA0A7DA8A009A2EE4B|||", start.AddMinutes(6), extn2.ID, extn.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|60|1|49|{1}-|194797916|3005|78|2|2064|7|9204|{2}|Desk Phone 5|{1}||2063|7|9204|{1}|Desk 5140IP|{1}||0|72DA0A7DA8A009A2EE4B|||", start.AddMinutes(7), extn.ID, extn2.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|61|1|49|{1}-|194726524|3005|73|2|2063|7|9204|{2}|Desk 5140IP|{2}||2064|7|9204|{2}|Desk 5140IP|{2}||2064|72DA0A7DA8A009A2EE4B|||", start.AddMinutes(8), extn2.ID, extn.ID));

            // ext3 calls ext1
            InjectRecord("1", string.Format("--y{0:HHmmss}|62|1|50|{1}-|194706820|3008|158|7|2065|72DA0A7DA8A009A2EF49|||", start.AddMinutes(9), extn3.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|63|1|49|{1}-|194706820|3006|100|4|2065|7|9204|{2}|Desk 5140IP|||0|72DA0A7DA8A009A2EF49|||", start.AddMinutes(10), extn3.ID, extn.ID));
            InjectRecord("1", string.Format("--y{0:HHmmss}|64|1|50|{1}-|194797916|3009|169|2|2064|7|9204|{2}|Desk 5140IP2|||2065|72DA0A7DA8A009A2EE4B|72DA0A7DA8A009A2EF49||", start.AddMinutes(11), extn.ID, extn3.ID));
            // The timestamp jumps from +11 to +13 minutes here. Only the order of injection
            // matters to these assertions, not even spacing.
            InjectRecord("1", string.Format("--y{0:HHmmss}|65|1|50|{1}-|194706820|3009|164|9|2065|7|9204|{2}|Desk 5140IP|||2067|72DA0A7DA8A009A2EF49|||", start.AddMinutes(13), extn3.ID, extn.ID));

            // ext1 call cleared, but ext3 still on hold for ext1
            InjectRecord("1", string.Format("--y{0:HHmmss}|07|1|51|{1}-|194797916|3013|257|2|2079|7|9204|{2}|Desk 5140IP2|||0|0|72DA0A7DA8A009A2EE4B|72DA0A7DA8A009A2EF49||", start.AddMinutes(14), extn.ID,extn3.ID));
            // This record is for ext3 alone; ext1 has already cleared.
            InjectRecord("1", string.Format("--y{0:HHmmss}|08|1|49|{1}-|194706820|3001|10|6|2080|0|72DA0A7DA8A009A2EF49|||", start.AddMinutes(15), extn3.ID));

            // Ext1 is expected to be out of service rather than idle after its call clears, even
            // though ext3 is still held against it.
            Assert.IsTrue(extn.ExtensionNow.EventState == AgentStates.ManualOutOfServiceAgentNotLoggedIn);   // ext1 should be OOS
            // Ext2 stays Busy because nothing in the sequence clears its side of the call with
            // ext1.
            Assert.IsTrue(extn2.ExtensionNow.EventState == AgentStates.Busy);     // ext2 should still be busy in conversation with ext1
            // Ext3 is expected to show Ringing after its final record, not to drop to idle.
            Assert.IsTrue(extn3.ExtensionNow.EventState == AgentStates.Ringing); // ext3 should be ringing 
        }

        /// <summary>
        /// Verifies that agent login time is set on the first login and kept on later logins.
        /// </summary>
        [Test]
        public void EmployeeLoginTime()
        {
            agent.IsHotdesking = true;
            DateTime start = DateTime.Now.Date.AddHours(8);
            string monitorRecordStop = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";
            string monitorRecordStart = "--y{0:HHmmss}|00|1|50|{1}-|162333988|3015|270|6|0|";
            string monitorRecordStop2 = "--y{0:HHmmss}|00|1|50|{1}-|162647324|3017|278|11|0|";

            InjectRecord("1", sim.CreateRefreshRecord(start));
            // DateTime.MinValue means no login has been recorded yet for this shift.
            Assert.IsTrue(employee.EmployeeShift.Login == DateTime.MinValue);


            // testing that the login time stamp is set on the first login
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(1), extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start.AddMinutes(1), extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, start.AddMinutes(1), agent.ID));
            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");
            // The login time is set from the login record's timestamp: start + 1 minute, that is
            // 08:01:00.
            Assert.IsTrue(employee.EmployeeShift.Login == start.AddMinutes(1));

            InjectRecord("1", string.Format(monitorRecordStop2, start.AddMinutes(2), agent.ID));
            // Stop comes before logout here, which takes the agent out of service (see
            // HotdeskingAgentOutOfServiceAfterRealOutOfService).
            InjectRecord("1", sim.CreateACDLogout(start.AddMinutes(2), agent.ID, agent.ID));
            Assert.IsFalse(agent.InService, "Agent failed to be set to Out Of Service");
            Assert.IsTrue(employee.EmployeeShift.Login == start.AddMinutes(1));

            // testing that there will be no login time stamp when logging in while on OOS
            InjectRecord("1", string.Format(monitorRecordStop, start.AddMinutes(3), extn.ID));
            InjectRecord("1", sim.CreateACDLogin(start.AddMinutes(3), extn.ID, agent.ID));
            InjectRecord("1", string.Format(monitorRecordStart, start.AddMinutes(3), agent.ID));
            Assert.IsTrue(VoiceExtnNow.InService);
            Assert.IsTrue(agent.InService, "Agent incorrectly changed to out of service");
            // A login after going out of service keeps the first login time of 08:01:00 and does
            // not take 08:03:00.
            Assert.IsTrue(employee.EmployeeShift.Login == start.AddMinutes(1));
        }

        /// <summary>
        /// Shorthand for the fixture's main extension state, read fresh on each access, so every
        /// assertion sees the current object.
        /// </summary>
        private ExtnNow VoiceExtnNow
        {
            get
            {
                return extn.ExtensionNow;
            }
        }
    }
}
