/*
 * An NUnit test for a supervised transfer between two non-ACD devices, an agent at 2601 and an
 * extension at 8202. It registers both devices, loads the stats manager and fetches the call's
 * stats by test name. It then checks each fact layer in turn: interaction, customer, per-device
 * legs and finally merged per-device facts. Each layer is compared with a hand-built ExpandoObject
 * of expected values, and the interaction, customer and merged expectations are also stored in
 * mCallBible.Facts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Microsoft.CSharp.RuntimeBinder;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
    {
        [Test]
        public void NonACDA1_SupervisedXferInternal()
        {
            // X is rebuilt as a fresh ExpandoObject for every section, so each check only carries
            // the properties assigned in that section.
            dynamic X;

            // The expected NodeID values further down, "1" for 8202 and "2" for 2601, match the
            // node strings passed in these two setup calls.
            yf.AddExtn(Global.YoursiteDS, "1", "8202", ExtensionTypes.Agent);
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            // Load runs after both devices are added, so it sees them.
            statsMgr.Load();

            Dictionary<string, string> propDictionary;

            // The test's own name is the lookup argument for GetStats, so renaming this method
            // changes which stats are fetched.
            string thisMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats = GetStats(thisMethodName);
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");

            // Every assertion label starts with this prefix, so a failure names the scenario and,
            // below, the fact and leg that failed.
            string errMsgPreamble = String.Format("CallScenarioCrediting.{0}", thisMethodName);

            InteractionFacts iFact = stats.InteractionFacts;
            propDictionary = iFact.ToDictionary(true);
            // The exact property count acts as a tripwire: adding or removing a property on
            // InteractionFacts fails here before any value comparison. The same applies to the
            // counts of 13 for customer facts and 67 for device facts below.
            Assert.IsTrue(propDictionary.Count == 6, String.Format("[{0}] Interaction Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
            X = new ExpandoObject();
            // The interaction ID is copied from the actual fact rather than fixed, so it always
            // matches itself.
            X.InteractionID = iFact.InteractionID;
            X.ANI = "6135550142";
            X.DNIS = "2601";
            // Start and end times equal the customer fact's offered and completed times, 10:31:51
            // to 10:33:10.
            X.StartTime = "20200422 103151";
            X.EndTime = "20200422 103310";
            X.CallerID = "Brentwood";
            AssertMock(X, propDictionary, String.Format("{0} InteractionFact", errMsgPreamble));
            AssertFacts(X, propDictionary, String.Format("{0} InteractionFact", errMsgPreamble));
            // Only the interaction, customer and merged device expectations go into
            // mCallBible.Facts; the per-leg expectations below are checked but not stored.
            mCallBible.Facts.Add("InteractionFacts", X);
            // Dropping the reference and clearing the dictionary lets the next section start from
            // a new ToDictionary result.
            iFact = null;
            propDictionary.Clear(); propDictionary = null;

            CustomerFacts cFact = stats.CustomerFacts;
            propDictionary = cFact.ToDictionary();
            // The Guid key is generated at run time, so it is only checked for being non-empty and
            // then copied into the expected object.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(propDictionary.Count == 13, String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
            X = new ExpandoObject();
            X.InteractionKey = cFact.InteractionKey;
            X.CallerNumber = "6135550142";
            X.OtherPartyDN = "8202";
            X.IsInternal = false;
            // One hold of 22 seconds, the same figures expected on 2601's first leg as NonACDHold
            // and CustomerHold values.
            X.HoldCount = 1;
            X.HoldDuration = 22;
            // This GlobalCallID matches the one expected on 2601's second, transfer-out leg, not
            // its first leg.
            X.GlobalCallID = "E65DAB6BB9020CC00479";
            X.OfferedTimeStamp = "20200422 103151";
            X.AnsweredTimeStamp = "20200422 103200";
            X.CompletedTimeStamp = "20200422 103310";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, 20200422 and
            // 103151.
            X.DateKey = 20200422;
            X.TimeKey = 103151;
            AssertMock(X, propDictionary, String.Format("{0} CustomerFact", errMsgPreamble));
            AssertFacts(X, propDictionary, String.Format("{0} CustomerFact", errMsgPreamble));
            mCallBible.Facts.Add("CustomerFacts", X); // ExpandoObject;
            cFact = null;
            propDictionary.Clear(); propDictionary = null;

            // No queue facts are expected, which agrees with QueueInteractionKey being asserted
            // empty on every device fact below.
            Assert.AreEqual(stats.QueueFacts.Count, 0, "AllQueueFacts.Count");
            // The outer key is the device ID and the inner dictionary holds one DeviceFacts per
            // leg, giving two legs for 2601 and one for 8202.
            Dictionary<string, Dictionary<string, DeviceFacts>> allDevicesFacts = stats.DeviceFacts;
            Assert.AreEqual(allDevicesFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(allDevicesFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(allDevicesFacts.ContainsKey("8202"), "AllDevicesFacts.ContainsKey(8202)");
            Assert.AreEqual(allDevicesFacts["8202"].Values.Count, 1, "AllDevicesFacts[8202].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in allDevicesFacts)
            {
                if (kvp.Key == "2601")
                {
                    // Legs are taken by position in the inner dictionary's enumeration, so the
                    // expectations assume the answered call leg comes first and the transfer leg
                    // second.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);
                    propDictionary = dFact.ToDictionary();
                    Assert.IsTrue(propDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    X = new ExpandoObject();
                    X.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    X.InteractionKey = dFact.InteractionKey;
                    X.QueueInteractionKey = dFact.QueueInteractionKey;
                    X.OtherPartyDN = "6135550142";
                    X.GlobalCallID = "3B45F580D65B003142C8";
                    X.NodeID = "2";
                    X.DeviceID = "2601";
                    // The leg numbers line up with the timestamps: 9 seconds of ringing from
                    // 10:31:51 to the 10:32:00 answer, then 53 seconds talking until the 10:32:53
                    // hangup.
                    X.NonACDRingingTime = 9;
                    X.NonACDCount = 1;
                    X.NonACDDuration = 53;
                    X.NonACDHoldCount = 1;
                    X.NonACDHoldDuration = 22;
                    X.CustomerHoldCount = 1;
                    X.CustomerHoldDuration = 22;
                    X.HangupTimeStamp = "20200422 103253";
                    X.CompleteTimeStamp = "20200422 103253";
                    X.DateKey = 20200422;
                    X.TimeKey = 103151;
                    AssertMock(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 0));
                    AssertFacts(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 0));
                    propDictionary.Clear(); propDictionary = null;

                    // Second leg of 2601: the consultation it opened to transfer the caller to
                    // 8202.
                    dFact = kvp.Value.Values.ElementAt(1);
                    propDictionary = dFact.ToDictionary();
                    Assert.IsTrue(propDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    X = new ExpandoObject();
                    X.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    X.InteractionKey = dFact.InteractionKey;
                    X.QueueInteractionKey = dFact.QueueInteractionKey;
                    X.OtherPartyDN = "8202";
                    X.GlobalCallID = "E65DAB6BB9020CC00479";
                    X.NodeID = "2";
                    X.DeviceID = "2601";
                    // The times add up from TimeKey 10:32:31: 6 seconds of dialing to 10:32:37,
                    // then 16 seconds of consultation to the 10:32:53 hangup, when the transfer
                    // completes.
                    X.TransferOutDialTime = 6;
                    X.TransferOutConsultDuration = 16;
                    X.TransferOutWasSupervised = 1;
                    X.TransferOutResultIsTransferred = 1;
                    X.TransferOutCount = 1;
                    X.TransferOutToDevice = "8202";
                    X.HangupTimeStamp = "20200422 103253";
                    X.CompleteTimeStamp = "20200422 103253";
                    X.DateKey = 20200422;
                    X.TimeKey = 103231;
                    AssertMock(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 1));
                    AssertFacts(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 1));
                    propDictionary.Clear(); propDictionary = null;
                }
                if (kvp.Key == "8202")
                {
                    // 8202 has a single leg, the consultation call from 2601 that becomes the
                    // caller's connection after the transfer.
                    DeviceFacts dFact = kvp.Value.Values.ElementAt(0);
                    propDictionary = dFact.ToDictionary();
                    Assert.IsTrue(propDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    X = new ExpandoObject();
                    X.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    X.InteractionKey = dFact.InteractionKey;
                    X.QueueInteractionKey = dFact.QueueInteractionKey;
                    // After the transfer the other party is the original caller, not 2601.
                    X.OtherPartyDN = "6135550142";
                    X.GlobalCallID = "E65DAB6BB9020CC00631";
                    X.NodeID = "1";
                    X.DeviceID = "8202";
                    // Ringing starts at TimeKey 10:32:31 and lasts 6 seconds, giving an answer at
                    // 10:32:37. The 33 second duration then runs to the 10:33:10 hangup, and the
                    // 16 second consultation matches 2601's TransferOutConsultDuration.
                    X.NonACDRingingTime = 6;
                    X.NonACDCount = 1;
                    X.NonACDDuration = 33;
                    X.TransferInCount = 1;
                    X.TransferInConsultDuration = 16;
                    X.TransferInFromDevice = "2601";
                    X.TransferInWasSupervised = 1;
                    X.HangupTimeStamp = "20200422 103310";
                    X.CompleteTimeStamp = "20200422 103310";
                    X.DateKey = 20200422;
                    X.TimeKey = 103231;
                    AssertMock(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 0));
                    AssertFacts(X, propDictionary, String.Format("{0} DeviceFacts {1} Leg {2}", errMsgPreamble, kvp.Key, 0));
                    propDictionary.Clear(); propDictionary = null;
                }
            }

            // Merged facts hold one DeviceFacts per device, so two entries here, against the three
            // legs above.
            List<DeviceFacts> dFactColl = stats.MergedDeviceFacts;
            Assert.AreEqual(dFactColl.Count, 2, "MergedDevicesFacts.Count");
            // Find returns null when no entry matches, so these asserts make sure both devices
            // exist before the loop checks their values.
            Assert.IsNotNull(dFactColl.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(dFactColl.Find(item => item.DeviceID == "8202"));

            for (int i = 0; i < dFactColl.Count; i++)
            {
                DeviceFacts dFact = dFactColl[i];
                if (dFact.DeviceID == "2601")
                {
                    propDictionary = dFact.ToDictionary();
                    Assert.IsTrue(propDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged 2601 fact combines the non-ACD and hold values of its first leg
                    // with the transfer-out values of its second. It keeps the first leg's TimeKey
                    // 103151 and sets no OtherPartyDN or GlobalCallID.
                    X = new ExpandoObject();
                    X.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    X.InteractionKey = dFact.InteractionKey;
                    X.QueueInteractionKey = dFact.QueueInteractionKey;
                    X.NodeID = "2";
                    X.DeviceID = "2601";
                    X.NonACDRingingTime = 9;
                    X.NonACDCount = 1;
                    X.NonACDDuration = 53;
                    X.NonACDHoldCount = 1;
                    X.NonACDHoldDuration = 22;
                    X.CustomerHoldCount = 1;
                    X.CustomerHoldDuration = 22;
                    X.TransferOutResultIsTransferred = 1;
                    X.TransferOutDialTime = 6;
                    X.TransferOutConsultDuration = 16;
                    X.TransferOutWasSupervised = 1;
                    X.TransferOutCount = 1;
                    X.TransferOutToDevice = "8202";
                    X.HangupTimeStamp = "20200422 103253";
                    X.CompleteTimeStamp = "20200422 103253";
                    X.DateKey = 20200422;
                    X.TimeKey = 103151;
                    AssertMock(X, propDictionary, String.Format("{0} Merged DeviceFact {1}", errMsgPreamble, dFact.DeviceID));
                    AssertFacts(X, propDictionary, String.Format("{0} Merged DeviceFact {1}", errMsgPreamble, dFact.DeviceID));
                    mCallBible.Facts.Add("DeviceFacts1", X);
                    propDictionary.Clear(); propDictionary = null;
                }
                if (dFact.DeviceID == "8202")
                {
                    propDictionary = dFact.ToDictionary();
                    Assert.IsTrue(propDictionary.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", errMsgPreamble, propDictionary.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    // The merged 8202 fact repeats its single leg's values, apart from
                    // OtherPartyDN and GlobalCallID, which are not set here.
                    X = new ExpandoObject();
                    X.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    X.InteractionKey = dFact.InteractionKey;
                    X.QueueInteractionKey = dFact.QueueInteractionKey;
                    X.NodeID = "1";
                    X.DeviceID = "8202";
                    X.NonACDRingingTime = 6;
                    X.NonACDCount = 1;
                    X.NonACDDuration = 33;
                    X.TransferInCount = 1;
                    X.TransferInConsultDuration = 16;
                    X.TransferInFromDevice = "2601";
                    X.TransferInWasSupervised = 1;
                    X.HangupTimeStamp = "20200422 103310";
                    X.CompleteTimeStamp = "20200422 103310";
                    X.DateKey = 20200422;
                    X.TimeKey = 103231;
                    AssertMock(X, propDictionary, String.Format("{0} Merged DeviceFact {1}", errMsgPreamble, dFact.DeviceID));
                    AssertFacts(X, propDictionary, String.Format("{0} Merged DeviceFact {1}", errMsgPreamble, dFact.DeviceID));
                    // The two merged expectations are stored under separate names, DeviceFacts1
                    // for 2601 and DeviceFacts2 for 8202.
                    mCallBible.Facts.Add("DeviceFacts2", X);
                    propDictionary.Clear(); propDictionary = null;
                }
            }
        }
    }
}
