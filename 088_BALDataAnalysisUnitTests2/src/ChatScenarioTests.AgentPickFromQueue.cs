/*
 * Checks the statistics produced for a chat that waits in a queue and is then picked by an agent.
 * It first registers one agent, one queue and one agent group linked to that queue, then loads the
 * stats manager. It then loads the recorded stats for this test by method name and compares each
 * fact table against hand-written expected values. The tables checked are interaction, customer,
 * queue, device and merged device facts. Each table first asserts its property count, so adding or
 * removing a fact property fails the test until the expected values are updated.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Collections.Generic;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture()]
    public partial class ChatScenarioTests: MCCScenarioTestsBase
    {
        [Test()]
        public void AgentPickFromQueue()
        {
            // Arrange
            var agentGroup1 = Guid.NewGuid();

            // Agent device 1401 is the only device expected later in the device facts, and queue
            // DN 4001 is the DNIS the chat arrives on.
            yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 1401, true, true, "1");
            var queue1 = yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["1"], "SampleChatQ", "4001");
            yf.AddAgentGroup(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroup1, "101", "101");
            // The agent group is linked to the queue, so the queue fact can report group 101 as
            // both the offered and the answering group.
            yf.AddAgentGroupToQueue(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, agentGroup1, queue1, 1);

            // Load runs only after the agent, queue and group are configured, so the lookups below
            // can find them; both keys end with the device numbers 1401 and 4001 after a
            // three-digit prefix.
            statsMgr.Load();

            this.mAgt1 = statsMgr.Agents["0011401"];
            this.mQueue1 = statsMgr.Queues["0014001"];

            // The test's own name is passed to GetStats, so renaming this method changes which
            // recorded stats are requested.
            var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            var stats = GetStats(TestFolder, methodName);
            // This prefix appears in every assertion message, making failures traceable to this
            // scenario.
            string mTestdesc = string.Format("{0}.{1}", "CallScenarioCrediting", methodName);

            dynamic ef;
            // Interaction Facts
            var iF = stats.InteractionFacts;
            var iFDict = iF.ToDictionary(true);
            // Six properties are expected, matching the six values set on the expected object
            // below.
            Assert.IsTrue(iFDict.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", mTestdesc, iFDict.Count));
            ef = new System.Dynamic.ExpandoObject();
            ef.InteractionID = iF.InteractionID;
            ef.StartTime = "20200323 094632";
            ef.EndTime = "20200323 094814";
            ef.DNIS = "4001";
            ef.ANI = "pat@chat.example";
            ef.CallerID = "Pat";
            this.AssertMock(iFDict, ef, string.Format("{0} InteractionFacts", mTestdesc));
            this.AssertFacts(iFDict, ef, "InteractionFacts", string.Format("{0} InteractionFacts", mTestdesc));

            // Customer Facts
            var cF = stats.CustomerFacts;
            var cFDict = cF.ToDictionary();
            Assert.IsTrue(cFDict.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", mTestdesc, cFDict.Count));
            ef = new System.Dynamic.ExpandoObject();
            ef.InteractionKey = cF.InteractionKey;
            ef.CallerNumber = "pat@chat.example";
            ef.IsInternal = false;
            ef.HoldCount = 0;
            ef.HoldDuration = 0;
            ef.OfferedTimeStamp = "20200323 094632";
            // Answered at 09:47:42, which is 70 seconds after the 09:46:32 offer; that gap is the
            // TimeToAnswer asserted in the queue fact.
            ef.AnsweredTimeStamp = "20200323 094742";
            ef.CompletedTimeStamp = "20200323 094814";
            ef.DateKey = 20200323;
            // TimeKey is the offered time 094632 written as an integer, so the leading zero is
            // dropped.
            ef.TimeKey = 94632;
            this.AssertMock(cFDict, ef, string.Format("{0} CustomerFact", mTestdesc));
            this.AssertFacts(cFDict, ef, "CustomerFacts", string.Format("{0} CustomerFact", mTestdesc));

            // Queue Facts
            var allQFs = stats.QueueFacts;
            // Queue facts are nested by queue DN and then by an inner key, and exactly one entry
            // must exist under 4001.
            Assert.AreEqual(allQFs.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", mTestdesc, allQFs.Count));
            Assert.IsTrue(allQFs.ContainsKey("4001"), string.Format("{0} AllQueueFacts Expected key 4001 not found.", mTestdesc));
            Assert.AreEqual(allQFs["4001"].Values.Count, 1, string.Format("{0} AllQueueFacts[4001].Values.Count Expected 1 was {1}", mTestdesc, allQFs["4001"].Values.Count));
            // Given the count checks above, both loops run exactly once.
            foreach (var agtQs in allQFs)
            {
                foreach (var qd in agtQs.Value)
                {
                    var qF = qd.Value;
                    var qFDict = qF.ToDictionary();
                    Assert.IsTrue(qFDict.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", mTestdesc, qFDict.Count));
                    // Keys generated at runtime cannot be predicted, so they are only required to
                    // be non-empty and are then copied into the expected object.
                    Assert.IsTrue(qF.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", mTestdesc));
                    Assert.IsTrue(qF.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", mTestdesc));
                    ef = new System.Dynamic.ExpandoObject();
                    ef.InteractionKey = iF.InteractionID;
                    ef.QueueInteractionKey = qF.QueueInteractionKey;
                    ef.QueueID = qF.QueueID;
                    ef.NodeID = qF.NodeID;
                    ef.DateKey = 20200323;
                    ef.QueueID = "4001";
                    ef.AnswerCount = 1;
                    // Traced: answered 094742 minus offered 094632 gives 70 seconds.
                    ef.TimeToAnswer = 70;
                    ef.TimeKey = 94632;
                    // The chat is offered to group 101 at 09:47:39, three seconds before the
                    // 09:47:42 answer; that gap reappears as ACDRingingTime in the device fact.
                    ef.OfferedToAgentGroup1TimeStamp = "20200323 094739";
                    ef.AgentGroup1 = "101";
                    ef.AnsweringAgentGroup = "101";
                    this.AssertMock(qFDict, ef, mTestdesc);
                    this.AssertFacts(qFDict, ef, "QueueFacts", string.Format("{0} {1}", mTestdesc, qF.QueueID));
                }
            }

            // Device Facts
            var deviceFacts = stats.DeviceFacts;
            // Only the agent device 1401 produces a device fact, with a single inner entry.
            Assert.AreEqual(deviceFacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", mTestdesc, deviceFacts.Count));
            Assert.IsTrue(deviceFacts.ContainsKey("1401"), string.Format("{0} AllDevicesFacts.ContainsKey(1401) does not exists ", mTestdesc));
            Assert.AreEqual(deviceFacts["1401"].Values.Count, 1, string.Format("{0} AllDevicesFacts[1401].Values.Count expected 1 was {1}", mTestdesc, deviceFacts["1401"].Values.Count));
            foreach (var agtDFs in deviceFacts)
            {
                foreach (var dd in agtDFs.Value)
                {
                    var dF = dd.Value;
                    iFDict.Clear();
                    iFDict = null;
                    // The interaction dictionary is no longer needed, so the variable is reused
                    // for each device fact's properties.
                    iFDict = dF.ToDictionary();
                    Assert.IsTrue(iFDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mTestdesc, iFDict.Count));
                    Assert.IsTrue(dF.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", mTestdesc));
                    Assert.IsTrue(dF.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", mTestdesc));
                    Assert.IsTrue(dF.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", mTestdesc));
                    ef = new System.Dynamic.ExpandoObject();
                    ef.DeviceInteractionKey = dF.DeviceInteractionKey;
                    ef.QueueInteractionKey = dF.QueueInteractionKey;
                    ef.InteractionKey = dF.InteractionKey;
                    ef.NodeID = "1";
                    ef.GlobalCallID = "L1tSV4T";
                    ef.DateKey = 20200323;
                    ef.DeviceID = "1401";
                    ef.ACDCount = 1;
                    // Picked is 1 because in this scenario the agent takes the chat from the
                    // queue.
                    ef.Picked = 1;
                    ef.ACDRingingTime = 3;
                    // Traced: completed 094814 minus answered 094742 gives 32 seconds of handling.
                    ef.ACDDuration = 32;
                    // The device TimeKey is 94739, the time the chat reached the agent group, not
                    // the 94632 start of the interaction.
                    ef.TimeKey = 94739;
                    ef.CompleteTimeStamp = "20200323 094814";
                    // The other party seen by the agent device is the queue DN rather than the
                    // chat address.
                    ef.OtherPartyDN = "4001";
                    this.AssertMock(iFDict, ef, string.Format("{0} {1}", mTestdesc, dF.DeviceID));
                    this.AssertFacts(iFDict, ef, null, string.Format("{0} {1}", mTestdesc, dF.DeviceID));
                }
            }

            // Merged Device Facts
            var mergeDFs = stats.MergedDeviceFacts;
            // No count is asserted for merged facts; each one present is checked against the
            // device-fact values except GlobalCallID and OtherPartyDN.
            foreach (var dF in mergeDFs)
            {
                iFDict.Clear();
                iFDict = null;
                iFDict = dF.ToDictionary();
                Assert.IsTrue(iFDict.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", mTestdesc, iFDict.Count));
                Assert.IsTrue(dF.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", mTestdesc));
                Assert.IsTrue(dF.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", mTestdesc));
                Assert.IsTrue(dF.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", mTestdesc));
                ef = new System.Dynamic.ExpandoObject();
                ef.DeviceInteractionKey = dF.DeviceInteractionKey;
                ef.QueueInteractionKey = dF.QueueInteractionKey;
                ef.InteractionKey = dF.InteractionKey;
                ef.NodeID = "1";
                ef.DateKey = 20200323;
                ef.DeviceID = "1401";
                ef.ACDCount = 1;
                ef.Picked = 1;
                ef.ACDRingingTime = 3;
                ef.ACDDuration = 32;
                ef.TimeKey = 94739;
                ef.CompleteTimeStamp = "20200323 094814";
                this.AssertMock(iFDict, ef, string.Format("{0} {1}", mTestdesc, dF.DeviceID));
                this.AssertFacts(iFDict, ef, "DeviceFacts", string.Format("{0} {1}", mTestdesc, dF.DeviceID));
            }
        }
    }
}
