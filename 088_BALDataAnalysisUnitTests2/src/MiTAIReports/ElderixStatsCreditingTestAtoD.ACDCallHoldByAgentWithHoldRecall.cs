/*
 * Builds a call scenario in which an external call queued on 3301 is answered by agent 2301 and
 * held once, then checks the stats produced for it. Extensions, agents and queues are registered
 * first, statsMgr.Load runs next, and GetStats then returns the record for this test's name. Each
 * fact section checks the property count of the fact's dictionary, fills an ExpandoObject with
 * expected values, and passes both to AssertMock and AssertFacts with a prefixed message. The
 * interaction, customer, queue and merged device expandos are then added to mCallBible.Facts under
 * their section names.
 */
using BAL;
using BAL.DataAnalysis.UnitTests2.MiTAIReports;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        #region ACDCall - Hold
        /// <summary>
        /// Timeline traced by the expected values below: offered 12:50:23, answered 12:50:32,
        /// completed 12:51:53, with one 30-second hold in between.
        /// </summary>
        [Test]
        public void ACDCallHoldByAgentWithHoldRecall()
        {
            // Setup the agents
            yf.AddExtn(Global.YoursiteDS, "2", "2301", ExtensionTypes.XD);
            yf.AddExtn(Global.YoursiteDS, "2", "2303", ExtensionTypes.XD);
            // The agents reuse the extension numbers added above, passed here as integers rather
            // than strings.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "2");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "2");
            // Two queues are added on the same media server entry, but 3301 is the only queue key
            // the asserts below accept, and it is also the expected DNIS.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "3301");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "3302");

            // Load is called only after every setup call above, and before GetStats reads the
            // results.
            statsMgr.Load();

            // The method's own name is passed to GetStats and used in the message prefix, so
            // renaming this test changes both.
            string lstrCurrentMethod = MethodBase.GetCurrentMethod().Name;

            // A null result fails the next assert before any fact is read.
            MitaiCallStats lCallBible = GetStats(lstrCurrentMethod, null);
            Assert.IsNotNull(lCallBible); // Created a stats record

            // The prefix is added to every failure message so that a failing field can be traced
            // back to this scenario.
            string lstrAssertPrefix = string.Format("CallScenarioCrediting.{0}", lstrCurrentMethod);

            #region Interaction Facts
            dynamic lobjInteractionFact = new System.Dynamic.ExpandoObject();
            var lInteractionFacts = lCallBible.InteractionFacts;

            // Only this fact's ToDictionary call passes true; the other fact sections call it with
            // no argument.
            var lInteractionFactDict = lInteractionFacts.ToDictionary(true);
            // If InteractionFacts gains or loses a property, the count moves off 6 and the test
            // stops, with the new count in its message.
            Assert.IsTrue(lInteractionFactDict.Count == 6, 
                string.Format("[{0}] Interaction Fact property count has changed [{1}]", lstrAssertPrefix, lInteractionFactDict.Count));
            
            // Copied from the actual fact rather than hard-coded, so this field can never differ
            // between actual and expected.
            lobjInteractionFact.InteractionID = lInteractionFacts.InteractionID;
            // StartTime and EndTime are 90 seconds apart (12:50:23 to 12:51:53), the whole call
            // from offer to completion.
            lobjInteractionFact.StartTime = "20200213 125023"; // Call start time
            lobjInteractionFact.EndTime = "20200213 125153"; // Call end time 
            lobjInteractionFact.DNIS = "3301"; // 3301
            // ANI here, CallerNumber in the customer fact and OtherPartyDN in the per-leg device
            // fact all carry the same caller number.
            lobjInteractionFact.ANI = "6135555054"; // 6135555054
            lobjInteractionFact.CallerID = "K.External"; // K.External
            
            AssertMock(InteractionFacts.SchemaName, lInteractionFactDict, lobjInteractionFact,
                message: string.Format("{0} InteractionFact", lstrAssertPrefix));

            // Assert all fields in Interaction Fact are accounted for in the expando 
            // and extraneous fields are not included
            AssertFacts(InteractionFacts.SchemaName, lInteractionFactDict, lobjInteractionFact,
                message: string.Format("{0} InteractionFact", lstrAssertPrefix));

            // Add expandos to bible
            mCallBible.Facts.Add("InteractionFacts", lobjInteractionFact);
            #endregion
            #region Customer Facts
            var lCustomerFacts = lCallBible.CustomerFacts;
            var lCustomerFactDict = lCustomerFacts.ToDictionary();
            // 13 is the customer fact's property count, checked the same way as the interaction
            // fact's 6.
            Assert.IsTrue(lCustomerFactDict.Count == 13, 
                string.Format("[{0}] Customer Fact property count has changed [{1}]", lstrAssertPrefix, lCustomerFactDict.Count));

            dynamic lobjCustFact = new System.Dynamic.ExpandoObject();
            
            // Taken from the actual fact, like InteractionID above, so it is not a tested value.
            lobjCustFact.InteractionKey = lCustomerFacts.InteractionKey;
            lobjCustFact.CallerNumber = "6135555054"; // 6135555054
            // From the customer side, the other party is the answering agent 2301; the device fact
            // reverses this and lists the caller.
            lobjCustFact.OtherPartyDN = "2301"; // 2301
            lobjCustFact.GlobalCallID = "3B45F580D65B05A83E2F"; // 3B45F580D65B05A83E2F
            lobjCustFact.IsInternal = false; // false
            lobjCustFact.HoldCount = 1; // 1
            // HoldDuration 30 matches ACDHoldDuration and CustomerHoldDuration on the device
            // facts, one hold in each.
            lobjCustFact.HoldDuration = 30; // 30
            lobjCustFact.OfferedTimeStamp = "20200213 125023"; // 20200213 125023
            // Answered 9 seconds after the offer (125032 minus 125023), the same 9 that is
            // expected for TimeToAnswer and ACDRingingTime below.
            lobjCustFact.AnsweredTimeStamp = "20200213 125032"; // 20200213 125032
            lobjCustFact.CompletedTimeStamp = "20200213 125153"; // 20200213 125153
            // DateKey is the date part of OfferedTimeStamp as an integer, and TimeKey is its
            // HHmmss part, 125023, so both keys follow the offer time.
            lobjCustFact.DateKey = 20200213; // 20200213
            lobjCustFact.TimeKey = 125023; // 125023
            
            AssertMock(CustomerFacts.SchemaName, lCustomerFactDict, lobjCustFact,
                message: string.Format("{0} CustomerFact", lstrAssertPrefix));

            // Assert all fields in Customer Fact are accounted for in the expando 
            // and extraneous fields are not included
            AssertFacts(CustomerFacts.SchemaName, lCustomerFactDict, lobjCustFact,
                message: string.Format("{0} CustomerFact", lstrAssertPrefix));

            // Add expandos to bible
            mCallBible.Facts.Add("CustomerFacts", lobjCustFact);
            #endregion
            #region Queue Facts
            var lQueueFacts = lCallBible.QueueFacts;

            // Exactly one queue, keyed by its number, with exactly one fact under it, so a second
            // queue visit would fail here before the loops run.
            Assert.AreEqual(lQueueFacts.Count, 1, "AllQueueFacts.Count"); // Only one queue fact
            Assert.IsTrue(lQueueFacts.ContainsKey("3301"), "AllQueueFacts.ContainsKey(3301)"); // Key is 3301
            Assert.AreEqual(lQueueFacts["3301"].Values.Count, 1, "AllQueueFacts[3301].Values.Count"); // Only one queue fact
            // The outer loop walks queue numbers and the inner loop walks the facts stored under
            // each; with the counts asserted above, this body runs once.
            foreach (var lQueue in lQueueFacts)
            {
                foreach (var lQueueFact in lQueue.Value)
                {
                    dynamic lobjQueueFact = new System.Dynamic.ExpandoObject();
                    QueueFacts lCurrentQueueFact = lQueueFact.Value;
                    var lQueueFactDict = lCurrentQueueFact.ToDictionary();
                    // 36 is the queue fact's property count.
                    Assert.IsTrue(lQueueFactDict.Count == 36, 
                        string.Format("{0} QueueFacts Property Count has changed [{1}]", lstrAssertPrefix, lQueueFactDict.Count));

                    // The keys are only checked to be set; their values are copied into the
                    // expando below rather than compared with constants.
                    Assert.IsTrue(lCurrentQueueFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(lCurrentQueueFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                    lobjQueueFact.QueueInteractionKey = lCurrentQueueFact.QueueInteractionKey;
                    lobjQueueFact.InteractionKey = lCurrentQueueFact.InteractionKey;
                    lobjQueueFact.NodeID = "1"; // 1
                    // QueueID 3301 matches the DNIS, and NodeID "1" is the same key used for
                    // mMediaservers in setup.
                    lobjQueueFact.QueueID = "3301"; // 3301
                    lobjQueueFact.AnswerCount = 1; // 1
                    lobjQueueFact.TimeToAnswer = 9; // 9
                    // AgentGroup1 and AnsweringAgentGroup are both "3": the group the call was
                    // offered to is the group that answered it.
                    lobjQueueFact.AnsweringAgentGroup = "3"; // 3
                    lobjQueueFact.AgentGroup1 = "3"; // 3
                    // Offered to the group at 12:50:23, the same instant as the customer offer
                    // time.
                    lobjQueueFact.OfferedToAgentGroup1TimeStamp = "20200213 125023"; // 20200213 125023
                    lobjQueueFact.DateKey = 20200213; // 20200213
                    lobjQueueFact.TimeKey = 125023; // 125023

                    AssertMock(QueueFacts.SchemaName, lQueueFactDict, lobjQueueFact,
                        message: string.Format("{0} QueueFact", lstrAssertPrefix));

                    // Assert all fields in Queue Fact are accounted for in the expando 
                    // and extraneous fields are not included
                    AssertFacts(QueueFacts.SchemaName, lQueueFactDict, lobjQueueFact,
                        message: string.Format("{0} QueueFact", lstrAssertPrefix));

                    // Add expandos to bible
                    mCallBible.Facts.Add("QueueFacts", lobjQueueFact);

                    // Clears and drops the dictionary before the next iteration builds a new one.
                    lQueueFactDict.Clear();
                    lQueueFactDict = null;
                }
            }

            #endregion
            #region Device Facts
            var lAllDevs = lCallBible.DeviceFacts;

            // Only 2301 has a device fact; 2303 is set up but is expected not to appear here.
            Assert.AreEqual(lAllDevs.Count, 1, "AllDevicesFacts.Count"); // Only one device fact
            Assert.IsTrue(lAllDevs.ContainsKey("2301"),  "AllDevicesFacts.ContainsKey(2301)"); // Key is 2301
            Assert.AreEqual(lAllDevs["2301"].Values.Count,
                1, "AllDevicesFacts[2301].Values.Count"); // Only one device fact
            // The body reads the 2301 entry by key rather than through lDevFacts.Value; with the
            // single-key asserts above, these are the same entry.
            foreach (var lDevFacts in lAllDevs)
            {
                DeviceFacts lDevFact = lAllDevs["2301"].Values.ElementAt(0);

                var lDevDict = lDevFact.ToDictionary();
                // 67 is the device fact's property count, shared by the per-leg and merged device
                // facts.
                Assert.IsTrue(lDevDict.Count == 67,
                    string.Format("[{0}] Device Fact property count has changed [{1}]", lstrAssertPrefix, lDevDict.Count));

                Assert.IsTrue(lDevFact.DeviceInteractionKey != Guid.Empty, 
                    "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(lDevFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                // Unlike the queue fact, the device fact must also carry a set
                // QueueInteractionKey, the same field name the queue fact holds.
                Assert.IsTrue(lDevFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                dynamic lobjDevFact = new System.Dynamic.ExpandoObject();

                lobjDevFact.DeviceInteractionKey = lDevFact.DeviceInteractionKey;
                lobjDevFact.InteractionKey = lDevFact.InteractionKey;
                lobjDevFact.QueueInteractionKey = lDevFact.QueueInteractionKey;
                // On the device leg, the other party is the caller, the reverse of the customer
                // fact's OtherPartyDN.
                lobjDevFact.OtherPartyDN = "6135555054"; // 6135555054
                lobjDevFact.GlobalCallID = "3B45F580D65B05A83E2F"; // 3B45F580D65B05A83E2F
                // NodeID "2" is the same value passed to AddExtn and AddAgent for 2301 in setup.
                lobjDevFact.NodeID = "2"; // 2
                lobjDevFact.DeviceID = "2301"; // 2301

                lobjDevFact.ACDRingingTime = 9; // 9
                lobjDevFact.ACDCount = 1; // 1
                // ACDDuration 81 runs from the answer at 12:50:32 to completion at 12:51:53, so it
                // includes the 30-second hold.
                lobjDevFact.ACDDuration = 81; // 81
                lobjDevFact.ACDHoldCount = 1; // 1
                // The one hold is credited both as an ACD hold and as a customer hold, each
                // lasting 30 seconds.
                lobjDevFact.ACDHoldDuration = 30; // 30
                lobjDevFact.CustomerHoldCount = 1; // 1
                lobjDevFact.CustomerHoldDuration = 30; // 30
                lobjDevFact.WorkTimerCount = 1; // 1
                lobjDevFact.WorkTimerDuration = 29; // 29
                // Complete and hangup share the call end time 125153, matching EndTime and
                // CompletedTimeStamp above.
                lobjDevFact.CompleteTimeStamp = "20200213 125153"; // 20200213 125153
                lobjDevFact.HangupTimeStamp = "20200213 125153"; // 20200213 125153
                lobjDevFact.DateKey = 20200213; // 20200213
                // TimeKey is the offer time 125023, not the answer time, the same key as on every
                // other fact here.
                lobjDevFact.TimeKey = 125023; // 125023
                // Check property count to variables
                AssertMock(DeviceFacts.SchemaName, lDevDict, lobjDevFact,
                    message: string.Format("{0} DeviceFacts {1} Leg {2}", lstrAssertPrefix, lDevFacts.Key, 0));
                // Assert mocked properties in dictionary match what is in the fact
                AssertFacts(DeviceFacts.SchemaName, lDevDict, lobjDevFact,
                    message: string.Format("{0} DeviceFacts {1} Leg {2}", lstrAssertPrefix, lDevFacts.Key, 0));

                lDevDict.Clear();
                lDevDict = null;
            }
            // Merged device facts are a flat list rather than a dictionary keyed by device, so the
            // lookup uses Find on DeviceID.
            List<DeviceFacts> lMergedDevs = lCallBible.MergedDeviceFacts;
            Assert.AreEqual(lMergedDevs.Count, 1, "MergedDevicesFacts.Count"); // Only one device fact
            Assert.IsNotNull(lMergedDevs.Find(item => item.DeviceID == "2301"));

            // These checks mirror the per-leg checks, with the same counts, keys and timing
            // values.
            foreach (var lDevFact in lMergedDevs)
            {
                var lDevDict = lDevFact.ToDictionary();
                Assert.IsTrue(lDevDict.Count == 67,
                    string.Format("[{0}] Device Fact property count has changed [{1}]", lstrAssertPrefix, lDevDict.Count));

                Assert.IsTrue(lDevFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(lDevFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(lDevFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");

                dynamic lobjDevFact = new System.Dynamic.ExpandoObject();

                lobjDevFact.DeviceInteractionKey = lDevFact.DeviceInteractionKey;
                lobjDevFact.InteractionKey = lDevFact.InteractionKey;
                lobjDevFact.QueueInteractionKey = lDevFact.QueueInteractionKey;
                // OtherPartyDN and GlobalCallID are not set here, unlike in the per-leg
                // expectation above.
                lobjDevFact.NodeID = "2"; // 2
                lobjDevFact.DeviceID = "2301"; // 2301

                lobjDevFact.ACDRingingTime = 9; // 9
                lobjDevFact.ACDCount = 1; // 1
                lobjDevFact.ACDDuration = 81; // 81
                lobjDevFact.ACDHoldCount = 1; // 1
                lobjDevFact.ACDHoldDuration = 30; // 30
                lobjDevFact.CustomerHoldCount = 1; // 1
                lobjDevFact.CustomerHoldDuration = 30; // 30
                lobjDevFact.WorkTimerCount = 1; // 1
                lobjDevFact.WorkTimerDuration = 29; // 29
                lobjDevFact.CompleteTimeStamp = "20200213 125153"; // 20200213 125153
                lobjDevFact.HangupTimeStamp = "20200213 125153"; // 20200213 125153
                lobjDevFact.DateKey = 20200213; // 20200213
                lobjDevFact.TimeKey = 125023; // 125023
                AssertMock(DeviceFacts.SchemaName, lDevDict, lobjDevFact,
                    message: string.Format("{0} Merged DeviceFact", lstrAssertPrefix));
                // Assert mocked properties in dictionary match what is in the fact
                AssertFacts(DeviceFacts.SchemaName, lDevDict, lobjDevFact,
                    message: string.Format("{0} Merged DeviceFact", lstrAssertPrefix));

                // Add expandos to bible
                mCallBible.Facts.Add("DeviceFacts", lobjDevFact);

                // Clears and drops the dictionary before the next merged fact builds its own.
                lDevDict.Clear();
                lDevDict = null;
            }
            #endregion
        }
        #endregion
    }
}
