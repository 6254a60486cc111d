/*
 * Checks the facts produced for one recorded call that is answered on queue 3310, transferred by
 * agent device 2301 and then answered again on queue 3311. The test first registers one agent, two
 * queues and one agent group linked to both queues, and reloads statsMgr so those entities can be
 * looked up. It then gets the stats for the scenario named after the test method. It checks
 * interaction, customer, queue, device and merged device facts in turn. Each block checks the
 * property count of a fact, fills an ExpandoObject with expected values, and passes both to
 * AssertMock and AssertFacts.
 */
using System;
using System.Linq;
using NUnit.Framework;
using System.Reflection;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        #region NUnits: MIAU distribution scenario

        /// <summary>
        /// Every expected value below is a fixed literal, so it only holds for the scenario data
        /// found under TestFolder for this method name.
        /// </summary>
        [Test]
        public void Transfer_A1ToQ2()
        {
            // One key ties the agent group to both queues below, so the same group "101" is
            // expected as AgentGroup1 and AnsweringAgentGroup on both queue facts.
            var agtGrpkey = Guid.NewGuid();

            //Arrange
            yf.AddAgent(Global.YoursiteDS, 2301, true, true, "1");
            // Queue numbers 3310 and 3311 become the keys of ff.QueueFacts, and the transfer
            // fields below refer to them.
            var sourceQueue = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Northwind Wiring", "3310");
            var generalbusiness = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "General Business", "3311");
            yf.AddAgentGroup(Global.YoursiteDS, agtGrpkey, "101", "101");
            // The group gets the same value 1 in both calls, so each queue's expected facts list
            // only one group.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrpkey, sourceQueue, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrpkey, generalbusiness, 1);
            // Load runs after all the additions above, so the Agents and Queues lookups on the
            // next lines can find the new entries.
            statsMgr.Load();
            // The lookup keys are the device and queue numbers with a "001" prefix.
            mAgt1 = statsMgr.Agents["0012301"];
            mQueue1 = statsMgr.Queues["0013310"];
            // The test method name is both the scenario passed to GetStats and the context in
            // every failure message.
            string _ctxt = MethodBase.GetCurrentMethod().Name;
            var ff = GetStats(TestFolder, _ctxt);
            string _msg;
            //[ff.InteractionFacts]
            _msg = string.Format("CallScenarioCrediting.{0}", _ctxt);
            dynamic _testObj = new ExpandoObject();
            var props = ff.InteractionFacts.ToDictionary(true);
            // The count checks fail when a fact class gains or loses a property, so a change to a
            // fact must be matched by a new count and new expected values here.
            Assert.IsTrue(props.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", _msg, props.Count));
            _testObj.InteractionID = ff.InteractionFacts.InteractionID;
            // The date part of this value matches the DateKey 20200325 used throughout, and its
            // time part matches the CustomerFacts TimeKey 145902.
            _testObj.StartTime = "20200325 145902";
            _testObj.EndTime = "20200325 150516";
            _testObj.DNIS = "12345678901";
            _testObj.ANI = "5550100123";
            _testObj.CallerID = "5550100123";
            AssertMock(props, _testObj, string.Format("{0} InteractionFacts", _msg));
            AssertFacts(props, _testObj, "InteractionFacts", string.Format("{0} InteractionFacts", _msg));

            //[ff.CustomerFacts]
            props = ff.CustomerFacts.ToDictionary();
            Assert.IsTrue(props.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", _msg, props.Count));
            _testObj = new ExpandoObject();
            _testObj.InteractionKey = ff.CustomerFacts.InteractionKey;
            _testObj.CallerNumber = "5550100123";
            _testObj.IsInternal = false;
            _testObj.HoldCount = 0;
            _testObj.HoldDuration = 0;
            _testObj.OfferedTimeStamp = "20200325 145902";
            // Answered 14:59:06 minus offered 14:59:02 gives 4 seconds, the TimeToAnswer expected
            // for queue 3310.
            _testObj.AnsweredTimeStamp = "20200325 145906";
            _testObj.CompletedTimeStamp = "20200325 150516";
            _testObj.DateKey = 20200325;
            _testObj.TimeKey = 145902;
            AssertMock(props, _testObj, string.Format("{0} CustomerFact", _msg));
            AssertFacts(props, _testObj, "CustomerFacts", string.Format("{0} CustomerFact", _msg));

            //[ff.QueueFacts]
            var allqf = ff.QueueFacts;
            // Both queues must appear, each with exactly one fact, before the loop below checks
            // their values.
            Assert.AreEqual(allqf.Count, 2, string.Format("{0} AllQueueFacts.Count Expected 2 Was {1}", _msg, allqf.Count));
            Assert.IsTrue(allqf.ContainsKey("3310"), string.Format("{0} AllQueueFacts Expected key 3310 not found.", _msg));
            Assert.AreEqual(allqf["3310"].Values.Count, 1, string.Format("{0} AllQueueFacts[3310].Values.Count Expected 1 was {1}", _msg, allqf["3310"].Values.Count));
            Assert.IsTrue(allqf.ContainsKey("3311"), string.Format("{0} AllQueueFacts Expected key 3311 not found.", _msg));
            Assert.AreEqual(allqf["3311"].Values.Count, 1, string.Format("{0} AllQueueFacts[3311].Values.Count Expected 1 was {1}", _msg, allqf["3311"].Values.Count));
            // QueueFacts maps a queue number to an inner dictionary of facts, so the loop visits
            // every fact of every queue.
            foreach(var q in allqf)
            {
                foreach(var k in q.Value)
                {
                    var qFact = k.Value;
                    //Property data assessment
                    props = qFact.ToDictionary();
                    Assert.IsTrue(props.Count==36, string.Format("{0} QueueFacts property count has changed to {1}", _msg, props.Count));
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, string.Format("{0} qFact.QueueInteractionKey != Guid.Empty", _msg));
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, string.Format("{0} qFact.InteractionKey != Guid.Empty", _msg));
                    //Property assessment
                    _testObj = new ExpandoObject();
                    // Each queue fact's InteractionKey is checked against the interaction's ID,
                    // which links the queue legs to one call.
                    _testObj.InteractionKey = ff.InteractionFacts.InteractionID; 
                    _testObj.QueueInteractionKey = qFact.QueueInteractionKey; 
                    // QueueID and NodeID are copied from the actual fact, so those two values are
                    // not checked against a literal here.
                    _testObj.QueueID = qFact.QueueID; 
                    _testObj.NodeID = qFact.NodeID; 
                    _testObj.DateKey = 20200325;
                    // Only queues 3310 and 3311 get leg-specific values; a fact for any other
                    // queue would be checked only on the common values.
                    if (qFact.QueueID == "3310")
                    {
                        _testObj.QueueID = "3310";
                        _testObj.AnswerCount = 1;
                        _testObj.TimeToAnswer = 4;
                        _testObj.TimeKey = 145902;
                        _testObj.AnsweringAgentGroup = "101";
                        _testObj.AgentGroup1 = "101";
                        _testObj.OfferedToAgentGroup1TimeStamp = "20200325 145903";
                
                    }
                    else if (qFact.QueueID =="3311")
                    {
                        _testObj.QueueID = "3311";
                        _testObj.AnswerCount = 1;
                        _testObj.TimeToAnswer = 4;
                        _testObj.TimeKey = 145928;
                        _testObj.AnsweringAgentGroup = "101";
                        _testObj.AgentGroup1 = "101";
                        _testObj.OfferedToAgentGroup1TimeStamp = "20200325 145928";
                        // These transfer-in values mirror the transfer-out values expected on
                        // device 2301: from queue 3310, by device 2301, to queue 3311.
                        _testObj.TransferInCount = 1;
                        _testObj.TransferInFromQueue = "3310";
                        _testObj.TransferInFromDevice = "2301";
                        _testObj.TransferInIsBlindTransfer = 1;
                    }
                    AssertMock(props, _testObj, _msg);
                    AssertFacts(props, _testObj, "QueueFacts",  string.Format("{0} {1}", _msg, qFact.QueueID));
                }
            }

            //[ff.DeviceFacts]
            var alldf = ff.DeviceFacts;
            // Both devices must appear, each with exactly one fact.
            Assert.AreEqual(alldf.Count, 2, string.Format("{0} AllDevicesFacts.Count Expected 12 was {1} ", _msg, alldf.Count));
            Assert.IsTrue(alldf.ContainsKey("2301"), string.Format("{0} AllDevicesFacts.ContainsKey(2301) does not exists ", _msg));
            Assert.AreEqual(alldf["2301"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2301].Values.Count expected 1 was {1}", _msg, alldf["2301"].Values.Count));
            // Device 2303 is not registered in the setup above, so its presence depends only on
            // the facts GetStats returns.
            Assert.IsTrue(alldf.ContainsKey("2303"), string.Format("{0} AllDevicesFacts.ContainsKey(2303) does not exists ", _msg));
            Assert.AreEqual(alldf["2303"].Values.Count, 1, string.Format("{0} AllDevicesFacts[2303].Values.Count expected 1 was {1}", _msg, alldf["2303"].Values.Count));
            foreach (var i in alldf)
            {
                foreach (var j in i.Value)
                {
                    var dFact = j.Value;
                    //Property data assessment
                    props.Clear(); props = null;
                    // Device facts are checked against 67 properties, unlike the 36 of a queue
                    // fact.
                    props = dFact.ToDictionary();
                    Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", _msg, props.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", _msg));
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", _msg));
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", _msg));
                    //Property assessment
                    _testObj = new ExpandoObject();
                    _testObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    _testObj.QueueInteractionKey = dFact.QueueInteractionKey;
                    _testObj.InteractionKey = dFact.InteractionKey;
                    // The keys and DeviceID are copied from the actual fact, so only the values
                    // set after this line are compared with fixed literals.
                    _testObj.DeviceID = dFact.DeviceID; //Either 2301 or 2303
                    _testObj.NodeID = "1";
                    _testObj.GlobalCallID = "LCqfSjiO";
                    _testObj.DateKey = 20200325;

                    if (dFact.DeviceID == "2301")
                    {
                        // Ringing 3 plus ACD 22 is 25 seconds, which spans 14:59:03 to the
                        // CompleteTimeStamp 14:59:28.
                        _testObj.TimeKey = 145903;
                        _testObj.ACDCount = 1;
                        _testObj.ACDDuration = 22;
                        _testObj.ACDRingingTime = 3;
                        _testObj.CompleteTimeStamp = "20200325 145928";
                        _testObj.OtherPartyDN = "3310";
                        // The transfer out to 3311 matches the TransferInFromDevice 2301 expected
                        // on queue 3311.
                        _testObj.TransferOutCount = 1;
                        _testObj.TransferOutResultIsTransferred = 1;
                        _testObj.TransferOutToQueue = "3311";
                    }
                    else if (dFact.DeviceID == "2303")
                    {
                        // Ringing 4 plus ACD 344 is 348 seconds, which spans 14:59:28 to 15:05:16,
                        // the call's end time.
                        _testObj.TimeKey = 145928;
                        _testObj.ACDCount = 1;
                        _testObj.ACDDuration = 344;
                        _testObj.ACDRingingTime = 4;
                        _testObj.CompleteTimeStamp = "20200325 150516";
                        _testObj.OtherPartyDN = "3311";
                    }
                        
                    AssertMock(props, _testObj, string.Format("{0} {1}", _msg, dFact.DeviceID));
                    // This call passes null as the category, where every other AssertFacts call
                    // here names one.
                    AssertFacts(props, _testObj, null, string.Format("{0} {1}", _msg, dFact.DeviceID));
                }
            }
            // Merged device facts are checked separately, with the same durations and transfers as
            // the per-device facts.
            foreach (var dFact in ff.MergedDeviceFacts)
            {
                props.Clear(); props = null;
                props = dFact.ToDictionary();
                Assert.IsTrue(props.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", _msg, props.Count));
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", _msg));
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", _msg));
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", _msg));
                //Property assessment
                _testObj = new ExpandoObject();
                _testObj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                _testObj.QueueInteractionKey = dFact.QueueInteractionKey;
                _testObj.InteractionKey = dFact.InteractionKey;
                // Unlike the loop above, no OtherPartyDN or GlobalCallID is expected for merged
                // facts.
                _testObj.DeviceID = dFact.DeviceID; 
                _testObj.NodeID = "1";
                _testObj.DateKey = 20200325;

                if (dFact.DeviceID == "2301")
                {
                    _testObj.TimeKey = 145903;
                    _testObj.ACDCount = 1;
                    _testObj.ACDDuration = 22;
                    _testObj.ACDRingingTime = 3;
                    _testObj.CompleteTimeStamp = "20200325 145928";
                    _testObj.TransferOutCount = 1;
                    _testObj.TransferOutResultIsTransferred = 1;
                    _testObj.TransferOutToQueue = "3311";
                }
                else if (dFact.DeviceID == "2303")
                {
                    _testObj.TimeKey = 145928;
                    _testObj.ACDCount = 1;
                    _testObj.ACDDuration = 344;
                    _testObj.ACDRingingTime = 4;
                    _testObj.CompleteTimeStamp = "20200325 150516";
                }

                AssertMock(props, _testObj, string.Format("{0} {1}", _msg, dFact.DeviceID));
                // Here the category is "DeviceFacts", unlike the null passed for the per-device
                // facts.
                AssertFacts(props, _testObj, "DeviceFacts", string.Format("{0} {1}", _msg, dFact.DeviceID));
            }
        }

        #endregion
    }
}
