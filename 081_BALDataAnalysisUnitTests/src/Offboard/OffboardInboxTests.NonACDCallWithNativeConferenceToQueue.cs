/*
 * Builds a small contact-center configuration on the shared SIP test base and checks the agents'
 * starting state. The setup runs in dependency order: the media server first, because its PKey
 * ties the endpoints and queues to it; then the agents; then the groups that wrap them; then the
 * queues that serve those groups. The test then asserts each agent's state and inbox count, and
 * runs the same checks a second time.
 */
using System;
using System.ComponentModel;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration;
using jaltaRen.Configuration.Data;
using jaltaRen.Framework.ContactCenterManagement.Reporting;
using jaltaRen.UnitTests.Common;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardInboxTests : GenericSipTestBase
    {
        [Test]
        public void NonACDCallWithNativeConferenceToQueue()
        {
            VoiceMediaServer vms1 = CreateSipMediaServer(7, "10.47.48.41");
            ((Device)mStats.GetDeviceBySipEndpoint(CreateEndPoint(vms1.PKey, "IVR", "3000"))).PhysAddress = "00:22:33:44:55:66";
            // The second IVR endpoint is created only for its effect on the configuration; its
            // return value is not kept.
            CreateEndPoint(vms1.PKey, "IVR", "3001");
            Agent ag1 = CreateAgent(7, 4020, "4020", "Morgan", "Ellis");
            Agent ag2 = CreateAgent(7, 4021, "4021", "Casey", "Brandt");
            Agent ag3 = CreateAgent(7, 4022, "4022", "Jordan", "Whitby");

            // Each group holds exactly one agent, so queue 3004 maps to agent 4020, 3005 to 4021
            // and 3006 to 4022.
            AgentGrp agentGroup1 = CreateAgentGroup(new Guid("C1134320-69A5-49C4-8B30-5EEF014F38E4"), 7, "004", "ag4", ag1);
            AgentGrp agentGroup2 = CreateAgentGroup(new Guid("A1631B8B-F013-4BC3-BEB3-5F5A78B0BE72"), 7, "005", "ag5", ag2);
            AgentGrp agentGroup3 = CreateAgentGroup(new Guid("B3C6346E-F76C-4288-9E29-303C3F5D461D"), 7, "006", "ag6", ag3);

            ConvQueue queue1 = CreateQueue(vms1.PKey, "3004", "3004", "Q4", agentGroup1);
            // The queue is passed by ref, so the helper may replace the queue1 variable itself.
            EnableWorkTimer(ref queue1, 30);
            ConvQueue queue2 = CreateQueue(vms1.PKey, "3005", "3005", "Q5", agentGroup2);
            EnableWorkTimer(ref queue2, 30);
            ConvQueue queue3 = CreateQueue(vms1.PKey, "3006", "3006", "Q6", agentGroup3);
            EnableWorkTimer(ref queue3, 30);

            // Right after setup, each agent is expected to be INQUEUE yet NotAvail.
            Helper.AssertAgentState(ag1, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 3");

            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

            // Nothing runs between the two rounds, so this round expects the same values as the
            // first.
            Helper.AssertAgentState(ag1, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 1");
            Helper.AssertAgentState(ag2, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 2");
            Helper.AssertAgentState(ag3, AgentStates.INQUEUE, AgentAvailableState.NotAvail, "Agent 3");

            Assert.AreEqual(0, ag1.Inbox.Items.Count, "Agent 1 Inbox Items");
            Assert.AreEqual(0, ag2.Inbox.Items.Count, "Agent 2 Inbox Items");
            Assert.AreEqual(0, ag3.Inbox.Items.Count, "Agent 3 Inbox Items");

      }
    }
}
