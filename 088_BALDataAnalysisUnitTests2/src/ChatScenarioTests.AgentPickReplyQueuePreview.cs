/*
 * Checks the facts built for a chat in which agent 1401 takes a chat from queue 4001 through agent
 * group 101. The test registers the agent, queue and group, loads the statistics manager, then
 * reads the recorded scenario named after this test method through GetStats. The interaction,
 * customer, queue, device and merged device facts are each turned into a property dictionary whose
 * size is pinned. Each dictionary is then checked against an ExpandoObject of expected values with
 * AssertMock followed by AssertFacts. The expected durations and time keys all come from one
 * timeline: offered at 134843, answered at 134919 and completed at 134947.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void AgentPickReplyQueuePreview()
        {
            // A fresh group key is made on each run, and this same variable ties the new group to
            // the queue below.
            var agtGroup = Guid.NewGuid();

            yf.AddAgent(Global.YoursiteDS, 1401, true, true, "1");
            var q = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "TestChatQ", "4001");
            yf.AddAgentGroup(Global.YoursiteDS, agtGroup, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGroup, q, 1);
            // Load runs after the setup calls so that the lookups below can find the agent and
            // queue that were just registered.
            statsMgr.Load();

            // The lookup keys are the agent and queue numbers with "001" in front of them.
            mAgt1 = statsMgr.Agents["0011401"];
            mQueue1 = statsMgr.Queues["0014001"];

            // start test
            string testname = System.Reflection.MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats agentpickscenario;
            // The scenario name comes from reflection on the current method, so renaming this test
            // changes which recorded data GetStats reads from TestFolder.
            agentpickscenario = GetStats(TestFolder, testname);

            string assertPrefix = $"CallScenarioCrediting.{testname}";

            // MediaInteractionFacts
            InteractionFacts f = agentpickscenario.InteractionFacts;
            var iFactProps = f.ToDictionary(true);
            // Pinning the property count makes the test fail whenever a property is added or
            // removed, so the expected filter gets revisited.
            Assert.IsTrue(iFactProps.Count == 6, $"[{assertPrefix}] Interaction Fact property count has changed [{iFactProps.Count}]");
            // Each section starts from a new ExpandoObject so that expected values from one fact
            // kind don't carry over into the next one's checks.
            dynamic propFilter = new ExpandoObject();
            propFilter.InteractionID = f.InteractionID;
            propFilter.StartTime = "20200323 134843";
            propFilter.EndTime = "20200323 134947";
            propFilter.DNIS = "4001";
            propFilter.ANI = "chatuser@mail.example";
            propFilter.CallerID = "Chat User";
            AssertMock(iFactProps, propFilter, $"{assertPrefix} InteractionFacts");
            AssertFacts(iFactProps, propFilter, "InteractionFacts", $"{assertPrefix} InteractionFacts");

            // Customer Facts
            CustomerFacts cf = agentpickscenario.CustomerFacts;
            var cFactProps = cf.ToDictionary();
            // As above, the count of 13 pins the customer fact's property set.
            Assert.IsTrue(cFactProps.Count == 13, $"[{assertPrefix}] Customer Fact property count has changed [{cFactProps.Count}]");

            propFilter = new ExpandoObject();
            propFilter.InteractionKey = cf.InteractionKey;
            propFilter.CallerNumber = "chatuser@mail.example";
            propFilter.IsInternal = false;
            propFilter.HoldCount = 0;
            propFilter.HoldDuration = 0;
            propFilter.OfferedTimeStamp = "20200323 134843";
            propFilter.AnsweredTimeStamp = "20200323 134919";
            propFilter.CompletedTimeStamp = "20200323 134947";
            // DateKey and TimeKey are the two halves of the offered stamp "20200323 134843".
            propFilter.DateKey = 20200323;
            propFilter.TimeKey = 134843;
            AssertMock(cFactProps, propFilter, $"{assertPrefix} CustomerFact");
            AssertFacts(cFactProps, propFilter, "CustomerFacts", $"{assertPrefix} CustomerFact");

            // Queue Facts
            var q4001 = agentpickscenario.QueueFacts;
            // Queue facts are nested first by queue ID and then by an inner key. These three
            // asserts pin exactly one entry, so the loops below run once.
            Assert.AreEqual(q4001.Count, 1, $"{assertPrefix} AllQueueFacts.Count Expected 1 Was {q4001.Count}");
            Assert.IsTrue(q4001.ContainsKey("4001"), $"{assertPrefix} AllQueueFacts Expected key 4001 not found.");
            Assert.AreEqual(q4001["4001"].Values.Count, 1, $"{assertPrefix} AllQueueFacts[4001].Values.Count Expected 1 was {q4001["4001"].Values.Count}");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kaq in q4001)
            {
                foreach (KeyValuePair<string, QueueFacts> key in kaq.Value)
                {
                    QueueFacts qFact = key.Value;
                    var qFactProps = qFact.ToDictionary();
                    Assert.IsTrue(qFactProps.Count == 36, $"{assertPrefix} QueueFacts property count has changed to {qFactProps.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{assertPrefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{assertPrefix} qFact.InteractionKey != Guid.Empty");

                    propFilter = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, which links the two facts.
                    propFilter.InteractionKey = f.InteractionID;
                    propFilter.QueueInteractionKey = qFact.QueueInteractionKey;
                    propFilter.QueueID = qFact.QueueID;
                    propFilter.NodeID = qFact.NodeID;
                    propFilter.DateKey = 20200323;
                    propFilter.QueueID = "4001"; //expect when the frst call on this media server
                    propFilter.AnswerCount = 1;
                    // 36 is the number of seconds from offered at 13:48:43 to answered at
                    // 13:49:19.
                    propFilter.TimeToAnswer = 36;
                    propFilter.TimeKey = 134843;
                    // The group was offered the chat at the answer stamp, and "101" is the group
                    // number given to AddAgentGroup above.
                    propFilter.OfferedToAgentGroup1TimeStamp = "20200323 134919";
                    propFilter.AgentGroup1 = "101";
                    propFilter.AnsweringAgentGroup = "101";
                    AssertMock(qFactProps, propFilter, assertPrefix);
                    AssertFacts(qFactProps, propFilter, "QueueFacts", $"{assertPrefix} {qFact.QueueID}");
                }
            }

            // DeviceFacts
            var qAgt = agentpickscenario.DeviceFacts;
            // Device facts are keyed by device number, and only agent 1401 is expected, with a
            // single entry.
            Assert.AreEqual(qAgt.Count, 1, $"{assertPrefix} AllDevicesFacts.Count Expected 1 was {qAgt.Count} ");
            Assert.IsTrue(qAgt.ContainsKey("1401"), $"{assertPrefix} AllDevicesFacts.ContainsKey(1401) does not exists ");
            Assert.AreEqual(qAgt["1401"].Values.Count, 1, $"{assertPrefix} AllDevicesFacts[1401].Values.Count expected 1 was {qAgt["1401"].Values.Count}");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kad in qAgt)
            {
                foreach (KeyValuePair<string, DeviceFacts> keyd in kad.Value)
                {
                    DeviceFacts dFact = keyd.Value;
                    // iFactProps is reused for each device fact's properties; the interaction
                    // fact's properties were already checked above.
                    iFactProps.Clear();
                    iFactProps = null;
                    iFactProps = dFact.ToDictionary();
                    Assert.IsTrue(iFactProps.Count == 67, $"[{assertPrefix}] Device Fact property count has changed [{iFactProps.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{assertPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{assertPrefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{assertPrefix} dFact.QueueInteractionKey != Guid.Empty");

                    propFilter = new ExpandoObject();

                    propFilter.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    propFilter.QueueInteractionKey = dFact.QueueInteractionKey;
                    propFilter.InteractionKey = dFact.InteractionKey;
                    propFilter.NodeID = "1";
                    propFilter.GlobalCallID = "Xg9WoPY";
                    propFilter.DateKey = 20200323;
                    propFilter.DeviceID = "1401";
                    propFilter.ACDCount = 1;
                    propFilter.Picked = 1;
                    // Ringing time is 0 because the device interaction starts at the answer stamp
                    // 134919. ACDDuration is 28, the seconds from 13:49:19 to 13:49:47.
                    propFilter.ACDRingingTime = 0;
                    propFilter.ACDDuration = 28;
                    // The device TimeKey is the answer time, not the offered time used in the
                    // customer and queue facts.
                    propFilter.TimeKey = 134919;
                    propFilter.CompleteTimeStamp = "20200323 134947";
                    // The other party is the queue number 4001 that the chat came through.
                    propFilter.OtherPartyDN = "4001";
                    AssertMock(iFactProps, propFilter, $"{assertPrefix} {dFact.DeviceID}");
                    AssertFacts(iFactProps, propFilter, null, $"{assertPrefix} {dFact.DeviceID}");
                }
            }

            // Merged device facts are expected to carry the same values, but without GlobalCallID
            // and OtherPartyDN. Their count isn't asserted, so this loop passes when the
            // collection is empty.
            foreach (DeviceFacts df in agentpickscenario.MergedDeviceFacts)
            {
                iFactProps.Clear();
                iFactProps = null;
                iFactProps = df.ToDictionary();
                Assert.IsTrue(iFactProps.Count == 67, $"[{assertPrefix}] Device Fact property count has changed [{iFactProps.Count}]");
                Assert.IsTrue(df.DeviceInteractionKey != Guid.Empty, $"{assertPrefix} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(df.InteractionKey != Guid.Empty, $"{assertPrefix} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(df.QueueInteractionKey != Guid.Empty, $"{assertPrefix} dFact.QueueInteractionKey != Guid.Empty");

                propFilter = new ExpandoObject();

                propFilter.DeviceInteractionKey = df.DeviceInteractionKey;
                propFilter.QueueInteractionKey = df.QueueInteractionKey;
                propFilter.InteractionKey = df.InteractionKey;
                propFilter.NodeID = "1";
                propFilter.DateKey = 20200323;
                propFilter.DeviceID = "1401";
                propFilter.ACDCount = 1;
                propFilter.Picked = 1;
                propFilter.ACDRingingTime = 0;
                propFilter.ACDDuration = 28;
                propFilter.TimeKey = 134919;
                propFilter.CompleteTimeStamp = "20200323 134947";

                AssertMock(iFactProps, propFilter, $"{assertPrefix} {df.DeviceID}");
                // Here the fact name "DeviceFacts" is passed, while the per-device loop above
                // passed null for it.
                AssertFacts(iFactProps, propFilter, "DeviceFacts", $"{assertPrefix} {df.DeviceID}");
            }
        }
    }
}
