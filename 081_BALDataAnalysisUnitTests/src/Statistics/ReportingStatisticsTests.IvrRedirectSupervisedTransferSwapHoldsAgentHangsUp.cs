/*
 * Replays a scripted stream of console, event and SMDR records through the reporting statistics
 * engine and checks the result at two levels: live agent, inbox and queue state asserted right
 * after the records that change it, and the accumulated agent, shift, queue, trunk and DNIS
 * statistics compared at the end. The scenario routes one IVR call through queue1 to agent1, who
 * makes a supervised transfer to agent2 and swaps between the held caller and agent2 twice before
 * the parties hang up, after which all three agents log out. Every step reads and changes the same
 * shared fixture objects (agent1 to agent3, queue1 to queue3, extn1, extn2, dnis1, trunk1,
 * callerName, callerNumber, testInterval). Each assertion therefore sees the state left by every
 * record injected before it, and reordering records changes what is observed. The final statistics
 * are looked up for testInterval, which is assigned before anything is parsed.
 */
using System;
using System.Data;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;
using Helper = jaltaRen.UnitTests.Common.Helper;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// NUnit runs the whole scenario as one test, so the first failed assertion stops every
        /// later step; the message string passed to each assertion names the agent, queue or device
        /// being checked so a failure points at the step.
        /// </summary>
        [Test]
        public void IvrRedirectSupervisedTransferWithMultipleSwapHoldsAgentHangsUp()
        {
            // SHORT LOGINS
            testInterval = new DateTime(2017, 11, 14, 14, 30, 0);
            // Both setup calls come after testInterval is assigned and before the first injected
            // record; they take no arguments, so whatever they prepare comes from the shared
            // fixture state.
            UpdateParserDate();
            BuildCommonConfiguration2();

            // A record of this kind opens the stream here and is injected once more later, just
            // before agent2 is taken out of wrap-up for the final logouts.
            InjectRecord("42R14285620171114");

            // LOGIN
            InjectRecord("--d143037P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d143037P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d143037P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d143037P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d143037P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d143037P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e143037P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");

            // One y record for each of 1100, 1101 and 1102, the numbers the agents log in with
            // next; the three differ only in sequence number, device and the identifier after it.
            InjectRecord("--y143051|70|1|50|1100-|209321668|3015|270|6|0|");
            InjectRecord("--y143052|71|1|50|1101-|209317948|3015|270|6|0|");
            InjectRecord("--y143053|72|1|50|1102-|209332828|3015|270|6|0|");

            // AGENTS LOG IN
            InjectRecord("74A1431001100   2100   00");
            // Agent1's login block: an A record pairs 1100 with 2100, then y records for both
            // numbers, then a Q and a K record. The next two blocks repeat the pattern for 1101
            // with 2101 and 1102 with 2102 but put K before Q, and the checks below expect the
            // same result for all three agents despite that difference in order.
            InjectRecord("--y143059|73|2|49|1100-|209321668|3019|1300|13|2100|1100|1|");
            InjectRecord("--y143059|74|2|49|2100-|209249444|3019|1300|13|2100|1100|1|");
            InjectRecord("--y143059|76|1|50|1100-|209321668|3017|278|11|0|");
            InjectRecord("--y143059|77|1|50|2100-|209249444|3015|270|6|0|");
            // These two records are identical apart from the sequence number; both are injected,
            // and the later checks still expect one logged-in agent per queue.
            InjectRecord("--y143059|78|2|52|2100-|209249444|3033|5|13|1|110||1|");
            InjectRecord("--y143059|79|2|52|2100-|209249444|3033|5|13|1|110||1|");
            InjectRecord("75Q1431021000000010000");
            InjectRecord("77K14310411000000100000000000");

            InjectRecord("80A1431131101   2101   00");
            InjectRecord("--y143111|80|2|49|1101-|209317948|3019|1300|13|2101|1101|1|");
            InjectRecord("--y143111|81|2|49|2101-|209260604|3019|1300|13|2101|1101|1|");
            InjectRecord("--y143111|83|1|50|1101-|209317948|3017|278|11|0|");
            InjectRecord("--y143111|84|1|50|2101-|209260604|3015|270|6|0|");
            InjectRecord("--y143111|85|2|52|2101-|209260604|3033|5|13|1|111||1|");
            InjectRecord("--y143111|86|2|52|2101-|209260604|3033|5|13|1|111||1|");
            InjectRecord("81K14311311100000100000000000");
            InjectRecord("82Q1431141010000010000");

            // Third block, for agent3, who takes no part in the call and is only checked for
            // login, the queue3 idle count and the final logout.
            InjectRecord("84A1431201102   2102   00");
            InjectRecord("--y143119|87|2|49|1102-|209332828|3019|1300|13|2102|1102|1|");
            InjectRecord("--y143119|88|2|49|2102-|209325388|3019|1300|13|2102|1102|1|");
            InjectRecord("--y143119|90|1|50|1102-|209332828|3017|278|11|0|");
            InjectRecord("--y143119|91|1|50|2102-|209325388|3015|270|6|0|");
            InjectRecord("--y143119|92|2|52|2102-|209325388|3033|5|13|1|112||1|");
            InjectRecord("--y143119|93|2|52|2102-|209325388|3033|5|13|1|112||1|");
            InjectRecord("86K14312111200000100000000000");
            InjectRecord("87Q1431221020000010000");

            // Each agent is now logged in but not yet available, and each queue shows exactly one
            // idle member; later steps show that agent1's changes are counted in queue1 and
            // agent2's in queue2.
            Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Unavailable, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.LoggedIn, AgentAvailableState.Unavailable, "Agent 3");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue3.QueueNow.Idle.Count, "Queue3 Idle");


            // CALL COMES IN, RET VARS PATH, GETS LICENSE AND ANSWERED AND GOES TO ENTRY POINT
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A508720BD1</GlobalCallId>");
            // These call-variable records all carry the same call identifier and differ only in
            // the single XML element they set; they are all injected before the routing records,
            // and the inbox checks after those expect the caller name and number on the item.
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>4010</PFANI>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>4010</ANI>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PhoneNumber>4010</PhoneNumber>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Chris Example</PFCALLERNAME>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Chris Example</CallerName>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4100</PFDNIS>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4100</DNIS>");
            InjectRecord("--w143135G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            // The T record for P100 and 2100 precedes three y records with the same call
            // identifier: the second names queue 3100 and agent group 110, the third names Agent
            // 2100, after which the call is expected in agent1's inbox.
            InjectRecord("92T143138P100   2100   00");
            InjectRecord("--y143138|94|4|50|3100-|209202684|3030|357|10|987|0|7|9204|4010|Chris Example|4100||985|7|9204|4100|IVR Port 4100|||0|AD2DB9A735A508720BD1|||");
            InjectRecord("--y143138|95|1|49|2100-|209249444|3010|385|10|987|7|9204|4010|Chris Example|4100||985|7|9204|3100|Queue 3100|4100||0|7|9204|110|Agent Group 110|4100||0|4100|AD2DB9A735A508720BD1|||7|9204|3100|Queue 3100|4100||0|");
            InjectRecord("--y143138|96|4|53|3100-|209202684|3030|293|6|987|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||987|AD2DB9A735A508720BD1|||");

            // CALL ASSIGNED TO AGENTS INBOX
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            // The item starts Unanswered, credited to queue1, with the caller as the remote party.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Unanswered, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            // Before the call is answered the history argument, the last value before the label,
            // is null; after auto-answer it becomes agent1's ID then the caller number, each
            // followed by a pipe, and it grows as the transfer adds parties.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");
            // AgentNow shows the caller with dnis1.ID as the third detail; during the transfer
            // legs that third detail becomes an empty string for agent1 and agent2.ID for agent2.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");

            // CALL QUEUED TO QUEUE 3100
            InjectRecord("--w143138G0     4100   AD2DB9A735A508720BD1                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            // After the repeated empty PrimaryGlobalCallId record and the G record, queue1 has no
            // idle member and one counted under ACD.
            InjectRecord("95G143145P100   2100   00");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD");

            // AGENT1 CALL AUTO ANSWERED
            InjectRecord("--y143144|97|1|49|2100-|209249444|3005|78|2|987|7|9204|4010|Chris Example|4100||985|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A508720BD1|||");
            // Auto-answer leaves agent1 OnHook yet ACD-available, and only the N record after it
            // makes the agent ACTIVE; the item turns Connected and its history string is filled in
            // at the same step.
            Helper.AssertAgentState(agent1, AgentStates.OnHook, AgentAvailableState.ACD, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, string.Format("{0}|{1}|", agent1.ID, callerNumber), "Agent 1");

            // AGENT1 ANSWERS
            InjectRecord("07N1432282100   2100   00");
            Helper.AssertAgentState(agent1, AgentStates.ACTIVE, AgentAvailableState.ACD, "Agent 1");

            // AGENT2 GETS SUPERVISED TRANSFER FROM AGENT1
            InjectRecord("--y143227|98|1|50|2100-|209249444|3008|150|7|987|AD2DB9A735A508720FF7|AD2DB9A735A508720BD1||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TransferOut, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, string.Format("{0}|{1}|", agent1.ID, callerNumber), "Agent 1");

            // Agent2 receives a separate item of its own, still credited to queue1 and showing the
            // original caller, with agent1 and extn1 filled in as the transferring side; its
            // history string has no trailing pipe here, unlike every later one.
            InjectRecord("--y143227|99|1|49|2101-|209260604|3010|197|10|988|7|9204|2100|Agent 2100|2101||987|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A508720FF7|||7|9204|||2101||0|");
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Unanswered, agent2.Name, agent2.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}", agent1.ID, callerNumber), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 2");

            // Once agent1's own leg to 2101 is reported, agent1's item switches to
            // TransferInOffHook with agent2 as remote party and agent1's own name and ID in the
            // caller positions, and AgentNow follows with an empty third detail.
            InjectRecord("--y143227|01|1|49|2100-|209249444|3003|32|1|987|7|9204|2101|Agent 2101|2101||988|7|9204|||2101||0|AD2DB9A735A508720FF7|AD2DB9A735A508720BD1||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TransferInOffHook, "Agent 2101", agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|", agent1.ID, callerNumber), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            // AGENT2101 ANSWERED
            InjectRecord("09H1432332101   2101   00");
            // The H record from 2101 makes agent2 NonACD in both state dimensions, and queue2
            // counts it under NonACD rather than Idle.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.NonACD, "Agent 2");

            // QUEUE2 SHOWS AGENT2 ON NON-ACD
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");

            // AGENT2 GETS THE AUTO ANSWERED CALL
            InjectRecord("--y143231|02|1|49|2101-|209260604|3005|78|2|988|7|9204|2100|Agent 2100|2101||987|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A508720FF7|||");
            // Auto-answer on agent2's side connects its item with agent1 as remote party and
            // appends agent2.ID to the history; the next record gives agent1's item the same
            // three-entry history, and both items keep identical history strings until the call
            // ends.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Agent 2100", agent1.ID, agent2.ID, "Agent 2");

            // AGENT1 GOT TRANSFER AGENT2 CALL
            InjectRecord("--y143231|03|1|49|2100-|209249444|3005|73|2|987|7|9204|2101|Agent 2101|2101||988|7|9204|2101|Agent 2101|2101||988|AD2DB9A735A508720FF7|AD2DB9A735A508720BD1||");
            // The expected remote-party name is now agent2.Name, where the previous check for this
            // item used the name taken from the record; both sit in the same argument position.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TransferInOffHook, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");

            // AGENT1 AUTO ANSWERED
            InjectRecord("13O1432452100   2100   00");
            // The O record from 2100 returns agent1 to OnHook with ACD availability while the
            // transfer leg is still up.
            Helper.AssertAgentState(agent1, AgentStates.OnHook, AgentAvailableState.ACD, "Agent 1");

            // AGENT2 RECEIVES SUPERVISED TRANSFEREE HOLD NOTIFICATION
            InjectRecord("--y143244|04|1|50|2101-|209260604|3007|133|5|988|AD2DB9A735A508720FF7|||");
            // On this 3007 event agent2 goes to OutboundHold but stays NonACD-available, and its
            // item shows TransferOut while agent1 is back with the caller.
            Helper.AssertAgentState(agent2, AgentStates.OutboundHold, AgentAvailableState.NonACD, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.TransferOut, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");

            // AGENT1 ANSWERED THE ORIGINAL CALLER
            InjectRecord("--y143244|05|1|49|2100-|209249444|3011|226|2|987|7|9204|4010|Chris Example|4100||985|7|9204|||||0|AD2DB9A735A508720BD1|AD2DB9A735A508720FF7||");
            // A 3011 event listing the original call identifier first swaps agent1 back to the
            // caller: the item is Connected with the caller and dnis1 again, while the history
            // keeps all three entries.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");


            // AGENT1 PLACES THEM BACK ON HOLD
            InjectRecord("18O1433022100   2100   00");
            // The same event type with the transfer identifier listed first, naming Agent 2101
            // instead of the caller, swaps agent1 back to agent2; agent2's matching 3011 event
            // then returns agent2 from OutboundHold to NonACD with a Connected item.
            InjectRecord("--y143302|06|1|49|2100-|209249444|3011|226|2|987|7|9204|2101|Agent 2101|||988|7|9204|||||0|AD2DB9A735A508720FF7|AD2DB9A735A508720BD1||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TransferInOffHook, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            InjectRecord("--y143302|07|1|49|2101-|209260604|3011|229|2|988|7|9204|2100|Agent 2100|2101||987|7|9204|||||0|AD2DB9A735A508720FF7|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.NonACD, "Agent 2");


            // AGENT2 PLACES THEM BACK ON SUPERVISED TRANSFER
            InjectRecord("23O1433192100   2100   00");
            // Second swap cycle: the records repeat the first cycle's event types with new
            // sequence numbers, and every expected state and history string equals the first pass,
            // so any drift between passes fails here.
            InjectRecord("--y143318|08|1|50|2101-|209260604|3007|133|5|988|AD2DB9A735A508720FF7|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.TransferOut, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.OutboundHold, AgentAvailableState.NonACD, "Agent 2");

            // AGENT1 ANSWERED THE ORIGINAL CALLER
            InjectRecord("--y143318|09|1|49|2100-|209249444|3011|226|2|987|7|9204|4010|Chris Example|4100||985|7|9204|||||0|AD2DB9A735A508720BD1|AD2DB9A735A508720FF7||");
            // The caller swap on the second pass expects exactly the values of the first one,
            // including dnis1 as the third AgentNow detail.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");

            // Swap back to agent2 on the second pass, again followed by agent2's own 3011 event
            // restoring NonACD.
            InjectRecord("28O1433342100   2100   00");
            InjectRecord("--y143334|10|1|49|2100-|209249444|3011|226|2|987|7|9204|2101|Agent 2101|||988|7|9204|||||0|AD2DB9A735A508720FF7|AD2DB9A735A508720BD1||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TransferInOffHook, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            InjectRecord("--y143334|11|1|49|2101-|209260604|3011|229|2|988|7|9204|2100|Agent 2100|2101||987|7|9204|||||0|AD2DB9A735A508720FF7|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.NonACD, "Agent 2");

            // AGENT2 HANGS UP, THEY TALK TO QUEUE1 AND THEN AGENT1 HANGS UP
            InjectRecord("34G143354P100   2101   00");
            // After agent2's G record, agent2 is OnHook with ACD availability and queue2 counts it
            // under ACD instead of NonACD, although its leg was non-ACD until now.
            Helper.AssertAgentState(agent2, AgentStates.OnHook, AgentAvailableState.ACD, "Agent 2");
            Assert.AreEqual(1, queue2.QueueNow.ACD.Count, "Queue2 ACD");
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");
            // Agent1's L record puts it into ACW in both dimensions, and queue1 moves its single
            // member from ACD to Worktimer.
            InjectRecord("35L1433542100   2100   00");
            Helper.AssertAgentState(agent1, AgentStates.ACW, AgentAvailableState.ACW, "Agent 1");
            Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            Assert.AreEqual(1, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");
            // This 3012 event lists a third call identifier first and closes agent1's item as
            // Completed: remote party stays agent2 but the caller fields return to the original
            // caller, agent1 drops out of the history, and the fifth client-info value becomes
            // null. AgentNow is cleared to empty strings.
            InjectRecord("--y143354|12|1|50|2100-|209249444|3012|238|6|987|1|AD2DB9A735A5087216B2|AD2DB9A735A508720BD1|AD2DB9A735A508720FF7|");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Completed, agent2.Name, agent2.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, string.Format("{0}|{1}|", callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // Agent2's item moves to the third identifier and becomes a Connected call from the
            // caller through dnis1; the number after queue1.PKey changes from 0 to 1 for the first
            // time, and the first two client-info values become null while agent1 and extn1 stay
            // in the next two.
            InjectRecord("--y143354|13|1|49|2101-|209260604|3005|97|2|988|7|9204|4010|Chris Example|4100||985|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A5087216B2|AD2DB9A735A508720FF7||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, dnis1.Name, dnis1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], null, null, agent1.ID, extn1.ID, null, false, string.Format("{0}|{1}|", callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 2");

            // AGENT1 HANGS UP
            InjectSmdrRecord(" 11/14 14:32:33  0000:01:21 2100    0005 2101                      I 2101           T T1111                000                                                                                                 ", "1");
            // Agent1 leaves wrap-up through a User Action m record, an M record and a 3018 event;
            // after them its inbox is empty and queue1 has its member back in Idle with nothing in
            // ACD or Worktimer.
            InjectRecord("--m1434242100   2100   00                                User Action");
            InjectRecord("44M1434252100   2100   00");
            InjectRecord("--y143424|14|1|50|2100-|209249444|3018|322|6|0|");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.Unavailable, "Agent 1");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            Assert.AreEqual(0, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");

            // AGENT2 HANGS UP
            InjectRecord("49L1434412101   2101   00");
            // Agent2's L record mirrors agent1's earlier one: ACW in both dimensions, and queue2
            // moves its member from ACD to Worktimer.
            Helper.AssertAgentState(agent2, AgentStates.ACW, AgentAvailableState.ACW, "Agent 2");
            Assert.AreEqual(0, queue2.QueueNow.ACD.Count, "Queue2 ACD");
            Assert.AreEqual(1, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");
            // Completing agent2's item keeps dnis1 and the caller as parties and leaves only the
            // caller number, with its pipe, in the history.
            InjectRecord("--y143441|15|1|49|2101-|209260604|3001|10|6|988|1|AD2DB9A735A5087216B2|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Completed, dnis1.Name, dnis1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent 2", "");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], null, null, agent1.ID, extn1.ID, null, false, string.Format("{0}|", callerNumber), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");

            //-------------VERIFY VOICE STATISTICS-------------
            InjectSmdrRecord(" 11/14 14:31:45  0000:02:56 T1111   0010 P100 110 110                2100           T 2101                 000   4010                 4100               A0001073 A                                            ", "1");

            //-------------ADD CONSOLE RECORDS TO FIX UP BUGS FROM OTHER UNIT TESTS-------------
            InjectRecord("54R14350020171114");
            InjectRecord("--m1435112101   2101   00                                User Action");
            InjectRecord("57M1435122101   2101   00");
            InjectRecord("--y143511|16|1|50|2101-|209260604|3018|322|6|0|");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.Unavailable, "Agent 2");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");
            Assert.AreEqual(0, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");

            //--------------QUEUE 2 FOLLOWUP CALL TO ENSURE STATS GETS NO INVALID DATES-------------
            InjectRecord("62B1435262102   2102   00");
            // Each agent is logged out by a block of B, y, $, Q and K records, agent3 first, then
            // agent2, then agent1; the order of Q and K again differs between blocks.
            InjectRecord("--y143525|17|2|49|2102-|209325388|3019|1300|12|2102|1102|1|");
            InjectRecord("--y143525|19|2|49|1102-|209332828|3019|1300|12|2102|1102|1|");
            InjectRecord("--y143525|20|1|50|2102-|209325388|3017|278|11|0|");
            InjectRecord("--y143525|21|1|50|1102-|209332828|3015|270|6|0|");
            InjectRecord("--$143526       2102   00testhost-pc.corp.example                -112");
            InjectRecord("63Q1435261020000000000");
            InjectRecord("--y143528|22|1|50|1102-|209332828|3017|278|11|0|");
            InjectRecord("65K14352911200000000000000000");
            InjectRecord("66B1435312101   2101   00");
            InjectRecord("--y143530|23|2|49|2101-|209260604|3019|1300|12|2101|1101|1|");
            InjectRecord("--y143530|25|2|49|1101-|209317948|3019|1300|12|2101|1101|1|");
            InjectRecord("--y143530|26|1|50|2101-|209260604|3017|278|11|0|");
            InjectRecord("--y143530|27|1|50|1101-|209317948|3015|270|6|0|");
            InjectRecord("--$143531       2101   00testhost-pc.corp.example                -111");
            InjectRecord("68K14353311100000000000000000");
            InjectRecord("69Q1435341010000000000");
            InjectRecord("--y143533|28|1|50|1101-|209317948|3017|278|11|0|");
            InjectRecord("71B1435372100   2100   00");
            InjectRecord("--y143537|29|2|49|2100-|209249444|3019|1300|12|2100|1100|1|");
            InjectRecord("--y143537|31|2|49|1100-|209321668|3019|1300|12|2100|1100|1|");
            InjectRecord("--y143537|32|1|50|2100-|209249444|3017|278|11|0|");
            InjectRecord("--y143537|33|1|50|1100-|209321668|3015|270|6|0|");
            InjectRecord("--$143537       2100   00testhost-pc.corp.example                -110");
            InjectRecord("72Q1435381000000000000");
            InjectRecord("74K14354011000000000000000000");
            InjectRecord("--y143539|34|1|50|1100-|209321668|3017|278|11|0|");

            // Final live-state checks: all three agents NotLoggedIn in both dimensions, no idle
            // members left, and exactly one LoggedOut member per queue.
            Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 2");
            Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 3");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue3.QueueNow.Idle.Count, "Queue3 Idle");
            Assert.AreEqual(1, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");
            Assert.AreEqual(1, queue3.QueueNow.LoggedOut.Count, "Queue3 LoggedOut");

            //---------VERIFY AGENT STATISTICS-------
            AgentInterval aa = new AgentInterval(agent1, testInterval);

            // Expected interval statistics for agent1. The call counts once as ACD and external
            // ACD with 176 seconds, matching 0000:02:56 in the second SMDR record (2 × 60 + 56);
            // the leg to agent2 counts once as internal outbound with the 81 seconds of the first
            // SMDR record, plus one outbound transfer.
            aa.ACDCount = 1;
            aa.ACDCountWithAccountCode = 0;
            aa.ACDDuration = 176;
            aa.ACDTimeToAns = 10;
            aa.AbandonCount = 0;
            aa.ConfCount = 0;
            aa.ExternalACDCount = 1;
            aa.ExternalACDDuration = 176;
            aa.ExternalNonACDCount = 0;
            aa.ExternalNonACDDuration = 0;
            aa.ExternalOutCount = 0;
            aa.ExternalOutDuration = 0;
            aa.InboundAccountCodesCount = 0;
            aa.InternalACDCount = 0;
            aa.InternalACDDuration = 0;
            aa.InternalNonACDCount = 0;
            aa.InternalNonACDDuration = 0;
            aa.InternalOutCount = 1;
            aa.InternalOutDuration = 81;
            aa.NonACDCount = 0;
            aa.NonACDDuration = 0;
            aa.OutCount = 1;
            aa.OutDuration = 81;
            aa.OutboundAccountCodesCount = 0;
            aa.RequeueCount = 0;
            aa.ShortOutCount = 0;
            aa.TotalTTAbd = 0;
            aa.TransInCount = 0;
            aa.TransOutCount = 1;

            // The interval is looked up for testInterval, set at the start, and every field is
            // compared against the expected object above.
            VoiceAgentInterval a = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Helper.AssertVoiceAgentInterval(aa, a, "Agent 1");


            AgentInterval ac = new AgentInterval(agent2, testInterval);

            // Expected interval statistics for agent2: no ACD activity, one inbound transfer, and
            // the same 81 seconds as non-ACD and internal non-ACD duration while both matching
            // count fields stay 0.
            ac.ACDCount = 0;
            ac.ACDCountWithAccountCode = 0;
            ac.ACDDuration = 0;
            ac.ACDTimeToAns = 0;
            ac.AbandonCount = 0;
            ac.ConfCount = 0;
            ac.ExternalACDCount = 0;
            ac.ExternalACDDuration = 0;
            ac.ExternalNonACDCount = 0;
            ac.ExternalNonACDDuration = 0;
            ac.ExternalOutCount = 0;
            ac.ExternalOutDuration = 0;
            ac.InboundAccountCodesCount = 0;
            ac.InternalACDCount = 0;
            ac.InternalACDDuration = 0;
            ac.InternalNonACDCount = 0;
            ac.InternalNonACDDuration = 81;
            ac.InternalOutCount = 0;
            ac.InternalOutDuration = 0;
            ac.NonACDCount = 0;
            ac.NonACDDuration = 81;
            ac.OutCount = 0;
            ac.OutDuration = 0;
            ac.OutboundAccountCodesCount = 0;
            ac.RequeueCount = 0;
            ac.ShortOutCount = 0;
            ac.TotalTTAbd = 0;
            ac.TransInCount = 1;
            ac.TransOutCount = 0;

            VoiceAgentInterval d = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Helper.AssertVoiceAgentInterval(ac, d, "Agent 2");

            // Agent1's shift totals split the call differently from the interval: 75 seconds of
            // ACD talk and 54 seconds of ACD hold rather than the 176 counted above, plus 31
            // seconds of work timer. The expected occupancy is their sum, 75 + 54 + 31 = 160.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 1,
                    ACDDuration = 75,
                    AvgACDDuration = 75,
                    DNDCount = 0,
                    DNDDuration = 0,
                    ExternalACDCount = 1,
                    ExternalACDDuration = 176,
                    ExternalNonACDCount = 0,
                    ExternalNonACDDuration = 0,
                    ExternalOutboundCount = 0,
                    ExternalOutboundDuration = 0,
                    HoldACDCount = 1,
                    HoldACDDuration = 54,
                    HoldNonACDCount = 0,
                    HoldNonACDDuration = 0,
                    HoldOutCount = 0,
                    HoldOutDuration = 0,
                    LastCreditedDuration = 0,
                    LoggedInNotPresentDuration = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    NonACDCount = 0,
                    NonACDDuration = 0,
                    Occupancy = 160,
                    OutCount = 0,
                    OutDuration = 0,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 277,
                    ShortACDCount = 0,
                    WTCount = 1,
                    WTDuration = 31,
                }, agent1.ShiftStats.ShiftDayTotals, "Agent 1"
                );
            // Agent2's shift totals credit one ACD call of 47 seconds although its interval shows
            // none, plus one non-ACD call of 47 seconds, 34 seconds of non-ACD hold and 31 seconds
            // of work timer; the occupancy is 47 + 47 + 34 + 31 = 159.
            Helper.AssertAgentShiftDayTotals(
                new TestAgentShiftDayTotals()
                {
                    ACDCount = 1,
                    ACDDuration = 47,
                    AvgACDDuration = 47,
                    DNDCount = 0,
                    DNDDuration = 0,
                    ExternalACDCount = 0,
                    ExternalACDDuration = 0,
                    ExternalNonACDCount = 0,
                    ExternalNonACDDuration = 0,
                    ExternalOutboundCount = 0,
                    ExternalOutboundDuration = 0,
                    HoldACDCount = 0,
                    HoldACDDuration = 0,
                    HoldNonACDCount = 0,
                    HoldNonACDDuration = 34,
                    HoldOutCount = 0,
                    HoldOutDuration = 0,
                    LastCreditedDuration = 0,
                    LoggedInNotPresentDuration = 0,
                    MKBCount = 0,
                    MKBDuration = 0,
                    NonACDCount = 1,
                    NonACDDuration = 47,
                    Occupancy = 159,
                    OutCount = 0,
                    OutDuration = 0,
                    RequeueCount = 0,
                    RingingACDCount = 0,
                    RingingACDDuration = 0,
                    ShiftDuration = 258,
                    ShortACDCount = 0,
                    WTCount = 1,
                    WTDuration = 31,
                }, agent2.ShiftStats.ShiftDayTotals, "Agent 2"
                );


            // Only agent1 is expected to have an agent-by-queue record, under queue1, with the
            // interval's one call, 176 seconds and 10 seconds to answer.
            AgentByQueueData cs = new AgentByQueueData(agent1, queue1);

            cs.ACDCount = 1;
            cs.ACDDuration = 176;
            cs.ACDTimeToAns = 10;
            cs.RequeueCount = 0;

            AgentByQueueData e = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            Helper.AssertAgentByQueue(cs, e, "Queue 1 Agent 1");
            // The as casts turn a missing entry, or one of another type, into null, so these
            // checks pass only if neither queue1 nor queue2 holds AgentByQueueData for agent2
            // despite its part in the call.
            Assert.IsNull(queue1.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData, "Queue 1 Agent 2");
            Assert.IsNull(queue2.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData, "Queue 2 Agent 2");

            // Queue1 totals for one offered and answered call; each expected average equals its
            // total, as one call gives, e.g. AvgTalkTime 176 = 176 / 1 and AverageSpeedOfAnswer 10
            // = 10 / 1. TotalOccupancy 319 is agent1's 160 plus agent2's 159, and TotalWorktimer
            // 62 is 31 + 31.
            Helper.AssertQueueTotals(
               new TestQueueTotalsData()
               {
                   ASA_15Min = 10,
                   ASA_60Min = 10,
                   Abandoned_15Min = 0,
                   Abandoned_60Min = 0,
                   AbandonPercent = 0,
                   AbandonedCount = 0,
                   AbandonedPerc_15Min = 0,
                   AbandonedPerc_60Min = 0,
                   Ans1Count = 1,
                   Ans1Percent = 100,
                   Ans2Count = 0,
                   Ans2Percent = 0,
                   Ans3Count = 0,
                   Ans3Percent = 0,
                   Ans4Count = 0,
                   Ans4Percent = 0,
                   AnswerPercent = 100,
                   AnswerPercent_15Min = 100,
                   AnswerPercent_60Min = 100,
                   Answered = 1,
                   Answered_15Min = 1,
                   Answered_60Min = 1,
                   AverageAbandon = 0,
                   AverageSpeedOfAnswer = 10,
                   AvgAbn_15Min = 0,
                   AvgAbn_60Min = 0,
                   AvgIntf_15Min = 0,
                   AvgIntf_60Min = 0,
                   AvgTalkTime = 176,
                   AvgTalk_15Min = 176,
                   AvgTalk_60Min = 176,
                   CurrentUnavailable = 0,
                   DialOutOfQueue = 0,
                   ExternalACDCount = 1,
                   ExternalACDDuration = 176,
                   InterflowAndAcdCount = 0,
                   InterflowCount = 0,
                   Interflowed_15Min = 0,
                   Interflowed_60Min = 0,
                   InternalACDCount = 0,
                   InternalACDDuration = 0,
                   Last15MinutesExternalACDCount = 1,
                   Last15MinutesExternalACDDuration = 176,
                   Last15MinutesInternalACDCount = 0,
                   Last15MinutesInternalACDDuration = 0,
                   Last15MinutesServiceCount = 0,
                   LastHourExternalACDCount = 1,
                   LastHourExternalACDDuration = 176,
                   LastHourInternalACDCount = 0,
                   LastHourInternalACDDuration = 0,
                   LastHourServiceCount = 0,
                   Offered = 1,
                   Offered_15Min = 1,
                   Offered_60Min = 1,
                   ReQueued_15Min = 0,
                   ReQueued_60Min = 0,
                   RequeueCount = 0,
                   ServiceCount = 0,
                   ServicePercent = 0,
                   ServicePercent_15Min = 0,
                   ServicePercent_60Min = 0,
                   ShortAbandonedCount = 0,
                   ShortTalkCount = 0,
                   TTAns_15Min = 10,
                   TTAns_60Min = 10,
                   TotalMkb = 0,
                   TotalOccupancy = 319,
                   TotalTTAbd = 0,
                   TotalTTAns = 10,
                   TotalTalk = 176,
                   TotalUnavailable = 0,
                   TotalWorktimer = 62,
                   Unavailable_15Min = 0,
                   Unavailable_60Min = 0,
               }, queue1.QueueTotals, "Queue 1");

            // Queue1 interval data for the same call: AnsACDByAgentDuration 122 = 75 + 47 takes
            // the ACD talk from both agents' shift totals, HoldACDByAgentDuration 54 is agent1's
            // ACD hold, and the two 31-second work timers give WkTimerByAgentCount 2 and 62
            // seconds.
            TestQueueByPeriodData df = new TestQueueByPeriodData();

            df.ACDCount = 1;
            df.AbandonCount = 0;
            df.AnsACDByAgentCount = 2;
            df.AnsACDByAgentDuration = 122;
            df.AnsBy1Count = 1;
            df.AnsBy2Count = 0;
            df.AnsBy3Count = 0;
            df.AnsBy4Count = 0;
            df.AnsweredByNotAnAgentInDB = 0;
            df.CallbackAbandoned = 0;
            df.CallbackAnswered = 0;
            df.CallbackHandled = 0;
            df.CallbackMaxRetriesExceeded = 0;
            df.CallbackNew = 0;
            df.CallbackOffered = 0;
            df.CallbackRejected = 0;
            df.CallbackRequeued = 0;
            df.CallbackShortAbandon = 0;
            df.CallbackTotalTalkTime = 0;
            df.DNDCount = 0;
            df.DNDDuration = 0;
            df.ExternalACDCount = 1;
            df.ExternalACDDuration = 176;
            df.HoldACDByAgentCount = 1;
            df.HoldACDByAgentDuration = 54;
            df.InterflowCount = 0;
            df.InterflowDuration = 0;
            df.InternalACDCount = 0;
            df.InternalACDDuration = 0;
            df.LastAgentsAvailable = 0;
            df.LastCallsWaiting = 0;
            df.LastLongestWaiting = 0;
            df.MKBCount = 0;
            df.MKBDuration = 0;
            df.MaxAgents = 1;
            df.MaxCW = 0;
            df.MaxLW = 0;
            df.MinAgents = 0;
            df.NumberOfExtensionAnsweredDIDCalls = 0;
            df.NumberOfExtensionExternalOutboundCalls = 0;
            df.Offered = 1;
            df.Occupancy = 319;
            df.RequeueCount = 0;
            df.ServiceCount = 0;
            df.ShortAbandonCount = 0;
            df.ShortTalkCount = 0;
            df.TotalDurationSecsExtensionAnsweredDIDCalls = 0;
            df.TotalDurationSecsExtensionExternalOutboundCalls = 0;
            df.TotalTTAbd = 0;
            df.TotalTTAns = 10;
            df.TotalTTInt = 0;
            df.TotalTalk = 176;
            // The whole 176-second ACD call is also expected once under transfers to an agent,
            // none of them through the ACDRT route.
            df.TransferredToAgentACDCount = 1;
            df.TransferredToAgentACDCountViaACDRT = 0;
            df.TransferredToAgentACDDuration = 176;
            df.TransferredToAgentHoldACDByAgentCount = 0;
            df.TransferredToAgentHoldACDByAgentDuration = 0;
            df.TransferredToNotAgentCount = 0;
            df.UnavailableCount = 0;
            df.WkTimerByAgentCount = 2;
            df.WkTimerByAgentDuration = 62;

            // Looked up with testInterval like the agent intervals, so every interval check in
            // this test refers to the same period.
            QueueByPeriodData p = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            Helper.AssertVoiceQueueByPeriodData(df, p, "Queue 1");



            // Trunk1's interval expects the call as one ACD call of 176 seconds answered in 10,
            // with no non-ACD, outbound or abandoned traffic.
            VoiceTrunkByPeriodData dm = new VoiceTrunkByPeriodData(trunk1, testInterval);

            dm.AbandonCount = 0;
            dm.ACDCount = 1;
            dm.ACDDuration = 176;
            dm.ACDTimeToAns = 10;
            dm.BusyPeak1 = 30;
            dm.NonACDCount = 0;
            dm.NonACDDuration = 0;
            dm.NonACDTimeToAns = 0;
            dm.OutCount = 0;
            dm.OutDuration = 0;
            dm.TimeToAbd = 0;

            VoiceTrunkByPeriodData r = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
            Helper.AssertTrunkInterval(dm, r, "Trunk 1");

            // The @ prefix lets the reserved word do serve as the variable name. For a single call
            // the expected ACDMaxTimeToAns and TotalTTAns are both 10.
            TestQueueByDNISData @do = new TestQueueByDNISData();

            @do.AbandonCount = 0;
            @do.ACDCount = 1;
            @do.ACDDuration = 176;
            @do.ACDMaxTimeToAns = 10;
            @do.InterflowCount = 0;
            @do.MaxTimeToAbnd = 0;
            @do.MaxTimeToInterflow = 0;
            @do.Offered = 1;
            @do.RequeueCount = 0;
            @do.ServiceCount = 0;
            @do.ShortAbandonCount = 0;
            @do.TotalTTAbd = 0;
            @do.TotalTTAns = 10;
            @do.TotalTTInt = 0;
            @do.UnavailableCount = 0;

            // GetCreateData is keyed by queue1 and cast with as, so a result of any other type
            // reaches the helper as null.
            QueueByDNISData s = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
            Helper.AssertDnisByQueue(@do, s, "DNIS 1 Queue 1");

            TestDNISIntervalData ds = new TestDNISIntervalData();

            // Expected dnis1 interval: one offered and answered ACD call of 176 seconds;
            // ServiceCount is 1 here while the queue figures above expect 0, and the IVR,
            // occupancy and agent-count fields all stay 0.
            ds.AbandonCount = 0;
            ds.ACDCount = 1;
            ds.AnsBy1Count = 1;
            ds.AnsBy2Count = 0;
            ds.AnsBy3Count = 0;
            ds.AnsBy4Count = 0;
            ds.InterflowCount = 0;
            ds.IVROffered = 0;
            ds.IVRTerminated = 0;
            ds.IVRTalk = 0;
            ds.MaxAgents = 0;
            ds.MaxCW = 0;
            ds.MaxLW = 0;
            ds.MinAgents = 0;
            ds.MKBCount = 0;
            ds.MKBDuration = 0;
            ds.NonACDCount = 0;
            ds.NonACDTalk = 0;
            ds.NonACDTTAns = 0;
            ds.Occupancy = 0;
            ds.Offered = 1;
            ds.RequeueCount = 0;
            ds.ServiceCount = 1;
            ds.ShortACDCount = 0;
            ds.ShortAbandonCount = 0;
            ds.ShortTalkCount = 0;
            ds.TerminatingAutoAtt = 0;
            ds.TerminatingVoiceMail = 0;
            ds.TerminatingAgent = 0;
            ds.TerminatingExtension = 0;
            ds.TotalTalk = 176;
            ds.TotalTTAbd = 0;
            ds.TotalTTAns = 10;
            ds.TotalTTInt = 0;
            ds.UnavailableCount = 0;

            // Fetched for testInterval and compared field by field with the expected DNIS values
            // above.
            DNISIntervalData x = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
            Helper.AssertDnisInterval(ds, x, "DNIS 1");


        }

    }
}
