/*
 * Sets up one agent, two email queues and an agent group linked to both queues, then loads the
 * device manager and fetches the stats recorded for this test method. It then checks each fact
 * table produced for a junk email that the agent answered without replying. Each section builds an
 * ExpandoObject of expected values, turns the actual fact into a dictionary with ToDictionary,
 * checks its property count, and passes both to AssertMock and AssertFacts. Keys generated at run
 * time are copied from the actual fact into the expected object, so only the recorded values are
 * compared. The expected timeline is offered 143445, offered to the group 143446, answered 143459
 * and completed 143522.
 */
using Microsoft.CSharp.RuntimeBinder;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void JunkEmail_AgentNoReplySpam()
        {
            Guid agentGroupKey = Guid.NewGuid();
            // Agent 2301 becomes the only device expected in the device facts below, under the key
            // "2301".
            yf.AddAgent(YoursiteDS, 2301, true, true, "1");
            Guid queueKey1 = yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "Harbor Lighting", "3304");
            Guid queueKey2 = yf.AddQueueToMedia(YoursiteDS, mMediaservers["1"], "General Inquiries", "3305");

            // The group number "101" is the value later expected in AnsweringAgentGroup and
            // AgentGroup1 of the queue fact.
            yf.AddAgentGroup(YoursiteDS, agentGroupKey, "101", "101");

            // Both queues get the group with the same value 1, yet the queue facts below expect
            // entries for 3304 alone, so 3305 only checks that an unused queue leaves no facts.
            yf.AddAgentGroupToQueue(YoursiteDS, agentGroupKey, queueKey1, 1);
            yf.AddAgentGroupToQueue(YoursiteDS, agentGroupKey, queueKey2, 1);

            ((DeviceMgr)this.statsMgr).Load();

            // These lookups read what Load built from the configuration added above, so the
            // additions must come before Load; the keys are the device numbers 2301, 3304 and 3305
            // with "001" in front.
            mAgt1 = ((DeviceMgr)this.statsMgr).Agents["0012301"];
            mQueue1 = ((DeviceMgr)this.statsMgr).Queues["0013304"];
            mQueue2 = ((DeviceMgr)this.statsMgr).Queues["0013305"];

            // Get the name of this test method
            string testName = MethodBase.GetCurrentMethod().Name;
            // GetStats is given the method name, so renaming this test changes which stats it
            // fetches; testKey prefixes every failure message.
            var stats = this.GetStats(TestFolder, testName);
            string testKey = string.Format("EmailScenarioTests.{0}", testName);

            // InteractionFacts
            dynamic intFactProperties = new ExpandoObject();
            Dictionary<string, string> intFactTestProperties;

            InteractionFacts intFact = stats.InteractionFacts;

            intFactTestProperties = intFact.ToDictionary(true);
            // The count checks fail as soon as a fact type gains or loses a property, so the
            // expected values here must be reviewed: six for interaction facts, 13 for customer,
            // 36 for queue and 67 for device facts.
            Assert.IsTrue(intFactTestProperties.Count == 6, "[{0}] Interaction Fact property count has changed [{1}]", testKey, intFactTestProperties.Count);

            // The ID is copied from the actual fact because it is generated at run time and cannot
            // be written as a literal.
            intFactProperties.InteractionID = intFact.InteractionID;
            intFactProperties.StartTime = "20200318 143445";
            intFactProperties.EndTime = "20200318 143522";
            intFactProperties.DNIS = "support.inbox@mail.example";
            intFactProperties.ANI = "jordan.pike@corp.example";
            intFactProperties.CallerID = "Jordan Pike";

            // Both helpers get the same actual dictionary and expected object; AssertFacts also
            // gets a table name, which is null for the per-device facts and "DeviceFacts" for the
            // merged ones.
            AssertMock(intFactTestProperties, intFactProperties, string.Format("{0} InteractionFacts", testKey));
            AssertFacts(intFactTestProperties, intFactProperties, "InteractionFacts", string.Format("{0} InteractionFacts", testKey));

            // CustomerFacts
            CustomerFacts cFact = stats.CustomerFacts;
            dynamic cFactProperties = new ExpandoObject();
            Dictionary<string, string> cFactTestProperties;

            cFactTestProperties = cFact.ToDictionary();
            Assert.IsTrue(cFactTestProperties.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", testKey, cFactTestProperties.Count));

            cFactProperties.InteractionKey = cFact.InteractionKey;
            cFactProperties.CallerNumber = "jordan.pike@corp.example";
            cFactProperties.IsInternal = false;
            cFactProperties.HoldCount = 0;
            cFactProperties.HoldDuration = 0;
            // Offered, answered and completed match the interaction's start, the device answer and
            // the interaction's end.
            cFactProperties.OfferedTimeStamp = "20200318 143445";
            cFactProperties.AnsweredTimeStamp = "20200318 143459";
            cFactProperties.CompletedTimeStamp = "20200318 143522";
            // DateKey 20200318 and TimeKey 143445 are the date and time halves of the offered
            // timestamp "20200318 143445".
            cFactProperties.DateKey = 20200318;
            cFactProperties.TimeKey = 143445;
            AssertMock(cFactTestProperties, cFactProperties, string.Format("{0} CustomerFact", testKey));
            AssertFacts(cFactTestProperties, cFactProperties, "CustomerFacts", string.Format("{0} CustomerFact", testKey));

            // QueueFacts
            var allQueueFacts = stats.QueueFacts;
            // Exactly one queue and one fact under it are expected, even though the agent group
            // also serves 3305.
            Assert.AreEqual(allQueueFacts.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", testKey, allQueueFacts.Count));
            Assert.IsTrue(allQueueFacts.ContainsKey("3304"), string.Format("{0} AllQueueFacts Expected key 3304 not found.", testKey));
            Assert.AreEqual(allQueueFacts["3304"].Values.Count, 1, string.Format("{0} AllQueueFacts[3304].Values.Count Expected 1 was {1}", testKey, allQueueFacts["3304"].Values.Count));
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> queueFact in allQueueFacts)
            {
                foreach (KeyValuePair<string, QueueFacts> qFactPair in queueFact.Value)
                {
                    QueueFacts qFact = qFactPair.Value;

                    dynamic qFactProperties = new ExpandoObject();
                    Dictionary<string, string> qFactTestProperties = qFact.ToDictionary();
                    Assert.IsTrue(qFactTestProperties.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", testKey, qFactTestProperties.Count));
                    // A generated key left at Guid.Empty would fail here, before the property
                    // comparison.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testKey));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", testKey));
                    qFactTestProperties = qFact.ToDictionary();

                    // InteractionKey is taken from the interaction fact's InteractionID, so the
                    // queue fact must point at the same interaction.
                    qFactProperties.InteractionKey = intFact.InteractionID;
                    qFactProperties.QueueInteractionKey = qFact.QueueInteractionKey;
                    qFactProperties.QueueID = qFact.QueueID;
                    qFactProperties.NodeID = qFact.NodeID;
                    qFactProperties.DateKey = 20200318;
                    // This literal replaces the QueueID copied three lines above, so the expected
                    // queue is fixed to "3304" instead of echoing the actual fact; DeviceID "2301"
                    // below works the same way.
                    qFactProperties.QueueID = "3304";
                    qFactProperties.AnswerCount = 1;
                    // The expected outcome counts the answered email once as junk and once as no
                    // reply.
                    qFactProperties.Junk = 1;
                    qFactProperties.NoReply = 1;
                    // TimeToAnswer 14 is answered minus offered: 143459 - 143445 = 14 seconds.
                    qFactProperties.TimeToAnswer = 14;
                    qFactProperties.TimeKey = 143445;
                    qFactProperties.AnsweringAgentGroup = "101";
                    qFactProperties.AgentGroup1 = "101";
                    // The offer to group 101 comes one second after the interaction starts.
                    qFactProperties.OfferedToAgentGroup1TimeStamp = "20200318 143446";

                    AssertMock(qFactTestProperties, qFactProperties, testKey);
                    AssertFacts(qFactTestProperties, qFactProperties, "QueueFacts", string.Format("{0} {1}", testKey, qFact.QueueID));
                }

            }

            // DeviceFacts
            Dictionary<string, string> dFactTestProperties = null;
            // Declared outside the loops so the merged-facts loop can reuse them; that loop clears
            // dFactTestProperties first, which relies on the device loop having assigned it.
            dynamic dFactProperties = null;

            var allDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 1, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", testKey, allDevicesFacts.Count));
            Assert.IsTrue(allDevicesFacts.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", testKey));
            Assert.AreEqual(allDevicesFacts["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", testKey, allDevicesFacts["2301"].Values.Count));

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> deviceFact in allDevicesFacts)
            {
                foreach (KeyValuePair<string, DeviceFacts> qFactPair in deviceFact.Value)
                {
                    DeviceFacts dFact = qFactPair.Value;
                    dFactProperties = new ExpandoObject();

                    dFactTestProperties = dFact.ToDictionary();
                    Assert.IsTrue(dFactTestProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testKey, dFactTestProperties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testKey));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testKey));
                    // Device facts must link to a queue interaction as well as to the interaction
                    // itself.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testKey));

                    dFactProperties.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dFactProperties.QueueInteractionKey = dFact.QueueInteractionKey;
                    dFactProperties.InteractionKey = dFact.InteractionKey;
                    dFactProperties.DeviceID = dFact.DeviceID;
                    dFactProperties.NodeID = dFact.NodeID;
                    dFactProperties.DateKey = 20200318;
                    dFactProperties.DeviceID = "2301";
                    dFactProperties.ACDCount = 1;
                    // ACDDuration 23 is completion minus answer, 143522 - 143459, and
                    // ACDRingingTime 13 is answer minus the group offer, 143459 - 143446.
                    dFactProperties.ACDDuration = 23;
                    dFactProperties.NoReply = 1;
                    dFactProperties.Junk = 1;
                    dFactProperties.ACDRingingTime = 13;
                    // One work timer of 10 seconds is expected on top of the handling time.
                    dFactProperties.WorkTimerCount = 1;
                    dFactProperties.WorkTimerDuration = 10;
                    dFactProperties.CompleteTimeStamp = "20200318 143522";
                    // The device TimeKey follows the group offer time 143446, not the interaction
                    // start 143445 used by the queue and customer facts.
                    dFactProperties.TimeKey = 143446;
                    // OtherPartyDN is the queue that delivered the email; GlobalCallID must equal
                    // this exact literal.
                    dFactProperties.OtherPartyDN = "3304";
                    dFactProperties.GlobalCallID = "scX6Ku";

                    AssertMock(dFactTestProperties, dFactProperties, string.Format("{0} {1}", testKey, dFact.DeviceID));
                    AssertFacts(dFactTestProperties, dFactProperties, null, string.Format("{0} {1}", testKey, dFact.DeviceID));
                }
            }

            // Merged Device facts
            foreach (DeviceFacts mFact in stats.MergedDeviceFacts)
            {
                // **********************************************
                // NOTE: You should make sure you remove your dictionary object every time we go back to the top of the loop!
                // **********************************************
                dFactTestProperties.Clear();
                dFactTestProperties = null;
                // Each merged fact gets its own dictionary, so counts and values are never mixed
                // with the previous fact.
                dFactTestProperties = mFact.ToDictionary();

                Assert.IsTrue(dFactTestProperties.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", testKey, dFactTestProperties.Count));
                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testKey));
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", testKey));
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testKey));

                // The merged expectations repeat the per-device values but leave out OtherPartyDN
                // and GlobalCallID.
                dFactProperties = new ExpandoObject();
                dFactProperties.DeviceInteractionKey = mFact.DeviceInteractionKey;
                dFactProperties.QueueInteractionKey = mFact.QueueInteractionKey;
                dFactProperties.InteractionKey = mFact.InteractionKey;
                dFactProperties.DeviceID = mFact.DeviceID;
                dFactProperties.NodeID = mFact.NodeID;
                dFactProperties.DateKey = 20200318;
                dFactProperties.DeviceID = "2301";
                dFactProperties.ACDCount = 1;
                dFactProperties.ACDDuration = 23;
                dFactProperties.NoReply = 1;
                dFactProperties.Junk = 1;
                dFactProperties.ACDRingingTime = 13;
                dFactProperties.WorkTimerCount = 1;
                dFactProperties.WorkTimerDuration = 10;
                dFactProperties.CompleteTimeStamp = "20200318 143522";
                dFactProperties.TimeKey = 143446;

                AssertMock(dFactTestProperties, dFactProperties, string.Format("{0} {1}", testKey, mFact.DeviceID));
                // Here the table name "DeviceFacts" is passed, where the per-device loop passed
                // null.
                AssertFacts(dFactTestProperties, dFactProperties, "DeviceFacts", string.Format("{0} {1}", testKey, mFact.DeviceID));
            }
        }
    }
}
