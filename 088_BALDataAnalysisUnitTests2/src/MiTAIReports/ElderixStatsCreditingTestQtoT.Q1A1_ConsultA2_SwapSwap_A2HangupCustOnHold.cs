/*
 * Checks the crediting facts produced for the consult-and-swap scenario described below against
 * hand-built expectations. It registers two agents and two queues, reloads the device manager and
 * fetches the stats under this method's name. Each fact collection (interaction, customer, queue,
 * per-leg device and merged device facts) is turned into a string dictionary, and its entry count
 * is pinned. The dictionary is then passed with an ExpandoObject of expected values to AssertMock
 * and AssertFacts. The expected objects for interaction, customer, queue and both merged devices
 * are also stored in mCallBible.Facts under fixed keys.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Dynamic;
using System.Configuration;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [NUnit.Framework.TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Agent1 answers
        /// Agent 1 Consults -> Hold
        /// Agent 2 Answers (from consult)
        /// Agent1 and 2 Swaps
        /// Agent 2 and 1 Swaps
        /// Agent 2 Hangsup
        /// Customer still holding
        /// </summary>
        [NUnit.Framework.Test()]
        public void Q1A1_ConsultA2_SwapSwap_A2HangupCustOnHold()
        {
            //Add Agents
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            // Both agent devices must be registered before the device manager reload below, or
            // their legs would not appear among the device facts asserted later.
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");

            //Add 2 priorities - 
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            // Only the queue matching the call's DNIS, 3301, is expected to produce queue facts,
            // so the second queue added here should leave the queue-fact count at one.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            //Reload the DeviceMgr to pick-up new devices
            ((DeviceMgr)statsMgr).Load();

            // The method's own name is both the key handed to GetStats and the prefix of every
            // failure label, so renaming the test changes which stats are loaded.
            string thisTest = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The reload above must come first: GetStats runs after every device has been added
            // and loaded.
            MitaiCallStats tStats = GetStats(thisTest, null);

            // Everything below dereferences tStats, so a null result stops the test here with a
            // clear assertion rather than a null reference.
            NUnit.Framework.Assert.IsNotNull(tStats);
            ///We need to rely on the output from 2.0 as the basis for creaditing.
            ///As such we are going to compare the meta data of the Mitai Facts 
            ///to a mock up of the 2.0 InteractionFacts.  We then want to JSON note the
            ///Dictionary for comparison too
            string name = $"CallScenarioCrediting.{thisTest}";

            // The same dynamic variable is reassigned to a fresh ExpandoObject for each fact set,
            // so expectations never carry over between sections.
            dynamic mInteractionFacts = new ExpandoObject();

            Dictionary<string, string> dicInteractionFacts;

            // InteractionFacts is a single object per call, unlike the queue and device facts,
            // which are nested dictionaries.
            InteractionFacts iFact = tStats.InteractionFacts;
            dicInteractionFacts = iFact.ToDictionary(true);

            // Pinning the entry count makes the test fail as soon as ToDictionary yields more or
            // fewer entries, so that these expectations get revisited.
            NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 6, $"[{name}] Interaction Fact property count has changed [{dicInteractionFacts.Count}]");

            mInteractionFacts = new ExpandoObject();
            // InteractionID is copied from the result itself, so it always agrees with the
            // dictionary and is not an independent check.
            mInteractionFacts.InteractionID = iFact.InteractionID;
            mInteractionFacts.ANI = "5555550100";
            mInteractionFacts.DNIS = "3301";
            // Start and end differ by 104 seconds (145442 to 145626); the same two instants
            // reappear as the customer's offered and completed times.
            mInteractionFacts.StartTime = "20200504 145442";
            mInteractionFacts.EndTime = "20200504 145626";
            mInteractionFacts.CallerID = "T.Tester";

            // Both helpers receive the same dictionary, expectation and label; the label names the
            // fact set so a failure points at the right section.
            AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} InteractionFacts");
            AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} InteractionFacts");
            mCallBible.Facts.Add("InteractionFacts", mInteractionFacts);


            //Clean And Prep For Next Collections
            iFact = null;
            // The dictionary variable is shared by every section; clearing and nulling it means a
            // section that forgot to reassign it would fail on null instead of checking stale
            // entries.
            dicInteractionFacts.Clear();
            dicInteractionFacts = null;

            #region Customer

            CustomerFacts cFact = tStats.CustomerFacts;
            dicInteractionFacts = cFact.ToDictionary();

            // The key is generated by the stats code, so only its non-emptiness is asserted; the
            // expectation below copies it back from the result.
            NUnit.Framework.Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 13, $"[{name}] CustomerFact Fact property count has changed [{dicInteractionFacts.Count}]");

            mInteractionFacts = new ExpandoObject();
            mInteractionFacts.InteractionKey = cFact.InteractionKey;
            mInteractionFacts.CallerNumber = "5555550100";
            mInteractionFacts.IsInternal = false;
            mInteractionFacts.OtherPartyDN = "2301";
            mInteractionFacts.GlobalCallID = "3B45F580D65B006D5518";
            // Two holds totalling 26 seconds; the same pair must show up as the ACD and customer
            // hold figures on device 2301.
            mInteractionFacts.HoldCount = 2;
            mInteractionFacts.HoldDuration = 26;

            // Answered is 4 seconds after offered (145442 to 145446), which is the TimeToAnswer
            // and ACDRingingTime expected further down.
            mInteractionFacts.OfferedTimeStamp = "20200504 145442";
            mInteractionFacts.AnsweredTimeStamp = "20200504 145446";
            mInteractionFacts.CompletedTimeStamp = "20200504 145626";

            // DateKey and TimeKey are the date and the hhmmss time of the offered timestamp,
            // written as integers.
            mInteractionFacts.DateKey = 20200504;
            mInteractionFacts.TimeKey = 145442;

            AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} CustomerFacts");
            AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} CustomerFacts");
            mCallBible.Facts.Add("CustomerFacts", mInteractionFacts);

            //Clean And Prep For Next Collections
            cFact = null;
            dicInteractionFacts.Clear();
            dicInteractionFacts = null;

            #endregion

            #region Queue Facts

            // Captured from the queue fact so the first 2301 device leg can be expected to carry
            // the same QueueInteractionKey; the queue section must therefore run before the device
            // section, and if it never sets this the value stays Guid.Empty.
            Guid qifKey = Guid.Empty;
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts = tStats.QueueFacts;
            // The outer dictionary is keyed by queue ID, and each inner dictionary holds the queue
            // facts for that queue.
            NUnit.Framework.Assert.AreEqual(allQueueFacts.Count, 1, "allQueueFacts.Count");
            NUnit.Framework.Assert.IsTrue(allQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3303)");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> item1 in allQueueFacts)
            {
                if (item1.Key == "3301")
                {
                    //Advisor, Answer and Completed                    
                    foreach (KeyValuePair<string, QueueFacts> item2 in item1.Value)
                    {
                        QueueFacts qFact = item2.Value;
                        dicInteractionFacts = qFact.ToDictionary();

                        if (item1.Key == "3301")
                        {
                            #region Int Q.

                            // Queue facts expose 36 entries; as with the other counts, any change
                            // in the fact class shows up here first.
                            NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 36, $"{name} QueueFacts Property Count has changed [{dicInteractionFacts.Count}]");
                            NUnit.Framework.Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                            NUnit.Framework.Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                            qifKey = qFact.QueueInteractionKey;

                            mInteractionFacts = new ExpandoObject();
                            mInteractionFacts.QueueInteractionKey = qFact.QueueInteractionKey;
                            mInteractionFacts.InteractionKey = qFact.InteractionKey;
                            mInteractionFacts.GlobalCallID = qFact.GlobalCallID;
                            mInteractionFacts.NodeID = "1";
                            mInteractionFacts.QueueID = "3301";
                            mInteractionFacts.AnswerCount = 1;
                            // TimeToAnswer of 4 is the gap from offer at 145442 to answer at
                            // 145446 in the customer facts.
                            mInteractionFacts.TimeToAnswer = 4;
                            mInteractionFacts.DateKey = 20200504;
                            mInteractionFacts.TimeKey = 145442;
                            mInteractionFacts.AnsweringAgentGroup = "3";
                            mInteractionFacts.AgentGroup1 = "3";
                            mInteractionFacts.OfferedToAgentGroup1TimeStamp = "20200504 145442";                            

                            AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} QueueFacts {item1.Key}");
                            AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} QueueFacts {item1.Key}");
                            // Added inside the loop under one fixed key, so this expects a single
                            // queue fact under 3301.
                            mCallBible.Facts.Add("QueueFacts", mInteractionFacts);

                            #endregion
                        }
                        //Clean And Prep For Next Collections
                        dicInteractionFacts.Clear();
                        dicInteractionFacts = null;
                    }
                }
            }


            //Device Facts
            Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts = tStats.DeviceFacts;
            // Outer keys are device IDs and each inner dictionary holds one entry per leg: 2303
            // has only the consult leg, while 2301 has its ACD leg plus the consult it placed.
            NUnit.Framework.Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
            NUnit.Framework.Assert.IsTrue(allDeviceFacts.ContainsKey("2303"), "AllDevicesFacts.ContainsKey(2303)");
            NUnit.Framework.Assert.AreEqual(allDeviceFacts["2303"].Values.Count, 1, "AllDevicesFacts[2303].Values.Count");
            NUnit.Framework.Assert.IsTrue(allDeviceFacts.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            NUnit.Framework.Assert.AreEqual(allDeviceFacts["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> item1 in allDeviceFacts)
            {
                if (item1.Key == "2303")
                {
                    #region 2303

                    // ElementAt picks legs by the dictionary's enumeration order; the 2301 section
                    // relies on that order to tell the ACD leg (index 0) from the transfer leg
                    // (index 1).
                    DeviceFacts dFact = item1.Value.ElementAt(0).Value;
                    dicInteractionFacts = dFact.ToDictionary();

                    NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 67, $"[{name}] Device Fact property count has changed [{dicInteractionFacts.Count}]");

                    //Universal Facts and Primary Keys
                    NUnit.Framework.Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // 2303 was reached by the consult rather than through the queue, so its leg
                    // must not be linked to a queue interaction.
                    NUnit.Framework.Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey=!= Guid.Empty");

                    mInteractionFacts = new ExpandoObject();
                    mInteractionFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mInteractionFacts.InteractionKey = dFact.InteractionKey;
                    mInteractionFacts.QueueInteractionKey = dFact.QueueInteractionKey;                   

                    // OtherPartyDN and GlobalCallID are copied from the result, so for the per-leg
                    // facts they are not independently checked.
                    mInteractionFacts.OtherPartyDN = dFact.OtherPartyDN;
                    mInteractionFacts.GlobalCallID = dFact.GlobalCallID;                    

                    mInteractionFacts.NodeID = "2";
                    mInteractionFacts.DeviceID = "2303";
                    mInteractionFacts.DateKey = 20200504;

                    //TypeCounts Values
                    mInteractionFacts.NonACDRingingTime = 4;
                    mInteractionFacts.NonACDCount = 1;
                    mInteractionFacts.NonACDDuration = 37;

                    mInteractionFacts.TransferInCount = 1;
                    mInteractionFacts.TransferInConsultDuration = 37;
                    // Mirrors TransferOutToDevice 2303 on the second 2301 leg, so the two legs
                    // describe the same consult from either end.
                    mInteractionFacts.TransferInFromDevice = 2301;

                    mInteractionFacts.TimeKey = 145522;
                    mInteractionFacts.CompleteTimeStamp = "20200504 145603";
                    mInteractionFacts.HangupTimeStamp = "20200504 145603";
                    AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {0}");
                    AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {0}");

                    //Clean And Prep For Next Collections
                    dicInteractionFacts.Clear();
                    dicInteractionFacts = null;

                    #endregion
                }

                //ACD A
                if (item1.Key == "2301")
                {
                    #region 2301 Region 1

                    DeviceFacts dFact = item1.Value.ElementAt(0).Value;
                    dicInteractionFacts = dFact.ToDictionary();

                    NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 67, $"[{name}] Device Fact property count has changed [{dicInteractionFacts.Count}]");

                    //Universal Facts and Primary Keys
                    NUnit.Framework.Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // Unlike 2303, the answering leg came from queue 3301, so its
                    // QueueInteractionKey must be set and must equal qifKey.
                    NUnit.Framework.Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    mInteractionFacts = new ExpandoObject();
                    mInteractionFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mInteractionFacts.InteractionKey = dFact.InteractionKey;
                    mInteractionFacts.QueueInteractionKey = qifKey;
                    mInteractionFacts.OtherPartyDN = dFact.OtherPartyDN;
                    mInteractionFacts.GlobalCallID = dFact.GlobalCallID;

                    mInteractionFacts.NodeID = "2";
                    mInteractionFacts.DeviceID = "2301";
                    mInteractionFacts.DateKey = 20200504;
                    mInteractionFacts.ACDCount = 1;
                    mInteractionFacts.ACDRingingTime = 4;
                    // ACDDuration of 100 is the time from answer at 145446 to completion at
                    // 145626, and the 4 seconds ringing matches the queue TimeToAnswer.
                    mInteractionFacts.ACDDuration = 100;
                    // The ACD hold figures and the customer hold figures are both expected to
                    // equal the customer facts' HoldCount 2 and HoldDuration 26.
                    mInteractionFacts.ACDHoldDuration = 26;
                    mInteractionFacts.ACDHoldCount = 2;
                    mInteractionFacts.CustomerHoldCount = 2;
                    mInteractionFacts.CustomerHoldDuration = 26;
                    mInteractionFacts.WorkTimerCount = 1;
                    mInteractionFacts.WorkTimerDuration = 29;

                    mInteractionFacts.CompleteTimeStamp = "20200504 145626";
                    mInteractionFacts.HangupTimeStamp = "20200504 145626";
                    mInteractionFacts.TimeKey = 145442;
                    AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {0}");
                    AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {0}");

                    //Clean And Prep For Next Collections
                    dicInteractionFacts.Clear();
                    dicInteractionFacts = null;

                    #endregion

                    #region 2301 Region 2

                    // The second 2301 leg is the outbound consult, which starts at the same time
                    // key (145522) as the 2303 leg it reached.
                    dFact = item1.Value.ElementAt(1).Value;
                    dicInteractionFacts = dFact.ToDictionary();

                    NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 67, $"[{name}] Device Fact property count has changed [{dicInteractionFacts.Count}]");

                    //Universal Facts and Primary Keys
                    NUnit.Framework.Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The consult leg is separate from the queued call, so it carries no queue
                    // interaction key even though the first 2301 leg does.
                    NUnit.Framework.Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    mInteractionFacts = new ExpandoObject();
                    mInteractionFacts.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    mInteractionFacts.InteractionKey = dFact.InteractionKey;
                    mInteractionFacts.QueueInteractionKey = dFact.QueueInteractionKey;
                    mInteractionFacts.OtherPartyDN = dFact.OtherPartyDN;
                    mInteractionFacts.GlobalCallID = dFact.GlobalCallID;

                    mInteractionFacts.NodeID = "2";
                    mInteractionFacts.DeviceID = "2301";
                    mInteractionFacts.DateKey = 20200504;
                    // Dial 4 + consult 17 + consult hold 20 = 41 seconds, the same span (145522 to
                    // 145603) as the 2303 leg on the far end.
                    mInteractionFacts.TransferOutCount = 1;
                    mInteractionFacts.TransferOutDialTime = 4;
                    mInteractionFacts.TransferOutConsultHoldCount = 1;
                    mInteractionFacts.TransferOutConsultHoldDuration = 20;
                    mInteractionFacts.TransferOutConsultDuration = 17;
                    mInteractionFacts.TransferOutToDevice = 2303;

                    mInteractionFacts.TimeKey = 145522;
                    mInteractionFacts.CompleteTimeStamp = "20200504 145603";
                    // The per-leg device expectations are checked but not stored in mCallBible;
                    // only the merged device facts below are.
                    AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {1}");
                    AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} DeviceFacts {item1.Key} Leg {1}");

                    //Clean And Prep For Next Collections
                    dicInteractionFacts.Clear();
                    dicInteractionFacts = null;

                    #endregion
                }
            }

            #endregion                      

            //Merged Device Facts
            List<DeviceFacts> mergedDevicesFacts = tStats.MergedDeviceFacts;
            // Merging collapses the three legs into one fact per device, so two entries are
            // expected.
            NUnit.Framework.Assert.AreEqual(mergedDevicesFacts.Count, 2, "MergedDevicesFacts.Count");
            NUnit.Framework.Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2303"));
            NUnit.Framework.Assert.IsNotNull(mergedDevicesFacts.Find(item => item.DeviceID == "2301"));

            foreach (DeviceFacts item in mergedDevicesFacts)
            {
                if (item.DeviceID == "2303")
                {                    
                    dicInteractionFacts = item.ToDictionary();

                    NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 67, $"[{name}] Device Fact property count has changed [{dicInteractionFacts.Count}]");

                    //Universal Facts and Primary Keys
                    NUnit.Framework.Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // The merged expectations copy only the three keys from the result and leave
                    // out OtherPartyDN and GlobalCallID, which the per-leg sections copied.
                    mInteractionFacts = new ExpandoObject();
                    mInteractionFacts.DeviceInteractionKey = item.DeviceInteractionKey;
                    mInteractionFacts.InteractionKey = item.InteractionKey;
                    mInteractionFacts.QueueInteractionKey = item.QueueInteractionKey;

                    // With a single leg, 2303's merged fact is expected to repeat the per-leg
                    // values unchanged.
                    mInteractionFacts.NodeID = "2";
                    mInteractionFacts.DeviceID = "2303";
                    mInteractionFacts.DateKey = 20200504;

                    mInteractionFacts.NonACDRingingTime = 4;
                    mInteractionFacts.NonACDCount = 1;
                    mInteractionFacts.NonACDDuration = 37;

                    mInteractionFacts.TransferInCount = 1;
                    mInteractionFacts.TransferInConsultDuration = 37;
                    mInteractionFacts.TransferInFromDevice = 2301;

                    mInteractionFacts.TimeKey = 145522;
                    mInteractionFacts.CompleteTimeStamp = "20200504 145603";
                    mInteractionFacts.HangupTimeStamp = "20200504 145603";

                    AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} MergedDeviceFacts {item.DeviceID}");
                    AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} MergedDeviceFacts {item.DeviceID}");
                    // DeviceFacts1 and DeviceFacts2 are fixed keys, one per device, independent of
                    // the list order.
                    mCallBible.Facts.Add("DeviceFacts1", mInteractionFacts);

                    //Clean And Prep For Next Collections
                    dicInteractionFacts.Clear();
                    dicInteractionFacts = null;
                }

                if (item.DeviceID == "2301")
                {
                    dicInteractionFacts = item.ToDictionary();

                    NUnit.Framework.Assert.IsTrue(dicInteractionFacts.Count == 67, $"[{name}] Device Fact property count has changed [{dicInteractionFacts.Count}]");
                    NUnit.Framework.Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    NUnit.Framework.Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    mInteractionFacts = new ExpandoObject();
                    mInteractionFacts.DeviceInteractionKey = item.DeviceInteractionKey;
                    mInteractionFacts.InteractionKey = item.InteractionKey;
                    mInteractionFacts.QueueInteractionKey = item.QueueInteractionKey;

                    mInteractionFacts.NodeID = "2";
                    mInteractionFacts.DeviceID = "2301";
                    mInteractionFacts.DateKey = 20200504;

                    // The merged 2301 fact combines the ACD leg's counts, durations and hold
                    // figures with the consult leg's transfer-out figures into one object.
                    mInteractionFacts.ACDCount = 1;
                    mInteractionFacts.ACDRingingTime = 4;
                    mInteractionFacts.ACDDuration = 100;
                    mInteractionFacts.ACDHoldDuration = 26;
                    mInteractionFacts.ACDHoldCount = 2;
                    mInteractionFacts.WorkTimerCount = 1;
                    mInteractionFacts.WorkTimerDuration = 29;

                    // Completion and hangup come from the ACD leg (145626), not the earlier
                    // consult leg that ended at 145603.
                    mInteractionFacts.CompleteTimeStamp = "20200504 145626";
                    mInteractionFacts.HangupTimeStamp = "20200504 145626";

                    mInteractionFacts.TransferOutCount = 1;
                    mInteractionFacts.TransferOutDialTime = 4;
                    mInteractionFacts.TransferOutConsultHoldCount = 1;
                    mInteractionFacts.TransferOutConsultHoldDuration = 20;
                    mInteractionFacts.TransferOutConsultDuration = 17;
                    mInteractionFacts.TransferOutToDevice = 2303;

                    mInteractionFacts.CustomerHoldDuration = 26;
                    mInteractionFacts.CustomerHoldCount = 2;

                    // The merged TimeKey is the ACD leg's 145442, the earlier of the two 2301
                    // legs, not the consult leg's 145522.
                    mInteractionFacts.TimeKey = 145442;
                    AssertMock(dicInteractionFacts, mInteractionFacts, $"{name} MergedDeviceFacts {item.DeviceID}");
                    AssertFacts(dicInteractionFacts, mInteractionFacts, $"{name} MergedDeviceFacts {item.DeviceID}");
                    mCallBible.Facts.Add("DeviceFacts2", mInteractionFacts);

                    //Clean And Prep For Next Collections
                    dicInteractionFacts.Clear();
                    dicInteractionFacts = null;

                }
            }
        }
    }
}
