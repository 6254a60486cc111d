/*
 * Checks the statistics produced for an outbound call from agent extension 2301 to known voice
 * extension 1305 on node "2". Setup calls AddExtn and AddAgent, then statsMgr.Load(). The test
 * then fetches MitaiCallStats under the test method's name and checks the interaction, customer,
 * queue, per-leg device and merged device facts in turn. Each fact object is turned into a
 * dictionary, its property count is pinned, and expected values held in an ExpandoObject go to
 * AssertMock and AssertFacts. The interaction, customer and merged device expectations are also
 * kept in mCallBible.Facts under separate keys.
 */
#region using
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System;
using System.Linq;
#endregion

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A1OutToKnownExtn()
        {
            // Setup comes before statsMgr.Load(), so the load runs after the extension and both
            // agents have been added.
            yf.AddExtn(Global.YoursiteDS, "2", "1305", ExtensionTypes.VoiceExtension);
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            statsMgr.Load();
            dynamic userParameters = new System.Dynamic.ExpandoObject();

            // The reflected method name, "A1OutToKnownExtn", is both the key passed to GetStats
            // and part of every assertion message, so renaming the method changes which stats are
            // fetched.
            var yf1 = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats callStats = GetStats(yf1, null);
            Assert.IsNotNull(callStats);

            // For example, ns becomes "CallScenarioCrediting.A1OutToKnownExtn" and prefixes each
            // failure message.
            var ns = string.Format("CallScenarioCrediting.{0}", yf1);

            InteractionFacts yfac1 = callStats.InteractionFacts;
            // Unlike the other fact objects, this one is converted with ToDictionary(true). The
            // count of 6 is pinned so that adding or removing an InteractionFacts property fails
            // here with the new count in the message.
            var yFacts = yfac1.ToDictionary(true);
            Assert.IsTrue(yFacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", ns,yFacts.Count));
            // InteractionID is copied from the actual facts, so the comparison checks only the
            // remaining fields for real.
            userParameters.InteractionID = yfac1.InteractionID;
            // Timestamps read as date then HHmmss. Start 17:37:23 to end 17:38:08 gives a call
            // span of 45 seconds.
            userParameters.StartTime = "20200402 173723";
            userParameters.EndTime = "20200402 173808";
            userParameters.DNIS = "1305";
            userParameters.ANI = "2301";
            userParameters.CallerID = "Morgan 01 01";
            AssertMock(yFacts, userParameters, string.Format("{0} InteractionFact", ns));
            AssertFacts(yFacts, userParameters, string.Format("{0} InteractionFact", ns));

            // The expectation object is stored by reference, which is why userParameters is
            // replaced with a new ExpandoObject below instead of being reused.
            mCallBible.Facts.Add("InteractionFacts", userParameters);

            CustomerFacts cf = callStats.CustomerFacts;
            yFacts = cf.ToDictionary();
            Assert.IsTrue(yFacts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", ns, yFacts.Count));

            userParameters = new System.Dynamic.ExpandoObject();
            userParameters.InteractionKey = cf.InteractionKey;
            // The caller is agent 2301 and the other party is 1305, so both ends are internal
            // devices and IsInternal is expected true.
            userParameters.OtherPartyDN = "1305";
            userParameters.GlobalCallID = "E65DAB6BB9020AB870FF";
            userParameters.CallerNumber = "2301";
            userParameters.IsInternal = true;

            // Offered 17:37:23 to answered 17:37:27 is 4 seconds, and answered to completed
            // 17:38:08 is 41 seconds. These match the dial/ringing and duration values expected on
            // the device facts.
            userParameters.OfferedTimeStamp = "20200402 173723";
            userParameters.AnsweredTimeStamp = "20200402 173727";
            userParameters.CompletedTimeStamp = "20200402 173808";
            // DateKey and TimeKey repeat the date and HHmmss parts of the offered timestamp as
            // integers.
            userParameters.DateKey = 20200402;
            userParameters.TimeKey = 173723;

            AssertMock(yFacts, userParameters, string.Format("{0} CustomerFact", ns));
            AssertFacts(yFacts, userParameters, string.Format("{0} CustomerFact", ns));

            mCallBible.Facts.Add("CustomerFacts", userParameters);

            // The call goes straight from extension to extension, so no queue facts are expected.
            Assert.AreEqual(callStats.QueueFacts.Count, 0, "AllQueueFacts.Count");

            // DeviceFacts is keyed by device ID, and each entry holds a Values collection of call
            // legs. Exactly two devices, each with one leg, are required before the loop reads
            // them.
            var dic = callStats.DeviceFacts;
            Assert.AreEqual(dic.Count,2, "AllDevicesFacts.Count");
            Assert.IsTrue(dic.ContainsKey("2301"), "AllDevicesFacts.ContainsKey(2301)");
            Assert.AreEqual(dic["2301"].Values.Count, 1, "AllDevicesFacts[2301].Values.Count");
            Assert.IsTrue(dic.ContainsKey("1305"), "AllDevicesFacts.ContainsKey(1305)");
            Assert.AreEqual(dic["1305"].Values.Count, 1, "AllDevicesFacts[1305].Values.Count");
            foreach (var item in dic)
            {
                if (item.Key == "2301")
                {
                    // Takes the single leg that the count check above confirmed.
                    var df1 = item.Value.Values.ElementAt(0);
                    yFacts = df1.ToDictionary();
                    Assert.IsTrue(yFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ns, yFacts.Count));
                    Assert.IsTrue(df1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // With no queue involved, each leg must carry a device and interaction key but
                    // an empty queue key.
                    Assert.IsTrue(df1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    userParameters = new System.Dynamic.ExpandoObject();
                    userParameters.DeviceInteractionKey = df1.DeviceInteractionKey;
                    userParameters.InteractionKey = df1.InteractionKey;
                    userParameters.QueueInteractionKey = Guid.Empty;
                    userParameters.OtherPartyDN = "1305";
                    userParameters.GlobalCallID = "E65DAB6BB9020AB870FF";
                    userParameters.NodeID = "2";
                    userParameters.DeviceID = "2301";
                    // The calling side is credited with outbound counters. OutDialtime is 4
                    // (answered minus offered) and OutDuration is 41 (completed minus answered).
                    userParameters.OutCount = 1;
                    userParameters.OutDialtime = 4;
                    userParameters.OutDuration = 41;
                    userParameters.CompleteTimeStamp = "20200402 173808";
                    userParameters.DateKey = 20200402;
                    userParameters.TimeKey = 173723;
                }
                else if (item.Key == "1305")
                {
                    var df1 = item.Value.Values.ElementAt(0);
                    yFacts = df1.ToDictionary();
                    Assert.IsTrue(yFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ns, yFacts.Count));
                    Assert.IsTrue(df1.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(df1.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    userParameters = new System.Dynamic.ExpandoObject();
                    userParameters.DeviceInteractionKey = df1.DeviceInteractionKey;
                    userParameters.InteractionKey = df1.InteractionKey;
                    userParameters.QueueInteractionKey = Guid.Empty;
                    // The called leg mirrors the calling leg, so OtherPartyDN points back to 2301.
                    userParameters.OtherPartyDN = "2301";
                    userParameters.GlobalCallID = "E65DAB6BB9020AB870FF";
                    userParameters.NodeID = "2";
                    userParameters.DeviceID = "1305";
                    // The receiving extension is credited as a non-ACD call. Its ringing time of 4
                    // and duration of 41 come from the same timestamps as the caller's dial time
                    // and duration.
                    userParameters.NonACDCount = 1;
                    userParameters.NonACDDuration = 41;
                    userParameters.NonACDRingingTime = 4;
                    userParameters.CompleteTimeStamp = "20200402 173808";
                    userParameters.HangupTimeStamp = "20200402 173808";
                    userParameters.DateKey = 20200402;
                    userParameters.TimeKey = 173723;
                }

                // Both branches set yFacts and userParameters, and this shared pair of checks then
                // runs for whichever device the iteration holds.
                AssertMock(yFacts, userParameters, string.Format("{0} DeviceFact Legs {1}", ns , item.Key));
                AssertFacts(yFacts, userParameters, string.Format("{0} DeviceFact Legs {1}", ns, item.Key));
                yFacts.Clear();
                yFacts = null;
            }

            // MergedDeviceFacts is a list searched with Find, with one merged record per device.
            // Its expectations omit OtherPartyDN and GlobalCallID, which the per-leg checks
            // include.
            var ldf = callStats.MergedDeviceFacts;
            Assert.AreEqual(ldf.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(ldf.Find((item) =>
            {
                return item.DeviceID == "2301";
            }));
            Assert.IsNotNull(ldf.Find((item) =>
            {
                return item.DeviceID == "1305";
            }));
            // x numbers the stored merged expectations as DeviceFacts1 and DeviceFacts2 in list
            // order, so the list order decides which device gets which key.
            int x = 1;
            foreach (var item in ldf)
            {
                if (item.DeviceID == "2301")
                {
                    yFacts = item.ToDictionary();
                    Assert.IsTrue(yFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ns, yFacts.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    userParameters = new System.Dynamic.ExpandoObject();
                    userParameters.DeviceInteractionKey = item.DeviceInteractionKey;
                    userParameters.InteractionKey = item.InteractionKey;
                    userParameters.QueueInteractionKey = Guid.Empty;
                    userParameters.NodeID = "2";
                    userParameters.DeviceID = "2301";
                    userParameters.OutCount = 1;
                    userParameters.OutDialtime = 4;
                    userParameters.OutDuration = 41;
                    userParameters.CompleteTimeStamp = "20200402 173808";
                    userParameters.DateKey = 20200402;
                    userParameters.TimeKey = 173723;
                }
                else if (item.DeviceID == "1305")
                {
                    yFacts = item.ToDictionary();
                    Assert.IsTrue(yFacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", ns, yFacts.Count));
                    Assert.IsTrue(item.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(item.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(item.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    userParameters = new System.Dynamic.ExpandoObject();
                    userParameters.DeviceInteractionKey = item.DeviceInteractionKey;
                    userParameters.InteractionKey = item.InteractionKey;
                    userParameters.QueueInteractionKey = Guid.Empty;
                    userParameters.NodeID = "2";
                    userParameters.DeviceID = "1305";
                    userParameters.NonACDCount = 1;
                    userParameters.NonACDDuration = 41;
                    userParameters.NonACDRingingTime = 4;
                    userParameters.CompleteTimeStamp = "20200402 173808";
                    userParameters.HangupTimeStamp = "20200402 173808";
                    userParameters.DateKey = 20200402;
                    userParameters.TimeKey = 173723;
                }
                AssertMock(yFacts, userParameters, string.Format("{0} Merged DeviceFact {1}", ns, item.DeviceID));
                AssertFacts(yFacts, userParameters, string.Format("{0} Merged DeviceFact {1}", ns, item.DeviceID));

                // A fresh ExpandoObject is built on each iteration, so the two stored device
                // expectations stay separate objects.
                mCallBible.Facts.Add(string.Format("DeviceFacts{0}", x), userParameters);
                x++;
                yFacts.Clear();
                yFacts = null;
            }
        }      
    }
}
