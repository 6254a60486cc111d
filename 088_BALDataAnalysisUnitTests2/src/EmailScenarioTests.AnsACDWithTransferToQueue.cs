/*
 * Checks the statistics produced for one email interaction: agent 4010 answers it from queue 3101
 * and blind-transfers it to queue 3102, where device 4011 answers it. Setup registers the agent,
 * both queues and one agent group serving both, then loads the stats manager and fetches results
 * through GetStats using the test's own name. Each kind of fact (interaction, customer, queue,
 * per-device and merged device) is checked for its property count and then compared against a
 * dynamic mock of expected values through AssertMock and AssertFacts. Keys generated during the
 * run are copied from the results into the mocks, so only the fixed scenario values are really
 * compared.
 */
using System;
using System.Dynamic;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]


    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {

        // ACD with transfer to queue.
        [Test]
        public void AnsACDWithTransferToQueue()
        {
            //Setup
            var agentGroup = Guid.NewGuid();
            // Only agent 4010 is registered here, yet the device checks below also expect results
            // for 4011.
            yf.AddAgent(Global.YoursiteDS, 4010, true, true, "1");
            // The returned queue handles are needed below to attach the agent group to each queue.
            var q1 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue1", "3101");
            var q2 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "EmailQueue2", "3102");

            // A Guid is generated fresh on every run, so nothing below may compare against the
            // group's identity. The group is matched by its name "101" instead, as
            // AnsweringAgentGroup and AgentGroup1.
            yf.AddAgentGroup(Global.YoursiteDS, agentGroup, "101", "101");
            // The same group is attached to both queues, so whichever queue offers the email, the
            // expected answering group is "101".
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup, q1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup, q2, 1);


            // Load must run after all the setup calls above, so the registered agent and queues
            // appear in the Agents and Queues lookups read next.
            statsMgr.Load();

            // Lookup keys here are the device number prefixed with "001", as "0014010" for agent
            // 4010; the queues below follow the same pattern.
            mAgt1 = statsMgr.Agents["0014010"];

            // queue 1
            mQueue1 = statsMgr.Queues["0013101"];

            // queue 2
            mQueue2 = statsMgr.Queues["0013102"];


            // The current method's name is passed to GetStats, so renaming this test changes what
            // GetStats is given.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var testResults = GetStats(TestFolder, methodName);

            // This prefix is built into every assertion message, so a failure names both the
            // fixture and the test.
            var unitTestLocation = string.Format("EmailScenarioTests.{0}", methodName);

            //InteractionFacts
            {
                dynamic iFactsMock = new ExpandoObject();

                // The count uses the same ToDictionary(true) form as the comparisons below. If a
                // property is added to or removed from the fact, this fails until the expected
                // count of 6 and the mock are updated together.
                var itemCount = testResults.InteractionFacts.ToDictionary(true).Count;
                // check the property count has not changed
                Assert.IsTrue(itemCount == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", unitTestLocation, itemCount));

                // InteractionID is generated per run, so it is copied from the result itself; the
                // queue facts later reuse it as their expected InteractionKey.
                iFactsMock.InteractionID = testResults.InteractionFacts.InteractionID;
                // The interaction spans 11:28:28 to 11:29:55, which is 87 seconds. The customer
                // and device timestamps below must fall inside this span.
                iFactsMock.StartTime = "20180404 112828";
                iFactsMock.EndTime = "20180404 112955";
                iFactsMock.DNIS = "support.inbox@mail.example";
                iFactsMock.ANI = "jane.doe@mail.example";
                iFactsMock.CallerID = "Jane Doe";
                this.AssertMock(testResults.InteractionFacts.ToDictionary(true), iFactsMock, string.Format("{0} InteractionFacts", unitTestLocation));
                this.AssertFacts(testResults.InteractionFacts.ToDictionary(true), iFactsMock, "InteractionFacts", string.Format("{0} InteractionFacts", unitTestLocation));
            }

            //CustomerFacts
            {
                dynamic fMock = new ExpandoObject();

                // Unlike the interaction facts, the customer facts are counted and compared
                // through the argument-less ToDictionary().
                var itemCount = testResults.CustomerFacts.ToDictionary().Count;
                // check the property count has not changed
                Assert.IsTrue(itemCount == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", unitTestLocation, itemCount));

                fMock.InteractionKey = testResults.CustomerFacts.InteractionKey;
                fMock.CallerNumber = "jane.doe@mail.example";
                fMock.IsInternal = false;
                fMock.OfferedTimeStamp = "20180404 112828";
                // Answered minus offered is 112833 − 112828 = 5 seconds, which matches queue
                // 3101's TimeToAnswer and device 4010's ACDRingingTime below.
                fMock.AnsweredTimeStamp = "20180404 112833";
                fMock.CompletedTimeStamp = "20180404 112955";
                // DateKey and TimeKey are the date and time halves of OfferedTimeStamp "20180404
                // 112828", written as numbers.
                fMock.DateKey = 20180404;
                fMock.TimeKey = 112828;
                this.AssertMock(testResults.CustomerFacts.ToDictionary(), fMock, string.Format("{0} CustomerFact", unitTestLocation));
                this.AssertFacts(testResults.CustomerFacts.ToDictionary(), fMock, "CustomerFacts", string.Format("{0} CustomerFact", unitTestLocation));
            }

            //QueueFacts
            {
                // Exactly two queue facts, keyed 3101 and 3102 with one value each, are required
                // before the loop. This is why the loop's else branch can stand for queue 3102
                // alone.
                Assert.AreEqual(testResults.QueueFacts.Count, 2,
                    string.Format("{0} AllQueueFacts.Count Expected 2 Was {1}", unitTestLocation, testResults.QueueFacts.Count));

                Assert.IsTrue(testResults.QueueFacts.ContainsKey("3101"), string.Format("{0} AllQueueFacts Expected key 3101 not found.", unitTestLocation));
                Assert.AreEqual(testResults.QueueFacts["3101"].Values.Count, 1,
                    string.Format("{0} AllQueueFacts[3101].Values.Count Expected 1 was {1}", unitTestLocation, testResults.QueueFacts["3101"].Values.Count));

                Assert.IsTrue(testResults.QueueFacts.ContainsKey("3102"), string.Format("{0} AllQueueFacts Expected key 3102 not found.", unitTestLocation));
                Assert.AreEqual(testResults.QueueFacts["3102"].Values.Count, 1,
                    string.Format("{0} AllQueueFacts[3102].Values.Count Expected 1 was {1}", unitTestLocation, testResults.QueueFacts["3102"].Values.Count));
                foreach (var kvp in testResults.QueueFacts)
                {
                    foreach (var fact in kvp.Value)
                    {
                        var qFact = fact.Value as QueueFacts;

                        // Every queue fact must expose 36 properties; the mock below sets only
                        // some of them.
                        var itemCount = qFact.ToDictionary().Count;
                        // check the property count has not changed
                        Assert.IsTrue(itemCount == 36, string.Format("{0} QueueFacts count has changed to [{1}]", unitTestLocation, itemCount));

                        dynamic qFactsMock = new ExpandoObject();
                        // The queue fact's InteractionKey must equal the interaction's
                        // InteractionID, which ties each queue leg to the same interaction.
                        qFactsMock.InteractionKey = testResults.InteractionFacts.InteractionID;
                        qFactsMock.QueueInteractionKey = qFact.QueueInteractionKey;
                        // QueueID is first copied from the fact and then overwritten in each
                        // branch with a literal. In the else branch, this makes any queue other
                        // than 3102 fail the comparison.
                        qFactsMock.QueueID = qFact.QueueID;
                        qFactsMock.NodeID = qFact.NodeID;
                        qFactsMock.DateKey = 20180404;
                        if (qFact.QueueID == "3101")
                        {
                            qFactsMock.QueueID = "3101";
                            qFactsMock.AnswerCount = 1;
                            // TimeToAnswer 5 is the first leg's offer at 112828 to answer at
                            // 112833.
                            qFactsMock.TimeToAnswer = 5;
                            qFactsMock.TimeKey = 112828;
                            qFactsMock.AnsweringAgentGroup = "101";
                            qFactsMock.AgentGroup1 = "101";
                            qFactsMock.OfferedToAgentGroup1TimeStamp = "20180404 112828";
                        }
                        else
                        {
                            qFactsMock.QueueID = "3102";
                            qFactsMock.AnswerCount = 1;
                            // The second leg is offered at 112918, when agent 4010's leg
                            // completes. Answered 6 seconds later at 112924, it then runs 31
                            // seconds to the interaction end at 112955.
                            qFactsMock.TimeToAnswer = 6;
                            qFactsMock.TimeKey = 112918;
                            qFactsMock.AnsweringAgentGroup = "101";
                            qFactsMock.AgentGroup1 = "101";
                            qFactsMock.OfferedToAgentGroup1TimeStamp = "20180404 112918";
                            // Only the receiving queue carries transfer-in data: it names the
                            // transferring device 4010, the source queue 3101, and a blind
                            // transfer.
                            qFactsMock.TransferInCount = 1;
                            qFactsMock.TransferInFromDevice = "4010";
                            qFactsMock.TransferInFromQueue = "3101";
                            qFactsMock.TransferInIsBlindTransfer = 1;
                        }
                        this.AssertMock(qFact.ToDictionary(), qFactsMock, unitTestLocation);
                        this.AssertFacts(qFact.ToDictionary(), qFactsMock, "QueueFacts", string.Format("{0} {1}", unitTestLocation, qFact.QueueID));
                    }
                }
            }

            //DeviceFacts
            {
                Assert.AreEqual(testResults.DeviceFacts.Count, 2,
                    string.Format("{0} AllDevicesFacts.Count Expected 2 was {1} ", unitTestLocation, testResults.DeviceFacts.Count));

                Assert.IsTrue(testResults.DeviceFacts.ContainsKey("4010"), string.Format("{0} AllDevicesFacts.ContainsKey(4010) does not exists ", unitTestLocation));
                Assert.AreEqual(testResults.DeviceFacts["4010"].Values.Count, 1,
                    string.Format("{0} AllDevicesFacts[4010].Values.Count expected 1 was {1}", unitTestLocation, testResults.DeviceFacts["4010"].Values.Count));

                Assert.IsTrue(testResults.DeviceFacts.ContainsKey("4011"), string.Format("{0} AllDevicesFacts.ContainsKey(4011) does not exists ", unitTestLocation));
                Assert.AreEqual(testResults.DeviceFacts["4011"].Values.Count, 1,
                    string.Format("{0} AllDevicesFacts[4011].Values.Count expected 1 was {1}", unitTestLocation, testResults.DeviceFacts["4011"].Values.Count));

                foreach (var kvp in testResults.DeviceFacts)
                {
                    foreach (var myFact in kvp.Value)
                    {
                        var dFact = myFact.Value as DeviceFacts;

                        //clear the old data
                        dynamic dFactsMock = new ExpandoObject();
                        // As with the queue facts, each device fact must expose 67 properties,
                        // including those left unset in the mock.
                        var itemCount = dFact.ToDictionary().Count;
                        // check the property count has not changed
                        Assert.IsTrue(itemCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", unitTestLocation, itemCount));

                        // The keys are checked to be non-empty before being copied into the mock.
                        // Once copied, the comparison would accept them whatever their value.
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", unitTestLocation));
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", unitTestLocation));
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", unitTestLocation));

                        dFactsMock.InteractionKey = dFact.InteractionKey;
                        dFactsMock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        dFactsMock.QueueInteractionKey = dFact.QueueInteractionKey;
                        dFactsMock.InteractionKey = dFact.InteractionKey;
                        dFactsMock.DeviceID = dFact.DeviceID;
                        dFactsMock.NodeID = dFact.NodeID;
                        dFactsMock.DateKey = 20180404;
                        // Both device legs are expected to carry the same GlobalCallID, which
                        // links the transferred leg to the original one.
                        dFactsMock.GlobalCallID = "tZQZ7O";
                        if (dFact.DeviceID == "4010")
                        {
                            dFactsMock.DeviceID = "4010";
                            dFactsMock.ACDCount = 1;
                            // ACDDuration 45 runs from the answer at 112833 to completion at
                            // 112918, which is 45 seconds.
                            dFactsMock.ACDDuration = 45;
                            dFactsMock.ACDRingingTime = 5;
                            dFactsMock.CompleteTimeStamp = "20180404 112918";
                            dFactsMock.TimeKey = 112828;
                            // The transfer-out side mirrors queue 3102's transfer-in: one transfer
                            // that completed, sent to queue 3102. OtherPartyDN is the queue 3101
                            // that offered this leg.
                            dFactsMock.TransferOutCount = 1;
                            dFactsMock.TransferOutResultIsTransferred = 1;
                            dFactsMock.TransferOutToQueue = "3102";
                            dFactsMock.OtherPartyDN = "3101";
                        }
                        else
                        {
                            dFactsMock.DeviceID = "4011";
                            dFactsMock.ACDCount = 1;
                            // ACDDuration 31 runs from 112924 (offer at 112918 plus 6 seconds of
                            // ringing) to 112955.
                            dFactsMock.ACDDuration = 31;
                            dFactsMock.ACDRingingTime = 6;
                            dFactsMock.CompleteTimeStamp = "20180404 112955";
                            dFactsMock.TimeKey = 112918;
                            dFactsMock.OtherPartyDN = "3102";
                        }
                        this.AssertMock(dFact.ToDictionary(), dFactsMock, string.Format("{0} {1}", unitTestLocation, dFact.DeviceID));
                        // Per-device facts pass null as the fact-type name to AssertFacts, while
                        // the merged facts below pass "DeviceFacts".
                        this.AssertFacts(dFact.ToDictionary(), dFactsMock, null, string.Format("{0} {1}", unitTestLocation, dFact.DeviceID));


                    }
                }
            }
            //MergedDeviceFacts
            {
                dynamic mDeviceFactsMock = new ExpandoObject();
                // The merged facts are expected to hold the same values as the per-device facts.
                // Their mock omits GlobalCallID and OtherPartyDN.
                foreach (var mdFact in testResults.MergedDeviceFacts)
                {

                    //clear the old data
                    mDeviceFactsMock = new ExpandoObject();
                    // Merged device facts must expose the same 67 properties as per-device facts.
                    var itemCount = mdFact.ToDictionary().Count;
                    // check the property count has not changed
                    Assert.IsTrue(itemCount == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", unitTestLocation, itemCount));

                    Assert.IsTrue(mdFact.DeviceInteractionKey != Guid.Empty, string.Format("{0} dFact.DeviceInteractionKey != Guid.Empty", unitTestLocation));
                    Assert.IsTrue(mdFact.InteractionKey != Guid.Empty, string.Format("{0} dFact.InteractionKey != Guid.Empty", unitTestLocation));
                    Assert.IsTrue(mdFact.QueueInteractionKey != Guid.Empty, string.Format("{0} dFact.QueueInteractionKey != Guid.Empty", unitTestLocation));

                    mDeviceFactsMock.InteractionKey = mdFact.InteractionKey;
                    mDeviceFactsMock.DeviceInteractionKey = mdFact.DeviceInteractionKey;
                    mDeviceFactsMock.QueueInteractionKey = mdFact.QueueInteractionKey;
                    mDeviceFactsMock.InteractionKey = mdFact.InteractionKey;
                    mDeviceFactsMock.DeviceID = mdFact.DeviceID;
                    mDeviceFactsMock.NodeID = mdFact.NodeID;
                    mDeviceFactsMock.DateKey = 20180404;
                    // As with the queues, any device other than 4010 is expected to look like
                    // 4011's second leg.
                    if (mdFact.DeviceID == "4010")
                    {
                        mDeviceFactsMock.DeviceID = "4010";
                        mDeviceFactsMock.ACDCount = 1;
                        mDeviceFactsMock.ACDDuration = 45;
                        mDeviceFactsMock.ACDRingingTime = 5;
                        mDeviceFactsMock.CompleteTimeStamp = "20180404 112918";
                        mDeviceFactsMock.TimeKey = 112828;
                        mDeviceFactsMock.TransferOutCount = 1;
                        mDeviceFactsMock.TransferOutResultIsTransferred = 1;
                        mDeviceFactsMock.TransferOutToQueue = "3102";
                    }
                    else
                    {
                        mDeviceFactsMock.DeviceID = "4011";
                        mDeviceFactsMock.ACDCount = 1;
                        mDeviceFactsMock.ACDDuration = 31;
                        mDeviceFactsMock.ACDRingingTime = 6;
                        mDeviceFactsMock.CompleteTimeStamp = "20180404 112955";
                        mDeviceFactsMock.TimeKey = 112918;
                    }
                    this.AssertMock(mdFact.ToDictionary(), mDeviceFactsMock, string.Format("{0} {1}", unitTestLocation, mdFact.DeviceID));
                    // The mock is rebuilt on each pass, so the transfer fields set for 4010 are
                    // not carried into the 4011 comparison.
                    this.AssertFacts(mdFact.ToDictionary(), mDeviceFactsMock, "DeviceFacts", string.Format("{0} {1}", unitTestLocation, mdFact.DeviceID));
                }
            }
        }
    }
}
