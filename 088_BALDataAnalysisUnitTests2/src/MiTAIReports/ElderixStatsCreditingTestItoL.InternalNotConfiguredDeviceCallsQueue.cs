/*
 * Builds a call scenario in the shared dataset and loads the resulting stats: agent device 2601 is
 * added for server "2", server "2" gets a minimum-digit setting of 7, and queue 6601 is placed on
 * server "1". The stats stored for this test's own name are then compared section by section
 * (interaction, customer, queue, raw device legs, merged device facts) against expected values
 * built on a dynamic ExpandoObject. Each section first asserts the fact's property count, then
 * checks the values through AssertMock and AssertFacts. Each section except the raw device legs
 * records its expected object in mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL: ElderixStatsCreditingParent
    {
        [Test]
        public void InternalNotConfiguredDeviceCallsQueue()
        {
            // Device 2601 and the "2" argument line up with the later expectations of DeviceID
            // "2601" and NodeID "2" in the device facts.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            // If no node row is found for server "2", the digit setting is skipped and the test
            // goes on with the existing configuration.
            var myServerRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(mMediaservers["2"].PKey);
            if (myServerRow != null)
            {
                myServerRow.MinimumDigits = 7;
                // DataRow.AcceptChanges commits the edit, so the row is left Unchanged rather than
                // Modified.
                myServerRow.AcceptChanges();
            }

            // Queue "6601" on server "1" matches the expected DNIS "6601", and QueueID "6601" with
            // NodeID "1" in the queue fact.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P601", "6601");

            // Runs after the configuration edits above, so anything it reads from the dataset
            // already sees them.
            statsMgr.Load();

            // The current method's name is the lookup key for GetStats, so renaming this test
            // changes which stats are fetched.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var mCallStats = GetStats(methodName);
            Assert.IsNotNull(mCallStats);
            var failChk = $"CallScenarioCrediting.{methodName}";

            // dMock is dynamic so each section can set expected properties by name, and it is
            // replaced with a fresh ExpandoObject per section.
            dynamic dMock = new ExpandoObject();

            Dictionary<string, string> dFacts;

            #region  #### InteractionFacts ####

            var interactionFact = mCallStats.InteractionFacts;
            dFacts = interactionFact.ToDictionary(true);
            // The count guard fails whenever the fact type gains or loses a property, so the
            // expectations below must be reviewed alongside it.
            Assert.IsTrue(dFacts.Count == 6,
                $"[{failChk}] Interaction Fact property count has changed [{dFacts.Count}]");
            // Generated identifiers are copied from the actual fact, so only the fixed values that
            // follow carry real expectations.
            dMock.InteractionID = interactionFact.InteractionID;
            // Timestamps are "yyyyMMdd HHmmss" strings; the interaction spans 173354 to 173437.
            dMock.StartTime = "20200327 173354";
            dMock.EndTime = "20200327 173437";
            dMock.DNIS = "6601";
            dMock.ANI = "1603";
            dMock.CallerID = "Caller03 Sample";
            AssertMock(dFacts, dMock, $"{failChk} InteractionFact");
            AssertFacts(dFacts, dMock, $"{failChk} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", dMock);
            #endregion

            #region  #### CustomerFacts ####

            var customerFact = mCallStats.CustomerFacts;
            dFacts = customerFact.ToDictionary();
            Assert.IsTrue(dFacts.Count == 13,
                $"[{failChk}] Customer Fact property count has changed [{dFacts.Count}]");
            dMock = new ExpandoObject();
            // Only the key is copied from the actual fact; a fresh ExpandoObject keeps interaction
            // expectations from leaking into this section.
            dMock.InteractionKey = customerFact.InteractionKey;
            dMock.OtherPartyDN = "2601";
            dMock.GlobalCallID = "E65DAB6BB9020A1A2BCE";
            dMock.CallerNumber = "1603";
            // Both parties, caller 1603 and device 2601, are extensions in this scenario, so the
            // call is expected to be flagged internal.
            dMock.IsInternal = true;
            dMock.OfferedTimeStamp = "20200327 173355";
            // Answered at 173405, ten seconds after the 173355 offer, which matches TimeToAnswer
            // 10 and ACDRingingTime 10 below.
            dMock.AnsweredTimeStamp = "20200327 173405";
            // Completion at 173437 is 32 seconds after the 173405 answer, which matches
            // ACDDuration 32 in the device facts.
            dMock.CompletedTimeStamp = "20200327 173437";
            // DateKey and TimeKey are the digits of the offered timestamp "20200327 173355" as
            // integers.
            dMock.DateKey = 20200327;
            dMock.TimeKey = 173355;
            AssertMock(dFacts, dMock, $"{failChk} CustomerFact");
            AssertFacts(dFacts, dMock, $"{failChk} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", dMock);
            #endregion

            #region  #### QueueFacts ####

            var allQueueFacts = mCallStats.QueueFacts;
            // Exactly one queue, keyed "6601", holding exactly one entry, so the loops below run
            // once.
            Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("6601"), "AllQueueFacts.ContainsKey(6601)");
            Assert.AreEqual(allQueueFacts["6601"].Values.Count, 1, "AllQueueFacts[6601].Values.Count");

            foreach (var item in allQueueFacts)
            {
                foreach (var citem in item.Value)
                {
                    var qFact = citem.Value;

                    dFacts = qFact.ToDictionary();
                    Assert.IsTrue(dFacts.Count == 36,
                        $"{failChk} QueueFacts Property Count has changed [{dFacts.Count}]");
                    // Keys are checked as non-empty before being copied into the mock, because a
                    // copied Guid.Empty would compare equal and hide a missing key.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    dMock = new ExpandoObject();
                    dMock.QueueInteractionKey = qFact.QueueInteractionKey;
                    dMock.InteractionKey = qFact.InteractionKey;
                    dMock.NodeID = "1";
                    dMock.QueueID = "6601";
                    dMock.AnswerCount = 1;
                    dMock.TimeToAnswer = 10;
                    dMock.AnsweringAgentGroup = "161";
                    dMock.AgentGroup1 = "161";
                    dMock.OfferedToAgentGroup1TimeStamp = "20200327 173355";
                    dMock.DateKey = 20200327;
                    dMock.TimeKey = 173355;

                    AssertMock(dFacts, dMock, $"{failChk} QueueFact");
                    AssertFacts(dFacts, dMock, $"{failChk} QueueFact");
                    // Adding under a fixed key works here because the count asserts above allow
                    // only one iteration.
                    mCallBible.Facts.Add("QueueFacts", dMock);

                    dFacts.Clear();
                    dFacts = null;
                }
            }

            #endregion  #### QueueFacts ####

            #region  #### DeviceFacts ####

            var allDevicesFacts = mCallStats.DeviceFacts;
            // Two device entries exist, but only 2601 is inspected; the other's contents are not
            // checked.
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 1, "AllDevicesFacts[2601].Values.Count");

            foreach (var item in allDevicesFacts)
            {
                if (item.Key == "2601")
                {
                    // Reads the first value of the 2601 entry; the count assert above guarantees
                    // exactly one.
                    var dFact = allDevicesFacts["2601"].Values.ElementAt(0);

                    dFacts = dFact.ToDictionary();
                    Assert.IsTrue(dFacts.Count == 67,
                        $"[{failChk}] Device Fact property count has changed [{dFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // A non-empty QueueInteractionKey ties the agent's leg to the queue fact
                    // checked above.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dMock = new ExpandoObject();
                    dMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dMock.InteractionKey = dFact.InteractionKey;
                    dMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN is 1603 here, the reverse of the customer fact's OtherPartyDN
                    // 2601.
                    dMock.OtherPartyDN = "1603";
                    dMock.GlobalCallID = "E65DAB6BB9020A1A2BCE";
                    dMock.NodeID = "2";
                    dMock.DeviceID = "2601";
                    dMock.ACDRingingTime = 10;
                    dMock.ACDCount = 1;
                    dMock.ACDDuration = 32;
                    dMock.CompleteTimeStamp = "20200327 173437";
                    dMock.HangupTimeStamp = "20200327 173437";
                    dMock.DateKey = 20200327;
                    dMock.TimeKey = 173355;

                    // The raw leg is asserted but not added to mCallBible; only the merged version
                    // at the end is recorded.
                    AssertMock(dFacts, dMock, $"{failChk} DeviceFact Legs");
                    AssertFacts(dFacts, dMock, $"{failChk} DeviceFact Legs");

                    dFacts.Clear();
                    dFacts = null;
                }
            }

            // The merged list is searched by DeviceID with List.Find rather than by key.
            var allMergedDeviceFacts = mCallStats.MergedDeviceFacts;
            Assert.AreEqual(allMergedDeviceFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(allMergedDeviceFacts.Find(item => item.DeviceID == "2601"));

            foreach (var item in allMergedDeviceFacts)
            {
                if (item.DeviceID == "2601")
                {
                    var dFact = item;

                    // The expected values are identical to the raw leg's, so merging a single 2601
                    // leg is expected to leave every checked value unchanged.
                    dFacts = dFact.ToDictionary();
                    Assert.IsTrue(dFacts.Count == 67,
                        $"[{failChk}] Device Fact property count has changed [{dFacts.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    dMock = new ExpandoObject();
                    dMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    dMock.InteractionKey = dFact.InteractionKey;
                    dMock.QueueInteractionKey = dFact.QueueInteractionKey;
                    dMock.OtherPartyDN = "1603";
                    dMock.GlobalCallID = "E65DAB6BB9020A1A2BCE";
                    dMock.NodeID = "2";
                    dMock.DeviceID = "2601";
                    dMock.ACDRingingTime = 10;
                    dMock.ACDCount = 1;
                    dMock.ACDDuration = 32;
                    dMock.CompleteTimeStamp = "20200327 173437";
                    dMock.HangupTimeStamp = "20200327 173437";
                    dMock.DateKey = 20200327;
                    dMock.TimeKey = 173355;

                    AssertMock(dFacts, dMock, $"{failChk} Merged DeviceFact");
                    AssertFacts(dFacts, dMock, $"{failChk} Merged DeviceFact");
                    // Recorded under "DeviceFacts"; the expected values stored come from the
                    // merged fact, not the raw leg.
                    mCallBible.Facts.Add("DeviceFacts", dMock);

                    dFacts.Clear();
                    dFacts = null;
                }
            }
            #endregion
        }
    }
}
