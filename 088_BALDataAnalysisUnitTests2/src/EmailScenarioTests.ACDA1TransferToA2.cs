/*
 * Checks the facts computed for an email interaction that agent 2303 answers from queue 3304 and
 * then transfers to agent 2301. The test builds two agents, two queues and one agent group that
 * serves both queues, loads the device manager, and reads this test's stats by its method name.
 * Each section checks how many properties a fact exposes, fills a fresh ExpandoObject with
 * expected values, and passes both to AssertMock and AssertFacts. Interaction and customer facts
 * are single objects. Queue and device facts are nested collections checked entry by entry, and
 * merged device facts reuse the per-agent expectations minus two fields.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void ACDA1TransferToA2()
        {
            // A new group ID on each run; the same value creates the group and links both queues
            // to it, so the three calls must agree on it.
            Guid groupId = Guid.NewGuid();

            // Both agents get the same arguments apart from their extension; 2303 is the one
            // expected to answer first and 2301 the one that receives the transfer.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

            // Two queues are configured, but only 3304 is expected to produce a queue fact; the
            // count check below fails if 3305 ever produces one.
            Guid agt1Queue = yf.AddQueueToMedia(Global.YoursiteDS,
                mMediaservers["1"], "Harbor Supply", "3304");
            Guid agt2Queue = yf.AddQueueToMedia(Global.YoursiteDS,
                mMediaservers["1"], "General Inquiries", "3305");

            yf.AddAgentGroup(Global.YoursiteDS, groupId, "101", "101");

            // Both queues map to group 101 with the same value, so group 101 is the AgentGroup1
            // and AnsweringAgentGroup expected for queue 3304.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupId, agt1Queue, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupId, agt2Queue, 1);
            ((DeviceMgr)statsMgr).Load();

            // These lookups follow the Load call above. Keys are the extension with a 001 prefix,
            // so agent 2301 is read as 0012301 and queue 3304 as 0013304.
            mAgt1 = ((DeviceMgr)statsMgr).Agents["0012301"];
            mAgt2 = ((DeviceMgr)statsMgr).Agents["0012303"];

            mQueue1 = ((DeviceMgr)statsMgr).Queues["0013304"];
            mQueue2 = ((DeviceMgr)statsMgr).Queues["0013305"];

            // The running method's name, here ACDA1TransferToA2, selects the stats read from
            // TestFolder, so renaming the method changes which data is loaded.
            var testID = System.Reflection.MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats = GetStats(TestFolder, testID);

            var testInfo = string.Format("EmailScenarioTests.{0}", testID);

            // Expected values are collected by property name on an ExpandoObject. Each section
            // creates a new one so that no member from an earlier fact leaks into the next
            // comparison.
            dynamic FactParam = new ExpandoObject();

            Dictionary<string, string> properties;

            #region BaseStats.InteractionFacts
            var intFact = stats.InteractionFacts;

            #region Verify Properties of InteractionFacts instance
            // The count check fails whenever the fact type gains or loses a property, so the
            // expectations below must be reviewed after any such change.
            properties = intFact.ToDictionary(true);
            Assert.IsTrue(properties.Count == 6,
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", testInfo, properties.Count));
            #endregion Verify Properties of InteractionFact instance

            ((dynamic)FactParam).InteractionID = intFact.InteractionID;
            ((dynamic)FactParam).StartTime = "20200323 093343";
            ((dynamic)FactParam).EndTime = "20200323 093511";
            ((dynamic)FactParam).DNIS = "inbox.queue@mail.example";
            ((dynamic)FactParam).ANI = "jane.doe@customer.example";
            ((dynamic)FactParam).CallerID = "Jane Doe";

            // InteractionID is copied from the actual fact, so only the times and the email
            // parties are real expectations here.
            AssertMock(properties, FactParam, string.Format("{0} InteractionFacts", testInfo));            
            AssertFacts(properties, FactParam, "InteractionFacts", string.Format("{0} InteractionFacts", testInfo));
            #endregion BaseStats.InteractionFacts

            #region BaseStats.CustomerFact
            var custFact = stats.CustomerFacts;

            #region Verify Properties of CustomerFact instance
            // Customer facts are expected to expose 13 properties; unlike the interaction fact,
            // ToDictionary is called here without an argument.
            properties = custFact.ToDictionary();
            Assert.IsTrue(properties.Count == 13,
                string.Format("[{0}] Customer Fact property count has changed [{1}]", testInfo, properties.Count));
            #endregion Verify Properties of CustomerFact instance

            // Replaced so that interaction members such as DNIS and CallerID are not carried into
            // the customer expectations.
            FactParam = new ExpandoObject();

            ((dynamic)FactParam).InteractionKey = custFact.InteractionKey;
            ((dynamic)FactParam).CallerNumber = "jane.doe@customer.example";
            ((dynamic)FactParam).IsInternal = false;
            ((dynamic)FactParam).HoldCount = 0;
            ((dynamic)FactParam).HoldDuration = 0;
            ((dynamic)FactParam).OfferedTimeStamp = "20200323 093343";
            ((dynamic)FactParam).AnsweredTimeStamp = "20200323 093349";
            ((dynamic)FactParam).CompletedTimeStamp = "20200323 093511";
            ((dynamic)FactParam).DateKey = 20200323;
            ((dynamic)FactParam).TimeKey = 93343;

            // The expected times trace as follows: offered at 09:33:43, answered at 09:33:49, six
            // seconds later, and completed at 09:35:11. TimeKey 93343 is the offered time as an
            // HHMMSS integer with the leading zero dropped.
            AssertMock(properties, FactParam, string.Format("{0} CustomerFact", testInfo));
            AssertFacts(properties, FactParam, "CustomerFacts", string.Format("{0} CustomerFact", testInfo));
            #endregion BaseStats.CustomerFact

            #region BaseStats.QueueFacts
            // Queue facts are nested: the outer key is the queue ID and each inner collection
            // holds the facts for that queue.
            var queueFacts = stats.QueueFacts;

            Assert.AreEqual(queueFacts.Count, 1, 
                string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", testInfo, queueFacts.Count));
            // Only 3304 may appear, so the 3304 branch below is the one that runs.
            Assert.IsTrue(queueFacts.ContainsKey("3304"), string.Format("{0} AllQueueFacts Expected key 3304 not found.", testInfo));
            Assert.AreEqual(queueFacts["3304"].Values.Count, 1,
                string.Format("{0} AllQueueFacts[3304].Values.Count Expected 1 was {1}", testInfo, queueFacts["3304"].Values.Count));

            foreach (var genFact in queueFacts)
            {
                foreach (var facts in genFact.Value)
                {
                    #region Verify Properties of QueueFacts instance
                    properties = facts.Value.ToDictionary();
                    Assert.IsTrue(properties.Count == 36,
                        string.Format("{0} QueueFacts property count has changed to {1}", testInfo, properties.Count));

                    // The keys are checked for Guid.Empty here because the expectations below copy
                    // them from the fact itself and so cannot catch an empty key.
                    Assert.IsTrue(facts.Value.QueueInteractionKey != Guid.Empty, 
                        string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", testInfo));
                    Assert.IsTrue(facts.Value.InteractionKey != Guid.Empty, 
                        string.Format("{0} qFact.InteractionKey != Guid.Empty", testInfo));
                    #endregion Verify Properties of QueueFacts instance

                    properties = facts.Value.ToDictionary();

                    // InteractionKey is expected to equal the interaction fact's InteractionID,
                    // which ties each queue fact to the interaction checked above. QueueID and
                    // NodeID are copied from the fact.
                    FactParam = new ExpandoObject();

                    ((dynamic)FactParam).InteractionKey = intFact.InteractionID;
                    ((dynamic)FactParam).QueueInteractionKey = facts.Value.QueueInteractionKey;
                    ((dynamic)FactParam).QueueID = facts.Value.QueueID;
                    ((dynamic)FactParam).NodeID = facts.Value.NodeID;
                    ((dynamic)FactParam).DateKey = 20200323;

                    // For queue 3304, TimeToAnswer 6 is the span from the offer at 09:33:43 to the
                    // answer at 09:33:49. Any other queue would be checked against the key fields
                    // and date only.
                    if (facts.Value.QueueID == "3304")
                    {

                        ((dynamic)FactParam).QueueID = "3304";
                        ((dynamic)FactParam).AnswerCount = 1;
                        ((dynamic)FactParam).TimeKey = 93343;
                        ((dynamic)FactParam).TimeToAnswer = 6;
                        ((dynamic)FactParam).OfferedToAgentGroup1TimeStamp = "20200323 093343";
                        ((dynamic)FactParam).AgentGroup1 = "101";
                        ((dynamic)FactParam).AnsweringAgentGroup = "101";
                    }

                    AssertMock(properties, FactParam, testInfo);
                    // The queue ID is appended to the message so that a failure names the queue it
                    // came from.
                    AssertFacts(properties, FactParam, "QueueFacts", string.Format("{0} {1}", testInfo, facts.Value.QueueID));
                }
            }
            #endregion BaseStats.QueueFacts

            #region BaseStats.DeviceFacts
            var devFacts = stats.DeviceFacts;

            // One entry per agent is expected, 2303 and 2301, in the outer collection.
            Assert.AreEqual(devFacts.Count, 2,
                string.Format("{0} AllDevicesFacts.Count Expected 2 was {1} ", testInfo, devFacts.Count));

            foreach (var genFact in devFacts)
            {
                foreach (var facts in genFact.Value)
                {
                    var dFact = facts.Value;

                    #region Verify Properties of DeviceFacts instance
                    // Clear relies on properties still holding the dictionary from the previous
                    // fact. It is non-null at every pass because it is reassigned just below.
                    properties.Clear();
                    properties = null;

                    properties = dFact.ToDictionary();
                    Assert.IsTrue(properties.Count == 67, 
                        string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, properties.Count));

                    // All three keys come from the fact into the expectations, so this is the only
                    // place they are checked against Guid.Empty.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, 
                        string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testInfo));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, 
                        string.Format("{0} dFact.InteractionKey != Guid.Empty", testInfo));
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, 
                        string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testInfo));
                    #endregion Verify Properties of DeviceFacts instance

                    // The three keys and the device and node IDs are copied from the fact, so the
                    // branches below carry the values that are actually tested.
                    FactParam = new ExpandoObject();

                    ((dynamic)FactParam).DeviceInteractionKey = dFact.DeviceInteractionKey;
                    ((dynamic)FactParam).QueueInteractionKey = dFact.QueueInteractionKey;
                    ((dynamic)FactParam).InteractionKey = dFact.InteractionKey;

                    ((dynamic)FactParam).DeviceID = dFact.DeviceID;
                    ((dynamic)FactParam).NodeID = dFact.NodeID;
                    ((dynamic)FactParam).DateKey = 20200323;
                    // Agent 2303 rings 6 seconds and talks 36 seconds, from 09:33:49 to 09:34:25,
                    // then transfers out to 2301. Agent 2301 starts at 09:34:25 with TimeKey
                    // 93425, rings 6 seconds to 09:34:31, and talks 40 seconds until 09:35:11.
                    // Both show queue 3304 as OtherPartyDN, share one GlobalCallID and each has
                    // one 10-second work timer.
                    if (dFact.DeviceID == "2303")
                    {
                        ((dynamic)FactParam).DeviceID = "2303";
                        ((dynamic)FactParam).ACDCount = 1;
                        ((dynamic)FactParam).ACDRingingTime = 6;
                        ((dynamic)FactParam).TimeKey = 93343;
                        ((dynamic)FactParam).GlobalCallID = "wIDaoG";
                        ((dynamic)FactParam).ACDDuration = 36;
                        ((dynamic)FactParam).TimeKey = 93343;
                        ((dynamic)FactParam).WorkTimerCount = 1;
                        ((dynamic)FactParam).WorkTimerDuration = 10;
                        ((dynamic)FactParam).CompleteTimeStamp = "20200323 093425";
                        ((dynamic)FactParam).OtherPartyDN = "3304";
                        ((dynamic)FactParam).TransferOutCount = 1;
                        ((dynamic)FactParam).TransferOutResultIsTransferred = 1;
                        ((dynamic)FactParam).TransferOutToDevice = "2301";
                    }
                    else if (dFact.DeviceID == "2301")
                    {
                        ((dynamic)FactParam).DeviceID = "2301";
                        ((dynamic)FactParam).ACDCount = 1;
                        ((dynamic)FactParam).ACDRingingTime = 6;
                        ((dynamic)FactParam).TimeKey = 93425;
                        ((dynamic)FactParam).GlobalCallID = "wIDaoG";
                        ((dynamic)FactParam).ACDDuration = 40;
                        ((dynamic)FactParam).TimeKey = 93425;
                        ((dynamic)FactParam).WorkTimerCount = 1;
                        ((dynamic)FactParam).WorkTimerDuration = 10;
                        ((dynamic)FactParam).CompleteTimeStamp = "20200323 093511";
                        ((dynamic)FactParam).OtherPartyDN = "3304";
                        ((dynamic)FactParam).TransferInCount = 1;
                        ((dynamic)FactParam).TransferInFromDevice = "2303";
                        ((dynamic)FactParam).TransferInFromQueue = "3304";
                        ((dynamic)FactParam).TransferInWasComplete = 1;
                    }

                    // Per-device facts pass null as the fact-type name, while the merged facts
                    // below pass DeviceFacts.
                    AssertMock(properties, FactParam, string.Format("{0} {1}", testInfo, dFact.DeviceID));
                    AssertFacts(properties, FactParam, null, string.Format("{0} {1}", testInfo, dFact.DeviceID));
                }
            }

            // Merged facts are a flat sequence and are checked against the same 67-property shape
            // and key rules as the per-device facts.
            foreach (var mFact in stats.MergedDeviceFacts)
            {
                #region Verify Properties of DeviceFacts instance
                // properties here still holds the last per-device dictionary, which is cleared
                // before it is replaced.
                properties.Clear();
                properties = null;
                properties = mFact.ToDictionary();
                Assert.IsTrue(properties.Count == 67, 
                    string.Format("[{0}] Device Fact property count has changed [{1}]", testInfo, properties.Count));

                Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, 
                    string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", testInfo));
                Assert.IsTrue(mFact.InteractionKey != Guid.Empty, 
                    string.Format("{0} dFact.InteractionKey != Guid.Empty", testInfo));
                Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, 
                    string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", testInfo));
                #endregion Verify Properties of DeviceFacts instance

                FactParam = new ExpandoObject();

                ((dynamic)FactParam).DeviceInteractionKey = mFact.DeviceInteractionKey;
                ((dynamic)FactParam).QueueInteractionKey = mFact.QueueInteractionKey;
                ((dynamic)FactParam).InteractionKey = mFact.InteractionKey;

                ((dynamic)FactParam).DeviceID = mFact.DeviceID;
                ((dynamic)FactParam).NodeID = mFact.NodeID;
                ((dynamic)FactParam).DateKey = 20200323;
                // These are the per-device expectations without GlobalCallID and OtherPartyDN;
                // those two members are left off FactParam for merged facts.
                if (mFact.DeviceID == "2303")
                {
                    ((dynamic)FactParam).DeviceID = "2303";
                    ((dynamic)FactParam).ACDCount = 1;
                    ((dynamic)FactParam).ACDRingingTime = 6;
                    ((dynamic)FactParam).TimeKey = 93343;
                    ((dynamic)FactParam).ACDDuration = 36;
                    ((dynamic)FactParam).TimeKey = 93343;
                    ((dynamic)FactParam).WorkTimerCount = 1;
                    ((dynamic)FactParam).WorkTimerDuration = 10;
                    ((dynamic)FactParam).CompleteTimeStamp = "20200323 093425";
                    ((dynamic)FactParam).TransferOutCount = 1;
                    ((dynamic)FactParam).TransferOutResultIsTransferred = 1;
                    ((dynamic)FactParam).TransferOutToDevice = "2301";
                }
                else if (mFact.DeviceID == "2301")
                {
                    ((dynamic)FactParam).DeviceID = "2301";
                    ((dynamic)FactParam).ACDCount = 1;
                    ((dynamic)FactParam).ACDRingingTime = 6;
                    ((dynamic)FactParam).TimeKey = 93425;
                    ((dynamic)FactParam).ACDDuration = 40;
                    ((dynamic)FactParam).TimeKey = 93425;
                    ((dynamic)FactParam).WorkTimerCount = 1;
                    ((dynamic)FactParam).WorkTimerDuration = 10;
                    ((dynamic)FactParam).CompleteTimeStamp = "20200323 093511";
                    ((dynamic)FactParam).TransferInCount = 1;
                    ((dynamic)FactParam).TransferInFromDevice = "2303";
                    ((dynamic)FactParam).TransferInFromQueue = "3304";
                    ((dynamic)FactParam).TransferInWasComplete = 1;
                }

                AssertMock(properties, FactParam, string.Format("{0} {1}", testInfo, mFact.DeviceID));

                // The device ID in the message tells apart a failure on the merged fact for 2303
                // from one for 2301.
                AssertFacts(properties, FactParam, "DeviceFacts", string.Format("{0} {1}", testInfo, mFact.DeviceID));
            }
            
            #endregion BaseStats.DeviceFacts            
        }
    }
}
