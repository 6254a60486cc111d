/*
 * Sets up one agent (3309), one queue (3994) on media server "1" and an agent group "101" linked
 * to that queue, reloads statsMgr, then fetches the stats stored for this test and checks each
 * fact kind in turn. For every kind it turns a fact into a property dictionary, asserts the
 * property count and builds an ExpandoObject of expected values. It then passes the dictionary,
 * the expected object and a label to AssertMock and AssertFacts. Interaction, customer, queue,
 * device, merged device and classification facts are checked in that order, reusing the same props
 * and obj variables throughout.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;

using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

using jaltaRen.Configuration;


namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [Test]
        public void Q1A1Code1_512357()
        {
            // The group key is a fresh Guid on every run, so the same variable must be passed to
            // both AddAgentGroup and AddAgentGroupToQueue to link them.
            var gDevGrp = Guid.NewGuid();
            yf.AddAgent(Global.YoursiteDS, 3309, true, true, "1");
            // The qIntID returned here is the value AddAgentGroupToQueue takes, so the queue has
            // to be added before the group is linked.
            var qIntID = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "Pat Cs Queue", "3994");
            yf.AddAgentGroup(Global.YoursiteDS,gDevGrp,"101","101");
            yf.AddAgentGroupToQueue(Global.YoursiteDS, gDevGrp, qIntID, 1);
            // Load comes after every yf call; the lookups below use the keys "0013309" and
            // "0013994", which are the setup IDs 3309 and 3994 prefixed with "001".
            statsMgr.Load();

            mAgt1 = statsMgr.Agents["0013309"];
            mQueue1 = statsMgr.Queues["0013994"];

            // The method name chosen by reflection selects what GetStats reads from TestFolder and
            // also forms the label, so renaming the test changes which stats are loaded.
            var testName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(TestFolder, testName);
            var label = $"{ nameof(EmailScenarioTests) }.{testName}";

            dynamic obj = new System.Dynamic.ExpandoObject();
            var propCount = 0;

            // InteractionFact
            var iFact = stats.InteractionFacts;
            // Unlike the other facts, ToDictionary gets an argument here; the expected count of 6
            // equals the six members set on obj below.
            var props = iFact.ToDictionary(true);
            propCount = props.Count;
            Assert.IsTrue(propCount == 6, $"[{label}] Interaction Fact property count has changed [{propCount}]");
            // The expected InteractionID is copied from the fact itself, so that value comes from
            // the data under test rather than from fixed text.
            obj.InteractionID = iFact.InteractionID;
            obj.StartTime = "20201206 181906";
            obj.EndTime = "20201206 184519";
            obj.DNIS = "contactus@mydomain.com";
            obj.ANI = "Alex.Morgan@mail.example";
            obj.CallerID = "Alex Morgan";
            AssertMock(props, obj, $"{label} InteractionFacts");
            AssertFacts(props, obj, "InteractionFacts", $"{label} InteractionFacts");

            // CustomerFacts
            var cFact = stats.CustomerFacts;
            props = cFact.ToDictionary();
            propCount = props.Count;
            Assert.IsTrue(propCount == 13, $"[{label}] Customer Fact property count has changed [{propCount}]");
            obj = new System.Dynamic.ExpandoObject();
            obj.InteractionKey = cFact.InteractionKey;
            obj.CallerNumber = "Alex.Morgan@mail.example";
            obj.OfferedTimeStamp = "20201206 181906";
            obj.AnsweredTimeStamp = "20201206 182727";
            obj.CompletedTimeStamp = "20201206 184519";
            // DateKey and TimeKey are the halves of OfferedTimeStamp: "20201206 181906" splits
            // into "20201206" and "181906".
            obj.DateKey = "20201206";
            obj.TimeKey = "181906";
            AssertMock(props, obj, $"{label} CustomerFact");
            AssertFacts(props, obj, "CustomerFacts", $"{label} CustomerFact");

            // QueueFacts
            var allqFacts = stats.QueueFacts;
            // Exactly one entry is allowed, and its key must be the queue ID 3994 added in setup.
            Assert.IsTrue(allqFacts.Count == 1,$"{label} QueueFacts property count has changed to {allqFacts.Count}");
            Assert.IsTrue(allqFacts.ContainsKey("3994"), $"{label} AllQueueFacts Expected key 3994 not found.");
            // Each outer value is itself enumerated as key/value pairs, so queue facts sit one
            // level below the queue key.
            foreach (var kvpDF in allqFacts)
            {
                foreach (var kvQF in kvpDF.Value)
                {
                    var qFact = kvQF.Value;
                    props = qFact.ToDictionary();
                    obj = new System.Dynamic.ExpandoObject();
                    obj.InteractionKey = qFact.InteractionKey;
                    obj.QueueInteractionKey = qFact.QueueInteractionKey;
                    obj.NodeID = "1";
                    obj.QueueID = "3994";
                    // TimeToAnswer is the gap from offered 18:19:06 to answered 18:27:27, which is
                    // 8 min 21 s, or 501 s.
                    obj.TimeToAnswer = "501";
                    obj.AnswerCount = "1";
                    obj.AnsweringAgentGroup = "101";
                    obj.AgentGroup1 = "101";
                    // This stamp is ten seconds before the answered stamp 18:27:27, which matches
                    // the ACDRingingTime of "10" expected on the device facts.
                    obj.OfferedToAgentGroup1TimeStamp = "20201206 182717";
                    obj.DateKey = "20201206";
                    obj.TimeKey = "181906";
                    AssertMock(props, obj, $"{label}");
                    AssertFacts(props, obj, "QueueFacts", $"{label} {qFact.QueueID}");
                }
            }

            // DeviceFacts
            var allDFacts = stats.DeviceFacts;
            Assert.AreEqual(allDFacts.Count, 1, $"{label} AllDevicesFacts.Count Expected 1 was {allDFacts.Count} ");
            Assert.IsTrue(allDFacts.ContainsKey("3309"), $"{label} AllDevicesFacts.ContainsKey(3309) does not exists ");
            foreach (var kvpDF in allDFacts)
            {
                foreach (var kvpDR in kvpDF.Value)
                {
                    var dFact = kvpDR.Value;
                    props.Clear();
                    props = null;
                    props =  dFact.ToDictionary();
                    propCount = props.Count;
                    Assert.IsTrue(propCount == 67, $"[{label}] Device Fact property count has changed [{propCount}]");
                    // The three keys are required to be non-empty before being copied into obj,
                    // because the copied values alone could not expose an empty key.
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{label} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{label} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{label} dFact.QueueInteractionKey != Guid.Empty");
                    obj = new System.Dynamic.ExpandoObject();
                    obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    obj.QueueInteractionKey = dFact.QueueInteractionKey;
                    obj.InteractionKey = dFact.InteractionKey;
                    obj.DeviceID = dFact.DeviceID;
                    obj.OtherPartyDN = "3994";
                    obj.GlobalCallID = "ocbeY7";
                    obj.NodeID = "1";
                    obj.ACDRingingTime = "10";
                    obj.ACDCount = "1";
                    // ACDDuration runs from answered 18:27:27 to completed 18:45:19, which is 17
                    // min 52 s, or 1072 s; TimeKey below is taken from the 18:27:17
                    // offered-to-group stamp.
                    obj.ACDDuration = "1072";
                    obj.CompleteTimeStamp = "20201206 184519";
                    obj.DateKey = "20201206";
                    obj.TimeKey = "182717";
                    obj.Picked = "1";
                    AssertMock(props, obj, $"{label} {dFact.DeviceID}");
                    // A null section name is passed here, while the other fact kinds pass their
                    // own name.
                    AssertFacts(props, obj, null, $"{label} {dFact.DeviceID}");
                }
            }
            // MergedDeviceFacts is a flat sequence; its expected values match the device facts
            // except that OtherPartyDN and GlobalCallID are not set and DeviceID is the fixed
            // "3309" rather than copied.
            foreach (var dFact in stats.MergedDeviceFacts)
            {
                props.Clear();
                props = null;
                props = dFact.ToDictionary();
                propCount = props.Count;
                Assert.IsTrue(propCount == 67, $"[{label}] Device Fact property count has changed [{propCount}]");
                Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{label} dFact.DeviceInteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{label} dFact.InteractionKey != Guid.Empty");
                Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{label} dFact.QueueInteractionKey != Guid.Empty");
                obj = new System.Dynamic.ExpandoObject();
                obj.DeviceInteractionKey = dFact.DeviceInteractionKey;
                obj.QueueInteractionKey = dFact.QueueInteractionKey;
                obj.InteractionKey = dFact.InteractionKey;
                obj.NodeID = "1";
                obj.DeviceID = "3309";
                obj.ACDRingingTime = "10";
                obj.ACDCount = "1";
                obj.ACDDuration = "1072";
                obj.CompleteTimeStamp = "20201206 184519";
                obj.DateKey = "20201206";
                obj.TimeKey = "182717";
                obj.Picked = "1";
                AssertMock(props, obj, $"{label} {dFact.DeviceID}");
                AssertFacts(props, obj, "MergedDeviceFacts", $"{label} {dFact.DeviceID}");
            }

            // ClassificationFact
            var cfFacts = stats.ClassificationFacts;
            // Exactly one classification fact is expected for this interaction.
            Assert.AreEqual(cfFacts.Count, 1, $"{label} AllClassificationFacts.Count Expected 1 was {cfFacts.Count} ");
            foreach (var cfFact in cfFacts)
            {
                props = cfFact.ToDictionary();
                propCount = props.Count;
                Assert.IsTrue(propCount == 11,
                    $"[{label}] ClassificationFacts property count has changed [{propCount}]");
                obj = new System.Dynamic.ExpandoObject();
                obj.ClassificationID = cfFact.ClassificationID;
                // The expected InteractionKey is the InteractionID of the interaction fact, which
                // ties this fact to the interaction checked first.
                obj.InteractionKey = iFact.InteractionID;
                obj.GlobalCallID = "ocbeY7";
                obj.QueueID = "3994";
                obj.AccountCode = "1001";
                obj.DeviceNodeID = "1"; 
                obj.DeviceID = "3309";
                obj.QueueNodeID = "1";
                // The code-entered time 18:44:25 falls between answer and completion, and here
                // DateKey and TimeKey come from this stamp rather than from the offered time.
                obj.CodeEnteredTimeStamp = "20201206 184425";
                obj.DateKey = "20201206";
                obj.TimeKey = "184425";
                // The label for this call ends with the fact's AccountCode rather than a device
                // ID.
                AssertMock(props, obj, $"{label} {cfFact.AccountCode}");
                AssertFacts(props, obj, "ClassificationFacts", $"{label}");
            }
        }
    }
}
