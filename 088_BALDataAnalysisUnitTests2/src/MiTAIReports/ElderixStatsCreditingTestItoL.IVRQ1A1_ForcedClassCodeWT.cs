/*
 * Checks the statistics built for one call scenario, an agent, a messaging port and a queue,
 * against fixed expected values. The call comes in on port 1401, is blind-transferred to queue
 * 6601, and is answered by agent 2601, which then enters a classification code. The partial NUnit
 * fixture registers these devices through yf, loads them with statsMgr, and gets the computed
 * MitaiCallStats from GetStats. It then walks the interaction, customer, queue, per-leg device,
 * classification and merged device facts. For each one it builds an ExpandoObject of expected
 * values and passes it to AssertMock and AssertFacts. Most expected sets are also stored in
 * mCallBible.Facts under a fixed key.
 */
#region Using

using System;
using System.Linq;


using System.Security.Principal;
using System.Collections.Generic;
using NUnit.Framework;
using System.Reflection;
using System.Dynamic;



using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
#endregion
#region Attributes
#endregion
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    #region Using
    #endregion
    #region Attributes
    #endregion
        [TestFixture]
        partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
        {
            #region Interaction States Q1-A1
            /// <summary>
            /// The test's own method name is read by reflection further down and passed to
            /// GetStats, so renaming this method changes which scenario name GetStats receives.
            /// </summary>
            [Test]
            public void IVRQ1A1_ForcedClassCodeWT()
            {
                // pairs is dynamic so each section can attach only the property names it expects.
                // It is reassigned to a fresh ExpandoObject before each set, so no names carry
                // over from the previous section.
                dynamic pairs = new ExpandoObject();

                //Create an agent for the AgentExtension. This will be the landing agent. I.e. The call will ripple immediately when an agent becomes avialable
                yf.AddAgent(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, 2601, true, true, "9");
                // The port and the queue are both created on media server "7", which is why every
                // fact for 1401 and 6601 later expects NodeID "7". The agent was given "9", which
                // matches NodeID "9" and DeviceNodeID "9" for 2601.
                yf.AddMessagingPort(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["7"].PKey, "1401");
                // Queue 6601 is the key later looked up in QueueFacts and expected as
                // TransferOutToQueue on port 1401.
                yf.AddQueueToMedia(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, mMediaservers["7"], "P601", "6601");


                //Load All the Assets Above
                statsMgr.Load();

                // mPFs is reused by every section. Each section fills it from one fact's
                // ToDictionary, checks it, then clears it and sets it to null before the next
                // section assigns it again.
                Dictionary<string, string> mPFs;
                string methodToTest = System.Reflection.MethodBase.GetCurrentMethod().Name;

                // GetStats is called only after statsMgr.Load, so the devices registered above are
                // in place before the stats are fetched. The second argument is passed as null.
                MitaiCallStats s = GetStats(methodToTest, null);

                // Both null checks come first because every later step reads s, and the per-device
                // facts depend on its DeviceMgr being populated.
                Assert.IsNotNull(s, "Stats is NULL");
                Assert.IsNotNull(s.DeviceMgr, "DeviceMgr is NULL");

                // methodName only labels assertion messages and expected-set descriptions, so a
                // failure can be traced back to this scenario.
                string methodName = string.Format("CallScenarioCrediting.{0}", methodToTest);

                InteractionFacts iFact = s.InteractionFacts;
                // Unlike the other facts, the interaction fact's ToDictionary is called with true.
                mPFs = iFact.ToDictionary(true);

                // The exact property counts act as a guard. If a property is added to or removed
                // from the fact type, this count fails, showing that the expected values below
                // need a review.
                Assert.IsTrue(mPFs.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", methodName, mPFs.Count));
                pairs = new ExpandoObject();
                pairs.InteractionID = iFact.InteractionID;
                pairs.ANI = "6135550123";
                pairs.DNIS = "1600";
                pairs.StartTime = "20200408 141143";
                pairs.EndTime = "20200408 141221";
                pairs.CallerID = "Best Buy";
                // The same expected set and dictionary go to both AssertMock and AssertFacts under
                // one label, so a mismatch report names the section.
                AssertMock(pairs, mPFs, string.Format("{0} InteractionFact", methodName));
                AssertFacts(pairs, mPFs, string.Format("{0} InteractionFact", methodName));
                // The expected set is kept in mCallBible.Facts under a fixed key; each top-level
                // section that stores one uses its own key.
                mCallBible.Facts.Add("InteractionFacts", pairs);
                iFact = null;
                mPFs.Clear();
                mPFs = null;

                CustomerFacts cFact = s.CustomerFacts;
                mPFs = cFact.ToDictionary();

                // The interaction key is only checked to be non-empty and is then copied into the
                // expected set, because its actual value differs between runs.
                Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(mPFs.Count == 13, string.Format("[{0}] CustomerFact Fact property count has changed [{1}]", methodName, mPFs.Count));
                pairs = new ExpandoObject();
                pairs.InteractionKey = cFact.InteractionKey;
                pairs.CallerNumber = "6135550123";
                pairs.OtherPartyDN = "2601";
                pairs.IsInternal = false;
                pairs.GlobalCallID = "3B45F580D65B0487860C";
                pairs.OfferedTimeStamp = "20200408 141143";
                // The answered timestamp is seven seconds after the offered one. That gap is the
                // TimeToAnswer of 7 expected in the queue fact.
                pairs.AnsweredTimeStamp = "20200408 141150";
                pairs.CompletedTimeStamp = "20200408 141221";
                pairs.DateKey = 20200408;
                pairs.TimeKey = 141143;
                AssertMock(pairs, mPFs, string.Format("{0} CustomerFact", methodName));
                AssertFacts(pairs, mPFs, string.Format("{0} CustomerFact", methodName));
                mCallBible.Facts.Add("CustomerFacts", pairs);
                cFact = null;
                mPFs.Clear();
                mPFs = null;

                // Queue facts are grouped by queue ID and then by an inner key. The checks below
                // require exactly one queue, 6601, holding exactly one fact.
                Dictionary<string, Dictionary<string, QueueFacts>> allQueue = s.QueueFacts;
                Assert.AreEqual(allQueue.Count, 1, "AllQueueFacts.Count");
                Assert.IsTrue(allQueue.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
                Assert.AreEqual(allQueue["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");
                // Because of the count checks above, both loops run a single time, so "QueueFacts"
                // is added to mCallBible.Facts only once.
                foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvpQueue in allQueue)
                {
                    foreach (KeyValuePair<string, QueueFacts> collQueue in kvpQueue.Value)
                    {
                        QueueFacts qFact = collQueue.Value;
                        mPFs = qFact.ToDictionary();

                        // QueueFacts must expose 36 properties; a change in that number fails here
                        // before any value is compared.
                        Assert.IsTrue(mPFs.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        pairs = new ExpandoObject();
                        pairs.QueueInteractionKey = qFact.QueueInteractionKey;
                        pairs.InteractionKey = qFact.InteractionKey;
                        pairs.NodeID = "7";
                        pairs.QueueID = "6601";
                        pairs.TimeToAnswer = 7;
                        pairs.AnswerCount = 1;
                        pairs.AnsweringAgentGroup = "161";
                        pairs.AgentGroup1 = "161";
                        // The queue records one incoming blind transfer from port 1401. This
                        // matches the TransferOut values expected on that port's second leg.
                        pairs.TransferInCount = 1;
                        pairs.TransferInFromDevice = "1401";
                        pairs.TransferInIsBlindTransfer = 1;
                        pairs.OfferedToAgentGroup1TimeStamp = "20200408 141143";
                        pairs.DateKey = 20200408;
                        pairs.TimeKey = 141143;
                        AssertMock(pairs, mPFs, string.Format("{0} QueueFact", methodName));
                        AssertFacts(pairs, mPFs, string.Format("{0} QueueFact", methodName));
                        mCallBible.Facts.Add("QueueFacts", pairs);
                        mPFs.Clear();
                        mPFs = null;
                    }
                }

                // Device facts are keyed by device ID: port 1401 must have two legs and agent 2601
                // must have one.
                Dictionary<string, Dictionary<string, DeviceFacts>> allDevices = s.DeviceFacts;
                Assert.AreEqual(allDevices.Count, 2, "AllDevicesFacts.Count");
                Assert.IsTrue(allDevices.ContainsKey("1401"), "AllDevicesFacts.ContainsKey(1401)");
                Assert.AreEqual(allDevices["1401"].Values.Count, 2, "AllDevicesFacts[1401].Values.Count");
                Assert.IsTrue(allDevices.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
                Assert.AreEqual(allDevices["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");
                // The loop only dispatches on the device key. Each branch reads its legs directly
                // from allDevices by position rather than from kvpDevice.
                foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvpDevice in allDevices)
                {
                    if (kvpDevice.Key == "1401")
                    {
                        // The leg at position 0 is expected to be the leg before the transfer. It
                        // has no queue interaction key and rings for one second, from TimeKey
                        // 141143 to the hangup at 141144.
                        DeviceFacts dFact = allDevices["1401"].Values.ElementAt(0);
                        mPFs = dFact.ToDictionary();

                        Assert.IsTrue(mPFs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        // An empty queue key is what tells this first leg apart from the second,
                        // whose key must be set because it belongs to the transfer into the queue.
                        Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                        pairs = new ExpandoObject();
                        pairs.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        pairs.InteractionKey = dFact.InteractionKey;
                        pairs.QueueInteractionKey = dFact.QueueInteractionKey;
                        pairs.OtherPartyDN = "6135550123";
                        pairs.GlobalCallID = "3B45F580D65B048785F7";
                        pairs.NodeID = "7";
                        pairs.DeviceID = "1401";
                        pairs.NonACDRingingTime = 1;
                        pairs.NonACDCount = 1;
                        pairs.HangupTimeStamp = "20200408 141144";
                        pairs.CompleteTimeStamp = "20200408 141144";
                        pairs.DateKey = 20200408;
                        pairs.TimeKey = 141143;
                        AssertMock(pairs, mPFs, string.Format("{0} DeviceFact Legs {1} part {2}", methodName, dFact.DeviceID, 1));
                        AssertFacts(pairs, mPFs, string.Format("{0} DeviceFact Legs {1} part {2}", methodName, dFact.DeviceID, 1));
                        mPFs.Clear();
                        mPFs = null;

                        // The leg at position 1 is expected to be the transfer leg. Its other
                        // party is queue 6601 and its GlobalCallID differs from the first leg's.
                        dFact = allDevices["1401"].Values.ElementAt(1);
                        mPFs = dFact.ToDictionary();
                        Assert.IsTrue(mPFs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        pairs = new ExpandoObject();
                        pairs.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        pairs.InteractionKey = dFact.InteractionKey;
                        pairs.QueueInteractionKey = dFact.QueueInteractionKey;
                        pairs.OtherPartyDN = "6601";
                        pairs.GlobalCallID = "3B45F580D65B04878602";
                        pairs.NodeID = "7";
                        pairs.DeviceID = "1401";
                        pairs.TransferOutCount = 1;
                        pairs.TransferOutToQueue = "6601";
                        pairs.TransferOutResultIsTransferred = 1;
                        pairs.HangupTimeStamp = "20200408 141144";
                        pairs.CompleteTimeStamp = "20200408 141144";
                        pairs.DateKey = 20200408;
                        pairs.TimeKey = 141143;
                        AssertMock(pairs, mPFs, string.Format("{0} DeviceFact Legs {1} part {2}", methodName, dFact.DeviceID, 2));
                        AssertFacts(pairs, mPFs, string.Format("{0} DeviceFact Legs {1} part {2}", methodName, dFact.DeviceID, 2));
                        mPFs.Clear();
                        mPFs = null;
                    }

                    // The agent's single leg shares its GlobalCallID with the customer and
                    // interaction facts, and its NodeID "9" comes from the AddAgent call.
                    if (kvpDevice.Key == "2601")
                    {
                        DeviceFacts dFact = allDevices["2601"].Values.ElementAt(0);
                        mPFs = dFact.ToDictionary();

                        Assert.IsTrue(mPFs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        pairs = new ExpandoObject();
                        pairs.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        pairs.InteractionKey = dFact.InteractionKey;
                        pairs.QueueInteractionKey = dFact.QueueInteractionKey;
                        pairs.OtherPartyDN = "6135550123";
                        pairs.GlobalCallID = "3B45F580D65B0487860C";
                        pairs.NodeID = "9";
                        pairs.DeviceID = "2601";
                        // The agent leg starts at TimeKey 141144 and rings six seconds, up to the
                        // answer at 141150. ACDDuration 31 then runs from 141150 to the hangup at
                        // 141221.
                        pairs.ACDRingingTime = 6;
                        pairs.ACDCount = 1;
                        pairs.ACDDuration = 31;
                        pairs.WorkTimerCount = 1;
                        pairs.WorkTimerDuration = 61;
                        pairs.HangupTimeStamp = "20200408 141221";
                        pairs.CompleteTimeStamp = "20200408 141221";
                        pairs.DateKey = 20200408;
                        pairs.TimeKey = 141144;
                        AssertMock(pairs, mPFs, string.Format("{0} DeviceFact Legs {1}", methodName, dFact.DeviceID));
                        AssertFacts(pairs, mPFs, string.Format("{0} DeviceFact Legs {1}", methodName, dFact.DeviceID));
                        mPFs.Clear();
                        mPFs = null;
                    }
                }

                // Exactly one classification fact is expected, the code entered by the agent.
                List<ClassificationFacts> allClassFacts = s.ClassificationFacts;
                Assert.AreEqual(allClassFacts.Count, 1, string.Format("{0} AllClassificationFacts.Count Expected 1 was {1} ", methodName, allClassFacts.Count));

                // The classification is asserted to belong to a non-empty interaction and to have
                // its own non-empty ID; both are then copied into the expected set.
                ClassificationFacts classFacts = allClassFacts.ElementAt(0);
                Assert.IsTrue(classFacts.InteractionKey != Guid.Empty, "cFacts.InteractionKey != Guid.Empty");
                Assert.IsTrue(classFacts.ClassificationID != Guid.Empty, "clsFacts.ClassificationID != Guid.Empty");

                mPFs = classFacts.ToDictionary();
                Assert.IsTrue(mPFs.Count == 11, string.Format("[{0}] ClassificationFacts property count has changed [{1}]", methodName, mPFs.Count));
                pairs = new ExpandoObject();
                pairs.InteractionKey = classFacts.InteractionKey;
                pairs.ClassificationID = classFacts.ClassificationID;
                // The classification is tied to agent 2601 on node "9" and queue 6601 on node "7",
                // matching the device and queue sections above.
                pairs.AccountCode = "2002";
                pairs.DeviceID = "2601";
                pairs.DeviceNodeID = "9";
                pairs.QueueID = "6601";
                pairs.QueueNodeID = "7";
                // The code is entered seven seconds after the agent leg's hangup timestamp, and
                // DateKey and TimeKey follow this timestamp rather than the call start.
                pairs.CodeEnteredTimeStamp = "20200408 141228";
                pairs.DateKey = 20200408;
                pairs.TimeKey = 141228;
                pairs.GlobalCallID = "3B45F580D65B0487860C";
                AssertMock(pairs, mPFs, string.Format("{0} ClassificationFact", methodName));
                AssertFacts(pairs, mPFs, string.Format("{0} ClassificationFact", methodName));
                mCallBible.Facts.Add("ClassificationFacts", pairs);
                mPFs.Clear();
                mPFs = null;

                // Merged device facts hold one entry per device: two here, one for 1401 and one
                // for 2601. Each is checked by device ID, not by position.
                List<DeviceFacts> allMergedDevFacts = s.MergedDeviceFacts;
                Assert.AreEqual(allMergedDevFacts.Count, 2, "MergedDevicesFacts.Count");
                Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "1401"));
                Assert.IsNotNull(allMergedDevFacts.Find(item => item.DeviceID == "2601"));
                foreach (var dFact in allMergedDevFacts)
                {
                    // The merged fact for 1401 combines both of its legs. It carries the first
                    // leg's ringing counters together with the second leg's transfer counters, and
                    // has a non-empty queue key.
                    if (dFact.DeviceID == "1401")
                    {
                        mPFs = dFact.ToDictionary();

                        // The merged fact keeps the 67-property shape of a per-leg DeviceFacts, so
                        // the same count guard applies.
                        Assert.IsTrue(mPFs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        // Unlike the per-leg sets, the merged expectations list no OtherPartyDN or
                        // GlobalCallID, only the key, device, counter and timestamp values.
                        pairs = new ExpandoObject();
                        pairs.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        pairs.InteractionKey = dFact.InteractionKey;
                        pairs.QueueInteractionKey = dFact.QueueInteractionKey;
                        pairs.NodeID = "7";
                        pairs.DeviceID = "1401";
                        pairs.NonACDRingingTime = 1;
                        pairs.NonACDCount = 1;
                        pairs.TransferOutCount = 1;
                        pairs.TransferOutToQueue = "6601";
                        pairs.TransferOutResultIsTransferred = 1;
                        pairs.HangupTimeStamp = "20200408 141144";
                        pairs.CompleteTimeStamp = "20200408 141144";
                        pairs.DateKey = 20200408;
                        pairs.TimeKey = 141143;
                        AssertMock(pairs, mPFs, string.Format("{0} Merged DeviceFact {1}", methodName, dFact.DeviceID));
                        AssertFacts(pairs, mPFs, string.Format("{0} Merged DeviceFact {1}", methodName, dFact.DeviceID));
                        // The two merged sets are stored under separate keys, "DeviceFacts1" for
                        // the port and "DeviceFacts2" for the agent, so each key is added once.
                        mCallBible.Facts.Add("DeviceFacts1", pairs);
                        mPFs.Clear();
                        mPFs = null;
                    }

                    // With only one leg for 2601, its merged expectations repeat that leg's
                    // values, again without OtherPartyDN or GlobalCallID.
                    if (dFact.DeviceID == "2601")
                    {
                        mPFs = dFact.ToDictionary();
                        Assert.IsTrue(mPFs.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", methodName, mPFs.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                        pairs = new ExpandoObject();
                        pairs.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        pairs.InteractionKey = dFact.InteractionKey;
                        pairs.QueueInteractionKey = dFact.QueueInteractionKey;
                        pairs.NodeID = "9";
                        pairs.DeviceID = "2601";
                        pairs.ACDRingingTime = 6;
                        pairs.ACDCount = 1;
                        pairs.ACDDuration = 31;
                        pairs.WorkTimerCount = 1;
                        pairs.WorkTimerDuration = 61;
                        pairs.HangupTimeStamp = "20200408 141221";
                        pairs.CompleteTimeStamp = "20200408 141221";
                        pairs.DateKey = 20200408;
                        // TimeKey 141144 is kept from the agent leg, not from the call start, so
                        // the merged fact for 2601 keeps its own start time.
                        pairs.TimeKey = 141144;
                        AssertMock(pairs, mPFs, string.Format("{0} Merged DeviceFact {1}", methodName, dFact.DeviceID));
                        AssertFacts(pairs, mPFs, string.Format("{0} Merged DeviceFact {1}", methodName, dFact.DeviceID));
                        // After this block, mCallBible.Facts holds the interaction, customer,
                        // queue, classification and both merged device expectations for this
                        // scenario.
                        mCallBible.Facts.Add("DeviceFacts2", pairs);
                        mPFs.Clear();
                        mPFs = null;
                    }
                }
            }
            #endregion
        }
}
