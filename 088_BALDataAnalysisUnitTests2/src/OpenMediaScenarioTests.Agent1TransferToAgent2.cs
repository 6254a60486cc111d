/*
 * Runs one scenario test in which a call that enters queue 3306 is expected to be answered at
 * device 2303 and then transferred to device 2301. It checks the facts derived from that call. The
 * test seeds two agents, a queue, and agent group 101 tied to that queue. It then loads the stats
 * manager and fetches the parsed stats by the test's own method name. Each fact group
 * (interaction, customer, queue, device and merged device) is turned into a dictionary, its
 * property count is pinned, and it is compared with an ExpandoObject of expected values through
 * AssertMock and AssertFacts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;

//----------------------------  NOTES  -------------------------------------------------
//
//   The Scenarios are designed to have matching CDRs that are seeded into the database so that
//   individual and full validations can tested. 
//
//---------------------------------------------------------------------------------------

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        /// <summary>
        /// Seeding must happen before statsMgr.Load so that the agent and queue lookups below find
        /// their entries. The expected values describe one call that enters queue 3306 at 09:01:41,
        /// is answered at 2303, moves to 2301 and ends at 09:02:50.
        /// </summary>
        [Test]
        public void Agent1TransferToAgent2()
        {
            //-------------------------------------------------------------------------------------------------
            // The Data Setup
            // This sets up the Database to show how stats will be crediited in the converter.
            // Important Point!!! 
            // The Converter will load all the stats. The Database setup below is ONLY used for accurate stats 
            // matching call seeding in unit testing.
            //-------------------------------------------------------------------------------------------------

            Guid mLabourUnion = Guid.NewGuid();


            // The numbers 2301 and 2303 seeded here come back later as the device keys in
            // DeviceFacts. Both agents get the same "1" argument, which matches the NodeID "1"
            // expected on each device fact.
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 2303, true, true, "1");

            // The returned queue id is kept so the agent group can be attached to this queue
            // below. 3306 is also the DNIS and the queue key that the facts are checked against.
            Guid mElectricQueueId = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Lakeside Electric", "3306");

            // The same mLabourUnion Guid is passed here and to AddAgentGroupToQueue, which links
            // group 101 to queue 3306. The value 101 then appears as AnsweringAgentGroup and
            // AgentGroup1 in the queue facts.
            yf.AddAgentGroup(Global.YoursiteDS, mLabourUnion, "101", "101");

            // <-- Queue -> Agent Group -->
            // Queue(#3306)  --> Agent Group(#101)
            yf.AddAgentGroupToQueue(Global.YoursiteDS, mLabourUnion, mElectricQueueId, 1);
            //-------------------------------------------------------------------------------------------------
            // End Data Setup
            //-------------------------------------------------------------------------------------------------

            statsMgr.Load();

            // These lookup keys end with the agent and queue numbers seeded above, so a change to
            // the seeding must be matched here.
            mAgt1 = statsMgr.Agents["0012301"];
            mAgt2 = statsMgr.Agents["0012303"];
            mQueue1 = statsMgr.Queues["0013306"];

            // GetCurrentMethod returns this test's name, so renaming the method changes the entry
            // GetStats reads from TestFolder and the label in every failure message.
            string methodName = MethodBase.GetCurrentMethod().Name;
            jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats stats;
            string callType = string.Format("CallScenarioCrediting.{0}", methodName);

            //--------------------------------------------------------
            //33191 InteractionFacts
            //--------------------------------------------------------
            stats = base.GetStats(TestFolder, methodName);
            // Expected values are added as dynamic properties at run time, so each property name
            // has to match a key from the fact's ToDictionary. md is replaced with a fresh object
            // before each fact so no expectation carries over to the next comparison.
            dynamic md = new ExpandoObject();

            Dictionary<string, string> d;
            // The same caller id is expected as ANI, CallerID, CallerNumber and each device's
            // GlobalCallID.
            string callerId = "8f8a231918a64637b715c625660085a6";

            InteractionFacts interactionFacts = stats.InteractionFacts;
            d = interactionFacts.ToDictionary(true);

            // Pinning the property count makes the test fail when a property is added to or
            // removed from InteractionFacts, so the expectations below must be revisited rather
            // than silently missing the change.
            Assert.IsTrue(d.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", callType, d.Count));

            // InteractionID is copied from the facts rather than fixed. The start and end times
            // bracket the whole call, 09:01:41 to 09:02:50.
            md.InteractionID = interactionFacts.InteractionID;
            md.StartTime = "20200323 090141";
            md.EndTime = "20200323 090250";
            md.DNIS = "3306";
            md.ANI = callerId;
            md.CallerID = callerId;

            // Both helpers get the same dictionary and expectations, and AssertFacts also receives
            // the section name "InteractionFacts".
            AssertMock(d, md, string.Format("{0} InteractionFacts", callType));
            AssertFacts(d, md, "InteractionFacts", string.Format("{0} InteractionFacts", callType));

            //--------------------------------------------------------
            //33191 InteractionLog
            //--------------------------------------------------------

            // Do not asset the InteractionLog record. The InteractionLog is empty (never populated) by Elderix
            // The InteractionFacts record stores the summary information that would be logged to interaction log

            //--------------------------------------------------------
            //33191 CustomerFact
            //--------------------------------------------------------
            md = new ExpandoObject();

            CustomerFacts customerFact = stats.CustomerFacts;
            d = customerFact.ToDictionary();

            Assert.IsTrue(d.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", callType, d.Count));

            // InteractionKey is copied from the fact itself, so only the literal values that
            // follow are really checked.
            md.InteractionKey = customerFact.InteractionKey;
            md.CallerNumber = callerId;
            md.IsInternal = false;
            md.HoldCount = (int)0;
            md.HoldDuration = (int)0;
            // Offered at 09:01:41 and answered at 09:01:45 gives the 4-second TimeToAnswer in the
            // queue facts and the 4-second ringing time expected for 2303.
            md.OfferedTimeStamp = "20200323 090141";
            md.AnsweredTimeStamp = "20200323 090145";
            md.CompletedTimeStamp = "20200323 090250";
            // DateKey is the yyyyMMdd form of the offered date and TimeKey its HHmmss time as an
            // integer, so 09:01:41 becomes 90141 with the leading zero dropped.
            md.DateKey = (int)20200323;
            md.TimeKey = (int)90141;

            AssertMock(d, md, string.Format("{0} CustomerFact", callType));
            AssertFacts(d, md, "CustomerFacts", string.Format("{0} CustomerFact", callType));

            //--------------------------------------------------------
            //33191 QueueFacts
            //--------------------------------------------------------

            var qQueue = stats.QueueFacts;

            // Exactly one queue, keyed "3306", holding one inner entry is required, because the
            // call passes through a single queue once.
            Assert.AreEqual(qQueue.Count, 1, string.Format("{0} AllQueueFacts.Count Expected 1 Was {1}", callType, qQueue.Count));
            Assert.IsTrue(qQueue.ContainsKey("3306"), string.Format("{0} AllQueueFacts Expected key 3306 not found.", callType));
            Assert.AreEqual(qQueue["3306"].Values.Count, 1, string.Format("{0} AllQueueFacts[3306].Values.Count Expected 1 was {1}", callType, qQueue["3306"].Values.Count));

            // The outer dictionary is keyed by queue number and the inner one holds that queue's
            // facts. With the counts asserted above, this body runs once.
            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> kvp in qQueue)
            {
                foreach (KeyValuePair<string, QueueFacts> kvpInner in kvp.Value)
                {
                    QueueFacts qFact = kvpInner.Value;

                    d = qFact.ToDictionary();

                    Assert.IsTrue(d.Count == 36, string.Format("{0} QueueFacts property count has changed to {1}", callType, d.Count));

                    // Validate fields that should be initialized but are not by arguments
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", callType));
                    // Only non-emptiness is checked for these two keys before they are copied into
                    // the expectations.
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", callType));


                    // Mocked Assert both the ExpandoObject and the Facts
                    md = new ExpandoObject();

                    //---------------------------
                    md.InteractionKey = interactionFacts.InteractionID;
                    // Copying the key from the fact makes this field match by construction, so the
                    // meaningful checks are the literals that follow.
                    md.QueueInteractionKey = qFact.QueueInteractionKey;
                    md.QueueID = qFact.QueueID;
                    //---------------------------

                    md.NodeID = qFact.NodeID;
                    md.DateKey = (int)20200323;
                    md.QueueID = "3306";
                    md.AnswerCount = 1;
                    // The 4 seconds is the gap between offered 090141 and answered 090145 in the
                    // customer facts.
                    md.TimeToAnswer = (int)4;
                    md.TimeKey = (int)90141; // AF this will change for each queue as each device, since time stamp based on queue seize  
                    md.AnsweringAgentGroup = (int)101;
                    md.AgentGroup1 = (int)101;
                    md.OfferedToAgentGroup1TimeStamp = "20200323 090141";


                    // AssertMock gets the bare call type as its label. AssertFacts below also gets
                    // the section name "QueueFacts" and the queue id.
                    AssertMock(d, md, string.Format("{0}", callType));

                    // Assert the same value are listed as should be.
                    AssertFacts(d, md, "QueueFacts", string.Format("{0} {1}", callType, qFact.QueueID));

                }
            }

            //--------------------------------------------------------
            //33191; Devices
            //--------------------------------------------------------

            var qDevice = stats.DeviceFacts;

            // Two device entries are required, one per agent that handled the call, and each must
            // hold a single fact.
            Assert.AreEqual(qDevice.Count, 2, string.Format("{0} AllDevicesFacts.Count Expected 1 was {1} ", callType, qDevice.Count));
            Assert.IsTrue(qDevice.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", callType));
            Assert.AreEqual(qDevice["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", callType, qDevice["2301"].Values.Count));
            Assert.IsTrue(qDevice.ContainsKey("2303"), string.Format("{0} AllDevicesFacts.ContainsKey(2303) does not exists ", callType));
            Assert.AreEqual(qDevice["2303"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2303].Values.Count expected 1 was {1}", callType, qDevice["2303"].Values.Count));

            // This has the same outer and inner layout as the queue facts but is keyed by device
            // number. The loop visits 2301 and 2303, and the branches below choose the expected
            // values by DeviceID.
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> kvp in qDevice)
            {
                foreach (KeyValuePair<string, DeviceFacts> kvpInner in kvp.Value)
                {
                    DeviceFacts dFact = kvpInner.Value;
                    // d still holds the dictionary from the previous comparison, so it is cleared
                    // and replaced by a fresh one for each device.
                    d.Clear();
                    d = null;

                    d = dFact.ToDictionary();

                    Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callType, d.Count));

                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", callType));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", callType));
                    // All three keys must be non-empty. They are then copied into md so the
                    // comparison rests on the literal values.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", callType));

                    md = new ExpandoObject();
                    md.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    md.QueueInteractionKey = dFact.QueueInteractionKey;
                    md.InteractionKey = dFact.InteractionKey;

                    // 2303 is the first leg. TimeKey 90141 is the queue seize time, followed by 4
                    // seconds of ringing and then 30 seconds of ACD time from 09:01:45 to
                    // 09:02:15. The leg ends in a completed transfer out to 2301.
                    if (dFact.DeviceID == "2303")
                    {
                        md.DeviceID = "2303";
                        md.NodeID = "1";
                        md.GlobalCallID = callerId;
                        md.DateKey = (int)20200323;
                        md.TimeKey = (int)90141; // AF this will change for each queue as each device, since time stamp based on queue seize 
                        md.ACDCount = 1;
                        md.ACDDuration = (int)30;
                        md.ACDRingingTime = (int)4;
                        md.CompleteTimeStamp = "20200323 090215";
                        md.OtherPartyDN = "3306";
                        md.TransferOutCount = (int)1;
                        md.TransferOutResultIsTransferred = (int)1;
                        md.TransferOutToDevice = "2301";
                    }
                    else if (dFact.DeviceID == "2301")
                    {
                        // 2301 is the second leg, starting at 09:02:15 when 2303 completes. Five
                        // seconds of ringing plus 30 seconds of ACD time reach the 09:02:50 end of
                        // the call.
                        md.DeviceID = "2301";
                        md.NodeID = "1";
                        md.GlobalCallID = callerId;
                        md.DateKey = (int)20200323;
                        md.TimeKey = (int)90215; // AF this will change for each queue as each device, since time stamp based on queue seize 
                        md.ACDCount = 1;
                        md.ACDDuration = (int)30;
                        md.ACDRingingTime = (int)5;
                        md.CompleteTimeStamp = "20200323 090250";
                        md.OtherPartyDN = "3306";
                        md.TransferInCount = (int)1;
                        md.TransferInFromDevice = "2303";
                        md.TransferInFromQueue = "3306";
                        md.TransferInWasComplete = (int)1;
                    }


                    // AssertFacts is given null as the section name here, while the merged-device
                    // loop below passes "DeviceFacts".
                    AssertMock(d, md, string.Format("{0} {1}", callType, dFact.DeviceID));
                    AssertFacts(d, md, null, string.Format("{0} {1}", callType, dFact.DeviceID));

                }
            }

            //--------------------------------------------------------
            //33191; Merged Devices
            //--------------------------------------------------------

            foreach (DeviceFacts dFact in stats.MergedDeviceFacts)
            {
                // Merged device facts are a flat sequence rather than a keyed dictionary. Each is
                // checked against the same 67-property count as the per-device facts.
                d.Clear();
                d = null;
                d = dFact.ToDictionary();

                Assert.IsTrue(d.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", callType, d.Count));

                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", callType));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", callType));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", callType));

                md = new ExpandoObject();
                md.DeviceInteractionKey = dFact.DeviceInteractionKey;
                md.QueueInteractionKey = dFact.QueueInteractionKey;
                md.InteractionKey = dFact.InteractionKey;

                // These expectations repeat the per-device ones but do not set GlobalCallID or
                // OtherPartyDN.
                if (dFact.DeviceID == "2303")
                {
                    md.DeviceID = "2303";
                    md.NodeID = "1";
                    md.DateKey = (int)20200323;
                    md.TimeKey = (int)90141; // AF this will change for each queue as each device, since time stamp based on queue seize 
                    md.ACDCount = 1;
                    md.ACDDuration = 30;
                    md.ACDRingingTime = (int)4;
                    md.CompleteTimeStamp = "20200323 090215";
                    md.TransferOutCount = 1;
                    md.TransferOutResultIsTransferred = 1;
                    md.TransferOutToDevice = "2301";
                }
                else if (dFact.DeviceID == "2301")
                {
                    // 2301 again starts at 90215, the moment 2303 completed, with the transfer
                    // recorded from 2303 through queue 3306.
                    md.DeviceID = "2301";
                    md.NodeID = "1";
                    md.DateKey = (int)20200323;
                    md.TimeKey = (int)90215; // AF this will change for each queue as each device, since time stamp based on queue seize 
                    md.ACDCount = 1;
                    md.ACDDuration = 30;
                    md.ACDRingingTime = (int)5;
                    md.CompleteTimeStamp = "20200323 090250";
                    md.TransferInCount = 1;
                    md.TransferInFromDevice = "2303";
                    md.TransferInFromQueue = "3306";
                    md.TransferInWasComplete = 1;
                }

                // Each merged fact is checked with the same pair of helpers, now with
                // "DeviceFacts" as the section name.
                AssertMock(d, md, string.Format("{0} {1}", callType, dFact.DeviceID));
                AssertFacts(d, md, "DeviceFacts", string.Format("{0} {1}", callType, dFact.DeviceID));

            }
        }
    }
}
