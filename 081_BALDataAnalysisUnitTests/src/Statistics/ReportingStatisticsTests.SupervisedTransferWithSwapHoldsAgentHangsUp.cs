/*
 * Drives the statistics engine through one complete call by feeding raw records in order and
 * checking live state between them. Two agents log in and go DND, and an IVR call is queued to
 * agent 1 and answered. Agent 1 consults agent 2, the two swap between the caller and each other
 * twice, the caller ends up with agent 2, and both agents log out. Each InjectRecord or
 * InjectSmdrRecord call changes the shared agent, queue, extension, DNIS and trunk objects, so
 * every assertion depends on all records injected before it. At the end, the accumulated interval,
 * shift, agent-by-queue, queue, trunk and DNIS figures are compared with hand-built expected
 * objects.
 */
using System;
using System.Data;
using Csla;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Tests the whole thing from top to bottom, bar reading and closing files.
    /// </summary>
    internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// Tests a transfer from agent1 to agent2 via a def1 at agent2's extn; and back again.
        /// The def1 keys are made via hook-flash request, so that the agent has both SWAP calls connected.  Agent #2 hangs up.
        /// </summary>
        [Test]
        public void SupervisedTransferToAgentWithMultipleSwapHoldsAgentHangsUp()
        {
            // testInterval is set before any record is injected. It is also the key used at the
            // end to fetch the agent, queue, trunk and DNIS interval buckets, and every record
            // below is stamped after 14:50 on the same day.
            testInterval = new DateTime(2017, 11, 15, 14, 50, 0);
            UpdateParserDate();
            // The configuration has to exist before the first record is injected, because the
            // assertions below use agent1, agent2, queue1, queue2, extn1, extn2, dnis1 and trunk1,
            // and expect the records to act on those objects.
            BuildCommonConfiguration2();
            InjectRecord("02R14500020171115"); // Date
            //Agent 1 logs in
            InjectRecord("35B1452122100   2100   00");
            // After agent 1's login comes a fixed group: one queue interval stat, four
            // pipe-delimited records (two for 2100 and two for 1100), then a queue stat. Agent 2
            // gets the same group below for 2101 and 1101, but there the four records come before
            // the interval stat.
            InjectRecord("37K14521211000000000000000000"); //Queue Interval Stat
            InjectRecord("--y145211|87|2|49|2100-|209249444|3019|1300|12|2100|1100|1|");
            InjectRecord("--y145211|89|2|49|1100-|209321668|3019|1300|12|2100|1100|1|");
            InjectRecord("--y145211|90|1|50|2100-|209249444|3017|278|11|0|");
            InjectRecord("--y145211|91|1|50|1100-|209321668|3015|270|6|0|");
            InjectRecord("38Q1452141000000000000"); //Queue Stat
            //Agent 2 logs in
            InjectRecord("42B1452242101   2101   00"); //P100 Agent Logs In
            // Same pattern as agent 1, keyed to 2101 and its paired 1101. The final logout block
            // repeats these four records with new sequence numbers.
            InjectRecord("--y145224|92|2|49|2101-|209260604|3019|1300|12|2101|1101|1|");
            InjectRecord("--y145224|94|2|49|1101-|209317948|3019|1300|12|2101|1101|1|");
            InjectRecord("--y145224|95|1|50|2101-|209260604|3017|278|11|0|");
            InjectRecord("--y145224|96|1|50|1101-|209317948|3015|270|6|0|");
            InjectRecord("43K14522511100000000000000000"); //Queue Interval Stat
            InjectRecord("44Q1452261010000000000"); //QueueStat
            // Follow-up records touch only 1100 and 1101, the partner entries of the two agents,
            // before the requeue traffic starts.
            InjectRecord("--y145251|97|1|50|1100-|209321668|3017|278|11|0|"); //P100
            InjectRecord("--y145254|98|1|50|1101-|209317948|3017|278|11|0|"); //P100
            // Six request and reply pairs, all stamped 14:53:48, one for each of the tasks 3000 to
            // 3002 and 3100 to 3102. Each --d request is followed at once by the --e reply for the
            // same task, so no two pairs interleave. Although these are requeue requests, every
            // final RequeueCount and ReQueued figure is expected to be 0.
            InjectRecord(
                "--d145348P002   3001   10.47.45.25     system          Query Queue Request"); // Requeue task 3001
            InjectRecord("--e145348P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord(
                "--d145348P003   3002   10.47.45.25     system          Query Queue Request"); // Requeue task 3002
            InjectRecord("--e145348P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");

            InjectRecord(
                "--d145348P101   3101   10.47.45.25     system          Query Queue Request"); // Requeue task 3101
            InjectRecord("--e145348P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord(
                "--d145348P100   3100   10.47.45.25     system          Query Queue Request"); // Requeue task 3100
            InjectRecord("--e145348P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");

            InjectRecord(
                "--d145348P001   3000   10.47.45.25     system          Query Queue Request"); // Requeue task 3000
            InjectRecord("--e145348P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord(
                "--d145348P102   3102   10.47.45.25     system          Query Queue Request"); // Requeue task 3102
            InjectRecord("--e145348P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            // Last traffic for the partner entries before the answer records; 1100 and 1101 each
            // get one more record here.
            InjectRecord("--y145359|99|1|50|1100-|209321668|3015|270|6|0|");
            InjectRecord("--y145401|01|1|50|1101-|209317948|3015|270|6|0|");
            // The answer record for 2100 is followed by four pipe-delimited records and two
            // identical copies of a type-52 record. The same six-record shape is repeated for 2101
            // right after the answer record for agent 2.
            InjectRecord("71A1454111100   2100   00"); //P100 Answers RealTime: 521
            InjectRecord("--y145410|02|2|49|1100-|209321668|3019|1300|13|2100|1100|1|");
            InjectRecord("--y145410|03|2|49|2100-|209249444|3019|1300|13|2100|1100|1|");
            InjectRecord("--y145410|05|1|50|1100-|209321668|3017|278|11|0|");
            InjectRecord("--y145410|06|1|50|2100-|209249444|3015|270|6|0|");
            // This record text is injected twice in a row. The DND and queue counts checked below
            // are what must hold after both copies.
            InjectRecord("--y145410|07|2|52|2100-|209249444|3033|5|13|1|110||1|");
            InjectRecord("--y145410|08|2|52|2100-|209249444|3033|5|13|1|110||1|");
            InjectRecord("73K14541211000000100000000000"); //Queue Interval Stat
            InjectRecord("74Q1454141000000010000"); //QueueStat
            InjectRecord("75A1454161101   2101   00"); //P100 Answers RealTime: 521
            InjectRecord("--y145415|09|2|49|1101-|209317948|3019|1300|13|2101|1101|1|");
            InjectRecord("--y145415|10|2|49|2101-|209260604|3019|1300|13|2101|1101|1|");
            InjectRecord("--y145415|12|1|50|1101-|209317948|3017|278|11|0|");
            InjectRecord("--y145415|13|1|50|2101-|209260604|3015|270|6|0|");
            InjectRecord("--y145415|14|2|52|2101-|209260604|3033|5|13|1|111||1|");
            InjectRecord("--y145415|15|2|52|2101-|209260604|3033|5|13|1|111||1|");

            // Both agents show DND
            Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.DND, "Agent 1");
            // Each queue starts with its single agent counted as Idle and none as LoggedOut. These
            // same counters (Idle, ACD, NonACD, Worktimer, LoggedOut) are re-checked after each
            // later state change, so one agent always shows in exactly one of them.
            Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.DND, "Agent 2");
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");

            // A fresh pair of interval and queue stat records just before the call arrives;
            // nothing is asserted on them directly.
            InjectRecord("77K14541711100000100000000000"); //Queue Interval Stat
            InjectRecord("78Q1454181010000010000"); //QueueStat

            //Record 79: Call from x4100 to x2100 which is monitored x4100
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A5088CD6BF</GlobalCallId>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>4010</PFANI>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>4010</ANI>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PhoneNumber>4010</PhoneNumber>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Jordan Pike</PFCALLERNAME>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Jordan Pike</CallerName>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4100</PFDNIS>");
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4100</DNIS>");
            // PrimaryGlobalCallId is sent empty for ...6BF, at 14:54:49 and again at 14:54:50. The
            // later ids ...745 and ...76B both name ...6BF as their primary, which makes ...6BF
            // the root of the chain.
            InjectRecord(
                "--w145449G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");
            InjectRecord(
                "--w145450G0     4100   AD2DB9A735A5088CD6BF                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId />");

            // Second leg ...745, created at 14:54:55. Its PrimaryGlobalCallId element naming
            // ...6BF arrives twice with the same content.
            InjectRecord(
                "--w145455G0     4100   AD2DB9A735A5088CD745                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A5088CD745</GlobalCallId>");
            InjectRecord(
                "--w145455G0     4100   AD2DB9A735A5088CD745                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A5088CD6BF</PrimaryGlobalCallId>");
            InjectRecord(
                "--w145455G0     4100   AD2DB9A735A5088CD745                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A5088CD6BF</PrimaryGlobalCallId>");
            InjectRecord("88T145456P100   2100   00"); //Call offered to Q#3100; see RP#16 below for details
            // Record 16 puts call ...745 on queue 3100 from IVR Port 4100. Record 17 then offers
            // it to extension 2100, which creates agent 1's inbox item checked below.
            InjectRecord(
                "--y145455|16|4|50|3100-|209202684|3030|357|10|1023|0|7|9204|4100|IVR Port 4100|3100||1022|7|9204|||||0|AD2DB9A735A5088CD745|||");
            InjectRecord(
                "--y145455|17|1|49|2100-|209249444|3010|385|10|1023|7|9204|4100|IVR Port 4100|3100||1022|7|9204|3100|Queue 3100|3100||0|7|9204|110|Agent Group 110|3100||0|3100|AD2DB9A735A5088CD745|||7|9204|3100|Queue 3100|3100||0|");
            // Before caller details are linked, agent 1's AgentNow shows the IVR port as the
            // caller, with dnis1.ID and queue1.Dialable. After record 19 introduces ...76B, the
            // same assertion expects callerName, callerNumber and dnis1.ID instead. The numeric
            // argument before the bool is 0 while the item is only offered; it becomes 1 once
            // answered and 2 on agent 2's final item.
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Offered, agent1.Name, agent1.ID, callerName
                                   , callerNumber, queue1.PKey, 0, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false, null,
                                             "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "IVR Port 4100", dnis1.ID, queue1.Dialable, "Agent 1");
            // Record 18 is a type-53 record for queue 3100 that names Agent Group 110 and Agent
            // 2100 on call ...745. No assertion follows it directly.
            InjectRecord(
                "--y145455|18|4|53|3100-|209202684|3030|293|6|1023|0|7|9204|110|Agent Group 110|||0|7|9204|2100|Agent 2100|||1023|AD2DB9A735A5088CD745|||");

            // Record 19 moves 2100 onto new call id ...76B and names ...745 as the call it came
            // from. That is the point where AgentNow switches from the IVR port to the caller.
            InjectRecord(
                "--y145457|19|1|49|2100-|209249444|3010|217|10|1023|7|9204|4010|Jordan Pike|4100||1021|7|9204|4100|IVR Port 4100|4100||0|7|9204|||||0|4100|AD2DB9A735A5088CD76B|AD2DB9A735A5088CD745||7|9204|4100|IVR Port 4100|4100||0|");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");
            // These XML records give ...76B both ...6BF as primary and ...745 as secondary, which
            // completes the chain 6BF, then 745, then 76B that agent 1's answered call hangs from.
            InjectRecord(
                "--w145457G0     4100   AD2DB9A735A5088CD76B                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>AD2DB9A735A5088CD76B</GlobalCallId>");
            InjectRecord(
                "--w145457G0     4100   AD2DB9A735A5088CD76B                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PrimaryGlobalCallId>AD2DB9A735A5088CD6BF</PrimaryGlobalCallId>");
            InjectRecord(
                "--w145457G0     4100   AD2DB9A735A5088CD76B                    <?xml version=\"1.0\" encoding=\"utf-16\"?><SecondaryGlobalCallId>AD2DB9A735A5088CD745</SecondaryGlobalCallId>");
            // The SMDR record for the IVR leg carries a duration of 0000:00:07. The trunk
            // NonACDDuration and DNIS IVRTalk expected at the end are both 7.
            InjectSmdrRecord(" 11/15 14:54:51  0000:00:07 T1111   0002 4010 4100                   4100           X P100                 000   4010                 4100               A0001113 A                                            ",
                             "1");
            // A second date record at 14:55:00, between the IVR leg and the monitored transfer.
            InjectRecord("90R14550020171115"); // Date

            // Supervised Transfer
            InjectRecord("92G145504P100   2100   00"); //system.setMonitor(station,device,user)            
            // setMonitor takes agent 1 out of DND: LoggedIn/DND becomes Staffed/Ready, and queue1
            // moves its member from Idle to ACD.
            Helper.AssertAgentState(agent1, AgentStates.Staffed, AgentAvailableState.Ready, "Agent 1");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(1, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            // Record 20 is the answer on ...76B. The inbox item goes from Offered to ANSWERED, and
            // the numeric argument becomes 1.
            InjectRecord(
                "--y145504|20|1|49|2100-|209249444|3005|78|2|1023|7|9204|4010|Jordan Pike|4100||1021|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A5088CD76B|||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 1");
            // The last client-info argument is a pipe-separated list of parties that grows and
            // shrinks as people join and leave. Taking agent 1 as A1, the caller number as N and
            // agent 2 as A2, it reads "A1|N|" here and "A1|N|A2|" once agent 2 answers. At the end
            // it reads "N|A2|" on agent 1's ended item and "N|" on agent 2's ended item.
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null, null, false,
                                             string.Format("{0}|{1}|", agent1.ID, callerNumber), "Agent 1");

            // The key press puts agent 1 InCall while staying Ready. Record 21 then starts the
            // consult call ...9F5 from ...76B, which parks the caller's item as SwappedWait and
            // blanks AgentNow. The sixth client-info value changes from null to agent1.ID at this
            // step.
            InjectRecord("99N1455302100   2100   00"); // send key 1
            Helper.AssertAgentState(agent1, AgentStates.InCall, AgentAvailableState.Ready, "Agent 1");
            InjectRecord(
                "--y145530|21|1|50|2100-|209249444|3008|150|7|1023|AD2DB9A735A5088CD9F5|AD2DB9A735A5088CD76B||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SwappedWait, agent1.Name, agent1.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent1.ID, extn1.ID, null, null,
                                             agent1.ID, false, string.Format("{0}|{1}|", agent1.ID, callerNumber), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");

            // Record 22 offers the consult call ...9F5 to 2101 from Agent 2100. Agent 2's new item
            // carries queue1.PKey, the original call's queue and not queue2, and names agent1 and
            // extn1 as the transferring party. Its party list is written "A1|N" with no trailing
            // separator, unlike every later list.
            InjectRecord(
                "--y145530|22|1|49|2101-|209260604|3010|197|10|1024|7|9204|2100|Agent 2100|2101||1023|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A5088CD9F5|||7|9204|||2101||0|");
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Offered, agent2.Name, agent2.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}", agent1.ID, callerNumber), "Agent 2");
            // Agent 2 sees the original caller's name and number even though the ringing leg comes
            // from agent 1. The third value is agent2.ID where agent 1's view used dnis1.ID.
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, agent2.ID, "Agent 2");

            // Record 23 confirms the consult leg on agent 1's side. AgentNow now shows Agent 2101
            // and agent2.ID with an empty third value, because agent 1 is talking to agent 2 and
            // not to the caller.
            InjectRecord(
                "--y145530|23|1|49|2100-|209249444|3003|32|1|1023|7|9204|2101|Agent 2101|2101||1024|7|9204|||2101||0|AD2DB9A735A5088CD9F5|AD2DB9A735A5088CD76B||");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");

            InjectRecord("01H1455362101   2101   00"); // send swap request
            // Agent 2 turns NonACD/Busy and queue2 moves its member from Idle to NonACD. Agent 2's
            // interval figures at the end hold one internal non-ACD call and no ACD call.
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.Busy, "Agent 2");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");

            // Record 24 is agent 2's answer. The item's party becomes agent 1's name and ID
            // instead of the caller, and agent2.ID is appended to the party list.
            InjectRecord(
                "--y145535|24|1|49|2101-|209260604|3005|78|2|1024|7|9204|2100|Agent 2100|2101||1023|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A5088CD9F5|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, "Agent 2100", agent1.ID, agent2.ID, "Agent 2");

            // Record 25 shows the item following whoever agent 1 is talking to. Agent 1's item
            // becomes SwappedCall with agent 2's name and ID in the party slots, and its client
            // info now holds agent2/extn2 first and agent1/extn1 as the second pair.
            InjectRecord(
                "--y145535|25|1|49|2100-|209249444|3005|73|2|1023|7|9204|2101|Agent 2101|2101||1024|7|9204|2101|Agent 2101|2101||1024|AD2DB9A735A5088CD9F5|AD2DB9A735A5088CD76B||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SwappedCall, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            InjectRecord("05O1455472100   2100   00"); // Hang up agent 1
            // After this hang-up, agent 1 is Staffed/Ready. Record 26 parks agent 2's item as
            // SwappedWait and puts agent 2 on Hold/Busy. Record 27 returns agent 1's item to
            // ANSWERED with the caller's details, with the client info keeping agent 2 first.
            Helper.AssertAgentState(agent1, AgentStates.Staffed, AgentAvailableState.Ready, "Agent 1");
            InjectRecord(
                "--y145547|26|1|50|2101-|209260604|3007|133|5|1024|AD2DB9A735A5088CD9F5|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.SwappedWait, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.Hold, AgentAvailableState.Busy, "Agent 2"); // Checks the swapped call ends
            InjectRecord(
                "--y145547|27|1|49|2100-|209249444|3011|226|2|1023|7|9204|4010|Jordan Pike|4100||1021|7|9204|||||0|AD2DB9A735A5088CD76B|AD2DB9A735A5088CD9F5||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");
            // Records 28 and 29 swap back. Agent 1's item is SwappedCall with agent 2 again, and
            // agent 2 is ANSWERED and NonACD/Busy, which mirrors the state after record 25.
            InjectRecord("11O1456052100   2100   00"); // Hang Up Agent 2
            InjectRecord(
                "--y145605|28|1|49|2100-|209249444|3011|226|2|1023|7|9204|2101|Agent 2101|||1024|7|9204|||||0|AD2DB9A735A5088CD9F5|AD2DB9A735A5088CD76B||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SwappedCall, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            InjectRecord(
                "--y145605|29|1|49|2101-|209260604|3011|229|2|1024|7|9204|2100|Agent 2100|2101||1023|7|9204|||||0|AD2DB9A735A5088CD9F5|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.Busy, "Agent 2");

            // The same pair of swaps runs a second time, and every expected state matches the
            // first round. Any state left over from the first hold and swap would make one of
            // these repeated checks fail.
            InjectRecord("20O1456372100   2100   00"); // Hang up X4010
            InjectRecord(
                "--y145635|30|1|50|2101-|209260604|3007|133|5|1024|AD2DB9A735A5088CD9F5|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.SwappedWait, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.Hold, AgentAvailableState.Busy, "Agent 2"); // Checks the swapped call stays
            InjectRecord(
                "--y145635|31|1|49|2100-|209249444|3011|226|2|1023|7|9204|4010|Jordan Pike|4100||1021|7|9204|||||0|AD2DB9A735A5088CD76B|AD2DB9A735A5088CD9F5||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.ANSWERED, agent1.Name, agent1.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 1");
            // Second swap back to the consult leg. The checks match those after records 28 and 29,
            // just with later records 32 and 33.
            InjectRecord("24O1456482100   2100   00"); // Hang up X4010
            InjectRecord(
                "--y145647|32|1|49|2100-|209249444|3011|226|2|1023|7|9204|2101|Agent 2101|||1024|7|9204|||||0|AD2DB9A735A5088CD9F5|AD2DB9A735A5088CD76B||");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.SwappedCall, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, "Agent 2101", agent2.ID, string.Empty, "Agent 1");
            InjectRecord(
                "--y145647|33|1|49|2101-|209260604|3011|229|2|1024|7|9204|2100|Agent 2100|2101||1023|7|9204|||||0|AD2DB9A735A5088CD9F5|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, agent2.Name, agent2.ID, agent1.Name,
                                   agent1.ID, queue1.PKey, 1, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID,
                                             agent1.ID, false, string.Format("{0}|{1}|{2}|", agent1.ID, callerNumber, agent2.ID), "Agent 2");
            Helper.AssertAgentState(agent2, AgentStates.NonACD, AgentAvailableState.Busy, "Agent 2");
            InjectRecord("26G145655P100   2101   00"); // system.resetMonitor(station,device,user)
            // resetMonitor returns agent 2 to Staffed/Ready, and queue2 moves its member from
            // NonACD to ACD, ahead of agent 2 taking the caller.
            Helper.AssertAgentState(agent2, AgentStates.Staffed, AgentAvailableState.Ready, "Agent 2");
            Assert.AreEqual(0, queue2.QueueNow.NonACD.Count, "Queue2 NonACD");
            Assert.AreEqual(1, queue2.QueueNow.ACD.Count, "Queue2 ACD");

            InjectRecord("27L1456552100   2100   00"); // X4100 talk time 281
            // Agent 1 enters the work timer, and queue1 moves its member from ACD to Worktimer.
            // Agent 1's shift and queue figures later expect a work-timer count of 1 for agent 1.
            Helper.AssertAgentState(agent1, AgentStates.Worktimer, AgentAvailableState.WorkTimer, "Agent 1");
            Assert.AreEqual(0, queue1.QueueNow.ACD.Count, "Queue1 ACD");
            Assert.AreEqual(1, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");

            // Record 34 creates call id ...E092, listing ...76B and ...9F5. Agent 1's item is
            // Ended with agent 2 as the party, the sixth client-info value goes back to null, and
            // agent 1 drops out of the party list, leaving "N|A2|". AgentNow is blank again.
            InjectRecord(
                "--y145654|34|1|50|2100-|209249444|3012|238|6|1023|1|AD2DB9A735A5088CE092|AD2DB9A735A5088CD76B|AD2DB9A735A5088CD9F5|");
            Helper.AssertInboxItem(agent1.Inbox.Items[0], InboxItemState.Ended, agent2.Name, agent2.ID, callerName
                                   , callerNumber, queue1.PKey, 1, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent1.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, string.Format("{0}|{1}|", callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent1.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 1");
            // Record 35 gives ...E092 to 2101, so agent 2 now holds the caller. The item's party
            // becomes dnis1's name and ID with the caller's details, the numeric argument becomes
            // 2, and the list reads "N|A2|".
            InjectRecord(
                "--y145654|35|1|49|2101-|209260604|3005|97|2|1024|7|9204|4010|Jordan Pike|4100||1021|7|9204|2100|Agent 2100|4100||0|AD2DB9A735A5088CE092|AD2DB9A735A5088CD9F5||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.ANSWERED, dnis1.Name, dnis1.ID, callerName
                                   , callerNumber, queue1.PKey, 2, false, "Agent 1");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, string.Format("{0}|{1}|", callerNumber, agent2.ID), "Agent 1");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, callerName, callerNumber, dnis1.ID, "Agent 2");
            InjectRecord("35L1457212101   2101   00"); // X4010 talk time 90
            // Agent 2 enters the work timer, and queue2 moves its member from ACD to Worktimer.
            Helper.AssertAgentState(agent2, AgentStates.Worktimer, AgentAvailableState.WorkTimer, "Agent 2");
            Assert.AreEqual(0, queue2.QueueNow.ACD.Count, "Queue2 ACD");
            Assert.AreEqual(1, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");
            // Record 36 ends agent 2's item. The party list shrinks to "N|" and AgentNow is blank.
            InjectRecord(
                "--y145720|36|1|49|2101-|209260604|3001|10|6|1024|1|AD2DB9A735A5088CE092|||");
            Helper.AssertInboxItem(agent2.Inbox.Items[0], InboxItemState.Ended, dnis1.Name, dnis1.ID, callerName
                                   , callerNumber, queue1.PKey, 2, false, "Agent 2");
            Helper.AssertInboxItemClientInfo(agent2.Inbox.Items[0], agent2.ID, extn2.ID, agent1.ID, extn1.ID, null, false, string.Format("{0}|", callerNumber), "Agent 2");
            Helper.AssertAgentNowCallDetails(agent2.AgentNow, string.Empty, string.Empty, string.Empty, "Agent 2");
            // Two SMDR records arrive after the call, out of time order (14:55:36 first, then
            // 14:55:04). Their durations, 1:19 and 2:17, are 79 and 137 seconds. 79 is expected as
            // agent 1's OutDuration and agent 2's NonACDDuration in the intervals, and 137 is
            // expected as the external ACD talk time everywhere.
            InjectSmdrRecord(" 11/15 14:55:36  0000:01:19 2100    0006 2101                      I 2101           T T1111                000                                                                                                 ",
                             "1");
            InjectSmdrRecord(" 11/15 14:55:04  0000:02:17 T1111   0006 P100 110 110                2100           T 2101                 000   4010                 4100               A0001116 A A0001113                                   ",
                             "1");
            // A user-action record comes before each DND key. After it, the queue moves the agent
            // from Worktimer back to Idle, and the following pipe record empties the agent's
            // inbox, leaving the agent LoggedIn/DND.
            InjectRecord("--m1457252100   2100   00                                User Action");
            InjectRecord("37M1457252100   2100   00"); // Agent 1 Enters DND
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.Worktimer.Count, "Queue1 Worktimer");
            InjectRecord(
                "--y145725|37|1|50|2100-|209249444|3018|322|6|0|");
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertAgentState(agent1, AgentStates.LoggedIn, AgentAvailableState.DND, "Agent 1");
            InjectRecord("--m1457512101   2101   00                                User Action");
            InjectRecord("44M1457522101   2101   00"); // Agent 2 Enters DND
            Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(0, queue2.QueueNow.Worktimer.Count, "Queue2 Worktimer");
            InjectRecord(
                "--y145751|38|1|50|2101-|209260604|3018|322|6|0|");
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent1 Inbox Items");
            Helper.AssertAgentState(agent2, AgentStates.LoggedIn, AgentAvailableState.DND, "Agent 2");

            // Logout repeats the login group: four records for the agent and its partner entry, a
            // --$ record, a queue stat and an interval stat. Agent 2's logout below follows the
            // same order.
            InjectRecord("50B1458092100   2100   00"); // Agent 1 Logs out
            InjectRecord("--y145807|39|2|49|2100-|209249444|3019|1300|12|2100|1100|1|");
            InjectRecord("--y145807|41|2|49|1100-|209321668|3019|1300|12|2100|1100|1|");
            InjectRecord("--y145807|42|1|50|2100-|209249444|3017|278|11|0|");
            InjectRecord("--y145807|43|1|50|1100-|209321668|3015|270|6|0|");
            InjectRecord(
                "--$145809       2100   00ws-operator1.lan.example                -110");
            InjectRecord("51Q1458101000000000000");
            InjectRecord("53K14581211000000000000000000");

            InjectRecord("54B1458132101   2101   00"); // Agent 2 Logs out
            InjectRecord("--y145813|44|2|49|2101-|209260604|3019|1300|12|2101|1101|1|");
            InjectRecord("--y145813|46|2|49|1101-|209317948|3019|1300|12|2101|1101|1|");
            InjectRecord("--y145813|47|1|50|2101-|209260604|3017|278|11|0|");
            InjectRecord("--y145813|48|1|50|1101-|209317948|3015|270|6|0|");
            InjectRecord("--$145813       2101   00ws-operator1.lan.example                -111");
            InjectRecord("55Q1458141010000000000");
            InjectRecord("57K14581711100000000000000000");

            // Two trailing records for the partner entries come in before the final state checks.
            // They do not change the logged-out results.
            InjectRecord("--y145818|49|1|50|1101-|209317948|3017|278|11|0|");
            InjectRecord("--y145818|50|1|50|1100-|209321668|3017|278|11|0|");

            // Both agents end LoggedOut/Unavailable, and each queue counts its agent only under
            // LoggedOut, the reverse of the Idle count seen at the start.
            Helper.AssertAgentState(agent1, AgentStates.LoggedOut, AgentAvailableState.Unavailable, "Agent 1");
            Helper.AssertAgentState(agent2, AgentStates.LoggedOut, AgentAvailableState.Unavailable, "Agent 2");
            Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle");
            Assert.AreEqual(1, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");
            Assert.AreEqual(1, queue2.QueueNow.LoggedOut.Count, "Queue2 LoggedOut");
            // Agent 1's interval for testInterval holds the single external ACD call of 137
            // seconds with 6 seconds to answer. It also holds one internal outgoing call of 79
            // seconds, the consult to agent 2, which is why OutCount/OutDuration equal
            // InternalOutCount/InternalOutDuration at 1/79, and TransOutCount is 1.
            var agentInterval1 = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent1, testInterval)
            {
                // ReSharper disable UnusedMember.Local
                ACDCount = 1,
                ACDCountWithAccountCode = 0,
                ACDDuration = 137,
                ACDTimeToAns = 6,
                AbandonCount = 0,
                ConfCount = 0,
                ExternalACDCount = 1,
                ExternalACDDuration = 137,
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
                InternalOutDuration = 79,
                NonACDCount = 0,
                NonACDDuration = 0,
                OutCount = 1,
                OutDuration = 79,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 0,
                TransOutCount = 1
            }, agentInterval1, "Agent 1");
            // ReSharper restore UnusedMember.Local
            var agentInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            // Agent 2's interval credits no ACD call at all. Its whole part is one internal
            // non-ACD call of 79 seconds, plus one transfer in and one transfer out. Its shift
            // totals below still expect ACDCount 1 with 26 seconds, so the interval and shift
            // figures are counted differently.
            Helper.AssertVoiceAgentInterval(new AgentInterval(agent2, testInterval)
            {
                // ReSharper disable UnusedMember.Local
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
                InternalNonACDDuration = 79,
                InternalOutCount = 0,
                InternalOutDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 79,
                OutCount = 0,
                OutDuration = 0,
                OutboundAccountCodesCount = 0,
                RequeueCount = 0,
                ShortOutCount = 0,
                TotalTTAbd = 0,
                TransInCount = 1,
                TransOutCount = 1
            }, agentInterval2, "Agent 2");
            // ReSharper restore UnusedMember.Local

            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
                                             {
                                                 // ReSharper disable UnusedMember.Local
                                                 ACDCount = 1,
                                                 ACDDuration = 55,
                                                 AvgACDDuration = 55,
                                                 DNDCount = 0,
                                                 DNDDuration = 0,
                                                 ExternalACDCount = 1,
                                                 ExternalACDDuration = 137,
                                                 ExternalNonACDCount = 0,
                                                 ExternalNonACDDuration = 0,
                                                 ExternalOutboundCount = 0,
                                                 ExternalOutboundDuration = 0,
                                                 HoldACDCount = 1,
                                                 HoldACDDuration = 56,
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
                                                 Occupancy = 141,
                                                 OutCount = 0,
                                                 OutDuration = 0,
                                                 RequeueCount = 0,
                                                 RingingACDCount = 0,
                                                 RingingACDDuration = 0,
                                                 ShiftDuration = 238,
                                                 ShortACDCount = 0,
                                                 WTCount = 1,
                                                 WTDuration = 30
                                                 // ReSharper restore UnusedMember.Local
                                             }
                                             , agent1.ShiftStats.ShiftDayTotals, "Agent 1");
            // The expected shift figures add up. Agent 1's Occupancy of 141 is 55 ACD + 56 hold +
            // 30 work timer, and AvgACDDuration is 55 / 1. Agent 2's Occupancy of 136 is 26 ACD +
            // 49 non-ACD + 30 non-ACD hold + 31 work timer, and 49 + 30 = 79 matches its interval
            // NonACD duration. Across both agents, 55 + 56 + 26 = 137, the external call's talk
            // time.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
                                             {
                                                 // ReSharper disable UnusedMember.Local
                                                 ACDCount = 1,
                                                 ACDDuration = 26,
                                                 AvgACDDuration = 26,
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
                                                 HoldNonACDDuration = 30,
                                                 HoldOutCount = 0,
                                                 HoldOutDuration = 0,
                                                 LastCreditedDuration = 0,
                                                 LoggedInNotPresentDuration = 0,
                                                 MKBCount = 0,
                                                 MKBDuration = 0,
                                                 NonACDCount = 1,
                                                 NonACDDuration = 49,
                                                 Occupancy = 136,
                                                 OutCount = 0,
                                                 OutDuration = 0,
                                                 RequeueCount = 0,
                                                 RingingACDCount = 0,
                                                 RingingACDDuration = 0,
                                                 ShiftDuration = 237,
                                                 ShortACDCount = 0,
                                                 WTCount = 1,
                                                 WTDuration = 31
                                                 // ReSharper restore UnusedMember.Local
                                             }
                                             , agent2.ShiftStats.ShiftDayTotals, "Agent 2");

            // Only agent 1 has agent-by-queue data, with 1 call, 137 seconds and 6 seconds to
            // answer on queue1. GetData returns null for agent 2 on both queues, so taking the
            // call by transfer is expected to create no agent-by-queue row.
            var aqdqueue1agent1 = queue1.DeviceByDeviceManager.GetData(agent1) as AgentByQueueData;
            Helper.AssertAgentByQueue(new AgentByQueueData(agent1, queue1)
                                      {
                                          // ReSharper disable UnusedMember.Local
                                          ACDCount = 1,
                                          ACDDuration = 137,
                                          ACDTimeToAns = 6,
                                          RequeueCount = 0
                                          // ReSharper restore UnusedMember.Local
                                      }, aqdqueue1agent1, "Queue 1 Agent 1");
            Assert.IsNull(queue1.DeviceByDeviceManager.GetData(agent2), "Queue 1 Agent 2");
            Assert.IsNull(queue2.DeviceByDeviceManager.GetData(agent2) as AgentByQueueData, "Queue 2 Agent 2");

            // Queue1 saw one offered call that was answered, so every percentage is 100 (1 / 1).
            // ASA is 6 (TotalTTAns 6 / 1), and AvgTalkTime is 137 (137 / 1). The 15- and 60-minute
            // windows equal the whole totals because the call fits inside both. TotalOccupancy of
            // 277 is 141 + 136, and TotalWorktimer of 61 is 30 + 31, the two agents' shift
            // figures.
            Helper.AssertQueueTotals(new TestQueueTotalsData
                                     {
                                         // ReSharper disable UnusedMember.Local
                                         ASA_15Min = 6,
                                         ASA_60Min = 6,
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
                                         AverageSpeedOfAnswer = 6,
                                         AvgAbn_15Min = 0,
                                         AvgAbn_60Min = 0,
                                         AvgIntf_15Min = 0,
                                         AvgIntf_60Min = 0,
                                         AvgTalkTime = 137,
                                         AvgTalk_15Min = 137,
                                         AvgTalk_60Min = 137,
                                         CurrentUnavailable = 0,
                                         DialOutOfQueue = 0,
                                         ExternalACDCount = 1,
                                         ExternalACDDuration = 137,
                                         InterflowAndAcdCount = 0,
                                         InterflowCount = 0,
                                         Interflowed_15Min = 0,
                                         Interflowed_60Min = 0,
                                         InternalACDCount = 0,
                                         InternalACDDuration = 0,
                                         Last15MinutesExternalACDCount = 1,
                                         Last15MinutesExternalACDDuration = 137,
                                         Last15MinutesInternalACDCount = 0,
                                         Last15MinutesInternalACDDuration = 0,
                                         Last15MinutesServiceCount = 1,
                                         LastHourExternalACDCount = 1,
                                         LastHourExternalACDDuration = 137,
                                         LastHourInternalACDCount = 0,
                                         LastHourInternalACDDuration = 0,
                                         LastHourServiceCount = 1,
                                         Offered = 1,
                                         Offered_15Min = 1,
                                         Offered_60Min = 1,
                                         ReQueued_15Min = 0,
                                         ReQueued_60Min = 0,
                                         RequeueCount = 0,
                                         ServiceCount = 1,
                                         ServicePercent = 100,
                                         ServicePercent_15Min = 100,
                                         ServicePercent_60Min = 100,
                                         ShortAbandonedCount = 0,
                                         ShortTalkCount = 0,
                                         TTAns_15Min = 6,
                                         TTAns_60Min = 6,
                                         TotalMkb = 0,
                                         TotalOccupancy = 277,
                                         TotalTTAbd = 0,
                                         TotalTTAns = 6,
                                         TotalTalk = 137,
                                         TotalUnavailable = 0,
                                         TotalWorktimer = 61,
                                         Unavailable_15Min = 0,
                                         Unavailable_60Min = 0,
                                         // ReSharper restore UnusedMember.Local
                                     }, queue1.QueueTotals, "Queue 1");
            // Queue2 totals are compared with a freshly constructed expectation object with no
            // values set. Agent 2's NonACD, ACD and work-timer time on queue2 is expected to leave
            // those totals untouched.
            Helper.AssertQueueTotals(new TestQueueTotalsData(), queue2.QueueTotals, "Queue 2");
            // The queue1 interval splits answered time by agent. AnsACDByAgentCount 2 with 81
            // seconds is 1 + 1 calls and 55 + 26 seconds, and HoldACDByAgent 1/56 is agent 1's
            // hold. WkTimerByAgent 2/61 is 30 + 31, Occupancy of 277 matches the totals, and the
            // whole 137 seconds is counted as TransferredToAgentACD.
            var qip1 = queue1.IntervalData.GetCreateQueueInterval(testInterval);
            Helper.AssertVoiceQueueByPeriodData(new TestQueueByPeriodData
                                                {
                                                    // ReSharper disable UnusedMember.Local
                                                    ACDCount = 1,
                                                    AbandonCount = 0,
                                                    AnsACDByAgentCount = 2,
                                                    AnsACDByAgentDuration = 81,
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
                                                    ExternalACDDuration = 137,
                                                    HoldACDByAgentCount = 1,
                                                    HoldACDByAgentDuration = 56,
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
                                                    Occupancy = 277,
                                                    RequeueCount = 0,
                                                    ServiceCount = 1,
                                                    ShortAbandonCount = 0,
                                                    ShortTalkCount = 0,
                                                    TotalDurationSecsExtensionAnsweredDIDCalls = 0,
                                                    TotalDurationSecsExtensionExternalOutboundCalls = 0,
                                                    TotalTTAbd = 0,
                                                    TotalTTAns = 6,
                                                    TotalTTInt = 0,
                                                    TotalTalk = 137,
                                                    TransferredToAgentACDCount = 1,
                                                    TransferredToAgentACDCountViaACDRT = 0,
                                                    TransferredToAgentACDDuration = 137,
                                                    TransferredToAgentHoldACDByAgentCount = 0,
                                                    TransferredToAgentHoldACDByAgentDuration = 0,
                                                    TransferredToNotAgentCount = 0,
                                                    UnavailableCount = 0,
                                                    WkTimerByAgentCount = 2,
                                                    WkTimerByAgentDuration = 61
                                                    // ReSharper restore UnusedMember.Local
                                                }, qip1, "Queue 1");

            // Trunk1 carries the queued call as ACD (1 call, 137 seconds, 6 seconds to answer) and
            // the IVR leg as non-ACD (1 call, 7 seconds, 2 seconds to answer). The 7 seconds
            // matches the first SMDR duration.
            var trunk1int = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
            Helper.AssertTrunkInterval(new VoiceTrunkByPeriodData(trunk1, testInterval)
                                       {
                                           // ReSharper disable UnusedMember.Local
                                           AbandonCount = 0,
                                           ACDCount = 1,
                                           ACDDuration = 137,
                                           ACDTimeToAns = 6,
                                           BusyPeak1 = 7680,
                                           NonACDCount = 1,
                                           NonACDDuration = 7,
                                           NonACDTimeToAns = 2,
                                           OutCount = 0,
                                           OutDuration = 0,
                                           TimeToAbd = 0
                                           // ReSharper restore UnusedMember.Local
                                       }, trunk1int, "Trunk 1");

            // The DNIS-by-queue row for dnis1 and queue1 repeats the queue's figures for the one
            // call: offered 1, served 1, 137 seconds of talk and 6 seconds to answer, which is
            // also the maximum since there is only one call.
            var dnis1aqd = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
            Helper.AssertDnisByQueue(new TestQueueByDNISData
                                     {
                                         // ReSharper disable UnusedMember.Local
                                         AbandonCount = 0,
                                         ACDCount = 1,
                                         ACDDuration = 137,
                                         ACDMaxTimeToAns = 6,
                                         InterflowCount = 0,
                                         MaxTimeToAbnd = 0,
                                         MaxTimeToInterflow = 0,
                                         Offered = 1,
                                         RequeueCount = 0,
                                         ServiceCount = 1,
                                         ShortAbandonCount = 0,
                                         TotalTTAbd = 0,
                                         TotalTTAns = 6,
                                         TotalTTInt = 0,
                                         UnavailableCount = 0
                                         // ReSharper restore UnusedMember.Local
                                     }, dnis1aqd, "DNIS 1 Queue 1");

            // The dnis1 interval counts the IVR leg separately: IVROffered 1 with IVRTalk 7. It
            // also counts the queued answer: ACDCount 1, TotalTalk 137, TotalTTAns 6, answered by
            // the first answer bucket. Every Terminating counter stays 0.
            var dnis1qip = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
            Helper.AssertDnisInterval(new TestDNISIntervalData
                                      {
                                          // ReSharper disable UnusedMember.Local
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
                                          TotalTalk = 137,
                                          TotalTTAbd = 0,
                                          TotalTTAns = 6,
                                          TotalTTInt = 0,
                                          UnavailableCount = 0
                                          // ReSharper restore UnusedMember.Local
                                      }, dnis1qip, "DNIS 1");
        }
    }
}
