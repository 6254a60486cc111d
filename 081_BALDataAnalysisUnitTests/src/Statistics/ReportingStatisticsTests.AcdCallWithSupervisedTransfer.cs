/*
 * Replays one fixed sequence of live event records and call-detail records through the parser from
 * the reporting test base. The live state and the stored statistics are then checked for a single
 * queued call that agent1 answers, holds and hands to agent2, who finishes it. Record injection
 * alternates with assertions on agent states, on queue idle, MKB and ACD counts and on inbox
 * items, so each check sees only the records fed before it. After the last record, expected agent,
 * queue, trunk and DNIS objects are built and compared with the stored ones. The test then
 * cross-checks totals between those stores, and some MKB and occupancy expectations depend on
 * CreditAgentShiftMKBDNDToAllAssocQueues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.Common;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.IVR;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen;
using jaltaRen.Data;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : jaltaRen.UnitTests.Common.ReportingStatisticsTestBase
    {
        #region Private Methods


        /// <summary>
        /// Every expected value below belongs to this exact record order. Adding, removing or
        /// moving a record can change counts, durations and states in every later block, including
        /// the final statistics objects.
        /// </summary>
        [Test]
        public void AcdCallWithSupervisedTransfer()
        {
            // testInterval is also the key passed to every expected and stored interval object at
            // the end. The test therefore expects every record it injects to fall into that one
            // interval.
            testInterval = new DateTime(2017, 10, 30, 12, 00, 00);
            UpdateParserDate();
            BuildCommonConfiguration();

            // callerName and callerNumber are copied into locals before any record is parsed.
            // Every later inbox and AgentNow assertion compares against these copies.
            var savedCallerName = callerName;
            var savedCallerNumber = callerNumber;

            // Records go through InjectRecord one at a time in the order written. Each live-state
            // assertion below checks the state reached after exactly the records injected before
            // it.
            InjectRecord("84R12044320171030");
            InjectRecord("--y120548|01|1|50|3000-|123771956|3016|272|11|0|");
            InjectRecord("--y120548|02|1|50|3001-|123775556|3016|272|11|0|");
            InjectRecord("--y120548|03|1|50|3002-|123780492|3016|272|11|0|");
            InjectRecord("--y120548|04|1|50|3100-|123785428|3016|272|11|0|");
            InjectRecord("--y120548|05|1|50|3101-|226435012|3016|272|11|0|");
            InjectRecord("--y120548|06|1|50|3102-|226438612|3016|272|11|0|");
            InjectRecord("--y120548|07|1|50|2002-|226444260|3016|272|11|0|");
            InjectRecord("--y120548|08|1|50|2003-|226447860|3016|272|11|0|");
            InjectRecord("--y120548|09|1|50|2001-|226451460|3016|272|11|0|");
            InjectRecord("--y120548|10|1|50|2005-|226458660|3016|272|11|0|");
            InjectRecord("--y120548|11|1|50|2000-|226462260|3016|272|11|0|");
            InjectRecord("--y120548|12|1|50|2004-|226455060|3016|272|11|0|");
            InjectRecord("--y120548|13|1|50|2006-|226489652|3016|272|11|0|");
            InjectRecord("--y120548|14|1|50|2007-|226493252|3016|272|11|0|");
            InjectRecord("--y120548|15|1|50|2100-|226496852|3016|272|11|0|");
            InjectRecord("--y120548|16|1|50|2101-|226500452|3016|272|11|0|");
            InjectRecord("--y120548|17|1|50|2103-|226516524|3016|272|11|0|");
            InjectRecord("--y120548|18|1|50|2104-|226520244|3016|272|11|0|");
            InjectRecord("--y120548|19|1|50|2105-|226523964|3016|272|11|0|");
            InjectRecord("--y120548|20|1|50|2102-|226512804|3016|272|11|0|");
            InjectRecord("--y120548|21|1|50|1101-|226553636|3016|272|11|0|");
            InjectRecord("--y120548|22|1|50|1100-|226546196|3016|272|11|0|");
            InjectRecord("--y120548|23|1|50|1102-|226549916|3016|272|11|0|");
            InjectRecord("--y120548|24|1|50|1000-|226538756|3016|272|11|0|");
            InjectRecord("--y120548|25|1|50|1004-|226531316|3016|272|11|0|");
            InjectRecord("--y120548|26|1|50|1005-|226557356|3016|272|11|0|");
            InjectRecord("--y120548|27|1|50|1103-|226593764|3016|272|11|0|");
            InjectRecord("--y120548|28|1|50|1105-|226535036|3016|272|11|0|");
            InjectRecord("--y120548|29|1|50|1104-|226578884|3016|272|11|0|");

            InjectRecord("--y120548|30|2|52|2002-|226444260|3033|5|13|1|2||1|");
            InjectRecord("--y120548|31|2|52|2004-|226455060|3033|5|13|1|2||1|");
            InjectRecord("--y120548|32|2|52|2000-|226462260|3033|5|13|1|1||1|");
            InjectRecord("--y120548|33|2|52|2003-|226447860|3033|5|13|0||0|");
            InjectRecord("--y120548|34|2|52|2005-|226458660|3033|5|13|1|3||1|");
            InjectRecord("--y120548|35|2|52|2001-|226451460|3033|5|13|1|1||1|");
            InjectRecord("--y120548|36|2|52|2006-|226489652|3033|5|13|0||0|");
            InjectRecord("--y120548|37|2|52|2007-|226493252|3033|5|13|0||0|");
            InjectRecord("--y120548|38|2|52|2100-|226496852|3033|5|13|1|110||1|");
            InjectRecord("--y120548|39|2|52|2101-|226500452|3033|5|13|1|110||1|");
            InjectRecord("--y120548|40|2|52|2104-|226520244|3033|5|13|0||0|");
            InjectRecord("--y120548|41|2|52|2103-|226516524|3033|5|13|0||0|");
            InjectRecord("--y120548|42|2|52|2105-|226523964|3033|5|13|0||0|");
            InjectRecord("--y120548|43|2|52|2102-|226512804|3033|5|13|0||0|");

            InjectRecord("--d120612P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d120612P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d120612P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d120612P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d120612P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d120612P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e120612P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");


            InjectRecord("--y120622|44|1|50|1100-|226546196|3015|270|6|0|");
            InjectRecord("--y120625|45|1|50|1101-|226553636|3015|270|6|0|");

            InjectRecord("--y120645|46|1|50|1100-|226546196|3017|278|11|0|");
            InjectRecord("--y120645|47|1|50|1100-|226546196|3015|270|6|0|");

            InjectRecord("--y120651|48|2|51|1100-|226546196|3029|1204|12||");
            InjectRecord("--y120651|49|2|51|1100-|226546196|3029|1203|12||");
            InjectRecord("--y120651|50|2|51|1100-|226546196|3029|1201|12||");
            InjectRecord("--y120651|51|2|51|1100-|226546196|3029|1202|12||");
            InjectRecord("--y120651|52|2|51|1100-|226546196|3029|1200|12||");
            InjectRecord("43A1208361100   2100   00");

            InjectRecord("--y120835|53|2|49|1100-|226546196|3019|1300|13|2100|1100|1|");
            InjectRecord("--y120835|54|2|49|2100-|226496852|3019|1300|13|2100|1100|1|");
            InjectRecord("--y120835|56|1|50|1100-|226546196|3017|278|11|0|");
            InjectRecord("--y120835|57|1|50|2100-|226496852|3015|270|6|0|");
            InjectRecord("--y120835|58|2|52|2100-|226496852|3033|5|13|1|110||1|");
            InjectRecord("--y120835|59|2|52|2100-|226496852|3033|5|13|1|110||1|");
            InjectRecord("44Q1208371000000010000");
            InjectRecord("46K12083911000000100000000000");
            InjectRecord("50A1208531101   2101   00");
            // First checkpoint: both agents are LoggedInAvailableWithWork with AvailableState
            // LoggedInAvailable. The queue has no call load and counts both agents as idle.
            Helper.AssertAgentState(agent1, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 2");
            Assert.AreEqual(0, queue1.CallLoad, "Queue1 Call load");
            Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle");

            InjectRecord("--y120853|60|2|49|1101-|226553636|3019|1300|13|2101|1101|1|");
            InjectRecord("--y120853|61|2|49|2101-|226500452|3019|1300|13|2101|1101|1|");
            InjectRecord("--y120853|63|1|50|1101-|226553636|3017|278|11|0|");
            InjectRecord("--y120853|64|1|50|2101-|226500452|3015|270|6|0|");
            InjectRecord("--y120853|65|2|52|2101-|226500452|3033|5|13|1|110||1|");
            InjectRecord("--y120853|66|2|52|2101-|226500452|3033|5|13|1|110||1|");
            InjectRecord("52K12085511000000200000000000");
            InjectRecord("53Q1208571000000020000");
            InjectRecord("70R12100320171030");
            InjectRecord("--j1210562100   2100   0010.33.28.98:525410               ");
            InjectRecord("--j1210562101   2101   0010.33.28.98:525410               ");
            InjectRecord("84E1210572100   2100   00");

            InjectRecord("85E1210572100   2100   00");
            InjectRecord("86E1210572101   2101   00");
            InjectRecord("87E1210572101   2101   00");

            // Both agents are now in WorkTimer. Idle drops from 2 to 0 while MKB rises to 2, so
            // the two agents counted idle before are now counted under MKB instead.
            Helper.AssertAgentState(agent1, AgentStates.LoggedInAvailableWithoutWork, AgentAvailableState.WorkTimer, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedInAvailableWithoutWork, AgentAvailableState.WorkTimer, "Agent 2");

            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            Assert.AreEqual(2, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");

            InjectRecord("88Q1210571000000000000");
            InjectRecord("90K12105911000000000000000000");

            InjectRecord("--y121123|75|4|50|3100-|123785428|3030|357|10|870|0|7|9204|4010|Alex Sampleton|3100||869|7|9204|||||0|AD2DB9A735A506E2DF87|||");
            InjectRecord("--y121123|76|4|52|3100-|123785428|3030|289|10|870|8|7|9204|110|Agent Group 110|||0|AD2DB9A735A506E2DF87|||");
            InjectRecord("97Q1211251000010000001");
            InjectRecord("99K12112711000100000030000000");

            // The queue now reports one call waiting and a call load of 1. No agent has been
            // asserted available yet at this point.
            Assert.AreEqual(1, queue1.QueueNow.CW, "Queue1 Calls Waiting");
            Assert.AreEqual(1, queue1.CallLoad, "Queue1 Call Load");

            InjectRecord("00Q1211291000010000005");
            InjectRecord("02K12113111000100000070000000");
            InjectRecord("03Q1211331000010000009");
            InjectRecord("05K12113511000100000110000000");
            InjectRecord("06Q1211371000010000013");
            InjectRecord("08K12113911000100000150000000");
            InjectRecord("09Q1211411000010000017");
            InjectRecord("11K12114311000100000190000000");
            InjectRecord("12Q1211451000010000021");
            InjectRecord("--l1211462100   2100   0010.33.28.98:525410               ");
            InjectRecord("14K12114711000100000230000000");
            InjectRecord("15F1211472100   2100   00");
            // Agent1 is back to LoggedInAvailable. Idle rises to 1 and MKB falls to 1, with one
            // agent still left in MKB.
            Helper.AssertAgentState(agent1, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 1");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            Assert.AreEqual(1, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");
            InjectRecord("16T121147P100   2100   00");

            InjectRecord("--y121147|79|1|49|2100-|226496852|3010|385|10|870|7|9204|4010|Alex Sampleton|3100||869|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A506E2DF87|||7|9204|3100|Queue 3100|3100||0|");
            InjectRecord("--y121147|80|4|53|3100-|123785428|3030|293|6|870|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||870|AD2DB9A735A506E2DF87|||");

            // Agent1 holds exactly one inbox item. The Items[0] checks that follow rely on that
            // count.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");

            // While the item alerts, agent1's AgentNow shows the saved caller, with queue1's
            // Dialable as the third value.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, savedCallerName, savedCallerNumber, queue1.Dialable, "Agent 1");
            // The item is alerting, owned by agent1, with the saved caller as the other party and
            // queue1's PKey as its queue key. The trailing 0, false and empty string stay the same
            // in every later agent1 item check.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.alerting, agent1.Name, agent1.ID, savedCallerName, savedCallerNumber, queue1.PKey, 0, false, "Agent 1", "");
            // Client info carries agent1's ID and extn1's ID only. The other identity slots and
            // the trailing string are null at this stage; compare the agent2 item later, where
            // they are filled in.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");

            InjectRecord("17Q1211491000000010000");
            InjectRecord("19K12115111000000100000000000");

            // With agent1's item alerting, the queue call load is back to 0.
            Assert.AreEqual(0, queue1.CallLoad, "Queue1 Call Load");
            InjectRecord("--l1211512101   2101   0010.33.28.98:525410               ");


            InjectRecord("20F1211522101   2101   00");
            // Agent2 becomes LoggedInAvailable, which raises Idle to 2.
            Helper.AssertAgentState(agent2, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 2");
            Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            InjectRecord("21Q1211531000000020000");
            InjectRecord("22G121153P100   2100   00");
            // Agent1 turns LoggedInBusy with AvailableState NotAvailable, and Idle drops by one to
            // 1.
            Helper.AssertAgentState(agent1, AgentStates.LoggedInBusy, AgentAvailableState.NotAvailable, "Agent 1");

            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");

            InjectRecord("--y121153|83|1|49|2100-|226496852|3005|78|2|870|7|9204|4010|Alex Sampleton|3100||869|7|9204|2100|Agent 2100|3100||0|AD2DB9A735A506E2DF87|||");

            // The same item is now Connected. Its parties and queue key are unchanged from the
            // alerting check.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Connected, agent1.Name, agent1.ID, savedCallerName, savedCallerNumber, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");


            InjectRecord("24K12115511000000200000000000");

            InjectRecord("33N1212292100   2100   00");
            InjectRecord("--y121228|84|1|50|2100-|226496852|3008|150|7|870|AD2DB9A735A506E2E494|AD2DB9A735A506E2DF87||");

            // After the next two records, agent1's item state is Encouraging and agent1 itself is
            // LoggedInNotPresent.
            Assert.AreEqual(InboxItemState.Encouraging, agent1.Inbox.Items[0].State);

            Helper.AssertAgentState(agent1, AgentStates.LoggedInNotPresent, AgentAvailableState.NotAvailable, "Agent 1");
            InjectRecord("--y121244|85|1|49|2101-|226500452|3010|197|10|871|7|9204|2100|Agent 2100|2101||870|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A506E2E494|||7|9204|||2101||0|");

            // Agent2 now has its own single inbox item while agent1's item still exists. Both
            // Items[0] references below depend on each inbox holding one item.
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");

            // Agent2's AvailableState is still LoggedInAvailable while its item alerts.
            Assert.AreEqual(AgentAvailableState.LoggedInAvailable, agent2.AgentNow.AvailableState, "Agent2 AvailableState");

            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.alerting, agent2.Name, agent2.ID, savedCallerName, savedCallerNumber, queue1.PKey, 0, false, "Agent 2", "");
            // The pipe-joined trail is agent1's ID followed by the saved caller number, with no
            // trailing separator at this step. With ID A1 and number N it reads A1|N.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}", agent1.ID, savedCallerNumber), "Agent 2");

            // Agent2's AgentNow shows the saved caller but agent2's own ID as the third value,
            // where agent1's AgentNow showed queue1's Dialable.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, savedCallerName, savedCallerNumber, agent2.ID, "Agent 2");

            InjectRecord("--y121244|86|1|49|2100-|226496852|3003|32|1|870|7|9204|2101|Agent 2101|2101||871|7|9204|||2101||0|AD2DB9A735A506E2E494|AD2DB9A735A506E2DF87||");

            // Agent1's item turns Home and its parties flip. Agent 2101 and agent2's ID become the
            // first party, agent1's name and ID the second, and queue1's PKey is kept.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Home, "Agent 2101", agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            // Agent1's client info now lists agent2 and extn2 first, then agent1 and extn1. Its
            // trail gains a trailing separator: A1|N|.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|", agent1.ID, savedCallerNumber), "Agent 1");
            // Agent1's AgentNow now shows Agent 2101 with agent2's ID and an empty third value.
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            InjectRecord("39H1212502101   2101   00");
            InjectRecord("--y121249|87|1|49|2101-|226500452|3005|78|2|871|7|9204|2100|Agent 2100|2101||870|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A506E2E494|||");

            // Agent2 is LoggedInNotAvailable with AvailableState OnTransfer.
            Helper.AssertAgentState(agent2, AgentStates.LoggedInNotAvailable, AgentAvailableState.OnTransfer, "Agent 2");

            // Agent2's item becomes Connected with agent1 as the other party and a null queue key.
            // Agent1's item, by contrast, kept queue1's PKey.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, agent2.Name, agent2.ID, agent1.Name, agent1.ID, null, 0, false, "Agent 2", "");
            // The trail grows by agent2's ID and now reads A1|N|A2|.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, savedCallerNumber, agent2.ID), "Agent 2");

            InjectRecord("--y121249|88|1|49|2100-|226496852|3005|73|2|870|7|9204|2101|Agent 2101|2101||871|7|9204|2101|Agent 2101|2101||871|AD2DB9A735A506E2E494|AD2DB9A735A506E2DF87||");
            // Agent1's item stays Home with the same parties, here matched through agent2.Name.
            // Its client info trail is now identical to agent2's: A1|N|A2|.
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Home, agent2.Name, agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1", "");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, savedCallerNumber, agent2.ID), "Agent 1");

            InjectRecord("42G121255P100   2101   00");

            // queue1 counts two agents in ACD, and agent2 turns LoggedInBusy with AvailableState
            // NotAvailable.
            Assert.AreEqual(2, queue1.QueueNow.ACD.Count);
            Helper.AssertAgentState(agent2, AgentStates.LoggedInBusy, AgentAvailableState.NotAvailable, "Agent 2");

            InjectRecord("43L1212552100   2100   00");
            InjectRecord("--y121254|89|1|50|2100-|226496852|3012|238|6|870|1|AD2DB9A735A506E2E6A5|AD2DB9A735A506E2DF87|AD2DB9A735A506E2E494|");

            // ACD drops back to 1, agent1 moves to WorkTimer and its item enters WrapUp. Agent2's
            // item is still Connected in the checks that follow.
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count);

            Helper.AssertAgentState(agent1, AgentStates.LoggedInWorkTimer, AgentAvailableState.WorkTimer, "Agent 1");

            Assert.AreEqual(InboxItemState.WrapUp, agent1.Inbox.Items[0].State, "agent1 Inbox Items State");


            InjectRecord("--y121254|90|1|49|2101-|226500452|3005|97|2|871|7|9204|4010|Alex Sampleton|3100||869|7|9204|2100|Agent 2100|3100||0|AD2DB9A735A506E2E6A5|AD2DB9A735A506E2E494||");

            // Agent2's item stays Connected, but its other party is now dnis1 together with the
            // saved caller. The queue key is still null, and the numeric argument is 1 where
            // earlier checks passed 0.
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Connected, dnis1.Name, dnis1.ID, savedCallerName, savedCallerNumber, null, 1, false, "Agent 2", "");
            // Client info keeps agent1 and extn1 in the middle slots, but the fifth identity is
            // now null. The trail drops agent1's ID and reads N|A2|.
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, string.Format("{0}|{1}|", savedCallerNumber, agent2.ID), "Agent 2");

            // Call-detail lines enter through InjectSmdrRecord rather than InjectRecord, each with
            // the second argument "1". They are interleaved with the live records at this point in
            // the sequence.
            InjectSmdrRecord(" 10/30 12:11:53  0000:01:02 T1111   0029 P100 110 110                2100           T 2101                 000   4010                 3100               A0000917 A                                            ", "1");
            InjectSmdrRecord(" 10/30 12:12:50  0000:00:05 2100    0006 2101                      I 2101           T T1111                000                                                                                                 ", "1");

            InjectRecord("--m1213252100   2100   00                                User Action");
            InjectRecord("51M1213262100   2100   00");
            InjectRecord("--y121325|91|1|50|2100-|226496852|3018|322|6|0|");

            // Once agent1 leaves wrap-up, its inbox is empty, it is available again and Idle is 1.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 1");

            InjectRecord("54L1213322101   2101   00");

            InjectRecord("--y121331|92|1|49|2101-|226500452|3001|10|6|871|1|AD2DB9A735A506E2E6A5|||");

            // Agent2 now follows the path agent1 took: WorkTimer with a WrapUp item, then an empty
            // inbox and available again.
            Helper.AssertAgentState(agent2, AgentStates.LoggedInWorkTimer, AgentAvailableState.WorkTimer, "Agent 2");

            Assert.AreEqual(InboxItemState.WrapUp, agent2.Inbox.Items[0].State, "agent2 Inbox Items State");

            // A third call-detail line goes through the same InjectSmdrRecord path with the same
            // second argument.
            InjectSmdrRecord(" 10/30 12:12:55  0000:00:37 T1111   0000 2101                        2101                                  000   4010                 3100               A0000920 A A0000917                                   ", "1");

            InjectRecord("--m1214022101   2101   00                                User Action");
            InjectRecord("62M1214032101   2101   00");

            InjectRecord("--y121402|93|1|50|2101-|226500452|3018|322|6|0|");

            // With agent2 available again, Idle returns to 2.
            Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.LoggedInAvailableWithWork, AgentAvailableState.LoggedInAvailable, "Agent 2");
            InjectRecord("77B1214562101   2101   00");
            // Agent2 goes LoggedInNotReady with AvailableState NotReady, which cuts Idle to 1.
            Helper.AssertAgentState(agent2, AgentStates.LoggedInNotReady, AgentAvailableState.NotReady, "Agent 2");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            InjectRecord("--y121454|94|2|49|2101-|226500452|3019|1300|12|2101|1101|1|");
            InjectRecord("--y121454|96|2|49|1101-|226553636|3019|1300|12|2101|1101|1|");
            InjectRecord("--y121454|97|1|50|2101-|226500452|3017|278|11|0|");
            InjectRecord("--y121454|98|1|50|1101-|226553636|3015|270|6|0|");
            InjectRecord("--$121456       2101   00workstation-0001.example                -110");
            InjectRecord("78Q1214571000000010000");
            InjectRecord("80K12145911000000100000000000");
            InjectRecord("81B1215012100   2100   00");
            // Agent1 also goes NotReady, which takes Idle from 1 to 0, so neither agent is idle
            // when the last records arrive.
            Helper.AssertAgentState(agent1, AgentStates.LoggedInNotReady, AgentAvailableState.NotReady, "Agent 1");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
            InjectRecord("--y121500|99|2|49|2100-|226496852|3019|1300|12|2100|1100|1|");
            InjectRecord("--y121500|02|2|49|1100-|226546196|3019|1300|12|2100|1100|1|");
            InjectRecord("--y121500|03|1|50|2100-|226496852|3017|278|11|0|");
            InjectRecord("--y121500|04|1|50|1100-|226546196|3015|270|6|0|");
            InjectRecord("82Q1215011000000000000");
            InjectRecord("--$121501       2100   00workstation-0001.example                -110");
            InjectRecord("83R12150320171030");
            InjectRecord("84K12150311000000000000000000");

            //Agent by device
            var agentByDevice1 = ((AgentByDeviceDataMgr)agent1.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // These are the expected agent1 values on queue1 for testInterval. The stored row is
            // reached through agent1's DeviceByDeviceMgr and two casts; the as cast gives null if
            // the type differs. ACDDuration 62, HoldACD 26, MKB 50 and WT 31 match agent1's shift
            // figures below. ACDTotalTTA is 0 here, although the agent-by-queue row records 29.
            var agentByDeviceInterval1 = new AgentByDeviceIntervalData(testInterval, queue1, agent1)
            {
                AcctCodeCount = 0,
                AcctCodeDuration = 0,
                ACDCount = 1,
                ACDDuration = 62,
                ACDTotalTTA = 0,
                ACDMaxTTA = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackQueuePegged = false,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                HoldACDCount = 1,
                HoldACDDuration = 26,
                RequeueCount = 0,
                MKBCount = 1,
                MKBDuration = 50,
                Offered = 0,
                Rejected = 0,
                WTCount = 1,
                WTDuration = 31
            };

            // This row is credited MKB only when CreditAgentShiftMKBDNDToAllAssocQueues is on.
            // With it off, the expectation is zeroed, so the same assertion holds under either
            // setting.
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                agentByDeviceInterval1.MKBCount = 0;
                agentByDeviceInterval1.MKBDuration = 0;
            }
            Helper.AssertAgentByDeviceInterval(agentByDeviceInterval1, agentByDevice1, "Agent 1 Queue 1");

            var agentByDevice2 = ((AgentByDeviceDataMgr)agent2.DeviceByDeviceMgr.GetData(queue1)).GetCreateIntervalData(testInterval) as AgentByDeviceIntervalData;
            // Agent2's row has 42 seconds of ACD with no hold, MKB 55 and WT 31. The hold seen on
            // agent1's row does not appear here.
            var agentByDeviceInterval2 = new AgentByDeviceIntervalData(testInterval, queue1, agent2)
            {
                AcctCodeCount = 0,
                AcctCodeDuration = 0,
                ACDCount = 1,
                ACDDuration = 42,
                ACDTotalTTA = 0,
                ACDMaxTTA = 0,
                CallbackAnswered = 0,
                CallbackHandled = 0,
                CallbackQueuePegged = false,
                CallbackTotalTalkTime = 0,
                DNDCount = 0,
                DNDDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                RequeueCount = 0,
                MKBCount = 1,
                MKBDuration = 55,
                Offered = 0,
                Rejected = 0,
                WTCount = 1,
                WTDuration = 31
            };

            // MKB is zeroed when the setting is off, the same adjustment made for agent1.
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                agentByDeviceInterval2.MKBCount = 0;
                agentByDeviceInterval2.MKBDuration = 0;
            }
            Helper.AssertAgentByDeviceInterval(agentByDeviceInterval2, agentByDevice2, "Agent 2 Queue 1");


            // Build Agent period data
            var agentPeriod1 = new AgentInterval(agent1, testInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 62,

                ACDTimeToAns = 29,
                AbandonCount = 0,

                ConfCount = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 62,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,

                InboundAccountCodesCount = 0,

                InternalACDCount = 0,
                InternalACDDuration = 0,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 0,
                InternalOutDuration = 0,

                NonACDCount = 0,
                NonACDDuration = 0,

                OutCount = 0,
                OutDuration = 0,

                OutboundAccountCodesCount = 0,

                RequeueCount = 0,

                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 1
            };

            // Agent1's expected period row, built just above, has 62 seconds of ACD, all counted
            // as external. It also records a time to answer of 29 and one transfer out. The stored
            // row is fetched here by testInterval.
            var agentPeriod1Data = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);

            Helper.AssertVoiceAgentInterval(agentPeriod1, agentPeriod1Data, "Agent 1");
            // Agent2's ACDDuration 42 is ExternalACDDuration 37 plus InternalACDDuration 5, even
            // though InternalACDCount is 0. The row shows one transfer in and a time to answer of
            // 0.
            var agentPeriod2 = new AgentInterval(agent2, testInterval)
            {
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 42,

                ACDTimeToAns = 0,
                AbandonCount = 0,

                ConfCount = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 37,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutCount = 0,
                ExternalOutDuration = 0,

                InboundAccountCodesCount = 0,

                InternalACDCount = 0,
                InternalACDDuration = 5,
                InternalNonACDCount = 0,
                InternalNonACDDuration = 0,
                InternalOutCount = 0,
                InternalOutDuration = 0,

                NonACDCount = 0,
                NonACDDuration = 0,

                OutCount = 0,
                OutDuration = 0,

                OutboundAccountCodesCount = 0,

                RequeueCount = 0,

                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 1,
                TransOutCount = 0
            };

            var agentPeriod2Data = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);

            Helper.AssertVoiceAgentInterval(agentPeriod2, agentPeriod2Data, "Agent 2");

            // Build Agent Shift Data
            var agentShiftData1 = new TestAgentShiftDayTotals
            {
                ACDCount = 1,
                ACDDuration = 36,
                AvgACDDuration = 36,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 62,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 1,
                HoldACDDuration = 26,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 1,
                MKBDuration = 50,
                NonACDCount = 0,
                NonACDDuration = 0,
                Occupancy = 143,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 244,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 31
            };

            // Agent1's shift ACDDuration is 36, which is the period's 62 minus the 26 seconds on
            // hold. Occupancy 143 is 36 + 26 hold + 50 MKB + 31 WT.
            Helper.AssertAgentShiftDayTotals(agentShiftData1, agent1.ShiftStats.ShiftDayTotals, "Agent 1");


            // Agent2's shift ACDDuration 37 plus NonACDDuration 5 equals the 42 in its period row.
            // The 5 seconds the period row files under InternalACDDuration appear here as one
            // NonACD call. Occupancy 128 is 37 + 5 + 55 MKB + 31 WT.
            var agentShiftData2 = new TestAgentShiftDayTotals
            {
                ACDCount = 1,
                ACDDuration = 37,
                AvgACDDuration = 37,
                DNDCount = 0,
                DNDDuration = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 37,
                ExternalNonACDCount = 0,
                ExternalNonACDDuration = 0,
                ExternalOutboundCount = 0,
                ExternalOutboundDuration = 0,
                HoldACDCount = 0,
                HoldACDDuration = 0,
                HoldNonACDCount = 0,
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 0,
                LoggedInNotPresentDuration = 0,
                MKBCount = 1,
                MKBDuration = 55,
                NonACDCount = 1,
                NonACDDuration = 5,
                Occupancy = 128,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 239,
                ShortACDCount = 0,
                WTCount = 1,
                WTDuration = 31
            };

            Helper.AssertAgentShiftDayTotals(agentShiftData2, agent2.ShiftStats.ShiftDayTotals, "Agent 2");


            // Build Agent By Queue data

            var agentByQueue1 = new AgentByQueueData(agent1, queue1)
            {
                ACDCount = 1,
                ACDDuration = 62,
                ACDTimeToAns = 29,
                RequeueCount = 0
            };

            // Agent-by-queue rows come from queue1's DeviceByDeviceManager, keyed by agent. The as
            // cast gives null if the stored type differs.
            var agentByQueue1Data = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;

            // Agent1's queue1 row has one ACD of 62 seconds with a time to answer of 29.
            Helper.AssertAgentByQueue(agentByQueue1, agentByQueue1Data, "Queue 1 Agent 1");

            // Agent2 also gets one ACD on queue1, of 42 seconds, with a time to answer of 6 even
            // though its period row records 0. Adding these 6 seconds to agent1's 29 gives the
            // queue's TotalTTAns of 35.
            var agentByQueue2 = new AgentByQueueData(agent2, queue1)
            {
                ACDCount = 1,
                ACDDuration = 42,
                ACDTimeToAns = 6,
                RequeueCount = 0
            };

            var agentByQueue2Data = queue1.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData;

            Helper.AssertAgentByQueue(agentByQueue2, agentByQueue2Data, "Queue 1 Agent 2");


            // The queue counts the call once: Offered, Answered and Ans1Count are all 1. TotalTalk
            // 104 is 62 + 42 from the two agent rows, and ExternalACDDuration 99 (62 + 37) plus
            // InternalACDDuration 5 gives the same 104. AverageSpeedOfAnswer 35 and AvgTalkTime
            // 104 are the totals over one answered call. TotalWorktimer 62 is 31 + 31, TotalMkb
            // 105 is 50 + 55, and TotalOccupancy 271 is 143 + 128. The 15- and 60-minute fields
            // carry the same values.
            var queueTotals1 = new TestQueueTotalsData
            {
                ASA_15Min = 35,
                ASA_60Min = 35,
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
                AverageSpeedOfAnswer = 35,
                AvgAbn_15Min = 0,
                AvgAbn_60Min = 0,
                AvgIntf_15Min = 0,
                AvgIntf_60Min = 0,
                AvgTalkTime = 104,
                AvgTalk_15Min = 104,
                AvgTalk_60Min = 104,
                CurrentUnavailable = 0,
                DialOutOfQueue = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 99,
                InterflowAndAcdCount = 0,
                InterflowCount = 0,
                Interflowed_15Min = 0,
                Interflowed_60Min = 0,
                InternalACDCount = 0,
                InternalACDDuration = 5,
                Last15MinutesExternalACDCount = 1,
                Last15MinutesExternalACDDuration = 99,
                Last15MinutesInternalACDCount = 0,
                Last15MinutesInternalACDDuration = 5,
                Last15MinutesServiceCount = 0,
                LastHourExternalACDCount = 1,
                LastHourExternalACDDuration = 99,
                LastHourInternalACDCount = 0,
                LastHourInternalACDDuration = 5,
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
                TTAns_15Min = 35,
                TTAns_60Min = 35,
                TotalMkb = 105,
                TotalOccupancy = 271,
                TotalTTAbd = 0,
                TotalTTAns = 35,
                TotalTalk = 104,
                TotalUnavailable = 0,
                TotalWorktimer = 62,
                Unavailable_15Min = 0,
                Unavailable_60Min = 0
            };

            // With the setting off, the queue is credited no agent MKB, so TotalMkb is 0 and
            // TotalOccupancy falls by 105 to 166.
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                queueTotals1.TotalMkb = 0;
                queueTotals1.TotalOccupancy = 166;
            }

            Helper.AssertQueueTotals(queueTotals1, queue1.QueueTotals, "Queue 1");

            // In the queue period row, MKBCount 2 with MKBDuration 105 covers both agents.
            // WkTimerByAgent 2/62 is 31 + 31, and HoldACDByAgent 1/26 is agent1's hold.
            // AnsACDByAgentCount is 2 while ACDCount and Offered stay 1. TotalTTAns 35 and
            // TotalTalk 104 match the queue totals.
            var queueIntervalByPeriod = new TestQueueByPeriodData()
            {
                ACDCount = 1,
                AbandonCount = 0,
                AnsACDByAgentCount = 2,
                AnsACDByAgentDuration = 73,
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
                ExternalACDDuration = 99,
                HoldACDByAgentCount = 1,
                HoldACDByAgentDuration = 26,
                InterflowCount = 0,
                InterflowDuration = 0,
                InternalACDCount = 0,
                InternalACDDuration = 5,
                LastAgentsAvailable = 1,
                LastCallsWaiting = 0,
                LastLongestWaiting = 0,
                MKBCount = 2,
                MKBDuration = 105,
                MaxAgents = 2,
                MaxCW = 1,
                MaxLW = 21,
                MinAgents = 0,
                NumberOfExtensionAnsweredDIDCalls = 0,
                NumberOfExtensionExternalOutboundCalls = 0,
                Offered = 1,
                Occupancy = 271,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                TotalDurationSecsExtensionExternalOutboundCalls = 0,
                TotalTTAbd = 0,
                TotalTTAns = 35,
                TotalTTInt = 0,
                TotalTalk = 104,
                TransferredToAgentACDCount = 1,
                TransferredToAgentACDCountViaACDRT = 0,
                TransferredToAgentACDDuration = 62,
                TransferredToAgentHoldACDByAgentCount = 0,
                TransferredToAgentHoldACDByAgentDuration = 0,
                TransferredToNotAgentCount = 0,
                UnavailableCount = 0,
                WkTimerByAgentCount = 2,
                WkTimerByAgentDuration = 62
            };

            // This is the same setting-dependent adjustment as in the queue totals: MKB is zeroed
            // and Occupancy becomes 271 − 105 = 166.
            if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {
                queueIntervalByPeriod.MKBCount = 0;
                queueIntervalByPeriod.MKBDuration = 0;
                queueIntervalByPeriod.Occupancy = 166;
            }
            var queue1Interval = queue1.IntervalData.GetCreateQueueInterval(testInterval);

            Helper.AssertVoiceQueueByPeriodData(queueIntervalByPeriod, queue1Interval, "Queue 1");

            // The trunk sees one ACD call of 99 seconds, the sum of the external durations 62 +
            // 37. Its time to answer is 29, agent1's figure rather than the queue's 35.
            var trunkByPeriod1 = new VoiceTrunkByPeriodData(trunk1, testInterval)
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 99,
                ACDTimeToAns = 29,
                BusyPeak1 = 14336,
                NonACDCount = 0,
                NonACDDuration = 0,
                NonACDTimeToAns = 0,
                OutCount = 0,
                OutDuration = 0,
                TimeToAbd = 0
            };

            var trunk1Interval = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);

            Helper.AssertTrunkInterval(trunkByPeriod1, trunk1Interval, "Trunk 1");

            // dnis1's row for queue1 matches the trunk's view. It shows one offered and answered
            // call of 99 seconds, with TotalTTAns and ACDMaxTimeToAns both 29.
            var queueByDNIS1 = new TestQueueByDNISData
            {
                AbandonCount = 0,
                ACDCount = 1,
                ACDDuration = 99,
                ACDMaxTimeToAns = 29,
                InterflowCount = 0,
                MaxTimeToAbnd = 0,
                MaxTimeToInterflow = 0,
                Offered = 1,
                RequeueCount = 0,
                ServiceCount = 0,
                ShortAbandonCount = 0,
                TotalTTAbd = 0,
                TotalTTAns = 29,
                TotalTTInt = 0,
                UnavailableCount = 0
            };
            // This row comes from dnis1's DeviceByDevice store keyed by queue1. The as cast gives
            // null on a type mismatch.
            var queueByDNIS1Data = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;

            Helper.AssertDnisByQueue(queueByDNIS1, queueByDNIS1Data, "DNIS 1 Queue 1");

            // dnis1's period row has one offered call answered in the first slot, with TotalTalk
            // 99 and TotalTTAns 29. Its MKB, occupancy and agent fields stay 0.
            var dnisByPeriodData1 = new TestDNISIntervalData
            {
                AbandonCount = 0,
                ACDCount = 1,
                AnsBy1Count = 1,
                AnsBy2Count = 0,
                AnsBy3Count = 0,
                AnsBy4Count = 0, 
                InterflowCount = 0,
                IVROffered = 0,
                IVRTerminated = 0,
                IVRTalk = 0,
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
                ServiceCount = 0,
                ShortACDCount = 0,
                ShortAbandonCount = 0,
                ShortTalkCount = 0,
                TerminatingAutoAtt = 0,
                TerminatingVoiceMail = 0,
                TerminatingAgent = 0,
                TerminatingExtension = 0,
                TotalTalk = 99,
                TotalTTAbd = 0,
                TotalTTAns = 29,
                TotalTTInt = 0,
                UnavailableCount = 0
            };

            var dnisByPeriod1 = dnis1.IntervalData.GetCreateDNISInterval(testInterval);

            Helper.AssertDnisInterval(dnisByPeriodData1, dnisByPeriod1, "DNIS 1");
            // The trunk and DNIS period rows must agree. Their counts match one for one, DNIS
            // TotalTalk 99 equals trunk ACD 99 + NonACD 0, and DNIS TotalTTAns 29 equals 29 + 0.
            Assert.AreEqual(trunk1Interval.ACDCount, dnisByPeriod1.ACDCount, "Trunk by Period ACD Count did not equal Dnis By Period ACD Count");
            Assert.AreEqual(trunk1Interval.NonACDCount, dnisByPeriod1.NonACDCount, "Trunk by Period ACD Count did not equal Dnis By Period NonACD Count");
            Assert.AreEqual(dnisByPeriod1.TotalTalk, trunk1Interval.ACDDuration + trunk1Interval.NonACDDuration, "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
            Assert.AreEqual(dnisByPeriod1.TotalTTAns, trunk1Interval.ACDTimeToAns + trunk1Interval.NonACDTimeToAns, "Trunk by Period NonACD Time To Answer + ACD Time To Answer did not equal Dnis By Period Time To Answer");
            Assert.AreEqual(trunk1Interval.AbandonCount, dnisByPeriod1.AbandonCount, "Trunk by Period Abandon Count did not equal Dnis By Period Abandon Count");
            Assert.AreEqual(trunk1Interval.TimeToAbd, dnisByPeriod1.TotalTTAbd, "Trunk by Period TimeToAbd did not equal Dnis By Period TimeToAbd");

            // DNIS and queue period rows agree on ACD count 1 and on abandon and interflow times
            // of 0. TotalTTAns is not compared between them, since the queue holds 35 against the
            // DNIS 29.
            Assert.AreEqual(dnisByPeriod1.ACDCount, queue1Interval.ACDCount, "Dnis by period ACD Count did not equal Queue by period ACD Count");
            Assert.AreEqual(dnisByPeriod1.TotalTTAbd, queue1Interval.TotalTTAbd, "Dnis by period TotalTTAbd did not equal Queue by period TotalTTAbd");
            Assert.AreEqual(dnisByPeriod1.TotalTTInt, queue1Interval.TotalTTInt, "Dnis by period TotalTTInt did not equal Queue by period TotalTTInt");

            // The handed-over call gives each agent its own ACD on queue1, so 1 + 1 = 2 exceeds
            // the queue's single ACD. An equality check would fail here, so Less is asserted
            // instead.
            Assert.Less(queue1Interval.ACDCount, agentByQueue1Data.ACDCount + agentByQueue2Data.ACDCount);
            // Keys are queue1Interval property names and values are the expected sums. TotalTalk
            // is 62 + 42 = 104, TotalTTAns is 29 + 6 = 35, and RequeueCount is 0 + 0.
            Helper.AssertDevice(new Dictionary<string, int>
            {
                {"TotalTalk", agentByQueue1Data.ACDDuration + agentByQueue2Data.ACDDuration},
                {"TotalTTAns", agentByQueue1Data.ACDTimeToAns + agentByQueue2Data.ACDTimeToAns},
                {"RequeueCount", agentByQueue1Data.RequeueCount + agentByQueue2Data.RequeueCount},
            }, queue1Interval, "Queue1 By Period vs Agent 1 and Agent 2 By Queue");

            // This repeats the check against the agent period rows: ACDCount 1 is less than 1 + 1,
            // and TotalTalk is 62 + 42 = 104. Time to answer is left out, because those rows give
            // 29 + 0 = 29, not the queue's 35.
            Assert.Less(queue1Interval.ACDCount, agentPeriod1Data.ACDCount + agentPeriod2Data.ACDCount);
            Helper.AssertDevice(new Dictionary<string, int>
            {
                {"TotalTalk", agentPeriod1Data.ACDDuration + agentPeriod2Data.ACDDuration},
                {"RequeueCount", agentPeriod1Data.RequeueCount + agentPeriod2Data.RequeueCount},
            }, queue1Interval, "Queue1 By Period vs Agent 1 and Agent 2 By Period");

        }
        #endregion
    }
}
