/*
 * Plays a scripted stream of raw switch records through the reporting-statistics engine for one
 * call. An IVR leg hands the caller to agent 1, who holds the caller, consults agent 2 and swaps
 * between the two held parties several times before the transfer completes and both agents release
 * and log off. Records go in one at a time through InjectRecord, and live state (agent state,
 * queue buckets, inbox items, current-call details) is asserted right after the record that should
 * change it, so the order of injections is part of what is tested. Three SMDR records follow the
 * logoffs, and the closing block compares the accumulated agent, shift, queue, trunk and DNIS
 * statistics for one interval against full expected objects.
 */
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.UnitTests.Common;
using jaltaRen.Interfaces;
using System;
using jaltaRen.UnitTests.Common.TestDevices;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    using jaltaRen.UnitTests.Common;
    
    
    internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {

        /// <summary>
        /// Single end-to-end scenario. Every assertion depends on all records injected before it,
        /// so inserting, removing or reordering a record can change the expected values of later
        /// checks, not only the nearby ones.
        /// </summary>
        [Test]
        public void SupervisedTransferToAgentWithMultipleSwapHoldsCustomerHangsUp()
        {
            // testInterval is also the key used at the end to fetch the agent, queue, trunk and
            // DNIS interval buckets, so the final assertions read this same 09:00 period.
            testInterval = new DateTime(2017, 11, 17, 9, 0, 0);
            // Called right after testInterval changes and before any record is injected.
            UpdateParserDate();

            // Runs before the first record, since every later record and assertion refers to the
            // agent, queue, extension, DNIS and trunk fields.
            BuildCommonConfiguration2();
            // First record of the stream; all record handling and assertions follow it.
            InjectRecord("04R09070020171117"); // Voice Dump 09-07-2017

            // Queue Query & Removal
            InjectRecord("--d090807P002   3001   10.47.45.25     system          Query Queue Request");
            // Each queue gets a query request followed by a removal record for the same path; the
            // pairs repeat for every queue the scenario touches.
            InjectRecord("--e090807P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d090807P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e090807P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d090807P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e090807P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d090807P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e090807P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d090807P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e090807P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            // The last pair has the same request/removal shape as the ones above it.
            InjectRecord("--d090807P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e090807P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");

            // Queue Logon
            InjectRecord("--y090926|44|1|50|1100-|224890196|3015|270|6|0|");
            // Second queue logon, same shape as the one before it but for the other path.
            InjectRecord("--y090937|45|1|50|1101-|224893916|3015|270|6|0|");

            // Agent Logon to queue 2100
            InjectRecord("52A0910091100   2100   00");

            // Call from 4010 to DNIS 4100
            InjectRecord("--y091009|46|2|49|1100-|224890196|3019|1300|13|2100|1100|1|"); // DNIS Queue Transfer Enter to Full
            // This record and the one above share the same event type and differ only in the
            // device they report on.
            InjectRecord("--y091009|47|2|49|2100-|224847012|3019|1300|13|2100|1100|1|"); // DNIS Queue Transfer Enter to Full
            // Update for the DNIS-side device, paired with the queue update on the next line.
            InjectRecord("--y091009|49|1|50|1100-|224890196|3017|278|11|0|"); // DNIS Queue Update
            InjectRecord("--y091009|50|1|50|2100-|224847012|3015|270|6|0|"); // Queue Update
            // This CDR record is injected twice in a row; the checks that follow expect single
            // entries, so a repeated record must not add a second item or count.
            InjectRecord("--y091009|51|2|52|2100-|224847012|3033|5|13|1|110||1|"); // CDR Data
            // An exact repeat of the previous line.
            InjectRecord("--y091009|52|2|52|2100-|224847012|3033|5|13|1|110||1|"); // CDR Data Duplicate
            // Closes this block of queue records before the second agent's logon sequence.
            InjectRecord("53Q0910101000000010000");

            // Agent Logon to queue 2101
            InjectRecord("55K09101211000000100000000000");

            // Agent Logon to queue 2101
            InjectRecord("58A0910211101   2101   00");

            // Call from 4010 to DNIS 1100
            InjectRecord("--y091020|53|2|49|1101-|224893916|3019|1300|13|2101|1101|1|"); // DNIS Queue Transfer Enter to Full
            // Same sequence as the first agent's block, repeated for the second queue and agent
            // device.
            InjectRecord("--y091020|54|2|49|2101-|224850612|3019|1300|13|2101|1101|1|"); // DNIS Queue Transfer Enter to Full
            InjectRecord("--y091020|56|1|50|1101-|224893916|3017|278|11|0|"); // DNIS Queue Update
            InjectRecord("--y091020|57|1|50|2101-|224850612|3015|270|6|0|"); // Queue Update
            // As in the first block, this CDR record is sent twice.
            InjectRecord("--y091020|58|2|52|2101-|224850612|3033|5|13|1|111||1|");  // CDR Data
            // An exact repeat of the previous line.
            InjectRecord("--y091020|59|2|52|2101-|224850612|3033|5|13|1|111||1|");  // CDR Data Duplicate
            // Even after the logon records, both agents are still expected as Available with
            // NotLoggedIn as the sub-state at this point.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.NotLoggedIn, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.NotLoggedIn, "Agent 2");
            // Each queue is expected to hold exactly one idle agent and none logged out, which
            // also shows the repeated CDR records did not double anything.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");
            // The agent and queue records that follow the logon state checks; no assertion reads
            // their effect directly.
            InjectRecord("59K09102111100000100000000000");
            // Last record before the call itself begins.
            InjectRecord("60Q0910221010000010000");

            // The next eight records attach call data to the first global call id, one XML element
            // per record (call id, ANI variants, caller name variants, DNIS variants).
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A508BB46F0</GlobalCallId>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>4010</PFANI>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>4010</ANI>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PhoneNumber>4010</PhoneNumber>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Jordan Avery</PFCALLERNAME>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Jordan Avery</CallerName>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4100</PFDNIS>");
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4100</DNIS>");

            // An empty PrimaryGlobalCallId element is sent for the first call id twice, marking
            // that call as the first in its chain.
            InjectRecord("--w091058G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            InjectRecord("--w091059G0     4100   AD2DB9A735A508BB46F0                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            // The first call offered on the IVR path toward the agent device.
            InjectRecord("72T091104P100   2100   00");
            // A second global call id appears here; the next records link it back to the first id
            // through PrimaryGlobalCallId.
            InjectRecord("--w091104G0     4100   AD2DB9A735A508BB476C                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A508BB476C</GlobalCallId>");
            // Links the second call id to the first as its primary.
            InjectRecord("--w091104G0     4100   AD2DB9A735A508BB476C                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A508BB46F0</PrimaryGlobalCallId>");

            // Repeats the previous record exactly; the link must still resolve to one call chain.
            InjectRecord("--w091104G0     4100   AD2DB9A735A508BB476C                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A508BB46F0</PrimaryGlobalCallId>");

            // IVR-side CDR for the second call id, sent before the agent-side record that offers
            // the call.
            InjectRecord("--y091103|60|4|50|3100-|146642612|3030|357|10|1067|0|7|9204|4100|IVR Port 4100|3100||1066|7|9204|||||0|AD2DB9A735A508BB476C|||");
            // IVR to Agent Transfer Answered
            // from 3103 here:  3100	1 0 	IVR Port 4100			1067	7 9204	0 0	IVR Port 4100					AD2DB9A735A508BB476C							1	4100			
            InjectRecord("--y091103|61|1|49|2100-|224847012|3010|385|10|1067|7|9204|4100|IVR Port 4100|3100||1066|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A508BB476C|||7|9204|3100|Queue 3100|3100||0|");

            // The IVR-to-agent offer produces exactly one inbox item for agent 1.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");

            // While only offered, the item has state Offered, caller name and number, queue1 as
            // its queue, and 0 as the counter argument; the counter becomes 1 once the call is
            // accepted.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Offered, agent1.Name, agent1.ID, callerName, callerNumber,
                queue1.PKey, 0, false, "Agent 1");
            // No transfer or hold fields are set yet and the trailing chain string is null; it is
            // built up as the call passes between parties.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");
            // During the offer the current-call details show the IVR port name instead of the
            // caller, together with the DNIS and the dialable queue.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "IVR Port 4100", dnis1.ID, queue1.Dialable, "Agent 1");

            // IVR transfer to Agent (Supervised Cancel)
            InjectRecord("--y091103|62|4|53|3100-|146642612|3030|293|6|1067|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||1067|AD2DB9A735A508BB476C|||");
            // DB Update from IVR :   3103	0 0 	Agent Group 110				7 9204	110 Agent Group 110	3103			0	3103	AD2DB9A735A508BB46F0					1067
            // And AD2DB9A735A508BB476C blank!
            // from 3100 here:  3100	4 0 	Agent Group 110				7 9204	110 Agent Group 110					7 9204	2100 Agent 2100					1067	AD2DB9A735A508BB476C							
            InjectRecord("--y091105|63|1|49|2100-|224847012|3010|217|10|1067|7|9204|4010|Jordan Avery|4100||1065|7|9204|4100|IVR Port 4100|4100||0|7|9204|||||0|4100|AD2DB9A735A508BB478A|AD2DB9A735A508BB476C||7|9204|4100|IVR Port 4100|4100||0|");
            // One New CDR with incoming call's ID, etc.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");

            // Agent 1 Supervised, xfer call data to get new gcid created
            InjectRecord("--w091105G0     4100   AD2DB9A735A508BB478A                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A508BB478A</GlobalCallId>");
            // A third call id is introduced with the first id as primary and the second as
            // secondary, tying the supervised transfer leg to both earlier legs.
            InjectRecord("--w091105G0     4100   AD2DB9A735A508BB478A                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A508BB46F0</PrimaryGlobalCallId>");
            // Must follow the primary-id record for the same call id so the chain covers all three
            // ids.
            InjectRecord("--w091105G0     4100   AD2DB9A735A508BB478A                    <?xml version=\"1.0\" encoding=\"utf-16\"?><SecondaryGlobalCallId>AD2DB9A735A508BB476C</SecondaryGlobalCallId>");

            // Agent 1 now shows as having ACD Call
            InjectRecord("75G091116P100   2100   00");
            // The state record moves agent 1 into ACD, and the queue1 buckets move one agent from
            // Idle to ACD.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.Available, "Agent 1");
            // Idle drops from 1 to 0 as the same agent is counted under ACD.
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            // One agent in the ACD bucket, matching the idle agent that left.
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD");

            // Agent-side CDR that marks the call as answered by agent 1.
            InjectRecord("--y091115|64|1|49|2100-|224847012|3005|78|2|1067|7|9204|4010|Jordan Avery|4100||1065|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A508BB478A|||");
            // CDR Data: Deposit to DNIS 4100, Xfer from 2100 to 4100 via 3103
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 1");
            // Once accepted, the chain string starts as agent1.ID followed by callerNumber, each
            // ending in "|"; later parties are appended in the same way.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, agent1.ID + "|" + callerNumber + "|", "Agent 1");
            // New CDR
            InjectRecord("85N0911492100   2100   00");
            // The hold record sets agent 1 to ACDHold while the sub-state stays Available.
            Helper.AssertAgentState(agent1, AgentStates.ACDHold, AgentAvailableState.Available, "Agent 1");
            // Held for consult
            InjectRecord("--y091149|65|1|50|2100-|224847012|3008|150|7|1067|AD2DB9A735A508BB4AEE|AD2DB9A735A508BB478A||");
            // Call Deposit to Agent Group 110 (CDR)

            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.OnHold, agent1.Name, agent1.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 1");
            // On hold the item becomes OnHold, and the hold field now carries agent1.ID, the agent
            // who placed the hold.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, agent1.ID, false, agent1.ID + "|" + callerNumber + "|", "Agent 1");
            // While the caller is held, agent 1's current-call details are cleared to empty
            // strings.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");

            // 091149	1	49	59484	2101-	224850612	3010	197	10	1068	7	9204	2100	Agent 2100					30	2101			1067	7	9204					30	2101				0	2101	AD2DB9A735A508BB4AEE							7	9204							30	2101				0	
            InjectRecord("--y091149|66|1|49|2101-|224850612|3010|197|10|1068|7|9204|2100|Agent 2100|2101||1067|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A508BB4AEE|||7|9204|||2101||0|");

            // The consult leg gives agent 2 exactly one inbox item.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");

            // Agent 2's offered item still carries queue1.PKey, the queue of the original call,
            // and the counter argument 1 carried over from agent 1's accepted call.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Offered, agent2.Name, agent2.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 2");
            // Agent 2's item records agent 1 and extension 1 as the transferring party and
            // agent1.ID as the holder; its chain string has no trailing "|" yet.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber, "Agent 2");
            // During the offer, agent 2's current-call details show the original caller, with
            // agent2.ID in the last field.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 2");


            // New CDR 6C
            InjectRecord("--y091149|67|1|49|2100-|224847012|3003|32|1|1067|7|9204|2101|Agent 2101|2101||1068|7|9204|||2101||0|AD2DB9A735A508BB4AEE|AD2DB9A735A508BB478A||");

            // New CDR in UI PFHLD: Agent 2101
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            // Agent 2101  Logged into 2101
            InjectRecord("87H0911562101   2101   00");
            // The consult leg puts agent 2 in NonACD with ExternalCall as the sub-state, not ACD.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.ExternalCall, "Agent 2");
            // In queue2 the agent leaves Idle and is counted under NonACD instead.
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            // Exactly one NonACD agent in queue2, the consulted agent.
            Assert.AreEqual(1, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");




            // Supervised transfer Agent 1 to Agent 2
            // 091155	1	49	59505	2101-	224850612	3005	78	2	1068	7	9204	2100	Agent 2100	2101		0	1067	7	9204	2101	Agent 2101	2101		0				0	AD2DB9A735A508BB4AEE							
            InjectRecord("--y091155|68|1|49|2101-|224850612|3005|78|2|1068|7|9204|2100|Agent 2100|2101||1067|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A508BB4AEE|||");
            // After the consult is answered, agent 2's item is ACCEPTED and shows agent 1, not the
            // caller, as the other party.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACCEPTED, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 2");
            // Accepting the consult appends agent2.ID to the chain, giving
            // agent1.ID|callerNumber|agent2.ID|.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Agent 2's current-call details now name agent 1's device and ID.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Agent 2100", agent1.ID, agent2.ID, "Agent 2");

            // Matching CDR from agent 1's side of the consult.
            InjectRecord("--y091155|69|1|49|2100-|224847012|3005|73|2|1067|7|9204|2101|Agent 2101|2101||1068|7|9204|2101|Agent 2101|2101||1068|AD2DB9A735A508BB4AEE|AD2DB9A735A508BB478A||");

            // Agent 1's item becomes Dialing and now names agent 2 in the first name/ID pair and
            // agent 1 in the second, mirroring agent 2's item.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Dialing, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 1");
            // Agent 1's item picks up the same transfer fields and the same three-part chain as
            // agent 2's item.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 1");

            // CDR deposit to Agent 1
            InjectRecord("94O0912172100   2100   00");
            // First swap: agent 1 returns to ACD as the consult party is put on hold.
            Helper.AssertAgentState(agent1, AgentStates.ACD, AgentAvailableState.Available, "Agent 1");
            // Held Agent 2
            InjectRecord("--y091216|70|1|50|2101-|224850612|3007|133|5|1068|AD2DB9A735A508BB4AEE|||");
            // Each swap flips the two items: agent 2's goes OnHold while agent 1's returns to
            // ACCEPTED with the caller.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.OnHold, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 2");
            // The chain string and transfer fields stay unchanged across the swap; only state and
            // names change.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Agent 2 is now OnHold while the sub-state stays ExternalCall.
            Helper.AssertAgentState(agent2, AgentStates.OnHold, AgentAvailableState.ExternalCall, "Agent 2");
            // Agent 2 held, active call transfers to 2100
            InjectRecord("--y091216|71|1|49|2100-|224847012|3011|226|2|1067|7|9204|4010|Jordan Avery|4100||1065|7|9204|||||0|AD2DB9A735A508BB478A|AD2DB9A735A508BB4AEE||");
            // Agent 1's item is back to ACCEPTED with the caller's name and number as the other
            // party.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 1");
            // The transfer fields are not reset when agent 1 returns to the caller.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 1");
            // Current-call details go back to the caller and DNIS, the same values as before the
            // first hold.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");

            // CDR deposit
            InjectRecord("98O0912292100   2100   00");
            // New CDR 7 G, post hold... Call Queued to 2100??
            // 	091229	1	49	59777	2100-	224847012	3011	226	2	1067	7	9204	2101	Agent 2101					0	1068	7	9204					0	2101				AD2DB9A735A508BB4AEE							
            InjectRecord("--y091229|72|1|49|2100-|224847012|3011|226|2|1067|7|9204|2101|Agent 2101|||1068|7|9204|||||0|AD2DB9A735A508BB4AEE|AD2DB9A735A508BB478A||");
            // Second swap, back to the consult: agent 1's item returns to Dialing, naming agent 2.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Dialing, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 1");
            // Identical to the client info before the swap, which shows the swaps do not touch the
            // chain.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 1");
            // With the caller held again, agent 1's current-call details name agent 2's device,
            // with an empty third field.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            // New CDR 78G, Agent 2
            InjectRecord("--y091229|73|1|49|2101-|224850612|3011|229|2|1068|7|9204|2100|Agent 2100|2101||1067|7|9204|||||0|AD2DB9A735A508BB4AEE|||");
            // Agent 2's item leaves OnHold and is ACCEPTED again with agent 1 as the other party.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACCEPTED, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 2");
            // Agent 2's client info is unchanged by the swap.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Coming off hold returns agent 2 from OnHold to NonACD.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.ExternalCall, "Agent 2");
            //Held to 2100 -- Agent 2101 New CDR 72G
            //091257	1	49	59869	2101-	224850612	3011	229	2	1068	7	9204	2100	Agent 2100	2101		0	1067	7	9204					0	2100				
            InjectRecord("03O0912472100   2100   00");


            // Third swap: agent 2 is held again using the same hold record shape as the first
            // swap.
            InjectRecord("--y091246|74|1|50|2101-|224850612|3007|133|5|1068|AD2DB9A735A508BB4AEE|||");
            // Same expected item as after the first swap; repeated swaps must give the same result
            // each time.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.OnHold, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 2");
            // Client info still unchanged after the repeated hold.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Agent 2 again OnHold with ExternalCall kept.
            Helper.AssertAgentState(agent2, AgentStates.OnHold, AgentAvailableState.ExternalCall, "Agent 2");

            //Now call back to original caller to consult
            InjectRecord("--y091246|75|1|49|2100-|224847012|3011|226|2|1067|7|9204|4010|Jordan Avery|4100||1065|7|9204|||||0|AD2DB9A735A508BB478A|AD2DB9A735A508BB4AEE||");
            // Agent 1 back with the caller, matching the state after the first swap.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACCEPTED, agent1.Name, agent1.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 1");
            // Transfer fields and chain are still unchanged.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 1");
            // Current-call details return to the caller and DNIS once more.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");

            //Agent 1 gets new CDR post-hold
            InjectRecord("07O0912582100   2100   00");
            // 	091257	1	49	60037	2100-	224847012	3011	226	2	1067	7	9204	2101	Agent 2101					0	1068	7	9204					0	2101				AD2DB9A735A508BB4AEE							
            InjectRecord("--y091257|76|1|49|2100-|224847012|3011|226|2|1067|7|9204|2101|Agent 2101|||1068|7|9204|||||0|AD2DB9A735A508BB4AEE|AD2DB9A735A508BB478A||");
            // Fourth swap: agent 1 holds the caller again and the item is Dialing toward agent 2.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Dialing, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 1");
            // Client info unchanged by the fourth swap as well.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 1");
            // Current-call details again name agent 2's device while the caller is held.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            // New CDR: Consult to Agent 2100
            InjectRecord("--y091257|77|1|49|2101-|224850612|3011|229|2|1068|7|9204|2100|Agent 2100|2101||1067|7|9204|||||0|AD2DB9A735A508BB4AEE|||");
            // Agent 2 is active on the consult again, item ACCEPTED.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACCEPTED, agent2.Name, agent2.ID, agent1.Name, agent1.ID,
                queue1.PKey, 1, false, "Agent 2");
            // Agent 2's client info is unchanged through all swaps.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, agent1.ID + "|" + callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Agent 2 returns to NonACD for the last time before the transfer completes.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.ExternalCall, "Agent 2");

            // Completing the transfer moves agent 2 from NonACD to ACD in queue2.
            InjectRecord("09G091303P100   2101   00");
            // Agent 2 is now ACD with Available as the sub-state, the same pair agent 1 had while
            // on the call.
            Helper.AssertAgentState(agent2, AgentStates.ACD, AgentAvailableState.Available, "Agent 2");
            // The NonACD count drops to 0 as the same agent moves to the ACD bucket.
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");
            // One ACD agent in queue2 after the handover.
            Assert.AreEqual(1, queue2.QueueNow.ACD.Count, "Queue2 ACD");

            //091302	1	50	60157	2100-	224847012	3012	238	6	1067	1	AD2DB9A735A508BB50A8	AD2DB9A735A508BB478A	AD2DB9A735A508BB4AEE	
            InjectRecord("10L0913032100   2100   00");
            // Agent 1 drops off the call and enters after-call work, shown as OnWorkTimer with ACW
            // as the sub-state.
            Helper.AssertAgentState(agent1, AgentStates.OnWorkTimer, AgentAvailableState.ACW, "Agent 1");
            // Queue1 moves agent 1 from the ACD bucket to the Worktimer bucket.
            Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            // Exactly one agent in queue1's Worktimer bucket.
            Assert.AreEqual(1, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");
            // Release CDR for agent 1, naming all three call ids.
            InjectRecord("--y091302|78|1|50|2100-|224847012|3012|238|6|1067|1|AD2DB9A735A508BB50A8|AD2DB9A735A508BB478A|AD2DB9A735A508BB4AEE|");
            // Agent 1's item is Released and shows agent 2 with the caller's name and number.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Released, agent2.Name, agent2.ID, callerName, callerNumber,
                queue1.PKey, 1, false, "Agent 1");
            // On release, the hold field goes to null and the leading agent1.ID drops from the
            // chain, leaving callerNumber|agent2.ID|.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, callerNumber + "|" + agent2.ID + "|", "Agent 1");
            // Current-call details are cleared for the released agent.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // Agent-side CDR that makes agent 2 the owner of the caller's call.
            InjectRecord("--y091302|79|1|49|2101-|224850612|3005|97|2|1068|7|9204|4010|Jordan Avery|4100||1065|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A508BB50A8|AD2DB9A735A508BB4AEE||");

            // After the handover, agent 2's item names the DNIS as the source and the caller as
            // the other party, and the counter argument rises from 1 to 2.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACCEPTED, dnis1.Name, dnis1.ID, callerName, callerNumber,
                queue1.PKey, 2, false, "Agent 2");
            // Agent 2's item also loses the hold field and agent1.ID from the front of the chain.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, callerNumber + "|" + agent2.ID + "|", "Agent 2");
            // Agent 2's current-call details now show the caller and the DNIS, as agent 1's did
            // before.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 2");

            // Agent 2101 can now release to the call again
            InjectRecord("--m0913332100   2100   00                                User Action");
            // The paired user-action record above and this state record come before the idle
            // checks that follow.
            InjectRecord("19M0913332100   2100   00"); // sets agent idle

            // Agent 1 Idle to end queue query, set last timestamp
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            // Agent 1 leaves the Worktimer bucket as queue1 counts it idle again.
            Assert.AreEqual(0, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");
            // Queue update for agent 1's device; only after it is the inbox expected empty.
            InjectRecord("--y091333|80|1|50|2100-|224847012|3018|322|6|0|");
            // The released item is removed, leaving agent 1 with no inbox items.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            // Agent 1 ends in the same Available/NotLoggedIn state it had before the call.
            Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.NotLoggedIn, "Agent 1");

            // The same after-call sequence as for agent 1 begins for agent 2.
            InjectRecord("20L0913342101   2101   00");
            // Agent 2 enters after-call work: OnWorkTimer with ACW as the sub-state.
            Helper.AssertAgentState(agent2, AgentStates.OnWorkTimer, AgentAvailableState.ACW, "Agent 2");
            // Queue2 moves agent 2 from ACD to Worktimer.
            Assert.AreEqual(0, queue2.QueueNow.ACD.Count, "Queue2 ACD");
            // Exactly one agent in queue2's Worktimer bucket.
            Assert.AreEqual(1, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");

            // Release CDR for agent 2, naming only the last call id.
            InjectRecord("--y091333|81|1|49|2101-|224850612|3001|5|6|1068|1|AD2DB9A735A508BB50A8|||");
            // Agent 2's item is Released and keeps the DNIS as source and the counter argument 2.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Released, dnis1.Name, dnis1.ID, callerName, callerNumber,
                queue1.PKey, 2, false, "Agent 2");
            // On release the chain is cut to callerNumber followed by "|", dropping agent2.ID as
            // well.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, callerNumber + "|", "Agent 2");
            // Agent 2's current-call details are cleared on release.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");

            // Same user-action and state record pair used for agent 1's return to idle.
            InjectRecord("--m0914042101   2101   00                                User Action");
            // Must precede the queue2 idle checks below.
            InjectRecord("29M0914042101   2101   00");
            // Sets agent idle

            // Agent 2101 Idle to end Queue 2 Worktimer query, set last ts
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            // Agent 2 is no longer counted in the Worktimer bucket.
            Assert.AreEqual(0, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");
            // After this queue update agent 2's inbox is expected empty.
            InjectRecord("--y091404|82|1|50|2101-|224850612|3018|322|6|0|");
            // The released item is gone, leaving no inbox items for agent 2.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent1 Inbox Items");
            // Agent 2 ends in Available/NotLoggedIn, the same state it started in.
            Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.NotLoggedIn, "Agent 2");

            // Logoffs before ending consult

            InjectRecord("37B0914352101   2101   00");
            // Logoff records for agent 2's device and queue, followed by CDR updates for both.
            InjectRecord("--y091434|83|2|49|2101-|224850612|3019|1300|12|2101|1101|1|");  // CDR Data
            // Same record shape as the line before, for the paired device.
            InjectRecord("--y091434|85|2|49|1101-|224893916|3019|1300|12|2101|1101|1|");  // CDR Data
            // Update for the agent device during logoff.
            InjectRecord("--y091434|86|1|50|2101-|224850612|3017|278|11|0|");  // CDR Data
            // Update for the paired device during logoff.
            InjectRecord("--y091434|87|1|50|1101-|224893916|3015|270|6|0|");  // CDR Data
            // Logoff-side record for agent 2's device.
            InjectRecord("--$091435       2101   00testhost-pc1.lab.example                -111");
            // State record that follows agent 2's logoff.
            InjectRecord("39K09143711100000000000000000");
            // Last CDR update of agent 2's logoff block.
            InjectRecord("--y091437|88|1|50|1101-|224893916|3017|278|11|0|");  // CDR Data

            // Closes agent 2's logoff block.
            InjectRecord("40Q0914381010000000000");

            // Agent 1's logoff repeats the same sequence used for agent 2.
            InjectRecord("41B0914402100   2100   00");
            // Same record shape as the first CDR in agent 2's logoff block.
            InjectRecord("--y091439|89|2|49|2100-|224847012|3019|1300|12|2100|1100|1|");  // CDR Data
            // Same record shape as the line before, for the paired device.
            InjectRecord("--y091439|91|2|49|1100-|224890196|3019|1300|12|2100|1100|1|");  // CDR Data
            // Update for the agent device during logoff.
            InjectRecord("--y091439|92|1|50|2100-|224847012|3017|278|11|0|");  // CDR Data
            // Update for the paired device during logoff.
            InjectRecord("--y091439|93|1|50|1100-|224890196|3015|270|6|0|");  // CDR Data
            // Logoff-side record for agent 1's device.
            InjectRecord("--$091440       2100   00testhost-pc1.lab.example                -110");
            // State record that follows agent 1's logoff.
            InjectRecord("43K09144011000000000000000000");
            // Closes agent 1's logoff block.
            InjectRecord("44Q0914421000000000000");
            // Last real-time record; the SMDR records come next.
            InjectRecord("--y091442|94|1|50|1100-|224890196|3017|278|11|0|");  // CDR Data

            // Add SMDR records
            // At 9:10:59, Caller calls 4100
            InjectSmdrRecord(" 11/17 09:10:59  0000:00:07 T1111   0001 4010 4100                   4100           X P100                 000   4010                 4100               A0001161 A                                            ", "1");
            // At 9:11:56, Xfer to 2101
            InjectSmdrRecord(" 11/17 09:11:56  0000:01:07 2100    0007 2101                      I 2101           T T1111                000                                                                                                 ", "1");
            // At 9:11:16, Queue to 2100 
            InjectSmdrRecord(" 11/17 09:11:16  0000:02:18 T1111   0010 P100 110 110                2100           T 2101                 000   4010                 4100               A0001164 A A0001161                                   ", "1");

            // All statistics below are checked only after the three SMDR records are in. Their
            // durations line up with the expected figures: 00:07 with the 7-second IVR and trunk
            // non-ACD values, 01:07 with the 67-second transfer values, and 02:18 with the
            // 138-second ACD talk values.
            VoiceAgentInterval agentInterval1 = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Agent 1 is credited with one external ACD call of 138 seconds and one 10-second
            // answer time, plus one internal outbound call of 67 seconds counted as its single
            // transfer out.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, testInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 138,
                ACDTimeToAns = 10,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 138,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 1,
                InternalOutDuration = 67,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 67,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 1
            }, agentInterval1, "Agent 1");

            // Fetched with the same testInterval key as agent 1.
            VoiceAgentInterval agentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Agent 2 has no ACD call in its interval; the transferred call counts as one internal
            // non-ACD call of 67 seconds, with one transfer in and one transfer out.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, testInterval)
            {
                ACDCount = 0,
                ACDCountWithAccountCode = 0,
                ACDDuration = 0,
                ACDTimeToAns = 0,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 0,
                ExternalACDDuration = 0,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,
                InboundAccountCodesCount = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 1,
                InternalNonACDDuration = 67,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 67,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 1,
                TransOutCount = 1
            }, agentInterval2, "Agent 2");

            // Shift totals for agent 1 count one ACD call of 56 seconds, so AvgACDDuration is 56 /
            // 1 = 56.00, plus one 51-second ACD hold and one 30-second work timer.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 1,
                ACDDuration = 56,
                AvgACDDuration = 56.00,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 138,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 1,
                HoldACDDuration = 51,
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
                Occupancy = 137,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 271,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 30
            }, agent1.ShiftStats.ShiftDayTotals, "Agent 1");

            // For agent 2, AvgACDDuration is 31 / 1 = 31.00; the 43 seconds of non-ACD time and
            // the 24 seconds of non-ACD hold come from the consult leg, and its work timer is also
            // 30 seconds.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals()
            {
                ACDCount = 1,
                ACDDuration = 31,
                AvgACDDuration = 31.00,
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
                HoldNonACDDuration = 24,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 43,
                Occupancy = 128,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 254,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 30
            }, agent2.ShiftStats.ShiftDayTotals, "Agent 2");



            // GetData is read through an "as" cast, so an absent or differently typed record gives
            // null instead of a value.
            AgentByQueueData a1q1ByDev = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            // Agent 1's by-queue row in queue1 carries the full 138-second call and the 10-second
            // answer time.
            Helper.AssertAgentByQueue(new AgentByQueueData(agent1, queue1)
            {
                ACDCount = 1,
                ACDDuration = 138,
                ACDTimeToAns = 10,
                RequeueCount = 0
            }, a1q1ByDev, "Queue 1 Agent 1");

            // No agent-by-queue row is expected for agent 2 in queue1, even though agent 2's inbox
            // item carried queue1.PKey.
            Assert.IsNull(queue1.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData, "Queue 1 Agent 2");
            // Agent 2 has no agent-by-queue row in queue2 either, since its share of the call
            // never entered queue2 as ACD statistics.
            Assert.IsNull(queue2.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData, "Queue 2 Agent 2");

            // With one offered and one answered call, the averages equal the totals:
            // AverageSpeedOfAnswer 10 = 10 / 1 and AvgTalkTime 138 = 138 / 1. Ans1Percent and
            // AnswerPercent are 1 of 1 = 100. TotalOccupancy 265 = 137 + 128 from the two agents'
            // shift totals, and TotalWorktimer 60 = 30 + 30.
            Helper.AssertQueueTotals(new TestQueueTotalsData()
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
                AvgTalkTime = 138,
                AvgTalk_15Min = 138,
                AvgTalk_60Min = 138,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 138,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                Last15MinutesExternalACDCount = 1,
                Last15MinutesExternalACDDuration = 138,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 0,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 1,
                LastHourExternalACDDuration = 138,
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
                TotalOccupancy = 265,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTalk = 138,
                TotalUnavailable = 0,
                TotalWorktimer = 60,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0
            }, queue1.QueueTotals, "Queue 1");

            // An expected object built with no initializer means every queue2 total must keep its
            // default value; the transfer adds nothing to queue2.
            Helper.AssertQueueTotals(new TestQueueTotalsData(), queue2.QueueTotals, "Queue 2");

            // Queue1's interval bucket for the same testInterval.
            QueueByPeriodData queue1Int = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            // Per-agent figures in queue1 sum both agents: AnsACDByAgentCount 2 = 1 + 1 and
            // AnsACDByAgentDuration 87 = 56 + 31 from the shift totals. HoldACDByAgentDuration 51
            // is agent 1's hold alone, WkTimerByAgent is 2 calls and 30 + 30 = 60 seconds, and
            // Occupancy 265 matches the queue totals.
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData()
            {
                ACDCount = 1,
                AbandonCount = 0,
                AnsACDByAgentCount = 2,
                AnsACDByAgentDuration = 87,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                AnsweredByNotAnAgentInDB = 0,
                CallbackAbandoned = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackMaxRetriesExceeded = 0,
                CallbackNew = 0,
                CallbackOffered = 0,
                CallbackRejected = 0,
                CallbackRequeued = 0,
                CallbackShortAbandon = 0,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 138,
                HoldACDByAgentCount = 1,
                HoldACDByAgentDuration = 51,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 0,
                LastAgentsAvailable = 0,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 0,
                MKBDuration = 0,
                MaxAgents = 1,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 265,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                TotalTalk = 138,
                TransferredToAgentACDCount = 1,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 138,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 2,
                WkTimerByAgentDuration = 60
            }, queue1Int, "Queue 1");

            // Trunk interval fetched for the same period.
            VoiceTrunkByPeriodData trunk1Int = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
            // The trunk records one ACD call (138 seconds, 10 to answer) and one 7-second non-ACD
            // leg with a 1-second answer time, and no outbound or abandoned calls.
            Helper.AssertTrunkInterval(new VoiceTrunkByPeriodData(trunk1, testInterval)
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 138,
                ACDTimeToAns = 10,
                BusyPeak1 = 15360,
                NonACDCount = 1,
                NonACDDuration = 7,
                NonACDTimeToAns = 1,
                OutCount = 0,
                OutDuration = 0,
                TimeToAbd = 0
            }, trunk1Int, "Trunk 1");

            // GetCreateData is used here instead of GetData, so the row is read even where the
            // lookup creates it.
            QueueByDNISData dnis1Q1 = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
            // With a single answered call, ACDMaxTimeToAns equals TotalTTAns, both 10.
            Helper.AssertDnisByQueue(new TestQueueByDNISData()
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 138,
                ACDMaxTimeToAns = 10,
                InterflowCount = 0,
                MaxTimeToAbnd = 0,
                MaxTimeToInterflow = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                UnavailableCount = 0
            }, dnis1Q1, "DNIS 1 Queue 1");

            // DNIS interval for the same period, read through var.
            var dnis1Int = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
            // The DNIS interval counts one IVR offer with 7 seconds of IVR talk and one ACD call
            // of 138 seconds. ServiceCount is 1 here, whereas the queue1 totals and interval both
            // expect 0.
            Helper.AssertDnisInterval(new TestDNISIntervalData()
            {
                AbandonCount = 0,
                ACDCount = 1,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0,
                InterflowCount = 0,
                IVROffered = 1,
                IVRTerminated = 0,
                IVRTalk = 7,
                MaxAgents = 0,
                MaxCW = 0,
                MaxLW = 0,
                MinAgents = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 0,
                NonACDTalk = 0,
                NonACDTTAns = 0,
                Occupancy = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 1,
                ShortACDCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TerminatingAutoAtt = 0,
                TerminatingVoiceMail = 0,
                TerminatingAgent = 0,
                TerminatingExtension = 0,
                TotalTalk = 138,
                TotalTTAbd = 0,
                TotalTTAns = 10,
                TotalTTInt = 0,
                UnavailableCount = 0
            }, dnis1Int, "DNIS 1");
        }
    }
}
