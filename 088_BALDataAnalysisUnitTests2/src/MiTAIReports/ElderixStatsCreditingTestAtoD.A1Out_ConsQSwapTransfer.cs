/*
 * Checks the statistics for a two-agent call scenario in which agent 2601 takes a call, consults
 * agent 2602 through queue 6602, and then transfers the call. It registers two agents and a queue
 * and reloads the stats manager. It then fetches the computed stats under the test's own method
 * name and checks each fact group in turn: interaction, customer, queue, per-leg device and merged
 * device facts. For each fact it converts the object to a dictionary, asserts the field count,
 * builds an ExpandoObject of expected values and passes both to AssertMock and AssertFacts. Some
 * expected objects are also stored in mCallBible.Facts under fixed keys.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD: ElderixStatsCreditingParent
    {
        /// <summary>
        /// Expected values follow one timeline. The call is offered at 17:06:45 and answered at
        /// 17:06:50. The consult leg starts at 17:07:14, 2602 answers at 17:07:30, 2601 drops at
        /// 17:08:33 and 2602 hangs up at 17:08:55.
        /// </summary>
        [Test]
        public void A1Out_ConsQSwapTransfer()
        {
            // Reused for each group's expected values; being dynamic, it lets each group set a
            // different set of property names on a fresh ExpandoObject.
            dynamic d;
            //Agent      Supervised   Device          Policy           DN     Login Type     Media Server

            //2601       YES          PhoneX          Unconstrained    2601   Agent-Login    jaltaRenVM1
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");

            //2602       NO           PhoneX          Constrained      2602   Agent-Login    jaltaRenVM1
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");

            //                                                          6602    Queue         jaltaRenVM1
            yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P602", "6602");

            //Must Re-load
            this.statsMgr.Load();

            // Holds the current fact's field map. It is cleared and nulled after each check so a
            // stale map from an earlier fact cannot be compared by mistake.
            Dictionary<string, string> casts;
            // The method name is passed to GetStats and also used to build every assertion
            // message, so a failure names this scenario.
            string confirmMethod = MethodBase.GetCurrentMethod().Name;
            // This runs after statsMgr.Load above, so the agents and queue just added are part of
            // the loaded configuration.
            MitaiCallStats stats = this.GetStats(confirmMethod, null);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string msg = String.Format("CallScenarioCrediting.{0}", confirmMethod);
            var iFact = stats.InteractionFacts;

            // The interaction fact is the only one converted with the argument true; the expected
            // count of 6 applies to that form.
            casts = iFact.ToDictionary(true);
            // A field-count guard: adding or removing a property on the interaction fact fails
            // here before any value is compared.
            Assert.IsTrue(casts.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", msg, casts.Count));

            d = new System.Dynamic.ExpandoObject();
            // Generated keys cannot be predicted, so the expected object copies them from the
            // actual fact. Only the non-key fields below are real checks.
            d.InteractionID = iFact.InteractionID;
            d.ANI = "2601";
            // The dialled number carries an extra leading digit compared with the OtherPartyDN
            // "6135550100" expected on device legs later in the test.
            d.DNIS = "86135550100";
            // StartTime and EndTime span the whole call: 17:06:45 to 17:08:55 is 130 seconds,
            // ending when 2602 hangs up.
            d.StartTime = "20200501 170645";
            d.EndTime = "20200501 170855";
            d.CallerID = "J.Sample";

            //Load and Verify
            this.AssertMock(casts, d, String.Format("{0} InteractionFact", msg));
            // The same casts and d pair goes to AssertMock and then AssertFacts, with the same
            // label so a failure in either names the fact group.
            this.AssertFacts(casts, d, String.Format("{0} InteractionFact", msg));
            // The expected object, not the actual fact, is kept in mCallBible.Facts under a fixed
            // key.
            this.mCallBible.Facts.Add("InteractionFacts", d);

            iFact = null;
            casts.Clear();
            casts = null;

            var cFact = stats.CustomerFacts;
            casts = cFact.ToDictionary();
            // The key is checked against Guid.Empty before it is copied into d, so the copy in d
            // can never hide a missing key.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(casts.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", msg, casts.Count));

            d = new System.Dynamic.ExpandoObject();
            d.InteractionKey = cFact.InteractionKey;
            d.CallerNumber = "2601";
            // The caller is agent 2601, so the customer fact is marked internal, and OtherPartyDN
            // is the transfer target 2602 rather than the external number.
            d.IsInternal = true;
            d.OtherPartyDN = "2602";
            d.GlobalCallID = "E65DAB6BB9020013B3AC";
            d.OfferedTimeStamp = "20200501 170645";
            // The answer comes 5 seconds after the 17:06:45 offer, which is the same 5 seconds
            // expected as OutDialtime on 2601's first leg.
            d.AnsweredTimeStamp = "20200501 170650";
            d.CompletedTimeStamp = "20200501 170833";
            d.HangUpTimeStamp = "20200501 170833";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp written as
            // integers: 20200501 and 170645.
            d.DateKey = 20200501;
            d.TimeKey = 170645;

            //Load and Verify
            this.AssertMock(casts, d, String.Format("{0} CustomerFact", msg));
            this.AssertFacts(casts, d, String.Format("{0} CustomerFact", msg));
            this.mCallBible.Facts.Add("CustomerFacts", d);

            cFact = null;
            casts.Clear();
            casts = null;

            var allQueuesFacts = stats.QueueFacts;
            // Exactly one queue with exactly one fact is required, so the nested loops below run
            // their body once.
            Assert.AreEqual(allQueuesFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueuesFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, allQueuesFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");
            // QueueFacts maps a queue ID to an inner collection of facts, so the loop walks both
            // levels even though one fact is expected.
            foreach (var queueFactDict in allQueuesFacts)
            {
                foreach (var item in queueFactDict.Value)
                {
                    var qFact = item.Value;
                    casts = qFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", msg, casts.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.QueueInteractionKey = qFact.QueueInteractionKey;
                    d.InteractionKey = qFact.InteractionKey;
                    d.NodeID = "1";
                    d.QueueID = "6602";

                    d.AnswerCount = 1;
                    // TimeToAnswer is counted from the 17:07:14 offer to the agent group: 17:07:14
                    // plus 16 seconds gives 17:07:30.
                    d.TimeToAnswer = 16;
                    d.AgentGroup1 = "162";
                    d.AnsweringAgentGroup = "162";
                    d.TransferInCount = 1;
                    // The queue fact records that the call entered queue 6602 by a supervised
                    // transfer from 2601.
                    d.TransferInFromDevice = "2601";
                    d.TransferInIsSupervisedTransfer = 1;
                    d.OfferedToAgentGroup1TimeStamp = "20200501 170714";
                    d.DateKey = 20200501;
                    // The queue fact's TimeKey is the offer time to the agent group, not the
                    // 17:06:45 start of the interaction.
                    d.TimeKey = 170714;

                    //Load and Verify
                    this.AssertMock(casts, d, String.Format("{0} QueueFact", msg));
                    this.AssertFacts(casts, d, String.Format("{0} QueueFact", msg));
                    this.mCallBible.Facts.Add("QueueFacts", d);

                    casts.Clear();
                    casts = null;
                }
            }


            //Agent      Supervised   Device          Policy           DN     Login Type     Media Server
            //2601       YES          PhoneX          Unconstrained    2601   Agent-Login    jaltaRenVM1
            //2602       NO           PhoneX          Constrained      2602   Agent-Login    jaltaRenVM1
            //6602    Queue         jaltaRenVM1
            var allDevicesFacts = stats.DeviceFacts;
            // Device 2601 must produce two legs, the original call and the consult/transfer, while
            // 2602 produces one.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(allDevicesFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");
            // The loop only selects a branch by key; each branch indexes allDevicesFacts directly.
            foreach (var deviceFactDict in allDevicesFacts)
            {
                if (deviceFactDict.Key == "2601")
                {
                    // Leg order comes from the order the Values collection yields. Leg 0 is
                    // expected to be the original call, with no queue key.
                    var dFact = allDevicesFacts["2601"].Values.ElementAt(0);
                    casts = dFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, casts.Count));
                    
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first leg of 2601 never went through the queue, so its
                    // QueueInteractionKey must stay empty.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    d.InteractionKey = dFact.InteractionKey;
                    d.QueueInteractionKey = dFact.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "E65DAB6BB9020013B161";
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    d.OutCount = 1;
                    d.OutDialtime = 5;
                    // OutDuration runs from the 17:06:50 answer to the 17:08:33 hang-up: 1 minute
                    // 43 seconds, which is 103 seconds.
                    d.OutDuration = 103;
                    // The hold count and duration are given as strings here, while other counters
                    // use integers.
                    d.OutHoldCount = "1";
                    d.OutHoldDuration = "45";
                    d.HangupTimeStamp = "20200501 170833";
                    d.CompleteTimeStamp = "20200501 170833";
                    d.DateKey = 20200501;
                    d.TimeKey = 170645;

                    //Load and Verify
                    this.AssertMock(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 0));
                    this.AssertFacts(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 0));
                    
                    casts.Clear();
                    casts = null;

                    // The second leg of 2601 is the consult call placed to the queue, so this leg
                    // does carry a QueueInteractionKey.
                    dFact = allDevicesFacts["2601"].Values.ElementAt(1);
                    casts = dFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, casts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    d.InteractionKey = dFact.InteractionKey;
                    d.QueueInteractionKey = dFact.QueueInteractionKey;
                    d.OtherPartyDN = "2602";
                    // This GlobalCallID matches the customer fact's, while leg 0 uses a different
                    // ID.
                    d.GlobalCallID = "E65DAB6BB9020013B3AC";
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    d.TransferOutCount = 1;
                    d.TransferOutDialTime = 4;
                    d.TransferOutConsultDuration = 52;                      //time to consult
                    d.TransferOutConsultHoldCount = 1;
                    d.TransferOutConsultHoldDuration = 23;
                    d.TransferOutToDevice = "2602";
                    // The transfer went to queue 6602 and was answered there by 2602, so both the
                    // device and the queue are recorded as targets.
                    d.TransferOutToQueue = "6602";
                    d.TransferOutWasSupervised = 1;
                    d.TransferOutResultIsTransferred = 1;
                    d.HangupTimeStamp = "20200501 170833";
                    d.CompleteTimeStamp = "20200501 170833";
                    d.DateKey = 20200501;
                    // TimeKey 170714 is the same moment as the queue fact's offer time, linking
                    // this leg to the queue fact.
                    d.TimeKey = 170714;

                    //Load and Verify
                    this.AssertMock(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 1));
                    this.AssertFacts(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 1));

                    casts.Clear();
                    casts = null;
                }
                if (deviceFactDict.Key == "2602")
                {
                    // Agent 2602 has only one leg, which must carry the queue key because it
                    // received the call through queue 6602.
                    var dFact = allDevicesFacts["2602"].Values.ElementAt(0);
                    casts = dFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, casts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    d.InteractionKey = dFact.InteractionKey;
                    d.QueueInteractionKey = dFact.QueueInteractionKey;
                    d.OtherPartyDN = "6135550100";
                    d.GlobalCallID = "E65DAB6BB9020013B9D1";
                    d.NodeID = "2";
                    d.DeviceID = "2602";
                    // ACD counters apply to 2602 because the call reached it through the queue.
                    // ACDDuration 85 runs from 17:07:30 to the 17:08:55 hang-up.
                    d.ACDRingingTime = 6;
                    d.ACDCount = 1;
                    d.ACDDuration = 85;
                    d.WorkTimerCount = 1;
                    d.TransferInCount = 1;
                    // Counted from 2602's 17:07:30 answer, 63 seconds reaches 17:08:33, which is
                    // when 2601 dropped and the transfer completed.
                    d.TransferInConsultDuration = 63;                       // Time since 1st call
                    d.TransferInFromDevice = "2601";
                    d.TransferInWasSupervised = 1;
                    d.HangupTimeStamp = "20200501 170855";
                    d.CompleteTimeStamp = "20200501 170855";
                    d.DateKey = 20200501;
                    // 17:07:24 falls 10 seconds after the 17:07:14 queue offer, and 6 of those
                    // seconds are ACDRingingTime.
                    d.TimeKey = 170724;

                    //Load and Verify
                    this.AssertMock(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 0));
                    this.AssertFacts(casts, d, String.Format("{0} DeviceFacts {1} Leg {2}", msg, deviceFactDict.Key, 0));

                    casts.Clear();
                    casts = null;
                }

            }

            //Merged Device Facts
            var mergedDeviceFacts = stats.MergedDeviceFacts;
            // Merging folds the per-leg facts into one fact per device, so two merged facts
            // remain: one each for 2601 and 2602.
            Assert.AreEqual(mergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mergedDeviceFacts.Find(item => item.DeviceID == "2602"));

            //Agent      Supervised   Device          Policy           DN     Login Type     Media Server
            //2601       YES          PhoneX          Unconstrained    2601   Agent-Login    jaltaRenVM1
            //2602       NO           PhoneX          Constrained      2602   Agent-Login    jaltaRenVM1
            //6602    Queue         jaltaRenVM1
            foreach (var mdFact in mergedDeviceFacts)
            {
                // Merged 2601 combines the outbound counters of leg 0 with the transfer counters
                // of leg 1. It keeps leg 0's TimeKey 170645 but carries a non-empty
                // QueueInteractionKey from leg 1.
                if (mdFact.DeviceID == "2601")
                {
                    casts = mdFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, casts.Count));
                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // No OtherPartyDN or GlobalCallID is set for the merged fact, although both
                    // legs had their own values.
                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    d.InteractionKey = mdFact.InteractionKey;
                    d.QueueInteractionKey = mdFact.QueueInteractionKey;
                    d.NodeID = "2";
                    d.DeviceID = "2601";
                    d.OutCount = 1;
                    d.OutDialtime = 5;
                    d.OutDuration = 103;
                    d.OutHoldCount = "1";
                    d.OutHoldDuration = "45";
                    // Here the transferred flag is the string "1", while leg 1 above expected the
                    // integer 1.
                    d.TransferOutResultIsTransferred = "1";
                    d.TransferOutCount = 1;
                    d.TransferOutDialTime = 4;
                    d.TransferOutConsultDuration = 52;                      //time to consult
                    d.TransferOutConsultHoldCount = 1;
                    d.TransferOutConsultHoldDuration = 23;
                    d.TransferOutToDevice = "2602";
                    d.TransferOutToQueue = "6602";
                    d.TransferOutWasSupervised = 1;
                    d.HangupTimeStamp = "20200501 170833";
                    d.CompleteTimeStamp = "20200501 170833";
                    d.DateKey = 20200501;
                    d.TimeKey = 170645;

                    this.AssertMock(casts, d, String.Format("{0} MergedDeviceFacts {1}", msg, mdFact.DeviceID));
                    this.AssertFacts(casts, d, String.Format("{0} MergedDeviceFacts {1}", msg, mdFact.DeviceID));
                    // The merged expectations are stored as DeviceFacts1 and DeviceFacts2, but the
                    // per-leg expectations are never stored.
                    this.mCallBible.Facts.Add("DeviceFacts1", d);

                    casts.Clear();
                    casts = null;
                }
                // 2602 had a single leg, so its merged expected values repeat the leg-0 values
                // checked above.
                if (mdFact.DeviceID == "2602")
                {
                    casts = mdFact.ToDictionary();
                    Assert.IsTrue(casts.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", msg, casts.Count));
                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    d = new System.Dynamic.ExpandoObject();
                    d.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    d.InteractionKey = mdFact.InteractionKey;
                    d.QueueInteractionKey = mdFact.QueueInteractionKey;
                    d.NodeID = "2";
                    d.DeviceID = "2602";
                    d.ACDRingingTime = 6;
                    d.ACDCount = 1;
                    d.ACDDuration = 85;
                    d.WorkTimerCount = 1;
                    d.TransferInCount = 1;
                    d.TransferInConsultDuration = 63;                       // Time since 1st call
                    d.TransferInFromDevice = "2601";
                    d.TransferInWasSupervised = 1;
                    d.HangupTimeStamp = "20200501 170855";
                    d.CompleteTimeStamp = "20200501 170855";
                    d.DateKey = 20200501;
                    d.TimeKey = 170724;

                    this.AssertMock(casts, d, String.Format("{0} MergedDeviceFacts {1}", msg, mdFact.DeviceID));
                    this.AssertFacts(casts, d, String.Format("{0} MergedDeviceFacts {1}", msg, mdFact.DeviceID));
                    // As with the other Add calls, the fixed key means each branch can store its
                    // expected object only once per run.
                    this.mCallBible.Facts.Add("DeviceFacts2", d);

                    casts.Clear();
                    casts = null;
                }
            }
        }
    }
}
