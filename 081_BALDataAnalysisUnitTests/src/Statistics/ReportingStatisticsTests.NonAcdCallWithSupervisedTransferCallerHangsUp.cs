/*
 * Replays a fixed sequence of captured device records through InjectRecord and checks agents 1, 2
 * and 3 after each step. The scenario is a call between agents 1 and 2 that goes through a
 * supervised transfer from agent 1 to agent 2, after which agent 2 consults agent 3. Control
 * alternates between injecting one or a few records and asserting state, availability, now-call
 * details and inbox items, so every check depends on all the records before it. The agent fields
 * and testInterval are shared across the whole method, and nothing here resets them between steps.
 * After the live records, two InjectSmdrRecord calls supply call summaries, and the closing
 * asserts compare per-interval counters from AgentByPeriod and shift-day totals from ShiftStats
 * with fully spelled-out expected values.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    internal partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        /// <summary>
        /// The method runs as one long script against fields of the shared test base, so a failure
        /// partway through leaves later assertions unrun and says nothing about them.
        /// </summary>
        [Test]
        public void NonAcdCallWithSupervisedTransferCallerHangsUp()
        {
            // Fixed rather than read from the clock, because the same value builds the expected
            // AgentInterval objects and is passed to GetCreateAgentInterval at the end. Its date
            // matches the 11/29 date in the SMDR lines injected near the end.
            this.testInterval = new DateTime(2017, 11, 29, 14, 15, 0);

            // Update current date on device parsers
            UpdateParserDate();


            // Must run before any record is injected, since every state asserted afterwards about
            // agent1, agent2 and agent3 is built by records on top of what this sets up.
            BuildCommonConfiguration2();

            
            // Records are fed one at a time in the order written. Inserting, dropping or
            // reordering a line changes the intermediate states that the assertions further down
            // depend on.
            InjectRecord("11R14205320171129");
            InjectRecord("--d142134P002   3001   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d142134P003   3002   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d142134P100   3100   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d142134P101   3101   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d142134P102   3102   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
            InjectRecord("--d142134P001   3000   10.47.45.25     system          Query Queue Request");
            InjectRecord("--e142134P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
            // Nothing is asserted between the records from here to the first agent check. Their
            // combined effect is tested only by the Wrap and LoggedIn baseline below, so a parsing
            // change that alters an intermediate state surfaces there or later.
            InjectRecord("--y142140|23|1|50|1100-|236028044|3015|270|6|0|");
            InjectRecord("26A1421491100   2100   00");
            InjectRecord("--y142148|24|2|49|1100-|236028044|3019|1300|13|2100|1100|1|");
            InjectRecord("--y142148|25|2|49|2100-|235959060|3019|1300|13|2100|1100|1|");
            InjectRecord("--y142148|27|1|50|1100-|236028044|3017|278|11|0|");
            InjectRecord("--y142148|28|1|50|2100-|235959060|3015|270|6|0|");
            InjectRecord("--y142148|29|2|52|2100-|235959060|3033|5|13|1|110||1|");
            InjectRecord("--y142148|30|2|52|2100-|235959060|3033|5|13|1|110||1|");
            InjectRecord("27Q1421511000000010000");
            InjectRecord("29K14215311000000100000000000");
            InjectRecord("--y142152|31|1|50|1101-|236016884|3015|270|6|0|");
            InjectRecord("31A1421581101   2101   00");
            InjectRecord("--y142156|32|2|49|1101-|236016884|3019|1300|13|2101|1101|1|");
            InjectRecord("--y142156|33|2|49|2101-|235963172|3019|1300|13|2101|1101|1|");
            InjectRecord("--y142156|35|1|50|1101-|236016884|3017|278|11|0|");
            InjectRecord("--y142156|36|1|50|2101-|235963172|3015|270|6|0|");
            InjectRecord("32K14215811100000100000000000");
            InjectRecord("--y142156|37|2|52|2101-|235963172|3033|5|13|2|110|111||2|");
            InjectRecord("--y142156|38|2|52|2101-|235963172|3033|5|13|2|110|111||2|");
            InjectRecord("33Q1421591000000020000");
            InjectRecord("34Q1421591010000010000");
            InjectRecord("36K14220111000000200000000000");
            InjectRecord("37B1422032100   2100   00");
            InjectRecord("--y142203|39|1|50|2100-|235959060|3017|278|11|0|");
            InjectRecord("--y142203|40|1|50|2100-|235959060|3015|270|11|0|");
            InjectRecord("--y142203|41|1|50|2100-|235959060|3017|278|11|0|");
            InjectRecord("--$142203       2100   0010.33.28.98                     -110");
            InjectRecord("39K14220511000000100000000000");
            InjectRecord("40Q1422071000000010000");
            InjectRecord("43A1422141100   2100   00");
            InjectRecord("--y142213|42|1|50|2100-|235959060|3015|270|6|0|");
            InjectRecord("44Q1422151000000020000");
            InjectRecord("46K14221711000000200000000000");
            
            
            // Another run of records before the baseline check. As above, none is checked on its
            // own.
            InjectRecord("--y142230|43|1|50|1102-|236024324|3015|270|6|0|");
            InjectRecord("--y142236|44|2|51|1102-|236024324|3029|1204|12||");
            InjectRecord("--y142236|45|2|51|1102-|236024324|3029|1203|12||");
            InjectRecord("--y142236|46|2|51|1102-|236024324|3029|1201|12||");
            InjectRecord("--y142236|47|2|51|1102-|236024324|3029|1202|12||");
            InjectRecord("--y142236|48|2|51|1102-|236024324|3029|1200|12||");
            InjectRecord("56A1422531102   2102   00");
            InjectRecord("--y142253|49|2|49|1102-|236024324|3019|1300|13|2102|1102|1|");
            InjectRecord("--y142253|50|2|49|2102-|235971932|3019|1300|13|2102|1102|1|");
            InjectRecord("--y142253|52|1|50|1102-|236024324|3017|278|11|0|");
            InjectRecord("--y142253|53|1|50|2102-|235971932|3015|270|6|0|");
            InjectRecord("--y142253|54|2|52|2102-|235971932|3033|5|13|2|110|112||2|");
            InjectRecord("--y142253|55|2|52|2102-|235971932|3033|5|13|2|110|112||2|");
            
            
            // All three agents must start from Wrap and LoggedIn. If the lead-up stops producing
            // this, the failures further down come from the baseline, not from the transfer
            // handling.
            Helper.AssertAgentState(agent1,
            AgentStates.Wrap,
            AgentAvailableState.LoggedIn,
            "Agent 1");

            Helper.AssertAgentState(agent2,
            AgentStates.Wrap,
            AgentAvailableState.LoggedIn,
            "Agent 2");

            Helper.AssertAgentState(agent3,
            AgentStates.Wrap,
            AgentAvailableState.LoggedIn,
            "Agent 3");
            
            // These records sit between the baseline check and the call under test. They are not
            // asserted individually.
            InjectRecord("57K14225411200000100000000000");
            InjectRecord("58Q1422551000000030000");
            InjectRecord("59Q1422551020000010000");
            InjectRecord("61K14225711000000300000000000");
            // Together with the next record, this puts agent 2 into Conference and Busy with agent
            // 1 as the other party in its now-call details. The checks run only after both
            // records, so neither is tested alone.
            InjectRecord("--y142410|56|1|50|2100-|235959060|3008|158|7|1879|AD2DB9A735A509FD6B00||||");
            InjectRecord("--y142410|57|1|49|2101-|235963172|3010|197|10|1880|7|9204|2100|Agent 2100|2101||1879|7|9204|||2101||0|7|9204|||||0|2101|AD2DB9A735A509FD6B00|||7|9204|||2101||0|");

            // validate states
            Helper.AssertAgentState(agent2,
                                    AgentStates.Conference,
                                    AgentAvailableState.Busy,
                                    "Agent 2");

            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                                             agent1.Name,
                                             agent1.ID,
                                             agent2.ID,
                                             "Agent 2");


            // agent 2 should have 1 inbox item
            Assert.AreEqual(1, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            // The item is OnCall before any consult begins. The later checks read index 0 again
            // and again, relying on agent 2 holding a single item, which the count assertion just
            // above enforces.
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
            InboxItemState.OnCall,
            agent2.Name,
            agent2.ID,
            agent1.Name,
            agent1.ID,
            null,
            0,
            false,
            "Agent 2");
            
            
            
            // Agent 2100 makes consult call to 2101
            InjectRecord("--y142410|58|1|49|2100-|235959060|3003|32|1|1879|7|9204|2101|Agent 2101|2101||1880|7|9204|||2101||0|AD2DB9A735A509FD6B00|||");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent1.AgentNow,
                                             "Agent 2101",
                                             agent2.ID,
                                             string.Empty,
                                             "Agent 1");

            // agent 1 should have 1 inbox items
            Assert.AreEqual(1, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            // Agent 1's only item switches to OnConsultCall and names agent 2 through the display
            // string "Agent 2101" paired with agent2.ID. This is the same pairing the now-call
            // check above uses.
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
            InboxItemState.OnConsultCall,
            "Agent 2101",
            agent2.ID,
            agent1.Name,
            agent1.ID,
            null,
            0,
            false,
            "Agent 1");

            // After this record agent 2 is in PrivateCallback. The state is checked before the
            // next record so that this intermediate step is pinned down on its own.
            InjectRecord("82H1424202101   2101   00");

            // validate states
            Helper.AssertAgentState(agent2,
                                    AgentStates.PrivateCallback,
                                    AgentAvailableState.Busy,
                                    "Agent 2");

            // Moves agent 1 to Talking. Records for agents 1 and 2 are interleaved here, and each
            // is followed at once by its own check.
            InjectRecord("83I1424202100   2100   00");
            
            // validate states
            Helper.AssertAgentState(agent1,
                                    AgentStates.Talking,
                                    AgentAvailableState.Busy,
                                    "Agent 1");

            // Afterwards agent 2's now-call shows "Agent 2100" with agent1.ID. That pairing ties
            // the display string to agent 1 in the rest of the test.
            InjectRecord("--y142419|59|1|49|2101-|235963172|3005|78|2|1880|7|9204|2100|Agent 2100|2101||1879|7|9204|2101|Agent 2101|2101||0|AD2DB9A735A509FD6B00|||");

            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                                             "Agent 2100",
                                             agent1.ID,
                                             agent2.ID,
                                             "Agent 2");

            // Index 0 is read again without recounting, so the same item is expected to move from
            // OnCall to ConnectedOnCall.
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
            InboxItemState.ConnectedOnCall,
            agent2.Name,
            agent2.ID,
            agent1.Name,
            agent1.ID,
            null,
            0,
            false,
            "Agent 2");
            
            // No check follows this record directly. Its effect is seen only through the transfer
            // states asserted after the next record.
            InjectRecord("--y142419|60|1|49|2100-|235959060|3005|73|2|1879|7|9204|2101|Agent 2101|2101||1880|7|9204|2101|Agent 2101|2101||1880|AD2DB9A735A509FD6B00|||");

            // After this record agent 2 is expected in SupervisedTransferTo while still Busy.
            InjectRecord("91N1424452101   2101   00");
            
            // validate states
            Helper.AssertAgentState(agent2,
                                    AgentStates.SupervisedTransferTo,
                                    AgentAvailableState.Busy,
                                    "Agent 2");


            // This record puts agent 1 into SupervisedTransferFrom, the counterpart of the state
            // agent 2 reached just above.
            InjectRecord("--y142445|61|1|50|2100-|235959060|3007|133|5|1879|AD2DB9A735A509FD6B00|||2101|");
            
            // validate states
            Helper.AssertAgentState(agent1,
                                    AgentStates.SupervisedTransferFrom,
                                    AgentAvailableState.Busy,
                                    "Agent 1");
            // Agent 1's item, still at index 0, is now TransferringOut and names agent 2 as the
            // other party. This matches the SupervisedTransferFrom state just asserted.
            Helper.AssertInboxItem(agent1.Inbox.Items[0],
                                   InboxItemState.TransferringOut,
                                   agent2.Name,
                                   agent2.ID,
                                   agent1.Name,
                                   agent1.ID,
                                   null,
                                   0,
                                   false,
                                   "Agent 1");
            
            // After this record agent 2's now-call fields are all empty. Its item is expected to
            // be Abandoned but still present, since index 0 is read straight away.
            InjectRecord("--y142445|62|1|50|2101-|235963172|3008|150|7|1880|AD2DB9A735A509FD6DBE|AD2DB9A735A509FD6B00||2100|");

            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                                             string.Empty,
                                             string.Empty,
                                             string.Empty,
                                             "Agent 2");
            // The Abandoned item still carries agent 1 as the other party, so the item keeps the
            // original parties after the transfer.
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
       InboxItemState.Abandoned,
       agent2.Name,
       agent2.ID,
       agent1.Name,
       agent1.ID,
       null,
       0,
       false,
       "Agent 2");


            // Agent 2 now places the consult call to agent3.
            InjectRecord("--y142445|63|1|49|2102-|235971932|3010|197|10|1881|7|9204|2101|Agent 2101|2102||1880|7|9204|||2102||0|7|9204|||||0|2102|AD2DB9A735A509FD6DBE|||7|9204|||2102||0|");

            // validate states
            Helper.AssertAgentState(agent3,
                                    AgentStates.Conference,
                                    AgentAvailableState.Busy,
                                    "Agent 3");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent3.AgentNow,
                                             agent1.Name,
                                             agent1.ID,
                                             agent3.ID,
                                             "Agent 3");

            // The count is checked before indexing, so a missing item fails here as a count
            // mismatch rather than at Items[0].
            Assert.AreEqual(1, agent3.Inbox.Items.Count, "Agent3 Inbox Items");
            // At this point agent 3's item names agent 1, not agent 2, as the other party. Only
            // after a later record do agent 3's now-call and item switch to agent 2.
            Helper.AssertInboxItem(agent3.Inbox.Items[0],
                                   InboxItemState.OnCall,
                                   agent3.Name,
                                   agent3.ID,
                                   agent1.Name,
                                   agent1.ID,
                                   null,
                                   0,
                                   false,
                                   "Agent 3");
            
            // Agent 2 places consult call to agent 3
            InjectRecord("--y142445|64|1|49|2101-|235963172|3003|32|1|1880|7|9204|2102|Agent 2102|2102||1881|7|9204|||2102||0|AD2DB9A735A509FD6DBE|AD2DB9A735A509FD6B00||");

            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                                             "Agent 2102",
                                             agent3.ID,
                                             string.Empty,
                                             "Agent 2");
            
            // The item agent 2 held as Abandoned is reused for the consult to agent 3. It now
            // reads OnConsultCall with agent 3 and agent 2 as its parties, and no new index is
            // expected.
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                                   InboxItemState.OnConsultCall,
                                   agent3.Name,
                                   agent3.ID,
                                   agent2.Name,
                                   agent2.ID,
                                   null,
                                   0,
                                   false,
                                   "Agent 2");
            
            // This mirrors the PrivateCallback step agent 2 went through earlier, now for agent 3.
            InjectRecord("93H1424522102   2102   00");
            
            // validate states
            Helper.AssertAgentState(agent3,
                                    AgentStates.PrivateCallback,
                                    AgentAvailableState.Busy,
                                    "Agent 3");

            // Afterwards agent 3's now-call shows "Agent 2101" with agent2.ID, replacing the agent
            // 1 details asserted before the consult record.
            InjectRecord("--y142451|65|1|49|2102-|235971932|3005|78|2|1881|7|9204|2101|Agent 2101|2102||1880|7|9204|2102|Agent 2102|2102||0|AD2DB9A735A509FD6DBE|||");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent3.AgentNow,
                                             "Agent 2101",
                                             agent2.ID,
                                             agent3.ID,
                                             "Agent 3");
            
            // The same item at index 0 moves to ConnectedOnCall and now names agent 2 instead of
            // agent 1.
            Helper.AssertInboxItem(agent3.Inbox.Items[0],
                                   InboxItemState.ConnectedOnCall,
                                   agent3.Name,
                                   agent3.ID,
                                   agent2.Name,
                                   agent2.ID,
                                   null,
                                   0,
                                   false,
                                   "Agent 3");

            // No assertion follows directly. This record precedes the ones that end agent 1's part
            // of the call.
            InjectRecord("--y142451|66|1|49|2101-|235963172|3005|73|2|1880|7|9204|2102|Agent 2102|2102||1881|7|9204|2102|Agent 2102|2102||1881|AD2DB9A735A509FD6DBE|AD2DB9A735A509FD6B00||");
            
            InjectRecord("96R14250120171129");
            // Agent 1 drops to Wrap and LoggedIn while agents 2 and 3 are still connected. Their
            // states are checked only after later records.
            InjectRecord("97J1425042100   2100   000");
            
            // validate states
            Helper.AssertAgentState(agent1,
                                    AgentStates.Wrap,
                                    AgentAvailableState.LoggedIn,
                                    "Agent 1");
            
            // After this record agent 1's now-call details are all empty.
            InjectRecord("--y142503|67|1|49|2100-|235959060|3001|10|6|1879|0|AD2DB9A735A509FD6B00|||");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent1.AgentNow,
                                             string.Empty,
                                             string.Empty,
                                             string.Empty,
                                             "Agent 1");
            
            // The count is zero, not one: by now agent 1's TransferringOut item has been removed
            // from the inbox entirely.
            Assert.AreEqual(0, agent1.Inbox.Items.Count, "Agent1 Inbox Items");
            
            
            // Agent 2 returns to Talking. Its item is again OnConsultCall with agent 3, so ending
            // agent 1's part does not change agent 2's consult item.
            InjectRecord("--y142503|68|1|51|2101-|235963172|3013|245|2|1880|7|9204|2100|Agent 2100|||0|0|AD2DB9A735A509FD6DBE|AD2DB9A735A509FD6B00||");
            
            // validate states
            Helper.AssertAgentState(agent2,
                                    AgentStates.Talking,
                                    AgentAvailableState.Busy,
                                    "Agent 2");
            // Index 0 is read without a count check, on the assumption that agent 2 still has
            // exactly one item from the earlier steps.
            Helper.AssertInboxItem(agent2.Inbox.Items[0],
                            InboxItemState.OnConsultCall,
                            agent3.Name,
                            agent3.ID,
                            agent2.Name,
                            agent2.ID,
                            null,
                            0,
                            false,
                            "Agent 2");

            // These records come between agent 2's Talking check and its Wrap check, and none is
            // asserted on alone.
            InjectRecord("04K14252510000000000000000000");
            InjectRecord("05K14252510200000000000000000");
            InjectRecord("06K14252510300000000000000000");
            InjectRecord("10Q1425260010000000000");
            InjectRecord("11Q1425260020000000000");
            // Agent 2 goes to Wrap and LoggedIn before agent 3 does. The two are checked
            // separately so that each record's effect is isolated.
            InjectRecord("12J1425272101   2101   000");
            
            // validate states
            Helper.AssertAgentState(agent2,
                                    AgentStates.Wrap,
                                    AgentAvailableState.LoggedIn,
                                    "Agent 2");
            // Agent 3 reaches Wrap and LoggedIn, leaving all three agents back in the baseline
            // state they started from.
            InjectRecord("13J1425272102   2102   000");
            
            // validate states
            Helper.AssertAgentState(agent3,
                                    AgentStates.Wrap,
                                    AgentAvailableState.LoggedIn,
                                    "Agent 3");
            // Clears agent 2's now-call details. The inbox count that follows confirms the item is
            // removed, not just left in a finished state.
            InjectRecord("--y142526|69|1|49|2101-|235963172|3001|10|6|1880|0|AD2DB9A735A509FD6DBE|||");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent2.AgentNow,
                                             string.Empty,
                                             string.Empty,
                                             string.Empty,
                                             "Agent 2");
            
            // Zero items here means the item that went from OnCall through Abandoned to
            // OnConsultCall has finally been removed.
            Assert.AreEqual(0, agent2.Inbox.Items.Count, "Agent2 Inbox Items");
            
            // The last live record. It clears agent 3's now-call and item, which the two checks
            // after it confirm.
            InjectRecord("--y142526|70|1|49|2102-|235971932|3001|5|6|1881|0|AD2DB9A735A509FD6DBE|||");
            
            // validate nowcall details
            Helper.AssertAgentNowCallDetails(agent3.AgentNow,
                                             string.Empty,
                                             string.Empty,
                                             string.Empty,
                                             "Agent 3");
            
            // All three inboxes are empty at this point, so the counters checked next come from
            // the completed calls alone.
            Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent3 Inbox Items");

            // Call summary from 2100 to 2101 lasting 0000:01:07, that is 1 × 60 + 7 = 67 seconds.
            // The interval checks below expect 67 as agent 1's outgoing duration and as agent 2's
            // non-ACD duration.
            InjectSmdrRecord(" 11/29 14:24:20  0000:01:07 2100    0010 2101                      I 2101                                  000                                                                                                 ", "1");
            // Call summary from 2101 to 2102 lasting 0000:00:35 = 35 seconds. It shows up as agent
            // 2's outgoing duration and agent 3's non-ACD duration below.
            InjectSmdrRecord(" 11/29 14:24:52  0000:00:35 2101    0007 2102                      I 2102                                  000                                                                                                 ", "1");

            // Reads agent 1's interval bucket keyed by testInterval, the same DateTime used to
            // build the expected AgentInterval.
            var statsDatagAgent1 = this.agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);

            // Every counter is spelled out, zeros included. Agent 1 has only the 67-second
            // internal outgoing call, so OutCount and OutDuration equal InternalOutCount and
            // InternalOutDuration because the external figures are 0.
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent1, testInterval)
                {
                    ACDCount = 0
                    , ACDCountWithAccountCode = 0
                    , ACDDuration = 0
                    , ACDTimeToAns = 0
                    , AbandonCount = 0
                    , ConfCount = 0
                    , ExternalACDCount = 0
                    , ExternalACDDuration = 0
                    , ExternalNonACDCount = 0
                    , ExternalNonACDDuration = 0
                    , ExternalOutCount = 0
                    , ExternalOutDuration = 0
                    , InboundAccountCodesCount = 0
                    , InternalACDCount = 0
                    , InternalACDDuration = 0
                    , InternalNonACDCount = 0
                    , InternalNonACDDuration = 0
                    , InternalOutCount = 1
                    , InternalOutDuration = 67
                    , NonACDCount = 0
                    , NonACDDuration = 0
                    , OutCount = 1
                    , OutDuration = 67
                    , OutboundAccountCodesCount = 0
                    , RequeueCount = 0
                    , ShortOutCount = 0
                    , TotalTTAbd = 0
                    , TransInCount = 0
                    , TransOutCount = 0
                },
                statsDatagAgent1, "Agent 1");


            // Agent 2 appears on both SMDR lines, so its bucket carries one call in each
            // direction.
            var statsDatagAgent2 = this.agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);

            // Agent 2 shows the 67-second call from agent 1 as internal non-ACD and the 35-second
            // call to agent 3 as internal outgoing. The totals equal the internal figures: 67 + 0
            // = 67 and 35 + 0 = 35.
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent2, testInterval)
                {
                    ACDCount = 0
                    , ACDCountWithAccountCode = 0
                    , ACDDuration = 0
                    , ACDTimeToAns = 0
                    , AbandonCount = 0
                    , ConfCount = 0
                    , ExternalACDCount = 0
                    , ExternalACDDuration = 0
                    , ExternalNonACDCount = 0
                    , ExternalNonACDDuration = 0
                    , ExternalOutCount = 0
                    , ExternalOutDuration = 0
                    , InboundAccountCodesCount = 0
                    , InternalACDCount = 0
                    , InternalACDDuration = 0
                    , InternalNonACDCount = 1
                    , InternalNonACDDuration = 67
                    , InternalOutCount = 1
                    , InternalOutDuration = 35
                    , NonACDCount = 1
                    , NonACDDuration = 67
                    , OutCount = 1
                    , OutDuration = 35
                    , OutboundAccountCodesCount = 0
                    , RequeueCount = 0
                    , ShortOutCount = 0
                    , TotalTTAbd = 0
                    , TransInCount = 0
                    , TransOutCount = 0
                },
                statsDatagAgent2, "Agent 2");

            // Agent 3 appears only as the called party on the second SMDR line.
            var statsDatagAgent3 = this.agent3.AgentByPeriod.GetCreateAgentInterval(testInterval);

            // Only the 35-second non-ACD call is expected. All outgoing counters are zero because
            // agent 3 placed no call in the summaries.
            Helper.AssertVoiceAgentInterval(
                new AgentInterval(agent3, testInterval)
                {
                    ACDCount = 0
                    , ACDCountWithAccountCode = 0
                    , ACDDuration = 0
                    , ACDTimeToAns = 0
                    , AbandonCount = 0
                    , ConfCount = 0
                    , ExternalACDCount = 0
                    , ExternalACDDuration = 0
                    , ExternalNonACDCount = 0
                    , ExternalNonACDDuration = 0
                    , ExternalOutCount = 0
                    , ExternalOutDuration = 0
                    , InboundAccountCodesCount = 0
                    , InternalACDCount = 0
                    , InternalACDDuration = 0
                    , InternalNonACDCount = 1
                    , InternalNonACDDuration = 35
                    , InternalOutCount = 0
                    , InternalOutDuration = 0
                    , NonACDCount = 1
                    , NonACDDuration = 35
                    , OutCount = 0
                    , OutDuration = 0
                    , OutboundAccountCodesCount = 0
                    , RequeueCount = 0
                    , ShortOutCount = 0
                    , TotalTTAbd = 0
                    , TransInCount = 0
                    , TransOutCount = 0
                },
                statsDatagAgent3, "Agent 3");

            // ShiftStats is cast to AgentShifts to reach ShiftDayTotals, and the cast throws
            // InvalidCastException if the object is of another type. In these expected figures
            // Occupancy 54 equals OutDuration 35 plus HoldOutDuration 19.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals { ACDCount = 0, ACDDuration = 0,
                   AvgACDDuration = 0, DNDCount = 0, DNDDuration = 0, ExternalACDCount = 0, ExternalACDDuration = 0,
                   ExternalNonACDCount = 0, ExternalNonACDDuration = 0, ExternalOutboundCount = 0,
                   ExternalOutboundDuration = 0, HoldACDCount = 0, HoldACDDuration = 0, HoldNonACDCount = 0,
                   HoldNonACDDuration = 0, HoldOutCount = 0, HoldOutDuration = 19, LastCreditedDuration = 19,
                   LoggedInNotPresentDuration = 0, MKBCount = 0, MKBDuration = 0, NonACDCount = 0, NonACDDuration =0,
                   Occupancy = 54, OutCount = 1, OutDuration = 35, RequeueCount =0, RingingACDCount =0,
                   RingingACDDuration = 0, ShiftDuration = 184, ShortACDCount = 0, WTCount = 0, WTDuration = 0 }
                , ((AgentShifts)this.agent1.ShiftStats).ShiftDayTotals, "Agent 1");

            // In agent 2's expected figures Occupancy 43 equals NonACDDuration 25 plus
            // HoldNonACDDuration 18. Changing either expected duration without the other breaks
            // that match.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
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
                HoldNonACDCount = 1,
                HoldNonACDDuration = 18,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 24,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 25,
                Occupancy = 43,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 209,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }
                , ((AgentShifts)this.agent2.ShiftStats).ShiftDayTotals, "Agent 2");

            // Agent 3 has no hold time, so its expected Occupancy of 35 equals its NonACDDuration
            // of 35. LastCreditedDuration also carries the same 35.
            Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
            {
                ACDCount = 0,
                ACDDuration = 0,
                AvgACDDuration = 0,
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
                HoldNonACDDuration = 0,
                HoldOutCount = 0,
                HoldOutDuration = 0,
                LastCreditedDuration = 35,
                LoggedInNotPresentDuration = 0,
                MKBCount = 0,
                MKBDuration = 0,
                NonACDCount = 1,
                NonACDDuration = 35,
                Occupancy = 35,
                OutCount = 0,
                OutDuration = 0,
                RequeueCount = 0,
                RingingACDCount = 0,
                RingingACDDuration = 0,
                ShiftDuration = 154,
                ShortACDCount = 0,
                WTCount = 0,
                WTDuration = 0
            }
                , ((AgentShifts)this.agent3.ShiftStats).ShiftDayTotals, "Agent 3");
        }
    }
}
