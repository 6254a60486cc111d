/*
 * Checks the facts produced for one recorded email interaction in which device 2301 declines and
 * requeues the offer and device 2303 then takes it and ends with a no-reply. The test registers
 * agent 2301, queue 3304 on media server "1" and agent group 101, reloads statsMgr, and then reads
 * stats for the scenario named by the test method. Interaction, customer, queue, per-device and
 * merged device facts are each checked in turn. Each check first pins the fact's property count,
 * then fills an ExpandoObject with expected values and passes it to AssertMock and AssertFacts.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void A1Decline_A2NoReplyAns()
        {
            // A fresh group Guid per run keeps each run's agent group 101 distinct; the same id
            // links the group to the queue in the later call.
            var groupId = System.Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            var queueId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Northfield Electric", "3304");
            yf.AddAgentGroup(Global.YoursiteDS, groupId, "101", "101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, groupId, queueId, 1);
            // Load must come after the yf setup calls so the new agent and queue exist in
            // statsMgr; the keys "0012301" and "0013304" end with the agent and queue numbers
            // added above.
            statsMgr.Load();
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013304"];
            // The test method's name is passed to GetStats, so renaming the method changes which
            // stats are read.
            var currentMethod = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, currentMethod);
            string testname = $"{nameof(EmailScenarioTests)}.{currentMethod}";

            dynamic iFacts = new ExpandoObject();
            Dictionary<string, string> ff;

            var iFact= stats.InteractionFacts;
            ff= iFact.ToDictionary(true);
            // Pinning the property count makes the test fail when a property is added to or
            // removed from the fact, so the expected values below get revisited.
            Assert.IsTrue(ff.Count == 6, $"[{testname}] Interaction Fact property count has changed [{ff.Count}]");
            // InteractionID is generated, so it is copied from the fact itself rather than given
            // as a fixed value; the times span 173819 to 173854, 35 seconds.
            iFacts.InteractionID = iFact.InteractionID;
            iFacts.StartTime = "20200317 173819";
            iFacts.EndTime = "20200317 173854";
            iFacts.DNIS = "support.inbox@mail.example";
            iFacts.ANI = "pat.sample@vendor.example";
            iFacts.CallerID = "Pat Sample";

            AssertMock(ff, iFacts, $"{testname} InteractionFacts");
            AssertFacts(ff, iFacts, "InteractionFacts", $"{testname} InteractionFacts");

            var cFact = stats.CustomerFacts;
            ff = cFact.ToDictionary();
            // Customer facts must expose 13 properties; only the values set below are given as
            // expectations.
            Assert.IsTrue(ff.Count == 13, $"[{testname}] Customer Fact property count has changed [{ff.Count}]");
            dynamic cFacts = new ExpandoObject();
            cFacts.InteractionKey = cFact.InteractionKey;
            cFacts.CallerNumber = "pat.sample@vendor.example";
            cFacts.IsInternal = false;
            cFacts.HoldCount = 0;
            cFacts.HoldDuration = 0;
            cFacts.OfferedTimeStamp = "20200317 173819";
            // Answered 173838 minus offered 173819 gives the 19 seconds that the queue fact
            // expects as TimeToAnswer.
            cFacts.AnsweredTimeStamp = "20200317 173838";
            cFacts.CompletedTimeStamp = "20200317 173854";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp as integers,
            // 20200317 and 173819.
            cFacts.DateKey = 20200317;
            cFacts.TimeKey = 173819;
            
            AssertMock(ff, cFacts, $"{testname} CustomerFact");
            AssertFacts(ff, cFacts, "CustomerFacts", $"{testname} CustomerFact");

            var qFactDict = stats.QueueFacts;

            // Exactly one queue, 3304, with one entry is expected, since the interaction passed
            // through a single queue.
            Assert.AreEqual(qFactDict.Count, 1, $"{testname} AllQueueFacts.Count Expected 1 Was {qFactDict.Count}");
            Assert.IsTrue(qFactDict.ContainsKey("3304"), $"{testname} AllQueueFacts Expected key 3304 not found.");
            Assert.AreEqual(qFactDict["3304"].Values.Count, 1, $"{testname} AllQueueFacts[3304].Values.Count Expected 1 was {qFactDict["3304"].Values.Count}");
         

            foreach (var qFactKVP in qFactDict)
            {
                foreach (var queueKVP in qFactKVP.Value)
                {
                    var qFact=queueKVP.Value;
                    ff = qFact.ToDictionary();
                    Assert.IsTrue(ff.Count == 36, $"{testname} QueueFacts property count has changed to {ff.Count}");
                    // Both keys must be set; their actual values are then copied into the
                    // expectation because they can't be known in advance.
                    Assert.IsTrue(qFact.QueueInteractionKey != System.Guid.Empty, $"{testname} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != System.Guid.Empty, $"{testname} qFact.InteractionKey != Guid.Empty");
                    ff = qFact.ToDictionary();
                    dynamic qFactDyn = new ExpandoObject();
                    // The queue fact's InteractionKey is expected to equal the interaction fact's
                    // InteractionID, tying the two records together.
                    qFactDyn.InteractionKey = iFact.InteractionID;
                    qFactDyn.QueueInteractionKey = qFact.QueueInteractionKey;
                    qFactDyn.QueueID = qFact.QueueID;
                    qFactDyn.NodeID = qFact.NodeID;
                    qFactDyn.DateKey = 20200317;
                    qFactDyn.QueueID = "3304";
                    qFactDyn.AnswerCount = 1;
                    // One requeue and one no-reply on the same queue entry reflect the decline by
                    // 2301 and the unanswered finish at 2303.
                    qFactDyn.RequeueCount = 1;
                    qFactDyn.Junk = 0;
                    qFactDyn.NoReply = 1;
                    qFactDyn.TimeToAnswer = 19;
                    qFactDyn.TimeKey = 173819;
                    qFactDyn.AnsweringAgentGroup = "101";
                    qFactDyn.AgentGroup1 = "101";
                    // The group offer happens at 173820, one second after the queue offer at
                    // 173819, which matches device 2301's TimeKey.
                    qFactDyn.OfferedToAgentGroup1TimeStamp = "20200317 173820";
                    AssertMock(ff, qFactDyn, $"{testname}");
                    AssertFacts(ff, qFactDyn, "QueueFacts", $"{testname} {qFact.QueueID}");
                }
            }

            var dFactDict = stats.DeviceFacts;
            // Two device entries are expected, 2301 and 2303, each with exactly one fact.
            Assert.AreEqual(dFactDict.Count, 2, $"{testname} AllDevicesFacts.Count Expected 2 was {dFactDict.Count} ");
            Assert.IsTrue(dFactDict.ContainsKey("2301"), $"{testname} AllDevicesFacts.ContainsKey(2301) does not exists ");
            Assert.AreEqual(dFactDict["2301"].Values.Count, 1, $"{testname} AllDevicesFacts[2301].Values.Count expected 1 was {dFactDict["2301"].Values.Count}");
            Assert.IsTrue(dFactDict.ContainsKey("2303"), $"{testname} AllDevicesFacts.ContainsKey(2303) does not exists ");
            Assert.AreEqual(dFactDict["2303"].Values.Count, 1, $"{testname} AllDevicesFacts[2303].Values.Count expected 1 was {dFactDict["2303"].Values.Count}");

            foreach (var dFactDictKVP in dFactDict)
            {
                foreach (var agtKVP in dFactDictKVP.Value)
                {
                    var dFact = agtKVP.Value;
                    // ff still holds the queue fact's dictionary from the loop above; it is
                    // emptied before being replaced by this device's dictionary.
                    ff.Clear();
                    ff = null;
                    ff = dFact.ToDictionary();
                    Assert.IsTrue(ff.Count == 67, $"[{testname}] Device Fact property count has changed [{ff.Count}]");
                    
                    // All three keys must be non-empty, which ties each device fact back to its
                    // queue entry and interaction.
                    Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, $"{testname} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, $"{testname} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != System.Guid.Empty, $"{testname} dFact.QueueInteractionKey != Guid.Empty");

                    dynamic devFacts = new ExpandoObject();
                    devFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    devFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    devFacts.InteractionKey = dFact.InteractionKey;
                    devFacts.DeviceID = dFact.DeviceID;
                    devFacts.NodeID = dFact.NodeID;
                    devFacts.DateKey = 20200317;
                    // Expectations differ by device; any other DeviceID would be checked only
                    // against the copied key fields and DateKey.
                    if (dFact.DeviceID == "2301")
                    {
                        devFacts.DeviceID = "2301";
                        devFacts.ACDDeclineCount = 1;
                        devFacts.ACDRequeueCount = 1;
                        // Device 2301 is offered at 173820 and requeues after 8 seconds, at
                        // 173828, just before 2303 is offered at 173829.
                        devFacts.ACDRequeueTime = 8;
                        devFacts.TimeKey = 173820;
                        devFacts.GlobalCallID = "i2gdZQ";
                    }
                    else if (dFact.DeviceID == "2303")
                    {
                        devFacts.DeviceID = "2303";
                        devFacts.ACDDeclineCount = 0;
                        devFacts.ACDCount = 1;
                        devFacts.NoReply = 1;
                        // 2303 rings 9 seconds from 173829 to 173838, the answer time, then runs
                        // 16 seconds to completion at 173854.
                        devFacts.ACDRingingTime = 9;
                        devFacts.ACDDuration = 16;
                        devFacts.TimeKey = 173829;
                        devFacts.WorkTimerCount = 1;
                        // Ten seconds of work timer are expected after the interaction completes.
                        devFacts.WorkTimerDuration = 10;
                        devFacts.CompleteTimeStamp = "20200317 173854";
                        // The other party on 2303 is queue 3304, the queue that delivered the
                        // interaction.
                        devFacts.OtherPartyDN = "3304";
                        devFacts.GlobalCallID = "i2gdZQ";
                    }
                    AssertMock(ff, devFacts, $"{testname} {dFact.DeviceID}");
                    // Here AssertFacts gets null as its third argument, whereas the merged loop
                    // below passes "DeviceFacts".
                    AssertFacts(ff, devFacts, null, $"{testname} {dFact.DeviceID}");
                }
            }

            // Merged device facts are checked with the same counts, keys and values as the
            // per-device facts, except that GlobalCallID and OtherPartyDN are not set as
            // expectations.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                ff.Clear();
                ff = null;
                ff = dFact.ToDictionary();
                // Merged facts must carry the same 67 properties as per-device facts.
                Assert.IsTrue(ff.Count == 67, $"[{testname}] Device Fact property count has changed [{ff.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != System.Guid.Empty, $"{testname} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != System.Guid.Empty, $"{testname} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != System.Guid.Empty, $"{testname} dFact.QueueInteractionKey != Guid.Empty");

                dynamic devFacts = new ExpandoObject();
                devFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                devFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                devFacts.InteractionKey = dFact.InteractionKey;
                devFacts.DeviceID = dFact.DeviceID;
                devFacts.NodeID = dFact.NodeID;
                devFacts.DateKey = 20200317;
                if (dFact.DeviceID == "2301")
                {
                    devFacts.DeviceID = "2301";
                    devFacts.ACDDeclineCount = 1;
                    devFacts.ACDRequeueCount = 1;
                    devFacts.ACDRequeueTime = 8;
                    // The 2301 values match the per-device check: one decline, one requeue after 8
                    // seconds, TimeKey 173820.
                    devFacts.TimeKey = 173820;
                }
                else if (dFact.DeviceID == "2303")
                {
                    devFacts.DeviceID = "2303";
                    devFacts.ACDDeclineCount = 0;
                    devFacts.ACDCount = 1;
                    devFacts.NoReply = 1;
                    devFacts.ACDRingingTime = 9;
                    devFacts.ACDDuration = 16;
                    devFacts.TimeKey = 173829;
                    devFacts.WorkTimerCount = 1;
                    devFacts.WorkTimerDuration = 10;
                    // The 2303 values match the per-device check: answered after 9 seconds of
                    // ringing, 16 seconds of handling, completed at 173854.
                    devFacts.CompleteTimeStamp = "20200317 173854";
                }
                AssertMock(ff, devFacts, $"{testname} {dFact.DeviceID}");
                // Unlike the per-device loop, this call passes "DeviceFacts" as the third
                // argument.
                AssertFacts(ff, devFacts, "DeviceFacts", $"{testname} {dFact.DeviceID}");
            }
          
        }


    }
}
