/*
 * Checks the facts produced for one recorded call in which an outside caller reaches device 2601,
 * which consults 2602 through queue 6602 and completes a supervised transfer. After the setup
 * calls on yf and a reload of statsMgr, the test reads the stats for the scenario named after the
 * test method. Each group of facts is turned into a property dictionary, checked for its property
 * count and non-empty keys, and compared with an ExpandoObject of expected values by AssertMock
 * and AssertFacts. The groups are the interaction fact, the customer fact, the queue facts, the
 * per-leg device facts and the merged device facts. The expandos for the interaction, customer,
 * queue and merged device facts are then stored in mCallBible.Facts under fixed keys.
 */
namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {

    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;

    [TestFixture()]
    partial class ElderixStatsCreditingTestMtoP:ElderixStatsCreditingParent {
        [Test()]
        public void NonACDA1_SupervisedXferQSwap() {
            dynamic expando = new System.Dynamic.ExpandoObject();

            //Have to patch in Mock Port 1402 as Agent's port.
            yf.AddAgent(Global.YoursiteDS, 2601, true, true, "2");
            // 2601 matches the DNIS the call arrives on and 2602 is the transfer target, and the
            // device-fact checks further down expect facts keyed by both numbers.
            yf.AddAgent(Global.YoursiteDS, 2602, true, true, "2");
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1402");
            // Queue "6602" must match the queue-fact key checked below and the TransferOutToQueue
            // value expected on 2601's transfer leg.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P602", "6602");

            //Refresh Device Mgr to get new Devices.
            statsMgr.Load();

            Dictionary<String, String> properties;
            // The test's own name is passed to GetStats and also prefixes every assertion label
            // through xxc, so renaming the method changes both.
            string mName = MethodInfo.GetCurrentMethod().Name;
            var stats = this.GetStats(mName, null);
            // Both checks run before any fact is read, so a missing stats object fails here with a
            // clear message rather than a null reference later.
            Assert.IsNotNull(stats, "Stats is NULL");
            Assert.IsNotNull(stats.DeviceMgr, "DeviceMgr is NULL");
            string xxc = String.Format("CallScenarioCrediting.{0}",mName);

            // Interaction Fact
            var iFact = stats.InteractionFacts;
            properties = ((ElderixFacts)iFact).ToDictionary(true);
            // The count guards against fields being added to or removed from the interaction fact;
            // the expando below lists exactly six values, one per property.
            Assert.IsTrue(properties.Count == 6,
                String.Format("[{0}] Interaction Fact property count has changed [{1}]", xxc, properties.Count));

            // Set attributes that are not right until we are done.
            expando = new System.Dynamic.ExpandoObject();
            // Keys are copied from the fact itself because they are generated per run, so the
            // comparison does not depend on their values and only the remaining fields carry fixed
            // expectations.
            expando.InteractionID = iFact.InteractionID;
            expando.ANI = "6135555001";
            expando.DNIS = "2601";
            expando.StartTime = "20200423 143257";
            // Start to end spans 143257 to 143458, which is 121 seconds and the same span as the
            // customer fact's offered and completed times.
            expando.EndTime = "20200423 143458";
            expando.CallerID = "Rogers";

            AssertMock(properties, expando, (String.Format("{0} InteractionFact", xxc)));
            AssertFacts(properties, expando, String.Format("{0} InteractionFact", xxc));
            // The expando, not the fact, is stored, so mCallBible keeps the expected values under
            // the key InteractionFacts.
            mCallBible.Facts.Add("InteractionFacts", expando);

            // Dropping these references before the next section keeps interaction values from
            // mixing into the customer checks, which reuse properties and expando.
            iFact = null;
            properties.Clear();
            properties = null;


            // Customer Fact
            var cFact = stats.CustomerFacts;
            properties = ((ElderixFacts)cFact).ToDictionary();

            // The key is asserted separately because the expando copies it from the fact, so an
            // empty Guid would otherwise compare equal and go unnoticed.
            Assert.IsTrue(cFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            Assert.IsTrue(properties.Count == 13,
                String.Format("[{0}] CustomerFact Fact property count has changed [{1}]", xxc, properties.Count));

            // Set attributes that are not right until we are done.
            expando = new System.Dynamic.ExpandoObject();
            expando.InteractionKey = cFact.InteractionKey;
            expando.CallerNumber = "6135555001";
            expando.OtherPartyDN = "2602";
            expando.IsInternal = false;
            expando.HoldCount = 2;
            // The same hold numbers, 2 holds and 40 seconds, reappear as NonACDHold and
            // CustomerHold values on 2601's first leg.
            expando.HoldDuration = 40;
            expando.GlobalCallID = "E65DAB6BB9020CDECCD2";
            expando.OfferedTimeStamp = "20200423 143257";
            // Answered is 10 seconds after offered (143257 to 143307), matching the
            // NonACDRingingTime of 10 on 2601's first leg.
            expando.AnsweredTimeStamp = "20200423 143307";
            expando.CompletedTimeStamp = "20200423 143458";
            // DateKey and TimeKey repeat the date and time parts of OfferedTimeStamp as integers.
            expando.DateKey = 20200423;
            expando.TimeKey = 143257;

            AssertMock(properties, expando, (String.Format("{0} CustomerFact", xxc)));
            AssertFacts(properties, expando, String.Format("{0} CustomerFact", xxc));
            mCallBible.Facts.Add("CustomerFacts", expando);

            cFact = null;
            properties.Clear();
            properties = null;


            // Queue Fact
            Dictionary<String, Dictionary<String, QueueFacts>> qFacts = stats.QueueFacts;

            // These three checks pin the queue facts to a single entry under 6602, so the loop
            // below adds QueueFacts to mCallBible once.
            Assert.AreEqual(qFacts.Count, 1, "AllQueueFacts.Count");
            Assert.IsTrue(qFacts.ContainsKey("6602"), "AllQueueFacts.ContainsKey(6602)");
            Assert.AreEqual(1, qFacts["6602"].Values.Count, "AllQueueFacts[6602].Values.Count");

            // The loop filters by key instead of indexing qFacts["6602"] directly, and with one
            // key and one value present its body runs once.
            foreach (var queueFact in qFacts) {
                if (queueFact.Key == "6602") {
                    foreach (var pair in queueFact.Value) {
                        var qFact = pair.Value;
                        properties = ((ElderixFacts)qFact).ToDictionary();

                        Assert.IsTrue(properties.Count == 36, String.Format("{0} QueueFacts Property Count has changed [{1}]", xxc, properties.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        // Set attributes that are not right until we are done.
                        expando = new System.Dynamic.ExpandoObject();
                        expando.QueueInteractionKey = qFact.QueueInteractionKey;
                        expando.InteractionKey = qFact.InteractionKey;
                        expando.NodeID = "1";
                        expando.QueueID = "6602";
                        // TimeToAnswer 10 is the gap from the queue offer at 143337 to 143347,
                        // when 2602 answers after ringing for 9 seconds from 143338.
                        expando.TimeToAnswer = 10;
                        expando.AnswerCount = 1;
                        expando.TransferInCount = 1;
                        expando.TransferInFromDevice = "2601";
                        expando.TransferInIsSupervisedTransfer = 1;
                        expando.AnsweringAgentGroup = 162;
                        expando.AgentGroup1 = 162;
                        expando.OfferedToAgentGroup1TimeStamp = "20200423 143337";
                        expando.DateKey = 20200423;
                        // TimeKey follows the queue offer time 143337, not the call start used by
                        // the interaction and customer facts.
                        expando.TimeKey = 143337;
                        AssertMock(properties, expando, (String.Format("{0} QueueFact", xxc)));
                        AssertFacts(properties, expando, String.Format("{0} QueueFact", xxc));
                        mCallBible.Facts.Add("QueueFacts", expando);

                        properties.Clear();
                        properties = null;
                    }
                }
            }


            // Device Facts
            Dictionary<String, Dictionary<String, DeviceFacts>> dFacts = stats.DeviceFacts;

            // 2601 carries two legs, a non-ACD call leg and a transfer-out leg, while 2602 carries
            // one, and the branches below depend on these counts for ElementAt(0) and
            // ElementAt(1).
            Assert.AreEqual(dFacts.Count, 2, "AllDevicesFacts.Count");
            Assert.IsTrue(dFacts.ContainsKey("2601"), "AllDevicesFacts.ContainsKey(2601)");
            Assert.AreEqual(dFacts["2601"].Values.Count, 2, "AllDevicesFacts[2601].Values.Count");
            Assert.IsTrue(dFacts.ContainsKey("2602"), "AllDevicesFacts.ContainsKey(2602)");
            Assert.AreEqual(dFacts["2602"].Values.Count, 1, "AllDevicesFacts[2602].Values.Count");

            // Each device key appears once, so each branch below runs once.
            foreach (var deviceFacts in dFacts) {

                if (deviceFacts.Key == "2601") {
                    // Leg 0 is the leg whose QueueInteractionKey is asserted empty: the non-ACD
                    // part of the call before the transfer.
                    var dFact = dFacts["2601"].Values.ElementAt(0);
                    properties = ((ElderixFacts)dFact).ToDictionary();

                    Assert.IsTrue(properties.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", xxc, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The empty QueueInteractionKey tells this leg apart from leg 1, which must
                    // have one.
                    Assert.IsTrue(dFact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");

                    // Set attributes that are not right until we are done.
                    expando = new System.Dynamic.ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    expando.OtherPartyDN = "6135555001";
                    expando.GlobalCallID = "3B45F580D65B00500AD6";
                    expando.NodeID = "2";
                    expando.DeviceID = "2601";
                    // Ringing for 10 seconds from 143257 puts the answer at 143307, and
                    // NonACDDuration 87 runs from there to the hangup at 143434.
                    expando.NonACDRingingTime = 10;
                    expando.NonACDCount = 1;
                    expando.NonACDDuration = 87;
                    expando.NonACDHoldCount = 2;
                    expando.NonACDHoldDuration = 40;
                    expando.CustomerHoldCount = 2;
                    expando.CustomerHoldDuration = 40;
                    expando.HangupTimeStamp = "20200423 143434";
                    expando.CompleteTimeStamp = "20200423 143434";
                    expando.DateKey = 20200423;
                    expando.TimeKey = 143257;

                    AssertMock(properties, expando, (String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 0)));
                    AssertFacts(properties, expando, String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 0));
                    properties.Clear();
                    properties = null;


                    // Leg 1 is the consult and transfer leg, and unlike leg 0 its
                    // QueueInteractionKey must be set.
                    dFact = dFacts["2601"].Values.ElementAt(1);
                    properties = ((ElderixFacts)dFact).ToDictionary();

                    Assert.IsTrue(properties.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", xxc, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Set attributes that are not right until we are done.
                    expando = new System.Dynamic.ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    // OtherPartyDN and GlobalCallID differ from leg 0 because this leg faces 2602;
                    // its GlobalCallID equals the customer fact's.
                    expando.OtherPartyDN = "2602";
                    expando.GlobalCallID = "E65DAB6BB9020CDECCD2";
                    expando.NodeID = "2";
                    expando.DeviceID = "2601";
                    // Dial 10 + consult 30 + consult hold 17 = 57 seconds, the span from this
                    // leg's TimeKey 143337 to its hangup at 143434.
                    expando.TransferOutDialTime = 10;
                    expando.TransferOutConsultDuration = 30;
                    expando.TransferOutCount = 1;
                    expando.TransferOutToDevice = "2602";
                    expando.TransferOutToQueue = "6602";
                    expando.TransferOutWasSupervised = 1;
                    expando.TransferOutResultIsTransferred = 1;
                    expando.TransferOutConsultHoldCount = 1;
                    expando.TransferOutConsultHoldDuration = 17;
                    expando.HangupTimeStamp = "20200423 143434";
                    expando.CompleteTimeStamp = "20200423 143434";
                    expando.DateKey = 20200423;
                    expando.TimeKey = 143337;
                    // The leg index in the label matches the ElementAt position, so a failure
                    // message shows which leg was compared.
                    AssertMock(properties, expando, (String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 1)));
                    AssertFacts(properties, expando, String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 1));
                    properties.Clear();
                    properties = null;
                }

                if (deviceFacts.Key == "2602") {
                    // 2602 has a single leg, so index 0 is the only fact under this key.
                    var dFact = dFacts["2602"].Values.ElementAt(0);
                    properties = ((ElderixFacts)dFact).ToDictionary();

                    Assert.IsTrue(properties.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", xxc, properties.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Set attributes that are not right until we are done.
                    expando = new System.Dynamic.ExpandoObject();
                    expando.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    expando.InteractionKey = dFact.InteractionKey;
                    expando.QueueInteractionKey = dFact.QueueInteractionKey;
                    expando.OtherPartyDN = "6135555001";
                    expando.GlobalCallID = "E65DAB6BB9020CDED13E";
                    expando.NodeID = "2";
                    expando.DeviceID = "2602";
                    // Ringing for 9 seconds from TimeKey 143338 puts the answer at 143347;
                    // ACDDuration 71 runs to the hangup at 143458, and TransferInConsultDuration
                    // 47 is the part up to 2601's hangup at 143434.
                    expando.ACDRingingTime = 9;
                    expando.ACDCount = 1;
                    expando.ACDDuration = 71;
                    expando.TransferInConsultDuration = 47;
                    expando.TransferInCount = 1;
                    expando.TransferInFromDevice = "2601";
                    expando.TransferInWasSupervised = 1;
                    // WorkTimerCount appears only on 2602, the device that keeps the call until
                    // its end.
                    expando.WorkTimerCount = 1;
                    expando.HangupTimeStamp = "20200423 143458";
                    expando.CompleteTimeStamp = "20200423 143458";
                    expando.DateKey = 20200423;
                    // TimeKey 143338 is one second after the queue offer at 143337.
                    expando.TimeKey = 143338;
                    AssertMock(properties, expando, (String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 0)));
                    AssertFacts(properties, expando, String.Format("{0} DeviceFacts {1} Leg {2}", xxc, deviceFacts.Key, 0));
                    properties.Clear();
                    properties = null;
                }
            }


            // Merged Device Facts
            List<DeviceFacts> mFacts = stats.MergedDeviceFacts;

            // The merged list holds one entry per device, two in all, although the per-leg
            // dictionaries hold three legs.
            Assert.AreEqual(mFacts.Count, 2, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mFacts.Find(item => item.DeviceID == "2601"));
            Assert.IsNotNull(mFacts.Find(item => item.DeviceID == "2602"));

            // The merged list is matched by DeviceID rather than by position, so its order does
            // not affect these checks.
            foreach (var mFact in mFacts) {
                if (mFact.DeviceID == "2601") {
                    properties = ((ElderixFacts)mFact).ToDictionary();

                    Assert.IsTrue(properties.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", xxc, properties.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The merged 2601 fact must have a QueueInteractionKey even though leg 0's was
                    // empty, as leg 1's was.
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Set attributes that are not right until we are done.
                    expando = new System.Dynamic.ExpandoObject();
                    expando.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    expando.InteractionKey = mFact.InteractionKey;
                    expando.QueueInteractionKey = mFact.QueueInteractionKey;
                    expando.NodeID = "2";
                    expando.DeviceID = "2601";
                    // The expected values combine leg 0's non-ACD and hold fields with leg 1's
                    // transfer-out fields and keep leg 0's TimeKey 143257. OtherPartyDN and
                    // GlobalCallID, which differed between the legs, are not listed.
                    expando.NonACDRingingTime = 10;
                    expando.NonACDCount = 1;
                    expando.NonACDDuration = 87;
                    expando.NonACDHoldCount = 2;
                    expando.NonACDHoldDuration = 40;
                    expando.CustomerHoldCount = 2;
                    expando.CustomerHoldDuration = 40;
                    expando.TransferOutDialTime = 10;
                    expando.TransferOutConsultDuration = 30;
                    expando.TransferOutCount = 1;
                    expando.TransferOutToDevice = "2602";
                    expando.TransferOutToQueue = "6602";
                    expando.TransferOutWasSupervised = 1;
                    expando.TransferOutResultIsTransferred = 1;
                    expando.TransferOutConsultHoldCount = 1;
                    expando.TransferOutConsultHoldDuration = 17;
                    expando.HangupTimeStamp = "20200423 143434";
                    expando.CompleteTimeStamp = "20200423 143434";
                    expando.DateKey = 20200423;
                    expando.TimeKey = 143257;
                    AssertMock(properties, expando, (String.Format("{0} MergedDeviceFacts {1}", xxc, mFact.DeviceID)));
                    AssertFacts(properties, expando, String.Format("{0} MergedDeviceFacts {1}", xxc, mFact.DeviceID));
                    // The two merged expandos go into the same collection, so they are stored
                    // under separate keys, DeviceFacts1 and DeviceFacts2.
                    mCallBible.Facts.Add("DeviceFacts1", expando);
                    properties.Clear();
                    properties = null;
                }

                if (mFact.DeviceID == "2602") {
                    properties = ((ElderixFacts)mFact).ToDictionary();
                    Assert.IsTrue(properties.Count == 67, String.Format("[{0}] Device Fact property count has changed [{1}]", xxc, properties.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                    // Set attributes that are not right until we are done.
                    expando = new System.Dynamic.ExpandoObject();
                    // The values expected for merged 2602 are the same as for its single leg,
                    // except that OtherPartyDN and GlobalCallID are not listed.
                    expando.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    expando.InteractionKey = mFact.InteractionKey;
                    expando.QueueInteractionKey = mFact.QueueInteractionKey;
                    expando.NodeID = "2";
                    expando.DeviceID = "2602";
                    expando.ACDRingingTime = 9;
                    expando.ACDCount = 1;
                    expando.ACDDuration = 71;
                    expando.TransferInConsultDuration = 47;
                    expando.TransferInCount = 1;
                    expando.TransferInFromDevice = "2601";
                    expando.TransferInWasSupervised = 1;
                    expando.WorkTimerCount = 1;
                    expando.HangupTimeStamp = "20200423 143458";
                    expando.CompleteTimeStamp = "20200423 143458";
                    expando.DateKey = 20200423;
                    expando.TimeKey = 143338;
                    AssertMock(properties, expando, (String.Format("{0} MergedDeviceFacts {1}", xxc, mFact.DeviceID)));
                    AssertFacts(properties, expando, String.Format("{0} MergedDeviceFacts {1}", xxc, mFact.DeviceID));
                    // This is the last expando stored, so after the test mCallBible.Facts holds
                    // the interaction, customer, queue and both merged device expectations.
                    mCallBible.Facts.Add("DeviceFacts2", expando);
                    properties.Clear();
                    properties = null;
                }
            }
        }
    }
}
