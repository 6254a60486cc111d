/*
 * Checks how email call-record linking splits two interactions from the same sender, both handled
 * by the same agent, into separate fact sets. The test first seeds one agent, two queues and two
 * agent groups, with each group mapped to its own queue. It then reloads statsMgr and builds the
 * linked conversations from test data selected by the test's own method name. Next it checks the
 * earlier and the later interaction in turn, ordered by StartTime. For each one it checks the
 * interaction, customer, queue, device and classification facts, using exact property counts and
 * pinned field values. The two interactions overlap in time: the first runs 191059–191428 and the
 * second runs 191230–191332.
 */
using Microsoft.SqlServer.Server;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using static System.Net.Mime.MediaTypeNames;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {

        #region ----Tests----
        #region -----Multiple Interations-----       
        [Test]
        public void CheckAccountCodeForMultipleInteractionForSameAgentInvolvingParkedConversation()
        {
            // Each run gets fresh group keys, so the tests rely only on the group numbers "251"
            // and "252", not on these Guids.
            Guid agtGrp241 = Guid.NewGuid();
            Guid agtGrp242 = Guid.NewGuid();

            // Registers agent 6001, the only device expected later in both interactions'
            // DeviceFacts.
            yf.AddAgent(Global.YoursiteDS, 6001, true, true, "1");
            Guid q601 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "601", "601");
            Guid q602 = yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "602", "602");
            // Each group is attached to exactly one queue below: group 251 to queue 601 and group
            // 252 to queue 602. This is why the first interaction expects AgentGroup1 "251" and
            // the second expects "252".
            yf.AddAgentGroup(Global.YoursiteDS, agtGrp241, "251", "251");
            yf.AddAgentGroup(Global.YoursiteDS, agtGrp242, "252", "252");

            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp241, q601, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agtGrp242, q602, 1);

            // Load must run after all the seeding calls above, or the lookups below would not see
            // the new agent and queues.
            statsMgr.Load();
            // The lookup keys are used exactly as they stand. A missing key makes the indexer fail
            // before any fact is checked.
            mAgt1 = statsMgr.Agents["0016001"];
            mQueue1 = statsMgr.Queues["001601"];
            mQueue2 = statsMgr.Queues["001602"];

            // The reflected method name is passed to GetMultiConvStats, so renaming this test
            // changes which data it is given.
            var name = MethodBase.GetCurrentMethod().Name;
            var prefix = String.Format("EmailScenarioTests.{0}", name);

            // Two linked conversations are expected from this data, one per mailbox address: the
            // plain inbox and the "+1" inbox.
            var mConv = GetMultiConvStats(TestFolder, name);

            // The earliest/latest split below only picks two different interactions when there are
            // exactly two with distinct start times. Here they are 191059 and 191230.
            Assert.That(actual: mConv.Count, Is.EqualTo(2), message: $"{prefix} AllMultiMediaFacts.Count Expected 2 Was {mConv.Count}");

            //test for the earliest interaction
            var featuredInteration = mConv.OrderBy(i => i.InteractionFacts.StartTime).FirstOrDefault();

            // A dynamic ExpandoObject lets each section list only the fields it pins. Its member
            // names must match the keys produced by ToDictionary.
            dynamic actual = new ExpandoObject();
            // InteractionFacts
            var iFact = featuredInteration.InteractionFacts;
            // The exact property count fails the test whenever a property is added to or removed
            // from the fact type. This forces the pinned values to be reviewed.
            var aDict = iFact.ToDictionary(true);
            Assert.IsTrue(aDict.Count == 6, $"[{prefix}] Interaction Fact property count has changed [{aDict.Count}]");

            // Key fields are copied from the fact itself, so they match by construction. Only the
            // literal fields really test the linking.
            actual.InteractionID = iFact.InteractionID;
            actual.StartTime = "20250701 191059";
            actual.EndTime = "20250701 191428";
            actual.DNIS = "support.inbox@mail.example";
            actual.ANI = "sample.sender@mail.example";
            actual.CallerID = "Sample Sender";
            // Both helpers receive the same dictionary and pinned values. The section name passed
            // second varies by fact type and is null for DeviceFacts.
            AssertMock(aDict, actual, $"{prefix} InteractionFacts");
            AssertFacts(aDict, actual, "InteractionFacts", $"{prefix} InteractionFacts");

            // CustomerFacts
            var cFact = featuredInteration.CustomerFacts;
            // This reuses aDict for the customer fact. Later sections keep reassigning it rather
            // than declaring new variables.
            aDict = cFact.ToDictionary();
            Assert.IsTrue(aDict.Count == 13, $"[{prefix}] Customer Fact property count has changed [{aDict.Count}]");

            // A new ExpandoObject per section stops the previous section's pinned members from
            // being compared against this fact.
            actual = new ExpandoObject();
            actual.InteractionKey = cFact.InteractionKey;
            actual.CallerNumber = "sample.sender@mail.example";
            actual.IsInternal = false;
            actual.IsInternal = false;
            actual.HoldCount = 0;
            actual.HoldDuration = 0;
            // Offered at 191059 and answered at 191103 gives the 4 seconds expected as
            // TimeToAnswer and ACDRingingTime further down.
            actual.OfferedTimeStamp = "20250701 191059";
            actual.AnsweredTimeStamp = "20250701 191103";
            actual.CompletedTimeStamp = "20250701 191428";
            // DateKey and TimeKey are the date and time parts of OfferedTimeStamp, here 20250701
            // and 191059.
            actual.DateKey = 20250701;
            actual.TimeKey = 191059;
            AssertMock(aDict, actual, $"{prefix} CustomerFact");
            AssertFacts(aDict, actual, "CustomerFacts", $"{prefix} CustomerFact");

            // QueueFacts
            var qFacts = featuredInteration.QueueFacts;
            // QueueFacts is keyed by queue number, and each entry holds its own inner collection.
            // Only queue 601 with a single entry is expected for the earlier interaction.
            Assert.AreEqual(actual: qFacts.Count, expected: 1, message: $"{prefix} AllQueueFacts.Count Expected 1 Was {qFacts.Count}");
            Assert.IsTrue(qFacts.ContainsKey($"601"), $"{prefix} AllQueueFacts Expected key 601 not found.");
            Assert.AreEqual(actual: qFacts["601"].Values.Count, expected: 1, message: $"{prefix} AllQueueFacts[601].Values.Count Expected 1 was {qFacts["601"].Values.Count}");

            // The nested loops run over every inner entry. With the counts asserted above, that
            // means one queue fact.
            foreach (var qF2 in qFacts)
                foreach (var qF in qF2.Value)
                {
                    var qFact = qF.Value;
                    aDict = qFact.ToDictionary();
                    //Manual Check - 23/07/25
                    Assert.IsTrue(aDict.Count == 36, message: $"{prefix} QueueFacts property count has changed to {aDict.Count}");
                    // These Guid checks matter because the keys are copied into the pinned values
                    // unchanged. Without them, an empty key would pass.
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{prefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{prefix} qFact.InteractionKey != Guid.Empty");
                    aDict = qFact.ToDictionary();

                    actual = new ExpandoObject();
                    // The queue fact's InteractionKey must equal the interaction's InteractionID.
                    // This is the link between the two fact types.
                    actual.InteractionKey = iFact.InteractionID;
                    actual.QueueInteractionKey = qFact.QueueInteractionKey;
                    actual.QueueID = qFact.QueueID;
                    actual.NodeID = qFact.NodeID;
                    actual.DateKey = 20250701;
                    // This second assignment replaces the QueueID copied just above, so the
                    // literal "601" is what gets compared.
                    actual.QueueID = "601";
                    actual.AnswerCount = 1; // Manual check
                    // The value 4 is 191103 minus 191059: the answer time minus the offer time.
                    actual.TimeToAnswer = 4; // Manual check
                    actual.TimeKey = 191059;
                    actual.AgentGroup1 = "251";
                    actual.AnsweringAgentGroup = "251";
                    // The offer to group 251 happens at the interaction start, 191059, with no
                    // delay in the queue before it.
                    actual.OfferedToAgentGroup1TimeStamp = "20250701 191059";
                    AssertMock(aDict, actual, $"{prefix}");
                    AssertFacts(aDict, actual, "QueueFacts", $"{prefix} {qFact.QueueID}");
                }

            // DeviceFacts
            var dFacts = featuredInteration.DeviceFacts;

            //Manual Check - 23/07/25
            Assert.AreEqual(actual: dFacts.Count, expected: 1, message: $"{prefix} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            // DeviceFacts is keyed by device number. The single device is agent 6001.
            Assert.IsTrue(dFacts.ContainsKey($"6001"), $"{prefix} AllDevicesFacts.ContainsKey(6001) does not exists ");
            Assert.AreEqual(actual: dFacts["6001"].Values.Count, expected: 1, message: $"{prefix} AllDevicesFacts[6001].Values.Count expected 1 was {dFacts["6001"].Values.Count}");

            foreach (var dF2 in dFacts)
                foreach (var dF in dF2.Value)
                {
                    var dFact = dF.Value;
                    // The dictionary left over from the queue section is cleared and dropped
                    // before the device fact's dictionary replaces it.
                    aDict.Clear(); aDict = null;
                    aDict = dFact.ToDictionary();
                    //Manual check - 23/07/25
                    Assert.IsTrue(aDict.Count == 67, $"[{prefix}] Device Fact property count has changed [{aDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
                    // A device fact must carry a non-empty queue key as well as an interaction
                    // key. This ties the agent leg to the queue leg checked above.
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

                    actual = new ExpandoObject();
                    actual.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    actual.QueueInteractionKey = dFact.QueueInteractionKey;
                    actual.InteractionKey = dFact.InteractionKey;
                    actual.DeviceID = dFact.DeviceID;
                    actual.NodeID = dFact.NodeID;
                    // GlobalCallID is an opaque literal. It differs between the two interactions,
                    // so it identifies which one the fact belongs to.
                    actual.GlobalCallID = "5tOGW5";
                    actual.DateKey = 20250701;
                    // This overrides the DeviceID copied from the fact above, so "6001" is the
                    // value that gets compared.
                    actual.DeviceID = "6001";
                    actual.ACDCount = 1; //Manual check
                    // The value 205 is the time from answer at 191103 to completion at 191428: 3
                    // minutes 25 seconds.
                    actual.ACDDuration = 205; //Manual check
                    actual.ACDRingingTime = 4; //Manual check
                    actual.CompleteTimeStamp = "20250701 191428";
                    // The device TimeKey matches the queue offer time, 191059, not the answer
                    // time.
                    actual.TimeKey = 191059;
                    actual.WorkTimerCount = 0;
                    actual.WorkTimerDuration = 0;
                    // OtherPartyDN is the queue number, 601, from which the agent received the
                    // email.
                    actual.OtherPartyDN = "601"; //Manual check
                    AssertMock(aDict, actual, $"{prefix} {dFact.DeviceID}");
                    AssertFacts(aDict, actual, null, $"{prefix} {dFact.DeviceID}");
                }

            // ClassificationFacts
            var aCFacts = featuredInteration.ClassificationFacts;
            // Exactly one classification, meaning one account code, is expected per interaction.
            // The two interactions carry different codes, 25003 here and 25002 later.
            Assert.AreEqual(actual: aCFacts.Count, expected: 1, message: $"{prefix} AllClassificationFacts.Count Expected 1 was {aCFacts.Count} ");

            foreach (var aCFact in aCFacts)
            {
                aDict = aCFact.ToDictionary();
                Assert.IsTrue(aDict.Count == 11, $"[{prefix}] ClassificationFacts property count has changed [{aDict.Count}]");
                actual = new ExpandoObject();
                actual.ClassificationID = aCFact.ClassificationID;
                // The classification must point at the interaction's ID, like the queue fact does.
                actual.InteractionKey = iFact.InteractionID;
                actual.AccountCode = "25003"; //Manually check
                actual.DeviceID = "6001";  //Manually check
                actual.DeviceNodeID = "1";
                actual.DateKey = 20250701;
                actual.QueueID = "601"; //Manually check
                actual.QueueNodeID = "1";
                // TimeKey follows CodeEnteredTimeStamp, 191411, rather than the interaction start.
                // The code was entered 17 seconds before completion at 191428.
                actual.TimeKey = 191411; //Manually check
                actual.CodeEnteredTimeStamp = "20250701 191411";
                actual.GlobalCallID = "5tOGW5";
                // The message uses the fact's own AccountCode, so a failure message shows which
                // code was being checked.
                AssertMock(aDict, actual, $"{prefix} {aCFact.AccountCode}");
                AssertFacts(aDict, actual, "ClassificationFacts", $"{prefix}");
            }
            #endregion
            #region -----Most Recent Interaction Stats-----            
            // **** The below tests for the most recent inteaction fire **                 
            var mrFeatured = mConv.OrderByDescending(i => i.InteractionFacts.StartTime).FirstOrDefault();
            // Sorting by StartTime in descending order picks the 191230 interaction. It starts
            // inside the earlier interaction's 191059–191428 span.
            actual = new ExpandoObject();
            // InteractionFacts
            iFact = mrFeatured.InteractionFacts;
            aDict = iFact.ToDictionary(true);
            Assert.IsTrue(aDict.Count == 6, $"[{prefix}] Interaction Fact property count has changed [{aDict.Count}]");
            actual.InteractionID = iFact.InteractionID;
            actual.StartTime = "20250701 191230";
            actual.EndTime = "20250701 191332";
            // The "+1" inbox address separates this interaction from the first. The sender and
            // caller name are the same.
            actual.DNIS = "support.inbox+1@mail.example";
            actual.ANI = "sample.sender@mail.example";
            actual.CallerID = "Sample Sender";
            AssertMock(aDict, actual, $"{prefix} InteractionFacts");
            AssertFacts(aDict, actual, "InteractionFacts", $"{prefix} InteractionFacts");

            // CustomerFacts
            cFact = mrFeatured.CustomerFacts;
            aDict = cFact.ToDictionary();
            Assert.IsTrue(aDict.Count == 13, $"[{prefix}] Customer Fact property count has changed [{aDict.Count}]");

            actual = new ExpandoObject();
            actual.InteractionKey = cFact.InteractionKey;
            actual.CallerNumber = "sample.sender@mail.example";
            actual.IsInternal = false;
            actual.IsInternal = false;
            actual.HoldCount = 0;
            actual.HoldDuration = 0;
            // Offered at 191230 and answered at 191242 gives the 12 seconds expected as
            // TimeToAnswer below.
            actual.OfferedTimeStamp = "20250701 191230";
            actual.AnsweredTimeStamp = "20250701 191242";
            actual.CompletedTimeStamp = "20250701 191332";
            actual.DateKey = 20250701;
            actual.TimeKey = 191230;
            AssertMock(aDict, actual, $"{prefix} CustomerFact");
            AssertFacts(aDict, actual, "CustomerFacts", $"{prefix} CustomerFact");

            // QueueFacts
            qFacts = mrFeatured.QueueFacts;
            Assert.AreEqual(actual: qFacts.Count, expected: 1, message: $"{prefix} AllQueueFacts.Count Expected 1 Was {qFacts.Count}");
            // This interaction went through queue 602 only, matching the group-252 mapping set up
            // earlier.
            Assert.IsTrue(qFacts.ContainsKey($"602"), $"{prefix} AllQueueFacts Expected key 602 not found.");
            Assert.AreEqual(actual: qFacts["602"].Values.Count, expected: 1, message: $"{prefix} AllQueueFacts[602].Values.Count Expected 1 was {qFacts["602"].Values.Count}");

            foreach (var qF2 in qFacts)
                foreach (var qF in qF2.Value)
                {
                    var qFact = qF.Value;
                    aDict = qFact.ToDictionary();
                    //Manual Check - 23/07/25
                    Assert.IsTrue(aDict.Count == 36, message: $"{prefix} QueueFacts property count has changed to {aDict.Count}");
                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, $"{prefix} qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty, $"{prefix} qFact.InteractionKey != Guid.Empty");
                    aDict = qFact.ToDictionary();

                    actual = new ExpandoObject();
                    // iFact now refers to the later interaction, so the link is checked against
                    // its ID, not the first one's.
                    actual.InteractionKey = iFact.InteractionID;
                    actual.QueueInteractionKey = qFact.QueueInteractionKey;
                    actual.QueueID = qFact.QueueID;
                    actual.NodeID = qFact.NodeID;
                    actual.DateKey = 20250701;
                    actual.QueueID = "602";
                    actual.AnswerCount = 1; // Manual check
                    // The value 12 is 191242 minus 191230.
                    actual.TimeToAnswer = 12; // Manual check
                    actual.TimeKey = 191230;
                    actual.AgentGroup1 = "252";
                    actual.AnsweringAgentGroup = "252";
                    // The offer to group 252 at 191239 comes 9 seconds after the interaction
                    // start. The earlier interaction had no such gap.
                    actual.OfferedToAgentGroup1TimeStamp = "20250701 191239";
                    AssertMock(aDict, actual, $"{prefix}");
                    AssertFacts(aDict, actual, "QueueFacts", $"{prefix} {qFact.QueueID}");
                }

            // DeviceFacts
            dFacts = mrFeatured.DeviceFacts;

            //Manual Check - 23/07/25
            Assert.AreEqual(actual: dFacts.Count, expected: 1, message: $"{prefix} AllDevicesFacts.Count Expected 1 was {dFacts.Count} ");
            Assert.IsTrue(dFacts.ContainsKey($"6001"), $"{prefix} AllDevicesFacts.ContainsKey(6001) does not exists ");
            // Agent 6001 appears again, as one separate device fact belonging to this interaction.
            Assert.AreEqual(actual: dFacts["6001"].Values.Count, expected: 1, message: $"{prefix} AllDevicesFacts[6001].Values.Count expected 1 was {dFacts["6001"].Values.Count}");

            foreach (var dF2 in dFacts)
                foreach (var dF in dF2.Value)
                {
                    var dFact = dF.Value;
                    // The dictionary from the queue section is cleared before being replaced, as
                    // in the first device block.
                    aDict.Clear(); aDict = null;
                    aDict = dFact.ToDictionary();
                    //Manual check - 14/06/25
                    Assert.IsTrue(aDict.Count == 67, $"[{prefix}] Device Fact property count has changed [{aDict.Count}]");
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, $"{prefix} dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, $"{prefix} dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, $"{prefix} dFact.QueueInteractionKey != Guid.Empty");

                    actual = new ExpandoObject();
                    actual.DeviceInteractionKey = dFact.DeviceInteractionKey;
                    actual.QueueInteractionKey = dFact.QueueInteractionKey;
                    actual.InteractionKey = dFact.InteractionKey;
                    actual.DeviceID = dFact.DeviceID;
                    actual.NodeID = dFact.NodeID;
                    // This GlobalCallID differs from the first interaction's value. Device and
                    // classification facts must carry their own interaction's value.
                    actual.GlobalCallID = "28bgOc";
                    actual.DateKey = 20250701;
                    actual.DeviceID = "6001";
                    actual.ACDCount = 1; //Manual check
                    // The value 50 is the time from answer at 191242 to completion at 191332.
                    actual.ACDDuration = 50; //Manual check
                    // The value 3 is the time from offer to the group at 191239 to answer at
                    // 191242.
                    actual.ACDRingingTime = 3; //Manual check
                    actual.CompleteTimeStamp = "20250701 191332";
                    // TimeKey here is the group offer time, 191239, not the interaction start,
                    // 191230.
                    actual.TimeKey = 191239;
                    actual.WorkTimerCount = 0;
                    actual.WorkTimerDuration = 0;
                    actual.OtherPartyDN = "602"; //Manual check
                    // Picked is pinned only for this later interaction. This is the one field in
                    // the device section where the two expected sets differ in which members they
                    // list.
                    actual.Picked = 1; //Manual check
                    AssertMock(aDict, actual, $"{prefix} {dFact.DeviceID}");
                    AssertFacts(aDict, actual, null, $"{prefix} {dFact.DeviceID}");
                }

            // ClassificationFacts
            var mraCFacts = mrFeatured.ClassificationFacts;
            // A separate variable name is used because aCFacts is still in scope from the first
            // section.
            Assert.AreEqual(actual: mraCFacts.Count, expected: 1, message: $"{prefix} AllClassificationFacts.Count Expected 1 was {mraCFacts.Count} ");

            foreach (var aCFact in mraCFacts)
            {
                aDict = aCFact.ToDictionary();
                Assert.IsTrue(aDict.Count == 11, $"[{prefix}] ClassificationFacts property count has changed [{aDict.Count}]");
                actual = new ExpandoObject();
                actual.ClassificationID = aCFact.ClassificationID;
                actual.InteractionKey = iFact.InteractionID;
                // Each interaction keeps its own account code. Pinning 25002 here and 25003
                // earlier catches codes swapped between the overlapping interactions.
                actual.AccountCode = "25002"; //Manually check
                actual.DeviceID = "6001";  //Manually check
                actual.DeviceNodeID = "1";
                actual.DateKey = 20250701;
                actual.QueueID = "602"; //Manually check
                actual.QueueNodeID = "1";
                // The code entry time, 191314, comes before this interaction's completion at
                // 191332, so it falls within the later interaction's own span.
                actual.TimeKey = 191314; //Manually check
                actual.CodeEnteredTimeStamp = "20250701 191314";
                // GlobalCallID must match the device fact's value above, tying the classification
                // to the same agent leg.
                actual.GlobalCallID = "28bgOc";
                AssertMock(aDict, actual, $"{prefix} {aCFact.AccountCode}");
                AssertFacts(aDict, actual, "ClassificationFacts", $"{prefix}");
            }
        }
        #endregion
        #endregion

    }
}
