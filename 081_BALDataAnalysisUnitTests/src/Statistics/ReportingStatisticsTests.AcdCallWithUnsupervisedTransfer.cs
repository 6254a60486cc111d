/*
 * Replays a recorded stream of phone-system event records to check how an ACD call is counted when
 * the agent who answers it hands it to a second agent by unsupervised transfer. Records go in
 * through InjectRecord and InjectSmdrRecord in the order they were captured, and each batch is
 * followed by assertions on the live state of agent1, agent2 and queue1 before the next batch
 * runs. Once the stream ends, the interval, shift, by-queue, queue-total, trunk and DNIS figures
 * are compared with expected objects. Cross-checks then confirm these views agree with each other.
 * agent1, agent2, queue1, trunk1, dnis1, extn1 and extn2 are shared fields that
 * BuildCommonConfiguration and the base class are expected to set up.
 */
#region

using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

#endregion

namespace BAL.DataAnalysis.UnitTests.Statistics;

internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
{
    /// <summary>
    /// The test runs as one linear script. Each assertion block checks the state left by every
    /// record injected before it, so moving, dropping or reordering records changes the state seen
    /// by every later checkpoint.
    /// </summary>
    [Test]
    public void AcdCallWithUnsupervisedTransfer()
    {
        // testInterval is the period that holds almost all of the call, and the final figures are
        // read from it. testInterval2 is a later period, used only to check the queue interval
        // data for the part of the call that runs into it.
        testInterval = new DateTime(2017, 11, 2, 13, 26, 00);
        testInterval2 = new DateTime(2017, 11, 2, 13, 30, 00);

        // These two calls come after the interval fields are assigned and before any record is
        // injected. Every later assertion depends on the configuration they build.
        UpdateParserDate();
        BuildCommonConfiguration();

        // Local copies of the class's static callerName and callerNumber, so the inbox and
        // AgentNow assertions below can use short names.
        var callerName = ReportingStatisticsTests.callerName;
        var callerNumber = ReportingStatisticsTests.callerNumber;

        // The opening batch is replayed with no assertion between records. Its effect is only
        // checked at the first checkpoint below.
        InjectRecord("57R13253920171102");
        InjectRecord("--d132607P002   3001   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
        InjectRecord("--d132607P001   3000   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
        InjectRecord("--d132607P003   3002   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
        InjectRecord("--d132607P100   3100   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
        InjectRecord("--d132607P101   3101   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
        InjectRecord("--d132607P102   3102   10.47.45.25     system          Query Queue Request");
        InjectRecord("--e132607P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");

        InjectRecord("--y132641|01|1|50|3001-|129935004|3016|272|11|0|");
        InjectRecord("--y132641|02|1|50|3002-|129938604|3016|272|11|0|");
        InjectRecord("--y132641|03|1|50|3000-|129942204|3016|272|11|0|");
        InjectRecord("--y132641|04|1|50|3100-|129947444|3016|272|11|0|");
        InjectRecord("--y132641|05|1|50|3101-|212148164|3016|272|11|0|");
        InjectRecord("--y132641|06|1|50|3102-|212172348|3016|272|11|0|");
        InjectRecord("--y132641|07|1|50|2001-|212168244|3016|272|11|0|");
        InjectRecord("--y132641|08|1|50|2002-|212187244|3016|272|11|0|");
        InjectRecord("--y132641|09|1|50|2000-|212180044|3016|272|11|0|");
        InjectRecord("--y132641|10|1|50|2003-|212183644|3016|272|11|0|");
        InjectRecord("--y132641|11|1|50|2004-|212224172|3016|272|11|0|");
        InjectRecord("--y132641|12|1|50|2005-|212232900|3016|272|11|0|");
        InjectRecord("--y132641|13|1|50|2006-|212236500|3016|272|11|0|");
        InjectRecord("--y132641|14|1|50|2007-|212240100|3016|272|11|0|");
        InjectRecord("--y132641|15|1|50|2100-|212228796|3016|272|11|0|");
        InjectRecord("--y132641|16|1|50|2101-|212192180|3016|272|11|0|");
        InjectRecord("--y132641|17|1|50|2105-|212263412|3016|272|11|0|");
        InjectRecord("--y132641|18|1|50|2104-|212255972|3016|272|11|0|");
        InjectRecord("--y132641|19|1|50|2103-|212259692|3016|272|11|0|");
        InjectRecord("--y132641|20|1|50|2102-|212252252|3016|272|11|0|");
        InjectRecord("--y132641|21|1|50|1101-|212294676|3016|272|6|0|");
        InjectRecord("--y132641|22|1|50|1100-|212268636|3016|272|6|0|");
        InjectRecord("--y132641|23|1|50|1102-|212272356|3016|272|11|0|");
        InjectRecord("--y132641|24|1|50|1000-|212287236|3016|272|11|0|");
        InjectRecord("--y132641|25|1|50|1004-|212279796|3016|272|11|0|");
        InjectRecord("--y132641|26|1|50|1005-|212276076|3016|272|11|0|");
        InjectRecord("--y132641|27|1|50|1103-|212283516|3016|272|11|0|");
        InjectRecord("--y132641|28|1|50|1105-|212316284|3016|272|11|0|");
        InjectRecord("--y132641|29|1|50|1104-|212290956|3016|272|11|0|");
        InjectRecord("--y132641|30|2|52|2001-|212168244|3033|5|13|1|1||1|");
        InjectRecord("--y132641|31|2|52|2000-|212180044|3033|5|13|1|1||1|");
        InjectRecord("--y132641|32|2|52|2002-|212187244|3033|5|13|1|2||1|");
        InjectRecord("--y132641|33|2|52|2003-|212183644|3033|5|13|0||0|");
        InjectRecord("--y132641|34|2|52|2004-|212224172|3033|5|13|1|2||1|");
        InjectRecord("--y132641|35|2|52|2005-|212232900|3033|5|13|1|3||1|");
        InjectRecord("--y132641|36|2|52|2006-|212236500|3033|5|13|0||0|");
        InjectRecord("--y132641|37|2|52|2007-|212240100|3033|5|13|0||0|");
        InjectRecord("--y132641|38|2|52|2100-|212228796|3033|5|13|1|110||1|");
        InjectRecord("--y132641|39|2|52|2101-|212192180|3033|5|13|1|110||1|");
        InjectRecord("--y132641|40|2|52|2103-|212259692|3033|5|13|0||0|");
        InjectRecord("--y132641|41|2|52|2104-|212255972|3033|5|13|0||0|");
        InjectRecord("--y132641|42|2|52|2105-|212263412|3033|5|13|0||0|");
        InjectRecord("--y132641|43|2|52|2102-|212252252|3033|5|13|0||0|");
        InjectRecord("74A1326441100   2100   00");
        InjectRecord("--y132643|44|2|49|1100-|212268636|3019|1300|13|2100|1100|1|");
        InjectRecord("--y132643|45|2|49|2100-|212228796|3019|1300|13|2100|1100|1|");
        InjectRecord("--y132643|47|1|50|1100-|212268636|3017|278|11|0|");
        InjectRecord("--y132643|48|1|50|2100-|212228796|3015|270|6|0|");
        InjectRecord("--y132643|49|2|52|2100-|212228796|3033|5|13|1|110||1|");
        InjectRecord("--y132643|50|2|52|2100-|212228796|3033|5|13|1|110||1|");
        InjectRecord("75Q1326451000000010000");
        InjectRecord("77K13264711000000100000000000");
        InjectRecord("81A1327011101   2101   00");

        // First checkpoint: both agents must be Ready and evaluating calls, with both counted as
        // idle in queue1 and no call load yet.
        Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 1");
        Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 2");
        Assert.AreEqual(0, queue1.CallLoad, "Queue1 Call load");
        Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle");

        // After this batch both agents are Busy but Available, and queue1 counts them under MKB
        // rather than Idle. That gives Idle 0 and MKB 2 at the next checkpoint.
        InjectRecord("--y132701|51|2|49|1101-|212294676|3019|1300|13|2101|1101|1|");
        InjectRecord("--y132701|52|2|49|2101-|212192180|3019|1300|13|2101|1101|1|");
        InjectRecord("--y132701|54|1|50|1101-|212294676|3017|278|11|0|");
        InjectRecord("--y132701|55|1|50|2101-|212192180|3015|270|6|0|");
        InjectRecord("--y132701|56|2|52|2101-|212192180|3033|5|13|1|110||1|");
        InjectRecord("--y132701|57|2|52|2101-|212192180|3033|5|13|1|110||1|");
        InjectRecord("83K13270311000000200000000000");
        InjectRecord("84Q1327051000000020000");
        InjectRecord("--j1327402100   2100   0010.33.28.98:606990               ");
        InjectRecord("--j1327402101   2101   0010.33.28.98:606990               ");
        InjectRecord("94E1327412100   2100   00");
        InjectRecord("95E1327412100   2100   00");
        InjectRecord("96E1327412101   2101   00");
        InjectRecord("97E1327412101   2101   00");

        Helper.AssertAgentState(agent1, AgentStates.Busy, AgentAvailableState.Available, "Agent 1");
        Helper.AssertAgentState(agent2, AgentStates.Busy, AgentAvailableState.Available, "Agent 2");
        Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Assert.AreEqual(2, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");

        // This batch brings a call into queue1. The mid-batch assertions after the last record
        // here require exactly one call waiting and a call load of 1 before any agent takes it.
        InjectRecord("99K13274311000000000000000000");
        InjectRecord("00Q1327451000000000000");
        InjectRecord("--y132752|66|4|50|3100-|129947444|3030|357|10|885|0|7|9204|4010|Sample Caller|3100||884|7|9204|||||0|AD2DB9A735A507336009|||");
        InjectRecord("--y132752|67|4|52|3100-|129947444|3030|289|10|885|8|7|9204|110|Agent Group 110|||0|AD2DB9A735A507336009|||");
        InjectRecord("03Q1327531000010000000");
        InjectRecord("05K13275511000100000020000000");
        InjectRecord("06Q1327571000010000004");
        InjectRecord("08K13275911000100000060000000");
        InjectRecord("09Q1328011000010000008");
        InjectRecord("11K13280311000100000100000000");
        InjectRecord("12Q1328051000010000012");
        InjectRecord("14K13280711000100000140000000");
        InjectRecord("15Q1328091000010000016");
        InjectRecord("17K13281111000100000180000000");
        InjectRecord("18Q1328131000010000020");
        InjectRecord("20K13281511000100000220000000");
        Assert.AreEqual(1, queue1.QueueNow.CW, "Queue1 Calls Waiting");
        Assert.AreEqual(1, queue1.CallLoad, "Queue1 Call Load");
        // These records return agent1 to Ready. Queue1 should then count one idle agent and one
        // still in MKB, while agent2 stays busy.
        InjectRecord("--l1328162100   2100   0010.33.28.98:606990               ");
        InjectRecord("21F1328172100   2100   00");
        InjectRecord("22T132817P100   2100   00");

        Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 1");
        Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Assert.AreEqual(1, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");

        // After this batch the queued call has been delivered to agent1. Agent1's inbox must hold
        // exactly one ACTIVE item with the caller's name and number and queue1's key. Calls
        // waiting and call load both fall back to 0.
        InjectRecord("--y132816|70|1|49|2100-|212228796|3010|385|10|885|7|9204|4010|Sample Caller|3100||884|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A507336009|||7|9204|3100|Queue 3100|3100||0|");
        InjectRecord("--y132816|71|4|53|3100-|129947444|3030|293|6|885|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||885|AD2DB9A735A507336009|||");
        InjectRecord("23Q1328171000000010000");
        InjectRecord("25K13281911000000100000000000");
        InjectRecord("--l1328212100   2100   0010.33.28.98:606990               ");

        Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
        Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ACTIVE, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1");
        Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null, "Agent 1");
        Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, queue1.Dialable, "Agent 1");
        Assert.AreEqual(0, queue1.QueueNow.CW, "Queue1 Calls Waiting");
        Assert.AreEqual(0, queue1.CallLoad, "Queue1 Call Load");

        // Agent2 now also leaves the busy state. The next checkpoint expects both agents idle and
        // none in MKB.
        InjectRecord("--l1328212101   2101   0010.33.28.98:606990               ");
        InjectRecord("26F1328212101   2101   00");

        InjectRecord("28K13282311000000200000000000");
        InjectRecord("29Q1328251000000020000");

        Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 2");
        Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Assert.AreEqual(0, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");

        // Agent1 picks up the call. The expected ConfirmDialing item carries client info built as
        // agent ID, caller number and a trailing separator. Queue1 shows one ACD call and one idle
        // agent.
        InjectRecord("32G132834P100   2100   00");
        InjectRecord("--y132833|74|1|49|2100-|212228796|3005|78|2|885|7|9204|4010|Sample Caller|3100||884|7|9204|2100|Agent 2100|3100||0|AD2DB9A735A507336009|||");

        Helper.AssertAgentState(agent1, AgentStates.PersonalCallPick, AgentAvailableState.Unavailable, "Agent 1");
        Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD Count");
        Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ConfirmDialing, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1");
        Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, $"{agent1.ID}|{callerNumber}|", "Agent 1");

        // Agent1 starts the transfer. Its inbox item moves to Outbound and the agent state to
        // DialTone1, while the item's caller and queue fields stay the same as at answer.
        InjectRecord("42N1329092100   2100   00");
        InjectRecord("--y132908|75|1|50|2100-|212228796|3008|150|7|885|AD2DB9A735A5073365F3|AD2DB9A735A507336009||");

        Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Outbound, agent1.Name, agent1.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 1");
        Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, $"{agent1.ID}|{callerNumber}|", "Agent 1");
        Helper.AssertAgentState(agent1, AgentStates.DialTone1, AgentAvailableState.Unavailable, "Agent 1");
        

        // This record offers the call to agent2. Agent2 gets an ACTIVE inbox item that lists
        // agent1 and extn1 as the transferring party. Its expected client string is agent1's ID
        // and the caller number with no trailing separator, unlike the string expected on agent1's
        // item. AgentNow's dialable is expected to be agent2's ID rather than the queue's
        // dialable.
        InjectRecord("--y132914|76|1|49|2101-|212192180|3010|197|10|886|7|9204|2100|Agent 2100|2101||885|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A5073365F3|||7|9204|||2101||0|");
        Assert.AreEqual(AgentAvailableState.EvaluatingCall, agent2.AgentNow.AvailableState, "Agent2 AvailableState");
        Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
        Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ACTIVE, agent2.Name, agent2.ID, callerName, callerNumber, queue1.PKey, 0, false, "Agent 2");
        Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, $"{agent1.ID}|{callerNumber}", "Agent 2");
        Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 2");

        // Once the transfer leg connects, agent1's item becomes WaitingTransfer, and its name and
        // number fields now show agent2 ("Agent 2101" and agent2.ID). Agent1's own name and ID
        // take the place where the caller details were. Agent1's AgentNow is expected to show
        // agent2 with an empty dialable.
        InjectRecord("--y132914|77|1|49|2100-|212228796|3003|32|1|885|7|9204|2101|Agent 2101|2101||886|7|9204|||2101||0|AD2DB9A735A5073365F3|AD2DB9A735A507336009||");
        Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.WaitingTransfer, "Agent 2101", agent2.ID, agent1.Name, agent1.ID, queue1.PKey, 0, false, "Agent 1");
        Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, agent1.ID, false, $"{agent1.ID}|{callerNumber}|", "Agent 1");
        Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

        // Agent1 drops off, so queue1's ACD count returns to 0 with one idle agent. Agent1 is in
        // PersonalCallHoldComplete and Available.
        InjectRecord("46L1329202100   2100   00");
        Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD count");
        Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle count");
        Helper.AssertAgentState(agent1, AgentStates.PersonalCallHoldComplete, AgentAvailableState.Available, "Agent 1");

        // Even after these two records, agent1's item must still be WaitingTransfer. The item is
        // only cleared by the records that follow agent2's answer.
        InjectRecord("--y132919|78|1|49|2101-|212192180|3010|217|10|886|7|9204|4010|Sample Caller|3100||884|7|9204|2100|Agent 2100|3100||0|7|9204|||||0|3100|AD2DB9A735A5073366D7|AD2DB9A735A5073365F3||7|9204|2100|Agent 2100|3100||0|");
        InjectRecord("--y132919|79|1|50|2100-|212228796|3012|238|6|885|1|AD2DB9A735A5073366D7|AD2DB9A735A507336009|AD2DB9A735A5073365F3|");

        Assert.AreEqual(InboxItemState.WaitingTransfer, agent1.Inbox.Items[0].State, "agent1 Inbox Items State");

        // The first of two records fed through InjectSmdrRecord instead of InjectRecord. It is
        // injected while agent1's item is still waiting on the transfer.
        InjectSmdrRecord(" 11/02 13:28:34  0000:00:46 T1111   0041 P100 110 110                2100           X 2101                 000   4010                 3100               A0000939 A                                            ", "1");

        // Agent2 picks up the transferred call. Its ConfirmDialing item is expected with a null
        // queue key and 1 in the place where agent1's item had 0. Its client string puts the
        // caller number before agent2's ID.
        InjectRecord("49G132929P100   2101   00");
        InjectRecord("--y132928|80|1|49|2101-|212192180|3005|78|2|886|7|9204|4010|Sample Caller|3100||884|7|9204|2101|Agent 2101|3100||0|AD2DB9A735A5073366D7|||");

        Helper.AssertAgentState(agent2, AgentStates.PersonalCallPick, AgentAvailableState.Unavailable, "Agent 2");
        Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD count");
        Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle count");
        Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ConfirmDialing, agent2.Name, agent2.ID, callerName, callerNumber, null, 1, false, "Agent 2");
        Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, null, $"{callerNumber}|{agent2.ID}|", "Agent 2");

        // These records, together with the second detail record, end agent1's part. Agent1's inbox
        // must then be empty, agent1 back to Ready, and queue1 shows one idle agent.
        InjectRecord("--m1329502100   2100   00                                User Action");
        InjectRecord("55M1329502100   2100   00");
        InjectRecord("--y132950|81|1|50|2100-|212228796|3018|322|6|0|");
        InjectRecord("59R13300320171102");
        InjectSmdrRecord(" 11/02 13:29:29  0000:00:41 T1111   0009 2101                        2101                                  000   4010                 3100               A0000942 A A0000939                                   ", "1");

        Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
        Helper.AssertAgentState(agent1, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 1");

        // Agent2 drops from the call. Queue1's ACD count goes to 0, agent2's item turns
        // WaitingTransfer, and agent2 is in PersonalCallHoldComplete and Available.
        InjectRecord("61L1330102101   2101   00");
        InjectRecord("--y133009|82|1|49|2101-|212192180|3001|10|6|886|1|AD2DB9A735A5073366D7|||");
        Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD Count");
        Assert.AreEqual(InboxItemState.WaitingTransfer, agent2.Inbox.Items[0].State, "agent2 Inbox Item State");
        Helper.AssertAgentState(agent2, AgentStates.PersonalCallHoldComplete, AgentAvailableState.Available, "Agent 2");

        // After these records agent2's inbox is empty, it is Ready again, and both agents are
        // counted idle.
        InjectRecord("--m1330392101   2101   00                                User Action");
        InjectRecord("70M1330402101   2101   00");
        InjectRecord("--y133038|83|1|50|2101-|212192180|3018|322|6|0|");
        Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
        Helper.AssertAgentState(agent2, AgentStates.Ready, AgentAvailableState.EvaluatingCall, "Agent 2");
        Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");

        // Agent2 goes unavailable. It ends in NetUnavailability with AfterCall, and queue1 drops
        // to one idle agent.
        InjectRecord("74B1330532101   2101   00");
        InjectRecord("--y133052|84|2|49|2101-|212192180|3019|1300|12|2101|1101|1|");
        InjectRecord("--y133052|86|2|49|1101-|212294676|3019|1300|12|2101|1101|1|");
        InjectRecord("--y133052|87|1|50|2101-|212192180|3017|278|11|0|");
        InjectRecord("--y133052|88|1|50|1101-|212294676|3015|270|6|0|");
        InjectRecord("75Q1330531000000010000");
        InjectRecord("--$133053       2101   00agentpc-001.corp.example                -110");
        InjectRecord("77K13305511000000100000000000");
        InjectRecord("--y133057|89|1|50|1101-|212294676|3017|278|11|0|");

        Helper.AssertAgentState(agent2, AgentStates.NetUnavailability, AgentAvailableState.AfterCall, "Agent 2");
        Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");

        // Agent1 follows. Queue1 then has no idle agents, which is the final live state before the
        // stored statistics are checked.
        InjectRecord("80B1331062100   2100   00");
        InjectRecord("--y133105|90|2|49|2100-|212228796|3019|1300|12|2100|1100|1|");
        InjectRecord("--y133105|92|2|49|1100-|212268636|3019|1300|12|2100|1100|1|");
        InjectRecord("--y133105|93|1|50|2100-|212228796|3017|278|11|0|");
        InjectRecord("--y133105|94|1|50|1100-|212268636|3015|270|6|0|");
        InjectRecord("--$133106       2100   00agentpc-001.corp.example                -110");
        InjectRecord("82K13310711000000000000000000");
        InjectRecord("83Q1331091000000000000");
        InjectRecord("--y133121|95|1|50|1100-|212268636|3017|278|11|0|");
        InjectRecord("42R13350320171102");

        Helper.AssertAgentState(agent1, AgentStates.NetUnavailability, AgentAvailableState.AfterCall, "Agent 1");
        Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");

        // Agent1 is credited with the single ACD call: 46 seconds of talk and 41 seconds to
        // answer, all counted as external ACD. It also gets one transfer out and no transfer in.
        var expectedInterval = new AgentInterval(agent1, testInterval);

        expectedInterval.ACDCount = 1;
        expectedInterval.ACDCountWithAccountCode = 0;
        expectedInterval.ACDDuration = 46;
        expectedInterval.ACDTimeToAns = 41;
        expectedInterval.AbandonCount = 0;
        expectedInterval.ConfCount = 0;
        expectedInterval.ExternalACDCount = 1;
        expectedInterval.ExternalACDDuration = 46;
        expectedInterval.ExternalNonACDCount = 0;
        expectedInterval.ExternalNonACDDuration = 0;
        expectedInterval.ExternalOutCount = 0;
        expectedInterval.ExternalOutDuration = 0;
        expectedInterval.InboundAccountCodesCount = 0;
        expectedInterval.InternalACDCount = 0;
        expectedInterval.InternalACDDuration = 0;
        expectedInterval.InternalNonACDCount = 0;
        expectedInterval.InternalNonACDDuration = 0;
        expectedInterval.InternalOutCount = 0;
        expectedInterval.InternalOutDuration = 0;
        expectedInterval.NonACDCount = 0;
        expectedInterval.NonACDDuration = 0;
        expectedInterval.OutCount = 0;
        expectedInterval.OutDuration = 0;
        expectedInterval.OutboundAccountCodesCount = 0;
        expectedInterval.RequeueCount = 0;
        expectedInterval.ShortOutCount = 0;
        expectedInterval.TotalTTAbd = 0;
        expectedInterval.TransInCount = 0;
        expectedInterval.TransOutCount = 1;

        // The agent interval is looked up by testInterval. The figures above must have been posted
        // to the period that holds the call.
        var actualAgentInterval = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);

        Helper.AssertVoiceAgentInterval(expectedInterval, actualAgentInterval, "Agent 1");

        // Agent2's figures mirror agent1's. It gets one ACD call of 41 seconds with 9 seconds to
        // answer, and one transfer in instead of one transfer out.
        expectedInterval = new AgentInterval(agent2, testInterval);

        expectedInterval.ACDCount = 1;
        expectedInterval.ACDCountWithAccountCode = 0;
        expectedInterval.ACDDuration = 41;
        expectedInterval.ACDTimeToAns = 9;
        expectedInterval.AbandonCount = 0;
        expectedInterval.ConfCount = 0;
        expectedInterval.ExternalACDCount = 1;
        expectedInterval.ExternalACDDuration = 41;
        expectedInterval.ExternalNonACDCount = 0;
        expectedInterval.ExternalNonACDDuration = 0;
        expectedInterval.ExternalOutCount = 0;
        expectedInterval.ExternalOutDuration = 0;
        expectedInterval.InboundAccountCodesCount = 0;
        expectedInterval.InternalACDCount = 0;
        expectedInterval.InternalACDDuration = 0;
        expectedInterval.InternalNonACDCount = 0;
        expectedInterval.InternalNonACDDuration = 0;
        expectedInterval.InternalOutCount = 0;
        expectedInterval.InternalOutDuration = 0;
        expectedInterval.NonACDCount = 0;
        expectedInterval.NonACDDuration = 0;
        expectedInterval.OutCount = 0;
        expectedInterval.OutDuration = 0;
        expectedInterval.OutboundAccountCodesCount = 0;
        expectedInterval.RequeueCount = 0;
        expectedInterval.ShortOutCount = 0;
        expectedInterval.TotalTTAbd = 0;
        expectedInterval.TransInCount = 1;
        expectedInterval.TransOutCount = 0;

        var actualAgentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);

        Helper.AssertVoiceAgentInterval(expectedInterval, actualAgentInterval2, "Agent 2");

        // Agent1's shift ACDDuration of 35 plus HoldACDDuration of 11 equals the 46 seconds
        // credited as ExternalACDDuration. Occupancy is written as a sum, 0 + 47 + 65 = 112.
        Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
        {
            ACDCount = 1,
            ACDDuration = 35,
            AvgACDDuration = 35,
            DNDCount = 0,
            DNDDuration = 0,
            ExternalACDCount = 1,
            ExternalACDDuration = 46,
            ExternalNonACDCount = 0,
            ExternalNonACDDuration = 0,
            ExternalOutboundCount = 0,
            ExternalOutboundDuration = 0,
            HoldACDCount = 1,
            HoldACDDuration = 11,
            HoldNonACDCount = 0,
            HoldNonACDDuration = 0,
            HoldOutCount = 0,
            HoldOutDuration = 0,
            LastCreditedDuration = 0,
            LoggedInNotPresentDuration = 0,
            MKBCount = 1,
            MKBDuration = 36,
            NonACDCount = 0,
            NonACDDuration = 0,
            Occupancy = 0 + 47 + 65,
            OutCount = 0,
            OutDuration = 0,
            RequeueCount = 0,
            RingingACDCount = 0,
            RingingACDDuration = 0,
            ShiftDuration = 205,
            ShortACDCount = 0,
            WTCount = 1,
            WTDuration = 30
        }, agent1.ShiftStats.ShiftDayTotals, "Agent 1");

        // Agent2 had no hold time, so its shift ACDDuration and ExternalACDDuration are both 41.
        // Its occupancy is 48 + 63 = 111.
        Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
        {
            ACDCount = 1,
            ACDDuration = 41,
            AvgACDDuration = 41,
            DNDCount = 0,
            DNDDuration = 0,
            ExternalACDCount = 1,
            ExternalACDDuration = 41,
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
            MKBDuration = 40,
            NonACDCount = 0,
            NonACDDuration = 0,
            Occupancy = 48 + 63,
            OutCount = 0,
            OutDuration = 0,
            RequeueCount = 0,
            RingingACDCount = 0,
            RingingACDDuration = 0,
            ShiftDuration = 192,
            ShortACDCount = 0,
            WTCount = 1,
            WTDuration = 30
        }, agent2.ShiftStats.ShiftDayTotals, "Agent 2");

        // Agent-by-queue data repeats each agent's interval figures for queue1: 1 call, 46 seconds
        // of talk and 41 seconds to answer for agent1.
        var expectedQueueByAgent = new AgentByQueueData(agent1, queue1)
        {
            ACDCount = 1,
            ACDDuration = 46,
            ACDTimeToAns = 41,
            RequeueCount = 0
        };

        // The as cast yields null if GetData returns another type, and that null is what
        // AssertAgentByQueue then receives.
        var actualQueueByAgent = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
        Helper.AssertAgentByQueue(expectedQueueByAgent, actualQueueByAgent, "Queue 1 Agent 1");

        // Agent2's by-queue entry carries 41 seconds of talk and 9 seconds to answer, matching its
        // agent interval.
        expectedQueueByAgent = new AgentByQueueData(agent2, queue1)
        {
            ACDCount = 1,
            ACDDuration = 41,
            ACDTimeToAns = 9,
            RequeueCount = 0
        };


        var actualQueueByAgent2 = queue1.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData;
        Helper.AssertAgentByQueue(expectedQueueByAgent, actualQueueByAgent2, "Queue 1 Agent 2");


        // Queue totals count the call once (Offered 1, Answered 1) but add both agents' time.
        // TotalTalk is 46 + 41 = 87 and TotalTTAns is 41 + 9 = 50. TotalOccupancy is 223, the two
        // shift occupancies 112 + 111. TotalMkb, written 23 + 53, is 76, the same as the agents'
        // MKB durations 36 + 40.
        var expectedQueueTotals = new TestQueueTotalsData
        {
            ASA_15Min = 50,
            ASA_60Min = 50,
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
            AverageSpeedOfAnswer = 50,
            AvgAbn_15Min = 0,
            AvgAbn_60Min = 0,
            AvgIntf_15Min = 0,
            AvgIntf_60Min = 0,
            AvgTalkTime = 87,
            AvgTalk_15Min = 87,
            AvgTalk_60Min = 87,
            CurrentUnavailable = 0,
            DialOutOfQueue = 0,
            ExternalACDCount = 1,
            ExternalACDDuration = 87,
            InterflowAndAcdCount = 0,
            InterflowCount = 0,
            Interflowed_15Min = 0,
            Interflowed_60Min = 0,
            InternalACDCount = 0,
            InternalACDDuration = 0,
            Last15MinutesExternalACDCount = 1,
            Last15MinutesExternalACDDuration = 87,
            Last15MinutesInternalACDCount = 0,
            Last15MinutesInternalACDDuration = 0,
            Last15MinutesServiceCount = 0,
            LastHourExternalACDCount = 1,
            LastHourExternalACDDuration = 87,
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
            TTAns_15Min = 50,
            TTAns_60Min = 50,
            TotalMkb = 23 + 53,
            TotalOccupancy = 48 + 63 + 47 + 65,
            TotalTTAbd = 0,
            TotalTTAns = 50,
            TotalTalk = 87,
            TotalUnavailable = 0,
            TotalWorktimer = 60,
            Unavailable_15Min = 0,
            Unavailable_60Min = 0
        };

        // The MKB and occupancy expectations depend on a global setting. When agent MKB is not
        // credited to all associated queues, TotalMkb is 0 and TotalOccupancy is 147, which is 223
        // less the 76 seconds of MKB.
        if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
        {
            expectedQueueTotals.TotalMkb = 0;
            expectedQueueTotals.TotalOccupancy = 147;
        }

        Helper.AssertQueueTotals(expectedQueueTotals, queue1.QueueTotals, "Queue 1");

        // The first queue period records the call once but both agents' answered time, written as
        // 35 + 31 = 66. It holds one hold of 11 seconds, one transfer to an agent worth 46
        // seconds, and MKB of 36 + 40 = 76. TotalTalk 87 and TotalTTAns 50 match the queue totals.
        var expectedIntervalData = new TestQueueByPeriodData
        {
            ACDCount = 1,
            AbandonCount = 0,
            AnsACDByAgentCount = 1,
            AnsACDByAgentDuration = 35 + 31,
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
            ExternalACDDuration = 87,
            HoldACDByAgentCount = 1,
            HoldACDByAgentDuration = 11,
            InterflowCount = 0,
            InterflowDuration = 0,
            InternalACDCount = 0,
            InternalACDDuration = 0,
            LastAgentsAvailable = 2,
            LastCallsWaiting = 0,
            LastLongestWaiting = 0,
            MKBCount = 2,
            MKBDuration = 36 + 40,
            MaxAgents = 2,
            MaxCW = 1,
            MaxLW = 20,
            MinAgents = 0,
            NumberOfExtensionAnsweredDIDCalls = 0,
            NumberOfExtensionExternalOutboundCalls = 0,
            Offered = 1,
            Occupancy = 183,
            RequeueCount = 0,
            ServiceCount = 0,
            ShortAbandonCount = 0,
            ShortTalkCount = 0,
            TotalDurationSecsExtensionAnsweredDIDCalls = 0,
            TotalDurationSecsExtensionExternalOutboundCalls = 0,
            TotalTTAbd = 0,
            TotalTTAns = 50,
            TotalTTInt = 0,
            TotalTalk = 87,
            TransferredToAgentACDCount = 1,
            TransferredToAgentACDCountViaACDRT = 0,
            TransferredToAgentACDDuration = 46,
            TransferredToAgentHoldACDByAgentCount = 0,
            TransferredToAgentHoldACDByAgentDuration = 0,
            TransferredToNotAgentCount = 0,
            UnavailableCount = 0,
            WkTimerByAgentCount = 1,
            WkTimerByAgentDuration = 30
        };

        // With MKB not credited to the queue, the period's MKB is zeroed and Occupancy becomes
        // 107. That is 183 less the same 76 seconds.
        if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
        {
            expectedIntervalData.MKBCount = 0;
            expectedIntervalData.MKBDuration = 0;
            expectedIntervalData.Occupancy = 107;
        }

        var actualIntervalData = queue1.IntervalData.GetCreateQueueInterval(testInterval);
        Helper.AssertVoiceQueueByPeriodData(expectedIntervalData, actualIntervalData, "Queue 1 Period 1");

        // The later period receives no offered or answered call. It has only one agent-answered
        // entry of 31 - 21 = 10 seconds, one 30-second work timer, 40 seconds of occupancy and a
        // MaxAgents of 2.
        expectedIntervalData = new TestQueueByPeriodData
        {
            ACDCount = 0,
            AbandonCount = 0,
            AnsACDByAgentCount = 1,
            AnsACDByAgentDuration = 31 - 21,
            AnsBy1Count = 0,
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
            ExternalACDCount = 0,
            ExternalACDDuration = 0,
            HoldACDByAgentCount = 0,
            HoldACDByAgentDuration = 0,
            InterflowCount = 0,
            InterflowDuration = 0,
            InternalACDCount = 0,
            InternalACDDuration = 0,
            LastAgentsAvailable = 0,
            LastCallsWaiting = 0,
            LastLongestWaiting = 0,
            MKBCount = 0,
            MKBDuration = 0,
            MaxAgents = 2,
            MaxCW = 0,
            MaxLW = 0,
            MinAgents = 0,
            NumberOfExtensionAnsweredDIDCalls = 0,
            NumberOfExtensionExternalOutboundCalls = 0,
            Offered = 0,
            Occupancy = 40,
            RequeueCount = 0,
            ServiceCount = 0,
            ShortAbandonCount = 0,
            ShortTalkCount = 0,
            TotalDurationSecsExtensionAnsweredDIDCalls = 0,
            TotalDurationSecsExtensionExternalOutboundCalls = 0,
            TotalTTAbd = 0,
            TotalTTAns = 0,
            TotalTTInt = 0,
            TotalTalk = 0,
            TransferredToAgentACDCount = 0,
            TransferredToAgentACDCountViaACDRT = 0,
            TransferredToAgentACDDuration = 0,
            TransferredToAgentHoldACDByAgentCount = 0,
            TransferredToAgentHoldACDByAgentDuration = 0,
            TransferredToNotAgentCount = 0,
            UnavailableCount = 0,
            WkTimerByAgentCount = 1,
            WkTimerByAgentDuration = 30
        };

        var actualIntervalData2 = queue1.IntervalData.GetCreateQueueInterval(testInterval2);
        Helper.AssertVoiceQueueByPeriodData(expectedIntervalData, actualIntervalData2, "Queue 1 Period 2");


        // Although held in variables named as queue data, these are trunk1's figures for
        // testInterval. The trunk records one ACD call of 87 seconds, the sum of both agents'
        // talk, with 41 seconds to answer.
        var expectedQueueByInterval = new VoiceTrunkByPeriodData(trunk1, testInterval);
        expectedQueueByInterval.AbandonCount = 0;
        expectedQueueByInterval.ACDCount = 1;
        expectedQueueByInterval.ACDDuration = 87;
        expectedQueueByInterval.ACDTimeToAns = 41;
        expectedQueueByInterval.BusyPeak1 = 24576;
        expectedQueueByInterval.NonACDCount = 0;
        expectedQueueByInterval.NonACDDuration = 0;
        expectedQueueByInterval.NonACDTimeToAns = 0;
        expectedQueueByInterval.OutCount = 0;
        expectedQueueByInterval.OutDuration = 0;
        expectedQueueByInterval.TimeToAbd = 0;

        var actualQueueByInterval = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
        Helper.AssertTrunkInterval(expectedQueueByInterval, actualQueueByInterval, "Trunk 1");

        // DNIS-by-queue figures for dnis1 and queue1 count one offered and answered call.
        // ACDDuration is 87, the longest time to answer is 41 and the total time to answer is 50.
        var expectedDnisByQueue = new TestQueueByDNISData
        {
            AbandonCount = 0,
            ACDCount = 1,
            ACDDuration = 87,
            ACDMaxTimeToAns = 41,
            InterflowCount = 0,
            MaxTimeToAbnd = 0,
            MaxTimeToInterflow = 0,
            Offered = 1,
            RequeueCount = 0,
            ServiceCount = 0,
            ShortAbandonCount = 0,
            TotalTTAbd = 0,
            TotalTTAns = 50,
            TotalTTInt = 0,
            UnavailableCount = 0
        };

        // As with the by-queue lookup, a result of another type becomes null through the as cast
        // before it reaches AssertDnisByQueue.
        var actualDnisByQueue = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
        Helper.AssertDnisByQueue(expectedDnisByQueue, actualDnisByQueue, "DNIS 1 Queue 1");

        // The DNIS interval matches the queue period on Offered, TotalTalk 87 and TotalTTAns 50.
        // Its agent, MKB and occupancy fields are expected to be 0.
        var expectedDnisIntervalData = new TestDNISIntervalData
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
            TotalTalk = 87,
            TotalTTAbd = 0,
            TotalTTAns = 50,
            TotalTTInt = 0,
            UnavailableCount = 0
        };

        var actualDnisIntervalData = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
        Helper.AssertDnisInterval(expectedDnisIntervalData, actualDnisIntervalData, "DNIS 1");

        // Trunk and DNIS period data must agree with each other. Counts, abandons and
        // time-to-abandon must be equal, and DNIS TotalTalk must equal trunk ACDDuration plus
        // NonACDDuration: 87 + 0.
        Assert.AreEqual(actualQueueByInterval.ACDCount, actualDnisIntervalData.ACDCount,
            "Trunk by Period ACD Count did not equal Dnis By Period ACD Count");
        Assert.AreEqual(actualQueueByInterval.NonACDCount, actualDnisIntervalData.NonACDCount,
            "Trunk by Period ACD Count did not equal Dnis By Period NonACD Count");
        Assert.AreEqual(actualDnisIntervalData.TotalTalk,
            actualQueueByInterval.ACDDuration + actualQueueByInterval.NonACDDuration,
            "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
        Assert.AreEqual(actualQueueByInterval.AbandonCount, actualDnisIntervalData.AbandonCount,
            "Trunk by Period Abandon Count did not equal Dnis By Period Abandon Count");
        Assert.AreEqual(actualQueueByInterval.TimeToAbd, actualDnisIntervalData.TotalTTAbd,
            "Trunk by Period TimeToAbd did not equal Dnis By Period AbandonCount Count");
        
        // DNIS period data must also agree with queue1's first period on ACD count and on the
        // time-to-answer, time-to-abandon, time-to-interflow and talk totals.
        Assert.AreEqual(actualDnisIntervalData.ACDCount, actualIntervalData.ACDCount,
            "Dnis by period ACD Count did not equal Queue by period ACD Count");
        Assert.AreEqual(actualDnisIntervalData.TotalTTAbd, actualIntervalData.TotalTTAbd,
            "Dnis by period TotalTTAbd did not equal Queue by period TotalTTAbd");
        Assert.AreEqual(actualDnisIntervalData.TotalTTAns, actualIntervalData.TotalTTAns,
            "Dnis by period TotalTTAns did not equal Queue by period TotalTTAns");
        Assert.AreEqual(actualDnisIntervalData.TotalTTInt, actualIntervalData.TotalTTInt,
            "Dnis by period TotalTTInt did not equal Queue by period TotalTTInt");
        Assert.AreEqual(actualDnisIntervalData.TotalTalk, actualIntervalData.TotalTalk,
            "Dnis by period TotalTalk did not equal Queue by period TotalTalk");

        // The transferred call counts once for the queue but once for each agent, so the queue's
        // ACD count of 1 must be below the agents' 1 + 1 = 2.
        Assert.Less(actualIntervalData.ACDCount, actualQueueByAgent.ACDCount + actualQueueByAgent2.ACDCount);
        // Each named total in the queue period must equal the sum over the two agents' by-queue
        // data. That means TotalTalk 46 + 41 = 87, TotalTTAns 41 + 9 = 50, and RequeueCount 0.
        Helper.AssertDevice(new Dictionary<string, int>
        {
            { "TotalTalk", actualQueueByAgent.ACDDuration + actualQueueByAgent2.ACDDuration },
            { "TotalTTAns", actualQueueByAgent.ACDTimeToAns + actualQueueByAgent2.ACDTimeToAns },
            { "RequeueCount", actualQueueByAgent.RequeueCount + actualQueueByAgent2.RequeueCount },
        }, actualIntervalData, "Queue1 By Period vs Agent 1 and Agent 2 By Queue");

        // The same rule applies to the agents' period data. The queue's single ACD call is below
        // the two agent intervals' combined count of 2.
        Assert.Less(actualIntervalData.ACDCount, actualAgentInterval.ACDCount + actualAgentInterval2.ACDCount);

        // Talk, time-to-answer and requeue totals in the queue period must also equal the sums
        // from the two agent intervals. These give the same 87, 50 and 0.
        Helper.AssertDevice(new Dictionary<string, int>
        {
            { "TotalTalk", actualAgentInterval.ACDDuration + actualAgentInterval2.ACDDuration },
            { "TotalTTAns", actualAgentInterval.ACDTimeToAns + actualAgentInterval2.ACDTimeToAns },
            { "RequeueCount", actualAgentInterval.RequeueCount + actualAgentInterval2.RequeueCount },
        }, actualIntervalData, "Queue1 By Period vs Agent 1 and Agent 2 By Period");

    }
}
