/*
 * An NUnit test registers three phone extensions and loads the call statistics computed for the
 * scenario named after the test method. It then checks each group of facts against expected
 * values. The interaction and customer facts are each turned into a dictionary, their property
 * count is pinned, and they are compared with an ExpandoObject of expected values through both
 * AssertMock and AssertFacts. Queue facts must be empty, and the per-device and merged device
 * facts are checked leg by leg. The expected objects for the interaction, customer and merged
 * device facts are also added to mCallBible.Facts. The locals iDic and emptyExpand are reused from
 * one section to the next, so each section rebuilds them before use.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL;
using Dy = System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Summary description for ElderixStatsCreditingTest.
    /// </summary>
    [TestFixture]
    internal partial class ElderixStatsCreditingTestQtoT : 
        ElderixStatsCreditingParent
    {
        /// <summary>
        /// The scenario has three devices: 8256486 calls 1777812, which transfers the call to
        /// 1777815. The caller's device ends up with two legs, and each of the other devices has
        /// one.
        /// </summary>
        [Test]
        public void RapidSupervisedTransfer_0_Consult_Duration_2_539672()
        {
            // 8256486 is put on node "1" and the other two extensions on node "2". These are the
            // NodeID values the device fact checks expect below, so moving an extension to another
            // node changes those expectations.
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "1", "8256486", ExtensionTypes.Phone);
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "1777812", ExtensionTypes.Phone);
            yf.AddExtn(jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS, "2", "1777815", ExtensionTypes.Phone);

            // The method's own name is the scenario key passed to GetStats and the suffix of every
            // assertion label, so renaming the test changes which scenario is loaded.
            string testInstance = System.Reflection.MethodBase.GetCurrentMethod().Name;

            MitaiCallStats s = GetStats(testInstance, null);
            Assert.IsNotNull(s);
            // Prefix for every assertion message, so a failure names the scenario and the fact
            // group.
            string crediting = String.Format("CallScenarioCrediting.{0}", testInstance);

            // validate basics
            dynamic emptyExpand = new Dy.ExpandoObject();
            var iFact = s.InteractionFacts;
            // The count check below pins the dictionary at 6 entries, so adding or removing a
            // property on the interaction fact fails here before any value is compared.
            var iDic = iFact.ToDictionary(true);

            Assert.IsTrue(iDic.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", crediting, iDic.Count));

            emptyExpand = new Dy.ExpandoObject();
            // InteractionID is copied from the result rather than fixed, so the expected object
            // carries whatever identifier the run produced.
            emptyExpand.InteractionID = iFact.InteractionID;
            // The call runs from 09:14:48 to 09:17:12, which is 144 seconds in total; the device
            // durations below add up inside this window.
            emptyExpand.StartTime = "20221011 091448";
            emptyExpand.EndTime = "20221011 091712";
            emptyExpand.DNIS = "1777770";
            emptyExpand.ANI = "8256486";
            emptyExpand.CallerID = "K.Tester";
            AssertMock(iDic, emptyExpand, String.Format("{0} InteractionFact", crediting));

            // overload
            AssertFacts(iDic, emptyExpand, String.Format("{0} InteractionFact", crediting));
            // The expected object, not the actual fact, is what gets stored under this key.
            mCallBible.Facts.Add("InteractionFacts", emptyExpand);
            iFact = null;
            // The dictionary is emptied and released before iDic is reused for the customer facts.
            iDic.Clear(); iDic = null;

            var cFact = s.CustomerFacts;
            // Unlike the interaction facts, this call takes no argument, and the result must hold
            // 13 entries.
            iDic = cFact.ToDictionary();
            // The key is generated, so only its being set is checked before it is copied into the
            // expected object.
            Assert.IsTrue(!cFact.InteractionKey.Equals(Guid.Empty),"cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(iDic.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", crediting, iDic.Count));

            emptyExpand = new Dy.ExpandoObject();
            emptyExpand.InteractionKey = cFact.InteractionKey;
            emptyExpand.GlobalCallID = cFact.GlobalCallID;
            emptyExpand.OtherPartyDN = "1777812";
            emptyExpand.CallerNumber = "8256486";
            // The call is offered at 09:14:48 and answered at 09:14:50, 2 seconds later, then
            // completed at 09:15:42, 52 seconds after the answer. These are the OutDialtime 2 and
            // OutDuration 52 expected on the caller's first leg.
            emptyExpand.OfferedTimeStamp = "20221011 091448";
            emptyExpand.AnsweredTimeStamp = "20221011 091450";
            emptyExpand.CompletedTimeStamp = "20221011 091542";
            emptyExpand.HangUpTimeStamp = "20221011 091542";
            emptyExpand.DateKey = "20221011";
            // TimeKey is the offer time written without its leading zero, so "091448" becomes
            // "91448".
            emptyExpand.TimeKey = "91448";
            AssertMock(iDic, emptyExpand, String.Format("{0} CustomerFact", crediting));

            // overload
            AssertFacts(iDic, emptyExpand, String.Format("{0} CustomerFact", crediting));
            mCallBible.Facts.Add("CustomerFacts", emptyExpand);
            cFact = null;
            iDic.Clear(); iDic = null;

            var qFact = s.QueueFacts;
            // No queue took part, which is why every device fact below expects QueueInteractionKey
            // to be Guid.Empty.
            Assert.AreEqual(0, qFact.Count, "AllQueueFacts.Count");

            var dFact = s.DeviceFacts;
            // There is one entry per registered extension, and each entry maps to an inner
            // dictionary of legs.
            Assert.AreEqual(dFact.Count, 3, "AllDevicesFacts.Count");

            Assert.IsTrue(dFact.ContainsKey("8256486"), "AllDevicesFacts.ContainsKey(8256486)");
            // The caller has two legs, the original outbound call and the transfer. Each of the
            // other devices has one.
            Assert.AreEqual(dFact["8256486"].Values.Count, 2, "AllDevicesFacts[8256486].Values.Count");

            Assert.IsTrue(dFact.ContainsKey("1777812"), "AllDevicesFacts.ContainsKey(1777812)");
            Assert.AreEqual(dFact["1777812"].Values.Count, 1, "AllDevicesFacts[1777812].Values.Count");

            Assert.IsTrue(dFact.ContainsKey("1777815"), "AllDevicesFacts.ContainsKey(1777815)");
            Assert.AreEqual(dFact["1777815"].Values.Count, 1, "AllDevicesFacts[1777815].Values.Count");

            // Each device key is matched by its own if-block, and a key outside the three listed
            // would pass through unchecked. That case cannot occur here because the count check
            // above allows exactly three keys.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> deviceFacts in dFact)
            {
                if (deviceFacts.Key == "8256486")
                {
                    // Leg 0 is expected to be the outbound call and leg 1 the transfer, so these
                    // checks rely on the order in which the inner dictionary yields its values.
                    DeviceFacts data = deviceFacts.Value.Values.ElementAt(0);
                    iDic = data.ToDictionary();
                    // Every device fact, per leg or merged, must expose 67 properties.
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.OtherPartyDN = "1777812";
                    // The two caller legs carry different GlobalCallIDs. The second one matches
                    // the ID on the 1777812 and 1777815 facts, which ties the transfer leg to the
                    // devices that took the call.
                    emptyExpand.GlobalCallID = "35FCBEF2EB812ACF0FD9";
                    emptyExpand.NodeID = "1";
                    emptyExpand.DeviceID = "8256486";
                    emptyExpand.OutCount = "1";
                    emptyExpand.OutDialtime = "2";
                    emptyExpand.OutDuration = "52";
                    emptyExpand.HangupTimeStamp = "20221011 091542";
                    emptyExpand.CompleteTimeStamp = "20221011 091542";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91448";
                    AssertMock(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));
                    iDic.Clear(); iDic = null;


                    // The second leg records only the transfer: one transfer out, zero consult
                    // duration and a transferred result.
                    data = deviceFacts.Value.Values.ElementAt(1);
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.GlobalCallID = "35FCBEF2EB812ACF13FB";
                    emptyExpand.NodeID = "1";
                    emptyExpand.DeviceID = "8256486";
                    emptyExpand.TransferOutCount = "1";
                    emptyExpand.TransferOutConsultDuration = "0";
                    emptyExpand.TransferOutResultIsTransferred = "1";
                    emptyExpand.HangupTimeStamp = "20221011 091542";
                    emptyExpand.CompleteTimeStamp = "20221011 091542";
                    emptyExpand.DateKey = "20221011";
                    // The transfer leg starts at 09:15:41, one second before the 09:15:42 hang-up
                    // shared by both caller legs.
                    emptyExpand.TimeKey = "91541";
                    AssertMock(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 1));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 1));
                    iDic.Clear(); iDic = null;
                }

                if (deviceFacts.Key == "1777812")
                {
                    // The transfer target 1777812 has a single leg, whose other party is 1777815.
                    DeviceFacts data = deviceFacts.Value.Values.ElementAt(0);
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.OtherPartyDN = "1777815";
                    emptyExpand.GlobalCallID = "35FCBEF2EB812ACF13FB";
                    emptyExpand.NodeID = "2";
                    emptyExpand.DeviceID = "1777812";
                    emptyExpand.NonACDCount = "1";
                    // 1777812 answered at 09:14:50 and completed at 09:17:12, which is 2 minutes
                    // 22 seconds, or 142 seconds.
                    emptyExpand.NonACDDuration = "142";
                    // These three transfer-in values are set as numbers, not strings like the
                    // fields around them, so this is the form AssertMock and AssertFacts receive
                    // for them.
                    emptyExpand.TransferInCount = 1;
                    emptyExpand.TransferInFromDevice = 8256486;
                    emptyExpand.TransferInWasSupervised = 1;
                    // No HangupTimeStamp is set for this device, only the completion time.
                    emptyExpand.CompleteTimeStamp = "20221011 091712";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91450";
                    AssertMock(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));
                    iDic.Clear(); iDic = null;
                }

                if (deviceFacts.Key == "1777815")
                {
                    // 1777815 also has a single leg, whose other party is 1777812.
                    DeviceFacts data = deviceFacts.Value.Values.ElementAt(0);
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.OtherPartyDN = "1777812";
                    emptyExpand.GlobalCallID = "35FCBEF2EB812ACF13FB";
                    emptyExpand.NodeID = "2";
                    emptyExpand.DeviceID = "1777815";
                    emptyExpand.NonACDCount = "1";
                    // The leg runs from 09:15:42, the TimeKey, to 09:17:12, which is 90 seconds.
                    // It starts exactly when the caller's legs hang up.
                    emptyExpand.NonACDDuration = "90";
                    // The hold fields are listed explicitly as zero for this per-leg fact; the
                    // merged fact for the same device leaves them out.
                    emptyExpand.NonACDHoldCount = "0";
                    emptyExpand.NonACDHoldDuration = "0";
                    emptyExpand.HangupTimeStamp = "20221011 091712";
                    emptyExpand.CompleteTimeStamp = "20221011 091712";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91542";
                    AssertMock(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} DeviceFacts {1} Leg {2}", crediting, deviceFacts.Key, 0));
                    iDic.Clear(); iDic = null;
                }
            }

            // Merged facts form a list with one entry per device, which is why they are looked up
            // by DeviceID instead of by key.
            var mergeFact = s.MergedDeviceFacts;
            Assert.AreEqual(mergeFact.Count, 3, "MergedDevicesFacts.Count");

            Assert.IsNotNull(mergeFact.Find(item => item.DeviceID == "8256486"));
            Assert.IsNotNull(mergeFact.Find(item => item.DeviceID == "1777812"));
            Assert.IsNotNull(mergeFact.Find(item => item.DeviceID == "1777815"));

            // count is incremented only when a block stores an expected object. The keys become
            // DeviceFacts1 to DeviceFacts3 in the order the merged list yields devices, not in the
            // order of the blocks below.
            var count = 1;
            foreach (DeviceFacts data in mergeFact)
            {
                if (data.DeviceID == "8256486")
                {
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // The caller's two legs are folded into one fact. The Out fields come from leg
                    // 0, the TransferOut fields come from leg 1, and TimeKey 91448 is taken from
                    // leg 0. GlobalCallID and OtherPartyDN are not set here, although each leg had
                    // its own value.
                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.NodeID = "1";
                    emptyExpand.DeviceID = "8256486";
                    emptyExpand.OutCount = "1";
                    emptyExpand.OutDialtime = "2";
                    emptyExpand.OutDuration = "52";
                    emptyExpand.TransferOutCount = "1";
                    emptyExpand.TransferOutResultIsTransferred = "1";
                    emptyExpand.HangupTimeStamp = "20221011 091542";
                    emptyExpand.CompleteTimeStamp = "20221011 091542";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91448";
                    // The "Legs 1" label is the same in all three blocks; only the DeviceID
                    // distinguishes failures.
                    AssertMock(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));
                    // The post-increment stores this object under the current count and only then
                    // advances it, so the first device matched gets DeviceFacts1.
                    mCallBible.Facts.Add(String.Format("DeviceFacts{0}", count++), emptyExpand);
                    iDic.Clear(); iDic = null;
                }

                if (data.DeviceID == "1777812")
                {
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.NodeID = "2";
                    // With a single leg, the merged fact for 1777812 carries the same values as
                    // its per-leg fact, minus OtherPartyDN and GlobalCallID.
                    emptyExpand.DeviceID = "1777812";
                    emptyExpand.NonACDCount = "1";
                    emptyExpand.NonACDDuration = "142";
                    emptyExpand.TransferInCount = 1;
                    emptyExpand.TransferInFromDevice = 8256486;
                    emptyExpand.TransferInWasSupervised = 1;
                    emptyExpand.CompleteTimeStamp = "20221011 091712";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91450";
                    AssertMock(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));
                    mCallBible.Facts.Add(String.Format("DeviceFacts{0}", count++), emptyExpand);
                    iDic.Clear(); iDic = null;
                }

                if (data.DeviceID == "1777815")
                {
                    iDic = data.ToDictionary();
                    Assert.IsTrue(iDic.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", crediting, iDic.Count));

                    Assert.IsTrue(data.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(data.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(data.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    emptyExpand = new Dy.ExpandoObject();
                    emptyExpand.DeviceInteractionKey = data.DeviceInteractionKey;
                    emptyExpand.InteractionKey = data.InteractionKey;
                    emptyExpand.QueueInteractionKey = data.QueueInteractionKey;
                    emptyExpand.NodeID = "2";
                    // The merged fact for 1777815 keeps the 90-second duration and the timestamps
                    // of its single leg, without the zero hold fields or the leg's identifiers.
                    emptyExpand.DeviceID = "1777815";
                    emptyExpand.NonACDCount = "1";
                    emptyExpand.NonACDDuration = "90";
                    emptyExpand.HangupTimeStamp = "20221011 091712";
                    emptyExpand.CompleteTimeStamp = "20221011 091712";
                    emptyExpand.DateKey = "20221011";
                    emptyExpand.TimeKey = "91542";
                    AssertMock(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));

                    // overload
                    AssertFacts(iDic, emptyExpand, String.Format("{0} MergeDeviceFact Legs {1} {2}", crediting, 1, data.DeviceID));
                    // This is the last of the three stored objects; after the loop
                    // mCallBible.Facts also holds the interaction and customer entries added
                    // earlier.
                    mCallBible.Facts.Add(String.Format("DeviceFacts{0}", count++), emptyExpand);
                    iDic.Clear(); iDic = null;
                }
            }
        }
    }
}
