/*
 * Checks how one recorded call is credited when an agent answers it directly on device 2604
 * without a queue and puts the caller on hold once. Agent 2604 is added on node "9", the stats are
 * loaded, and the call's stats are fetched by this test's method name. Each fact group is turned
 * into a dictionary, its property count is checked, and an ExpandoObject of expected values is
 * compared with it through AssertMock and AssertFacts. The interaction, customer and merged device
 * mocks are then stored in mCallBible.Facts under their group names.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestEtoH : ElderixStatsCreditingParent
    {
        [Test()]
        public void EHDA_NonACDHold()
        {
            // The agent has to be registered before statsMgr.Load() so that the load can attribute
            // the call to device 2604 on node "9".
            yf.AddAgent(Global.YoursiteDS, 2604, true, true, "9");
            statsMgr.Load();

            // The current method name is the key that GetStats uses to find the scenario, so
            // renaming this test changes which call's stats come back.
            string mName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats cs = GetStats(mName);
            Assert.IsNotNull(cs);
            string failMsg = $"CallScenarioCrediting." + mName;

            dynamic mock;
            Dictionary<string, string> mockMap;
            InteractionFacts mFact = cs.InteractionFacts;

            // *** InteractionFacts
            mockMap = mFact.ToDictionary(true);
            // The count guard fails as soon as a property is added to or removed from the fact
            // type, so the expected values below get reviewed when that happens.
            Assert.IsTrue(mockMap.Count == 6, $"[{failMsg}] Interaction Fact property count has changed [{mockMap.Count}]");
            mock = new ExpandoObject();
            // The ID is copied from the actual fact, so it always matches; only the fixed values
            // that follow really test anything.
            mock.InteractionID = mFact.InteractionID;
            mock.StartTime = "20200406 151815";
            // The call spans 15:18:15 to 15:19:02, which is 47 seconds.
            mock.EndTime = "20200406 151902";
            mock.DNIS = "2604";
            mock.ANI = "5550100199";
            mock.CallerID = "Best Buy";

            AssertMock(mockMap, mock, $"{failMsg} InteractionFact");
            AssertFacts(mockMap, mock, $"{failMsg} InteractionFact");
            mCallBible.Facts.Add("InteractionFacts", mock);

            // *** CustomerFacts
            CustomerFacts cFact = cs.CustomerFacts;
            mockMap = cFact.ToDictionary();
            Assert.IsTrue(mockMap.Count == 13, $"[{failMsg}] Customer Fact property count has changed [{mockMap.Count}]");

            mock = new ExpandoObject();
            mock.InteractionKey = cFact.InteractionKey;
            mock.OtherPartyDN = "2604";
            // This GlobalCallID must equal the one in the device facts below, because that is how
            // the device leg is tied to the same call.
            mock.GlobalCallID = "3B45F580D65B045401DB";
            mock.CallerNumber = "5550100199";
            mock.IsInternal = false;

            mock.HoldCount = 1;             // Non-ACD
            // The 16 seconds of hold fall inside the 42 seconds of talk time that the device facts
            // report.
            mock.HoldDuration = 16;

            mock.OfferedTimeStamp = "20200406 151815";     // No Queue Time
            // Answered five seconds after it was offered, which is the NonACDRingingTime of 5
            // expected on the device.
            mock.AnsweredTimeStamp = "20200406 151820";
            mock.CompletedTimeStamp = "20200406 151902";
            // DateKey and TimeKey are the date and time halves of the offered timestamp "20200406
            // 151815".
            mock.DateKey = 20200406;
            mock.TimeKey = 151815;

            AssertMock(mockMap, mock, $"{failMsg} CustomerFact");
            AssertFacts(mockMap, mock, $"{failMsg} CustomerFact");
            mCallBible.Facts.Add("CustomerFacts", mock);


            // ** We have no Queues
            Assert.AreEqual(cs.QueueFacts.Count, 0, "AllQueueFacts.Count");


            // *** All DevicesFacts
            Dictionary<string, Dictionary<string, DeviceFacts>> AllDevicesFacts = cs.DeviceFacts;

            // Exactly one node key, "2604", holding exactly one fact, so the loop below runs once.
            Assert.AreEqual(AllDevicesFacts.Count, 1, "AllDevicesFacts.Count");
            Assert.IsTrue(AllDevicesFacts.ContainsKey("2604"), "AllDevicesFacts.ContainsKey(2604)");
            Assert.AreEqual(AllDevicesFacts["2604"].Values.Count, 1, "AllDevicesFacts[2604].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> deviceNodeAndFactPair in AllDevicesFacts)
            {
                // Should only have one
                DeviceFacts dFact = AllDevicesFacts["2604"].Values.ElementAt(0);

                mockMap = dFact.ToDictionary();
                Assert.IsTrue(mockMap.Count == 67, $"[{failMsg}] Device Fact property count has changed [{mockMap.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // A direct, non-ACD call has no queue leg, so its queue key stays Guid.Empty,
                // which matches the zero QueueFacts count above.
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                mock = new ExpandoObject();
                mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                mock.InteractionKey = dFact.InteractionKey;
                mock.QueueInteractionKey = dFact.QueueInteractionKey;
                // From the device's side the other party is the caller's number, while the
                // customer fact shows the device number 2604.
                mock.OtherPartyDN = "5550100199";
                mock.GlobalCallID = "3B45F580D65B045401DB";
                mock.NodeID = "9";
                mock.DeviceID = "2604";

                mock.NonACDCount = 1;
                // NonACDDuration is answered 15:18:20 to completed 15:19:02, which is 42 seconds,
                // and it leaves out the 5 seconds of ringing.
                mock.NonACDDuration = 42;
                mock.NonACDHoldCount = 1;
                mock.NonACDHoldDuration = 16;

                // The customer hold figures equal the device's non-ACD hold figures because this
                // single device placed the only hold.
                mock.CustomerHoldCount = 1;
                mock.CustomerHoldDuration = 16;
                mock.NonACDRingingTime = 5;

                mock.CompleteTimeStamp = "20200406 151902";
                mock.HangupTimeStamp = "20200406 151902";
                mock.DateKey = 20200406;
                mock.TimeKey = 151815;

                AssertMock(mockMap, mock, $"{failMsg} DeviceFact " + dFact.DeviceID);
                AssertFacts(mockMap, mock, $"{failMsg} DeviceFact " + dFact.DeviceID);
                mockMap.Clear();
                mockMap = null;
            }

            // The merged list should carry the same credited values as the per-node facts, since
            // only one device took part.
            var all = cs.MergedDeviceFacts;
            Assert.AreEqual(all.Count, 1, "MergedDevicesFacts.Count");
            Assert.IsNotNull(all.Find(item => item.DeviceID == "2604"));
            foreach (DeviceFacts dFact in all)
            {
                mockMap = dFact.ToDictionary();
                Assert.IsTrue(mockMap.Count == 67, $"[{failMsg}] Device Fact property count has changed [{mockMap.Count}]");

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                mock = new ExpandoObject();
                mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                mock.InteractionKey = dFact.InteractionKey;
                mock.QueueInteractionKey = dFact.QueueInteractionKey;
                // OtherPartyDN and GlobalCallID are not set on this mock, so AssertMock and
                // AssertFacts are not given expected values for them on the merged fact.
                mock.NodeID = "9";
                mock.DeviceID = "2604";

                mock.NonACDRingingTime = 5;
                mock.NonACDCount = 1;
                mock.NonACDDuration = 42;
                mock.NonACDHoldCount = 1;
                mock.NonACDHoldDuration = 16;
                mock.CustomerHoldCount = 1;
                mock.CustomerHoldDuration = 16;

                mock.HangupTimeStamp = "20200406 151902";
                mock.CompleteTimeStamp = "20200406 151902";
                mock.DateKey = 20200406;
                mock.TimeKey = 151815;

                AssertMock(mockMap, mock, $"{failMsg} Merged DeviceFact " + dFact.DeviceID);
                AssertFacts(mockMap, mock, $"{failMsg} Merged DeviceFact " + dFact.DeviceID);
                // Because the count check above limits the merged list to one entry, this line
                // runs once and stores the "DeviceFacts" mock a single time.
                mCallBible.Facts.Add("DeviceFacts", mock);
                mockMap.Clear();
                mockMap = null;
            }
        }
    }
}
