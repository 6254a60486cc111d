/*
 * Checks the statistics built for one recorded call: a customer call on queue 3301 is answered by
 * agent 2301, who holds twice and consults external extension 6303. Extension 6303 hangs up at
 * 115552, while 2301 stays on the call until 115614. The test registers agents, queues and the
 * external extension, then loads the statistics and fetches the match for this test's name. It
 * compares interaction, customer, queue, per-leg device and merged device facts with ExpandoObject
 * expectations built by hand. Each section's expectation is then stored in mCallBible.Facts under
 * a section key.
 */
using NUnit.Framework;
using System.Linq;
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test]
        public void Q1A1_ConsultsExtn1_Swap_Swap_Extn1HangsupWhileHolding()
        {
            // All three agents are registered with the trailing "2", the same string later
            // expected as the NodeID of device 2301; only 2301 appears in the device facts.
            base.yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            base.yf.AddAgent(Global.YoursiteDS, 2302, true, true, "2");
            base.yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // 3301 is the DNIS expected in the interaction facts and the only key expected in
            // QueueFacts; queue 3302 is set up but never asserted.
            base.yf.AddQueueToMedia(Global.YoursiteDS, base.mMediaservers["1"], "P301", "3301");
            base.yf.AddQueueToMedia(Global.YoursiteDS, base.mMediaservers["1"], "P302", "3302");
            // 6303 is added as an External extension under "1", the same string expected as NodeID
            // in its device facts.
            base.yf.AddExtn(Global.YoursiteDS, "1", "6303", ExtensionTypes.External);
            base.statsMgr.Load();
            // Reflection yields this method's name, so renaming the test changes both the name
            // passed to GetStats and every failure label built from module_reference.
            string current_method = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats match = base.GetStats(current_method);
            // A null match means no stats came back for this name, and the test stops here.
            Assert.IsNotNull(match);
            string module_reference = String.Format("CallScenarioCrediting.{0}", current_method);
            // Each section below assigns mock a new ExpandoObject, so an expectation holds only
            // the fields named for that section.
            dynamic mock = new ExpandoObject();
            var d_fact = match.InteractionFacts;
            var d_dict = d_fact.ToDictionary(true);
            // The exact field counts (6 here, then 13, 36 and 67) make the test fail when a fact
            // type gains or loses a property, even if every asserted value still matches.
            Assert.IsTrue(d_dict.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", module_reference, d_dict.Count));
            mock = new ExpandoObject();
            // Generated keys are copied from the actual fact into the mock, so they compare equal
            // by construction; only the literal values are really under test.
            mock.InteractionID = d_fact.InteractionID;
            mock.ANI = "5555550199";
            mock.DNIS = "3301";
            // Start 115405 to end 115614 is 129 seconds; the device durations checked below all
            // fall inside this span.
            mock.StartTime = "20200512 115405";
            mock.EndTime = "20200512 115614";
            mock.CallerID = "J.Sample";
            // AssertMock and AssertFacts receive the same dictionary, expectation and label; the
            // label names the section, so a failure points at the section that broke.
            AssertMock(d_dict, mock, String.Format("{0} InteractionFacts", module_reference));
            AssertFacts(d_dict, mock, String.Format("{0} InteractionFacts", module_reference));
            mCallBible.Facts.Add("InteractionFacts", mock);
            // d_dict is reused across every section, so it is cleared and dropped before the next
            // ToDictionary call replaces it.
            d_fact = null;
            d_dict.Clear();
            d_dict = null;
            var c_fact = match.CustomerFacts;
            d_dict = c_fact.ToDictionary();
            Assert.IsTrue(c_fact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(d_dict.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", module_reference, d_dict.Count));
            mock = new ExpandoObject();
            mock.InteractionKey = c_fact.InteractionKey;
            mock.CallerNumber = "5555550199";
            mock.IsInternal = false;
            mock.OtherPartyDN = "2301";
            mock.GlobalCallID = "3B45F580D65B013CF639";
            // HoldCount 2 and HoldDuration 52 are the same figures expected as
            // ACDHoldCount/Duration and CustomerHoldCount/Duration on the answered leg of device
            // 2301.
            mock.HoldCount = 2;
            mock.HoldDuration = 52;
            mock.OfferedTimeStamp = "20200512 115405";
            // Offered at 115405 and answered at 115410 gives 5 seconds, the value expected for
            // both queue TimeToAnswer and ACDRingingTime.
            mock.AnsweredTimeStamp = "20200512 115410";
            mock.CompletedTimeStamp = "20200512 115614";
            // DateKey and TimeKey are the date and time halves of OfferedTimeStamp, split at the
            // space and written as integers.
            mock.DateKey = 20200512;
            mock.TimeKey = 115405;
            AssertMock(d_dict, mock, String.Format("{0} CustomerFacts", module_reference));
            AssertFacts(d_dict, mock, String.Format("{0} CustomerFacts", module_reference));
            mCallBible.Facts.Add("CustomerFacts", mock);
            c_fact = null;
            d_dict.Clear();
            d_dict = null;
            var m_queue = match.QueueFacts;
            Assert.AreEqual(1, m_queue.Count, "AllQueueFacts.Count");
            Assert.IsTrue(m_queue.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)");
            // With one queue key and one value under it, the nested loops below run exactly once,
            // so "QueueFacts" is added to mCallBible.Facts a single time.
            Assert.AreEqual(1, m_queue["3301"].Values.Count, "AllQueueFacts[3301].Values.Count");
            foreach (var q_queue in m_queue)
            {
                foreach (var q_fact_item in q_queue.Value)
                {
                    var q_fact = q_fact_item.Value;
                    d_dict = q_fact.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 36, String.Format("{0} QueueFacts field count has changed to [{1}]", module_reference, d_dict.Count));
                    // Both generated keys must be set before they are copied into the mock;
                    // without these checks, an empty Guid would match itself and pass.
                    Assert.IsTrue(q_fact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(q_fact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                    mock = new ExpandoObject();
                    mock.QueueInteractionKey = q_fact.QueueInteractionKey;
                    mock.InteractionKey = q_fact.InteractionKey;
                    mock.NodeID = "1";
                    mock.QueueID = "3301";
                    mock.AnswerCount = 1;
                    mock.TimeToAnswer = 5;
                    mock.AgentGroup1 = "3";
                    mock.AnsweringAgentGroup = "3";
                    mock.OfferedToAgentGroup1TimeStamp = "20200512 115405";
                    mock.DateKey = 20200512;
                    mock.TimeKey = 115405;
                    AssertMock(d_dict, mock, String.Format("{0} QueueFact", module_reference));
                    AssertFacts(d_dict, mock, String.Format("{0} QueueFact", module_reference));
                    mCallBible.Facts.Add("QueueFacts", mock);
                    d_dict.Clear();
                    d_dict = null;
                }
            }
            var m_agent = match.DeviceFacts;
            Assert.AreEqual(m_agent.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(m_agent.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            // Device 2301 has two legs, the answered queue call and the outgoing consult to 6303;
            // they are read by position instead of by the loop.
            Assert.AreEqual(m_agent["2301"].Values.Count, 2, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(m_agent.ContainsKey("6303"), "AllDevicesFacts.ContainsKey(6303)");
            Assert.AreEqual(m_agent["6303"].Values.Count, 1, "AllDevicesFacts[6303].Values.Count");
            foreach (var q_agent in m_agent)
            {
                // Each device key gets its own branch; the count of 2 plus the two ContainsKey
                // checks above leave no other key to fall through unchecked.
                if (q_agent.Key == "2301")
                {
                    // Leg 0 is expected to be the answered queue leg, the only 2301 leg whose
                    // QueueInteractionKey is set.
                    var ag_fact = m_agent["2301"].Values.ElementAt(0);
                    d_dict = ag_fact.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", module_reference, d_dict.Count));
                    Assert.IsTrue(ag_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = ag_fact.DeviceInteractionKey;
                    mock.InteractionKey = ag_fact.InteractionKey;
                    mock.QueueInteractionKey = ag_fact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID are copied from the actual leg, so their
                    // values are not tested here; the customer section checks them as literals.
                    mock.OtherPartyDN = ag_fact.OtherPartyDN;
                    mock.GlobalCallID = ag_fact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200512;
                    mock.ACDCount = 1;
                    mock.ACDRingingTime = 5;
                    // ACDDuration 124 is the time from the answer at 115410 to completion at
                    // 115614, which is 2 minutes 4 seconds.
                    mock.ACDDuration = 124;
                    mock.ACDHoldCount = 2;
                    mock.ACDHoldDuration = 52;
                    mock.CustomerHoldCount = 2;
                    mock.CustomerHoldDuration = 52;
                    mock.WorkTimerCount = 1;
                    mock.WorkTimerDuration = 29;
                    mock.CompleteTimeStamp = "20200512 115614";
                    mock.HangupTimeStamp = "20200512 115614";
                    mock.TimeKey = 115405;
                    AssertMock(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 0));
                    AssertFacts(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 0));
                    d_dict.Clear();
                    d_dict = null;


                    // Leg 1 is the consult leg: it starts at TimeKey 115441, must have an empty
                    // queue key and carries only transfer-out fields.
                    ag_fact = m_agent["2301"].Values.ElementAt(1);
                    d_dict = ag_fact.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", module_reference, d_dict.Count));
                    Assert.IsTrue(ag_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = ag_fact.DeviceInteractionKey;
                    mock.InteractionKey = ag_fact.InteractionKey;
                    mock.QueueInteractionKey = ag_fact.QueueInteractionKey;
                    mock.OtherPartyDN = ag_fact.OtherPartyDN;
                    mock.GlobalCallID = ag_fact.GlobalCallID;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200512;
                    mock.TransferOutCount = 1;
                    mock.TransferOutDialTime = 2;
                    mock.TransferOutConsultDuration = 50;
                    mock.TransferOutConsultHoldCount = 2;
                    // Dial time 2 plus consult 50 plus consult hold 19 gives 71 seconds, exactly
                    // the span from TimeKey 115441 to CompleteTimeStamp 115552.
                    mock.TransferOutConsultHoldDuration = 19;
                    mock.TransferOutToDevice = 6303;
                    mock.CompleteTimeStamp = "20200512 115552";
                    mock.TimeKey = 115441;
                    AssertMock(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 1));
                    AssertFacts(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 1));
                    d_dict.Clear();
                    d_dict = null;
                }
                if (q_agent.Key == "6303")
                {
                    // 6303 has a single leg, transferred in from 2301 with no queue involved, so
                    // its QueueInteractionKey must be empty.
                    var ag_fact = m_agent["6303"].Values.ElementAt(0);
                    d_dict = ag_fact.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", module_reference, d_dict.Count));
                    Assert.IsTrue(ag_fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(ag_fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = ag_fact.DeviceInteractionKey;
                    mock.InteractionKey = ag_fact.InteractionKey;
                    mock.QueueInteractionKey = ag_fact.QueueInteractionKey;
                    mock.OtherPartyDN = ag_fact.OtherPartyDN;
                    mock.GlobalCallID = ag_fact.GlobalCallID;
                    mock.NodeID = "1";
                    mock.DeviceID = "6303";
                    mock.DateKey = 20200512;
                    // Ringing for 2 seconds from 115441 puts the answer at 115443; from there to
                    // hangup at 115552 is 69 seconds, the value of both NonACDDuration and
                    // TransferInConsultDuration.
                    mock.NonACDRingingTime = 2;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 69;
                    mock.TransferInCount = 1;
                    mock.TransferInConsultDuration = 69;
                    mock.TransferInFromDevice = 2301;
                    mock.TimeKey = 115441;
                    mock.CompleteTimeStamp = "20200512 115552";
                    mock.HangupTimeStamp = "20200512 115552";
                    AssertMock(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 0));
                    AssertFacts(d_dict, mock, String.Format("{0} DeviceFacts {1} Leg {2}", module_reference, q_agent.Key, 0));
                    d_dict.Clear();
                    d_dict = null;
                }
            }
            // MergedDeviceFacts is a flat list with one combined fact per device, unlike
            // DeviceFacts, which is keyed by device and then holds one value per leg.
            var m_merged = match.MergedDeviceFacts;
            Assert.AreEqual(m_merged.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no fact has the device ID, so these checks make sure both
            // branches in the loop below actually run.
            Assert.IsNotNull(m_merged.Find(item => item.DeviceID == "6303"));
            Assert.IsNotNull(m_merged.Find(item => item.DeviceID == "2301"));
            foreach (var item in m_merged)
            {
                if (item.DeviceID == "6303")
                {
                    d_dict = item.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", module_reference, d_dict.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged 6303 expectation repeats its single leg, except that OtherPartyDN
                    // and GlobalCallID are not placed in the mock here.
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = item.DeviceInteractionKey;
                    mock.InteractionKey = item.InteractionKey;
                    mock.QueueInteractionKey = item.QueueInteractionKey;
                    mock.NodeID = "1";
                    mock.DeviceID = "6303";
                    mock.DateKey = 20200512;
                    mock.NonACDRingingTime = 2;
                    mock.NonACDCount = 1;
                    mock.NonACDDuration = 69;
                    mock.TransferInCount = 1;
                    mock.TransferInConsultDuration = 69;
                    mock.TransferInFromDevice = 2301;
                    mock.TimeKey = 115441;
                    mock.CompleteTimeStamp = "20200512 115552";
                    mock.HangupTimeStamp = "20200512 115552";
                    AssertMock(d_dict, mock, String.Format("{0} MergedDeviceFacts {1}", module_reference, item.DeviceID));
                    AssertFacts(d_dict, mock, String.Format("{0} MergedDeviceFacts {1}", module_reference, item.DeviceID));
                    // Merged expectations are stored as "DeviceFacts1" for 6303 and "DeviceFacts2"
                    // for 2301, in whatever order m_merged lists them.
                    mCallBible.Facts.Add("DeviceFacts1", mock);
                    d_dict.Clear();
                    d_dict = null;
                }
                if (item.DeviceID == "2301")
                {
                    d_dict = item.ToDictionary();
                    Assert.IsTrue(d_dict.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", module_reference, d_dict.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 2301 fact must keep the queue key from the answered leg, although
                    // the consult leg had none.
                    Assert.IsTrue(item.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey == uid.Empty");
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = item.DeviceInteractionKey;
                    mock.InteractionKey = item.InteractionKey;
                    mock.QueueInteractionKey = item.QueueInteractionKey;
                    mock.NodeID = "2";
                    mock.DeviceID = "2301";
                    mock.DateKey = 20200512;
                    mock.ACDCount = 1;
                    mock.ACDRingingTime = 5;
                    mock.ACDDuration = 124;
                    mock.ACDHoldCount = 2;
                    mock.ACDHoldDuration = 52;
                    mock.CustomerHoldCount = 2;
                    mock.CustomerHoldDuration = 52;
                    mock.WorkTimerCount = 1;
                    mock.WorkTimerDuration = 29;
                    mock.CompleteTimeStamp = "20200512 115614";
                    mock.HangupTimeStamp = "20200512 115614";
                    // TimeKey 115405 and completion at 115614 come from leg 0, not from the
                    // consult leg's 115441 and 115552.
                    mock.TimeKey = 115405;
                    // The transfer-out fields are those of leg 1, so the merged 2301 expectation
                    // combines the fields expected on both of its legs.
                    mock.TransferOutCount = 1;
                    mock.TransferOutDialTime = 2;
                    mock.TransferOutConsultDuration = 50;
                    mock.TransferOutConsultHoldCount = 2;
                    mock.TransferOutConsultHoldDuration = 19;
                    mock.TransferOutToDevice = 6303;

                    AssertMock(d_dict, mock, String.Format("{0} MergedDeviceFacts {1}", module_reference, item.DeviceID));
                    AssertFacts(d_dict, mock, String.Format("{0} MergedDeviceFacts {1}", module_reference, item.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts2", mock);
                    d_dict.Clear();
                    d_dict = null;
                }
            }

        }
    }
}
