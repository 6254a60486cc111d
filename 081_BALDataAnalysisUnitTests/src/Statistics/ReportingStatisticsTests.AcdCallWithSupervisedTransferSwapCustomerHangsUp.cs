/*
 * Plays a scripted stream of text records through InjectRecord, with three more through
 * InjectSmdrRecord, and checks live state between them and the statistics built from them at the
 * end. The scenario, as the checks show it, is this: agent 1 answers an ACD call from queue 1 and
 * holds it. Agent 1 then calls agent 2, and the two parties are swapped twice. Agent 1 ends in
 * Worktimer with TRANSFERRED_OUT, and both agents later log out. Records are processed strictly in
 * order, and each mid-stream check reads the state left by the records before it, so adding,
 * dropping or moving a record changes what later checks see. The testInterval set first is shared
 * by every interval lookup and every expected object at the end.
 */
using System;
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

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// NUnit ends the test at the first failing assertion, so a break early in the record
        /// stream hides every later state check and all of the statistics comparisons.
        /// </summary>
        [Test]
        public void AcdCallWithSupervisedTransferSwapCustomerHangsUp()
        {
            // The interval-data lookups at the end, and the expected objects built for comparison,
            // all take this same value, so the buckets being compared stay aligned only while it
            // is set once, here.
            testInterval = new DateTime(2017, 12, 07, 15, 15, 00 );
            UpdateParserDate();

            // Runs before any record is injected. The devices that the assertions read (agent1,
            // agent2, queue1, queue2, port1, trunk1, dnis1) and the callerName and callerNumber
            // values are not assigned in this method.
            BuildCommonConfiguration2();
            InjectRecord("40R15165020171207");
            // Six pairs of records follow. The two records in each pair have the same text, and
            // the pairs differ only in the identifiers in the second and third columns.
            InjectRecord("--d151800P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151800P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151800P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151800P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151800P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d151800P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e151800P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            // NOTE: Anything before 15:18:17 substantially goes past the 15 minute changes on the MiVB or MiVBOne.  You have to do a lot of fabrications to make tests pass because the device instances do not carry over between 15 minute increments.
            InjectRecord("--h1518181100   2100   0010.33.28.98:49532ServiceLogin    ");
            // The records from here to the first assertions have to leave both agents Available
            // with AGENT_NOT_PRESENT, with one idle member and no logged-out member in each queue.
            InjectRecord("--f1518181100   2100   0010.33.28.98:49532ServiceLogin    ");
            InjectRecord("70A1518181100   2100   00");
            InjectRecord("--y151817|92|2|49|1100-|221943580|3019|1300|13|2100|1100|1|");
            InjectRecord("--y151817|93|2|49|2100-|221907636|3019|1300|13|2100|1100|1|");
            InjectRecord("--y151817|95|1|50|1100-|221943580|3017|278|11|0|");
            InjectRecord("71Q1518201000000010000");
            InjectRecord("--y151817|96|1|50|2100-|221907636|3015|270|6|0|");
            InjectRecord("--y151817|97|2|52|2100-|0|3033|5|13|1|110||1|");
            InjectRecord("--y151817|98|2|52|2100-|221907636|3033|5|13|1|110||1|");
            InjectRecord("--y151817|99|2|52|2100-|221907636|3033|5|13|1|110||1|");
            InjectRecord("73K15182211000000100000000000");
            // This block has the same shape as the one above, with the identifiers ending in 1
            // instead of 0, and it brings the second agent to the same starting state.
            InjectRecord("--h1518241101   2101   0010.33.28.98:49532ServiceLogin    ");
            InjectRecord("--f1518241101   2101   0010.33.28.98:49532ServiceLogin    ");
            InjectRecord("74A1518241101   2101   00");
            InjectRecord("--y151824|01|2|49|1101-|221951020|3019|1300|13|2101|1101|1|");
            InjectRecord("--y151824|02|2|49|2101-|221921396|3019|1300|13|2101|1101|1|");
            InjectRecord("--y151824|04|1|50|1101-|221951020|3017|278|11|0|");
            InjectRecord("--y151824|05|1|50|2101-|221921396|3015|270|6|0|");
            InjectRecord("--y151824|06|2|52|2101-|0|3033|5|13|1|111||1|");
            InjectRecord("--y151825|07|2|52|2101-|221921396|3033|5|13|1|111||1|");
            InjectRecord("--y151825|08|2|52|2101-|221921396|3033|5|13|1|111||1|");
            InjectRecord("76K15182711100000100000000000");
            // These are the baseline checks before the call arrives. If either agent is not
            // Available here, every later state transition starts from the wrong place.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.AGENT_NOT_PRESENT, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.AGENT_NOT_PRESENT, "Agent 2");
            // Queue1's counters move with agent 1 and queue2's with agent 2. Each time one of
            // those agents changes state later on, the matching queue's Idle count drops to 0 or
            // returns to 1.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");
            InjectRecord("77Q1518281010000010000");
            // Ten records for one call identifier each carry a single XML element: the call id,
            // ANI, phone number, caller name, DNIS and their PF-prefixed forms. The last two
            // records are identical, so the checks that follow must hold with the duplicate
            // present.
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50AD15B08</GlobalCallId>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>4010</PFANI>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>4010</ANI>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PhoneNumber>4010</PhoneNumber>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Robin Examples</PFCALLERNAME>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Robin Examples</CallerName>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4100</PFDNIS>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4100</DNIS>");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            InjectRecord("--w151848G0     4100   AD2DB9A735A50AD15B08                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            InjectRecord("84T151852P100   2100   00");
            InjectRecord("--y151852|09|4|50|3100-|151833684|3030|357|10|2046|0|7|9204|4100|IVR Port 4100|3100||2045|7|9204|||||0|AD2DB9A735A50AD15B5E|||");
            InjectRecord("--y151852|10|1|49|2100-|221907636|3010|385|10|2046|7|9204|4100|IVR Port 4100|3100||2045|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A50AD15B5E|||7|9204|3100|Queue 3100|3100||0|");
            // At this point the call is already ringing at agent 1, but the caller's name and
            // number are still empty strings, and AgentNow shows the IVR port and queue1's
            // dialable instead of the caller. The numeric argument passed as 0 here becomes 1 in
            // the next inbox check.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "IVR Port 4100", port1.ID, queue1.Dialable, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, string.Empty, string.Empty, queue1.PKey, 0, false, "Agent1", "");
            InjectRecord("--y151852|11|4|53|3100-|151833684|3030|293|6|2046|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||2046|AD2DB9A735A50AD15B5E|||");
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B5E                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50AD15B5E</GlobalCallId>");
            // These records name the first call identifier as PrimaryGlobalCallId for a new
            // identifier, and that record is sent twice. The caller details only appear in the
            // checks after the next y record.
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B5E                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50AD15B08</PrimaryGlobalCallId>");
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B5E                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50AD15B08</PrimaryGlobalCallId>");
            InjectRecord("--y151853|12|1|49|2100-|221907636|3010|217|10|2046|7|9204|4010|Robin Examples|4100||2044|7|9204|4100|IVR Port 4100|4100||0|7|9204|||||0|4100|AD2DB9A735A50AD15B69|AD2DB9A735A50AD15B5E||7|9204|4100|IVR Port 4100|4100||0|");
            // Now AgentNow shows callerName and callerNumber with port1.ID, and the inbox item
            // keeps its Ringing state but gains the caller details.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, port1.ID, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ringing, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B69                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A50AD15B69</GlobalCallId>");
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B69                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A50AD15B08</PrimaryGlobalCallId>");
            InjectRecord("--w151852G0     4100   AD2DB9A735A50AD15B69                    <?xml version=\"1.0\" encoding=\"utf-16\"?><SecondaryGlobalCallId>AD2DB9A735A50AD15B5E</SecondaryGlobalCallId>");
            // The second argument is "1" for all three SMDR records in this test.
            InjectSmdrRecord(" 12/07 15:18:48  0000:00:05 T1111   0000 4010 4100                   4100           X P100                 000   4010                 4100               A0002246 A                                            ", "1");
            InjectRecord("88G151905P100   2100   00");
            // Answering moves agent 1 to TalkingExternal under AGENT_ACDWORK.
            Helper.AssertAgentState(agent1, AgentStates.TalkingExternal, AgentAvailableState.AGENT_ACDWORK, "Agent 1");
            InjectRecord("--y151905|13|1|49|2100-|221907636|3005|78|2|2046|7|9204|4010|Robin Examples|4100||2044|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A50AD15B69|||");
            // The item is ANSWERED, and queue1 moves its one member from Idle to ACD, even though
            // the assertion message says LoggedOut.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 LoggedOut");
            InjectRecord("98N1519402100   2100   00");
            // On hold, AgentNow is cleared to empty strings, but the inbox item keeps the external
            // caller and changes to HOLDING. AgentNow follows the active leg, while the inbox
            // keeps the original call.
            Helper.AssertAgentState(agent1, AgentStates.HoldingExternalFromTalk, AgentAvailableState.AGENT_ACDWORK, "Agent 1");
            InjectRecord("--y151940|14|1|50|2100-|221907636|3008|150|7|2046|AD2DB9A735A50AD15F18|AD2DB9A735A50AD15B69||4010|");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.HOLDING, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("--y151940|15|1|49|2101-|221921396|3010|197|10|2047|7|9204|2100|Agent 2100|2101||2046|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A50AD15F18|||7|9204|||2101||0|");
            // Agent 2's new ringing item carries the external caller's name and number and
            // queue1's PKey, not agent 1's identity. The consultation leg takes on the held call's
            // context.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 1");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ringing, agent2.Name, agent2.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent2", "");
            InjectRecord("--y151940|16|1|49|2100-|221907636|3003|32|1|2046|7|9204|2101|Agent 2101|2101||2047|7|9204|||2101||0|AD2DB9A735A50AD15F18|AD2DB9A735A50AD15B69||");
            // While agent 1 screens, AgentNow shows agent 2's label and ID. In the inbox item,
            // agent 2 fills the name and ID slots, and agent 1 fills the slots that held the
            // caller.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SCREENING, "Agent 2101", agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("06H1520072101   2101   00");
            // Agent 2's answer counts as TalkingInternal under AGENT_NONACDWORK, and queue2 moves
            // its member from Idle to NonACD rather than ACD.
            Helper.AssertAgentState(agent2, AgentStates.TalkingInternal, AgentAvailableState.AGENT_NONACDWORK, "Agent 2");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.NonACD.Count, "Queue2 LoggedOut");
            InjectRecord("--y152007|17|1|49|2101-|221921396|3005|78|2|2047|7|9204|2100|Agent 2100|2101||2046|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A50AD15F18|||");
            // Once agent 2 answers, its AgentNow and inbox show agent 1 as the other party,
            // replacing the external caller shown while ringing.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Agent 2100", agent1.ID, agent2.ID, "Agent 1");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent2", "");
            InjectRecord("--y152007|18|1|49|2100-|221907636|3005|73|2|2046|7|9204|2101|Agent 2101|2101||2047|7|9204|2101|Agent 2101|2101||2047|AD2DB9A735A50AD15F18|AD2DB9A735A50AD15B69||");
            InjectRecord("12O1520272100   2100   00");
            // This is the first swap: agent 1 goes back to TalkingExternal under AGENT_ACDWORK,
            // while the consultation call is held on agent 1's side.
            Helper.AssertAgentState(agent1, AgentStates.TalkingExternal, AgentAvailableState.AGENT_ACDWORK, "Agent 1");
            InjectRecord("--y152027|19|1|50|2101-|221921396|3007|133|5|2047|AD2DB9A735A50AD15F18|||2100|");
            // Agent 2 shows HoldingWITel, and its item shows HOLDING while agent 1 talks to the
            // customer.
            Helper.AssertAgentState(agent2, AgentStates.HoldingWITel, AgentAvailableState.AGENT_NONACDWORK, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.HOLDING, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent2", "");
            InjectRecord("--y152027|20|1|49|2100-|221907636|3011|226|2|2046|7|9204|4010|Robin Examples|4100||2044|7|9204|||||0|AD2DB9A735A50AD15B69|AD2DB9A735A50AD15F18||");
            // After the swap, agent 1's AgentNow and inbox item point back to the external caller
            // and port1.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, port1.ID, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("--y152100|21|1|50|2100-|221907636|3008|161|7|2046|AD2DB9A735A50AD1655E|AD2DB9A735A50AD15B69|||");
            // The second swap starts by clearing AgentNow, as the first hold did.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            InjectRecord("21O1521012100   2100   00");
            InjectRecord("--y152100|22|1|49|2100-|221907636|3011|234|2|2046|7|9204|2101|Agent 2101|||2047|7|9204|||||0|AD2DB9A735A50AD15F18|AD2DB9A735A50AD1655E||");
            // After swapping back, agent 1 is TalkingInternalWithHold under AGENT_NONACDWORK, and
            // agent 1's own name and ID now fill both the name slots and the caller slots of its
            // SCREENING item.
            Helper.AssertAgentState(agent1, AgentStates.TalkingInternalWithHold, AgentAvailableState.AGENT_NONACDWORK, "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SCREENING, agent1.Name, agent1.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("--y152100|23|1|49|2101-|221921396|3011|229|2|2047|7|9204|2100|Agent 2100|||2046|7|9204|||||0|AD2DB9A735A50AD15F18|||");
            // Agent 2's ANSWERED item now also lists agent 1 in both pairs of slots.
            Helper.AssertAgentState(agent2, AgentStates.TalkingInternal, AgentAvailableState.AGENT_NONACDWORK, "Agent 2");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent2", "");
            InjectSmdrRecord(" 12/07 15:19:05  0000:01:55 T1111   0012 P100 110 110                2100                                  000   4010                 4100               A0002249 A A0002246                                   ", "1");
            // Agent 1 enters Worktimer with TRANSFERRED_OUT, and agent 2 is released on its own
            // next record.
            InjectRecord("27L1521182100   2100   00");
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.TRANSFERRED_OUT, "Agent 1");
            InjectRecord("28J1521182101   2101   000");
            // Agent 2 returns to Available and queue2 to one Idle, so that queue ends the call
            // with no NonACD member.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.AGENT_NOT_PRESENT, "Agent 2");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 LoggedOut");
            // Agent 1's item stays in the inbox as TRANSFERRED_OUT during the work timer.
            // AgentNow, however, is already cleared.
            InjectRecord("--y152117|24|1|49|2100-|221907636|3001|10|6|2046|1|AD2DB9A735A50AD15F18|||");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.TRANSFERRED_OUT, agent1.Name, agent1.ID, agent1.Name, agent1.ID, queue1.PKey, 1, false, "Agent1", "");
            InjectRecord("--y152117|25|1|49|2101-|221921396|3001|5|6|2047|0|AD2DB9A735A50AD15F18|||");
            // Agent 2's inbox empties at once, unlike agent 1's, which only empties after a later
            // record.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            InjectSmdrRecord(" 12/07 15:20:07  0000:01:11 2100    0027 2101                      I 2101                                  000                                                                                                 ", "1");
            InjectRecord("--m1521492100   2100   00                                User Action");
            InjectRecord("36M1521492100   2100   00");
            // Leaving the work timer makes agent 1 Available, and queue1 shows one Idle and no
            // Worktimer member.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.AGENT_NOT_PRESENT, "Agent 1");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.Worktimer.Count, "Queue1 LoggedOut");
            InjectRecord("--y152149|26|1|50|2100-|221907636|3018|322|6|0|");
            // Agent 1's transferred item leaves the inbox only here, after the agent has already
            // become Available.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            // The records from here up to the final state checks take both agents through the same
            // sequence of record kinds, with agent 1's identifiers first, then agent 2's.
            InjectRecord("--h1522112100   2100   0010.33.28.98:49532ServiceLogin    ");
            InjectRecord("43B1522112100   2100   00");
            InjectRecord("--y152211|27|2|49|2100-|221907636|3019|1300|12|2100|1100|1|");
            InjectRecord("--y152211|29|2|49|1100-|221943580|3019|1300|12|2100|1100|1|");
            InjectRecord("--y152211|30|1|50|2100-|221907636|3017|278|11|0|");
            InjectRecord("--y152211|31|1|50|1100-|221943580|3015|270|6|0|");
            InjectRecord("--$152211       2100   00agentpc-01.hosts.example                -110");
            InjectRecord("44Q1522121000000000000");
            InjectRecord("46K15221411000000000000000000");
            InjectRecord("--h1522152101   2101   0010.33.28.98:49532ServiceLogin    ");
            InjectRecord("47B1522152101   2101   00");
            InjectRecord("--y152215|32|2|49|2101-|221921396|3019|1300|12|2101|1101|1|");
            InjectRecord("--y152215|34|2|49|1101-|221951020|3019|1300|12|2101|1101|1|");
            InjectRecord("--y152215|35|1|50|2101-|221921396|3017|278|11|0|");
            InjectRecord("--y152215|36|1|50|1101-|221951020|3015|270|6|0|");
            InjectRecord("48Q1522161010000000000");
            InjectRecord("--$152215       2101   00agentpc-01.hosts.example                -111");
            InjectRecord("50K15221911100000000000000000");
            // Both agents end LoggedOut with AGENT_SIGNEDOUT, and each queue moves its member from
            // Idle to LoggedOut.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.AGENT_SIGNEDOUT, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.AGENT_SIGNEDOUT, "Agent 2");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");

            //  Agent By Device
            AgentByDeviceIntervalData agentByDeviceIntervalData1 = ((AgentByDeviceDataMgr)agent1.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // The cast to AgentByDeviceDataMgr throws if GetData returns another type. The "as"
            // cast passes null to the helper if the interval data is not
            // AgentByDeviceIntervalData. Agent 1 is expected to have one ACD call of 115 seconds,
            // one hold of 47 and one work timer of 31 against queue1. The two swaps must not add a
            // second ACD or hold count.
            Helper.AssertAgentByDeviceInterval(new AgentByDeviceIntervalData(testInterval, queue1, agent1) { AcctCodeCount = 0, AcctCodeDuration = 0, ACDCount = 1, ACDDuration = 115, ACDTotalTTA = 0, ACDMaxTTA = 0, CallbackAnswered = 0, CallbackHandled = 0, CallbackQueuePegged = false, CallbackTotalTalkTime = 0, DNDCount = 0, DNDDuration = 0, HoldACDCount = 1, HoldACDDuration = 47, RequeueCount = 0, MKBCount = 0, MKBDuration = 0, Offered = 0, Rejected = 0, WTCount = 1, WTDuration = 31 }, agentByDeviceIntervalData1, "Agent 1 Queue 1");

            AgentByDeviceIntervalData agentByDeviceIntervalData2 = ((AgentByDeviceDataMgr)agent2.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // No properties are set on the expected object, so agent 2's queue1 interval must
            // match an untouched instance. This is despite agent 2 carrying queue1's PKey in its
            // inbox item during the consultation.
            Helper.AssertAgentByDeviceInterval(new AgentByDeviceIntervalData(testInterval, queue1, agent2), agentByDeviceIntervalData2, "Agent 2 Queue 1");

            //  Agent_Period
            VoiceAgentInterval voiceAgentInterval1 = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // The same 115 seconds appear as both ACDDuration and ExternalACDDuration. The
            // consultation shows up as agent 1's one internal outbound call, with
            // InternalOutDuration and OutDuration both 71, and ACDTimeToAns 12 matches the queue's
            // TotalTTAns.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, testInterval) { ACDCount = 1, ACDCountWithAccountCode = 0, ACDDuration = 115, ACDTimeToAns = 12, AbandonCount = 0, ConfCount = 0, ExternalACDCount = 1, ExternalACDDuration = 115, ExternalNonACDCount = 0, ExternalNonACDDuration = 0, ExternalOutCount = 0, ExternalOutDuration = 0, InboundAccountCodesCount = 0, InternalACDCount = 0, InternalACDDuration = 0, InternalNonACDCount = 0, InternalNonACDDuration = 0, InternalOutCount = 1, InternalOutDuration = 71, NonACDCount = 0, NonACDDuration = 0, OutCount = 1, OutDuration = 71, OutboundAccountCodesCount = 0, RequeueCount = 0, ShortOutCount = 0, TotalTTAbd = 0, TransInCount = 0, TransOutCount = 0 }, voiceAgentInterval1, "Agent 1");

            VoiceAgentInterval voiceAgentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Agent 2 sees the same call as one internal non-ACD call of 71 seconds, matching
            // agent 1's 71-second internal outbound call. NonACDCount and NonACDDuration repeat
            // the internal figures.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, testInterval) { ACDCount = 0, ACDCountWithAccountCode = 0, ACDDuration = 0, ACDTimeToAns = 0, AbandonCount = 0, ConfCount = 0, ExternalACDCount = 0, ExternalACDDuration = 0, ExternalNonACDCount = 0, ExternalNonACDDuration = 0, ExternalOutCount = 0, ExternalOutDuration = 0, InboundAccountCodesCount = 0, InternalACDCount = 0, InternalACDDuration = 0, InternalNonACDCount = 1, InternalNonACDDuration = 71, InternalOutCount = 0, InternalOutDuration = 0, NonACDCount = 1, NonACDDuration = 71, OutCount = 0, OutDuration = 0, OutboundAccountCodesCount = 0, RequeueCount = 0, ShortOutCount = 0, TotalTTAbd = 0, TransInCount = 0, TransOutCount = 0 }, voiceAgentInterval2, "Agent 2");

            //  Agent Shift
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals() { ACDCount = 1, ACDDuration = 69, AvgACDDuration = 69, DNDCount = 0, DNDDuration = 0, ExternalACDCount = 1, ExternalACDDuration = 115, ExternalNonACDCount = 0, ExternalNonACDDuration = 0, ExternalOutboundCount = 0, ExternalOutboundDuration = 0, HoldACDCount = 1, HoldACDDuration = 47, HoldNonACDCount = 0, HoldNonACDDuration = 0, HoldOutCount = 0, HoldOutDuration = 0, LastCreditedDuration = 0, LoggedInNotPresentDuration = 0, MKBCount = 0, MKBDuration = 0, NonACDCount = 0, NonACDDuration = 0, Occupancy = 147, OutCount = 0, OutDuration = 0, RequeueCount = 0, RingingACDCount = 0, RingingACDDuration = 0, ShiftDuration = 234, ShortACDCount = 0, WTCount = 1, WTDuration = 31 }, agent1.ShiftStats.ShiftDayTotals, "Agent 1");
            // Agent 2's NonACDDuration of 38 plus HoldNonACDDuration of 33 gives its Occupancy of
            // 71, which is the consultation's length. In agent 1's totals just above, ACDDuration
            // 69, HoldACDDuration 47 and WTDuration 31 add up to Occupancy 147, while
            // ExternalACDDuration there stays at the full 115.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals() { ACDCount = 0, ACDDuration = 0, AvgACDDuration = 0, DNDCount = 0, DNDDuration = 0, ExternalACDCount = 0, ExternalACDDuration = 0, ExternalNonACDCount = 0, ExternalNonACDDuration = 0, ExternalOutboundCount = 0, ExternalOutboundDuration = 0, HoldACDCount = 0, HoldACDDuration = 0, HoldNonACDCount = 0, HoldNonACDDuration = 33, HoldOutCount = 0, HoldOutDuration = 0, LastCreditedDuration = 0, LoggedInNotPresentDuration = 0, MKBCount = 0, MKBDuration = 0, NonACDCount = 1, NonACDDuration = 38, Occupancy = 71, OutCount = 0, OutDuration = 0, RequeueCount = 0, RingingACDCount = 0, RingingACDDuration = 0, ShiftDuration = 231, ShortACDCount = 0, WTCount = 0, WTDuration = 0 }, agent2.ShiftStats.ShiftDayTotals, "Agent 2");

            //  Agent_Queue
            AgentByQueueData agentByQueueData1 = (queue1).DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            // Queue1's per-agent entry repeats agent 1's period figures of 1 call, 115 seconds and
            // 12 seconds to answer.
            Helper.AssertAgentByQueue(new AgentByQueueData(agent1, queue1) { ACDCount = 1, ACDDuration = 115, ACDTimeToAns = 12, RequeueCount = 0 }, agentByQueueData1, "Queue 1 Agent 1");
            // Agent 2 must have no entry under queue1 at all. Its consultation call counts as
            // non-ACD, so it creates no agent-by-queue data.
            Assert.IsNull((queue1).DeviceByDeviceManager.GetData(agent2) as AgentByQueueData);

            //  Queue Totals
            Helper.AssertQueueTotals(new TestQueueTotalsData() { ASA_15Min = 12, ASA_60Min = 12, Abandoned_15Min = 0, Abandoned_60Min = 0, AbandonPercent = 0, AbandonedCount = 0, AbandonedPerc_15Min = 0, AbandonedPerc_60Min = 0, Ans1Count = 1, Ans1Percent = 100, Ans2Count = 0, Ans2Percent = 0, Ans3Count = 0, Ans3Percent = 0, Ans4Count = 0, Ans4Percent = 0, AnswerPercent = 100, AnswerPercent_15Min = 100, AnswerPercent_60Min = 100, Answered = 1, Answered_15Min = 1, Answered_60Min = 1, AverageAbandon = 0, AverageSpeedOfAnswer = 12, AvgAbn_15Min = 0, AvgAbn_60Min = 0, AvgIntf_15Min = 0, AvgIntf_60Min = 0, AvgTalkTime = 115, AvgTalk_15Min = 115, AvgTalk_60Min = 115, CurrentUnavailable = 0, DialOutOfQueue = 0, ExternalACDCount = 1, ExternalACDDuration = 115, InterflowAndAcdCount = 0, InterflowCount = 0, Interflowed_15Min = 0, Interflowed_60Min = 0, InternalACDCount = 0, InternalACDDuration = 0, Last15MinutesExternalACDCount = 1, Last15MinutesExternalACDDuration = 115, Last15MinutesInternalACDCount = 0, Last15MinutesInternalACDDuration = 0, Last15MinutesServiceCount = 0, LastHourExternalACDCount = 1, LastHourExternalACDDuration = 115, LastHourInternalACDCount = 0, LastHourInternalACDDuration = 0, LastHourServiceCount = 0, Offered = 1, Offered_15Min = 1, Offered_60Min = 1, ReQueued_15Min = 0, ReQueued_60Min = 0, RequeueCount = 0, ServiceCount = 0, ServicePercent = 0, ServicePercent_15Min = 0, ServicePercent_60Min = 0, ShortAbandonedCount = 0, ShortTalkCount = 0, TTAns_15Min = 12, TTAns_60Min = 12, TotalMkb = 0, TotalOccupancy = 235, TotalTTAbd = 0, TotalTTAns = 12, TotalTalk = 115, TotalUnavailable = 0, TotalWorktimer = 31, Unavailable_15Min = 0, Unavailable_60Min = 0 }, queue1.QueueTotals, "Queue 1");

            //  VoiceQueue_Period_History_Offered_CallFlow
            QueueByPeriodData queueByPeriodData1 = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            // The agent-split figures follow agent 1's shift totals: AnsACDByAgentDuration 69,
            // HoldACDByAgentDuration 47 and WkTimerByAgentDuration 31. TotalTalk and
            // ExternalACDDuration keep the full 115. In the queue totals above, ASA of 12 and
            // AvgTalkTime of 115 agree with one answered call, TotalTTAns 12 and TotalTalk 115.
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData() { ACDCount = 1, AbandonCount = 0, AnsACDByAgentCount = 1, AnsACDByAgentDuration = 69, AnsBy1Count = 1, AnsBy2Count = 0, AnsBy3Count = 0, AnsBy4Count = 0, AnsweredByNotAnAgentInDB = 0, CallbackAbandoned = 0, CallbackAnswered = 0, CallbackHandled = 0, CallbackMaxRetriesExceeded = 0, CallbackNew = 0, CallbackOffered = 0, CallbackRejected = 0, CallbackRequeued = 0, CallbackShortAbandon = 0, CallbackTotalTalkTime = 0, DNDCount = 0, DNDDuration = 0, ExternalACDCount = 1, ExternalACDDuration = 115, HoldACDByAgentCount = 1, HoldACDByAgentDuration = 47, InterflowCount = 0, InterflowDuration = 0, InternalACDCount = 0, InternalACDDuration = 0, LastAgentsAvailable = 0, LastCallsWaiting = 0, LastLongestWaiting = 0, MKBCount = 0, MKBDuration = 0, MaxAgents = 1, MaxCW = 0, MaxLW = 0, MinAgents = 0, NumberOfExtensionAnsweredDIDCalls = 0, NumberOfExtensionExternalOutboundCalls = 0, Offered = 1, Occupancy = 235, RequeueCount = 0, ServiceCount = 0, ShortAbandonCount = 0, ShortTalkCount = 0, TotalDurationSecsExtensionAnsweredDIDCalls = 0, TotalDurationSecsExtensionExternalOutboundCalls = 0, TotalTTAbd = 0, TotalTTAns = 12, TotalTTInt = 0, TotalTalk = 115, TransferredToAgentACDCount = 0, TransferredToAgentACDCountViaACDRT = 0, TransferredToAgentACDDuration = 0, TransferredToAgentHoldACDByAgentCount = 0, TransferredToAgentHoldACDByAgentDuration = 0, TransferredToNotAgentCount = 0, UnavailableCount = 0, WkTimerByAgentCount = 1, WkTimerByAgentDuration = 31 }, queueByPeriodData1, "Queue 1");


            //  VoiceTrunkByPeriodData
            VoiceTrunkByPeriodData voiceTrunkByPeriodData = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
            // The trunk sees the one ACD call with the same 115 seconds and 12 seconds to answer
            // as the queue. It also sees one non-ACD call of 5 seconds that no agent statistic
            // counts.
            Helper.AssertTrunkInterval(new VoiceTrunkByPeriodData(trunk1, testInterval) { AbandonCount = 0, ACDCount = 1, ACDDuration = 115, ACDTimeToAns = 12, BusyPeak1 = 120, NonACDCount = 1, NonACDDuration = 5, NonACDTimeToAns = 0, OutCount = 0, OutDuration = 0, TimeToAbd = 0 }, voiceTrunkByPeriodData, "Trunk 1");

            //  DNIS By Device
            QueueByDNISData queueByDNISData1 = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
            // The DNIS-by-queue figures match the queue's: one call offered and answered, 115
            // seconds of talk, and 12 seconds as both the total and the maximum time to answer.
            Helper.AssertDnisByQueue(new TestQueueByDNISData() { AbandonCount = 0, ACDCount = 1, ACDDuration = 115, ACDMaxTimeToAns = 12, InterflowCount = 0, MaxTimeToAbnd = 0, MaxTimeToInterflow = 0, Offered = 1, RequeueCount = 0, ServiceCount = 0, ShortAbandonCount = 0, TotalTTAbd = 0, TotalTTAns = 12, TotalTTInt = 0, UnavailableCount = 0 }, queueByDNISData1, "DNIS 1 Queue 1");

            //  DNIS_Period
            DNISIntervalData dnisIntervalData1 = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
            // On the DNIS side, ServiceCount is 1 while both queue views expect 0. IVROffered 1
            // and IVRTalk 5 count the IVR leg, which the queue figures leave out.
            Helper.AssertDnisInterval(new TestDNISIntervalData() { AbandonCount = 0, ACDCount = 1, AnsBy1Count = 1, AnsBy2Count = 0, AnsBy3Count = 0, AnsBy4Count = 0, InterflowCount = 0, IVROffered = 1, IVRTerminated = 0, IVRTalk = 5, MaxAgents = 0, MaxCW = 0, MaxLW = 0, MinAgents = 0, MKBCount = 0, MKBDuration = 0, NonACDCount = 0, NonACDTalk = 0, NonACDTTAns = 0, Occupancy = 0, Offered = 1, RequeueCount = 0, ServiceCount = 1, ShortACDCount = 0, ShortAbandonCount = 0, ShortTalkCount = 0, TerminatingAutoAtt = 0, TerminatingVoiceMail = 0, TerminatingAgent = 0, TerminatingExtension = 0, TotalTalk = 115, TotalTTAbd = 0, TotalTTAns = 12, TotalTTInt = 0, UnavailableCount = 0 }, dnisIntervalData1, "DNIS 1");
        }

    }
}
